/*
 * Builds the application's shared settings from a working directory: an INI config file, an HTML
 * help file whose browser comes from that config, and a log journal, all named after the product
 * name. A static helper also searches outward for a file, going through subdirectories and then
 * parent directories, with a cap on recursion depth.
 */
using System;
using System.Linq;

using JRNL_LIB;

using INICFG_LIB;
using HELP_LIB;
using System.Windows.Forms;
using APP_LIB;

namespace GLOBALS {
	public class Globals {
		const string C_Section_Options = "Options";
		const string C_Parm_Browser = "Browser";

		public DateTime m_StartTime;
		public DateTime m_StopTime;


		private string m_WorkingDirectory;


		// Config
		private IniConfigFile m_ConfigFile;

		public IniConfigFile ConfigFile {
			get { return m_ConfigFile; }
			set { m_ConfigFile = value; }
		}


		// Help
		private HTML_HelpFile m_HelpFile;

		public HTML_HelpFile HelpFile {
			get { return m_HelpFile; }
			set { m_HelpFile = value; }
		}


		// Journal.
		private JRNL_LIB.Journal m_Journal;

		public JRNL_LIB.Journal Journal {
			get { return m_Journal; }
			set { m_Journal = value; }
		}


		public string Directory {

			get { return m_WorkingDirectory; }
			set { m_WorkingDirectory = value; }
		}

		/// <summary>
		/// With product name App and directory C:\W, the files used are C:\W\App.ini, C:\W\App.mht
		/// or C:\W\App.htm, and C:\W\Logs\App.log. An empty argument falls back to AppInfo's
		/// working directory.
		/// </summary>
		public Globals(string theWorkingDirectory = "") {
			m_WorkingDirectory = (string.Empty == theWorkingDirectory) ? AppInfo.GetWorkingDirectory() : theWorkingDirectory;

			string xConfigFilename = m_WorkingDirectory + @"\" + Application.ProductName + ".ini";

			m_ConfigFile = new IniConfigFile(xConfigFilename, true);
			string xBrowserFilename = m_ConfigFile.GetParameter(C_Section_Options, C_Parm_Browser);
			string xHelpFilename1 = m_WorkingDirectory + @"\" + Application.ProductName + ".mht";
			string xHelpFilename2 = m_WorkingDirectory + @"\" + Application.ProductName + ".htm";
			// The .mht file wins when it exists; otherwise the .htm path is used without checking
			// that it exists.
			string xHelpFilename = (System.IO.File.Exists(xHelpFilename1)) ? xHelpFilename1 : xHelpFilename2;
			m_HelpFile = new HTML_HelpFile(xHelpFilename, xBrowserFilename);

			string xJournalFilename = m_WorkingDirectory + @"\Logs\" + Application.ProductName + @".log";
			m_Journal = new JRNL_LIB.Journal(xJournalFilename);

		}

		/// <summary>
		/// Returns the full path of the first match, or an empty string when nothing is found or
		/// the depth budget runs out.
		/// </summary>
		public static string FindFile(string theFilename, string theDirectory = "",
				string theDownDirectoryLimit = "", string theUpDirectoryLimit = "",
				int theStopLimit = 11
			) {
			string xFilePath = "";
			string xDirectory = "";

			// Each recursive call lowers theStopLimit by one, which bounds the total recursion
			// depth.
			if (theStopLimit <= 0) return "";

			if (theDirectory.Length <= 0) {
				// Start the search from the current directory.
				xDirectory = System.IO.Directory.GetCurrentDirectory();
				// The start directory serves as both limits, so the first parent step is still
				// allowed.
				xFilePath = FindFile(theFilename, xDirectory, xDirectory, xDirectory, theStopLimit - 1);
			}
			else {
				xFilePath = theDirectory + @"\" + theFilename;
				if (!System.IO.File.Exists(xFilePath)) {
					xFilePath = "";
				}

				if (xFilePath.Length <= 0) {
					// Recursively look for directories...
					string[] xDirectories;

					try {
						xDirectories = System.IO.Directory.GetDirectories(theDirectory);
					}
					catch {
						xDirectories = new string[0];
					}

					foreach (string xSubdirectory in xDirectories) {
						// Skipping theDownDirectoryLimit avoids searching again the child we came
						// up from. Passing this directory as the child's up limit keeps the child
						// from climbing back.
						if (xSubdirectory != theDownDirectoryLimit) xFilePath = FindFile(theFilename, xSubdirectory, theDownDirectoryLimit, theDirectory, theStopLimit - 1);
						if (xFilePath.Length > 0) {
							break;
						}
					}
				}

				if (xFilePath.Length <= 0) {
					// Process the files in the parent directory.
					try {
						string xParentDirectory = System.IO.Directory.GetParent(theDirectory).FullName;
						// This directory becomes the parent's down limit, so the parent won't
						// descend into it again.
						if (xParentDirectory != theUpDirectoryLimit) xFilePath = FindFile(theFilename, xParentDirectory, theDirectory, theUpDirectoryLimit, theStopLimit - 1);
						else xFilePath = "";
					}
					catch {
						xFilePath = "";
					}
				}
			}

			return xFilePath;
		}
	}
}
