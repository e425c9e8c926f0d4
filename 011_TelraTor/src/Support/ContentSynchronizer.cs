using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Amazon;
using Amazon.S3;
using Amazon.S3.Model;
using System.Collections.Generic;

namespace Support
{
    sealed class ContentSynchronizer
    {
        static private Amazon.S3.IAmazonS3 s3Client;
        #region Variables

        private List<string> backgroundFiles = new List<string>();
        private List<string> frameFiles = new List<string>();
        private List<string> frameCategoryFiles = new List<string>();
        private List<string> frameCategoryInfoFiles = new List<string>();
        #endregion

        #region Constructor
        public ContentSynchronizer()
        {
        }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Rebuilds the lists of images already on disk under CommonApplicationData\Podium\BGImage.
        /// Each entry is a path relative to the Podium folder, such as
        /// "\BGImage\frameImages\a\b\x.png". A list is cleared only when its folder exists, so a
        /// missing folder leaves its old entries in place. One exception stops all the folders that
        /// come after it.
        /// </summary>
        private void LoadLocalFiles()
        {
            try
            {
                string folderPath = string.Empty;

                //background folder traversal
                folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Podium\BGImage\backgroundImages\";

                if (Directory.Exists(folderPath))
                {
                    backgroundFiles.Clear();

                    var directoryInfo = new DirectoryInfo(folderPath);

                    // Background, frame and custom category images sit exactly two folder levels
                    // deep. PNG files at other depths are not listed.
                    foreach (DirectoryInfo d in directoryInfo.GetDirectories())
                    {
                        foreach (DirectoryInfo dChild in d.GetDirectories())
                        {
                            string[] files = Directory.GetFiles(folderPath + @"\" + d + @"\" + dChild, "*.png");

                            foreach (string f in files)
                            {
                                // Keeps only the file name from the full path returned by
                                // GetFiles, then rebuilds the path relative to the Podium folder.
                                backgroundFiles.Add(@"\BGImage\backgroundImages\" + d + @"\" + dChild + @"\" + f.Remove(0, f.LastIndexOf(@"\") + 1).ToString());
                            }
                        }
                    }
                }

                //frame folder traversal
                folderPath = string.Empty;
                folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Podium\BGImage\frameImages\";

                {
                    if (Directory.Exists(folderPath))
                    {
                        frameFiles.Clear();

                        var directoryInfo = new DirectoryInfo(folderPath);

                        foreach (DirectoryInfo d in directoryInfo.GetDirectories())
                        {
                            foreach (DirectoryInfo dChild in d.GetDirectories())
                            {
                                string[] files = Directory.GetFiles(folderPath + @"\" + d + @"\" + dChild, "*.png");

                                foreach (string f in files)
                                {
                                    frameFiles.Add(@"\BGImage\frameImages\" + d + @"\" + dChild + @"\" + f.Remove(0, f.LastIndexOf(@"\") + 1).ToString());

                                }
                            }
                        }
                    }

                    //frame category folder traversal

                    folderPath = string.Empty;
                    folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Podium\BGImage\frameCustomCategoryImages\";

                    {
                        if (Directory.Exists(folderPath))
                        {
                            frameCategoryFiles.Clear();
                            var directoryInfo = new DirectoryInfo(folderPath);

                            foreach (DirectoryInfo d in directoryInfo.GetDirectories())
                            {
                                foreach (DirectoryInfo dChild in d.GetDirectories())
                                {
                                    string[] files = Directory.GetFiles(folderPath + @"\" + d + @"\" + dChild, "*.png");
                                    foreach (string f in files)
                                    {
                                        frameCategoryFiles.Add(@"\BGImage\frameCustomCategoryImages\" + d + @"\" + dChild + @"\" + f.Remove(0, f.LastIndexOf(@"\") + 1).ToString());
                                    }

                                }

                            }


                        }




                        //frame category Info folder traversal

                        folderPath = string.Empty;
                        folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Podium\BGImage\frameCategoryInfo\";
                        folderPath += @"frameCategoryInfoImages\";

                        {
                            if (Directory.Exists(folderPath))
                            {
                                frameCategoryInfoFiles.Clear();
                                var directoryInfo = new DirectoryInfo(folderPath);

                                // Category info images sit one folder level deep, unlike the other
                                // image sets.
                                foreach (DirectoryInfo d in directoryInfo.GetDirectories())
                                {

                                    string[] files = Directory.GetFiles(folderPath + @"\" + d, "*.png");

                                    foreach (string f in files)
                                    {
                                        frameCategoryInfoFiles.Add(@"\BGImage\frameCategoryInfo\frameCategoryInfoImages\" + d + @"\" + f.Remove(0, f.LastIndexOf(@"\") + 1).ToString());

                                    }
                                }
                            }
                        }





                    }
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }


        }





        /// <summary>
        /// Treats a successful DNS lookup of a public host (the S3ServiceUrl endpoint's host when
        /// that setting is given) as being online. Any exception,
        /// including a timeout, counts as offline.
        /// </summary>
        private  static  bool IsInternetAvailable()
        {
            try
            {
                IPHostEntry hostEntry = Dns.GetHostByName(S3ClientLauncher.LookupHost("google.com"));
                return true;

            }
            catch (Exception)
            {
                
                return false;
                

            }


        }


        private void DownloadFile(string Key, string localpath)
        {
            try
            {

                GetObjectResponse response;

                try
                {


                    GetObjectRequest request = new GetObjectRequest()
                          { Key = Key,
                          BucketName = "YOUR_BUCKET_NAME" };

                    response = s3Client.GetObject(request);


                }

                catch (Exception ex)
                {

                    // The service's error text is matched exactly. Any other wording falls through
                    // to the generic message, which shows ex.Message.
                    if (ex.Message == "The provided key does not correspond to a plain S3 object, it may be an S3 bucket")
                    {

                        DialogResult dialogresult = DevComponents.DotNetBar.MessageBoxEx.Show("Ambiguous resource specified: Cannot get a S3 object because the provided key does not correspond to a plain S3 object, it may be an S3 bucket.", "Podium", MessageBoxButtons.OK, MessageBoxIcon.Information);


                    }
                    else
                    {
                        DialogResult dialogresult = DevComponents.DotNetBar.MessageBoxEx.Show(ex.Message.ToString(), "Podium", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }


                    // Returns without creating a local file, so nothing half-written is left
                    // behind for a failed request.
                    return;
                }

                // The whole object length sets the buffer size, so the buffer holds one read's
                // worth of data at most. The cast to int limits this to objects under 2 GB.
                int readSize = (int)response.ContentLength;
                int currentReadCount = 0;

                byte[] buffer = new byte[readSize];

                // FileMode.Create overwrites any existing file at this path.
                using (FileStream localfile = new FileStream(localpath,
                        FileMode.Create))
                {

                    using (Stream stream = response.ResponseStream)
                    {
                        do
                        {
                            // Read may return fewer bytes than the buffer holds. The loop writes
                            // exactly what each read returns and ends when a read returns 0, which
                            // means end of stream.
                            currentReadCount = stream.Read(buffer, 0, buffer.Length);
                            localfile.Write(buffer, 0, currentReadCount);

                        } while (currentReadCount > 0);
                    }
                    response.Dispose();
                    localfile.Close();
                }

            }
            catch (Exception ex)
            {
                if (ex.Message == "The provided key does not correspond to a plain S3 object, it may be an S3 bucket")
                {

                    DialogResult dialogresult = DevComponents.DotNetBar.MessageBoxEx.Show("Ambiguous resource specified: Cannot get a S3 object because the provided key does not correspond to a plain S3 object, it may be an S3 bucket.", "Podium", MessageBoxButtons.OK, MessageBoxIcon.Information);


                }
                else
                {
                    DialogResult dialogresult = DevComponents.DotNetBar.MessageBoxEx.Show(ex.Message.ToString(), "Podium", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }

            }

        }
        /// <summary>
        /// Downloads each "IMS" object under the given prefix that is not already in FolderNames.
        /// Exceptions from listing are swallowed, so a failed listing leaves the other prefixes to
        /// run.
        /// </summary>
        private void GetAllFilesinS3Bucket(string AWSBucketFolder, List<string> FolderNames)
        {

            try
            {
                var request = new ListObjectsRequest();
                request.BucketName = "YOUR_BUCKET_NAME";

                request.Prefix = AWSBucketFolder; ListObjectsRequest requestWithPrefix = request;
                // The prefix is set on the same request object that is passed here, so the listing
                // covers only keys under AWSBucketFolder. A single ListObjects call returns one
                // page, so keys beyond that page are not seen.
                ListObjectsResponse response = s3Client.ListObjects(request);
                {
                    foreach (S3Object obj in response.S3Objects)
                    {
                        string key = obj.Key.ToString().Trim();



                        // Skips keys that end in '/', which are folder placeholders with no file
                        // name. Without this check, the Substring below would read past the end of
                        // the key.
                        if (key.Length > (key.LastIndexOf("/") + 1))
                        {





                            // Only keys whose file name starts with "IMS" are downloaded.
                            // Substring needs at least three characters after the last '/', so a
                            // shorter name throws, and the outer catch then stops the whole
                            // listing with no message.
                            if (key.Substring(key.LastIndexOf("/") + 1, 3) == "IMS")
                            {

                                // This check compares the raw S3 key with the local list entries,
                                // which begin with "\BGImage\" and use backslashes. A key matches
                                // only if it has the same form after the "/" to "\" mapping used
                                // when the local path is built.
                                if (!FolderNames.Contains(key))
                                {
                                    // Drops the last '/' and the file name to get the key's
                                    // folder. For example, "backgroundImages/a/b/IMS1.png" becomes
                                    // "backgroundImages/a/b".
                                    string newdirname = key.Remove(key.LastIndexOf("/"), key.Length - key.LastIndexOf("/"));
                                    string filewithlocalpath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Podium" + key.Replace("/", @"\");
                                    //create directory  first
                                    string newdirfullname = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Podium" + newdirname.Replace("/", @"\");

                                    // The folder must exist before the FileStream in DownloadFile
                                    // can create the file.
                                    if (!Directory.Exists(newdirfullname))
                                    {
                                        DirectoryInfo di = Directory.CreateDirectory(newdirfullname);
                                    }
                                    // Connectivity is checked again for each file. If the check
                                    // fails, a message box appears for every pending file.
                                    if (IsInternetAvailable() == true)
                                    {

                                        DownloadFile(key, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Podium" + key.Replace("/", @"\"));
                                    }
                                    else
                                    {
                                        DevComponents.DotNetBar.MessageBoxEx.Show("Please Check your Internet Connection before install", "Podium", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                            }
                        }

                    }

                }
            }

            catch (Exception)
            {
            }

        }


        /// <summary>
        /// Lists local files first, so the downloads below can skip images that are already
        /// present. The S3 client is recreated on every call and stored in the static field that
        /// DownloadFile and the listing use. Without a connection, only the local lists are
        /// refreshed.
        /// </summary>
        public void Synchronize()
        {
            try
            {
                LoadLocalFiles();

                string AWSAccessKey = "YOUR_AWS_ACCESS_KEY";
                string AWSSecretKey = "YOUR_AWS_SECRET_KEY";
                s3Client = S3ClientLauncher.NewClient(AWSAccessKey, AWSSecretKey);

                if (IsInternetAvailable() == true)
                {
                    // The local lists are not updated after a download, so a second pass in the
                    // same call would fetch the same files again.
                    GetAllFilesinS3Bucket("backgroundImages", backgroundFiles);
                    GetAllFilesinS3Bucket("frameImages", frameFiles);
                    GetAllFilesinS3Bucket("frameCustomCategoryImages", frameCategoryFiles);
                    GetAllFilesinS3Bucket(@"frameCategoryInfo/frameCategoryInfoImages", frameCategoryInfoFiles);

                }





            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }


        }

        #endregion
    }
}
