// INICFG_LIB.IniConfigFile: the program's settings file: [Section] lines, Key=Value lines, "; comment".
// Sections and keys match without regard to case. Every call first notices an edit made to the file
// outside this object (by its write time) and reads the file again; GetChangedSections names the
// sections such edits changed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text.RegularExpressions;

namespace INICFG_LIB {
	/// <summary>
	/// Keeps the file as a list of lines, so comments, blank lines and order survive each write;
	/// each public call first runs Refresh.
	/// </summary>
	public class IniConfigFile {
		/// <summary>
		/// SetParameter pads key=value to one less than this, so a comment's "; " starts in column
		/// 41: "UDP_Receive.01=5" padded to 40 characters, then "; Port".
		/// </summary>
		const int C_Default_CommentColumn = 41;
		const string C_Section_ConfigControl = "ConfigControl";
		const string C_Parm_LastUpdate = "LastUpdate";

		private string m_Filename;
		private List<string> m_Lines = new List<string>();
		/// <summary>
		/// UTC write time and length as last read or written here; Refresh reads the file again
		/// when either differs.
		/// </summary>
		private DateTime m_WriteTime;
		private long m_Length;
		private bool m_BufferIsDirty = true;
		private ArrayList m_ChangedSections = new ArrayList();

		public IniConfigFile(string theFilename, bool theCreateFile) {
			m_Filename = theFilename;
			if (theCreateFile && !File.Exists(m_Filename)) File.WriteAllText(m_Filename, "");
			Refresh();
			// The first Refresh compared an empty buffer with the whole file and marked every
			// section; clearing leaves only later outside edits to report.
			m_ChangedSections.Clear();
		}

		public string GetParameter(string theSection, string theKey) {
			Refresh();
			int xIndex = FindKey(FindSection(theSection), theKey);
			if (xIndex < 0) return "";
			string xValue = m_Lines[xIndex].Substring(m_Lines[xIndex].IndexOf('=') + 1);
			int xComment = xValue.IndexOf(';');
			return ((xComment < 0) ? xValue : xValue.Substring(0, xComment)).Trim();
		}

		public ArrayList GetKeys(string theSection, string thePattern) {
			Refresh();
			ArrayList xKeys = new ArrayList();
			int xSection = FindSection(theSection);
			if (xSection < 0) return xKeys;
			// Stops at the next header; comment lines and lines without a key give null and are
			// skipped. The pattern is anchored only where it anchors itself.
			for (int i = xSection + 1; i < m_Lines.Count && SectionName(m_Lines[i]) == null; i++) {
				string xKey = KeyName(m_Lines[i]);
				if (xKey != null && Regex.IsMatch(xKey, thePattern, RegexOptions.IgnoreCase)) xKeys.Add(xKey);
			}
			return xKeys;
		}

		public void SetParameter(string theSection, string theKey, string theValue, string theComment, int theCommentColumn = C_Default_CommentColumn) {
			Refresh();
			string xLine = theKey + "=" + theValue;
			// Math.Max keeps one space before "; " when key=value already reaches the column.
			if (!string.IsNullOrEmpty(theComment)) xLine = xLine.PadRight(Math.Max(theCommentColumn - 1, xLine.Length + 1)) + "; " + theComment;

			int xSection = FindSection(theSection);
			int xIndex = FindKey(xSection, theKey);
			if (xIndex >= 0) {
				m_Lines[xIndex] = xLine;
			}
			else if (xSection >= 0) {
				int xLast = xSection;
				for (int i = xSection + 1; i < m_Lines.Count && SectionName(m_Lines[i]) == null; i++) {
					// Only non-blank lines, comment lines included, move the insertion point, so
					// blank lines before the next header stay after the new key.
					if (m_Lines[i].Trim().Length > 0) xLast = i;
				}
				m_Lines.Insert(xLast + 1, xLine);
			}
			else {
				// A new section goes last, after one blank line unless the file already ends with
				// one.
				if (m_Lines.Count > 0 && m_Lines[m_Lines.Count - 1].Trim().Length > 0) m_Lines.Add("");
				m_Lines.Add("[" + theSection + "]");
				m_Lines.Add(xLine);
			}
			File.WriteAllLines(m_Filename, m_Lines.ToArray());
			// Recording the file just written keeps the next Refresh from taking this write for an
			// outside edit; the Refresh at the start already merged any outside edit into the
			// lines written.
			RememberFile();
		}

		public void SetUpdateDateTime() {
			SetParameter(C_Section_ConfigControl, C_Parm_LastUpdate, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "Last Update of Configuration File");
		}

		public void Buffer_Dirty() {
			m_BufferIsDirty = true;
		}

		// The sections that edits made outside the program changed since the last call.
		public ArrayList GetChangedSections() {
			Refresh();
			ArrayList xSections = m_ChangedSections;
			m_ChangedSections = new ArrayList();
			return xSections;
		}

		private void Refresh() {
			FileInfo xFile = new FileInfo(m_Filename);
			if (!m_BufferIsDirty && xFile.Exists && xFile.LastWriteTimeUtc == m_WriteTime && xFile.Length == m_Length) return;

			// A missing file reads as no lines, so all its old sections are reported.
			List<string> xLines = xFile.Exists ? new List<string>(File.ReadAllLines(m_Filename)) : new List<string>();
			OrderedDictionary xOld = SectionTexts(m_Lines);
			OrderedDictionary xNew = SectionTexts(xLines);
			// New or edited sections are reported first, in the new file's order, then removed
			// ones in the old order; lines before the first header belong to no section.
			foreach (string xName in xNew.Keys) {
				if ((string)xOld[xName] != (string)xNew[xName]) AddChangedSection(xName);
			}
			foreach (string xName in xOld.Keys) {
				if (!xNew.Contains(xName)) AddChangedSection(xName);
			}
			m_Lines = xLines;
			RememberFile();
		}

		private void RememberFile() {
			FileInfo xFile = new FileInfo(m_Filename);
			m_WriteTime = xFile.Exists ? xFile.LastWriteTimeUtc : DateTime.MinValue;
			m_Length = xFile.Exists ? xFile.Length : 0;
			m_BufferIsDirty = false;
		}

		private void AddChangedSection(string theSection) {
			foreach (string xName in m_ChangedSections) {
				// A name differing only in case from one already listed is dropped.
				if (string.Equals(xName, theSection, StringComparison.OrdinalIgnoreCase)) return;
			}
			m_ChangedSections.Add(theSection);
		}

		// Section name -> the text of its lines, in file order.
		private static OrderedDictionary SectionTexts(List<string> theLines) {
			OrderedDictionary xSections = new OrderedDictionary(StringComparer.OrdinalIgnoreCase);
			string xName = null;
			foreach (string xLine in theLines) {
				string xHeader = SectionName(xLine);
				if (xHeader != null) {
					xName = xHeader;
					// A repeated header, in any case, shares one entry under the first spelling;
					// every line under it, blank and comment lines too, adds to the text, so any
					// change marks the section.
					if (!xSections.Contains(xName)) xSections[xName] = "";
				}
				else if (xName != null) {
					xSections[xName] = (string)xSections[xName] + xLine + "\n";
				}
			}
			return xSections;
		}

		private int FindSection(string theSection) {
			for (int i = 0; i < m_Lines.Count; i++) {
				if (string.Equals(SectionName(m_Lines[i]), theSection, StringComparison.OrdinalIgnoreCase)) return i;
			}
			return -1;
		}

		private int FindKey(int theSection, string theKey) {
			if (theSection < 0) return -1;
			for (int i = theSection + 1; i < m_Lines.Count && SectionName(m_Lines[i]) == null; i++) {
				if (string.Equals(KeyName(m_Lines[i]), theKey, StringComparison.OrdinalIgnoreCase)) return i;
			}
			return -1;
		}

		private static string SectionName(string theLine) {
			string xLine = theLine.Trim();
			int xEnd = xLine.IndexOf(']');
			// "[Name] ; note" gives "Name"; a header needs '[' first and a later ']'.
			return (xLine.StartsWith("[") && xEnd > 0) ? xLine.Substring(1, xEnd - 1).Trim() : null;
		}

		private static string KeyName(string theLine) {
			string xLine = theLine.Trim();
			int xEquals = xLine.IndexOf('=');
			return (xLine.StartsWith(";") || xEquals <= 0) ? null : xLine.Substring(0, xEquals).Trim();
		}
	}
}
