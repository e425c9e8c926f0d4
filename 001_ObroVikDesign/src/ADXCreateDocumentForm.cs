using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using ObroVik.Projects.Common;
using System.IO;

namespace ObroVik.Design
{
    /// <summary>
    /// Collects a target path, a document-or-template choice and one custom property name and
    /// value. On OK it creates an Excel workbook or Word document through late-bound COM
    /// automation, adds the property as a custom document property, saves the file and closes with
    /// DialogResult.OK. Callers set ModuleType to "Excel" or "Word", and set Designer, before
    /// showing the form.
    /// </summary>
    internal class ADXCreateDocumentForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Word FileFormat codes handed to SaveAs. Only wdFormatDocument and wdFormatTemplate are
        /// used below, chosen by the Document/Template radio buttons.
        /// </summary>
        private enum WordSaveFormat 
        {
            wdFormatDocument= 0,
            wdFormatRTF= 6,
            wdFormatTemplate= 1,
            wdFormatDOSText= 4,
            wdFormatDOSTextLineBreaks= 5,
            wdFormatEncodedText= 7,
            wdFormatHTML= 8,
            wdFormatText= 2,
            wdFormatTextLineBreaks= 3,
            wdFormatUnicodeText= 7		
        }
	
        /// <summary>
        /// Type codes for CustomDocumentProperties.Add. Only offPropertyTypeString is passed, so
        /// the property value is always stored as text, even when it looks like a number or date.
        /// </summary>
        private enum DocProperties 
        {
            offPropertyTypeBoolean= 2,
            offPropertyTypeDate= 3,
            offPropertyTypeFloat= 5,
            offPropertyTypeNumber= 1,
            offPropertyTypeString= 4,
        }
        /// <summary>
        /// Excel FileFormat codes for Workbook.SaveAs. Only xlWorkbookNormal (document) and
        /// xlTemplate (template) are passed below.
        /// </summary>
        private enum ExcelFileFormat 
        {
            xlAddIn = 18,
            xlCSV = 6,
            xlCSVMac = 22,
            xlCSVMSDOS = 24,
            xlCSVWindows = 23,
            xlCurrentPlatformText = -4158,
            xlDBF2 = 7,
            xlDBF3 = 8,
            xlDBF4 = 11,
            xlDIF = 9,
            xlExcel2 = 16,
            xlExcel2FarEast = 27,
            xlExcel3 = 29,
            xlExcel4 = 33,
            xlExcel4Workbook = 35,
            xlExcel5 = 39,
            xlExcel7 = 39,
            xlExcel9795 = 43,
            xlHtml = 44,
            xlIntlAddIn = 26,
            xlIntlMacro = 25,
            xlSYLK = 2,
            xlTemplate = 17,
            xlTextMac = 19,
            xlTextMSDOS = 21,
            xlTextPrinter = 36,
            xlTextWindows = 20,
            xlUnicodeText = 42,
            xlWJ2WD1 = 14,
            xlWJ3 = 40,
            xlWJ3FJ3 = 41,
            xlWK1 = 5,
            xlWK1ALL = 31,
            xlWK1FMT = 30,
            xlWK3 = 15,
            xlWK3FM3 = 32,
            xlWK4 = 38,
            xlWKS = 4,
            xlWorkbookNormal = -4143,
            xlWorks2FarEast = 28,
            xlWQ1 = 34,
        }
        /// <summary>
        /// Starts disabled and has DialogResult None, so a click never closes the form by itself.
        /// btnOK_Click closes the form only by setting this.DialogResult after a successful save;
        /// on any error or refusal the form stays open for another try.
        /// </summary>
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// This is the form's CancelButton with DialogResult Cancel, so Escape or a click closes
        /// the form as Cancel without running any handler here.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Checked by default. Whether it is checked decides the file extension, the SaveAs format
        /// and, for Word, the NewTemplate argument to Documents.Add.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtnDocument;
        private System.Windows.Forms.RadioButton rbtnTemplate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Holds the target path. The browse and radio handlers rewrite its text so the extension
        /// matches the chosen module and document type.
        /// </summary>
        private System.Windows.Forms.TextBox tbFullName;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Must be non-blank, together with the path and the value, for OK to be enabled. It
        /// becomes the custom property's Name.
        /// </summary>
        private System.Windows.Forms.TextBox tbPropertyName;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Becomes the custom property's Value after trimming, and is stored as a string property.
        /// </summary>
        private System.Windows.Forms.TextBox tbPropertyValue;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Compared against the exact strings "Excel" and "Word". Any other value, including null,
        /// leaves the browse filter unset, makes the radio handlers leave the path alone, and makes
        /// btnOK_Click do nothing after its path checks.
        /// </summary>
        private string moduleType;
        /// <summary>
        /// Used only as the title of the browse dialog.
        /// </summary>
        private string dialogText;
        /// <summary>
        /// Consulted in btnOK_Click. FindDocument must return null before a new file is created,
        /// and ExcludeDocument is called before an existing file at the path is deleted.
        /// </summary>
        private IMSFormsDesigner designer;

        /// <summary>
        /// Only builds the controls. ModuleType, DialogText, Designer and any initial text are
        /// expected to be set through the properties afterwards.
        /// </summary>
        public ADXCreateDocumentForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose, not on the finalizer
            // path.
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbtnTemplate = new System.Windows.Forms.RadioButton();
            this.rbtnDocument = new System.Windows.Forms.RadioButton();
            this.tbFullName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.tbPropertyName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbPropertyValue = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Enabled = false;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(120, 272);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(200, 272);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbtnTemplate);
            this.groupBox1.Controls.Add(this.rbtnDocument);
            this.groupBox1.Location = new System.Drawing.Point(16, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(264, 64);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Document Type";
            // 
            // rbtnTemplate
            // 
            this.rbtnTemplate.Location = new System.Drawing.Point(136, 24);
            this.rbtnTemplate.Name = "rbtnTemplate";
            this.rbtnTemplate.TabIndex = 1;
            this.rbtnTemplate.Text = "Template";
            this.rbtnTemplate.CheckedChanged += new System.EventHandler(this.rbtnTemplate_CheckedChanged);
            // 
            // rbtnDocument
            // 
            this.rbtnDocument.Checked = true;
            this.rbtnDocument.Location = new System.Drawing.Point(16, 24);
            this.rbtnDocument.Name = "rbtnDocument";
            this.rbtnDocument.TabIndex = 0;
            this.rbtnDocument.TabStop = true;
            this.rbtnDocument.Text = "Document";
            this.rbtnDocument.CheckedChanged += new System.EventHandler(this.rbtnDocument_CheckedChanged);
            // 
            // tbFullName
            // 
            this.tbFullName.Location = new System.Drawing.Point(16, 112);
            this.tbFullName.Name = "tbFullName";
            this.tbFullName.Size = new System.Drawing.Size(232, 20);
            this.tbFullName.TabIndex = 0;
            this.tbFullName.Text = "";
            this.tbFullName.TextChanged += new System.EventHandler(this.tbFullName_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Location";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(248, 111);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(24, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel1.Location = new System.Drawing.Point(9, 256);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(272, 1);
            this.panel1.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 144);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "Property Name";
            // 
            // tbPropertyName
            // 
            this.tbPropertyName.Location = new System.Drawing.Point(16, 160);
            this.tbPropertyName.Name = "tbPropertyName";
            this.tbPropertyName.Size = new System.Drawing.Size(176, 20);
            this.tbPropertyName.TabIndex = 2;
            this.tbPropertyName.Text = "";
            this.tbPropertyName.TextChanged += new System.EventHandler(this.tbPropertyName_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 192);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 9;
            this.label3.Text = "Property Value";
            // 
            // tbPropertyValue
            // 
            this.tbPropertyValue.Location = new System.Drawing.Point(16, 208);
            this.tbPropertyValue.Name = "tbPropertyValue";
            this.tbPropertyValue.Size = new System.Drawing.Size(232, 20);
            this.tbPropertyValue.TabIndex = 3;
            this.tbPropertyValue.Text = "";
            this.tbPropertyValue.TextChanged += new System.EventHandler(this.tbPropertyValue_TextChanged);
            // 
            // ADXCreateDocumentForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 312);
            this.Controls.Add(this.tbPropertyValue);
            this.Controls.Add(this.tbPropertyName);
            this.Controls.Add(this.tbFullName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ADXCreateDocumentForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create a new document";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties
        /// <summary>
        /// Selects the Excel or Word branch of every handler. The comparisons are case-sensitive.
        /// </summary>
        public string ModuleType
        {
            get {return moduleType;} 
            set {moduleType = value;} 
        }
        /// <summary>
        /// Relabels only the Document radio button. The Template button keeps the text set in
        /// InitializeComponent.
        /// </summary>
        public string SwitchText
        {
            get {return rbtnDocument.Text;} 
            set {rbtnDocument.Text = value;} 
        }
        /// <summary>
        /// Stored here and applied as the SaveFileDialog title each time the browse button is used.
        /// </summary>
        public string DialogText
        {
            get {return dialogText;} 
            set {dialogText = value;} 
        }
        /// <summary>
        /// The getter trims, while the setter stores the value as given. Setting it raises
        /// TextChanged, which re-evaluates whether OK is enabled.
        /// </summary>
        public string FullName
        {
            get {return tbFullName.Text.Trim();}
            set {tbFullName.Text = value;}
        }
        /// <summary>
        /// Trimmed on read, like FullName. Setting it also re-runs CheckOKButton through
        /// TextChanged.
        /// </summary>
        public string PropertyName
        {
            get {return tbPropertyName.Text.Trim();}
            set {tbPropertyName.Text = value;}
        }
        /// <summary>
        /// Trimmed on read. Setting it re-runs CheckOKButton through TextChanged.
        /// </summary>
        public string PropertyValue
        {
            get {return tbPropertyValue.Text.Trim();}
            set {tbPropertyValue.Text = value;}
        }
        /// <summary>
        /// Must be assigned before OK is clicked. btnOK_Click calls it without a null check.
        /// </summary>
        public IMSFormsDesigner Designer
        {
            get {return designer;} 
            set {designer = value;} 
        }
        #endregion
        
        /// <summary>
        /// Shows a save dialog filtered to the extension that fits the module and type, then writes
        /// the chosen path back with that extension forced on.
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            try
            {
                // All file checks and the overwrite prompt are off: the dialog only picks a name,
                // and btnOK_Click does its own directory check and its own overwrite prompt.
                dialog.AddExtension = false;
                dialog.CheckFileExists = false;
                dialog.CheckPathExists = false;
                dialog.OverwritePrompt = false;
                dialog.DereferenceLinks = false;
                // The Document/Template choice picks the extension pair. When ModuleType is
                // neither value, no filter or default extension is set.
                if (rbtnDocument.Checked)
                {
                    if (ModuleType == "Excel")
                    {
                        dialog.DefaultExt = "xls";
                        dialog.Filter = "Microsoft Excel Workbooks (*.xls)|*.xls";
                    }
                    else if (ModuleType == "Word")
                    {
                        dialog.DefaultExt = "doc";
                        dialog.Filter = "Microsoft Word Documents (*.doc)|*.doc";
                    }
                }
                else
                {
                    if (ModuleType == "Excel")
                    {
                        dialog.DefaultExt = "xlt";
                        dialog.Filter = "Microsoft Excel Templates (*.xlt)|*.xlt";
                    }
                    else if (ModuleType == "Word")
                    {
                        dialog.DefaultExt = "dot";
                        dialog.Filter = "Microsoft Word Templates (*.dot)|*.dot";
                    }
                }
                // FilterIndex is one-based, so 0 leaves the first (and only) filter selected.
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;
                dialog.Title = dialogText;

                // Seeds the dialog from the current path. For a bare name such as "Report.xls" the
                // directory part is empty, so the dialog opens in its default folder with that
                // name filled in.
                if (tbFullName.Text.Trim() != String.Empty)
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(tbFullName.Text.Trim());
                    dialog.FileName = Path.GetFileName(tbFullName.Text.Trim());
                }
                
                // On Cancel the text box is left unchanged.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The extension the user typed is replaced. For example, with Document checked
                    // and ModuleType "Excel", choosing C:\Data\Q1.txt yields directory C:\Data and
                    // stem Q1, so the box gets C:\Data\Q1.xls.
                    string filename = Path.GetDirectoryName(dialog.FileName);
                    string file = Path.GetFileNameWithoutExtension(dialog.FileName);
                    if (rbtnDocument.Checked)
                    {
                        if (ModuleType == "Excel")
                            tbFullName.Text = Path.Combine(filename, file + ".xls");
                        else if (ModuleType == "Word")
                            tbFullName.Text = Path.Combine(filename, file + ".doc");
                    }
                    else
                    {
                        if (ModuleType == "Excel")
                            tbFullName.Text = Path.Combine(filename, file + ".xlt");
                        else if (ModuleType == "Word")
                            tbFullName.Text = Path.Combine(filename, file + ".dot");
                    }
                }
            }
            finally
            {
                // Disposed in finally so the dialog is released even if ShowDialog or a path call
                // throws.
                dialog.Dispose();
            }
        }

        /// <summary>
        /// CheckedChanged fires on both buttons when the selection moves, so the Checked test makes
        /// only the newly checked button rewrite the path. An empty box is left empty.
        /// </summary>
        private void rbtnDocument_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbtnDocument.Checked && tbFullName.Text != String.Empty)
            {
                // For example, with ModuleType "Word", C:\Data\Letter.dot becomes
                // C:\Data\Letter.doc. A name without a directory keeps an empty directory part, so
                // only the extension changes.
                string filename = Path.GetDirectoryName(tbFullName.Text);
                string file = Path.GetFileNameWithoutExtension(tbFullName.Text);
                if (ModuleType == "Excel")
                    tbFullName.Text = Path.Combine(filename, file + ".xls");
                else if (ModuleType == "Word")
                    tbFullName.Text = Path.Combine(filename, file + ".doc");
            }
        }

        /// <summary>
        /// Mirror of rbtnDocument_CheckedChanged. With ModuleType "Excel", C:\Data\Sales.xls
        /// becomes C:\Data\Sales.xlt.
        /// </summary>
        private void rbtnTemplate_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbtnTemplate.Checked && tbFullName.Text != String.Empty)
            {
                string filename = Path.GetDirectoryName(tbFullName.Text);
                string file = Path.GetFileNameWithoutExtension(tbFullName.Text);
                if (ModuleType == "Excel")
                    tbFullName.Text = Path.Combine(filename, file + ".xlt");
                else if (ModuleType == "Word")
                    tbFullName.Text = Path.Combine(filename, file + ".dot");
            }
        }
        /// <summary>
        /// OK is enabled only when all three boxes hold non-whitespace text, so a path of only
        /// spaces keeps it disabled.
        /// </summary>
        private void CheckOKButton()
        {
            if (tbFullName.Text.Trim() != String.Empty && tbPropertyName.Text.Trim() != String.Empty && tbPropertyValue.Text.Trim() != String.Empty)
                btnOK.Enabled = true;
            else
                btnOK.Enabled = false;
        }
        /// <summary>
        /// Each of the three text boxes calls CheckOKButton on every edit, including edits made in
        /// code through the properties or the radio handlers.
        /// </summary>
        private void tbFullName_TextChanged(object sender, System.EventArgs e)
        {
            CheckOKButton();
        }

        private void tbPropertyName_TextChanged(object sender, System.EventArgs e)
        {
            CheckOKButton();
        }

        private void tbPropertyValue_TextChanged(object sender, System.EventArgs e)
        {
            CheckOKButton();
        }

        /// <summary>
        /// Validates the path, resolves any existing file, then creates, tags and saves the file
        /// through the running or a newly started Office instance. All errors end in a message box,
        /// and the form stays open.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                string path = tbFullName.Text.Trim();
                // The path must contain an existing directory. A bare file name gives an empty
                // directory, which Directory.Exists rejects, so the exception below is raised and
                // shown by the outer catch.
                if (!Directory.Exists(Path.GetDirectoryName(path)))
                    throw new ApplicationException("The '" + Path.GetDirectoryName(path) + "' directory doesn't exist.");
                else
                {
                    // Answering No returns with DialogResult still None, so the form stays open
                    // for a new path.
                    if (File.Exists(path))
                    {
                        if (MessageBox.Show("The '" + path + "' file already exists." + Environment.NewLine
                            + "Would you like to rewrite it?", "ObroVik .NET",MessageBoxButtons.YesNo, MessageBoxIcon.Question) 
                            == DialogResult.Yes)
                        {
                            try
                            {
                                // The file is handed to ExcludeDocument before deletion. Failures
                                // of either call are ignored and creation continues.
                                Designer.ExcludeDocument(path);
                                File.Delete(path);
                            }
                            catch {}
                        }
                        else 
                            return;
                    }
                }
                
                // Stays true only when this method starts the application itself. It tells the
                // finally block whether to call Quit, so an instance the user already had open is
                // never shut down.
                bool Starting = true;
                if (ModuleType == "Excel")
                {
                    object ExcelApp = null;
                    object ExcelDoc = null;
                    object Documents = null;
                    object props = null;
                    object prop = null;
                    try
                    {
                        // The ProgID comes from a shared table indexed by application, so Excel
                        // and Word use the same lookup path.
                        string progID = ADXConstants.adxOfficeProgIDs[Utilities.IndexOfApp(EOfficeApp.Excel)];
                        // GetActiveObject throws when no instance is registered as running. The
                        // empty catch turns that into null, which leads to starting a new
                        // instance.
                        try {ExcelApp = Marshal.GetActiveObject(progID);} catch {}
                        
                        if (ExcelApp != null)
                        {
                            Starting = false;
                        }
                        else
                        {
                            // With throwOnError false, an unregistered ProgID gives a null Type.
                            // CreateInstance then throws, the outer catch shows the message, and
                            // the finally runs with nothing to release.
                            Type Excel = Type.GetTypeFromProgID(progID, false);
                            ExcelApp = Activator.CreateInstance(Excel);
                        }
                        try
                        {
                            // All calls are late-bound through InvokeMember, so there is no
                            // compile-time dependency on the Office interop assemblies.
                            Documents = ExcelApp.GetType().InvokeMember("Workbooks",
                                BindingFlags.GetProperty, null, ExcelApp,null);
                            // A non-null result makes the branch throw. The inner catch shows the
                            // error, and the form stays open.
                            if (Designer.FindDocument(Documents, path) == null)
                            {
                                // Type.Missing leaves the template argument unset, so the new
                                // workbook uses the default template.
                                ExcelDoc = Documents.GetType().InvokeMember("Add", 
                                    BindingFlags.InvokeMethod, null, Documents, new object[] {Type.Missing});
                                // The property collection is fetched from the new workbook before
                                // Add, and both objects are kept so that finally can release them.
                                props = ExcelDoc.GetType().InvokeMember("CustomDocumentProperties",
                                    BindingFlags.GetProperty, null, ExcelDoc, null);
                                prop = props.GetType().InvokeMember("Add", 
                                    BindingFlags.InvokeMethod, null, props, new object[] 
                                    {
                                        tbPropertyName.Text.Trim(), // Name
                                        false,                      // LinkToContent
                                        DocProperties.offPropertyTypeString, // Type
                                        tbPropertyValue.Text.Trim(),// Value
                                        false                       // LinkSource
                                    });
                                // The trimmed path goes to SaveAs together with the matching
                                // format code, so the extension and format agree with what the
                                // browse and radio handlers chose.
                                if (rbtnDocument.Checked)
                                    ExcelDoc.GetType().InvokeMember("SaveAs",
                                        BindingFlags.InvokeMethod, null, ExcelDoc, new object[] 
                                    {
                                        tbFullName.Text.Trim(), // Filename
                                        ExcelFileFormat.xlWorkbookNormal,    // FileFormat
                                    });
                                else
                                    ExcelDoc.GetType().InvokeMember("SaveAs",
                                        BindingFlags.InvokeMethod, null, ExcelDoc, new object[] 
                                    {
                                        tbFullName.Text.Trim(), // Filename
                                        ExcelFileFormat.xlTemplate
                                    });
                                // Set only after SaveAs returns, so the modal form closes as OK
                                // only when the file was written. The finally block still runs
                                // before the handler returns.
                                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            }
                            else
                                throw new ApplicationException("Error: The '" + path + "' workbook is already opened.");
                        }
                        catch (Exception ex)
                        {
                            // Automation errors are reported here rather than by the outer
                            // handler, so the finally cleanup runs after the message.
                            MessageBox.Show(ex.Message, "ObroVik .NET", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                    finally
                    {
                        // COM references are released child first, from property to application.
                        // The application reference is released last, after an optional Quit.
                        if (prop != null)
                            Marshal.ReleaseComObject(prop);
                        if (props != null)
                            Marshal.ReleaseComObject(props);
                        if (ExcelDoc != null)
                            Marshal.ReleaseComObject(ExcelDoc);
                        if (Documents != null)
                            Marshal.ReleaseComObject(Documents);
                        if (ExcelApp != null)
                        {
                            // Quit is called only for an instance started here, so the workbook
                            // just saved does not stay open in a hidden process.
                            if (Starting)
                                ExcelApp.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, ExcelApp, null);
                            Marshal.ReleaseComObject(ExcelApp);
                        }
                    }
                }
                else if (ModuleType == "Word")
                {
                    // Same flow as the Excel branch, using the Documents collection and the Word
                    // format codes.
                    object WordApp = null;
                    object WordDoc = null;
                    object Documents = null;
                    object props = null;
                    object prop = null;
                    try
                    {
                        string progID = ADXConstants.adxOfficeProgIDs[Utilities.IndexOfApp(EOfficeApp.Word)];
                        try {WordApp = Marshal.GetActiveObject(progID);} catch {}

                        if (WordApp != null)
                        {
                            Starting = false;
                        }
                        else 
                        {
                            Type Word = Type.GetTypeFromProgID(progID, false);
                            WordApp = Activator.CreateInstance(Word);
                        }
                        try
                        {
                            Documents = WordApp.GetType().InvokeMember("Documents",
                                BindingFlags.GetProperty, null, WordApp, null);
                            if (Designer.FindDocument(Documents, path) == null)
                            {
                                // Word decides document versus template at creation through the
                                // NewTemplate argument, in addition to the SaveAs format below.
                                if (rbtnDocument.Checked)
                                    WordDoc = Documents.GetType().InvokeMember("Add", 
                                        BindingFlags.InvokeMethod, null, Documents, new object[] 
                                    {
                                        Type.Missing,                   // Template
                                        false,                          // NewTemplate  
                                        Type.Missing,                   // DocumentType 
                                        Type.Missing,                   // Visible 
                                    });
                                else
                                    WordDoc = Documents.GetType().InvokeMember("Add", 
                                        BindingFlags.InvokeMethod, null, Documents, new object[] 
                                    {
                                        Type.Missing,                   // Template
                                        true,                           // NewTemplate  
                                        Type.Missing,                   // DocumentType 
                                        Type.Missing                    // Visible 
                                    });
                                // The custom property is added before SaveAs so that it is written
                                // into the saved file.
                                props = WordDoc.GetType().InvokeMember("CustomDocumentProperties",
                                    BindingFlags.GetProperty, null, WordDoc, null);
                                prop = props.GetType().InvokeMember("Add", 
                                    BindingFlags.InvokeMethod, null, props, new object[]
                                                                          {
                                                                              tbPropertyName.Text.Trim
                                                                                  (),
                                                                              // Name    
                                                                              false, // LinkToContent
                                                                              DocProperties.
                                                                                  offPropertyTypeString
                                                                              ,
                                                                              // Type
                                                                              tbPropertyValue.Text.
                                                                                  Trim(),
                                                                              // Value
                                                                              false // LinkSource
                                                                          });
                                    
                                // wdFormatDocument or wdFormatTemplate is chosen by the same radio
                                // button as NewTemplate, so the creation mode and the save format
                                // agree.
                                if (rbtnDocument.Checked)
                                    WordDoc.GetType().InvokeMember("SaveAs",
                                        BindingFlags.InvokeMethod, null, WordDoc, new object[] 
                                    {
                                        tbFullName.Text.Trim(),         // Filename
                                        WordSaveFormat.wdFormatDocument // FileFormat
                                    });
                                else
                                    WordDoc.GetType().InvokeMember("SaveAs",
                                        BindingFlags.InvokeMethod, null, WordDoc, new object[] 
                                    {
                                        tbFullName.Text.Trim(),         // Filename
                                        WordSaveFormat.wdFormatTemplate // FileFormat
                                    });
                                // Closes the form as OK only after a successful save, as in the
                                // Excel branch.
                                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            }
                            else
                                throw new ApplicationException("Error: The '" + path + "' document is already opened.");
                        }
                        catch (Exception ex)
                        {
                            // Shows automation failures, including a document already found open
                            // by the designer. DialogResult is left unset.
                            MessageBox.Show(ex.Message, "ObroVik .NET", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                    finally
                    {
                        if (prop != null)
                            Marshal.ReleaseComObject(prop);
                        if (props != null)
                            Marshal.ReleaseComObject(props);
                        if (WordDoc != null)
                            Marshal.ReleaseComObject(WordDoc);
                        if (Documents != null)
                            Marshal.ReleaseComObject(Documents);
                        if (WordApp != null)
                        {
                            // An instance that was already running is left open; only one started
                            // here is told to Quit.
                            if (Starting)
                                WordApp.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, WordApp, null);
                            Marshal.ReleaseComObject(WordApp);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches the directory check's exception and any failure outside the inner
                // automation blocks, such as starting the application. The form stays open either
                // way.
                MessageBox.Show(ex.Message, "ObroVik .NET", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
    }
}
