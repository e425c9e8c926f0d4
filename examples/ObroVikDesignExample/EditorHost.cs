using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ObroVikDesignExample
{
	/// <summary>
	/// Visual Studio's part around a collection editor: the context of the edited property (its
	/// component, property and the services of the design surface) and the editor service that
	/// shows the editor's form. OnShown runs once the form is on screen; its closing ends the edit.
	/// </summary>
	internal sealed class EditorHost : ITypeDescriptorContext, IWindowsFormsEditorService
	{
		private readonly IServiceProvider services;
		private readonly IComponent component;
		private readonly PropertyDescriptor property;

		public EditorHost(IServiceProvider services, IComponent component, string propertyName)
		{
			this.services = services;
			this.component = component;
			this.property = TypeDescriptor.GetProperties(component)[propertyName];
		}

		/// <summary>Runs with the editor's form once it is shown.</summary>
		public Action<Form> OnShown { get; set; }

		/// <summary>Opens the editor the property's attributes name, as the property grid does.</summary>
		public object Edit()
		{
			return Edit((UITypeEditor)property.GetEditor(typeof(UITypeEditor)));
		}

		/// <summary>
		/// Opens editor on the property; a changed value is set back through the property. The
		/// editors look their preview server up by ProgID; Mono can't (it throws where Windows
		/// gives null), and the editor shows that in a message box: the host closes it.
		/// </summary>
		public object Edit(UITypeEditor editor)
		{
			Timer closer = new Timer { Interval = 100 };
			closer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f.GetType().Name == "MessageBoxForm" && f.Visible)
					{
						f.Close();
						break;
					}
			};
			closer.Start();
			try
			{
				object value = property.GetValue(component);
				object result = editor.EditValue(this, this, value);
				if (result != value)
					property.SetValue(component, result);
				return result;
			}
			finally
			{
				closer.Dispose();
			}
		}

		public IContainer Container { get { return component.Site.Container; } }
		public object Instance { get { return component; } }
		public PropertyDescriptor PropertyDescriptor { get { return property; } }

		public void OnComponentChanged()
		{
			IComponentChangeService change = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			change.OnComponentChanged(component, property, null, null);
		}

		public bool OnComponentChanging()
		{
			IComponentChangeService change = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			change.OnComponentChanging(component, property);
			return true;
		}

		public object GetService(Type serviceType)
		{
			if (serviceType == typeof(IWindowsFormsEditorService) || serviceType == typeof(ITypeDescriptorContext))
				return this;
			return services.GetService(serviceType);
		}

		public void CloseDropDown() { }
		public void DropDownControl(Control control) { }

		public DialogResult ShowDialog(Form dialog)
		{
			if (OnShown != null)
				dialog.Shown += delegate
				{
					Timer once = new Timer { Interval = 300 };
					once.Tick += delegate
					{
						once.Dispose();
						try
						{
							OnShown(dialog);
						}
						catch (Exception e)
						{
							Console.WriteLine("The edit failed: " + e);
							dialog.DialogResult = DialogResult.Cancel;
						}
					};
					once.Start();
				};
			return dialog.ShowDialog();
		}
	}

	/// <summary>
	/// The root designer the example gives the module: a plain component designer with an empty
	/// view. (The module's own root designer derives from ComponentDocumentDesigner, which Mono
	/// does not implement.)
	/// </summary>
	internal sealed class HostRootDesigner : ComponentDesigner, IRootDesigner
	{
		private Control view;

		public ViewTechnology[] SupportedTechnologies { get { return new[] { ViewTechnology.Default }; } }

		public object GetView(ViewTechnology technology)
		{
			return view ?? (view = new Panel());
		}
	}
}

namespace ObroVikDesignExample
{
	/// <summary>Names new components as Visual Studio does: the type name in camel case and the first free number.</summary>
	internal sealed class NameCreator : INameCreationService
	{
		public string CreateName(IContainer container, Type dataType)
		{
			// The leading capitals go to lower case, but the last of several when a lower-case letter follows: ADXCommandBar gives adxCommandBar.
			string type = dataType.Name;
			int caps = 0;
			while (caps < type.Length && char.IsUpper(type[caps]))
				caps++;
			if (caps > 1 && caps < type.Length)
				caps--;
			string stem = type.Substring(0, caps).ToLowerInvariant() + type.Substring(caps);
			for (int i = 1; ; i++)
			{
				string name = stem + i;
				if (container == null || container.Components[name] == null)
					return name;
			}
		}

		public bool IsValidName(string name)
		{
			return !string.IsNullOrEmpty(name) && char.IsLetter(name[0]);
		}

		public void ValidateName(string name)
		{
			if (!IsValidName(name))
				throw new ArgumentException("Invalid name: " + name);
		}
	}
}
