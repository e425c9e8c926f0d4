using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Leadtools.WinForms;
using Leadtools.Codecs;
using Leadtools;
using System.IO;
using TelraTor.Class;

namespace TelraTor
{
    public sealed class UserControl1 : UserControl
    {
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Digunakan untuk menampilkan gambar thumbnails
		/// </summary>
		public RasterImageList rasterImageListObject;
        public System.Windows.Forms.ListBox listViewObjectfolder;
        /// <summary>
        /// Isi dari rasterImageListObject
        /// </summary>
        private System.Windows.Forms.ImageList smallImageList;
        /// <summary>
        /// Membedakan folder antara MyFile / Object
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Klik kanan pada saat rasterImageListObject
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private RasterCodecs codecs1;
        private RasterPaintProperties rasterPaintProperties;

        /// <summary>
        /// Folder tempat file gambar berada
        /// </summary>
        string imageFolderDirectory = string.Empty;

        // Impor Gambar
        System.Drawing.Bitmap importImageBitmap;              

        string listViewObjectfolderSelectedItems = string.Empty;
		#endregion

		public UserControl1()
        {
			InitializeComponent();
        }

		/// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rasterImageListObject = new Leadtools.WinForms.RasterImageList();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.listViewObjectfolder = new System.Windows.Forms.ListBox();
            this.smallImageList = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.contextMenuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rasterImageListObject
            // 
            this.rasterImageListObject.AllowDrop = true;
            this.rasterImageListObject.BackColor = System.Drawing.Color.White;
            this.rasterImageListObject.ContextMenuStrip = this.contextMenuStrip1;
            this.rasterImageListObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rasterImageListObject.ItemBackColor = System.Drawing.Color.White;
            this.rasterImageListObject.ItemImageSize = new System.Drawing.Size(48, 48);
            this.rasterImageListObject.ItemSize = new System.Drawing.Size(60, 60);
            this.rasterImageListObject.ItemSpacingSize = new System.Drawing.Size(5, 5);
            this.rasterImageListObject.Location = new System.Drawing.Point(0, 0);
            this.rasterImageListObject.Name = "rasterImageListObject";
            this.rasterImageListObject.ShowItemText = false;
            this.rasterImageListObject.Size = new System.Drawing.Size(222, 349);
            this.rasterImageListObject.TabIndex = 8;
            this.rasterImageListObject.Text = "rasterImageListMyFiles";
            this.rasterImageListObject.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.rasterImageListObject_MouseDoubleClick);
            this.rasterImageListObject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rasterImageListObject_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(133, 26);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Image = Support.ImageResources.DownloadContent16;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(132, 22);
            this.toolStripMenuItem1.Text = "Insert Image";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // listViewObjectfolder
            // 
            this.listViewObjectfolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewObjectfolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewObjectfolder.Font = new System.Drawing.Font("BankGothic Md BT", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewObjectfolder.FormattingEnabled = true;
            this.listViewObjectfolder.IntegralHeight = false;
            this.listViewObjectfolder.ItemHeight = 14;
            this.listViewObjectfolder.Location = new System.Drawing.Point(0, 0);
            this.listViewObjectfolder.Name = "listViewObjectfolder";
            this.listViewObjectfolder.Size = new System.Drawing.Size(222, 132);
            this.listViewObjectfolder.TabIndex = 7;
            this.listViewObjectfolder.SelectedIndexChanged += new System.EventHandler(this.listViewObjectfolder_SelectedIndexChanged);
            // 
            // smallImageList
            // 
            this.smallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.smallImageList.ImageSize = new System.Drawing.Size(48, 48);
            this.smallImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listViewObjectfolder);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.rasterImageListObject);
            this.splitContainer1.Size = new System.Drawing.Size(222, 482);
            this.splitContainer1.SplitterDistance = 132;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 9;
            // 
            // UserControl1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(222, 482);
            this.Load += new System.EventHandler(this.UserControl1_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void UserControl1_Load(object sender, EventArgs e)
        {
            rasterPaintProperties = rasterImageListObject.PaintProperties;
            rasterPaintProperties.PaintEngine = RasterPaintEngine.GdiPlus;
            rasterImageListObject.PaintProperties = rasterPaintProperties;

            listViewObjectfolder.Items.Clear();
            //Dapatkan folder dari commom application data
            imageFolderDirectory = string.Empty;
            imageFolderDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Action\\";
            imageFolderDirectory += @"Object Library\";

            //Cari apakah ada folder tersebut di dalam application data
            if (Directory.Exists(imageFolderDirectory))
            {
                //cari folder di dalam folder tersebut 
                DirectoryInfo dirInfo = new DirectoryInfo(imageFolderDirectory);

                foreach (DirectoryInfo dir in dirInfo.GetDirectories())
                {
                    //Pastikan folder tersebut tidak hidden
                    if ((dir.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                    {
                        //Simpan ke ListBox Items
                        int index = listViewObjectfolder.Items.Add(dir.ToString());
                    }
                }
                //Finalisasi, pilih folder pertama dalam ListBox
                if (listViewObjectfolder.Items.Count > 0)
                {

                    listViewObjectfolder.SelectedIndex = 0;

                }
            }
        }

        /// <summary>
        /// Cari folder aktif dari listbox (menu left)
        /// Setelah dapat isi rasterImageListObject
        /// </summary>
        private void listViewObjectfolder_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //Kosongkan Image Collection
                smallImageList.Images.Clear();
                rasterImageListObject.Items.Clear();

                //Dapatkan folder dari commom application data
                imageFolderDirectory = string.Empty;
                imageFolderDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Action\\" + "Object Library\\" + listViewObjectfolder.SelectedItem.ToString();

                DirectoryInfo dirInfo = new DirectoryInfo(imageFolderDirectory);

                //Cari apakah ada folder tersebut harus ada
                if (dirInfo.Exists)
                {
                    //Isi Image collection dengan semua gambar dalam folder
                    RasterCodecs.Startup();
                    if (codecs1 == null)
                    {
                        codecs1 = new RasterCodecs();
                    }
                    RasterCodecs.Shutdown();
                    foreach (FileInfo file in dirInfo.GetFiles(@"*.mpt"))
                    {
                        if ((file.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                        {
                            string selectedFileName = file.Name;
                            smallImageList.Images.Add(System.Drawing.Image.FromFile(@imageFolderDirectory + "\\" + selectedFileName));
                            RasterImage image = codecs1.Load(@imageFolderDirectory + "\\" + selectedFileName);
                            RasterImageListItem itemsRasterImageListObject = new RasterImageListItem(image, 1, selectedFileName);
                            itemsRasterImageListObject.Selected = false;
                            string tagRelativePath = imageFolderDirectory + "\\" + selectedFileName;
                            int lastIndex = tagRelativePath.LastIndexOf("\\");
                            tagRelativePath = tagRelativePath.Remove(lastIndex + 1, 3);
                            itemsRasterImageListObject.Tag = tagRelativePath;
                            //Masukkan gambar tersebut dalam RasterImage List
                            rasterImageListObject.Items.Add(itemsRasterImageListObject);
                        }

                    }
                }
                listViewObjectfolderSelectedItems = string.Empty;
            }
            catch (Exception ex)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        private void rasterImageListObject_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            string pic_Path = string.Empty;
            try
            {
                if (rasterImageListObject.SelectedItems.Count > 0)
                {
                    if (existingPath())
                    {
                        if (clsGeneral.CheckTrial())
                        {
                            frmTriaDownloadInfo trialInfo = new frmTriaDownloadInfo();
                            if (trialInfo.ShowDialog() == DialogResult.OK)
                            {
                                string downloadUrl = Support.StringResourceTable.ReadInternedString(53454);
                                System.Diagnostics.Process process = System.Diagnostics.Process.Start(downloadUrl);
                            }
                            return;
                        }
                        DialogResult download = DevComponents.DotNetBar.MessageBoxEx.Show(this, Support.StringResourceTable.ReadInternedString(53509), Support.StringResourceTable.ReadInternedString(6746), MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (download == DialogResult.Yes)
                        {
                            selectedRasterLibrary();
                        }
                        else
                        {
                            rasterImageListObject.SelectedItems.Clear();
                            return;
                        }
                    }
                    if (!existingPath())
                    {
                        pic_Path = rasterImageListObject.SelectedItems[0].Tag.ToString();
                        importImageBitmap = new System.Drawing.Bitmap(pic_Path);
                        AddinModule BaseAdd = (AddinModule)ObroVik.MSO.ADXAddinModule.CurrentInstance;
                        Microsoft.Office.Interop.PowerPoint._Application pptApplication = BaseAdd.PowerPointApp;
                        Microsoft.Office.Interop.PowerPoint.Presentation pptPres = pptApplication.ActivePresentation;

                        if (pptApplication.ActiveWindow.ActivePane.ViewType == Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewNormal ||
                            pptApplication.ActiveWindow.ActivePane.ViewType == Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewThumbnails ||
                            pptApplication.ActiveWindow.ActivePane.ViewType == Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewSlideSorter ||
                            pptApplication.ActiveWindow.ActivePane.ViewType == Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewSlide)
                        {
                            if (pptPres.Slides.Count > 0)
                            {
                                if (pptApplication.ActiveWindow.Selection.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone)
                                {
                                    for (int i = 1; i <= pptApplication.ActiveWindow.Selection.SlideRange.Count; i++)
                                    {
                                        pptApplication.ActiveWindow.Selection.SlideRange[i].Shapes.AddPicture
                                        (pic_Path, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue,
                                        0f, 0f, importImageBitmap.Width, importImageBitmap.Height);
                                    }
                                    importImageBitmap.Dispose();
                                }
                                else if (pptApplication.ActiveWindow.Selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone)
                                {
                                    for (int i = 1; i <= pptApplication.ActiveWindow.Selection.SlideRange.Count; i++)
                                    {
                                        Microsoft.Office.Interop.PowerPoint.Shape tes = pptApplication.ActiveWindow.Selection.SlideRange[i].Shapes.AddPicture
                                        (pic_Path, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue,
                                        0f, 0f, importImageBitmap.Width, importImageBitmap.Height);
                                    }
                                    importImageBitmap.Dispose();
                                }
                            }
                            else
                            {
                                DevComponents.DotNetBar.MessageBoxEx.Show(this, "At least in Powerpoint, there must be a slide", Support.StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else if (pptApplication.ActiveWindow.ActivePane.ViewType == Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewNotesPage)
                        {
                            if (pptPres.Slides.Count > 0)
                            {
                                Microsoft.Office.Interop.PowerPoint.Shape pptShape2 = pptApplication.ActiveWindow.Selection.SlideRange[1].Shapes.AddPicture
                                    (pic_Path, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue,
                                    0f, 0f, importImageBitmap.Width, importImageBitmap.Height);
                                importImageBitmap.Dispose();
                            }
                            else
                            {
                                DevComponents.DotNetBar.MessageBoxEx.Show(this, "At least in Powerpoint, there must be a slide", Support.StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else if (pptApplication.ActiveWindow.ActivePane.ViewType == Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewMasterThumbnails ||
                            pptApplication.ActiveWindow.ActivePane.ViewType == Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewSlideMaster)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape pptMaster = pptPres.SlideMaster.Shapes.AddPicture
                                (pic_Path, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue,
                                0f, 0f, importImageBitmap.Width, importImageBitmap.Height);
                            importImageBitmap.Dispose();
                        }
                        else if (pptApplication.ActiveWindow.ActivePane.ViewType == Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewHandoutMaster)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape pptHandoutMaster = pptPres.HandoutMaster.Shapes.AddPicture
                                (pic_Path, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue,
                                0f, 0f, importImageBitmap.Width, importImageBitmap.Height);
                            importImageBitmap.Dispose();
                        }
                        else if (pptApplication.ActiveWindow.ActivePane.ViewType == Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewNotesMaster)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape pptNotesMaster = pptPres.NotesMaster.Shapes.AddPicture
                                (pic_Path, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue,
                                0f, 0f, importImageBitmap.Width, importImageBitmap.Height);
                            importImageBitmap.Dispose();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Mendapatkan posisi item yang di klik kanan
        /// Klik kanan pantas seleksi di highlight
        /// </summary>
        private void rasterImageListObject_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {

                    for (int i = 0; i < rasterImageListObject.Items.Count; i++)
                    {
                        RasterImageListItem RILItem = rasterImageListObject.Items[i];
                        RILItem.Selected = false;
                    }

                    RasterImageList RIL_ListHendling = sender as RasterImageList;
                    RasterImageListItem item = RIL_ListHendling.HitTest(e.X, e.Y);
                    RIL_ListHendling.SelectionMode = RasterImageListSelectionMode.Single;

                    if (item != null)
                    {
                        item.Selected = true;
                    }
                    rasterImageListObject.Refresh();

                }
            }
            catch (Exception ex)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                toolStripMenuItem1.Enabled = existingPath();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        private bool existingPath()
        {
            bool enable = false;
            string imageSelectedPath = string.Empty;
            if (rasterImageListObject.SelectedItems.Count > 0)
            {
                imageSelectedPath = rasterImageListObject.SelectedItems[0].Tag.ToString();

                FileInfo fileInfo = new FileInfo(imageSelectedPath);
                if (fileInfo.Exists)
                {
                    enable = false;
                }
                else if (!fileInfo.Exists)
                {
                    enable = true;
                }
            }
            return enable;
        }

        private void selectedRasterLibrary()
        {

            if (rasterImageListObject.SelectedItems.Count > 0)
            {
                string pic_name = rasterImageListObject.SelectedItems[0].Tag.ToString();
                string fileName_image = pic_name.Replace(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Action\\Object Library\\My Files", "");
                fileName_image = fileName_image.Replace(@"\", "/");
                if (CheckForInternetConnection())
                {
                    ProgressbarForm progress = new ProgressbarForm(fileName_image, pic_name);
                    progress.ShowDialog();
                    return;
                }
                DevComponents.DotNetBar.MessageBoxEx.Show(Support.StringResourceTable.ReadInternedString(61206), Support.StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (clsGeneral.CheckTrial())
            {
                frmTriaDownloadInfo trialInfo = new frmTriaDownloadInfo();
                if (trialInfo.ShowDialog() == DialogResult.OK)
                {
                    string downloadUrl = Support.StringResourceTable.ReadInternedString(53454);
                    System.Diagnostics.Process process = System.Diagnostics.Process.Start(downloadUrl);
                }
                return;
            }
            selectedRasterLibrary();
        }

        private static bool CheckForInternetConnection()
        {
            try
            {
                System.Net.IPHostEntry i = System.Net.Dns.GetHostByName("www.amazon.com");
                return true;

            }
            catch (Exception)
            {
                return false;
            }


        }

    }
}
