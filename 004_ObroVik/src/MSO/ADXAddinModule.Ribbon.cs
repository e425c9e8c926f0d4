using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using Office = Microsoft.Office.Core;

namespace ObroVik.MSO
{
	/// <summary>
	/// The ribbon side of the module: GetCustomUI writes the ribbon XML from the module's ribbon
	/// components, and the host calls back the methods named in it (by name, as Office does).
	/// </summary>
	public partial class ADXAddinModule : Office.IRibbonExtensibility
	{
		internal const string RibbonNamespace = "http://schemas.microsoft.com/office/2006/01/customui";

		private readonly Dictionary<string, ADXRibbonCustomControl> ribbonControls = new Dictionary<string, ADXRibbonCustomControl>();
		private int ribbonIdCounter;
		private Office.IRibbonUI hostRibbon;

		private static readonly Dictionary<string, ADXRibbons> ribbonIds = new Dictionary<string, ADXRibbons>(StringComparer.OrdinalIgnoreCase)
		{
			{ "Microsoft.Excel.Workbook", ADXRibbons.msrExcelWorkbook },
			{ "Microsoft.Word.Document", ADXRibbons.msrWordDocument },
			{ "Microsoft.PowerPoint.Presentation", ADXRibbons.msrPowerPointPresentation },
			{ "Microsoft.Access.Database", ADXRibbons.msrAccessDatabase }
		};

		#region IRibbonExtensibility
		/// <summary>
		/// The ribbon XML for the host's ribbon RibbonID, from the module's tabs and Office menu that
		/// name that ribbon in Ribbons; null when the module adds nothing to it.
		/// </summary>
		public virtual string GetCustomUI(string RibbonID)
		{
			ADXRibbons ribbon;
			if (!ribbonIds.TryGetValue(RibbonID ?? string.Empty, out ribbon))
				return null;
			List<ADXRibbonOfficeMenu> menus = new List<ADXRibbonOfficeMenu>();
			List<ADXRibbonTab> tabs = new List<ADXRibbonTab>();
			foreach (IComponent c in Components())
			{
				if (c is ADXRibbonTab && (((ADXRibbonTab)c).Ribbons & ribbon) != 0)
					tabs.Add((ADXRibbonTab)c);
				else if (c is ADXRibbonOfficeMenu && (((ADXRibbonOfficeMenu)c).Ribbons & ribbon) != 0)
					menus.Add((ADXRibbonOfficeMenu)c);
			}
			if (tabs.Count == 0 && menus.Count == 0)
				return null;
			StringBuilder sb = new StringBuilder();
			using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
			{
				w.WriteStartElement("customUI", RibbonNamespace);
				w.WriteAttributeString("onLoad", "ribbon_OnLoad");
				w.WriteStartElement("ribbon");
				foreach (ADXRibbonOfficeMenu menu in menus)
				{
					w.WriteStartElement("officeMenu");
					WriteChildren(w, menu.Controls, false);
					w.WriteEndElement();
				}
				if (tabs.Count > 0)
				{
					w.WriteStartElement("tabs");
					foreach (ADXRibbonTab tab in tabs)
					{
						StartElement(w, tab);
						w.WriteAttributeString("getLabel", "ribbon_GetLabel");
						w.WriteAttributeString("getVisible", "ribbon_GetVisible");
						WriteChildren(w, tab.Controls, false);
						w.WriteEndElement();
					}
					w.WriteEndElement();
				}
				w.WriteEndElement();
				w.WriteEndElement();
			}
			return sb.ToString();
		}
		#endregion

		/// <summary>Gives the control its ribbon id (its Id, or one of the module's own when Id is empty) and links it to the module.</summary>
		private string Register(ADXRibbonCustomControl c)
		{
			if (c.RibbonId == null || c.Module != this)
			{
				string id = c.Id;
				if (id.Length == 0 || (ribbonControls.ContainsKey(id) && ribbonControls[id] != c))
				{
					do
						id = "adxRibbonControl" + (++ribbonIdCounter);
					while (ribbonControls.ContainsKey(id));
				}
				c.RibbonId = id;
				c.Module = this;
			}
			ribbonControls[c.RibbonId] = c;
			return c.RibbonId;
		}

		private void StartElement(XmlWriter w, ADXRibbonCustomControl c)
		{
			w.WriteStartElement(c.ElementName);
			w.WriteAttributeString("id", Register(c));
		}

		/// <summary>Writes the controls of a tab, group or menu; a group's dialog box launcher goes last, as the schema asks.</summary>
		private void WriteChildren(XmlWriter w, ADXRibbonControlCollection controls, bool inGroup)
		{
			ADXRibbonDialogBoxLauncher launcher = null;
			foreach (ADXRibbonCustomControl c in controls)
			{
				if (c is ADXRibbonDialogBoxLauncher)
				{
					launcher = (ADXRibbonDialogBoxLauncher)c;
					continue;
				}
				WriteControl(w, c, inGroup);
			}
			if (launcher != null)
			{
				w.WriteStartElement("dialogBoxLauncher");
				w.WriteStartElement("button");
				w.WriteAttributeString("id", Register(launcher));
				w.WriteAttributeString("onAction", "ribbon_OnAction");
				w.WriteEndElement();
				w.WriteEndElement();
			}
		}

		private void WriteControl(XmlWriter w, ADXRibbonCustomControl c, bool inGroup)
		{
			StartElement(w, c);
			if (c is ADXRibbonMenuSeparator)
			{
				w.WriteAttributeString("getTitle", "ribbon_GetLabel");
				w.WriteEndElement();
				return;
			}
			w.WriteAttributeString("getLabel", "ribbon_GetLabel");
			w.WriteAttributeString("getVisible", "ribbon_GetVisible");
			if (c is ADXRibbonGroup)
			{
				WriteChildren(w, ((ADXRibbonGroup)c).Controls, true);
				w.WriteEndElement();
				return;
			}
			w.WriteAttributeString("getEnabled", "ribbon_GetEnabled");
			if (c.ImageList != null && c.Image >= 0)
				w.WriteAttributeString("getImage", "ribbon_GetImage");
			if (inGroup)
			{
				w.WriteAttributeString("getSize", "ribbon_GetSize");
				if (c is ADXRibbonButton)
					w.WriteAttributeString("getShowLabel", "ribbon_GetShowLabel");
			}
			else if (c is ADXRibbonButton)
				w.WriteAttributeString("getDescription", "ribbon_GetDescription");
			ADXRibbonButton button = c as ADXRibbonButton;
			if (button != null)
			{
				if (button.ToggleButton)
				{
					w.WriteAttributeString("getPressed", "ribbon_GetPressed");
					w.WriteAttributeString("onAction", "ribbon_OnToggle");
				}
				else
					w.WriteAttributeString("onAction", "ribbon_OnAction");
			}
			ADXRibbonCustomDropDown dropDown = c as ADXRibbonCustomDropDown;
			if (dropDown != null)
			{
				ADXRibbonGallery gallery = c as ADXRibbonGallery;
				if (gallery != null)
				{
					if (gallery.Columns > 0) w.WriteAttributeString("columns", gallery.Columns.ToString());
					if (gallery.Rows > 0) w.WriteAttributeString("rows", gallery.Rows.ToString());
					if (gallery.ItemWidth > 0) w.WriteAttributeString("itemWidth", gallery.ItemWidth.ToString());
					if (gallery.ItemHeight > 0) w.WriteAttributeString("itemHeight", gallery.ItemHeight.ToString());
				}
				w.WriteAttributeString("showItemLabel", dropDown.ShowItemCaption ? "true" : "false");
				w.WriteAttributeString("getItemCount", "ribbon_GetItemCount");
				w.WriteAttributeString("getItemLabel", "ribbon_GetItemLabel");
				w.WriteAttributeString("getItemImage", "ribbon_GetItemImage");
				w.WriteAttributeString("getItemID", "ribbon_GetItemID");
				w.WriteAttributeString("getSelectedItemIndex", "ribbon_GetSelectedItemIndex");
				w.WriteAttributeString("onAction", "ribbon_OnSelect");
			}
			ADXRibbonMenu menu = c as ADXRibbonMenu;
			if (menu != null)
			{
				if (menu.Dynamic)
					w.WriteAttributeString("getContent", "ribbon_GetContent");
				else
					WriteChildren(w, menu.Controls, false);
			}
			w.WriteEndElement();
		}

		private ADXRibbonCustomControl Find(Office.IRibbonControl control)
		{
			ADXRibbonCustomControl c;
			if (control == null || !ribbonControls.TryGetValue(control.Id ?? string.Empty, out c))
				throw new ArgumentException("The ribbon has no control with the id '" + (control == null ? null : control.Id) + "'.");
			return c;
		}

		private object Ask(Office.IRibbonControl control, ADXControlPropertyType type, Func<ADXRibbonCustomControl, object> value)
		{
			ADXRibbonCustomControl c = Find(control);
			return c.DoPropertyChanging(new ADXRibbonControlContext(control), type, value(c));
		}

		internal void InvalidateRibbonControl(string id)
		{
			if (hostRibbon != null)
				hostRibbon.InvalidateControl(id);
		}

		#region Callbacks the ribbon XML names
		public void ribbon_OnLoad(Office.IRibbonUI ribbon)
		{
			hostRibbon = ribbon;
			if (OnRibbonLoaded != null)
				OnRibbonLoaded(this, new ADXRibbonUI(ribbon));
		}

		public void ribbon_OnAction(Office.IRibbonControl control)
		{
			ADXRibbonCustomControl c = Find(control);
			if (c is ADXRibbonButton)
				((ADXRibbonButton)c).DoClick(new ADXRibbonControlContext(control), false);
			else if (c is ADXRibbonDialogBoxLauncher)
				((ADXRibbonDialogBoxLauncher)c).DoClick(new ADXRibbonControlContext(control));
		}

		public void ribbon_OnToggle(Office.IRibbonControl control, bool pressed)
		{
			ADXRibbonButton b = (ADXRibbonButton)Find(control);
			b.Pressed = pressed;
			b.DoClick(new ADXRibbonControlContext(control), pressed);
		}

		public void ribbon_OnSelect(Office.IRibbonControl control, string selectedId, int selectedIndex)
		{
			((ADXRibbonCustomDropDown)Find(control)).DoAction(new ADXRibbonControlContext(control), selectedId, selectedIndex);
		}

		public string ribbon_GetLabel(Office.IRibbonControl control)
		{
			return Convert.ToString(Ask(control, ADXControlPropertyType.cpCaption, c => c.Caption));
		}

		public bool ribbon_GetVisible(Office.IRibbonControl control)
		{
			return Convert.ToBoolean(Ask(control, ADXControlPropertyType.cpVisible, c => c.Visible));
		}

		public bool ribbon_GetEnabled(Office.IRibbonControl control)
		{
			return Convert.ToBoolean(Ask(control, ADXControlPropertyType.cpEnabled, c => c.Enabled));
		}

		public string ribbon_GetDescription(Office.IRibbonControl control)
		{
			return Convert.ToString(Ask(control, ADXControlPropertyType.cpDescription, c => c.Description));
		}

		/// <summary>The picture at the control's Image index (which a handler may change); null for none.</summary>
		public Image ribbon_GetImage(Office.IRibbonControl control)
		{
			int index = Convert.ToInt32(Ask(control, ADXControlPropertyType.cpImage, c => c.Image));
			return Find(control).GetPicture(index);
		}

		public bool ribbon_GetPressed(Office.IRibbonControl control)
		{
			return Convert.ToBoolean(Ask(control, ADXControlPropertyType.cpPressed, c => c is ADXRibbonButton && ((ADXRibbonButton)c).Pressed));
		}

		public bool ribbon_GetShowLabel(Office.IRibbonControl control)
		{
			return Convert.ToBoolean(Ask(control, ADXControlPropertyType.cpShowCaption, c => !(c is ADXRibbonButton) || ((ADXRibbonButton)c).ShowCaption));
		}

		public Office.RibbonControlSize ribbon_GetSize(Office.IRibbonControl control)
		{
			object size = Ask(control, ADXControlPropertyType.cpSize, c =>
				c is ADXRibbonButton ? ((ADXRibbonButton)c).Size :
				c is ADXRibbonCustomDropDown ? ((ADXRibbonCustomDropDown)c).Size :
				c is ADXRibbonMenu ? ((ADXRibbonMenu)c).Size : ADXRibbonXControlSize.RibbonXControlSizeRegular);
			return (Office.RibbonControlSize)Convert.ToInt32(size);
		}

		public int ribbon_GetItemCount(Office.IRibbonControl control)
		{
			return Convert.ToInt32(Ask(control, ADXControlPropertyType.cpItems, c => ((ADXRibbonCustomDropDown)c).Items.Count));
		}

		public int ribbon_GetSelectedItemIndex(Office.IRibbonControl control)
		{
			return Convert.ToInt32(Ask(control, ADXControlPropertyType.cpSelectedItemIndex, c => ((ADXRibbonCustomDropDown)c).SelectedItemIndex));
		}

		private ADXRibbonCustomControl Item(Office.IRibbonControl control, int index)
		{
			return ((ADXRibbonCustomDropDown)Find(control)).Items[index];
		}

		public string ribbon_GetItemLabel(Office.IRibbonControl control, int index)
		{
			return Item(control, index).Caption;
		}

		public Image ribbon_GetItemImage(Office.IRibbonControl control, int index)
		{
			ADXRibbonCustomControl item = Item(control, index);
			return item.GetPicture(item.Image);
		}

		/// <summary>The item's Id, or one made from the drop-down's id and the item's position.</summary>
		public string ribbon_GetItemID(Office.IRibbonControl control, int index)
		{
			ADXRibbonCustomControl item = Item(control, index);
			return item.Id.Length > 0 ? item.Id : control.Id + "_item" + index;
		}

		/// <summary>The content of a dynamic menu, asked for when the menu opens.</summary>
		public string ribbon_GetContent(Office.IRibbonControl control)
		{
			ADXRibbonMenu menu = (ADXRibbonMenu)Find(control);
			StringBuilder sb = new StringBuilder();
			using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
			{
				w.WriteStartElement("menu", RibbonNamespace);
				WriteChildren(w, menu.Controls, false);
				w.WriteEndElement();
			}
			return sb.ToString();
		}
		#endregion
	}
}
