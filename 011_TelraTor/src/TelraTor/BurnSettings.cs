/*
 * Settings form with a label, check box, combo box and one button. The button's handler scans a
 * settings XML file. For elements whose id is BackgroundImage or BackgroundImageVideo, it shows
 * the value, w and h attributes in message boxes. Any exception while reading, such as a missing
 * file or malformed XML, is shown in a message box instead of propagating. The handler reads
 * nothing back from the check box or combo box.
 */
namespace TelraTor
{
    public sealed class BurnSettings : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button button1;

        public BurnSettings()
        {
            InitializeComponent();
        }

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

        private void InitializeComponent()
        {
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(12, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(43, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "labelX1";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(61, 50);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(83, 17);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(61, 14);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(83, 21);
            this.comboBox1.TabIndex = 4;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(58, 108);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(294, 101);
            this.button1.TabIndex = 5;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // BurnSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 272);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.labelX1);
            this.Name = "BurnSettings";
            this.Text = "BurnSettingsForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Example: for id="BackgroundImage" value="a.jpg" w="640" h="480", the outer attribute
        /// loop stops on id, and the inner loop steps to value, w and h, showing "a.jpg", "w==640"
        /// and "h==480". Those must be the three attributes right after id, in any order.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                // A relative path, resolved against the process's current directory.
                System.Xml.XmlTextReader textReader = new System.Xml.XmlTextReader("Users/"+"/"+"Settings.xml");
                // With no resolver, references to external resources such as an external DTD are
                // not fetched.
                textReader.XmlResolver = null;
                textReader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                while (textReader.Read())
                {
                    if (textReader.HasAttributes)
                    {
                        while (textReader.MoveToNextAttribute())
                        {
                            if (textReader.Name == "id")
                            {
                                switch (textReader.Value)
                                {
                                    case "BackgroundImage":
                                        {
                                            // Each pass moves one attribute on; if fewer than
                                            // three follow id, MoveToNextAttribute returns false
                                            // and leaves the reader in place, so the same
                                            // attribute is tested again.
                                            for (int i = 0; i < 3; i++)
                                            {
                                                textReader.MoveToNextAttribute();
                                                if ((textReader.Name == "value"))
                                                {
                                                    System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(textReader.Value);
                                                }
                                                else if (textReader.Name == "w")
                                                {
                                                    System.Windows.Forms.DialogResult result2 = System.Windows.Forms.MessageBox.Show(textReader.Name + "==" + textReader.Value);
                                                }
                                                else if (textReader.Name == "h")
                                                {
                                                    System.Windows.Forms.DialogResult result3 = System.Windows.Forms.MessageBox.Show(textReader.Name + "==" + textReader.Value);
                                                }
                                            }

                                        }
                                        break;

                                }
                            }

                            // After a BackgroundImage match, the loop above has moved the reader
                            // past id, so this test sees the last attribute visited, and the outer
                            // loop resumes from there.
                            if (textReader.Name == "id")
                            {
                                switch (textReader.Value)
                                {
                                    case "BackgroundImageVideo":
                                        {
                                            for (int i = 0; i < 3; i++)
                                            {
                                                textReader.MoveToNextAttribute();
                                                if ((textReader.Name == "value"))
                                                {
                                                    System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(textReader.Value);
                                                }

                                                if (textReader.Name == "w")
                                                {
                                                    System.Windows.Forms.DialogResult result2 = System.Windows.Forms.MessageBox.Show(textReader.Name + "==" + textReader.Value);
                                                }

                                                if (textReader.Name == "h")
                                                {
                                                    System.Windows.Forms.DialogResult result3 = System.Windows.Forms.MessageBox.Show(textReader.Name + "==" + textReader.Value);
                                                }
                                            }
                                        }
                                        break;

                                }
                            }
                        }
                        // Returns from the attributes to the element node so the next Read
                        // continues from the element.
                        textReader.MoveToElement();
                    }
                }
                textReader.Close();


            }
            catch (System.Exception ex) { System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(ex.ToString()); }
        }
    }
}
