// Stands in for the 3D text ActiveX control's import and export: its state saved to and loaded from a
// file, its picture written as a bitmap or PNG file, and the property dialogs it shows. The state file
// is text: a first line naming it, then one "part.property=value" line for every property kept.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using N3DTEXTLib;

namespace N3dText
{
    public class ImportExport : Part, NImportExport
    {
        public const string Header = "N3dText state 1";

        public ImportExport(N3dTextControl owner)
            : base(owner)
        {
        }

        public bool Save(ref object FileName)
        {
            try
            {
                List<string> lines = new List<string>();
                lines.Add(Header);
                foreach (KeyValuePair<string, string> item in Owner.GetState())
                {
                    lines.Add(item.Key + "=" + State.Escape(item.Value));
                }
                File.WriteAllLines((string)FileName, lines.ToArray(), new UTF8Encoding(false));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Loads a file written by Save; any other file is refused and the state stays as it was.
        /// </summary>
        public bool Load(ref object FileName)
        {
            try
            {
                string[] lines = File.ReadAllLines((string)FileName, Encoding.UTF8);
                if (lines.Length == 0 || lines[0] != Header)
                {
                    return false;
                }
                Dictionary<string, string> state = new Dictionary<string, string>();
                for (int i = 1; i < lines.Length; i++)
                {
                    int equals = lines[i].IndexOf('=');
                    if (equals > 0)
                    {
                        state[lines[i].Substring(0, equals)] = State.Unescape(lines[i].Substring(equals + 1));
                    }
                }
                Owner.SetState(state);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool SaveBitmapImage(ref object FileName, bool UseWindowDimensions, int Width, int Height, int BitsPerPixel)
        {
            return SaveImage((string)FileName, UseWindowDimensions, Width, Height, false, BitsPerPixel, ImageFormat.Bmp);
        }

        public bool SavePNGImage(ref object FileName, bool UseWindowDimensions, int Width, int Height, bool TransparentBackground, int BitsPerPixel)
        {
            return SaveImage((string)FileName, UseWindowDimensions, Width, Height, TransparentBackground, BitsPerPixel, ImageFormat.Png);
        }

        /// <summary>
        /// Imports a state file the user picks.
        /// </summary>
        public bool ShowDialog()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(Owner) != DialogResult.OK)
                {
                    return false;
                }
                object fileName = dialog.FileName;
                return Load(ref fileName);
            }
        }

        private bool SaveImage(string fileName, bool useWindowDimensions, int width, int height, bool transparentBackground, int bitsPerPixel, ImageFormat format)
        {
            try
            {
                // Written through a stream, so the file name maps as the program's other files do.
                using (Bitmap bitmap = Owner.RenderBitmap(useWindowDimensions, width, height, transparentBackground, bitsPerPixel))
                using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    bitmap.Save(stream, format);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

    }

    /// <summary>
    /// Puts a part's properties into the state and takes them back.
    /// </summary>
    internal static class State
    {
        public static void Store(IDictionary<string, string> state, string prefix, object part)
        {
            foreach (PropertyInfo property in Kept(part))
            {
                object value = property.GetValue(part, null);
                state[prefix + "." + property.Name] = Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        public static void Apply(IDictionary<string, string> state, string prefix, object part)
        {
            foreach (PropertyInfo property in Kept(part))
            {
                string text;
                if (state.TryGetValue(prefix + "." + property.Name, out text))
                {
                    object value = property.PropertyType.IsEnum
                        ? Enum.Parse(property.PropertyType, text)
                        : Convert.ChangeType(text, property.PropertyType, CultureInfo.InvariantCulture);
                    property.SetValue(part, value, null);
                }
            }
        }

        /// <summary>
        /// The public properties of plain types that can be read and written.
        /// </summary>
        private static IEnumerable<PropertyInfo> Kept(object part)
        {
            foreach (PropertyInfo property in part.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = property.PropertyType;
                if (property.CanRead && property.CanWrite && property.GetSetMethod() != null && property.GetIndexParameters().Length == 0
                    && (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)))
                {
                    yield return property;
                }
            }
        }

        public static string Escape(string value)
        {
            return value.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        public static string Unescape(string value)
        {
            StringBuilder result = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length)
                {
                    i++;
                    result.Append(value[i] == 'n' ? '\n' : value[i] == 'r' ? '\r' : value[i]);
                }
                else
                {
                    result.Append(value[i]);
                }
            }
            return result.ToString();
        }
    }

    /// <summary>
    /// The control's property dialogs: one page per part, each a property grid; Cancel puts the
    /// state back as it was.
    /// </summary>
    internal static class PropertyDialog
    {
        public static bool Show(N3dTextControl owner, string title, params object[] pages)
        {
            Dictionary<string, string> before = owner.GetState();
            using (Form form = new Form())
            {
                form.Text = title;
                form.Size = new Size(420, 480);
                form.StartPosition = FormStartPosition.CenterParent;
                TabControl tabs = new TabControl();
                tabs.Dock = DockStyle.Fill;
                foreach (object page in pages)
                {
                    TabPage tab = new TabPage(pages.Length == 1 ? title : page.GetType().Name);
                    PropertyGrid grid = new PropertyGrid();
                    grid.Dock = DockStyle.Fill;
                    grid.SelectedObject = page;
                    tab.Controls.Add(grid);
                    tabs.TabPages.Add(tab);
                }
                FlowLayoutPanel buttons = new FlowLayoutPanel();
                buttons.Dock = DockStyle.Bottom;
                buttons.FlowDirection = FlowDirection.RightToLeft;
                buttons.Height = 36;
                Button cancel = new Button();
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                form.Controls.Add(tabs);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog(owner) == DialogResult.OK)
                {
                    return true;
                }
                owner.SetState(before);
                return false;
            }
        }
    }
}
