/*
 * A designer for command bars, and the exception type declared beside it. The designer refuses
 * roots other than the add-in modules. It reports the bar's top-level controls as associated
 * components, and it offers an "Edit Controls" verb that opens the editor for the Controls
 * property. It bumps UpdateCounter for each change to any member but Controls. A new context menu
 * is marked Temporary before base initialization.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using ObroVik.MSO;

namespace ObroVik.Design
{
	/// <summary>
	/// An exception type that only carries an optional message to the base Exception.
	/// </summary>
	internal class SpeacialWarningException : System.Exception
	{
		public SpeacialWarningException()
		{
		}

		public SpeacialWarningException(string message)
			: base(message)
		{
		}
	}

	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ADXCommandBarDesigner: ComponentDesigner
	{
		private DesignerVerbCollection verbCollection = null;
		ADXCommandBar commandBar = null;
		IComponentChangeService iComponentChangeService = null;

		public ADXCommandBarDesigner()
		{
		}

		public override ICollection AssociatedComponents
		{
			get
			{
				// Only direct children are listed; nested popup contents are not added here.
				ArrayList al = new ArrayList(commandBar.Controls.Count);
				foreach (ADXCommandBarControl ctrl in commandBar.Controls)
				{
					al.Add(ctrl);
				}
				return al;
			}
		}


		public override DesignerVerbCollection Verbs
		{
			get
			{
				// Built once on first access and then reused for every later call.
				if (verbCollection == null)
				{
					DesignerVerb[] verbs ={
												new DesignerVerb("Edit Controls", new EventHandler(OnVerbControls))
											};

					verbCollection = new DesignerVerbCollection(verbs);
				}
				return verbCollection;
			}
		}


		public override void Initialize(IComponent component)
		{
			base.Initialize (component);
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			commandBar = component as ADXCommandBar;
			if (!((host.RootComponent is ADXAddinModule) 
				|| (host.RootComponent is ADXAddinAdditionalModule)
				))
			{
				throw new Exception("It isn't possible to place the ADXCommandBar component here!");
			}

			iComponentChangeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			if (iComponentChangeService != null)
			{
				iComponentChangeService.ComponentChanged += new ComponentChangedEventHandler(this.ComponentPropertyChanged);
			}
		}

		protected void OnVerbControls(object sender, EventArgs e)
		{
			// Passes this designer, the bar and the property name "Controls" to
			// EditorServiceContext.EditValue.
			EditorServiceContext.EditValue(this, commandBar, "Controls");
		}
		
		public void ComponentPropertyChanged(object sender, ComponentChangedEventArgs e)
		{
			if (e.Member == null)
				return;

			// Reference comparison with the designed bar; changes to Controls are excluded, so
			// collection edits do not bump the counter.
			if (commandBar == e.Component  
				&& !Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "Controls"))
			{
				commandBar.UpdateCounter++;	
			}
		}

		public override void InitializeNewComponent(IDictionary defaultValues)
		{
			if (commandBar is ADXContextMenu)
			{
				// Set before the base call, so defaultValues handled by the base run after
				// Temporary is set.
				commandBar.Temporary = true;
			}
			base.InitializeNewComponent(defaultValues);
		}

		protected override void Dispose(bool disposing)
		{
			if (iComponentChangeService != null)
			{
				iComponentChangeService.ComponentChanged -= new ComponentChangedEventHandler(this.ComponentPropertyChanged);
			}
			base.Dispose(disposing);
		}
	}
}
