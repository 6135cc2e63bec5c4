using System;
using System.Collections.Generic;
using System.Net;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace DaldaVan
{
    /// <summary>
    /// A wrapper around a single file download that hides the details of how the
    /// download is done.  Each download uses its own WebClient, and a file that
    /// already exists locally is not downloaded again.
    /// </summary>
    class Download
    {
        private WebClient m_wc = null;
        private Uri m_uri;
        private string m_strFileName;
        private string m_strPath;

        private int m_nRequestedCount = 0;
        private AsyncCompletedEventArgs m_deferredCompleted = null;
        private bool m_bComplete = false;

        private bool m_bCancelling = false;

        private bool m_bFileExists = false;

        private Download(string strURL, string strOrigDir)
        {
            m_uri = new Uri(strURL);

            // If a file already exists locally with the right name, don't bother
            // downloading it.
            m_strFileName = Path.GetFileName(m_uri.LocalPath);
            // Looks for the file in the "installers" folder under strOrigDir; otherwise it
            // downloads to a temporary file.
            String strPath = Path.Combine(strOrigDir + @"\installers", m_strFileName);
            if (File.Exists(strPath))
            {
                m_strPath = strPath;
                m_bComplete = true; // force us to not send the event
                m_bFileExists = true;
            }
            else
                m_strPath = TempFiles.GetTempFileName(m_strFileName);            
        }
        public String FileName { get { return m_strFileName; } }

        public String PathOnDisk { get { return m_strPath; } }

        public bool FileExists { get { return m_bFileExists; } }

        public event DownloadProgressChangedEventHandler DownloadProgressChanged;

        public event AsyncCompletedEventHandler DownloadFileCompleted;

        public void Start()
        {
            if (m_bFileExists)  // If it exists on disk we don't want to download it
                return;
            if (m_wc == null)
            {
                // Reset so a later Cancel waits for this download and not an earlier one.
                m_bComplete = false;

                m_wc = new WebClient();

                    m_wc.DownloadFileCompleted += new AsyncCompletedEventHandler(m_wc_DownloadFileCompleted);
                    m_wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(m_wc_DownloadProgressChanged);

                    m_wc.DownloadFileAsync(m_uri, m_strPath);
            }
            else
            {
                // The download was already started, so if it has finished just
                // send the completed event
                if (DownloadFileCompleted != null)
                {
                    if (m_deferredCompleted != null)
                    {
                        DownloadFileCompleted(this, m_deferredCompleted);
                        m_deferredCompleted = null;
                    }
                }
            }
        }
        public void Cancel()
        {
            if (m_wc != null)
            {
                // Stop any notifications while we're aborting
                m_bCancelling = true;
                m_wc.CancelAsync();

                // Give the cancellation a chance to complete before we detach
                for (int i = 0; i < 30; ++i)
                {
                    Application.DoEvents();
                    if (m_bComplete)
                    {
                        // We're done
                        break;
                    }
                    Thread.Sleep(100);
                }

                m_wc.DownloadFileCompleted -= m_wc_DownloadFileCompleted;
                m_wc.DownloadProgressChanged -= m_wc_DownloadProgressChanged;

                // Clearing the client lets a later Start begin a fresh download; any kept result
                // is dropped with it.
                m_wc = null;
                m_deferredCompleted = null;

                m_bCancelling = false;
            }
        }

        void m_wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (m_bCancelling) // We've requested a cancellation already, so pretend nothing happens
                return;
            if (DownloadProgressChanged != null)
                DownloadProgressChanged(this, e);
        }

        void m_wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Set before the cancel check so the wait loop in Cancel sees completion even while
            // events are suppressed.
            m_bComplete = true;
            if (m_bCancelling) // We've requested a cancellation already, so pretend nothing happens
                return;
            if (DownloadFileCompleted != null)
                DownloadFileCompleted(this, e);
            else
                m_deferredCompleted = e;
        }

        public static Dictionary<String, Download> InitDownloads(List<Option> options, String strOrigDir)
        {
            // Case-insensitive keys, so URLs differing only in case share one Download.
            Dictionary<string, Download> downloads = new Dictionary<string, Download>(StringComparer.InvariantCultureIgnoreCase);
            foreach (Option option in options)
            {
                foreach (Option.URL url in option.m_URLs)
                {
                    if (!downloads.ContainsKey(url.m_strURL))
                        downloads.Add(url.m_strURL, new Download(url.m_strURL, strOrigDir));
                    Download download = downloads[url.m_strURL];
                    ++download.m_nRequestedCount;
                }
            }

            foreach (Download download in downloads.Values)
            {
                // A download is started up front only when every option lists its URL, e.g. 3
                // options all naming it gives a count of 3; the rest wait for a later Start call.
                if (download.m_nRequestedCount == options.Count) // Everyone wants it
                    download.Start();
            }

            return downloads;
        }
    }
}
