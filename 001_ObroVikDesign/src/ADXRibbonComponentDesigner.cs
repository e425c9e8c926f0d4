/*
 * A designer for ribbon custom controls that accepts only add-in module roots.
 * AssociatedComponents gathers the items of up to seven collections reached through AsRibbon. The
 * "Edit Controls" verb exists only when AsRibbon has a Controls collection. A new component copies
 * its site name into the ribbon caption.
 */
using ObroVik.MSO;
using System;
using System.Collections;
using System.ComponentModel.Design;

namespace ObroVik.Design
{
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ADXRibbonComponentDesigner: System.ComponentModel.Design.ComponentDesigner
	{
		private object module;
		private DesignerVerbCollection verbCollection = null;
		private ADXRibbonCustomControl instance;

		public ADXRibbonComponentDesigner()
		{
		}

		public override ICollection AssociatedComponents
		{
			get
			{
				// Collections are read in a fixed order (Controls, FirstColumn, SecondColumn,
				// PrimaryItem, TopItems, BottomItems, Items); null ones are skipped, and an item
				// in two collections is added twice.
				ArrayList al = new ArrayList();

				if (instance.AsRibbon.Controls != null)
				{
					for (int i = 0; i < instance.AsRibbon.Controls.Count; i++)
					{
						al.Add(instance.AsRibbon.Controls[i]);
					}
				}
				if (instance.AsRibbon.FirstColumn != null)
				{
					for (int i = 0; i < instance.AsRibbon.FirstColumn.Count; i++)
					{
						al.Add(instance.AsRibbon.FirstColumn[i]);
					}
				}
				if (instance.AsRibbon.SecondColumn != null)
				{
					for (int i = 0; i < instance.AsRibbon.SecondColumn.Count; i++)
					{
						al.Add(instance.AsRibbon.SecondColumn[i]);
					}
				}
				if (instance.AsRibbon.PrimaryItem != null)
				{
					for (int i = 0; i < instance.AsRibbon.PrimaryItem.Count; i++)
					{
						al.Add(instance.AsRibbon.PrimaryItem[i]);
					}
				}
				if (instance.AsRibbon.TopItems != null)
				{
					for (int i = 0; i < instance.AsRibbon.TopItems.Count; i++)
					{
						al.Add(instance.AsRibbon.TopItems[i]);
					}
				}
				if (instance.AsRibbon.BottomItems != null)
				{
					for (int i = 0; i < instance.AsRibbon.BottomItems.Count; i++)
					{
						al.Add(instance.AsRibbon.BottomItems[i]);
					}
				}
				if (instance.AsRibbon.Items != null)
				{
					for (int i = 0; i < instance.AsRibbon.Items.Count; i++)
					{
						al.Add(instance.AsRibbon.Items[i]);
					}
				}
				return al;
			}
		}

		public override DesignerVerbCollection Verbs
		{
			get
			{
				// When Controls is null the verb collection stays null and is returned as null,
				// and the check runs again on every later access.
				if (verbCollection == null)
				{
					if (instance.AsRibbon.Controls != null)
					{
						DesignerVerb[] verbs ={
												 new DesignerVerb("Edit Controls", new EventHandler(OnVerbControls))
											 };
						verbCollection = new DesignerVerbCollection(verbs);
					}
				}
				return verbCollection;
			}
		}

		public override void Initialize(System.ComponentModel.IComponent component)
		{
			base.Initialize(component);

			// Cast before the root check, so instance is set even when Initialize then throws.
			instance = component as ADXRibbonCustomControl;
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (!((host.RootComponent is ADXAddinModule) 
				|| (host.RootComponent is ADXAddinAdditionalModule)
				))
			{
				// The message uses the runtime type name, so it names whichever ribbon component
				// type was placed.
				throw new Exception("It isn't possible to place the " +
					component.GetType().Name + " component here!");
			}
			module = host.RootComponent;
		}

		protected void OnVerbControls(object sender, EventArgs e)
		{
			// Passes this designer, the component and "Controls" to
			// EditorServiceContext.EditValue.
			EditorServiceContext.EditValue(this, instance, "Controls");
		}


		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		public override void InitializeNewComponent(IDictionary defaultValues)
		{
			// The caption is set on AsRibbon, not on the component itself, before the base call.
			instance.AsRibbon.Caption = instance.Site.Name;
			base.InitializeNewComponent(defaultValues);
		}
	}
}
