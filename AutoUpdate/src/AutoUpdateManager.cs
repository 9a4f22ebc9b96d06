/*
 * Drives a background update cycle for one application. Init stores the name and running version
 * in the shared static Settings and hooks the worker's completion and progress events.
 * CheckForUpdate or DownloadUpdate sets the worker's State and starts it, and the completion
 * handler turns the worker's result code into OnUpdateAvailable, OnNoUpdate or OnFileDownloaded
 * and saves check details. On a later start, CheckForLocalUpdateFile reports whether a downloaded
 * zip is waiting, and removes it once the running version has changed; InstallLocalUpdateFile
 * unpacks that zip into an installer folder beside it and launches its setup.exe. Init must run
 * first, because the settings file and the worker's file path are both built from the application
 * name it stores.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace AutoUpdate
{
    public class AutoUpdateManager
    {
        /// <summary>
        /// One worker serves both checking and downloading, and its State selects the job; both
        /// start paths test IsBusy, so only one job runs at a time.
        /// </summary>
        private AutoUpdateWorker m_updateTask = new AutoUpdateWorker();
        /// <summary>
        /// Keeps the force flag of the latest CheckForUpdate so the completion handler can still
        /// offer an update the user chose to ignore when the check was explicitly requested.
        /// </summary>
        private bool m_checkForced;

        /// <summary>
        /// The list read by the most recent check for this application, sorted by the worker; it
        /// stays empty until a check has parsed the remote file.
        /// </summary>
        public List<UpdateDesc> Updates
        {
            get
            {
                return m_updateTask.Updates;
            }
        }

        /// <summary>
        /// requiresNewLicence is true when the update found needs a higher licence level than the
        /// one passed to CheckForUpdate.
        /// </summary>
        public delegate void OnUpdateAvailableDelegate(UpdateDesc latestVersion, bool requiresNewLicence);
        public event OnUpdateAvailableDelegate OnUpdateAvailable;

        public delegate void OnNoUpdateAvailable(UpdateErrorCode code);
        public event OnNoUpdateAvailable OnNoUpdate;

        public delegate void OnFileDownloadedDelegate(UpdateErrorCode errorCode, string filePath);
        public event OnFileDownloadedDelegate OnFileDownloaded;

        public delegate void OnDownloadProgressDelegate(int percentage);
        public event OnDownloadProgressDelegate OnDownloadProgress;

        /// <summary>
        /// Returns false and changes nothing for a null or empty name; otherwise it hooks the
        /// handlers, loads the settings and returns true.
        /// </summary>
        public bool Init(string applicationName, VersionNumber currentVersion)
        {
            if (String.IsNullOrEmpty(applicationName) == true)
                return false;

            m_updateTask.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_updateTask_RunWorkerCompleted);
            m_updateTask.ProgressChanged += new ProgressChangedEventHandler(m_updateTask_ProgressChanged);

            Settings.ApplicationName = applicationName;
            Settings.CurrentVersion = currentVersion;

            Settings.LoadSettings();

            // A zero version means the settings file had no LastInstalledVersion or could not be
            // loaded, so the running version is recorded as installed; this stops
            // CheckForLocalUpdateFile from treating a first run as an upgrade.
            if (Settings.LastInstalledVersion.ToString() == "0.0.0.0")
            {
                Settings.LastInstalledVersion = currentVersion;
                Settings.SaveSettings();
            }

            return true;
        }

        /// <summary>
        /// Only the download job turns on progress reporting, so this fires only while a zip is
        /// being fetched and passes on a 0 to 100 percentage.
        /// </summary>
        void m_updateTask_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (OnDownloadProgress != null)
                OnDownloadProgress(e.ProgressPercentage);
        }

        /// <summary>
        /// Runs when either job finishes; e.Result holds the UpdateErrorCode the worker produced,
        /// and task.State tells which job produced it.
        /// </summary>
        void m_updateTask_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            AutoUpdateWorker task = (AutoUpdateWorker)sender;

            if (task.State == AutoUpdateWorker.TaskState.CheckingVersion)
            {
                UpdateErrorCode code = (UpdateErrorCode)e.Result;

                // Set for every answer the server gave. A connection error or other failure leaves
                // LastCheckTime unchanged, so the next unforced CheckForUpdate retries instead of
                // waiting UpdateFrequency days.
                bool ignoreTime = false;
                UpdateDesc desc = task.UpdateDetails;

                switch (code)
                {
                    case UpdateErrorCode.Success:
                        if (OnUpdateAvailable != null)
                            OnUpdateAvailable(desc, false);
                        ignoreTime = true;
                        break;

                    case UpdateErrorCode.SuccessNoLicence:
                        // No point telling them about an update if we're going to ignore it
                        if ((m_checkForced == false) && (Settings.IgnoreLastCheckedVersion == true) &&
                            (desc.UpdateVersion.CompareTo(Settings.LastCheckedVersion) == 0))
                        {
                            if (OnNoUpdate != null)
                                OnNoUpdate(code);
                        }
                        else
                        {
                            if (OnUpdateAvailable != null)
                                OnUpdateAvailable(desc, true);
                        }
                        ignoreTime = true;
                        break;

                    case UpdateErrorCode.SuccessNoUpdates:
                        if (OnNoUpdate != null)
                            OnNoUpdate(code);
                        ignoreTime = true;
                        break;

                    // Any other code, such as DataCorrupt or Unknown, is handled like a connection
                    // error.
                    default:
                    case UpdateErrorCode.ConnectionError:
                        if (OnNoUpdate != null)
                            OnNoUpdate(code);
                        break;
                }

                if (ignoreTime)
                    Settings.LastCheckTime = DateTime.Now.Date;

                Settings.LastCheckedVersion = (desc != null) ? desc.UpdateVersion : new VersionNumber(0,0,0,0);
                Settings.SaveSettings();
            }
            else if (task.State == AutoUpdateWorker.TaskState.DownloadingUpdate)
            {
                UpdateErrorCode code = (UpdateErrorCode)e.Result;

                // The path is passed whatever the code; only Success means the worker has just
                // placed a verified file there.
                if (OnFileDownloaded != null)
                    OnFileDownloaded(code, task.DownloadedFilePath);
            }
        }

        /// <summary>
        /// Returns true only when a check was started. It returns false when the worker is busy, or
        /// when the call is unforced and fewer than UpdateFrequency days have passed. For example,
        /// after a check on day 1 with a frequency of 7, unforced calls return false until midnight
        /// starting day 8.
        /// </summary>
        public bool CheckForUpdate(int highestValidLicence, bool force)
        {
            // Stored in the shared settings because the worker reads it on its own thread to
            // decide which updates the user is entitled to.
            Settings.LicenceVersion = highestValidLicence;

            m_checkForced = force;

            bool checkTime = (force == true) ||
                             (DateTime.Now >= (Settings.LastCheckTime + TimeSpan.FromDays(Settings.UpdateFrequency)));

            if ((checkTime == true) && (m_updateTask.IsBusy == false))
            {
                m_updateTask.State = AutoUpdateWorker.TaskState.CheckingVersion;
                m_updateTask.RunWorkerAsync();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false without queuing anything if a job is already running; the outcome arrives
        /// later through OnFileDownloaded.
        /// </summary>
        public bool DownloadUpdate(UpdateDesc update)
        {
            if (m_updateTask.IsBusy == true)
                return false;

            m_updateTask.State = AutoUpdateWorker.TaskState.DownloadingUpdate;
            // The worker builds the download URL and the CRC check from this descriptor's version,
            // CrcSize and Crc32.
            m_updateTask.UpdateDetails = update;
            m_updateTask.RunWorkerAsync();

            return true;
        }

        /// <summary>
        /// Returns true when a zip from an earlier download is waiting and the running version
        /// matches the last recorded install.
        /// </summary>
        public bool CheckForLocalUpdateFile()
        {
            // A different version means an update was installed since the last run.
            bool newVersion = (Settings.LastInstalledVersion.CompareTo(Settings.CurrentVersion) != 0);

            if (newVersion == true)
            {
                Settings.LastInstalledVersion = Settings.CurrentVersion;
                // MinValue makes the next unforced CheckForUpdate run at once for the newly
                // installed version.
                Settings.LastCheckTime = DateTime.MinValue;
                Settings.SaveSettings();
            }

            if (File.Exists(m_updateTask.DownloadedFilePath) == true)
            {
                // After an upgrade the waiting zip and any extracted installer folder belong to
                // the old version, so both are removed and nothing is offered.
                if (newVersion == true)
                {
                    File.Delete(m_updateTask.DownloadedFilePath);

                    String tempPath = Path.GetDirectoryName(m_updateTask.DownloadedFilePath);
                    tempPath += "\\installer";
                    if (Directory.Exists(tempPath) == true)
                        Directory.Delete(tempPath, true);

                    return false;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true as soon as setup.exe has been started, without waiting for it. Any failure
        /// while extracting or starting deletes the zip, so the next start does not offer it again,
        /// and returns false.
        /// </summary>
        public bool InstallLocalUpdateFile()
        {
            try
            {
                if (File.Exists(m_updateTask.DownloadedFilePath) == false)
                    return false;

                String path = Path.GetDirectoryName(m_updateTask.DownloadedFilePath) + "\\installer";

                Directory.CreateDirectory(path);

                FastZip zip = new FastZip();
                zip.ExtractZip(m_updateTask.DownloadedFilePath, path, "");

                Process.Start(path + "\\setup.exe");

                return true;
            }
            catch (System.Exception)
            {
                try
                {
                    File.Delete(m_updateTask.DownloadedFilePath);
                }
                catch
                {
                }
                return false;
            }
        }

    }
}
