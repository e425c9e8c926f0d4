/*
 * Builds a storage client from two keys read out of the string resource table. If a host name,
 * also taken from that table, resolves through DNS, it opens a modal progress form for a source
 * and a target; otherwise it shows a message box. The client lives in a static field, so every
 * launcher instance shares it and each ShowProgressDialog call replaces it. NewClient and
 * LookupHost read the optional S3ServiceUrl app setting to point requests at another endpoint.
 * Failures are logged to the main session instead of being thrown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Support
{
    internal sealed class S3ClientLauncher
    {
        /// <summary>
        /// Shared by all instances. It is rebuilt on each ShowProgressDialog call and left
        /// unchanged if building the client throws.
        /// </summary>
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
        /// If reading a key or constructing the client throws, the error is logged and the previous
        /// static client stays in place, so the caller goes on to the reachability check.
        /// </summary>
        private void CreateS3Client()
        {
            try
            {
                S3ClientLauncher.s3AccessKey = StringResourceTable.ReadInternedString(144679);
                S3ClientLauncher.s3SecretKey = StringResourceTable.ReadInternedString(144720);
                S3ClientLauncher.s3Client = NewClient(S3ClientLauncher.s3AccessKey, S3ClientLauncher.s3SecretKey);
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
                // The client is built before the reachability check, so it is refreshed even when
                // the host lookup fails and only the message box appears.
                this.CreateS3Client();
                if (S3ClientLauncher.IsHostReachable())
                {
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
        /// A storage client for the endpoint the setting S3ServiceUrl names (appSettings, e.g.
        /// http://127.0.0.1:9000/, path-style requests); without the setting, the service's own hosts.
        /// </summary>
        internal static Amazon.S3.AmazonS3Client NewClient(string accessKey, string secretKey)
        {
            string url = System.Configuration.ConfigurationSettings.AppSettings["S3ServiceUrl"];
            if (string.IsNullOrEmpty(url))
                return new Amazon.S3.AmazonS3Client(accessKey, secretKey);
            return new Amazon.S3.AmazonS3Client(accessKey, secretKey, new Amazon.S3.AmazonS3Config { ServiceURL = url, ForcePathStyle = true });
        }

        /// <summary>
        /// The host an online check looks up: the S3ServiceUrl endpoint's host when the setting is
        /// given, else the host the caller names.
        /// </summary>
        internal static string LookupHost(string host)
        {
            string url = System.Configuration.ConfigurationSettings.AppSettings["S3ServiceUrl"];
            return string.IsNullOrEmpty(url) ? host : new Uri(url).Host;
        }

        /// <summary>
        /// Counts the host as reachable when its name resolves; any exception from the lookup, such
        /// as an unknown host, yields false. No connection to the host is opened.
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
