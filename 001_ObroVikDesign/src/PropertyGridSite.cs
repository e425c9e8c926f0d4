/*
 * A minimal ISite that passes service requests on to a given provider. It reports no container, no
 * name and no design mode.
 */
using System;
using System.ComponentModel;

namespace ObroVik.Design
{
	internal class PropertyGridSite : ISite
	{
		private IComponent comp;
		/// <summary>
		/// Guards against re-entry. A provider that asks this site again while it is answering gets
		/// null instead of recursing.
		/// </summary>
		private bool inGetService = false;
		private IServiceProvider sp;

		public PropertyGridSite(IServiceProvider sp, IComponent comp)
		{
			this.sp = sp;
			this.comp = comp;
		}
		public object GetService(Type t)
		{
			if ((inGetService == false) && ((sp) != null))
			{
				try
				{
					inGetService = true;
					return sp.GetService(t);
				}
				finally
				{
					// Reset in finally, so the site still works after the provider throws.
					inGetService = false;
				}
			}
			return null;
		}
		public IComponent Component
		{
			get { return comp; }
		}
		public IContainer Container
		{
			get { return null; }
		}
		public bool DesignMode
		{
			get { return false; }
		}
		public string Name
		{
			get { return null; }
			set { }
		}
	}
}
