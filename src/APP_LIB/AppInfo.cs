/*
 * Reports version and build details for the running application and for the executables and DLLs
 * beside it, and derives directories from the executable's location. GetExecutableFileInfo
 * flattens a file's FileVersionInfo into one comma-separated Key=Value string that ends with
 * BuildDTG, the file's last write time. The field helpers parse that string back by splitting
 * before each Key=. DisplayExecutableInfo makes two passes over the files from GetExecutableFiles:
 * the first widens a running list of column widths through GetFieldLengths and GetMaxFieldLengths,
 * and the second formats each row with DisplayDataLine against those widths, so the header and
 * every row line up. All members are static and share no state.
 */
using System;
using System.Linq;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;



namespace APP_LIB
{
    /// <summary>
    /// This class provides methods for accessing executable files on the system.
    /// The class assumes that executable and accessible DLLs lie in the current execution
    /// path directory.
    /// </summary>
    public class AppInfo
    {
        static public string GetApplicationConfigInfo()
        {
            string theProductName = Application.ProductName;
            string theCurrentVersion = Application.ProductVersion;
            string theBuildDate = GetExecutableDate();
            string theConfigInfo = string.Format("{0} - Ver: {1} - {2}",
                theProductName, theCurrentVersion, theBuildDate);
            return theConfigInfo;
        }

        static public string GetExecutableDate()
        {
            string theDateTimeString;
            string theExecutablePath = Application.ExecutablePath;
            // Uses the file's last write time as the build date, so copying or touching the
            // executable changes the reported value.
            DateTime theDateTime = new FileInfo(theExecutablePath).LastWriteTime;
            // Formats with the default DateTime pattern of the current culture, so the text
            // differs between machines with different regional settings.
            theDateTimeString = string.Format("{0}", theDateTime);
            return theDateTimeString;
        }

        /// <summary>
        /// Removes theLevel trailing backslash-separated segments from the path. For example
        /// "C:\a\b\c" with level 1 gives "C:\a\b". A negative level, or a level that would remove
        /// everything after the first segment, returns the input unchanged.
        /// </summary>
        static public string GetParentDirectory(string theStartingDirectory, int theLevel=1)
        {
            string theTrimmedPath = "";
            if (0 > theLevel)
                return theStartingDirectory;
            char[] theDelimiter = { '\\' };
            string[] thePathParts = theStartingDirectory.Split(theDelimiter);
            // The upper bound is the last segment index; "C:\a\b\c" splits into four parts, so
            // theMaxIndex is 3.
            int theMaxIndex = thePathParts.GetUpperBound(0);
            // Level 3 on "C:\a\b\c" fails this test (3 < 3 is false) and falls to the else branch,
            // so the drive part alone is never returned. Level 0 rejoins every part and rebuilds
            // the same string.
            if (theLevel < theMaxIndex)
            {
                // Joins parts 0 through theMaxIndex - theLevel. The first part is taken without a
                // leading separator so the result does not start with a backslash.
                for (int i = 0; i <= theMaxIndex - theLevel; i++)
                {
                    if (0 == i)
                        theTrimmedPath = thePathParts[i];
                    else
                        theTrimmedPath = theTrimmedPath + "\\" + thePathParts[i];
                }
            }
            else
            {
                theTrimmedPath = theStartingDirectory;
            }
            return theTrimmedPath;
        }

        /// <summary>
        /// Walks up from the executable's directory past any trailing "Debug", "Release" or "bin"
        /// segments and returns the first directory above them. For example "C:\proj\App\bin\Debug"
        /// gives "C:\proj\App". The names are compared case-sensitively.
        /// </summary>
        static public string GetWorkingDirectory()
        {
            string theWorkingDirectory = "";
            string theExecutablePath = Application.ExecutablePath;
            string thePath = Path.GetDirectoryName(theExecutablePath);
            string[] thePathParts = thePath.Split('\\');
            int thePathUpperBound = thePathParts.GetUpperBound(0);
            // The loop stops before index 0, so the first segment is never tested. If every
            // segment above it is Debug, Release or bin, as in "C:\bin\Debug", the method returns
            // an empty string.
            while (!(thePathUpperBound <= thePathParts.GetLowerBound(0)))
            {
                if ("Debug" == thePathParts[thePathUpperBound])
                {
                }
                else if ("Release" == thePathParts[thePathUpperBound])
                {
                }
                else if ("bin" == thePathParts[thePathUpperBound])
                {
                }
                else
                {
                    // Rebuilds the path from segment 0 up to the kept segment, adding a backslash
                    // after each part.
                    for (int j=0; j<=thePathUpperBound; j++)
                        theWorkingDirectory = theWorkingDirectory + thePathParts[j] + "\\";
                    // Trim removes the separator left after the last segment by the loop above.
                    theWorkingDirectory = theWorkingDirectory.Trim('\\');
                    break;
                }
                thePathUpperBound--;
            }
            return theWorkingDirectory;
        }

        /// <summary>
        /// The argument is treated as a file path: its directory, not the path itself, is scanned.
        /// An empty argument means the running executable's own directory. Only the top directory
        /// is searched, and the result lists full paths with all EXEs first, then all DLLs.
        /// </summary>
        static public ArrayList GetExecutableFiles(string theFullpath = "")
        {
            ArrayList theExeFiles = new ArrayList();
            // Ensure given path.
            string theInputString = (String.Empty == theFullpath) ? Application.ExecutablePath : theFullpath;
            // Clean up input path.
            string thePathName = Path.GetDirectoryName(theInputString);
            // Collect EXEs in path.
            var theExecutables = Directory.EnumerateFiles(thePathName, "*.exe");
            foreach (var theExecutable in theExecutables)
                theExeFiles.Add(theExecutable);
            // Collect DLLs in path.
            var theDynamicLinkLibraries = Directory.EnumerateFiles(thePathName, "*.dll");
            foreach (var theDynamicLinkLibrary in theDynamicLinkLibraries)
                theExeFiles.Add(theDynamicLinkLibrary);
            return theExeFiles;
        }

        /// <summary>
        /// Produces "FileName=...,OriginalFilename=...,...,BuildDTG=&lt;date&gt;". Every field but
        /// the last ends in a comma, and ShowFileVersionInfo, GetFieldLengths and
        /// GetSelectedFieldValues rely on this Key=Value layout to read fields back. Empty, null
        /// and numeric version fields are written by string.Format, so a null value leaves an empty
        /// text after the equals sign.
        /// </summary>
        static public string GetExecutableFileInfo(string theFullpath="")
        {
            // Ensure given path.
            string theInputString = (String.Empty == theFullpath) ? Application.ExecutablePath : theFullpath;
            FileVersionInfo theVersionInfo = FileVersionInfo.GetVersionInfo(theInputString);
            string theFileInfo = "";
            theFileInfo += string.Format("FileName={0},", theVersionInfo.FileName);
            theFileInfo += string.Format("OriginalFilename={0},", theVersionInfo.OriginalFilename);
            theFileInfo += string.Format("InternalName={0},", theVersionInfo.InternalName);
            theFileInfo += string.Format("FileVersion={0},", theVersionInfo.FileVersion);
            theFileInfo += string.Format("ProductName={0},", theVersionInfo.ProductName);
            theFileInfo += string.Format("ProductVersion={0},", theVersionInfo.ProductVersion);
            theFileInfo += string.Format("CompanyName={0},", theVersionInfo.CompanyName);
            theFileInfo += string.Format("LegalCopyright={0},", theVersionInfo.LegalCopyright);
            theFileInfo += string.Format("LegalTrademarks={0},", theVersionInfo.LegalTrademarks);
            theFileInfo += string.Format("FileDescription={0},", theVersionInfo.FileDescription);
            theFileInfo += string.Format("Comments={0},", theVersionInfo.Comments);
            theFileInfo += string.Format("ProductPrivatePart={0},", theVersionInfo.ProductPrivatePart);
            theFileInfo += string.Format("FileBuildPart={0},", theVersionInfo.FileBuildPart);
            theFileInfo += string.Format("FileMajorPart={0},", theVersionInfo.FileMajorPart);
            theFileInfo += string.Format("FileMinorPart={0},", theVersionInfo.FileMinorPart);
            theFileInfo += string.Format("FilePrivatePart={0},", theVersionInfo.FilePrivatePart);
            theFileInfo += string.Format("IsDebug={0},", theVersionInfo.IsDebug);
            theFileInfo += string.Format("IsPatched={0},", theVersionInfo.IsPatched);
            theFileInfo += string.Format("IsPreRelease={0},", theVersionInfo.IsPreRelease);
            theFileInfo += string.Format("IsPrivateBuild={0},", theVersionInfo.IsPrivateBuild);
            theFileInfo += string.Format("IsSpecialBuild={0},", theVersionInfo.IsSpecialBuild);
            theFileInfo += string.Format("Language={0},", theVersionInfo.Language);
            theFileInfo += string.Format("PrivateBuild={0},", theVersionInfo.PrivateBuild);
            theFileInfo += string.Format("ProductBuildPart={0},", theVersionInfo.ProductBuildPart);
            theFileInfo += string.Format("ProductMajorPart={0},", theVersionInfo.ProductMajorPart);
            theFileInfo += string.Format("ProductMinorPart={0},", theVersionInfo.ProductMinorPart);
            theFileInfo += string.Format("SpecialBuild={0},", theVersionInfo.SpecialBuild);
            // BuildDTG is the file's last write time, the same source GetExecutableDate uses for
            // the running executable.
            DateTime buildDate = System.IO.File.GetLastWriteTime(theInputString);
            theFileInfo += string.Format("BuildDTG={0}", buildDate);
            return theFileInfo;
        }

        /// <summary>
        /// Returns one "Field=Value" line per matching field, in the order the fields appear in the
        /// info string, not in the order of theSelectedFields. An empty selection falls back to the
        /// four fields the table display uses.
        /// </summary>
        static public string ShowFileVersionInfo(string theFileVersionInfo,
                                                 string[] theSelectedFields)
        {
            string[] theFields = (theSelectedFields.Count() > 0) ?
                theSelectedFields :
                new string[] { "InternalName", "ProductVersion", "BuildDTG", "CompanyName" };
            string[] theInfo = Regex.Split(theFileVersionInfo, @",(?=\w+=)");   // Split before each field name: a comma in a value stays.
            string theSelectedFieldInfo = "";
            foreach (var theInfoItem in theInfo)
            {
                // Only the text before the first '=' and the text between the first and second '='
                // are used as name and value.
                string[] theInfoPortions = theInfoItem.Split(new char[] { '=' });
                if (theFields.Contains(theInfoPortions[0]))
                    theSelectedFieldInfo += string.Format("{0}={1}\r\n", theInfoPortions[0], theInfoPortions[1]);
            }
            return theSelectedFieldInfo;
        }

        /// <summary>
        /// Returns the value lengths of the selected fields in the order of theFields, taking the
        /// first match for each. A field not found in the string adds no entry, so the list can be
        /// shorter than theFields.
        /// </summary>
        static public ArrayList GetFieldLengths(string theFileVersionInfo,
                                                string[] theSelectedFields)
        {
            ArrayList theFieldLengths = new ArrayList();
            string[] theFields = (theSelectedFields.Count() > 0) ?
                theSelectedFields :
                new string[] { "InternalName", "ProductVersion", "BuildDTG", "CompanyName" };
            string[] theInfo = Regex.Split(theFileVersionInfo, @",(?=\w+=)");   // Split before each field name: a comma in a value stays.
            foreach (var theField in theFields)
            {
                foreach (var theInfoItem in theInfo)
                {
                    string[] theInfoPortions = theInfoItem.Split(new char[] { '=' });
                    if (theInfoPortions[0] == theField)
                    {
                        theFieldLengths.Add(theInfoPortions[1].Length);
                        break;
                    }
                }
            }
            return theFieldLengths;
        }

        /// <summary>
        /// Same lookup as GetFieldLengths but returns the values themselves, so the two lists stay
        /// index-aligned for the same input.
        /// </summary>
        static public ArrayList GetSelectedFieldValues(string theFileVersionInfo,
                                                       string[] theSelectedFields)
        {
            ArrayList theFieldValues = new ArrayList();
            string[] theFields = (theSelectedFields.Count() > 0) ?
                theSelectedFields :
                new string[] { "InternalName", "ProductVersion", "BuildDTG", "CompanyName" };
            string[] theInfo = Regex.Split(theFileVersionInfo, @",(?=\w+=)");   // Split before each field name: a comma in a value stays.
            foreach (var theField in theFields)
            {
                foreach (var theInfoItem in theInfo)
                {
                    string[] theInfoPortions = theInfoItem.Split(new char[] { '=' });
                    if (theInfoPortions[0] == theField)
                    {
                        theFieldValues.Add(theInfoPortions[1]);
                        break;
                    }
                }
            }
            return theFieldValues;
        }

        /// <summary>
        /// Widens theCurrentMaxLengths in place to the element-wise maximum. For example [6,7,15,7]
        /// against [10,5,19,9] becomes [10,7,19,9].
        /// </summary>
        static public void GetMaxFieldLengths(ref ArrayList theCurrentMaxLengths,
                                              ArrayList theCurrentLengths)
        {
            if (theCurrentMaxLengths.Count < theCurrentLengths.Count)
            {
                // When the incoming list has more entries, the reference itself is replaced with
                // it, so the caller's variable then points at theCurrentLengths.
                theCurrentMaxLengths = theCurrentLengths;
            }
            else
            {
                // Only indexes present in the current maximum list are compared; each entry is
                // unboxed to int because ArrayList holds objects.
                for (int i = 0; i < theCurrentMaxLengths.Count; i++)
                {
                    if ((int)theCurrentMaxLengths[i] < (int)theCurrentLengths[i])
                        theCurrentMaxLengths[i] = theCurrentLengths[i];
                }
            }
        }

        /// <summary>
        /// Pads each field on the right to its column width and follows it with one space. Every
        /// line ends with "\r\n".
        /// </summary>
        static public string DisplayDataLine(ref ArrayList theDataFields,
                                             ref ArrayList theMaximumFieldLengths)
        {
            string theInfoLine = "";
            int theItems = -1;
            if (theDataFields.Count != theMaximumFieldLengths.Count)
            {
                theItems = (theDataFields.Count < theMaximumFieldLengths.Count) ?
                    theDataFields.Count : theMaximumFieldLengths.Count;
            }
            else
            {
                theItems = theDataFields.Count;
                for (int i = 0; i < theItems; i++)
                {
                    // Builds an alignment format such as "{0,-10} "; a value longer than the width
                    // is printed in full, not truncated.
                    string theFormat = "{0,-" + theMaximumFieldLengths[i] + "} ";
                    theInfoLine += string.Format(theFormat, theDataFields[i]);
                }
            }
            theInfoLine += "\r\n";
            return theInfoLine;
        }

        static public string DisplayExecutableInfo()
        {
            string theInfo = "";
            // The header names follow the default field order InternalName, ProductVersion,
            // BuildDTG, CompanyName, so header and data columns match by index.
            ArrayList theHeaderFields = new ArrayList(
                new String[] { "MODULE", "VERSION", "BUILD DATE/TIME", "COMPANY" });
            // Obtain list of candidate executable modules.
            ArrayList theExecutables = GetExecutableFiles();
            ArrayList theMaximumFieldLengths = new ArrayList();
            // Seeding the widths with the header lengths keeps each column at least as wide as its
            // title, for example 15 for "BUILD DATE/TIME".
            foreach (var theHeaderField in theHeaderFields)
                theMaximumFieldLengths.Add(theHeaderField.ToString().Length);
            // First pass: reads each file's version info only to find the widest value per column,
            // so all rows can share one width.
            foreach (var theExecutable in theExecutables)
            {
                string theExecutableInfo = GetExecutableFileInfo(theExecutable.ToString());
                // The empty array selects the four default fields.
                ArrayList theCurrentMaxFieldLengths = GetFieldLengths(theExecutableInfo, new string[] {});
                GetMaxFieldLengths(ref theMaximumFieldLengths, theCurrentMaxFieldLengths);
            }
            theInfo += DisplayDataLine(ref theHeaderFields, ref theMaximumFieldLengths);
            // Second pass: reads each file's version info again and formats the default field
            // values with the final widths.
            foreach (var theExecutable in theExecutables)
            {
                string theExecutableInfo = GetExecutableFileInfo(theExecutable.ToString());
                ArrayList theDataFields = GetSelectedFieldValues(theExecutableInfo, new string[] { });
                theInfo += DisplayDataLine(ref theDataFields, ref theMaximumFieldLengths);
            }
            return theInfo;
        }

        /// <summary>
        /// Formats the exception's source, message and full ToString text, which includes the stack
        /// trace, as labelled lines under an "EXCEPTION:" heading.
        /// </summary>
        public static string ShowException(Exception e)
        {
            string theErrorInfo = "EXCEPTION:\r\n";
            theErrorInfo += "Source=" + e.Source + "\r\n";
            theErrorInfo += "Message=" + e.Message + "\r\n";
            theErrorInfo += "String=" + e.ToString() + "\r\n";
            return theErrorInfo;
        }

    }
}
