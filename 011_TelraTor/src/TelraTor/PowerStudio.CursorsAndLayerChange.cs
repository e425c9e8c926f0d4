/*
 * Part of the PowerStudio form: a nested helper turns .cur files into WinForms cursors, a stage
 * enum is declared, and a small context class handles one layer-changed event. HandleLayerChanged
 * reads and clears the shared Support.AppState._txtTrm flag. Its first block may clear that flag
 * early. Its second block runs only while the flag is still set and the left pane's controls panel
 * is empty. That block styles the first object of the current layer according to its name, writes
 * the settings to DebugLog2, and then clears the flag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using System.Runtime.InteropServices;

namespace TelraTor
{
	#region Main Form Class

	public sealed partial class PowerStudio : DevComponents.DotNetBar.Office2007RibbonForm
	{
		#region Advanced Curosr Loader

		// ADVANCED CURSOR IMPLEMENTATION

		public sealed class AdvancedCursors
		// The AdvancedCursors class defines methods for loading application cursors from the .cur cursor files. 
		{
			/// <summary>
			/// Win32 import that returns a cursor handle, or IntPtr.Zero when the file cannot be
			/// loaded as a cursor.
			/// </summary>
			[DllImport("User32.dll")]
			private static extern IntPtr LoadCursorFromFile(string filename);
			//LoadCursorFromFile, called from within the Create method of the AdvancedCursors class, interacts with the Microsoft User32.dll to 
			//perform the cursor loading operations.

			public AdvancedCursors()
			{
				//Default Constructor
			}

			public static Cursor Create(string filename)
			//Here, the Create method loads the given .cur cursor file with the Windows API (LoadCursorFromFile) function, and returns a new Cursor object to the calling routine.
			{
				IntPtr cursor = LoadCursorFromFile(filename);

				// A zero handle means the load failed, so the method throws with the file name
				// instead of wrapping an empty handle; for any other handle a Cursor is built
				// around it.
				if (!IntPtr.Zero.Equals(cursor))
				{
					return new Cursor(cursor);
				}

				throw new ApplicationException("Cannot load cursor: " + filename);
			}
		}

		#endregion

		#region Variables / Declarations

		#region Structures

		/// <summary>
		/// Six stages in fixed order, with underlying values 0 (Initial) through 5 (Sixth).
		/// </summary>
		private enum DrawStage { Initial, Second, Third, Fourth, Fifth, Sixth }

		#endregion


		#endregion


		#region Events

		/// <summary>
		/// Holds the form and the event arguments for one call. HandleLayerChanged dereferences
		/// both, so the caller must set Studio and LayerArgs before calling it.
		/// </summary>
		private sealed class LayerChangeContext
		{
			public PowerStudio Studio;
			public Aurigma.GraphicsMill.WinControls.LayerChangedEventArgs LayerArgs;

			public void HandleLayerChanged()
			{
				// The change type is compared by its string form, so every change except "Removed"
				// enters this block.
				if (LayerArgs.ChangeType.ToString() != "Removed")
				{
					// Objects whose designer lists the mask path object first are skipped. Reading
					// index 0 expects that designer to hold at least one object.
					if (LayerArgs.VObject.Designer.VObjects[0].Name != "MaskPathVObject")
					{
						// This count check guards the VObjects[0] read on the next line.
						if (Studio.psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Count > 0)
						{
							// When this matches, the flag is cleared. Because the second block
							// needs the flag to be true, it is then skipped for this same event.
							if (Studio.psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects[0].Name == "Text Trimming" && Support.AppState._txtTrm == true)
							{
								Support.AppState.DebugLog2.LogMessage("_MaskAdd_" + LayerArgs.Layer.Name.ToString() + "_Eval");
								Support.AppState._txtTrm = false;
							}
						}
					}
				}

				// Runs only while no controls are docked in the left pane and the flag is still
				// set.
				if (!Studio.leftPane.pnlControls.HasChildren && Support.AppState._txtTrm == true)
				{
					if (LayerArgs.VObject.Designer.VObjects[0].Name != "MaskPathVObject")
					{
						// The changed object's designer becomes current before the name checks
						// below. Each check reads the first object of the current layer, and its
						// name selects which branch runs.
						Studio.psviewer.MultiLayerbmpViewer.CurrentDesigner = LayerArgs.VObject.Designer;
						if (Studio.psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects[0].Name == "Deselect")
						{
							// The cast assumes a PathVObject; an object of any other type throws
							// InvalidCastException here.
							Aurigma.GraphicsMill.WinControls.PathVObject pathVObject_3 = (Aurigma.GraphicsMill.WinControls.PathVObject)Studio.psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects[0];

							pathVObject_3.Pen.Width = 1;
							pathVObject_3.Pen.Color = System.Drawing.Color.Black;

							// The gradient rectangle comes from the object's float bounds rounded
							// by Convert.ToInt32, for example X 10.5 becomes 10 and 11.5 becomes
							// 12. Width and height are kept at least 1, since
							// LinearGradientBrush rejects an empty rectangle.
							pathVObject_3.Brush = new System.Drawing.Drawing2D.LinearGradientBrush(
									new System.Drawing.Rectangle(Convert.ToInt32(pathVObject_3.GetVObjectBounds().X),
										Convert.ToInt32(pathVObject_3.GetVObjectBounds().Y),
										Math.Max(1, Convert.ToInt32(pathVObject_3.GetVObjectBounds().Width)),
										Math.Max(1, Convert.ToInt32(pathVObject_3.GetVObjectBounds().Height))
									),
									//#ED1C24
									Color.FromArgb(255, 237, 28, 36),
									System.Drawing.Color.FromArgb(255, 0, 0, 0),
									45
							);

							// The disposable scope groups the entries under a name built from the
							// layer name. For example, a layer named "Layer 1" gives
							// "_MaskAdd_Layer 1_Stroke".
							using (Support.AppState.DebugLog2.EnterMethod("_MaskAdd_" + LayerArgs.Layer.Name + "_Stroke"))
							{
								Support.AppState.DebugLog2.LogInt("Width", (int)pathVObject_3.Pen.Width);
								Support.AppState.DebugLog2.LogString("StrokeColor", pathVObject_3.Pen.Color.Name.ToString());
								Support.AppState.DebugLog2.LogString("MaskType", "Take");
								// Color.ToString on a colour built from ARGB values logs it as
								// "Color [A=255, R=237, G=28, B=36]".
								Support.AppState.DebugLog2.LogString("MaskColor", Color.FromArgb(255, 237, 28, 36).ToString());
								Support.AppState.DebugLog2.LogString("StrokeColor2", System.Drawing.Color.Black.ToString());
								Support.AppState.DebugLog2.LogInt("Angle", 45);
								Support.AppState.DebugLog2.LogInt("Transparency", 255);
								Support.AppState.DebugLog2.LogInt("Opacity", 255);
							}
							// The separator is written after the scope is disposed, so it falls
							// outside the grouped entries.
							Support.AppState.DebugLog2.LogSeparator();
						}

						// Same pen and 45-degree gradient as the Deselect branch, but the gradient
						// starts from green (157, 218, 78) instead of red.
						if (Studio.psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects[0].Name == "Detail")
						{
							Aurigma.GraphicsMill.WinControls.PathVObject pathVObject_1 = (Aurigma.GraphicsMill.WinControls.PathVObject)Studio.psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects[0];

							pathVObject_1.Pen.Width = 1;
							pathVObject_1.Pen.Color = System.Drawing.Color.Black;

							pathVObject_1.Brush = new System.Drawing.Drawing2D.LinearGradientBrush(
									new System.Drawing.Rectangle(Convert.ToInt32(pathVObject_1.GetVObjectBounds().X),
										Convert.ToInt32(pathVObject_1.GetVObjectBounds().Y),
										Math.Max(1, Convert.ToInt32(pathVObject_1.GetVObjectBounds().Width)),
										Math.Max(1, Convert.ToInt32(pathVObject_1.GetVObjectBounds().Height))
									),
									System.Drawing.Color.FromArgb(255, 157, 218, 78),
									System.Drawing.Color.FromArgb(255, 0, 0, 0),
									45
							);

							using (Support.AppState.DebugLog2.EnterMethod("_MaskAdd_" + LayerArgs.Layer.Name + "_Stroke"))
							{
								Support.AppState.DebugLog2.LogInt("Width", (int)pathVObject_1.Pen.Width);
								// For Color.Black, Name is "Black", so the log shows the colour's
								// name here rather than its ARGB values.
								Support.AppState.DebugLog2.LogString("StrokeColor", pathVObject_1.Pen.Color.Name.ToString());
								Support.AppState.DebugLog2.LogString("MaskType", "Take");
								Support.AppState.DebugLog2.LogString("MaskColor", Color.FromArgb(255, 157, 218, 78).ToString());
								Support.AppState.DebugLog2.LogString("StrokeColor2", System.Drawing.Color.Black.ToString());
								Support.AppState.DebugLog2.LogInt("Angle", 45);
								Support.AppState.DebugLog2.LogInt("Transparency", 255);
								Support.AppState.DebugLog2.LogInt("Opacity", 255);
							}
							Support.AppState.DebugLog2.LogSeparator();
						}

						// Same styling again, with the gradient starting from yellow (255, 242,
						// 0).
						if (Studio.psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects[0].Name == "Preserve")
						{
							Aurigma.GraphicsMill.WinControls.PathVObject pathVObject_2 = (Aurigma.GraphicsMill.WinControls.PathVObject)Studio.psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects[0];

							pathVObject_2.Pen.Width = 1;
							pathVObject_2.Pen.Color = System.Drawing.Color.Black;

							pathVObject_2.Brush = new System.Drawing.Drawing2D.LinearGradientBrush(
									new System.Drawing.Rectangle(Convert.ToInt32(pathVObject_2.GetVObjectBounds().X),
										Convert.ToInt32(pathVObject_2.GetVObjectBounds().Y),
										Math.Max(1, Convert.ToInt32(pathVObject_2.GetVObjectBounds().Width)),
										Math.Max(1, Convert.ToInt32(pathVObject_2.GetVObjectBounds().Height))
									),
									//#FFF200
									Color.FromArgb(255, 255, 242, 0),
									System.Drawing.Color.FromArgb(255, 0, 0, 0),
									45
							);

							using (Support.AppState.DebugLog2.EnterMethod("_MaskAdd_" + LayerArgs.Layer.Name + "_Stroke"))
							{
								Support.AppState.DebugLog2.LogInt("Width", (int)pathVObject_2.Pen.Width);
								Support.AppState.DebugLog2.LogString("StrokeColor", pathVObject_2.Pen.Color.Name.ToString());
								Support.AppState.DebugLog2.LogString("MaskType", "Take");
								Support.AppState.DebugLog2.LogString("MaskColor", Color.FromArgb(255, 255, 242, 0).ToString());
								Support.AppState.DebugLog2.LogString("StrokeColor2", System.Drawing.Color.Black.ToString());
								Support.AppState.DebugLog2.LogInt("Angle", 45);
								Support.AppState.DebugLog2.LogInt("Transparency", 255);
								Support.AppState.DebugLog2.LogInt("Opacity", 255);
							}
							Support.AppState.DebugLog2.LogSeparator();
						}

						// This branch only writes log entries and leaves the object's pen and
						// brush as they are.
						if (Studio.psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects[0].Name == "MaskRubber")
						{
							using (Support.AppState.DebugLog2.EnterMethod("_MaskAdd_" + LayerArgs.Layer.Name + "_Stroke"))
							{
								Support.AppState.DebugLog2.LogString("StrokeColor", "Black");
								Support.AppState.DebugLog2.LogString("StrokeColor2", Color.Black.ToString());
								Support.AppState.DebugLog2.LogString("MaskType", "Rubber");
								Support.AppState.DebugLog2.LogString("MaskColor", Color.Black.ToString());
								Support.AppState.DebugLog2.LogString("StrokeColor2", System.Drawing.Color.Black.ToString());
								Support.AppState.DebugLog2.LogString("Angle", "NA");
								Support.AppState.DebugLog2.LogInt("Opacity", 255);
							}
							Support.AppState.DebugLog2.LogSeparator();
						}

						// Also log-only, recording a red stroke for this object name.
						if (Studio.psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects[0].Name == "TextTrimming")
						{
							using (Support.AppState.DebugLog2.EnterMethod("_MaskAdd_" + LayerArgs.Layer.Name + "_Stroke"))
							{
								Support.AppState.DebugLog2.LogString("StrokeColor", "Red");
								Support.AppState.DebugLog2.LogString("StrokeColor2", System.Drawing.Color.Red.ToString());
								Support.AppState.DebugLog2.LogInt("Transparency", 255);
							}
							Support.AppState.DebugLog2.LogSeparator();
						}

						// Cleared whatever the first object's name turned out to be, so later
						// layer changes skip this block until the flag is set again elsewhere.
						Support.AppState._txtTrm = false;
					}
				}
			}
		}

		#endregion
	}
	#endregion
}
