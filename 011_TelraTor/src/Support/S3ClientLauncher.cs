using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Support
{
    /// <summary>
    /// Builds the storage client from keys in the string table, then opens the upload progress
    /// dialog only if the host name resolves.
    /// </summary>
    internal sealed class S3ClientLauncher
    {
        private static Amazon.S3.IAmazonS3 s3Client;
        private BackgroundWorker backgroundWorker;
        private string accessKey;
        private string secretKey;
        private static string s3AccessKey = string.Empty;
        private static string s3SecretKey = string.Empty;

        public S3ClientLauncher()
        {
            this.accessKey = string.Empty;
            this.secretKey = string.Empty;
        }

        /// <summary>
        /// On failure the error is only logged, and s3Client keeps its previous value, which may be
        /// null.
        /// </summary>
        private void CreateS3Client()
        {
            try
            {
                S3ClientLauncher.s3AccessKey = StringResourceTable.ReadInternedString(144679);
                S3ClientLauncher.s3SecretKey = StringResourceTable.ReadInternedString(144720);
                S3ClientLauncher.s3Client = new Amazon.S3.AmazonS3Client(S3ClientLauncher.s3AccessKey, S3ClientLauncher.s3SecretKey);
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        public void ShowProgressDialog(
          string source,
          string target)
        {
            try
            {
                this.CreateS3Client();
                // The client is built even when the host cannot be reached.
                if (S3ClientLauncher.IsHostReachable())
                {
                    // Modal: the call blocks until the progress dialog closes.
                    new TelraTor.ProgressbarForm(source, target).ShowDialog();
                }
                else
                    DevComponents.DotNetBar.MessageBoxEx.Show(StringResourceTable.ReadInternedString(11429), StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// A successful DNS lookup counts as reachable. Any lookup exception yields false, and no
        /// connection is attempted.
        /// </summary>
        private static bool IsHostReachable()
        {
            try
            {
                System.Net.Dns.GetHostByName(StringResourceTable.ReadInternedString(61342));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
