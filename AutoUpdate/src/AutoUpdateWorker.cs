/*
 * Does the network work behind the update manager on a BackgroundWorker thread. OnDoWork looks at
 * State and either fetches and parses the remote AutoUpdate.xml to choose an update, or downloads
 * the chosen update's zip. Both jobs put an UpdateErrorCode in e.Result and leave their findings
 * in UpdateDetails, Updates or the file at DownloadedFilePath, which the caller reads in its
 * completion handler. The caller must set State, and for a download UpdateDetails, before starting
 * the worker. Settings must already hold the application name, current version, licence level and
 * update URL.
 */
using System;
using System.IO; 
using System.Net; 
using System.Xml; 
using System.Windows.Forms; 
using System.Collections.Generic; 
using System.Xml.Serialization;
using System.ComponentModel;

namespace AutoUpdate
{
    public class AutoUpdateWorker : BackgroundWorker
    {
        public enum TaskState
        {
            CheckingVersion = 0,
            DownloadingUpdate = 1
        }

        /// <summary>
        /// Set before RunWorkerAsync; OnDoWork reads it on the worker thread.
        /// </summary>
        public TaskState State { get; set; }
        public List<UpdateDesc> Updates = new List<UpdateDesc>();
        /// <summary>
        /// Output of a check, holding the update to offer or null, and input to a download.
        /// </summary>
        public UpdateDesc UpdateDetails { get; set; }

        /// <summary>
        /// Location of the verified update zip in the user's local application data, one per
        /// application name; the download's temp file and the manager's installer folder sit beside
        /// it.
        /// </summary>
        public String DownloadedFilePath 
        {
            get
            {
                return string.Format("{0}\\Bellevex\\{1}\\update.zip", 
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    Settings.ApplicationName);
            }

        }

        /// <summary>
        /// base.OnDoWork runs first so any DoWork handlers attached from outside still run before
        /// the built-in job.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);

            switch (State)
            {
                case TaskState.CheckingVersion:
                    e.Result = CheckForUpdates();
                    break;

                case TaskState.DownloadingUpdate:
                    e.Result = DownloadUpdate();
                    break;
            }
        }

        /// <summary>
        /// Picks the newest update the licence allows by walking the sorted list. Take current
        /// version 1.0, licence 2 and sorted entries (licence 1, 1.1), (2, 1.2), (3, 2.0): 1.1 and
        /// then 1.2 are kept in turn, then the licence 3 entry is not entitled, and since 1.2 was
        /// already found the result is Success with 1.2. With licence 1, the same walk returns
        /// Success with 1.1. If no entitled entry comes before the first unentitled one, the last
        /// list entry is returned with SuccessNoLicence.
        /// </summary>
        private UpdateErrorCode CheckForUpdates()
        {
            // An update found by an earlier check must not count as found by this one.
            this.UpdateDetails = null;

            // Path.Combine adds a separator only when UpdateUrl does not already end with one, as
            // the default URL does.
            String checkUrl = Path.Combine(Settings.UpdateUrl, "AutoUpdate.xml");

            String fileData = ReadRemoteFile(checkUrl);

            // ReadRemoteFile returns an empty string on any failure, so network errors and an
            // empty file are both reported as ConnectionError.
            if (String.IsNullOrEmpty(fileData) == true)
                return UpdateErrorCode.ConnectionError;

            try
            {
                XmlReader reader = XmlReader.Create(new StringReader(fileData));
                XmlSerializer serializer = new XmlSerializer(typeof(UpdateDocument));
                UpdateDocument doc = (UpdateDocument)serializer.Deserialize(reader);

                // Only the first application entry whose name matches is used; entries for other
                // applications are skipped.
                foreach (UpdateApplication app in doc.Applications)
                {
                    if (app.ApplicationName == Settings.ApplicationName)
                    {
                        // Replaces the list object with the parsed one, so the manager's Updates
                        // property reflects this check.
                        this.Updates = app.Updates;

                        if (this.Updates.Count > 0)
                        {
                            // Sorts with UpdateDesc.CompareTo, by licence level first and then by
                            // version, so entries that need a higher licence come after all
                            // lower-licence ones; this is why the walk can stop at the first
                            // unentitled entry.
                            this.Updates.Sort();

                            foreach (UpdateDesc update in this.Updates)
                            {
                                // Ignore any updates that are behind the current
                                // version (in case list of updates isn't sorted)
                                if (update.UpdateVersion <= Settings.CurrentVersion)
                                    continue;

                                // We don't have entitlement for this update
                                if (update.LicenceVersion > Settings.LicenceVersion)
                                {
                                    // We have already found an update we're entitled to, stop searching
                                    if (UpdateDetails != null)
                                        return UpdateErrorCode.Success;

                                    // There's a later update but we can't use it due to licence level
                                    this.UpdateDetails = this.Updates[this.Updates.Count - 1];
                                    return UpdateErrorCode.SuccessNoLicence;
                                }

                                // Forced update overrides any we've found before
                                if (update.ForcedUpdate)
                                {
                                    this.UpdateDetails = update;
                                    return UpdateErrorCode.Success;
                                }

                                this.UpdateDetails = update;
                            }

                            // Reached when no remaining entry was unentitled or forced;
                            // UpdateDetails then holds the last one in sort order.
                            if ((UpdateDetails != null) && (UpdateDetails.UpdateVersion != Settings.CurrentVersion))
                                return UpdateErrorCode.Success;
                        }
                        // We have no updates at all
                        this.UpdateDetails = null;
                        return UpdateErrorCode.SuccessNoUpdates;
                    }
                }

                // Our application is not in the file
                this.UpdateDetails = null;
                return UpdateErrorCode.SuccessNoUpdates;
            }
            catch (XmlException)
            {
                return UpdateErrorCode.DataCorrupt;
            }
            catch
            {
                return UpdateErrorCode.Unknown;
            }
        }

        /// <summary>
        /// Streams the zip named by UpdateDetails.FileName, from the application's folder under
        /// UpdateUrl, into a .tmp file beside DownloadedFilePath. The real file is replaced only
        /// when the byte count matches Content-Length and the CRC matches. A failed check deletes
        /// the temp file and returns DataCorrupt, which leaves any earlier verified download in
        /// place.
        /// </summary>
        private UpdateErrorCode DownloadUpdate()
        {
            try
            {
                // Progress reporting is switched on only for this job, so checks never raise
                // ProgressChanged; the finally block switches it off again whatever the outcome.
                this.WorkerReportsProgress = true;

                String filePath = Path.Combine(Settings.UpdateUrl, String.Format("{0}/{1}", Settings.ApplicationName, UpdateDetails.FileName));

                // Try to download the update file
                WebRequest req = WebRequest.Create(new Uri(filePath));
                WebResponse response = req.GetResponse();
                Stream input = response.GetResponseStream();

                byte[] buffer = new byte[4096];

                // Progress is measured against the server's Content-Length; for example, 8192 of
                // 16384 bytes reports 50.
                int totalBytes = (int)response.ContentLength;
                int bytesRead = 0;
                int bytesTotal = 0;

                // Writing to update.tmp first means a partial or corrupt download never replaces a
                // verified update.zip.
                String tempPath = Path.ChangeExtension(DownloadedFilePath, "tmp");
                String path = Path.GetDirectoryName(tempPath);

                if (Directory.Exists(path) == false)
                    Directory.CreateDirectory(path);

                using (FileStream fs = File.Open(tempPath, FileMode.Create))
                {
                    while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        fs.Write(buffer, 0, bytesRead);

                        bytesTotal += bytesRead;

                        ReportProgress((int)((float)bytesTotal / totalBytes * 100.0f));
                    }

                    fs.Close();
                }
                input.Close();

                this.WorkerReportsProgress = false;

                bool valid = false;

                // Check we downloaded the whole file first
                if (bytesTotal == totalBytes)
                    valid = CheckCrc(tempPath);

                // If the CRC is valid, delete old update and replace with new one
                if (valid)
                {
                    if (File.Exists(DownloadedFilePath) == true)
                        File.Delete(DownloadedFilePath);

                    File.Move(tempPath, DownloadedFilePath);
                    return UpdateErrorCode.Success;
                }

                // Otherwise delete temp file
                File.Delete(tempPath);
                return UpdateErrorCode.DataCorrupt;
            }
            catch (WebException)
            {
                return UpdateErrorCode.ConnectionError;
            }
            catch (System.Exception)
            {
                return UpdateErrorCode.Unknown;
            }
            finally
            {
                this.WorkerReportsProgress = false;
            }
        }


        /// <summary>
        /// Feeds the first CrcSize bytes of the file to the Crc32 object in 4096-byte blocks and
        /// compares its CrcValue with the descriptor's Crc32, so CrcSize may cover less than the
        /// whole file. For example, CrcSize 10000 hashes two full blocks up to position 8192, then
        /// the remaining 1808 bytes as the final block.
        /// </summary>
        private bool CheckCrc(string fileName)
        {
            Crc32 crc = new Crc32();

            byte[] buffer = new byte[4096];

            using (FileStream fs = File.OpenRead(fileName))
            {
                while ((fs.Position + buffer.Length) < UpdateDetails.CrcSize)
                {
                    fs.Read(buffer, 0, buffer.Length);
                    crc.TransformBlock(buffer, 0, buffer.Length, buffer, 0);
                }

                int left = UpdateDetails.CrcSize - (int)fs.Position;

                fs.Read(buffer, 0, left);
                crc.TransformFinalBlock(buffer, 0, left);
            }

            return (crc.CrcValue == UpdateDetails.Crc32);
        }

        /// <summary>
        /// Returns the whole response body as a string, or an empty string if creating, sending or
        /// reading the request throws; the caller treats an empty result as a connection error.
        /// </summary>
        private String ReadRemoteFile(String httpPath)
        {
            try
            {
                // Open the stream using a StreamReader for easy access.
                WebRequest request = WebRequest.Create(new Uri(httpPath));
                WebResponse response = request.GetResponse();
                Stream stream = response.GetResponseStream();

                // Read the content.
                // Closing the reader closes the response, which frees its connection for the next request.
                using (StreamReader reader = new StreamReader(stream))
                    return reader.ReadToEnd();
            }
            catch
            {
                return String.Empty;
            }
        }

    }
}
