/*
 * Static helpers for Windows Forms controls. They wire Ctrl+A/C/V/X clipboard handling onto text
 * and combo boxes, fill and select combo box items, size list and text boxes to their content, and
 * run font and color dialogs. They also convert colors to and from strings and scroll, trim,
 * highlight and read lines from rich text boxes. The only shared state is a static dictionary
 * holding each text box's size before ResizeTextBox expands it, so expand and collapse calls must
 * alternate. After a dialog choice is applied, SaveControlParameters runs and then
 * LoadControlParameters.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

// System
using System.Collections.Specialized; //StringCollection
using System.Globalization; //CultureInfo

using System.Text.RegularExpressions;

// Libraries
using CONV_LIB;


namespace GUI_LIB {
	public class GUI {
		// notes
		// Control: Label, TextBox, ComboBox, CheckBox, Button

		private static Dictionary<TextBox, System.Drawing.Size> m_CurrentSize = new Dictionary<TextBox, System.Drawing.Size>(); //each text box's size before it expanded

		/*============================================================================================================================*/
		//Control ShortCut
		public static void SetupShortCutKeys(Control theControl) {
			//setting up shortcut keys
			foreach (Control aControl in theControl.Controls) {
				// The short type name is the last dot-separated part of the full type name, so
				// only controls whose own type is exactly TextBox, ComboBox, TabControl or Panel
				// are matched. Derived types fall to the default case, as do other containers such
				// as GroupBox.
				Type aType = aControl.GetType();
				String aTypeName = aType.ToString();
				String[] aTypeNameList = aTypeName.Split(new char[] { '.' });
				String aShortTypeName = aTypeNameList[aTypeNameList.GetUpperBound(0)];
				switch (aShortTypeName) {
					case "TextBox":
						// Removing the handler before adding it keeps repeated calls on the same
						// tree from attaching it twice, which would run each shortcut twice per
						// key release.
						aControl.KeyUp -= new KeyEventHandler(M_ShortCutHandler_TextBox);
						aControl.KeyUp += new KeyEventHandler(M_ShortCutHandler_TextBox);
						break;
					case "ComboBox":
						aControl.KeyUp -= new KeyEventHandler(M_ShortCutHandler_ComboBox);
						aControl.KeyUp += new KeyEventHandler(M_ShortCutHandler_ComboBox);
						break;
					case "TabControl":
						// A TabControl's children are its tab pages, so recursing into each page
						// reaches the controls placed on it, including nested tab controls and
						// panels.
						foreach (Control aSubControl in aControl.Controls) {
							SetupShortCutKeys(aSubControl);
						}
						break;
					case "Panel":
						SetupShortCutKeys(aControl);
						break;
					default:
						break;
				}
			}
		}
		//--------------------------------------------------------------------------------------------------------------
		public static void M_ShortCutHandler_TextBox(object sender, KeyEventArgs e) {
			// Only Ctrl combinations are handled; every other key release passes through
			// untouched.
			if (e.Control == false) return;
			// For letter keys the key code equals the uppercase ASCII letter, so 'A' matches
			// Ctrl+A whether or not Shift is held.
			char aKeyChar = (char)e.KeyValue;
			string theData = "";
			TextBox aTextBox = (TextBox)sender;
			switch (aKeyChar) {
				case 'A':
					aTextBox.SelectAll();
					break;
				case 'C':
					// The clipboard is cleared before the copy, so copying an empty selection
					// leaves the clipboard empty rather than keeping its old contents.
					System.Windows.Forms.Clipboard.Clear();
					theData = aTextBox.SelectedText;
					if (String.Empty != theData) System.Windows.Forms.Clipboard.SetText(theData);
					break;
				case 'V':
					if (aTextBox.ShortcutsEnabled) break; //the text box pasted on key down
					theData = System.Windows.Forms.Clipboard.GetText();
					aTextBox.SelectedText = theData;
					break;
				case 'X':
					if (aTextBox.ShortcutsEnabled) break; //the text box cut on key down
					System.Windows.Forms.Clipboard.Clear();
					theData = aTextBox.SelectedText;
					if (String.Empty != theData) System.Windows.Forms.Clipboard.SetText(theData);
					// Clearing the selected text after copying it completes the cut; the order
					// matters because the selection is lost once it is replaced.
					aTextBox.SelectedText = "";
					break;
			}
		}
		//--------------------------------------------------------------------------------------------------------------
		public static void M_ShortCutHandler_ComboBox(object sender, KeyEventArgs e) {
			// Mirrors the text box handler, but paste and cut run here only for DropDownList combo
			// boxes, since editable styles already handled them on key down.
			if (e.Control == false) return;
			char aKeyChar = (char)e.KeyValue;
			string theData = "";
			ComboBox aComboBox = (ComboBox)sender;
			switch (aKeyChar) {
				case 'A':
					aComboBox.SelectAll();
					break;
				case 'C':
					System.Windows.Forms.Clipboard.Clear();
					theData = aComboBox.SelectedText;
					if (String.Empty != theData) System.Windows.Forms.Clipboard.SetText(aComboBox.SelectedText);
					break;
				case 'V':
					if (aComboBox.DropDownStyle != ComboBoxStyle.DropDownList) break; //its edit box pasted on key down
					theData = System.Windows.Forms.Clipboard.GetText();
					aComboBox.SelectedText = theData;
					break;
				case 'X':
					if (aComboBox.DropDownStyle != ComboBoxStyle.DropDownList) break; //its edit box cut on key down
					System.Windows.Forms.Clipboard.Clear();
					theData = aComboBox.SelectedText;
					if (String.Empty != theData) System.Windows.Forms.Clipboard.SetText(theData);
					aComboBox.SelectedText = "";
					break;
			}
		}

		/*============================================================================================================================*/
		//ComboBox

		public static void PopulateComboBox(ref ComboBox theComboBox, ref ArrayList theArrayList) {
			//fill in list of files to choose from
			theComboBox.Items.Clear();
			// A blank first entry gives the user a "nothing chosen" option; SelectComboBoxItem
			// falls back to it when a value is not found.
			theComboBox.Items.Add("");
			// The foreach casts each element to String, so a non-string element in the ArrayList
			// throws InvalidCastException.
			foreach (String aPath in theArrayList) {
				theComboBox.Items.Add(aPath);
			}
		}

		/*============================================================================================================================*/
		//CheckListBox
		public static void ResizeCheckedListBox(ref CheckedListBox theCheckedListBox, bool isExpanded = false) {
			// An empty list is left at its current size, because GetItemHeight(0) needs at least
			// one item.
			int aItemCount = theCheckedListBox.Items.Count;
			if (aItemCount > 0) {
				int aMultiplier = isExpanded ? aItemCount : 1;

				//List Box
				System.Drawing.Size aSize = theCheckedListBox.Size;
				int aHeightItem = theCheckedListBox.GetItemHeight(0);
				int aHeightMargin = theCheckedListBox.Margin.Vertical;
				// Integer arithmetic: with item height 15, vertical margin 6 and 4 items expanded,
				// this gives (15 + 6*50/100) * 4 = (15+3)*4 = 72. Collapsed, it gives 18.
				aSize.Height = (aHeightItem + (aHeightMargin * 50 / 100)) * aMultiplier;
				// Sets a floor of one item plus the full margin. In the collapsed example, 18 is
				// raised to 15+6 = 21.
				aSize.Height = Math.Max(aSize.Height, aHeightItem + aHeightMargin);
				theCheckedListBox.Size = aSize;
			}
		}

		/*============================================================================================================================*/
		//TextBox

		//First state is the expanded state, second state is the minimized state
		public static void ResizeTextBox(ref TextBox theTextBox, bool isExpanded = false) {
			// Collapsing restores the size saved by the last expand. A text box never expanded is
			// left unchanged.
			if (isExpanded == false) {
				if (m_CurrentSize.ContainsKey(theTextBox)) theTextBox.Size = m_CurrentSize[theTextBox];
			} else {
				// The size is saved on every expand, so two expands in a row store the already
				// expanded size and a later collapse returns to it.
				m_CurrentSize[theTextBox] = theTextBox.Size;
				int numLines = theTextBox.Lines.Count();
				// An empty text box has zero lines; it is treated as one line so it keeps a
				// visible height.
				if (numLines <= 1) numLines = 1;

				System.Drawing.Size aSize = theTextBox.Size;
				aSize.Height = theTextBox.Font.Height + theTextBox.Margin.Vertical;
				// Only the height changes, so the width stays as it was. Example: font height 13
				// and vertical margin 6 with 5 lines give (13+6)*5 = 95.
				theTextBox.Height = aSize.Height * numLines;
			}
		}


		/*============================================================================================================================*/
		//ComboBox

		public static void SelectComboBoxItem(ref ComboBox theComboBox, String theValue) {
			// The first item is selected as a fallback. The loop then looks for a case-sensitive
			// exact match on each item's ToString, and the first match wins.
			if (theComboBox.Items.Count > 0) {
				//Select first value in list
				theComboBox.SelectedItem = theComboBox.Items[0];
				//Select specified value
				for (int i = 0; i < theComboBox.Items.Count; i++) {
					if (theValue == theComboBox.Items[i].ToString()) {
						theComboBox.SelectedItem = theComboBox.Items[i];
						break;
					}
				}
			}
		}

		/*============================================================================================================================*/
		//Font and Color
		public enum FontSelectionStatus {
			FontNotSelected,
			FontSelected,
			FontSelectionError
		}
		/// <summary>
		/// Outcomes of the color dialogs: the user confirmed a color, cancelled, or an error
		/// occurred.
		/// </summary>
		public enum ColorSelectionStatus {
			ColorNotSelected,
			ColorSelected,
			ColorSelectionError
		}
		//---------------------------------------------------FONT-----------------------------------------------------------------
		
		public static GUI.FontSelectionStatus ConfigureFont(Control theControl) {
			GUI.FontSelectionStatus theFontSelectionStatus = GUI.FontSelectionStatus.FontNotSelected;

			FontDialog aFontDialog = new FontDialog();
			aFontDialog.AllowScriptChange = true;
			aFontDialog.AllowSimulations = true;
			aFontDialog.AllowVectorFonts = true;
			aFontDialog.AllowVerticalFonts = true;
			aFontDialog.FixedPitchOnly = false;
			aFontDialog.FontMustExist = true;
			aFontDialog.ShowApply = true;
			aFontDialog.ShowColor = true;
			aFontDialog.ShowEffects = true;
			aFontDialog.ShowHelp = true;
			// The dialog opens on the control's current font and text color, so cancelling leaves
			// both as they were.
			aFontDialog.Font = theControl.Font;
			aFontDialog.Color = theControl.ForeColor;
			try {
				DialogResult aDialogResult = aFontDialog.ShowDialog();
				if (aDialogResult == DialogResult.OK) {
					// With ShowColor enabled, OK applies both the chosen font and the chosen
					// color.
					theControl.Font = aFontDialog.Font;
					theControl.ForeColor = aFontDialog.Color;
					GUI.SaveControlParameters(theControl);
					GUI.LoadControlParameters(theControl);
					theFontSelectionStatus = GUI.FontSelectionStatus.FontSelected;
				} else {
					theFontSelectionStatus = GUI.FontSelectionStatus.FontNotSelected;
				}
			} catch {
				theFontSelectionStatus = GUI.FontSelectionStatus.FontSelectionError;
			}
			return theFontSelectionStatus;
		}
		//--------------------------------------------------------------------------------------------------------------
		public static GUI.ColorSelectionStatus ConfigureColorForeground(Control theControl) {
			GUI.ColorSelectionStatus theColorSelectionStatus = GUI.ColorSelectionStatus.ColorNotSelected;
			ColorDialog aColorDialog = new ColorDialog();
			aColorDialog.ShowHelp = true;
			aColorDialog.AllowFullOpen = true;
			aColorDialog.AnyColor = true;
			aColorDialog.SolidColorOnly = false;
			aColorDialog.Color = theControl.ForeColor;

			// Unlike ConfigureFont, there is no try block here, so exceptions from the dialog
			// reach the caller.
			DialogResult aDialogResult = aColorDialog.ShowDialog();
			if (aDialogResult == DialogResult.OK) {
				theControl.ForeColor = aColorDialog.Color;
				GUI.SaveControlParameters(theControl);
				GUI.LoadControlParameters(theControl);
				theColorSelectionStatus = GUI.ColorSelectionStatus.ColorSelected;
			} else {
				theColorSelectionStatus = GUI.ColorSelectionStatus.ColorNotSelected;
			}
			return theColorSelectionStatus;
		}
		//--------------------------------------------------------------------------------------------------------------
		public static GUI.ColorSelectionStatus ConfigureColorBackground(Control theControl) {
			GUI.ColorSelectionStatus theColorSelectionStatus = GUI.ColorSelectionStatus.ColorNotSelected;
			ColorDialog aColorDialog = new ColorDialog();
			aColorDialog.ShowHelp = true;
			aColorDialog.AllowFullOpen = true;
			aColorDialog.AnyColor = true;
			aColorDialog.SolidColorOnly = false;
			// Starts from the control's background color; the rest mirrors
			// ConfigureColorForeground but writes BackColor.
			aColorDialog.Color = theControl.BackColor;

			DialogResult aDialogResult = aColorDialog.ShowDialog();
			if (aDialogResult == DialogResult.OK) {
				theControl.BackColor = aColorDialog.Color;
				GUI.SaveControlParameters(theControl);
				GUI.LoadControlParameters(theControl);
				theColorSelectionStatus = GUI.ColorSelectionStatus.ColorSelected;
			} else {
				theColorSelectionStatus = GUI.ColorSelectionStatus.ColorNotSelected;
			}
			return theColorSelectionStatus;
		}

		const string c_Default_FontName    = "Consolas";
		const string c_Default_FontSize    = "11";
		const string c_Default_Bold        = "false";
		const string c_Default_Italic      = "false";
		const string c_Default_Underline   = "false";
		const string c_Default_Strikeout   = "false";
		const string c_Default_ForeColor   = "WindowText";
		const string c_Default_BackColor   = "Window";

		//--------------------------------------------------------------------------------------------------------------
		public static string DisplayControlParameters(Control theControl) {
			String aFontName = theControl.Font.Name;
			double aFontSize = theControl.Font.Size;
			bool isBold = theControl.Font.Bold;
			bool isItalic = theControl.Font.Italic;
			bool isUnderline = theControl.Font.Underline;
			bool isStrikeout = theControl.Font.Strikeout;
			Color aForeColor = theControl.ForeColor;
			Color aBackColor = theControl.BackColor;

			string aText = "";
			aText += String.Format("Control={0}\r\n", theControl.Name);
			// The size is formatted with the current culture. Example output:
			// "Control=box1\r\nFontName=Consolas Size=11, Bold\r\nForeColor=Color [WindowText],
			// BackColor=Color [Window]\r\n".
			aText += String.Format("FontName={0} Size={1}", aFontName, aFontSize);
			if (isBold) aText += ", Bold";
			if (isItalic) aText += ", Italic";
			if (isUnderline) aText += ", Underline";
			if (isStrikeout) aText += ", Strikeout";
			aText += "\r\n";
			// Color.ToString gives "Color [Name]" for named colors and an A/R/G/B listing for the
			// others.
			aText += String.Format("ForeColor={0}, BackColor={1}\r\n", aForeColor, aBackColor);
			return aText;
		}
		//--------------------------------------------------------------------------------------------------------------
		public static void SetDefaultControlParameters(Control theControl) {
		}
		const string C_FontName = "FontName";
		const string C_FontSize = "FontSize";
		const string C_Bold = "Bold";
		const string C_Italic = "Italic";
		const string C_Underline = "Underline";
		const string C_Strikeout = "Strikeout";
		const string C_ForeColor = "ForeColor";
		const string C_BackColor = "BackColor";
		//--------------------------------------------------------------------------------------------------------------
		public static void LoadControlParameters(Control theControl) {
			string aControlName = theControl.Name;
		}
		//--------------------------------------------------------------------------------------------------------------
		public static void SaveControlParameters(Control theControl) {
			string aControlName = theControl.Name;

			String aFontName = theControl.Font.Name;
			// Float and bool ToString use the current culture, so the decimal separator of the
			// size can vary between machines.
			String aFontSize = theControl.Font.Size.ToString();
			String aBold = theControl.Font.Bold.ToString();
			String aItalic = theControl.Font.Italic.ToString();
			String aUnderline = theControl.Font.Underline.ToString();
			String aStrikeout = theControl.Font.Strikeout.ToString();
			// Colors go through DecodeColor, so each is either a color name or eight hex digits
			// that EncodeColor can turn back into a Color.
			String aForeColor = DecodeColor(theControl.ForeColor);
			String aBackColor = DecodeColor(theControl.BackColor);
		}
		//--------------------------------------------------------------------------------------------------------------
		public static Color GetOpaqueColor(Color theColor) {
			Color aColor;
			// Any partially transparent color is rebuilt with the same RGB and alpha 255; already
			// opaque colors are returned as they are.
			if (theColor.A < 255) aColor = Color.FromArgb(theColor.R, theColor.G, theColor.B);
			else aColor = theColor;
			return aColor;
		}
		//--------------------------------------------------------------------------------------------------------------
		public static Color EncodeColor(String theColorName) {
			Color aColor = Color.FromName(theColorName);
			// A name counts as known only if it round-trips exactly through ToKnownColor. Anything
			// else, including hex strings, goes to the hex parse.
			if (aColor.ToKnownColor().ToString() != theColorName) {
				string tPattern = @"[0-9A-F]{8}";
				// The hex form is AARRGGBB as DecodeColor writes it. For example, "FF102030" gives
				// A=255, R=16, G=32, B=48. Strings that fail the pattern become black.
				if (Regex.IsMatch(theColorName, tPattern)) {
					string aString1 = theColorName.Substring(0, 2);
					string aString2 = theColorName.Substring(2, 2);
					string aString3 = theColorName.Substring(4, 2);
					string aString4 = theColorName.Substring(6, 2);

					int a = Convert.ToInt32(Conv.HexToDecimal(aString1, "0"));
					int r = Convert.ToInt32(Conv.HexToDecimal(aString2, "0"));
					int g = Convert.ToInt32(Conv.HexToDecimal(aString3, "0"));
					int b = Convert.ToInt32(Conv.HexToDecimal(aString4, "0"));
					aColor = Color.FromArgb(a, r, g, b);
				} else {
					aColor = Color.Black;
				}
			}
			return aColor;
		}
		//--------------------------------------------------------------------------------------------------------------
		public static string DecodeColor(Color theColor) {
			String aData;
			// Named colors, including system colors such as Window, are stored by name so they
			// keep following the system palette. Other colors are stored as ARGB hex, e.g.
			// "FF102030".
			if (theColor.IsNamedColor) aData = theColor.Name;
			else aData = theColor.ToArgb().ToString("X8");
			return aData;
		}


		/*============================================================================================================================*/
		//RichTextBox

		public static void ScrollToBottom(RichTextBox theRichTextBox) {
			//RichTextBox Scroll
			try {
				// Putting a zero-length selection at the last character moves the caret to the end
				// before scrolling. With empty text the start is -1; Select throws and the empty
				// catch ignores it.
				theRichTextBox.Select((theRichTextBox.Text.Length - 1), 0);
				theRichTextBox.ScrollToCaret();
			} catch {
			}
		}
		//--------------------------------------------------------------------------------------------------------------
		public static String LimitTextDisplaySize(String theData, int theTailPercentage) {
			String aBuffer = "";
			//Control.Text has 64kB Limit
			int aLength = theData.Length;
			// theTailPercentage is the share dropped from the front, so it must be between 0 and
			// 100. Example: length 1000 and 50 give a cut at 500.
			int aLimit = aLength * theTailPercentage / 100;
			// The cut moves forward to the next newline so the kept text starts at a line
			// boundary. The result begins with that '\n', e.g. from index 512 in the example.
			int aPosition = theData.IndexOf('\n', aLimit);
			if (aPosition < 0) aPosition = aLimit;	//No Newline After the Cut: Keep the Tail From There
			aBuffer = theData.Substring(aPosition);
			return aBuffer;
		}
		//--------------------------------------------------------------------------------------------------------------
		public static void HighlightRichText(ref RichTextBox theRichTextBox, int theIndex, int theLength, Color theHighlightColor, Font theHighlightFont = null) {
			// The caret position and selection length are saved so the user's selection can be
			// restored after highlighting.
			int atbStart = theRichTextBox.SelectionStart;
			int atbEnd = theRichTextBox.SelectionLength;

			theRichTextBox.Select(theIndex, theLength);
			theRichTextBox.SelectionColor = theHighlightColor;
			// With no font given, the highlighted range keeps its existing font and only its color
			// changes.
			if (theHighlightFont != null) theRichTextBox.SelectionFont = theHighlightFont;
			theRichTextBox.Select(atbStart, atbEnd);
		}

		public static String GetSelectedLine(RichTextBox theRichTextBox) {
			String aString;
			int aStartIndex = theRichTextBox.SelectionStart;
			int aPosition1, aPosition2;
			int i = aStartIndex;
			// Walks back from the caret to the character after the previous '\n', or to 0 on the
			// first line.
			while (i > 0) {
				if (theRichTextBox.Text.Substring(i - 1, 1) == "\n") {
					break;
				}
				i--;
			}
			aPosition1 = i;
			// The line ends at the next '\n', which is not included; on the last line it runs to
			// the end of the text. Example: text "ab\ncd\nef" with caret 4 gives start 3, end 5,
			// result "cd".
			aPosition2 = theRichTextBox.Text.IndexOf('\n', aPosition1);
			if (aPosition2 < 0) aString = theRichTextBox.Text.Substring(aPosition1);
			else aString = theRichTextBox.Text.Substring(aPosition1, aPosition2 - aPosition1);
			return aString;
		}

		//--------------------------------------------------------------------------------------------------------------
		public static String GetPatternInString(String theString, String theGroupName, String thePattern) {
			Match aMatch = Regex.Match(theString, thePattern);
			// If the pattern does not match or has no group of that name, the group is
			// unsuccessful and its Value is the empty string, so the method returns "" rather than
			// null.
			Group aGroup = aMatch.Groups[theGroupName];
			String aData = aGroup.Value;
			return aData;
		}

		public static void CompressSpaceHorizontal(ref Control[] theControls) {
			if (theControls == null) return;
			if (theControls.GetUpperBound(0) < 0) return;
			// Layout starts at the first control's location even when that control is hidden.
			// Visible controls are placed edge to edge on that row, and hidden ones keep their
			// positions.
			System.Drawing.Point aLocation = theControls[0].Location;
			for (int i = 0; i <= theControls.GetUpperBound(0); i++) {
				Control aControl = theControls[i];
				//Control Positioning
				if (aControl.Visible) {
					aControl.Location = aLocation;
					//Advance
					aLocation.X += aControl.Width;
				}
			}
		}

		public static void ShowMessage(String theMessage, String theTitle="Message") {
			// Create a new instance of the Font class.

			Font aWindowComboBoxFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			Font aFormControlFont = new System.Drawing.Font("Arial Rounded", 10F, System.Drawing.FontStyle.Bold);

			Form aForm = new Form();
			aForm.Font = aFormControlFont;
			aForm.Text = theTitle;
			aForm.BackColor = Color.LightBlue;
			aForm.ControlBox = true;
			aForm.MaximizeBox = false;
			aForm.MinimizeBox = false;
			aForm.ShowIcon = false;

			Label aLabel = new Label();
			aLabel.Text = theMessage;
			aForm.Controls.Add(aLabel);


			//draw on control and return size needed
			Size aLabelSize = TextRenderer.MeasureText(aLabel.Text, aLabel.Font);
			// The label is sized to exactly fit its text in its own font, and the form's client
			// area then matches the label.
			aLabel.ClientSize = aLabelSize;
			// The title is measured with the 8.25 pt font so the form can be made wide enough to
			// show it.
			Size aFormTextSize1 = TextRenderer.MeasureText(aForm.Text, aWindowComboBoxFont);

			// Minimum window size: 70 pixels plus the title width, and 50 pixels high. A title 60
			// pixels wide gives a minimum width of 130.
			Size aFormSpace = new Size(70, 50); //margins
			aFormSpace.Width +=  aFormTextSize1.Width;
			aForm.ClientSize = aLabel.Size;

			aFormSpace.Height = Math.Max(aFormSpace.Height, aFormSpace.Height);
			aForm.Width = Math.Max(aForm.Width, aFormSpace.Width);
			aForm.Height = Math.Max(aForm.Height, aFormSpace.Height);

			// Shows the message modally. The form and both fonts are disposed only after the user
			// closes it.
			aForm.ShowDialog();
			aForm.Dispose();
			aWindowComboBoxFont.Dispose();
			aFormControlFont.Dispose();
		}
	}
}
