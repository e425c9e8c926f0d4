/*
 * Mirrors ribbon components from a Windows Forms design surface into a COM ribbon object created
 * from a ProgID, keeping that object's control tree in step with the designer. The host calls
 * Connect with a window handle, then PerformAction for each designer event, and finally Destroy.
 * Top-level components (tabs, office menu, quick access toolbar) are added under an empty owner
 * id. Nested controls that are truly new are queued in newNestedControls until their owner's
 * "Controls" property changes, and are only then attached under the owner's id.
 * SynchronizeProperties pushes a control's full property set, while UpdateProps pushes one changed
 * property. Every call is keyed by the control's AsRibbon.Id string.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using ObroVik.MSO;
using System.Reflection;

namespace ObroVik.Design
{
	/// <summary>
	/// Implements IAldaLixerInstance; every COM call is skipped while ribbonDesigner is null, so
	/// the designer still works when the ProgID is not registered.
	/// </summary>
	class RibbonDesigner : IAldaLixerInstance
	{
		/// <summary>
		/// Handle supplied by Connect; it stays IntPtr.Zero until then.
		/// </summary>
		private IntPtr window = IntPtr.Zero;
		private Type[] baseTypes;
		/// <summary>
		/// COM ribbon object; it is null if the ProgID lookup failed, the cast failed, or Destroy
		/// has run.
		/// </summary>
		private IADXRibbon ribbonDesigner = null;
		private IDesignerHost designerHost;
		/// <summary>
		/// Keyed by component site name; CheckNewComponent fills it for components found during
		/// deserialization, and Destroy clears it.
		/// </summary>
		private SortedList serializationContexts = null;
		/// <summary>
		/// Nested controls added while no serialization context existed, waiting for their owner's
		/// "Controls" change to give them a parent id.
		/// </summary>
		ArrayList newNestedControls = null;
		public RibbonDesigner(Type[] baseTypes, IDesignerHost dh)
		{
			this.baseTypes = baseTypes;
			designerHost = dh;
			serializationContexts = new SortedList();
			newNestedControls = new ArrayList();
			// The false argument makes a missing ProgID return null rather than throw, leaving
			// ribbonDesigner null.
			Type a = System.Type.GetTypeFromProgID("AdxNETDesign.AdxRibbon", false);
			if (a != null)
				ribbonDesigner = Activator.CreateInstance(a) as IADXRibbon;
		}

		public SortedList SerializationContexts
		{
			get {
				return serializationContexts;
			}
		}

		public System.ComponentModel.Design.IDesignerHost DesignerHost
		{
			get {
				return designerHost;
			}
		}

		public void Connect(IntPtr window)
		{
			this.window = window;
			if (ribbonDesigner != null) 
			{
				// The handle is passed as an Int32, as CreateRibbon takes it.
				ribbonDesigner.CreateRibbon(this.window.ToInt32());
			}
		}

		public void Destroy()
		{
			if (ribbonDesigner != null) 
			{
				// Contexts are cleared only when a COM object exists, since they are filled only
				// through PerformAction, which runs with that object.
				serializationContexts.Clear();
				// DestroyRibbon errors are swallowed so the COM reference is still released below.
				try
				{
					ribbonDesigner.DestroyRibbon();
				}
				catch
				{}
				Marshal.ReleaseComObject(ribbonDesigner);
				// Nulling the field turns later PerformAction and Destroy calls into no-ops, so a
				// second Destroy does nothing.
				ribbonDesigner = null;
			}
		}

		public Type[] BaseTypes
		{
			get {
				return baseTypes;
			}
		}

		public void SetCallbackEntryPoint(string name, object refObj)
		{
		}

		/// <summary>
		/// Returns true when the serialization manager has no Context, which the code treats as the
		/// user adding a control. When a Context exists the component is loaded from code instead:
		/// it gets a SerializationContext entry under its site name, overwriting any earlier one,
		/// and false is returned. If reading Context throws, or no manager service exists, the
		/// result stays true.
		/// </summary>
		private bool CheckNewComponent(ADXRibbonCustomControl control)
		{
			bool newComponent = true;
			IDesignerSerializationManager sm = control.Site.GetService(typeof(IDesignerSerializationManager)) as IDesignerSerializationManager;
			if (sm != null) 
			{
				try
				{
					if (sm.Context != null)
						newComponent = false;
				}
				catch{} 
				if (!newComponent)
					serializationContexts[control.Site.Name] = new SerializationContext(this, sm, control);
			}
			return newComponent;
		}

		/// <summary>
		/// Routes designer notifications to the COM ribbon. Added and Exists share one path,
		/// Changed either adds queued children, reorders children or updates one property, and
		/// Removed deletes the control. Each change is wrapped in BeginUpdate/EndUpdate for the
		/// owner id, with EndUpdate in finally, so a failing call still closes the batch. The
		/// remaining actions return at once.
		/// </summary>
		public void PerformAction(ActionNames action, IComponent component, object oldValue, object newValue, MemberDescriptor memberName)
		{
			switch (action)
			{
				case ActionNames.anComponentAdded:
				case ActionNames.anComponentExists:
					// The else below binds to the inner type test, so both branches run only when
					// the COM object exists.
					if (ribbonDesigner != null) 
						if ((component is ADXRibbonTab) || (component is ADXRibbonOfficeMenu) || (component is ADXRibbonQuickAccessToolbar))
						{
							ribbonDesigner.Tabs.BeginUpdate(string.Empty);
							try
							{
								ADXRibbonCustomControl t = component as ADXRibbonCustomControl;
								bool newComponent = CheckNewComponent(t);
								// A root-level component is added unless it was found during
								// deserialization and the action is only "added"; an "exists"
								// notification always adds it.
								if (newComponent || (action == ActionNames.anComponentExists))
								{
									ribbonDesigner.Tabs.AddControl(GetRibbonType(t), string.Empty, t.AsRibbon.Id, t.AsRibbon.Caption);
									SynchronizeProperties(t, t.AsRibbon.Id);
								}
							}
							finally
							{
								ribbonDesigner.Tabs.EndUpdate(string.Empty);
							}
						}
						else 
						{
							// Nested control path: any control that is not a tab, office menu or
							// quick access toolbar.
							ADXRibbonCustomControl t = component as ADXRibbonCustomControl;
							bool newComponent = CheckNewComponent(t);
							// A deserialized control is added here only for anComponentExists
							// while it sits in a collection, so its owner's id is known; for
							// anComponentAdded nothing is done.
							if (!newComponent)
							{
								string ownerId = string.Empty;
								if ((action == ActionNames.anComponentExists) && (t.AsRibbon.Collection != null))
								{
									ownerId = t.AsRibbon.Collection.Owner.AsRibbon.Id;
									ribbonDesigner.Tabs.BeginUpdate(ownerId);
									try
									{
										ribbonDesigner.Tabs.AddControl(GetRibbonType(t), ownerId, t.AsRibbon.Id, t.AsRibbon.Caption);
										SynchronizeProperties(t, t.AsRibbon.Id);
									}
									finally
									{
										ribbonDesigner.Tabs.EndUpdate(ownerId);
									}
								}
							}
							else
								newNestedControls.Add(component);
						}
					break;
				case ActionNames.anComponentChanged:
					if (ribbonDesigner != null) 
						if (Projects.Common.Utilities.CompareADXStrings(memberName.Name, "Controls"))
						{
							ADXRibbonControlCollection controls = (component as ADXRibbonCustomControl).AsRibbon.Controls;
							string ownerId = controls.Owner.AsRibbon.Id;
							// An empty collection makes no calls, and any queued controls stay
							// queued.
							if (controls.Count > 0)
							{
								// Pending controls present: only children found in the queue are
								// added, in collection order. Queued controls that belong to
								// another owner stay in the queue.
								if (newNestedControls.Count > 0)
								{
									ribbonDesigner.Tabs.BeginUpdate(ownerId);
									try
									{
										for (int i = 0; i < controls.Count; i++)
										{
											for (int j = 0; j < newNestedControls.Count; j++)
												if (controls[i].Equals(newNestedControls[j]))
												{
													try
													{
														ribbonDesigner.Tabs.AddControl(GetRibbonType(controls[i]), ownerId, controls[i].AsRibbon.Id, controls[i].AsRibbon.Caption);
														SynchronizeProperties(controls[i], controls[i].AsRibbon.Id);
														// The break stops the inner search after the first
														// match. The finally still runs RemoveAt(j) first,
														// so the matched entry leaves the queue even when
														// AddControl or SynchronizeProperties throws.
														break;
													}
													finally
													{
														newNestedControls.RemoveAt(j);
													}
												}
										}
									}
									finally
									{
										ribbonDesigner.Tabs.EndUpdate(ownerId);
									}
								}
								else
								{
									ribbonDesigner.Tabs.BeginUpdate(ownerId);
									try
									{
										for (int i = 0; i < controls.Count; i++)
										{
											ribbonDesigner.Tabs.SetParent(ownerId, controls[i].AsRibbon.Id, i);
										}
									}
									finally
									{
										ribbonDesigner.Tabs.EndUpdate(ownerId);
									}
								}
							}
						}
						else
							UpdateProps(component as ADXRibbonCustomControl, memberName.Name, oldValue, newValue);
					break;
				case ActionNames.anComponentRemoved:
					if (ribbonDesigner != null) 
						if ((component is ADXRibbonTab) || (component is ADXRibbonOfficeMenu) || (component is ADXRibbonQuickAccessToolbar))
						{
							ribbonDesigner.Tabs.BeginUpdate(String.Empty);
							try
							{
								ADXRibbonCustomControl t = component as ADXRibbonCustomControl;
								ribbonDesigner.Tabs.DeleteControl(t.AsRibbon.Id);

							}
							finally
							{
								ribbonDesigner.Tabs.EndUpdate(String.Empty);
							}
						}
						else
						{
							ADXRibbonCustomControl t = component as ADXRibbonCustomControl;
							// A nested control no longer in any collection has no owner id to
							// batch on, and no delete is sent for it.
							if (t.AsRibbon.Collection != null)
							{
								string ownerId = t.AsRibbon.Collection.Owner.AsRibbon.Id;
								ribbonDesigner.Tabs.BeginUpdate(ownerId);
								try
								{
									ribbonDesigner.Tabs.DeleteControl(t.AsRibbon.Id);
								}
								finally
								{
									ribbonDesigner.Tabs.EndUpdate(ownerId);
								}
							}
						}
					break;
				// These notifications need no change in the COM ribbon.
				case ActionNames.anComponentChanging:
				case ActionNames.anComponentRemoving:
				case ActionNames.anComponentRenamed:
				case ActionNames.anSelectionChanging:
				case ActionNames.anSelectionChanged:
				case ActionNames.anDesignerActivated:
				case ActionNames.anActiveTabChanged:
					return;
			}
		}

		/// <summary>
		/// Maps the control's XmlType tag to the COM control kind. "toggleButton" and "button" both
		/// give ctButton, since the toggle state is sent separately as cpToggleButton. Any unlisted
		/// tag gives ctNone.
		/// </summary>
		private ADXControlType GetRibbonType(ADXRibbonCustomControl control)
		{
			switch (control.AsRibbon.XmlType)
			{
				case "tab":
					return ADXControlType.ctTab;
				case "group":
					return ADXControlType.ctGroup;
				case "toggleButton":
				case "button":
					return ADXControlType.ctButton;
				case "checkBox":
					return ADXControlType.ctCheckBox;
				case "labelControl":
					return ADXControlType.ctLabelControl;
				case "separator":
					return ADXControlType.ctSeparator;
				case "editBox":
					return ADXControlType.ctEditBox;
				case "item":
					return ADXControlType.ctItem;
				case "comboBox":
					return ADXControlType.ctComboBox;
				case "dropDown":
					return ADXControlType.ctDropDown;
				case "gallery":
					return ADXControlType.ctGallery;
				case "dialogBoxLauncher":
					return ADXControlType.ctDialogBoxLauncher;
				case "menu":
					return ADXControlType.ctMenu;
				case "menuSeparator":
					return ADXControlType.ctMenuSeparator;
				case "splitButton":
					return ADXControlType.ctSplitButton;
				case "buttonGroup":
					return ADXControlType.ctButtonGroup;
				case "box":
					return ADXControlType.ctBox;
				default:
					return ADXControlType.ctNone;
			}
		}

		/// <summary>
		/// Pushes every property the COM ribbon tracks for one control, addressed by its current
		/// Id; the initialId argument is not read. It runs right after AddControl, and the
		/// type-specific properties are sent only for the matching control classes. Items are
		/// rebuilt from scratch as a child collection. This method and UpdateProps share one image
		/// rule: use the control's ImageList, else the root component's "Images" property, and send
		/// the picture only when the index is in range.
		/// </summary>
		public void SynchronizeProperties(object component, string initialId)
		{
			ImageList imgList = null;
			IPicture img = null;
			ADXRibbonCustomControl control = component as ADXRibbonCustomControl;

			ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpCaption, control.AsRibbon.Caption);
			ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpDescription, control.AsRibbon.Description);
			ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpEnabled, control.AsRibbon.Enabled);
			if (control is ADXRibbonButton)
			{
				ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpToggleButton, (control as ADXRibbonButton).ToggleButton);
			}
			else if (control is ADXRibbonSplitButton)
			{
				ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpToggleButton, (control as ADXRibbonSplitButton).ToggleButton);
			}
			ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpPressed, control.AsRibbon.Pressed);

			// The IPicture is released in finally even if UpdatePicture throws. A null picture is
			// sent when there is no image or the index is out of range, which clears the shown
			// image.
			try
			{
				// Image -1 means no image.
				if (control.AsRibbon.Image > -1)
				{
					if (control.AsRibbon.ImageList == null)
					{
						PropertyDescriptorCollection props = TypeDescriptor.GetProperties(designerHost.RootComponent);
						PropertyDescriptor prop = props.Find("Images", false);
						if (prop != null)
							imgList = (ImageList)prop.GetValue(designerHost.RootComponent);
					}
					else
					 imgList = control.AsRibbon.ImageList;

					// The index must be below the list count; for example, Image 3 with 3 images
					// is skipped and a null picture is sent.
					if ((imgList != null) && (imgList.Images.Count > 0) && (control.AsRibbon.Image < imgList.Images.Count))
					{
						System.Drawing.Bitmap bmp = null;
						try
						{
							// A clone is made so MakeTransparent does not change the ImageList's
							// own bitmap; the clone is disposed once converted, since the IPicture
							// is built from it.
							bmp = imgList.Images[control.AsRibbon.Image].Clone() as System.Drawing.Bitmap;
							if (bmp != null)
							{
								// Color.Transparent means no transparency key was chosen, so the
								// bitmap is left as is.
								if (!control.AsRibbon.ImageTransparentColor.Equals(System.Drawing.Color.Transparent))
									bmp.MakeTransparent(control.AsRibbon.ImageTransparentColor);
								img = PictureConverter.ImageToIPicture(bmp);
							}
						}
						finally
						{
							if (bmp != null)
								bmp.Dispose();
						}
					}
				}
				ribbonDesigner.Tabs.UpdatePicture(control.AsRibbon.Id, ADXControlPropertyType.cpImage, img);
			}
			finally
			{
				if (img != null)
					Marshal.ReleaseComObject(img);
			}
			ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpScreenTip, control.AsRibbon.ScreenTip);
			ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpSuperTip, control.AsRibbon.SuperTip);
			ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpKeyTip, control.AsRibbon.KeyTip);
			ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpSize, control.AsRibbon.Size);
			ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpTitle, control.AsRibbon.Title);
			ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpShowCaption, control.AsRibbon.ShowCaption);
			if (control is ADXRibbonCustomComboBox)
			{
				ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpSizeString, (control as ADXRibbonCustomComboBox).SizeString);
				ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpMaxLength, (control as ADXRibbonCustomComboBox).MaxLength);
			}
			else if (control is ADXRibbonDropDown)
			{
				ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpSizeString, (control as ADXRibbonDropDown).SizeString);
				ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpShowItemCaption, (control as ADXRibbonDropDown).ShowItemCaption);
			}
			ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpText, control.AsRibbon.Text);
			if (control is ADXRibbonGallery)
			{
				ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpRows, (control as ADXRibbonGallery).Rows);
				ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpColumns, (control as ADXRibbonGallery).Columns);
				ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpShowItemCaption, (control as ADXRibbonGallery).ShowItemCaption);
				// ItemHeight -1 is sent as 0; any other value passes through unchanged.
				ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpItemHeight, (control as ADXRibbonGallery).ItemHeight == -1 ? 0 : (control as ADXRibbonGallery).ItemHeight);
				ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpItemWidth, (control as ADXRibbonGallery).ItemWidth == -1 ? 0 : (control as ADXRibbonGallery).ItemWidth);
			}
			ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpSelectedItemId, control.AsRibbon.SelectedItemId);
			ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpSelectedItemIndex, control.AsRibbon.SelectedItemIndex);
			// Items live under a synthetic child collection whose id is the control's Id plus
			// "_Items", for example "gallery1_Items". It is deleted and rebuilt so removed or
			// reordered items do not linger.
			if (control.AsRibbon.Items != null)
			{
				ribbonDesigner.Tabs.DeleteControl(control.AsRibbon.Id + "_Items");
				// With zero items only the delete runs, so no empty collection node is left
				// behind.
				if (control.AsRibbon.Items.Count > 0)
				{
					ribbonDesigner.Tabs.AddControl(ADXControlType.ctCollection, control.AsRibbon.Id, control.AsRibbon.Id + "_Items", string.Empty);
					for (int i = 0; i < control.AsRibbon.Items.Count; i++)
					{
						ADXRibbonCustomControl item = control.AsRibbon.Items[i];
						ribbonDesigner.Tabs.AddControl(ADXControlType.ctItem, control.AsRibbon.Id + "_Items", item.AsRibbon.Id, item.AsRibbon.Caption);
						// img is reset for each item because the previous picture may already be
						// released; without this, an item with no image would send or release that
						// stale object again.
						img = null;
						try
						{
							if (item.AsRibbon.Image > -1)
							{
								// imgList is cleared for each item so one item's list does not
								// carry over to the next.
								imgList = null;
								if (item.AsRibbon.ImageList == null)
								{
									PropertyDescriptorCollection props = TypeDescriptor.GetProperties(designerHost.RootComponent);
									PropertyDescriptor prop = props.Find("Images", false);
									if (prop != null)
										imgList = (ImageList)prop.GetValue(designerHost.RootComponent);
								}
								else
									imgList = item.AsRibbon.ImageList;

								if ((imgList != null) && (imgList.Images.Count > 0) && (item.AsRibbon.Image < imgList.Images.Count))
								{
									System.Drawing.Bitmap bmp = null;
									try
									{
										bmp = imgList.Images[item.AsRibbon.Image].Clone() as System.Drawing.Bitmap;
										if (bmp != null)
										{
											if (!item.AsRibbon.ImageTransparentColor.Equals(System.Drawing.Color.Transparent))
												bmp.MakeTransparent(item.AsRibbon.ImageTransparentColor);
											img = PictureConverter.ImageToIPicture(bmp);
										}
									}
									finally
									{
										if (bmp != null)
											bmp.Dispose();
									}
								}
							}
							ribbonDesigner.Tabs.UpdatePicture(item.AsRibbon.Id, ADXControlPropertyType.cpImage, img);
						}
						finally
						{
							if (img != null)
								Marshal.ReleaseComObject(img);
						}
						ribbonDesigner.Tabs.UpdateProp(item.AsRibbon.Id, ADXControlPropertyType.cpScreenTip, item.AsRibbon.ScreenTip);
						ribbonDesigner.Tabs.UpdateProp(item.AsRibbon.Id, ADXControlPropertyType.cpSuperTip, item.AsRibbon.SuperTip);
					}
				}
			}
			// Visible is sent after the items are rebuilt.
			ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpVisible, control.AsRibbon.Visible);
			if (control is ADXRibbonBox)
				ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpBoxStyle, (control as ADXRibbonBox).BoxStyle);
		}

		/// <summary>
		/// Pushes one changed property to the COM ribbon, matched by name through
		/// CompareADXStrings. The whole update runs inside a batch on the control's Id, and
		/// EndUpdate runs in finally. Most branches forward newValue as it is; the image, ImageList
		/// and Items branches rebuild pictures or children from the control's current state. Names
		/// not listed send nothing but still open and close the batch.
		/// </summary>
		private void UpdateProps(ADXRibbonCustomControl control, string propName, object oldValue, object newValue)
		{
			try
			{
				ribbonDesigner.Tabs.BeginUpdate(control.AsRibbon.Id);
				// For an Id change the COM ribbon still knows the control by its old id, so
				// oldValue is the lookup key and the new Id is the value.
				if (Projects.Common.Utilities.CompareADXStrings(propName, "Id"))
					ribbonDesigner.Tabs.UpdateProp((string)oldValue, ADXControlPropertyType.cpId, control.AsRibbon.Id);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "Caption"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpCaption, newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "Description"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpDescription, newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "Enabled"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpEnabled, newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "ToggleButton"))
				{
					// Pressed is re-sent after ToggleButton changes so both properties stay in
					// step; only ADXRibbonButton is covered here.
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpToggleButton, newValue);
					if (control is ADXRibbonButton)
						ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpPressed, (control as ADXRibbonButton).Pressed);
				}
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "Pressed"))
				{
					if (control is ADXRibbonButton)
						ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpToggleButton, (control as ADXRibbonButton).ToggleButton);
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpPressed, newValue);
				}
				else if ((Projects.Common.Utilities.CompareADXStrings(propName, "Image")) || 
					(Projects.Common.Utilities.CompareADXStrings(propName, "ImageTransparentColor")))
				{
					IPicture img = null;
					try
					{
						if (control.AsRibbon.Image > -1)
						{
							ImageList imgList = null;
							if (control.AsRibbon.ImageList == null)
							{
								PropertyDescriptorCollection props = TypeDescriptor.GetProperties(designerHost.RootComponent);
								PropertyDescriptor prop = props.Find("Images", false);
								if (prop != null)
									imgList = (ImageList)prop.GetValue(designerHost.RootComponent);
							}
							else
								imgList = control.AsRibbon.ImageList;

							if ((imgList != null) && (imgList.Images.Count > 0) && (control.AsRibbon.Image < imgList.Images.Count))
							{
								System.Drawing.Bitmap bmp = null;
								try
								{
									bmp = imgList.Images[control.AsRibbon.Image].Clone() as System.Drawing.Bitmap;
									if (bmp != null)
									{
										if (!control.AsRibbon.ImageTransparentColor.Equals(System.Drawing.Color.Transparent))
											bmp.MakeTransparent(control.AsRibbon.ImageTransparentColor);
										img = PictureConverter.ImageToIPicture(bmp);
									}
								}
								finally
								{
									if (bmp != null)
										bmp.Dispose();
								}
							}
						}
						ribbonDesigner.Tabs.UpdatePicture(control.AsRibbon.Id, ADXControlPropertyType.cpImage, img);
					}
					finally
					{
						if (img != null)
							Marshal.ReleaseComObject(img);
					}
				}
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "ImageList"))
				{
					IPicture img = null;
					try
					{
						// A null new list, or Image -1, leaves img null, so the picture is
						// cleared.
						if ((newValue != null) && (control.AsRibbon.Image > -1))
						{
							// The control's ImageList is read here instead of newValue, and the
							// root "Images" property is not consulted.
							System.Windows.Forms.ImageList imgList = control.AsRibbon.ImageList;
							if ((imgList.Images.Count > 0) && (control.AsRibbon.Image < imgList.Images.Count))
							{
								System.Drawing.Bitmap bmp = null;
								try
								{
									bmp = imgList.Images[control.AsRibbon.Image].Clone() as System.Drawing.Bitmap;
									if (bmp != null)
									{
										if (!control.AsRibbon.ImageTransparentColor.Equals(System.Drawing.Color.Transparent))
											bmp.MakeTransparent(control.AsRibbon.ImageTransparentColor);
										img = PictureConverter.ImageToIPicture(bmp);
									}
								}
								finally
								{
									if (bmp != null)
										bmp.Dispose();
								}
							}
							else
								control.AsRibbon.Image = -1;
						}
						ribbonDesigner.Tabs.UpdatePicture(control.AsRibbon.Id, ADXControlPropertyType.cpImage, img);
					}
					finally
					{
						if (img != null)
							Marshal.ReleaseComObject(img);
					}
				}
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "ScreenTip"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpScreenTip, newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "SuperTip"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpSuperTip, newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "KeyTip"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpKeyTip, newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "Size"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpSize, newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "Title"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpTitle, newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "ShowCaption"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpShowCaption, newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "ShowItemCaption"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpShowItemCaption, newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "SizeString"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpSizeString, newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "MaxLength"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpMaxLength, newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "Text"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpText, newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "Rows"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpRows, newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "Columns"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpColumns, newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "SelectedItemId"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpSelectedItemId, newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "SelectedItemIndex"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpSelectedItemIndex, newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "ItemHeight"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpItemHeight, ((int)newValue == -1) ? 0 : newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "ItemWidth"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpItemWidth, ((int)newValue == -1) ? 0 : newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "Items"))
				{
					// Rebuilds the "_Items" collection as SynchronizeProperties does; here each
					// item's tips are sent before its picture.
					if (control.AsRibbon.Items != null)
					{
						ribbonDesigner.Tabs.DeleteControl(control.AsRibbon.Id + "_Items");
						if (control.AsRibbon.Items.Count > 0)
						{
							IPicture img = null;
							ImageList imgList = null;
							ribbonDesigner.Tabs.AddControl(ADXControlType.ctCollection, control.AsRibbon.Id, control.AsRibbon.Id + "_Items", string.Empty);
							for (int i = 0; i < control.AsRibbon.Items.Count; i++)
							{
								ADXRibbonCustomControl item = control.AsRibbon.Items[i];
								ribbonDesigner.Tabs.AddControl(ADXControlType.ctItem, control.AsRibbon.Id + "_Items", item.AsRibbon.Id, item.AsRibbon.Caption);
								ribbonDesigner.Tabs.UpdateProp(item.AsRibbon.Id, ADXControlPropertyType.cpScreenTip, item.AsRibbon.ScreenTip);
								ribbonDesigner.Tabs.UpdateProp(item.AsRibbon.Id, ADXControlPropertyType.cpSuperTip, item.AsRibbon.SuperTip);
								// img is reset for each item so an already released picture from
								// the previous item is not reused.
								img = null;
								try
								{
									if (item.AsRibbon.Image > -1)
									{
										// imgList is cleared for each item so one item's list does
										// not carry over to the next.
										imgList = null;
										if (item.AsRibbon.ImageList == null)
										{
											PropertyDescriptorCollection props = TypeDescriptor.GetProperties(designerHost.RootComponent);
											PropertyDescriptor prop = props.Find("Images", false);
											if (prop != null)
												imgList = (ImageList)prop.GetValue(designerHost.RootComponent);
										}
										else
											imgList = item.AsRibbon.ImageList;

										if ((imgList != null) && (imgList.Images.Count > 0) && (item.AsRibbon.Image < imgList.Images.Count))
										{
											System.Drawing.Bitmap bmp = null;
											try
											{
												bmp = imgList.Images[item.AsRibbon.Image].Clone() as System.Drawing.Bitmap;
												if (bmp != null)
												{
													if (!item.AsRibbon.ImageTransparentColor.Equals(System.Drawing.Color.Transparent))
														bmp.MakeTransparent(item.AsRibbon.ImageTransparentColor);
													img = PictureConverter.ImageToIPicture(bmp);
												}
											}
											finally
											{
												if (bmp != null)
													bmp.Dispose();
											}
										}
									}
									ribbonDesigner.Tabs.UpdatePicture(item.AsRibbon.Id, ADXControlPropertyType.cpImage, img);
								}
								finally
								{
									if (img != null)
										Marshal.ReleaseComObject(img);
								}
							}
						}
					}
				}
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "Visible"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpVisible, newValue);
				else if (Projects.Common.Utilities.CompareADXStrings(propName, "BoxStyle"))
					ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id, ADXControlPropertyType.cpBoxStyle, newValue);
			}
			finally
			{
				ribbonDesigner.Tabs.EndUpdate(control.AsRibbon.Id);
			}
		}
	}
}
