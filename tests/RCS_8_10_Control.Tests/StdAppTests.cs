// The jobs of STD_APP.StdApp under the RCS form (J9-J14): size and location, closing, critical
// files, view logs, log retention, expiry.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BASIC_APP;
using Xunit;

namespace RCS_8_10_Control.Tests
{
  public class StdAppTests
  {
    // THE FORM, WITH ITS RESTART RECORDED INSTEAD OF RESTARTING THE TEST HOST, AND ITS CONFIGURATION SAVES COUNTED
    public class RestartRecordingForm : RCS_8_10_Control_Form
    {
      /// <summary>
      /// RESTARTS COUNTS EACH CALL TO SystemRestart, SO A TEST CAN SEE THAT A RESTART WAS ASKED FOR
      /// WHILE THE TEST PROCESS KEEPS RUNNING.
      /// </summary>
      public int Restarts = 0;
      public int Saves = 0;

      /// <summary>
      /// THE BASE IS NOT CALLED HERE, SO THE REAL RESTART NEVER RUNS UNDER THESE TESTS.
      /// </summary>
      protected override void SystemRestart()
      {
        Restarts++;
      }

      public override bool ConfigSave()
      {
        Saves++;
        // THE BASE SAVE STILL RUNS AFTER THE COUNT, SO THE INI IS WRITTEN JUST AS IN THE PLAIN
        // FORM.
        return base.ConfigSave();
      }

      public void ResetControls_Now()
      {
        // GIVES THE TEST A WAY TO CALL THE PROTECTED ResetControls_StdApp.
        ResetControls_StdApp();
      }
    }

    /// <summary>
    /// READS ONE KEY OF THE Display SECTION FROM THE CONFIGURATION THE APP HOLDS IN
    /// BasicApp.Globals.
    /// </summary>
    private static string Display(string theKey)
    {
      return BasicApp.Globals.ConfigFile.GetParameter("Display", theKey);
    }

    [Fact]
    public void J9_Size_Slots_Save_And_Restore_Size_And_Location()
    {
      using (Peer xPeer = new Peer())
      {
        using (RCS_8_10_Control_Form xForm = Harness.Start(xPeer.Ini()))
        {
          // CHOOSING SLOT 2 IS EXPECTED TO STORE CurrentSize AT ONCE AND TO GIVE THE FORM SLOT 2'S
          // SIZE OF 400,200, SINCE NOTHING HAS BEEN SAVED TO THAT SLOT YET.
          Harness.Find<NumericUpDown>(xForm, "TW_SIZE").Value = 2;
          Assert.Equal("2", Display("CurrentSize"));
          Assert.Equal(new Size(400, 200), xForm.Size);

          Button xSize = Harness.Find<Button>(xForm, "B_SIZE");
          // THE FORM IS RESIZED AND MOVED FIRST, SO THE CLICK BELOW HAS NEW VALUES TO STORE.
          xForm.Size = new Size(560, 720);
          xForm.Location = new Point(30, 40);
          // A PLAIN LEFT CLICK STORES THE SIZE UNDER THE SLOT'S OWN KEY Form.Size.2, BUT THE
          // LOCATION UNDER THE SHARED KEY Form.Location, AND SETS THE SLOT'S SCROLL BARS TO NO.
          Harness.MouseUp(xSize, MouseButtons.Left);
          Assert.Equal("560,720", Display("Form.Size.2"));
          Assert.Equal("30,40", Display("Form.Location"));
          Assert.Equal("NO", Display("ScrollBars.2"));

          // EACH RIGHT CLICK TURNS THE SLOT'S SCROLL BARS OVER, SO TWO CLICKS COME BACK TO NO
          // WHILE THE SAVED SIZE STAYS 560,720.
          Harness.MouseUp(xSize, MouseButtons.Right);
          Assert.True(xForm.AutoScroll);
          Assert.Equal("YES", Display("ScrollBars.2"));
          Harness.MouseUp(xSize, MouseButtons.Right);
          Assert.Equal("NO", Display("ScrollBars.2"));
          Assert.Equal("560,720", Display("Form.Size.2"));

          // SHIFT WITH A LEFT CLICK STORES THE LOCATION UNDER THE SLOT'S OWN KEY Form.Location.2;
          // CONTROL WITH A LEFT CLICK CLEARS THAT KEY TO AN EMPTY VALUE.
          Harness.KeyDown(xSize, Keys.Shift);
          Harness.MouseUp(xSize, MouseButtons.Left);
          Assert.Equal("30,40", Display("Form.Location.2"));
          Harness.KeyDown(xSize, Keys.Control);
          Harness.MouseUp(xSize, MouseButtons.Left);
          Assert.Equal("", Display("Form.Location.2"));
          // AFTER THIS, Form.Location STILL HOLDS 30,40 AND Form.Location.2 HOLDS 50,60, SO THE
          // SECOND START OPENING AT 50,60 SHOWS THAT THE SLOT'S OWN LOCATION WINS.
          xForm.Location = new Point(50, 60);
          Harness.KeyDown(xSize, Keys.Shift);
          Harness.MouseUp(xSize, MouseButtons.Left);
          xForm.Close();
        }
        // THE SECOND START GETS NO NEW INI, SO IT CAN ONLY SEE WHAT THE FIRST FORM SAVED.
        using (RCS_8_10_Control_Form xForm = Harness.Launch<RCS_8_10_Control_Form>())
        {
          Assert.Equal(2, Harness.Find<NumericUpDown>(xForm, "TW_SIZE").Value);
          Assert.Equal(new Size(560, 720), xForm.Size);
          Assert.Equal(new Point(50, 60), xForm.Location);
          xForm.Close();
        }
      }
    }

    [Fact]
    public void J10_Closing_Saves_Settings_And_Critical_Files_And_Writes_The_Trailer()
    {
      using (Peer xPeer = new Peer())
      using (RCS_8_10_Control_Form xForm = Harness.Start(xPeer.Ini()))
      {
        string xFolder = BasicApp.Globals.Directory;
        // A FILE IN THE APP FOLDER THAT CLOSING IS EXPECTED TO COPY INTO CriticalFiles.
        File.WriteAllText(Path.Combine(xFolder, "bands.csv"), "20m,14000,14350");
        // THESE TWO CLICKS CHANGE SETTINGS THAT THE SAVED INI MUST THEN SHOW: A MANUAL ANTENNA
        // SELECTION, AND ANT-6 NAMED Beam-20m.
        Harness.Find<Button>(xForm, "B_ANT_3").PerformClick();
        Harness.MouseUp(Harness.Find<Button>(xForm, "B_ANT_6"), MouseButtons.Right);
        xForm.Close();

        string xIni = File.ReadAllText(Harness.IniPath(xFolder));
        Assert.Contains("Antenna.Selection=MANUAL", xIni);
        Assert.Equal("Beam-20m", BasicApp.Globals.ConfigFile.GetParameter("Buttons", "ANT-6"));
        Assert.Contains("Polling.Status=200", xIni);
        Assert.Contains("Form.Size.1=533,694", xIni);
        // THE SAVE DATE IS CHECKED AGAINST TODAY'S DATE AS yyyy-MM-dd.
        Assert.Contains("LastUpdate=" + DateTime.Now.ToString("yyyy-MM-dd"), xIni);
        Assert.Equal("20m,14000,14350", File.ReadAllText(Path.Combine(xFolder, "CriticalFiles", "bands.csv")));
        Assert.Contains("[Display]", File.ReadAllText(Path.Combine(xFolder, "CriticalFiles", Harness.C_ProductName + ".ini")));
        Assert.Contains("RCS Antenna Control - End Execution", File.ReadAllText(Harness.JournalPath(xFolder)));
      }
    }

    [Fact]
    public void Closing_After_A_Control_Reset_Saves_Once()
    {
      using (Peer xPeer = new Peer())
      using (RestartRecordingForm xForm = Harness.Start<RestartRecordingForm>(xPeer.Ini()))
      {
        // A RESET FOLLOWED BY A CLOSE MUST CALL ConfigSave ONLY ONCE IN ALL.
        xForm.ResetControls_Now();
        xForm.Close();
        Assert.Equal(1, xForm.Saves);
      }
    }

    [Fact]
    public void J11_Load_Critical_Files_Copies_Them_Back_And_Restarts()
    {
      using (Peer xPeer = new Peer())
      using (RestartRecordingForm xForm = Harness.Start<RestartRecordingForm>(xPeer.Ini()))
      {
        string xFolder = BasicApp.Globals.Directory;
        string xIni = Harness.IniPath(xFolder);
        Directory.CreateDirectory(Path.Combine(xFolder, "CriticalFiles"));
        // THE BACKUP INI DIFFERS FROM THE LIVE ONE ONLY IN Polling.Status, SO READING 300 AFTER
        // THE LOAD SHOWS THE BACKUP WAS COPIED BACK AND READ AGAIN.
        File.WriteAllText(Path.Combine(xFolder, "CriticalFiles", Harness.C_ProductName + ".ini"), File.ReadAllText(xIni).Replace("Polling.Status=200", "Polling.Status=300"));
        // A FILE SAVED ONLY IN THE BACKUP COMES BACK; ONE WITH NO SAVED COPY STAYS AS IT IS
        File.WriteAllText(Path.Combine(xFolder, "CriticalFiles", "bands.csv"), "20m,14000,14350");
        // notes.csv HAS NO COPY IN CriticalFiles, SO THE LOAD MUST LEAVE IT ALONE.
        File.WriteAllText(Path.Combine(xFolder, "notes.csv"), "unsaved");

        Harness.ToolsMenuItem(xForm, "Load Critical Files").PerformClick();
        // THE LOAD ENDS BY ASKING FOR ONE RESTART, WHICH THE TEST FORM ONLY COUNTS.
        Assert.Equal(1, xForm.Restarts);
        Assert.Equal("300", BasicApp.Globals.ConfigFile.GetParameter("Timing", "Polling.Status"));
        Assert.Equal("20m,14000,14350", File.ReadAllText(Path.Combine(xFolder, "bands.csv")));
        Assert.Equal("unsaved", File.ReadAllText(Path.Combine(xFolder, "notes.csv")));
        Harness.Pump(1500);
        xForm.Close();
      }
    }

    [Fact]
    public void J12_View_Logs_Opens_The_Chosen_Log_In_The_Editor()
    {
      // THE ORIGINAL PATH IS KEPT SO THE finally BLOCK CAN PUT IT BACK.
      string xPath = Environment.GetEnvironmentVariable("PATH");
      string xEditorFolder = Path.Combine(Path.GetTempPath(), "rcs_editor_" + Guid.NewGuid().ToString("N"));
      string xOpened = Path.Combine(xEditorFolder, "opened.txt");
      Directory.CreateDirectory(xEditorFolder);
      File.WriteAllText(Path.Combine(xEditorFolder, "notepad.exe"), "#!/bin/sh\necho \"$@\" > " + xOpened + "\n");
      System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(xEditorFolder, "notepad.exe")).WaitForExit();
      Environment.SetEnvironmentVariable("PATH", xEditorFolder + ":" + xPath);
      try
      {
        using (Peer xPeer = new Peer())
        using (RCS_8_10_Control_Form xForm = Harness.Start(xPeer.Ini()))
        {
          // THE USER TYPES THE LOG'S NAME INTO THE FILE DIALOG AND PRESSES OPEN
          Timer xUser = new Timer();
          // THE MENU CLICK BELOW IS EXPECTED TO BLOCK WHILE THE FILE DIALOG IS OPEN, SO THE TIMER,
          // TICKING EVERY 300 MS, PLAYS THE USER FROM INSIDE THE DIALOG'S MESSAGE LOOP.
          xUser.Interval = 300;
          xUser.Tick += delegate
          {
            foreach (Form xDialog in Application.OpenForms)
            {
              // THE FIRST OPEN FORM OTHER THAN THE MAIN ONE IS TAKEN AS THE DIALOG, AND THE TIMER
              // STOPS AT ONCE SO IT ACTS ONLY ONCE.
              if (xDialog == xForm) continue;
              xUser.Stop();
              foreach (Control xControl in xDialog.Controls)
              {
                // ONLY AN EMPTY COMBO BOX IS FILLED, AND THE NAME IS SET BEFORE Open IS PRESSED IN
                // THE SECOND PASS.
                if (xControl is ComboBox && xControl.Text == "") xControl.Text = Harness.C_ProductName + ".log";
              }
              foreach (Control xControl in xDialog.Controls)
              {
                if (xControl is Button && xControl.Text == "Open") ((Button)xControl).PerformClick();
              }
              return;
            }
          };
          xUser.Start();
          Harness.ToolsMenuItem(xForm, "View Logs").PerformClick();
          xUser.Dispose();

          // THE EDITOR RUNS AS ITS OWN PROCESS, SO THE TEST WAITS FOR ITS OUTPUT TO APPEAR INSTEAD
          // OF READING IT AT ONCE.
          Assert.True(Harness.WaitFor(() => File.Exists(xOpened) && File.ReadAllText(xOpened).Length > 0));
          // THE LOG NAME TYPED INTO THE DIALOG MUST REACH THE EDITOR AS THE FULL PATH OF THE
          // JOURNAL.
          Assert.Equal(Path.GetFullPath(Harness.JournalPath(BasicApp.Globals.Directory)), File.ReadAllText(xOpened).Trim());
          Assert.Equal(new string[] { "View Logs", "", "" }, Harness.StatusBar(xForm));
          xForm.Close();
        }
      }
      finally
      {
        Environment.SetEnvironmentVariable("PATH", xPath);
      }
    }

    [Fact]
    public void J13_Log_Retention_Deletes_And_Archives_At_Start()
    {
      using (Peer xPeer = new Peer())
      {
        // UNDER THESE RULES AND THE FILE TIMES SET BELOW, THE TEST EXPECTS THE THREE-DAY-OLD
        // aged.txt TO BE DELETED AND fresh.txt TO STAY, aged.keep TO STAY BECAUSE IT DOES NOT
        // MATCH \.txt$, AND THE HOUR-OLD older.dat TO MOVE TO Archive WHILE newest.dat STAYS.
        string xFolder = Harness.NewFolder(Harness.Section(xPeer.Ini(), "Logging", "Log.Retention.Enforced=YES\nDelete.01=Old,,\\.txt$,2,5\nArchive.01=Work,Archive,\\.dat$,-1,1"));
        string xOld = Path.Combine(xFolder, "Old");
        string xWork = Path.Combine(xFolder, "Work");
        Directory.CreateDirectory(xOld);
        Directory.CreateDirectory(xWork);
        foreach (string xName in new string[] { "Old/aged.txt", "Old/fresh.txt", "Old/aged.keep", "Work/older.dat", "Work/newest.dat" })
        {
          File.WriteAllText(Path.Combine(xFolder, xName), xName);
        }
        File.SetLastWriteTime(Path.Combine(xOld, "aged.txt"), DateTime.Now.AddDays(-3));
        File.SetLastWriteTime(Path.Combine(xOld, "aged.keep"), DateTime.Now.AddDays(-3));
        File.SetLastWriteTime(Path.Combine(xWork, "older.dat"), DateTime.Now.AddHours(-1));

        // RETENTION RUNS WHILE THE FORM STARTS, SO ITS EFFECTS CAN BE CHECKED AS SOON AS LAUNCH
        // RETURNS.
        using (RCS_8_10_Control_Form xForm = Harness.Launch<RCS_8_10_Control_Form>())
        {
          Assert.False(File.Exists(Path.Combine(xOld, "aged.txt")));
          Assert.True(File.Exists(Path.Combine(xOld, "fresh.txt")));
          Assert.True(File.Exists(Path.Combine(xOld, "aged.keep")));
          Assert.True(File.Exists(Path.Combine(xWork, "newest.dat")));
          Assert.False(File.Exists(Path.Combine(xWork, "older.dat")));
          Assert.True(File.Exists(Path.Combine(xFolder, "Archive", "older.dat")));
          xForm.Close();
        }

        // THE JOURNAL NAMES THE FOLDER A FILE WAS ARCHIVED TO (THE RCS FORM CLEARS IT AT START: A PLAIN StdApp)
        File.WriteAllText(Path.Combine(xWork, "later.dat"), "later");
        // THE HOUR-OLD later.dat GIVES THE PLAIN StdApp A FILE TO ARCHIVE, AND THE JOURNAL LINE IT
        // WRITES NAMES THE TARGET WITH A BACKSLASH AND A CRLF ENDING.
        File.SetLastWriteTime(Path.Combine(xWork, "later.dat"), DateTime.Now.AddHours(-1));
        // BUILDING AND DISPOSING A PLAIN StdApp RUNS ITS START-UP RETENTION ONCE.
        new STD_APP.StdApp().Dispose();
        Assert.Contains("To:   " + BasicApp.Globals.Directory + "\\Archive\r\n", File.ReadAllText(Harness.JournalPath(xFolder)));
      }
    }

    [Fact]
    public void J14_Expiry_By_The_Builds_Age()
    {
      using (Peer xPeer = new Peer())
      using (RCS_8_10_Control_Form xForm = Harness.Start(xPeer.Ini()))
      {
        // WITH A PERIOD OF -1 NOTHING EXPIRES, AND THE WARNING PERIOD IS int.MaxValue.
        Assert.Equal(-1, xForm.ExpirationPeriod);
        Assert.False(xForm.ApplicationIsExpired());
        Assert.Equal(int.MaxValue, xForm.CalculateWarningPeriod());

        // THE BUILD'S AGE IN WHOLE DAYS COMES FROM THE EXECUTABLE'S LAST WRITE TIME; A PERIOD
        // EQUAL TO THAT AGE MEANS EXPIRED WITH 0 DAYS LEFT, AND AGE PLUS 10 MEANS NOT EXPIRED WITH
        // 10 DAYS OF WARNING.
        int xAge = (DateTime.Now - File.GetLastWriteTime(Application.ExecutablePath)).Days;
        xForm.ExpirationPeriod = xAge;
        Assert.True(xForm.ApplicationIsExpired());
        Assert.Equal(0, xForm.CalculateWarningPeriod());
        xForm.ExpirationPeriod = xAge + 10;
        Assert.False(xForm.ApplicationIsExpired());
        Assert.Equal(10, xForm.CalculateWarningPeriod());
        xForm.Close();
      }
    }
  }
}
