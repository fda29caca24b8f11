// JRNL_LIB.Journal: the program's log file; each write appends a line stamped with the date and time.
using System;
using System.IO;

namespace JRNL_LIB {
	public class Journal {
		private string m_Filename;

		public Journal(string theFilename) {
			m_Filename = theFilename;
		}

		public void Clear() {
			CreateDirectory();
			// The folder is made first, so clearing works before any write.
			File.WriteAllText(m_Filename, "");
		}

		public void WriteHeader(string theMessage) {
			WriteTS(theMessage);
		}

		public void WriteTrailer(string theMessage) {
			WriteTS(theMessage);
		}

		public void WriteTS(string theMessage, int theLevel, string theSource) {
			WriteTS(theMessage);
		}

		public void WriteTS(string theMessage) {
			CreateDirectory();
			// Local time to the millisecond; trailing CR and LF are cut, so "retention\r\n" still
			// makes one line.
			string xLine = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}\r\n", DateTime.Now, theMessage.TrimEnd('\r', '\n'));
			lock (this) {
				File.AppendAllText(m_Filename, xLine);
			}
		}

		private void CreateDirectory() {
			string xDirectory = Path.GetDirectoryName(m_Filename);
			// A bare file name has an empty folder part, so nothing is created for it.
			if (xDirectory.Length > 0) Directory.CreateDirectory(xDirectory);
		}
	}
}
