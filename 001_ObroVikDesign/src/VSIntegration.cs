using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ObroVik.MSO;

namespace ObroVik.Design
{
	#region Visual Studio services
	/// <summary>Visual Studio's own service provider (the OLE IServiceProvider), as a designer is given it.</summary>
	[ComImport, Guid("6D5140C1-7436-11CE-8034-00AA006009FA"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOleServiceProvider
	{
		[PreserveSig]
		int QueryService([In] ref Guid guidService, [In] ref Guid riid, out IntPtr ppvObject);
	}

	/// <summary>
	/// Asks an OLE service provider for a service by the GUID of its type, as a .NET
	/// IServiceProvider; a service the provider doesn't have gives null.
	/// </summary>
	public sealed class ServiceProvider : IServiceProvider, IDisposable
	{
		private static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
		private IOleServiceProvider provider;

		public ServiceProvider(IOleServiceProvider provider)
		{
			this.provider = provider;
		}

		public object GetService(Type serviceType)
		{
			if (provider == null || serviceType == null)
				return null;
			if (serviceType == typeof(IOleServiceProvider))
				return provider;
			Guid service = serviceType.GUID;
			Guid unknown = IID_IUnknown;
			IntPtr pUnk;
			if (provider.QueryService(ref service, ref unknown, out pUnk) < 0 || pUnk == IntPtr.Zero)
				return null;
			try
			{
				return Marshal.GetObjectForIUnknown(pUnk);
			}
			finally
			{
				Marshal.Release(pUnk);
			}
		}

		public void Dispose()
		{
			provider = null;
		}
	}

	// The project model of Visual Studio as the add-in module designer reads it late-bound.
	public interface IVSProperty
	{
		string Name { get; }
		object Value { get; }
	}

	public interface IVSProperties
	{
		int Count { get; }
		IVSProperty Item(object index);
	}

	public interface IVSConfiguration
	{
		string ConfigurationName { get; }
		IVSProperties Properties { get; }
	}

	public interface IVSConfigurationManager
	{
		IVSConfiguration ActiveConfiguration { get; }
	}

	public interface IVSProject
	{
		string Kind { get; }
		string FullName { get; }
		object Object { get; }
		IVSProperties Properties { get; }
		IVSConfigurationManager ConfigurationManager { get; }
		void Save(string fileName);
	}

	public interface IVSSolutionConfiguration
	{
		string Name { get; }
	}

	public interface IVSSolutionBuild
	{
		IVSSolutionConfiguration ActiveConfiguration { get; }
	}

	public interface IVSSolution
	{
		IVSSolutionBuild SolutionBuild { get; }
	}
	#endregion

	#region Editing a property from a designer verb
	/// <summary>
	/// Opens the UITypeEditor of a component's property from one of its designer's verbs: the
	/// context and the editor service the editor needs, over the designer's services. A changed
	/// value is set back through the property, with the change notifications a designer expects.
	/// </summary>
	internal class EditorServiceContext : ITypeDescriptorContext, IWindowsFormsEditorService
	{
		private readonly ComponentDesigner designer;
		private readonly PropertyDescriptor property;
		private IComponentChangeService changeService;

		internal EditorServiceContext(ComponentDesigner designer, PropertyDescriptor property)
		{
			this.designer = designer;
			this.property = property;
		}

		/// <summary>Edits the property propertyName of objectToChange; returns the value the editor left.</summary>
		public static object EditValue(ComponentDesigner designer, object objectToChange, string propertyName)
		{
			PropertyDescriptor property = TypeDescriptor.GetProperties(objectToChange)[propertyName];
			EditorServiceContext context = new EditorServiceContext(designer, property);
			UITypeEditor editor = property.GetEditor(typeof(UITypeEditor)) as UITypeEditor;
			object value = property.GetValue(objectToChange);
			object newValue = editor.EditValue(context, context, value);
			if (newValue != value)
			{
				try
				{
					property.SetValue(objectToChange, newValue);
				}
				catch (CheckoutException)
				{
				}
			}
			return newValue;
		}

		private IComponentChangeService ChangeService
		{
			get { return changeService ?? (changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService))); }
		}

		public IContainer Container
		{
			get { return designer.Component.Site == null ? null : designer.Component.Site.Container; }
		}

		public object Instance
		{
			get { return designer.Component; }
		}

		public PropertyDescriptor PropertyDescriptor
		{
			get { return property; }
		}

		public void OnComponentChanged()
		{
			if (ChangeService != null)
				ChangeService.OnComponentChanged(designer.Component, property, null, null);
		}

		public bool OnComponentChanging()
		{
			if (ChangeService != null)
			{
				try
				{
					ChangeService.OnComponentChanging(designer.Component, property);
				}
				catch (CheckoutException e)
				{
					if (e == CheckoutException.Canceled)
						return false;
					throw;
				}
			}
			return true;
		}

		public object GetService(Type serviceType)
		{
			if (serviceType == typeof(ITypeDescriptorContext) || serviceType == typeof(IWindowsFormsEditorService))
				return this;
			ISite site = designer.Component.Site;
			return site == null ? null : site.GetService(serviceType);
		}

		public void CloseDropDown()
		{
		}

		public void DropDownControl(Control control)
		{
		}

		public DialogResult ShowDialog(Form dialog)
		{
			IUIService ui = (IUIService)GetService(typeof(IUIService));
			if (ui != null)
				return ui.ShowDialog(dialog);
			return dialog.ShowDialog(designer.Component as IWin32Window);
		}
	}
	#endregion
}
