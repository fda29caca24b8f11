// The rules the jobs rest on in GLOBALS: the settings file (INICFG_LIB.IniConfigFile) and the
// journal (JRNL_LIB.Journal).
using System;
using System.Collections;
using System.IO;
using INICFG_LIB;
using JRNL_LIB;
using Xunit;

namespace RCS_8_10_Control.Tests
{
  public class GlobalsTests
  {
    /// <summary>
    /// Each test gets its own temporary file, so no two tests share one.
    /// </summary>
    private static string NewFile(string theText)
    {
      string xFile = Path.Combine(Path.GetTempPath(), "rcs_ini_" + Guid.NewGuid().ToString("N") + ".ini");
      File.WriteAllText(xFile, theText);
      return xFile;
    }

    /// <summary>
    /// Holds a commented key, a blank line, a lower-case header and values that contain '=' or a
    /// trailing comment.
    /// </summary>
    private const string C_Ini = "; settings\n[Network]\nUDP_Broadcast.02=127.0.0.1:2 ; second\nUDP_Receive.01=1\nUDP_Broadcast.01=127.0.0.1:1\n"
      + ";UDP_Broadcast.03=commented\n\n[antennaswitches]\nBeam-20m=SW1=3,SW2=1\n[Frequencies]\n20m=14000-14350=Beam-20m\n";

    [Fact]
    public void Ini_Keys_In_File_Order_Values_Holding_Equals_Comments_And_Missing_Keys()
    {
      IniConfigFile xIni = new IniConfigFile(NewFile(C_Ini), true);
      // Keys come in file order, and the section name matches whatever its case.
      Assert.Equal(new ArrayList { "UDP_Broadcast.02", "UDP_Broadcast.01" }, xIni.GetKeys("network", @"^UDP_Broadcast\S*"));
      // The commented line has no key, so the catch-all pattern finds three.
      Assert.Equal(3, xIni.GetKeys("Network", @"[^;\s]+").Count);
      Assert.Equal("127.0.0.1:2", xIni.GetParameter("Network", "udp_broadcast.02"));
      Assert.Equal("SW1=3,SW2=1", xIni.GetParameter("AntennaSwitches", "Beam-20m"));
      Assert.Equal("14000-14350=Beam-20m", xIni.GetParameter("Frequencies", "20m"));
      Assert.Equal("", xIni.GetParameter("Network", "UDP_Broadcast.03"));
      Assert.Equal("", xIni.GetParameter("Missing", "20m"));
      Assert.Empty(xIni.GetKeys("Missing", ".*"));
    }

    [Fact]
    public void Ini_Set_Replaces_In_Place_Adds_To_Its_Section_Or_Adds_The_Section()
    {
      string xFile = NewFile(C_Ini);
      IniConfigFile xIni = new IniConfigFile(xFile, true);
      xIni.SetParameter("Network", "UDP_Receive.01", "5", "Port");
      // The same section named in other case, with a blank comment; then a section not yet in the
      // file, with comment column 30.
      xIni.SetParameter("NETWORK", "UDP_Receive.02", "6", "", 41);
      xIni.SetParameter("Timing", "Polling.Status", "200", "Status", 30);

      string[] xLines = File.ReadAllLines(xFile);
      // The replaced line keeps its place at index 3; padded to 40, its "; " starts at column 41.
      Assert.Equal("UDP_Receive.01=5".PadRight(40) + "; Port", xLines[3]);
      // Inserted after the commented line, before the blank line ahead of the next section.
      Assert.Equal("UDP_Receive.02=6", xLines[6]);
      // The new section follows a blank line, and column 30 pads key=value to 29 characters.
      Assert.Equal(new string[] { "[Frequencies]", "20m=14000-14350=Beam-20m", "", "[Timing]", "Polling.Status=200".PadRight(29) + "; Status" },
        new ArraySegment<string>(xLines, xLines.Length - 5, 5));
      // A fresh object reads the value back from disk.
      Assert.Equal("5", new IniConfigFile(xFile, false).GetParameter("Network", "UDP_Receive.01"));
    }

    [Fact]
    public void Ini_Reports_Outside_Edits_By_Section_And_Never_Overwrites_Them()
    {
      string xFile = NewFile(C_Ini);
      IniConfigFile xIni = new IniConfigFile(xFile, true);
      xIni.SetParameter("Network", "UDP_Receive.01", "5", "");
      // The object's own writes are never reported.
      Assert.Empty(xIni.GetChangedSections());

      // The edit changes two sections and adds one; the next write first rereads, so the edits
      // survive and are reported in file order with the file's spelling of each name.
      File.WriteAllText(xFile, File.ReadAllText(xFile).Replace("SW1=3", "SW1=4").Replace("[Frequencies]", "[Frequencies]\n40m=7000-7300=Beam-20m") + "[Buttons]\nANT-1=Beam-20m\n");
      xIni.SetParameter("Network", "UDP_Receive.02", "6", "");
      Assert.Equal(new ArrayList { "antennaswitches", "Frequencies", "Buttons" }, xIni.GetChangedSections());
      // Each change is reported once.
      Assert.Empty(xIni.GetChangedSections());
      Assert.Equal("SW1=4,SW2=1", xIni.GetParameter("AntennaSwitches", "Beam-20m"));
      Assert.Contains("40m=7000-7300=Beam-20m", File.ReadAllText(xFile));

      File.WriteAllText(xFile, "[Timing]\nPolling.Status=1\n");
      // The new file's only section comes first, then those removed, in their old order.
      Assert.Equal(new ArrayList { "Timing", "Network", "antennaswitches", "Frequencies", "Buttons" }, xIni.GetChangedSections());
    }

    [Fact]
    public void Ini_File_Is_Created_Empty_And_Stamped()
    {
      string xFile = Path.Combine(Path.GetTempPath(), "rcs_ini_" + Guid.NewGuid().ToString("N") + ".ini");
      IniConfigFile xIni = new IniConfigFile(xFile, true);
      // A missing file is created empty.
      Assert.Equal("", File.ReadAllText(xFile));
      xIni.SetUpdateDateTime();
      Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), xIni.GetParameter("ConfigControl", "LastUpdate"));
    }

    [Fact]
    public void Journal_Writes_Timestamped_Lines_Into_A_New_Folder_And_Clears()
    {
      // Two folders that don't exist yet; Journal creates them on its first write.
      string xFile = Path.Combine(Path.GetTempPath(), "rcs_jrnl_" + Guid.NewGuid().ToString("N"), "Logs", "test.log");
      Journal xJournal = new Journal(xFile);
      xJournal.WriteHeader("begin");
      // The trailing CRLF is trimmed, so the message stays one line.
      xJournal.WriteTS("retention\r\n", 9999, "");
      xJournal.WriteTrailer("end");
      string[] xLines = File.ReadAllLines(xFile);
      Assert.Equal(3, xLines.Length);
      // Each line starts with the date and time to the millisecond.
      Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} begin$", xLines[0]);
      Assert.EndsWith(" retention", xLines[1]);
      Assert.EndsWith(" end", xLines[2]);
      xJournal.Clear();
      Assert.Equal("", File.ReadAllText(xFile));
    }
  }
}
