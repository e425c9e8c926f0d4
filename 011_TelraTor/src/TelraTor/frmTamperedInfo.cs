/*
 * Shows a license-tampered notice and lets the user act on the renewal code in txtUserCode. The
 * purchase button opens the purchase page in the browser with that code in the address. The save
 * button writes a text file of instructions and the code to the desktop. Both handlers catch any
 * exception and log it through the main session.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace TelraTor
{
    public sealed partial class frmTamperedInfo : System.Windows.Forms.Form
    {

        public frmTamperedInfo()
        {
            InitializeComponent();
        }

        private void btnPurchaseProduct_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The code becomes the last path segment, e.g. code ABC12 gives
                // /Home/Purchase/ABC12.
                string url = "/Home/Purchase/" + txtUserCode.Text;
                System.Diagnostics.Process.Start("http://www.studio-vendor.example" + url);

            }
            catch (System.Exception ex)
            {               
                // A failure to launch the browser is only logged, and the user sees no message.
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void btnSaveToDesktop_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // File.CreateText overwrites any existing file of this name, so each save replaces
                // the last one. The using block flushes and closes the file.
                using (StreamWriter sWriter = File.CreateText(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + @"\ActionPowerStudio-RenewalCode.txt"))
                {
                    sWriter.WriteLine("----------------------------------------------------------");
                    sWriter.WriteLine("    STUDIO SUITE - RENEWAL INFORMATION ");
                    sWriter.WriteLine("----------------------------------------------------------");
                    sWriter.WriteLine("");
                    sWriter.WriteLine("    VISIT OUR WEBSITE AND PURCHASE YOUR PRODUCT ");
                    sWriter.WriteLine("    Web Address: www.studio-vendor.example"); ;
                    sWriter.WriteLine("    Follow the instructions on the purchase page ");
                    sWriter.WriteLine("");
                    sWriter.WriteLine("    AFTER PURCHASE ");
                    sWriter.WriteLine("    YOU WILL RECEIVE YOUR ACTIVATION KEY ");
                    sWriter.WriteLine("");
                    sWriter.WriteLine("----------------------------------------------------------");
                    sWriter.WriteLine("");
                    sWriter.WriteLine("    COPY THIS CODE ON THE CUSTOMER INFORMATION PAGE ");
                    sWriter.WriteLine("    RENEWAL CODE: " + txtUserCode.Text);


                }
            }
            catch (System.Exception ex)
            {
                // The user sees only a short notice, while the full exception text goes to the
                // session log.
                var result = MessageBox.Show("Unable to save file ");              
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }

        }
    }
}
