// HELP_LIB.HTML_HelpFile: the program's help file and the browser that shows it (Globals keeps one).
namespace HELP_LIB {
	/// <summary>
	/// Only stores the help and browser paths; nothing here opens them.
	/// </summary>
	public class HTML_HelpFile {
		private string m_HelpFilename;
		private string m_BrowserFilename;

		public HTML_HelpFile(string theHelpFilename, string theBrowserFilename) {
			m_HelpFilename = theHelpFilename;
			m_BrowserFilename = theBrowserFilename;
		}
	}
}
