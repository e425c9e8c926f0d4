namespace WelcomeScreen
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using AppResources;

    public sealed class Form1 : Form
    {
        /// <summary>
        /// Obtiene o establece el contenedor principal de componentes.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private PictureBox picArrow1;

        private PictureBox picBackground;

        private PictureBox picContentArea;

        private PictureBox picTopBar;

        private Label lblTitle;

        private LinkLabel linkLabel1;

        private LinkLabel linkLabel2;

        private PictureBox picArrow2;

        private LinkLabel linkLabel3;

        private PictureBox picArrow3;

        private LinkLabel linkLabel4;

        private PictureBox picArrow4;

        private LinkLabel linkLabel8;

        private PictureBox picArrow8;

        private LinkLabel linkLabel7;

        private PictureBox picArrow7;

        private LinkLabel linkLabel6;

        private PictureBox picArrow6;

        private LinkLabel linkLabel5;

        private PictureBox picArrow5;

        private LinkLabel linkLabel10;

        private PictureBox picArrow10;

        private LinkLabel linkLabel9;

        private PictureBox picArrow9;

        private PictureBox picDisplay;

        private Label lblDescription;

        private CheckBox chkOption;

        private CheckBox chkHeader;

        private Button btnImageMode;

        private Button btnVideoMode;

        private WebBrowser webBrowser;

        private Label lblInstructions;

        private Button btnItem1;

        private Button btnItem2;

        private Button btnItem3;

        private Button btnItem4;

        private Button btnItem5;

        private Button btnItem6;

        private Button btnItem7;

        private Button btnItem8;

        private Button btnItem9;

        /// <summary>
        /// True while the form shows images, false while it shows videos.
        /// </summary>
        private bool imageMode = true;

        private const string ImagePrefix = "Image";

        private const string UrlPrefix = "URL";

        /// <summary>Represents the Constructor of the Class
        /// This method is the constructor and initialize the components of the class.
        /// InitializeComponent method is a generate method of VS.Net Windows Form Designer.</summary>
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>Attaches the Click event of the item buttons.</summary>
        private void AttachItemButtonHandlers()
        {
            btnItem1.Click += new EventHandler(this.ItemButton_Click);
            btnItem2.Click += new EventHandler(this.ItemButton_Click);
            btnItem3.Click += new EventHandler(this.ItemButton_Click);
            btnItem4.Click += new EventHandler(this.ItemButton_Click);
            btnItem5.Click += new EventHandler(this.ItemButton_Click);
            btnItem6.Click += new EventHandler(this.ItemButton_Click);
            btnItem7.Click += new EventHandler(this.ItemButton_Click);
            btnItem8.Click += new EventHandler(this.ItemButton_Click);
            btnItem9.Click += new EventHandler(this.ItemButton_Click);
        }

        /// <summary>Represents the initial state of the layout, style and text of the Buttons and the Picture boxes.</summary>
        private void SetInitialLayout()
        {
            picDisplay.SizeMode = PictureBoxSizeMode.StretchImage;
            btnImageMode.BackColor = SystemColors.ActiveBorder;
            btnVideoMode.BackColor = SystemColors.Control;
            webBrowser.BringToFront();
            SetMode(true);
        }

        /// <summary>Represents the Load event of the Form.</summary>
        /// <param name="sender">Object reference that is the sender of the event.</param>
        /// <param name="e">Event with the information related to the event load</param>
        private void Form1_Load(object sender, EventArgs e)
        {
            SetInitialLayout();
            AttachItemButtonHandlers();
        }

        /// <summary>Represents the Click Event for the new buttons.
        /// Enables the user to load the corresponding image/video in the screen.</summary>
        /// <param name="sender">Object reference that made the call.</param>
        /// <param name="e">Information of the event.</param>
        private void ItemButton_Click(object sender, EventArgs e)
        {
            try
            {
                Button button = sender as Button;
                if (imageMode)
                {
                    if (button != null)
                    {
                        LoadImageItem(button.Name);
                    }
                }
                else
                {
                    if (button != null)
                    {
                        LoadVideoItem(button.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                DialogResult result = MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Represents the loading of Image.
        /// </summary>
        /// <param name="buttonName">The name of the button that made the call.</param>
        private void LoadImageItem(string buttonName)
        {
            string index = buttonName.Substring(6);
            int number = Convert.ToInt32(index);

            number -= 2;
            index = number.ToString();

            var textResources = new System.Resources.ResourceManager(StringPool.DecodeString(307), System.Reflection.Assembly.GetExecutingAssembly());
            var imageResources = new System.Resources.ResourceManager(StringPool.DecodeString(378), System.Reflection.Assembly.GetExecutingAssembly());
            try
            {
                string key;
                {
                    key = String.Format("{0}{1}", Form1.ImagePrefix, index);
                }

                string caption = textResources.GetString(key);
                string imageName = imageResources.GetString(key);

                lblDescription.Text = string.Empty;
                lblDescription.Text = caption;

                if (imageName != null)
                {
                    picDisplay.Image = (Image)imageResources.GetObject(imageName);
                }
            }
            catch (Exception _e)
            {
                var _ = MessageBox.Show(UiResources.Form1_LoadImagesTag_Something_is_wrong___Image_cannot_be_loaded_);
            }
        }

        /// <summary>Represents the load of video process.
        /// Writes a local page for the selected video and shows it in the browser.</summary>
        /// <param name="buttonName">The name of the button that made the call.</param>
        private void LoadVideoItem(string buttonName)
        {
            if (!IsConnectionAvailable())
            {
                DialogResult connectionResult = MessageBox.Show(UiResources.Form1_LoadVideoTag_Please_check_your_Internet_connection_and_try_again_);
                return;
            }
            picDisplay.Visible = false;
            webBrowser.Visible = true;
            string index = buttonName.Substring(6);
            int number = Convert.ToInt32(index);

            number -= 2;
            index = number.ToString();

            var textResources = new System.Resources.ResourceManager(StringPool.DecodeString(307), System.Reflection.Assembly.GetExecutingAssembly());
            var imageResources = new System.Resources.ResourceManager(StringPool.DecodeString(378), System.Reflection.Assembly.GetExecutingAssembly());
            try
            {
                string key = string.Format("{0}{1}", Form1.UrlPrefix, index);

                string caption = textResources.GetString(key);
                string video = imageResources.GetString(key);

                lblDescription.Text = string.Empty;
                lblDescription.Text = caption;

                string pageHeader = string.Format(StringPool.DecodeString(480), new object[0]);
                string pageFooter = string.Format(StringPool.DecodeString(644), new object[0]);
                string playerScript = string.Concat(new object[]
                {
                    StringPool.DecodeString(687),
                    webBrowser.Width,
                    StringPool.DecodeString(718),
                    webBrowser.Height,
                    StringPool.DecodeString(739),
                    video,
                    StringPool.DecodeString(852),
                    video,
                    StringPool.DecodeString(1260),
                    webBrowser.Width,
                    StringPool.DecodeString(718),
                    webBrowser.Height,
                    StringPool.DecodeString(1476)
                });

                System.IO.StreamWriter writer = new System.IO.StreamWriter(@"dummy.html");
                writer.Write(pageHeader + StringPool.DecodeString(1637) + playerScript + StringPool.DecodeString(1644) + pageFooter);
                writer.Close();
                string path1 = string.Concat(System.IO.Directory.GetParent(Application.ExecutablePath), @"\dummy.html");

                webBrowser.Navigate(path1);
            }
            catch (Exception _e)
            {
                DialogResult _ = MessageBox.Show(UiResources.Video_cannot_be_loaded);
            }
        }

        /// <summary>Represents the change from one execution mode to another</summary>
        /// <param name="showImages">true for the image mode, false for the video mode</param>
        private void SetMode(bool showImages)
        {
            webBrowser.Visible = false;

            imageMode = showImages;
            try
            {
                var imageResources = new System.Resources.ResourceManager(StringPool.DecodeString(378), System.Reflection.Assembly.GetExecutingAssembly());
                string prefix;
                if (showImages)
                {
                    webBrowser.Url = null;
                    LoadImagePlaceholder(imageResources);
                    picDisplay.Visible = true;
                    prefix = ImagePrefix;
                }
                else
                {
                    LoadVideoPlaceholder(imageResources);
                    picDisplay.Visible = false;
                    webBrowser.Visible = true;
                    prefix = UrlPrefix;
                }
                var textResources = new System.Resources.ResourceManager(StringPool.DecodeString(12), System.Reflection.Assembly.GetExecutingAssembly());

                btnItem1.Text = !string.IsNullOrEmpty(textResources.GetString(string.Format(StringPool.DecodeString(1672), prefix))) ? textResources.GetString(string.Format(StringPool.DecodeString(1672), prefix)) : string.Format(StringPool.DecodeString(1681), prefix);
                btnItem2.Text = !string.IsNullOrEmpty(textResources.GetString(string.Format(StringPool.DecodeString(1692), prefix))) ? textResources.GetString(string.Format(StringPool.DecodeString(1692), prefix)) : string.Format(StringPool.DecodeString(1701), prefix);
                btnItem3.Text = !string.IsNullOrEmpty(textResources.GetString(string.Format(StringPool.DecodeString(1712), prefix))) ? textResources.GetString(string.Format(StringPool.DecodeString(1712), prefix)) : string.Format(StringPool.DecodeString(1721), prefix);
                btnItem4.Text = !string.IsNullOrEmpty(textResources.GetString(string.Format(StringPool.DecodeString(1732), prefix))) ? textResources.GetString(string.Format(StringPool.DecodeString(1732), prefix)) : string.Format(StringPool.DecodeString(1741), prefix);
                btnItem5.Text = !string.IsNullOrEmpty(textResources.GetString(string.Format(StringPool.DecodeString(1752), prefix))) ? textResources.GetString(string.Format(StringPool.DecodeString(1752), prefix)) : string.Format(StringPool.DecodeString(1761), prefix);
                btnItem6.Text = !string.IsNullOrEmpty(textResources.GetString(string.Format(StringPool.DecodeString(1772), prefix))) ? textResources.GetString(string.Format(StringPool.DecodeString(1772), prefix)) : string.Format(StringPool.DecodeString(1781), prefix);
                btnItem7.Text = !string.IsNullOrEmpty(textResources.GetString(string.Format(StringPool.DecodeString(1792), prefix))) ? textResources.GetString(string.Format(StringPool.DecodeString(1792), prefix)) : string.Format(StringPool.DecodeString(1801), prefix);
                btnItem8.Text = !string.IsNullOrEmpty(textResources.GetString(string.Format(StringPool.DecodeString(1812), prefix))) ? textResources.GetString(string.Format(StringPool.DecodeString(1812), prefix)) : string.Format(StringPool.DecodeString(1821), prefix);
                btnItem9.Text = !string.IsNullOrEmpty(textResources.GetString(string.Format(StringPool.DecodeString(1832), prefix))) ? textResources.GetString(string.Format(StringPool.DecodeString(1832), prefix)) : string.Format(StringPool.DecodeString(1841), prefix);
            }
            catch (Exception _e)
            {
                DialogResult result = MessageBox.Show(_e.Message);
            }
        }

        /// <summary>Shows the placeholder image of the video mode.</summary>
        /// <param name="resourceManager">A System.Resources.ResourceManager type that does the reference to the .resx files of the images.</param>
        private void LoadVideoPlaceholder(System.Resources.ResourceManager resourceManager)
        {
            try
            {
                picDisplay.Image = (Image)resourceManager.GetObject(resourceManager.GetString(StringPool.DecodeString(1852)));
            }
            catch (Exception _e)
            {
                if (UiResources.DefaultImage_could_not_be_loaded_ != null)
                {
                    DialogResult result = MessageBox.Show(UiResources.DefaultImage_could_not_be_loaded_);
                }
            }
        }

        /// <summary>Shows the placeholder image of the image mode.</summary>
        /// <param name="resourceManager">A System.Resources.ResourceManager type that does the reference to the .resx files of the images.</param>
        private void LoadImagePlaceholder(System.Resources.ResourceManager resourceManager)
        {
            try
            {
                picDisplay.Image = (Image)resourceManager.GetObject(resourceManager.GetString(StringPool.DecodeString(1883)));
            }
            catch (Exception _e)
            {
                DialogResult result = MessageBox.Show(UiResources.DefaultImage_could_not_be_loaded_);
            }
        }

        /// <summary>Represents the Click Event for the image mode button.
        /// Switches the screen to the images.</summary>
        /// <param name="sender">Object reference that made the call.</param>
        /// <param name="e">Information of the event.</param>
        private void btnImageMode_Click(object sender, EventArgs e)
        {
            SetMode(true);
            btnImageMode.BackColor = SystemColors.ActiveBorder;
            btnVideoMode.BackColor = SystemColors.Control;
        }

        /// <summary>Represents the Click Event for the video mode button.
        /// Switches the screen to the videos.</summary>
        /// <param name="sender">Object reference that made the call.</param>
        /// <param name="e">Information of the event.</param>
        private void btnVideoMode_Click(object sender, EventArgs e)
        {
            SetMode(false);
            btnVideoMode.BackColor = SystemColors.ActiveBorder;
            btnImageMode.BackColor = SystemColors.Control;
        }

        /// <summary>Deletes the local page written for the video playback when the form closes.</summary>
        /// <param name="sender">The reference to the Form.</param>
        /// <param name="e">Object with the form closing event.</param>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                string path = string.Concat(System.IO.Directory.GetParent(Application.ExecutablePath), @"\dummy.html");

                System.IO.File.Delete(path);
            }
            catch (Exception _e)
            {
            }
        }

        /// <summary>Verify the connection by pinging a test host.</summary>
        /// <returns>true for successfull ping, false otherwise</returns>
        public bool IsConnectionAvailable()
        {
            string[] TestLinks = new [] 
            {
                StringPool.DecodeString(1908),
                StringPool.DecodeString(1937),
                StringPool.DecodeString(1972)
            };
            System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
            int failures = 0;
            bool available = false;
            try
            {
                for (int index = 0;
                    index <= TestLinks.Length;)
                {
                    System.Net.NetworkInformation.PingReply reply = ping.Send(TestLinks[0], 10);
                    if (reply != null)
                    {
                        if (reply.Status != System.Net.NetworkInformation.IPStatus.Success)
                        {
                            ++failures;
                        }
                    }
                    if (failures == TestLinks.Length) { throw new System.Exception("TestConnectionFailed"); }
                    available = true;
                    break;
                }
            }
            catch (Exception _e)
            {
                available = false;
            }
            return available;
        }

        private void picArrow1_Click(object sender, EventArgs e)
        {
        }

        private void chkHeader_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>Override dispose to free memory from garbage.</summary>
        /// <param name="disposing">true to dispose from the garbage.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>Represents the initial environment for the Form and its components.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            lblTitle = new Label();
            picTopBar = new PictureBox();
            picArrow1 = new PictureBox();
            picContentArea = new PictureBox();
            picBackground = new PictureBox();
            linkLabel1 = new LinkLabel();
            linkLabel2 = new LinkLabel();
            picArrow2 = new PictureBox();
            linkLabel3 = new LinkLabel();
            picArrow3 = new PictureBox();
            linkLabel4 = new LinkLabel();
            picArrow4 = new PictureBox();
            linkLabel8 = new LinkLabel();
            picArrow8 = new PictureBox();
            linkLabel7 = new LinkLabel();
            picArrow7 = new PictureBox();
            linkLabel6 = new LinkLabel();
            picArrow6 = new PictureBox();
            linkLabel5 = new LinkLabel();
            picArrow5 = new PictureBox();
            linkLabel10 = new LinkLabel();
            picArrow10 = new PictureBox();
            linkLabel9 = new LinkLabel();
            picArrow9 = new PictureBox();
            picDisplay = new PictureBox();
            lblDescription = new Label();
            chkOption = new CheckBox();
            chkHeader = new CheckBox();
            btnImageMode = new Button();
            btnVideoMode = new Button();
            webBrowser = new WebBrowser();
            lblInstructions = new Label();
            btnItem1 = new Button();
            btnItem2 = new Button();
            btnItem3 = new Button();
            btnItem4 = new Button();
            btnItem5 = new Button();
            btnItem6 = new Button();
            btnItem7 = new Button();
            btnItem8 = new Button();
            btnItem9 = new Button();

            ((System.ComponentModel.ISupportInitialize)(picTopBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picContentArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picDisplay)).BeginInit();

            this.SuspendLayout();

            var grey = System.Drawing.Color.Gray;

            lblTitle.BackColor = System.Drawing.Color.White;
            lblTitle.Font = new System.Drawing.Font(StringPool.DecodeString(2241), 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTitle.ForeColor = grey;
            lblTitle.Location = new System.Drawing.Point(297, 34);
            lblTitle.Name = StringPool.DecodeString(2256);
            lblTitle.Size = new System.Drawing.Size(630, 36);
            lblTitle.TabIndex = 4;
            lblTitle.Text = StringPool.DecodeString(2269);
            lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            picTopBar.Location = new System.Drawing.Point(-1, 0);
            picTopBar.Name = StringPool.DecodeString(2366);
            picTopBar.Size = new System.Drawing.Size(955, 14);
            picTopBar.TabIndex = 3;
            picTopBar.TabStop = false;

            picArrow1.Image = UiResources.ArrowRight_24x24;
            picArrow1.Location = new System.Drawing.Point(37, 174);
            picArrow1.Name = StringPool.DecodeString(2389);
            picArrow1.Size = new System.Drawing.Size(16, 16);
            picArrow1.SizeMode = PictureBoxSizeMode.StretchImage;
            picArrow1.TabIndex = 0;
            picArrow1.TabStop = false;
            picArrow1.Click += new System.EventHandler(this.picArrow1_Click);

            picContentArea.BackColor = System.Drawing.Color.White;
            picContentArea.Location = new System.Drawing.Point(-1, 25);
            picContentArea.Name = StringPool.DecodeString(2412);
            picContentArea.Size = new System.Drawing.Size(955, 561);
            picContentArea.TabIndex = 2;
            picContentArea.TabStop = false;

            picBackground.BackColor = System.Drawing.Color.White;
            picBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            picBackground.Location = new System.Drawing.Point(0, 0);
            picBackground.Name = StringPool.DecodeString(2435);
            picBackground.Size = new System.Drawing.Size(949, 583);
            picBackground.TabIndex = 1;
            picBackground.TabStop = false;

            linkLabel1.ActiveLinkColor = System.Drawing.Color.Blue;
            linkLabel1.AutoSize = true;
            linkLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            linkLabel1.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            linkLabel1.ForeColor = System.Drawing.Color.Lime;
            linkLabel1.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            linkLabel1.Location = new System.Drawing.Point(56, 174);
            linkLabel1.Name = StringPool.DecodeString(2499);
            linkLabel1.Size = new System.Drawing.Size(53, 16);
            linkLabel1.TabIndex = 5;
            linkLabel1.TabStop = true;
            linkLabel1.Text = StringPool.DecodeString(83);
            linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);

            linkLabel2.ActiveLinkColor = System.Drawing.Color.Blue;
            linkLabel2.AutoSize = true;
            linkLabel2.Cursor = System.Windows.Forms.Cursors.Hand;
            linkLabel2.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            linkLabel2.ForeColor = System.Drawing.Color.Lime;
            linkLabel2.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            linkLabel2.Location = new System.Drawing.Point(56, 207);
            linkLabel2.Name = StringPool.DecodeString(2520);
            linkLabel2.Size = new System.Drawing.Size(53, 16);
            linkLabel2.TabIndex = 7;
            linkLabel2.TabStop = true;
            linkLabel2.Text = StringPool.DecodeString(111);

            picArrow2.Image = UiResources.ArrowRight_24x24;
            picArrow2.Location = new System.Drawing.Point(37, 207);
            picArrow2.Name = StringPool.DecodeString(2541);
            picArrow2.Size = new System.Drawing.Size(16, 16);
            picArrow2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            picArrow2.TabIndex = 6;
            picArrow2.TabStop = false;

            linkLabel3.ActiveLinkColor = System.Drawing.Color.Blue;
            linkLabel3.AutoSize = true;
            linkLabel3.Cursor = System.Windows.Forms.Cursors.Hand;
            linkLabel3.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            linkLabel3.ForeColor = System.Drawing.Color.Lime;
            linkLabel3.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            linkLabel3.Location = new System.Drawing.Point(56, 247);
            linkLabel3.Name = StringPool.DecodeString(2564);
            linkLabel3.Size = new System.Drawing.Size(53, 16);
            linkLabel3.TabIndex = 9;
            linkLabel3.TabStop = true;
            linkLabel3.Text = StringPool.DecodeString(124);

            picArrow3.Image = UiResources.ArrowRight_24x24;
            picArrow3.Location = new System.Drawing.Point(37, 247);
            picArrow3.Name = StringPool.DecodeString(2585);
            picArrow3.Size = new System.Drawing.Size(16, 16);
            picArrow3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            picArrow3.TabIndex = 8;
            picArrow3.TabStop = false;

            linkLabel4.ActiveLinkColor = System.Drawing.Color.Blue;
            linkLabel4.AutoSize = true;
            linkLabel4.Cursor = System.Windows.Forms.Cursors.Hand;
            linkLabel4.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            linkLabel4.ForeColor = System.Drawing.Color.Lime;
            linkLabel4.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            linkLabel4.Location = new System.Drawing.Point(56, 286);
            linkLabel4.Name = StringPool.DecodeString(2608);
            linkLabel4.Size = new System.Drawing.Size(53, 16);
            linkLabel4.TabIndex = 11;
            linkLabel4.TabStop = true;
            linkLabel4.Text = StringPool.DecodeString(137);

            picArrow4.Image = UiResources.ArrowRight_24x24;
            picArrow4.Location = new System.Drawing.Point(37, 286);
            picArrow4.Name = StringPool.DecodeString(2629);
            picArrow4.Size = new System.Drawing.Size(16, 16);
            picArrow4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            picArrow4.TabIndex = 10;
            picArrow4.TabStop = false;

            linkLabel8.ActiveLinkColor = System.Drawing.Color.Blue;
            linkLabel8.AutoSize = true;
            linkLabel8.Cursor = System.Windows.Forms.Cursors.Hand;
            linkLabel8.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            linkLabel8.ForeColor = System.Drawing.Color.Lime;
            linkLabel8.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            linkLabel8.Location = new System.Drawing.Point(56, 447);
            linkLabel8.Name = StringPool.DecodeString(2652);
            linkLabel8.Size = new System.Drawing.Size(53, 16);
            linkLabel8.TabIndex = 19;
            linkLabel8.TabStop = true;
            linkLabel8.Text = StringPool.DecodeString(189);

            picArrow8.Image = UiResources.ArrowRight_24x24;
            picArrow8.Location = new System.Drawing.Point(37, 447);
            picArrow8.Name = StringPool.DecodeString(2673);
            picArrow8.Size = new System.Drawing.Size(16, 16);
            picArrow8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            picArrow8.TabIndex = 18;
            picArrow8.TabStop = false;

            linkLabel7.ActiveLinkColor = System.Drawing.Color.Blue;
            linkLabel7.AutoSize = true;
            linkLabel7.Cursor = System.Windows.Forms.Cursors.Hand;
            linkLabel7.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            linkLabel7.ForeColor = System.Drawing.Color.Lime;
            linkLabel7.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            linkLabel7.Location = new System.Drawing.Point(56, 407);
            linkLabel7.Name = StringPool.DecodeString(2696);
            linkLabel7.Size = new System.Drawing.Size(53, 16);
            linkLabel7.TabIndex = 17;
            linkLabel7.TabStop = true;
            linkLabel7.Text = StringPool.DecodeString(176);

            picArrow7.Image = UiResources.ArrowRight_24x24;
            picArrow7.Location = new System.Drawing.Point(37, 407);
            picArrow7.Name = StringPool.DecodeString(2717);
            picArrow7.Size = new System.Drawing.Size(16, 16);
            picArrow7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            picArrow7.TabIndex = 16;
            picArrow7.TabStop = false;

            linkLabel6.ActiveLinkColor = System.Drawing.Color.Blue;
            linkLabel6.AutoSize = true;
            linkLabel6.Cursor = System.Windows.Forms.Cursors.Hand;
            linkLabel6.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            linkLabel6.ForeColor = System.Drawing.Color.Lime;
            linkLabel6.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            linkLabel6.Location = new System.Drawing.Point(56, 366);
            linkLabel6.Name = StringPool.DecodeString(2740);
            linkLabel6.Size = new System.Drawing.Size(53, 16);
            linkLabel6.TabIndex = 15;
            linkLabel6.TabStop = true;
            linkLabel6.Text = StringPool.DecodeString(163);

            picArrow6.Image = UiResources.ArrowRight_24x24;
            picArrow6.Location = new System.Drawing.Point(37, 366);
            picArrow6.Name = StringPool.DecodeString(2761);
            picArrow6.Size = new System.Drawing.Size(16, 16);
            picArrow6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            picArrow6.TabIndex = 14;
            picArrow6.TabStop = false;

            linkLabel5.ActiveLinkColor = System.Drawing.Color.Blue;
            linkLabel5.AutoSize = true;
            linkLabel5.Cursor = System.Windows.Forms.Cursors.Hand;
            linkLabel5.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            linkLabel5.ForeColor = System.Drawing.Color.Lime;
            linkLabel5.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            linkLabel5.Location = new System.Drawing.Point(56, 326);
            linkLabel5.Name = StringPool.DecodeString(2786);
            linkLabel5.Size = new System.Drawing.Size(53, 16);
            linkLabel5.TabIndex = 13;
            linkLabel5.TabStop = true;
            linkLabel5.Text = StringPool.DecodeString(150);

            picArrow5.Image = UiResources.ArrowRight_24x24;
            picArrow5.Location = new System.Drawing.Point(37, 326);
            picArrow5.Name = StringPool.DecodeString(2807);
            picArrow5.Size = new System.Drawing.Size(16, 16);
            picArrow5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            picArrow5.TabIndex = 12;
            picArrow5.TabStop = false;

            linkLabel10.ActiveLinkColor = System.Drawing.Color.Blue;
            linkLabel10.AutoSize = true;
            linkLabel10.Cursor = System.Windows.Forms.Cursors.Hand;
            linkLabel10.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            linkLabel10.ForeColor = System.Drawing.Color.Lime;
            linkLabel10.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            linkLabel10.Location = new System.Drawing.Point(74, 594);
            linkLabel10.Name = StringPool.DecodeString(2832);
            linkLabel10.Size = new System.Drawing.Size(60, 16);
            linkLabel10.TabIndex = 23;
            linkLabel10.TabStop = true;
            linkLabel10.Text = StringPool.DecodeString(96);
            linkLabel10.Visible = false;

            picArrow10.Image = UiResources.ArrowRight_24x24;
            picArrow10.Location = new System.Drawing.Point(37, 589);
            picArrow10.Name = StringPool.DecodeString(2855);
            picArrow10.Size = new System.Drawing.Size(29, 28);
            picArrow10.TabIndex = 22;
            picArrow10.TabStop = false;
            picArrow10.Visible = false;

            linkLabel9.ActiveLinkColor = System.Drawing.Color.Blue;
            linkLabel9.AutoSize = true;
            linkLabel9.Cursor = System.Windows.Forms.Cursors.Hand;
            linkLabel9.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            linkLabel9.ForeColor = System.Drawing.Color.Lime;
            linkLabel9.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            linkLabel9.Location = new System.Drawing.Point(56, 487);
            linkLabel9.Name = StringPool.DecodeString(2880);
            linkLabel9.Size = new System.Drawing.Size(53, 16);
            linkLabel9.TabIndex = 21;
            linkLabel9.TabStop = true;
            linkLabel9.Text = StringPool.DecodeString(202);

            picArrow9.Image = UiResources.ArrowRight_24x24;
            picArrow9.Location = new System.Drawing.Point(37, 487);
            picArrow9.Name = StringPool.DecodeString(2901);
            picArrow9.Size = new System.Drawing.Size(16, 16);
            picArrow9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            picArrow9.TabIndex = 20;
            picArrow9.TabStop = false;

            picDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            picDisplay.Location = new System.Drawing.Point(297, 73);
            picDisplay.Name = StringPool.DecodeString(2926);
            picDisplay.Size = new System.Drawing.Size(630, 400);
            picDisplay.TabIndex = 24;
            picDisplay.TabStop = false;

            lblDescription.BackColor = System.Drawing.Color.White;
            lblDescription.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblDescription.Location = new System.Drawing.Point(297, 476);
            lblDescription.Name = StringPool.DecodeString(2941);
            lblDescription.Size = new System.Drawing.Size(630, 107);
            lblDescription.TabIndex = 25;
            lblDescription.Text = resources.GetString(StringPool.DecodeString(2962));

            chkOption.AutoSize = true;
            chkOption.BackColor = System.Drawing.SystemColors.Control;
            chkOption.Location = new System.Drawing.Point(799, 6);
            chkOption.Name = StringPool.DecodeString(2993);
            chkOption.Size = new System.Drawing.Size(143, 17);
            chkOption.TabIndex = 26;
            chkOption.Text = StringPool.DecodeString(3012);
            chkOption.UseVisualStyleBackColor = false;

            chkHeader.Appearance = System.Windows.Forms.Appearance.Button;
            chkHeader.Enabled = false;
            chkHeader.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            chkHeader.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            chkHeader.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chkHeader.Location = new System.Drawing.Point(-3, 0);
            chkHeader.Name = StringPool.DecodeString(3057);
            chkHeader.Size = new System.Drawing.Size(957, 26);
            chkHeader.TabIndex = 31;
            chkHeader.Text = StringPool.DecodeString(3076);
            chkHeader.UseVisualStyleBackColor = true;
            chkHeader.CheckedChanged += new System.EventHandler(this.chkHeader_CheckedChanged);

            btnImageMode.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            btnImageMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnImageMode.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnImageMode.Location = new System.Drawing.Point(-4, 0);
            btnImageMode.Name = StringPool.DecodeString(3083);
            btnImageMode.Size = new System.Drawing.Size(101, 26);
            btnImageMode.TabIndex = 32;
            btnImageMode.Text = StringPool.DecodeString(3098);
            btnImageMode.UseVisualStyleBackColor = true;
            btnImageMode.Click += new System.EventHandler(this.btnImageMode_Click);

            btnVideoMode.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            btnVideoMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnVideoMode.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnVideoMode.Location = new System.Drawing.Point(93, 0);
            btnVideoMode.Name = StringPool.DecodeString(3125);
            btnVideoMode.Size = new System.Drawing.Size(75, 26);
            btnVideoMode.TabIndex = 33;
            btnVideoMode.Text = StringPool.DecodeString(3140);
            btnVideoMode.UseVisualStyleBackColor = true;
            btnVideoMode.Visible = false;
            btnVideoMode.Click += new System.EventHandler(this.btnVideoMode_Click);

            webBrowser.Location = new System.Drawing.Point(297, 73);
            webBrowser.Margin = new System.Windows.Forms.Padding(0);
            webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            webBrowser.Name = StringPool.DecodeString(3155);
            webBrowser.ScrollBarsEnabled = false;
            webBrowser.Size = new System.Drawing.Size(630, 400);
            webBrowser.TabIndex = 34;
            webBrowser.Visible = false;

            lblInstructions.AutoSize = true;
            lblInstructions.Location = new System.Drawing.Point(34, 114);
            lblInstructions.Name = StringPool.DecodeString(3178);
            lblInstructions.Size = new System.Drawing.Size(229, 26);
            lblInstructions.TabIndex = 35;
            lblInstructions.Text = StringPool.DecodeString(3191);

            btnItem1.BackColor = System.Drawing.SystemColors.Control;
            btnItem1.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            btnItem1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGray;
            btnItem1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            btnItem1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnItem1.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnItem1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            btnItem1.Location = new System.Drawing.Point(-4, 25);
            btnItem1.Name = StringPool.DecodeString(3327);
            btnItem1.Size = new System.Drawing.Size(279, 63);
            btnItem1.TabIndex = 40;
            btnItem1.Text = StringPool.DecodeString(3342);
            btnItem1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnItem1.UseVisualStyleBackColor = false;

            btnItem2.BackColor = System.Drawing.SystemColors.Control;
            btnItem2.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            btnItem2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGray;
            btnItem2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            btnItem2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnItem2.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnItem2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            btnItem2.Location = new System.Drawing.Point(-4, 87);
            btnItem2.Name = StringPool.DecodeString(3411);
            btnItem2.Size = new System.Drawing.Size(279, 63);
            btnItem2.TabIndex = 41;
            btnItem2.Text = StringPool.DecodeString(3426);
            btnItem2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnItem2.UseVisualStyleBackColor = false;

            btnItem3.BackColor = System.Drawing.SystemColors.Control;
            btnItem3.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            btnItem3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGray;
            btnItem3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            btnItem3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnItem3.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnItem3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            btnItem3.Location = new System.Drawing.Point(-4, 149);
            btnItem3.Name = StringPool.DecodeString(3455);
            btnItem3.Size = new System.Drawing.Size(279, 63);
            btnItem3.TabIndex = 43;
            btnItem3.Text = StringPool.DecodeString(3426);
            btnItem3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnItem3.UseVisualStyleBackColor = false;

            btnItem4.BackColor = System.Drawing.SystemColors.Control;
            btnItem4.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            btnItem4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGray;
            btnItem4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            btnItem4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnItem4.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnItem4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            btnItem4.Location = new System.Drawing.Point(-4, 211);
            btnItem4.Name = StringPool.DecodeString(3470);
            btnItem4.Size = new System.Drawing.Size(279, 63);
            btnItem4.TabIndex = 42;
            btnItem4.Text = StringPool.DecodeString(3426);
            btnItem4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnItem4.UseVisualStyleBackColor = false;

            btnItem5.BackColor = System.Drawing.SystemColors.Control;
            btnItem5.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            btnItem5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGray;
            btnItem5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            btnItem5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnItem5.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnItem5.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            btnItem5.Location = new System.Drawing.Point(-4, 273);
            btnItem5.Name = StringPool.DecodeString(3485);
            btnItem5.Size = new System.Drawing.Size(279, 63);
            btnItem5.TabIndex = 46;
            btnItem5.Text = StringPool.DecodeString(3426);
            btnItem5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnItem5.UseVisualStyleBackColor = false;

            btnItem6.BackColor = System.Drawing.SystemColors.Control;
            btnItem6.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            btnItem6.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGray;
            btnItem6.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            btnItem6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnItem6.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnItem6.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            btnItem6.Location = new System.Drawing.Point(-4, 335);
            btnItem6.Name = StringPool.DecodeString(3500);
            btnItem6.Size = new System.Drawing.Size(279, 63);
            btnItem6.TabIndex = 45;
            btnItem6.Text = StringPool.DecodeString(3426);
            btnItem6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnItem6.UseVisualStyleBackColor = false;

            btnItem7.BackColor = System.Drawing.SystemColors.Control;
            btnItem7.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            btnItem7.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGray;
            btnItem7.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            btnItem7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnItem7.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnItem7.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            btnItem7.Location = new System.Drawing.Point(-4, 397);
            btnItem7.Name = StringPool.DecodeString(3515);
            btnItem7.Size = new System.Drawing.Size(279, 63);
            btnItem7.TabIndex = 44;
            btnItem7.Text = StringPool.DecodeString(3426);
            btnItem7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnItem7.UseVisualStyleBackColor = false;

            btnItem8.BackColor = System.Drawing.SystemColors.Control;
            btnItem8.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            btnItem8.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGray;
            btnItem8.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            btnItem8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnItem8.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnItem8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            btnItem8.Location = new System.Drawing.Point(-4, 459);
            btnItem8.Name = StringPool.DecodeString(3530);
            btnItem8.Size = new System.Drawing.Size(279, 63);
            btnItem8.TabIndex = 47;
            btnItem8.Text = StringPool.DecodeString(3426);
            btnItem8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnItem8.UseVisualStyleBackColor = false;

            btnItem9.BackColor = System.Drawing.SystemColors.Control;
            btnItem9.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            btnItem9.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGray;
            btnItem9.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            btnItem9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnItem9.Font = new System.Drawing.Font(StringPool.DecodeString(2458), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnItem9.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            btnItem9.Location = new System.Drawing.Point(-4, 521);
            btnItem9.Name = StringPool.DecodeString(3547);
            btnItem9.Size = new System.Drawing.Size(279, 63);
            btnItem9.TabIndex = 48;
            btnItem9.Text = StringPool.DecodeString(3426);
            btnItem9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnItem9.UseVisualStyleBackColor = false;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(949, 583);
            this.Controls.Add(btnItem9);
            this.Controls.Add(btnItem8);
            this.Controls.Add(btnItem5);
            this.Controls.Add(btnItem6);
            this.Controls.Add(btnItem7);
            this.Controls.Add(chkOption);
            this.Controls.Add(btnItem3);
            this.Controls.Add(btnItem4);
            this.Controls.Add(btnItem2);
            this.Controls.Add(btnItem1);
            this.Controls.Add(lblInstructions);
            this.Controls.Add(picDisplay);
            this.Controls.Add(btnVideoMode);
            this.Controls.Add(btnImageMode);
            this.Controls.Add(chkHeader);
            this.Controls.Add(lblDescription);
            this.Controls.Add(linkLabel10);
            this.Controls.Add(picArrow10);
            this.Controls.Add(linkLabel9);
            this.Controls.Add(picArrow9);
            this.Controls.Add(linkLabel8);
            this.Controls.Add(picArrow8);
            this.Controls.Add(linkLabel7);
            this.Controls.Add(picArrow7);
            this.Controls.Add(linkLabel6);
            this.Controls.Add(picArrow6);
            this.Controls.Add(linkLabel5);
            this.Controls.Add(picArrow5);
            this.Controls.Add(linkLabel4);
            this.Controls.Add(picArrow4);
            this.Controls.Add(linkLabel3);
            this.Controls.Add(picArrow3);
            this.Controls.Add(linkLabel2);
            this.Controls.Add(picArrow2);
            this.Controls.Add(linkLabel1);
            this.Controls.Add(lblTitle);
            this.Controls.Add(picTopBar);
            this.Controls.Add(picArrow1);
            this.Controls.Add(picContentArea);
            this.Controls.Add(picBackground);
            this.Controls.Add(webBrowser);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(955, 611);
            this.MinimizeBox = false;
            this.Name = StringPool.DecodeString(3585);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = StringPool.DecodeString(3596);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);

            ((System.ComponentModel.ISupportInitialize)(picTopBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picContentArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picArrow9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picDisplay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
