using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ObroVik.MSO;
using ObroVikDesignExample;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObroVikDesign.Tests
{
	/// <summary>A design surface holding an add-in module, as the example sets it up.</summary>
	internal sealed class DesignHost : IDisposable
	{
		static DesignHost()
		{
			AppDomain.CurrentDomain.ResourceResolve += (sender, e) =>
				e.Name == "System.ComponentModel.Design.CollectionEditor.resources" ? typeof(DesignHost).Assembly : null;
			TypeDescriptor.AddAttributes(typeof(ADXAddinModule), new DesignerAttribute(typeof(HostRootDesigner), typeof(IRootDesigner)));
		}

		public readonly DesignSurface Surface = new DesignSurface();
		public readonly IDesignerHost Host;

		public DesignHost()
		{
			((IServiceContainer)Surface.GetService(typeof(IServiceContainer))).AddService(typeof(INameCreationService), new NameCreator());
			Surface.BeginLoad(typeof(ADXAddinModule));
			Host = (IDesignerHost)Surface.GetService(typeof(IDesignerHost));
		}

		public ADXAddinModule Module { get { return (ADXAddinModule)Host.RootComponent; } }

		public T Create<T>(string name) where T : IComponent
		{
			return (T)Host.CreateComponent(typeof(T), name);
		}

		public void Dispose()
		{
			Surface.Dispose();
		}
	}

	/// <summary>The context and editor service of a drop-down value editor; the user's part runs on the drop-down control.</summary>
	internal sealed class DropDown : ITypeDescriptorContext, IWindowsFormsEditorService
	{
		private readonly IServiceProvider services;
		private readonly Action<Control> user;

		public DropDown(object instance, string propertyName, IServiceProvider services, Action<Control> user)
		{
			Instance = instance;
			PropertyDescriptor = instance == null ? null : TypeDescriptor.GetProperties(instance)[propertyName];
			this.services = services;
			this.user = user;
		}

		public int Shown { get; private set; }
		public IContainer Container { get { return null; } }
		public object Instance { get; private set; }
		public PropertyDescriptor PropertyDescriptor { get; private set; }
		public void OnComponentChanged() { }
		public bool OnComponentChanging() { return true; }

		public object GetService(Type serviceType)
		{
			if (serviceType == typeof(IWindowsFormsEditorService))
				return this;
			return services == null ? null : services.GetService(serviceType);
		}

		public void CloseDropDown() { }

		public void DropDownControl(Control control)
		{
			Shown++;
			if (user != null)
				user(control);
		}

		public DialogResult ShowDialog(Form dialog) { return DialogResult.Cancel; }

		/// <summary>Checks exactly the items with these texts of a checked list.</summary>
		public static Action<Control> Check(params string[] items)
		{
			return c =>
			{
				CheckedListBox list = (CheckedListBox)c;
				for (int i = 0; i < list.Items.Count; i++)
					list.SetItemChecked(i, Array.IndexOf(items, list.Items[i].ToString()) >= 0);
			};
		}
	}
}
