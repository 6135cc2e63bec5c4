/*
 * Starts the downloaded file as a process with the given command line and reports whether it
 * exited with code zero to the main window on its UI thread.
 */
namespace DaldaVan
{
	using System;
	using System.Diagnostics;

	// Runs the installer and notifies MainWindow when done
	class RunInstall
	{
		MainWindow m_parent;
		Download m_download;
		Process m_process;
		string m_strCommandLine;

		public RunInstall(MainWindow parent, Download download, string strCommandLine, string strLanguage) {
			m_parent = parent;
			m_download = download;
			m_strCommandLine = strCommandLine;

			// Quotes are stripped so the value stays inside its quotes, and null becomes empty:
			// en"US gives ,DOWNLOAD_LANGUAGE="enUS".
			string strDownloadLanguage = ",DOWNLOAD_LANGUAGE=\"" + (strLanguage ?? "").Replace("\"", "") + "\"";
			m_strCommandLine = m_strCommandLine + strDownloadLanguage;
		}

		public void Run ()
		{
			m_process = new Process();
			// Without this, Exited never fires.
			m_process.EnableRaisingEvents = true;
			m_process.Exited += new System.EventHandler(m_process_Exited);
			m_process.StartInfo.FileName = m_download.PathOnDisk;
			m_process.StartInfo.Arguments = m_strCommandLine;
            m_process.Start();
		}

		void m_process_Exited(object sender, EventArgs e)
		{
			// Exited arrives off the UI thread, so the handler re-posts itself there.
			if (m_parent.InvokeRequired)
				m_parent.BeginInvoke(new EventHandler(m_process_Exited), sender, e);
			else
			{
				m_parent.InstallComplete(m_process.ExitCode == 0);
				m_process.Dispose();
				m_process = null;
			}
		}
	}
}
