using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WelcomeScreen;
using Xunit;

namespace WelcomeScreen.Tests
{
    public class Form1Tests
    {
        private static T Field<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Handler(Form1 form, string name)
        {
            typeof(Form1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Runs the action and answers the message boxes it shows, giving back their texts.</summary>
        private static List<string> Messages(Action action)
        {
            var messages = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList())
                {
                    var text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    messages.Add(text == null ? box.Text : (string)text.GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                action();
                Application.DoEvents();
            }
            finally
            {
                timer.Dispose();
            }
            return messages;
        }

        /// <summary>Creates the window as Program.Main does and shows it, answering the messages its Load shows.</summary>
        private static Form1 Open()
        {
            var form = new Form1();
            Messages(form.Show);
            return form;
        }

        [Fact]
        public void Window_OpensWithItsLayoutInImageMode()
        {
            using (var form = new Form1())
            {
                List<string> messages = Messages(form.Show);

                Assert.NotEmpty(messages);
                Assert.Equal(new Size(16, 16), form.Icon.Size);
                Assert.Equal(new Size(24, 24), Field<PictureBox>(form, "picArrow1").Image.Size);
                Assert.Equal(41, form.Controls.Count);
                Assert.True(Field<bool>(form, "imageMode"));
                Assert.True(Field<PictureBox>(form, "picDisplay").Visible);
                Assert.False(Field<WebBrowser>(form, "webBrowser").Visible);
                Assert.False(Field<Button>(form, "btnVideoMode").Visible);
                Assert.Equal(SystemColors.ActiveBorder, Field<Button>(form, "btnImageMode").BackColor);
            }
        }

        [Fact]
        public void ModeButtons_SwitchBetweenVideoAndImageMode()
        {
            using (Form1 form = Open())
            {
                List<string> video = Messages(() => Handler(form, "btnVideoMode_Click"));

                Assert.False(Field<bool>(form, "imageMode"));
                Assert.False(Field<PictureBox>(form, "picDisplay").Visible);
                Assert.True(Field<WebBrowser>(form, "webBrowser").Visible);
                Assert.Equal(SystemColors.ActiveBorder, Field<Button>(form, "btnVideoMode").BackColor);
                Assert.Equal(SystemColors.Control, Field<Button>(form, "btnImageMode").BackColor);
                // The item resource sets are opened under hidden names: the placeholder and the labels are not found.
                Assert.Equal(2, video.Count);
                Assert.Equal("DefaultImage could not be loaded.", video[0]);
                Assert.Contains("resources", video[1]);

                List<string> image = Messages(() => Handler(form, "btnImageMode_Click"));

                Assert.NotEmpty(image);
                Assert.True(Field<bool>(form, "imageMode"));
                Assert.False(Field<WebBrowser>(form, "webBrowser").Visible);
                Assert.Equal(SystemColors.ActiveBorder, Field<Button>(form, "btnImageMode").BackColor);
                Assert.Equal(SystemColors.Control, Field<Button>(form, "btnVideoMode").BackColor);
            }
        }

        [Fact]
        public void ItemButton_InImageMode_ShowsTheMessageOfTheUnnamedButton()
        {
            using (Form1 form = Open())
            {
                List<string> messages = Messages(Field<Button>(form, "btnItem1").PerformClick);

                // The button names are hidden strings, so the index read from the name is missing.
                Assert.Single(messages);
                Assert.StartsWith("startIndex cannot be larger than length of string.", messages[0]);
                Assert.Null(Field<PictureBox>(form, "picDisplay").Image);
                Assert.Equal(string.Empty, Field<Label>(form, "lblDescription").Text);
            }
        }

        [Fact]
        public void ItemButton_InVideoMode_ChecksTheConnectionThenShowsTheMessageOfTheUnnamedButton()
        {
            using (Form1 form = Open())
            {
                Messages(() => Handler(form, "btnVideoMode_Click"));
                File.Delete("dummy.html");

                List<string> messages = Messages(Field<Button>(form, "btnItem9").PerformClick);

                Assert.Single(messages);
                Assert.StartsWith("startIndex cannot be larger than length of string.", messages[0]);
                Assert.True(Field<WebBrowser>(form, "webBrowser").Visible);
                Assert.False(File.Exists("dummy.html"));
            }
        }

        [Fact]
        public void Closing_DeletesThePageWrittenForTheBrowser()
        {
            string page = Path.Combine(Directory.GetParent(Application.ExecutablePath).FullName, "dummy.html");
            File.WriteAllText(page, "<html></html>");
            Form1 form = Open();

            form.Close();

            Assert.False(File.Exists(page));
        }
    }
}
