// The program's jobs (J1-J8, J15-J17) and the rules they rest on, through the form as Program
// starts it, with a UDP socket on 127.0.0.1 playing HFAUTO and the RCS relay server.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RCS_8_10_Control.Tests
{
  /// <summary>
  /// EACH TEST STARTS ITS OWN PEER AND FORM AND CLOSES THE FORM ITSELF, SO NO SOCKET, TIMER OR
  /// JOURNAL STATE CARRIES OVER FROM ONE TEST TO THE NEXT.
  /// </summary>
  public class ProgramTests
  {
    /// <summary>
    /// THE EXACT RELAY PACKETS EXPECTED FOR BEAM-20M (SW1=3, SW2=1) AND VERTICAL-40M (SW1=2,
    /// SW2=0). THE PEER MATCHES THEM AS TEXT, SO ANY CHANGE IN SPACING OR TAG ORDER FAILS THE
    /// TESTS.
    /// </summary>
    private const string C_Cmd_Beam20 = "<RCS_CMD><SW1>3</SW1><SW2>1</SW2></RCS_CMD>";
    private const string C_Cmd_Vertical40 = "<RCS_CMD><SW1>2</SW1><SW2>0</SW2></RCS_CMD>";

    /// <summary>
    /// THE ITEMS ARE COPIED INTO AN ARRAY SO THAT Assert.Equal COMPARES THE LIST ELEMENT BY
    /// ELEMENT, IN ORDER.
    /// </summary>
    private static object[] Items(Form theForm)
    {
      return new ArrayList(Harness.Find<ComboBox>(theForm, "CB_AvailableAntennas").Items).ToArray();
    }

    /// <summary>
    /// THE LABELS CHANGE ONLY AFTER A UDP PACKET OR A TIMER HAS BEEN HANDLED, SO THE TEXT IS POLLED
    /// RATHER THAN READ ONCE.
    /// </summary>
    private static bool Shows(Form theForm, string theName, string theText)
    {
      return Harness.WaitFor(() => Harness.Text(theForm, theName) == theText);
    }

    // THE BAND FOUND FOR THE FREQUENCY HFAUTO SENT (AFTER Timeout.ATU BOTH ARE CLEARED)
    private static bool ShowsBand(Form theForm, double theKHz, string theBand)
    {
      // BOTH LABELS MUST MATCH IN THE SAME POLL. THE FREQUENCY IS GIVEN IN KHZ AND FORMATTED WITH
      // N3 IN THE CURRENT CULTURE, SO 14200 BECOMES "14,200.000" UNDER EN-US.
      return Harness.WaitFor(() => Harness.Text(theForm, "L_ATU_FREQ") == "ATU FREQ=" + theKHz.ToString("N3")
        && Harness.Text(theForm, "L_BAND_SEGMENT") == "Band=" + theBand);
    }

    private static object Field(Form theForm, string theName)
    {
      // THIS READS A PRIVATE INSTANCE FIELD BY REFLECTION. A WRONG NAME MAKES GetField RETURN
      // NULL, AND THE CALL THEN THROWS.
      return typeof(RCS_8_10_Control_Form).GetField(theName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(theForm);
    }

    // HFAUTO HEARD, THEN THE USER CHECKS AUTO
    private static void SelectAuto(Form theForm, Peer thePeer, long theFrequency)
    {
      thePeer.SendHFAUTO(theFrequency);
      // WAITING FOR ATU=AVAILABLE MAKES SURE THE HFAUTO PACKET HAS BEEN HANDLED BEFORE AUTO IS
      // CHECKED.
      Assert.True(Shows(theForm, "L_ATU_STATUS", "ATU=AVAILABLE"));
      Harness.Find<RadioButton>(theForm, "RB_AUTO").Checked = true;
    }

    [Fact]
    public void J1_Start_Fills_The_Form_And_Writes_The_Journal_Header()
    {
      // THE USING BLOCKS DISPOSE THE PEER AND THE FORM EVEN WHEN AN ASSERT THROWS.
      using (Peer xPeer = new Peer())
      using (RCS_8_10_Control_Form xForm = Harness.Start(xPeer.Ini()))
      {
        Assert.Equal(new object[] { "Dipole-80m", "Vertical-40m", "Beam-20m", "Longwire" }, Items(xForm));
        // A BUTTON WITH A STORED ANTENNA SHOWS THAT ANTENNA'S NAME. B_ANT_5 HAS NONE STORED, SO IT
        // SHOWS ITS DEFAULT TEXT.
        Assert.Equal("Beam-20m", Harness.Text(xForm, "B_ANT_3"));
        Assert.Equal("ANT-5", Harness.Text(xForm, "B_ANT_5"));
        Assert.Equal("UDP RX: " + xPeer.ProgramPort, Harness.Text(xForm, "L_UDP_RX"));
        // THE RELAY PORT IS LISTED FIRST, THEN THE PROGRAM'S OWN RECEIVE PORT, BOTH ON 127.0.0.1.
        Assert.Equal(string.Format("UDP TX: 127.0.0.1:{0} 127.0.0.1:{1}", xPeer.RelayPort, xPeer.ProgramPort), Harness.Text(xForm, "L_UDP_TX"));
        Assert.Contains("RCS Antenna Control - Begin Execution", File.ReadAllText(Harness.JournalPath(BASIC_APP.BasicApp.Globals.Directory)));
        xForm.Close();
      }
    }

    [Fact]
    public void J2_Auto_Sends_The_Bands_First_Antenna_And_Times_The_ATU_Out()
    {
      using (Peer xPeer = new Peer())
      using (RCS_8_10_Control_Form xForm = Harness.Start(xPeer.Ini()))
      {
        // 14100000 HZ IS 14100 KHZ, WHICH FALLS IN THE 20M SEGMENT OF THE TEST INI, SO AUTO PICKS
        // THAT BAND'S FIRST ANTENNA, BEAM-20M.
        SelectAuto(xForm, xPeer, 14100000);
        Assert.True(xPeer.WaitFor(C_Cmd_Beam20));
        // THE COMMAND IS FOLLOWED BY A PACKET THAT NAMES THIS MACHINE AS THE CONTROL HOST.
        Assert.True(xPeer.WaitFor("<RCS_HOST>" + Dns.GetHostName() + "</RCS_HOST>"));
        Assert.True(Shows(xForm, "L_ANT_SELECTED", "Antenna=Beam-20m"));
        Assert.Equal("Band=20m", Harness.Text(xForm, "L_BAND_SEGMENT"));
        Assert.Equal("CAT FREQ=" + 14100.0.ToString("N3"), Harness.Text(xForm, "L_CAT_FREQ"));
        Assert.Equal("ATU FREQ=" + 14100.0.ToString("N3"), Harness.Text(xForm, "L_ATU_FREQ"));
        // THESE READINGS ARE COPIED FROM THE FIELDS OF THE HFAUTO PACKET THAT THE PEER SENT.
        Assert.Equal("PWR=0", Harness.Text(xForm, "L_ATU_PWR"));
        Assert.Equal("Peak=5", Harness.Text(xForm, "L_ATU_PWR_PEAK"));
        Assert.Equal("Pmax=1000", Harness.Text(xForm, "L_ATU_PWR_MAX"));
        Assert.Equal("SWR=" + 1.5.ToString("N2"), Harness.Text(xForm, "L_ATU_SWR"));

        // WHILE THE FORM'S THREAD IS BUSY A PACKET CHANGES NOTHING ITS TIMERS READ; THEN IT DOES
        xPeer.SendHFAUTO(7100000, "REMOTE", 0, "Longwire", "40m");
        System.Threading.Thread.Sleep(500);
        // AFTER 500 MS THE STORED ATU FREQUENCY STILL HOLDS THE FIRST PACKET'S VALUE. THE NEXT
        // LINE THEN WAITS FOR THE SECOND PACKET TO SHOW UP.
        Assert.Equal(14100000L, Field(xForm, "m_ATU_Frequency"));
        Assert.True(Shows(xForm, "L_ATU_ANT", "Antenna=Longwire"));

        // NO PACKETS FOR Timeout.ATU
        Assert.True(Shows(xForm, "L_ATU_STATUS", "ATU=NOT AVAILABLE"));
        xForm.Close();
      }
    }

    [Fact]
    public void J3_Remote_Follows_The_ATUs_Antenna_And_Band()
    {
      using (Peer xPeer = new Peer())
      using (RCS_8_10_Control_Form xForm = Harness.Start(xPeer.Ini()))
      {
        // AN HFAUTO PACKET IN AUTO MODE THAT NAMES LONGWIRE MAKES THE PROGRAM SEND LONGWIRE'S
        // SWITCH SETTINGS (SW1=4, SW2=0) AND SWITCH ITSELF TO REMOTE.
        xPeer.SendHFAUTO(7100000, "AUTO", 0, "Longwire", "40m");
        Assert.True(xPeer.WaitFor("<RCS_CMD><SW1>4</SW1><SW2>0</SW2></RCS_CMD>"));
        Assert.True(Shows(xForm, "L_ANT_SELECTED", "Antenna=Longwire"));
        Assert.Equal("Band=40m", Harness.Text(xForm, "L_BAND_SEGMENT"));
        Assert.True(Harness.Find<RadioButton>(xForm, "RB_REMOTE").Checked);
        xForm.Close();
      }
    }

    [Fact]
    public void J4_Manual_Choice_From_The_List_And_The_All_Best_Filter()
    {
      using (Peer xPeer = new Peer())
      using (RCS_8_10_Control_Form xForm = Harness.Start(xPeer.Ini()))
      {
        // SETTING SelectedIndex RAISES THE SELECTION EVENT JUST AS A USER'S PICK WOULD. INDEX 1 IS
        // VERTICAL-40M.
        Harness.Find<ComboBox>(xForm, "CB_AvailableAntennas").SelectedIndex = 1;
        // AN RCS_REMOTE ANNOUNCEMENT IS EXPECTED ALONG WITH THE RELAY COMMAND.
        Assert.True(xPeer.WaitFor("<RCS_REMOTE><RCS_ANTENNA>Vertical-40m</RCS_ANTENNA>"));
        Assert.True(xPeer.WaitFor(C_Cmd_Vertical40));
        Assert.True(Harness.Find<RadioButton>(xForm, "RB_MANUAL").Checked);

        xPeer.SendHFAUTO(14100000);
        Assert.True(Shows(xForm, "L_ATU_STATUS", "ATU=AVAILABLE"));
        // BEST NEEDS A KNOWN FREQUENCY. AT 14100 KHZ IT NARROWS THE LIST TO THE TWO ANTENNAS
        // EXPECTED FOR 20M, IN THAT ORDER.
        Harness.Find<RadioButton>(xForm, "RB_BEST").Checked = true;
        Assert.Equal(new object[] { "Beam-20m", "Vertical-40m" }, Items(xForm));
        Assert.Equal("BEST Available Antennas", Harness.Text(xForm, "L_AvailableAntennas"));
        Harness.Find<RadioButton>(xForm, "RB_ALL").Checked = true;
        // ALL BRINGS BACK EVERY ANTENNA IN THE INI.
        Assert.Equal(4, Items(xForm).Length);
        xForm.Close();
      }
    }

    [Fact]
    public void J5_Antenna_Buttons_Select_Store_And_Reset()
    {
      using (Peer xPeer = new Peer())
      using (RCS_8_10_Control_Form xForm = Harness.Start(xPeer.Ini()))
      {
        Harness.Find<Button>(xForm, "B_ANT_3").PerformClick();
        Assert.True(xPeer.WaitFor(C_Cmd_Beam20));
        // NO HFAUTO PACKET HAS ARRIVED, SO THE BAND IS REPORTED AS UNKNOWN AND THE METHOD AS
        // UNKNOWN.
        Assert.True(xPeer.WaitFor("<RCS_REMOTE><RCS_ANTENNA>Beam-20m</RCS_ANTENNA><RCS_BAND>Unknown</RCS_BAND><RCS_ANT_SEL_METHOD>UNKNOWN</RCS_ANT_SEL_METHOD>"));
        Assert.Equal("Antenna Set to Beam-20m", Harness.StatusBar(xForm)[1]);

        // A RIGHT-CLICK ON AN ANTENNA BUTTON STORES THE CURRENTLY SELECTED ANTENNA ON THAT BUTTON.
        Harness.MouseUp(Harness.Find<Button>(xForm, "B_ANT_5"), MouseButtons.Right);
        Assert.Equal("Beam-20m", Harness.Text(xForm, "B_ANT_5"));
        Assert.Equal("ANT 5 Set to Beam-20m", Harness.StatusBar(xForm)[1]);

        // A RIGHT-CLICK ON THE SELECTION LABEL RESETS EVERY BUTTON TO ITS DEFAULT TEXT, INCLUDING
        // BUTTONS THAT HAD AN ANTENNA STORED.
        Harness.MouseUp(Harness.Find<Label>(xForm, "L_Antenna_Selection"), MouseButtons.Right);
        Assert.Equal("ANT-3", Harness.Text(xForm, "B_ANT_3"));
        Assert.Equal("ANT-5", Harness.Text(xForm, "B_ANT_5"));
        xForm.Close();
      }
    }

    [Fact]
    public void J6_Relay_Status_Fills_The_Status_Box_And_The_Switch_Label()
    {
      // IN EACH SWITCH LIST THE ASTERISK MARKS ONE POSITION. THE FORM IS EXPECTED TO KEEP THAT
      // MARK AND THE LAST FIELD AS THEY ARE.
      const string C_Status = "<RCS_STATUS><SW1>0,1,2,*3,4,5,6,7,03</SW1><SW2>0,*1,2,3,4,5,6,7,01</SW2></RCS_STATUS>";
      using (Peer xPeer = new Peer())
      using (RCS_8_10_Control_Form xForm = Harness.Start(xPeer.Ini()))
      {
        xPeer.Send(C_Status);
        Assert.True(Shows(xForm, "T_RX_Packet", C_Status));
        // THE STATUS BOX SHOWS EACH SWITCH ON A ROW, WITH THE SWITCH NAME FIRST AND THE COMMAS
        // REPLACED BY TABS.
        Assert.StartsWith("SW1\t0\t1\t2\t*3\t4\t5\t6\t7\t03", Harness.Text(xForm, "RT_RCS_STATUS"));
        Assert.Contains("SW2\t0\t*1\t2", Harness.Text(xForm, "RT_RCS_STATUS"));
        string xSwitches = Harness.Text(xForm, "L_SWITCH_STATUS");
        Assert.Contains("SW1 3  1 1 0 0 0 0 0 0", xSwitches);
        Assert.Contains("SW2 1  1 0 0 0 0 0 0 0", xSwitches);
        xForm.Close();
      }
    }

    [Fact]
    public void J7_Control_Host_Runs_The_Command_Timer_That_Resends_The_Last_Command()
    {
      using (Peer xPeer = new Peer())
      using (RCS_8_10_Control_Form xForm = Harness.Start(xPeer.Ini().Replace("Polling.Command=0", "Polling.Command=1000")))
      {
        // WHILE ANOTHER HOST IS IN CONTROL, THE COMMAND TIMER STAYS OFF.
        xPeer.Send("<RCS_HOST>another-host</RCS_HOST>");
        Assert.True(Shows(xForm, "L_ControlHost", "CTRL HOST: another-host"));
        Assert.Equal("OFF", Harness.Text(xForm, "L_CommandTimerState"));

        // THE RECEIVER STILL HEARS THE NEXT PACKET
        xPeer.Send("<RCS_HOST>" + Dns.GetHostName() + "</RCS_HOST>");
        Assert.True(Shows(xForm, "L_ControlHost", "CTRL HOST: " + Dns.GetHostName()));
        Assert.Equal("ON", Harness.Text(xForm, "L_CommandTimerState"));

        Harness.Find<Button>(xForm, "B_ANT_3").PerformClick();
        Assert.True(xPeer.WaitFor(C_Cmd_Beam20));
        // THE RECEIVED LIST IS CLEARED AFTER THE CLICK'S OWN COMMAND, SO A MATCH WITHIN 2500 MS
        // CAN ONLY BE A RESEND BY THE 1000 MS TIMER.
        xPeer.Clear();
        Assert.True(xPeer.WaitFor(C_Cmd_Beam20, 2500));

        // SETTING THE VALUE TO 0 STOPS THE TIMER AND ALSO WRITES 0 BACK TO THE CONFIG FILE.
        Harness.Find<NumericUpDown>(xForm, "TW_CommandTimer").Value = 0;
        Assert.Equal("OFF", Harness.Text(xForm, "L_CommandTimerState"));
        Assert.Equal("0", BASIC_APP.BasicApp.Globals.ConfigFile.GetParameter("Timing", "Polling.Command"));
        xForm.Close();
      }
    }

    [Fact]
    public void J8_Status_Broadcast_Every_Polling_Status()
    {
      using (Peer xPeer = new Peer())
      using (RCS_8_10_Control_Form xForm = Harness.Start(xPeer.Ini()))
      {
        Harness.Find<Button>(xForm, "B_ANT_3").PerformClick();
        // ONLY BROADCASTS SENT AFTER THIS POINT ARE COUNTED.
        xPeer.Clear();
        const string C_Status = "<RCS_8_10><RCS_ANTENNA>Beam-20m</RCS_ANTENNA><RCS_BAND></RCS_BAND><RCS_ANT_SEL_METHOD>MANUAL</RCS_ANT_SEL_METHOD></RCS_8_10>";
        // WITH Polling.Status=200, AT LEAST THREE IDENTICAL BROADCASTS ARE EXPECTED WITHIN 2000
        // MS. HERE THE BAND TAG IS EMPTY, WHILE THE RCS_REMOTE PACKET IN J5 SAYS UNKNOWN.
        Assert.True(Harness.WaitFor(() => xPeer.Received.FindAll(x => x == C_Status).Count >= 3, 2000));
        xForm.Close();
      }
    }

    [Fact]
    public void J15_Settings_Edited_While_Running_Are_Used()
    {
      using (Peer xPeer = new Peer())
      using (RCS_8_10_Control_Form xForm = Harness.Start(xPeer.Ini()))
      {
        SelectAuto(xForm, xPeer, 14200000);
        Assert.True(ShowsBand(xForm, 14200, "20m"));

        string xIni = Harness.IniPath(BASIC_APP.BasicApp.Globals.Directory);
        // THE INI ON DISK IS CHANGED WHILE THE FORM RUNS. IT ADDS YAGI-30M (SW1=5, SW2=0) AND A
        // 30M SEGMENT, CUTS 20M DOWN TO 14000-14100, AND RAISES THE STATUS POLL TO 300 MS.
        File.WriteAllText(xIni, File.ReadAllText(xIni)
          .Replace("Longwire=SW1=4,SW2=0", "Longwire=SW1=4,SW2=0\nYagi-30m=SW1=5,SW2=0")
          .Replace("20m=14000-14350=", "30m=10100-10150=Yagi-30m\n20m=14000-14100=")
          .Replace("Polling.Status=200", "Polling.Status=300"));
        // THE FORM GETS UP TO 3 S TO RELOAD THE FILE, AND BOTH THE ANTENNA LIST AND THE TIMER
        // INTERVAL MUST PICK UP THE CHANGE.
        Assert.True(Harness.WaitFor(() => Array.IndexOf(Items(xForm), "Yagi-30m") >= 0, 3000));
        Assert.True(Harness.WaitFor(() => ((Timer)Field(xForm, "m_Timer_Status")).Interval == 300, 3000));

        xPeer.SendHFAUTO(10120000);
        Assert.True(xPeer.WaitFor("<RCS_CMD><SW1>5</SW1><SW2>0</SW2></RCS_CMD>"));
        Assert.True(ShowsBand(xForm, 10120, "30m"));
        xPeer.SendHFAUTO(14200000);
        // 14200 KHZ IS NOW ABOVE THE NARROWED 20M SEGMENT, SO NO BAND IS FOUND.
        Assert.True(ShowsBand(xForm, 14200, ""));
        xForm.Close();
      }
    }

    [Fact]
    public void J16_Command_Line_Is_Journaled()
    {
      using (Peer xPeer = new Peer())
      using (RCS_8_10_Control_Form xForm = Harness.Start(xPeer.Ini(), "--alpha", "beta"))
      {
        // THE ARGUMENTS ARE JOURNALED JOINED BY SINGLE SPACES.
        Assert.Contains("Command Line: --alpha beta", File.ReadAllText(Harness.JournalPath(BASIC_APP.BasicApp.Globals.Directory)));
        xForm.Close();
      }
    }

    [Fact]
    public void J17_Status_Bar_Shows_Function_Status_And_Error()
    {
      using (Peer xPeer = new Peer())
      using (RCS_8_10_Control_Form xForm = Harness.Start(xPeer.Ini()))
      {
        Harness.Find<Button>(xForm, "B_ANT_4").PerformClick();
        // THE STATUS BAR HAS THREE PARTS: FUNCTION, STATUS AND ERROR. BUTTON 4 HAS NO AVAILABLE
        // ANTENNA, SO ONLY THE ERROR PART IS SET.
        Assert.Equal(new string[] { "Select Antenna 4", "", "Ant Gone-Antenna Not Available" }, Harness.StatusBar(xForm));
        Harness.Find<RadioButton>(xForm, "RB_BEST").Checked = true;
        // THE NEXT ACTION CLEARS THE EARLIER ERROR.
        Assert.Equal(new string[] { "Display BEST Available Antennas", "", "" }, Harness.StatusBar(xForm));
        xForm.Close();
      }
    }

    [Fact]
    public void Band_Lookup_Includes_Both_Edges_Of_A_Segment()
    {
      using (Peer xPeer = new Peer())
      using (RCS_8_10_Control_Form xForm = Harness.Start(xPeer.Ini()))
      {
        // THE 20M SEGMENT IS 14000-14350 KHZ AND BOTH EDGES COUNT. 14000000 AND 14350000 HZ FIND
        // 20M, WHILE 14350001 AND 13999999 HZ FIND NOTHING. THE STEPS ALTERNATE SO THAT EACH ONE
        // CHANGES THE LABELS.
        SelectAuto(xForm, xPeer, 14000000);
        Assert.True(ShowsBand(xForm, 14000, "20m"));
        xPeer.SendHFAUTO(14350001);
        Assert.True(ShowsBand(xForm, 14350.001, ""));
        xPeer.SendHFAUTO(14350000);
        Assert.True(ShowsBand(xForm, 14350, "20m"));
        xPeer.SendHFAUTO(13999999);
        Assert.True(ShowsBand(xForm, 13999.999, ""));
        xForm.Close();
      }
    }

    [Fact]
    public void Power_Holds_An_Antenna_Change_Back_Until_It_Drops_To_Zero()
    {
      using (Peer xPeer = new Peer())
      using (RCS_8_10_Control_Form xForm = Harness.Start(xPeer.Ini()))
      {
        SelectAuto(xForm, xPeer, 14100000);
        Assert.True(xPeer.WaitFor(C_Cmd_Beam20));

        // WITH POWER AT 100, THE FORM ALREADY SHOWS VERTICAL-40M FOR 7100 KHZ BUT SENDS NO RELAY
        // COMMAND WITHIN 500 MS.
        xPeer.SendHFAUTO(7100000, "REMOTE", 100);
        Assert.True(Shows(xForm, "L_ANT_SELECTED", "Antenna=Vertical-40m"));
        Assert.False(xPeer.WaitFor(C_Cmd_Vertical40, 500));

        // ONCE THE POWER READS 0, THE HELD-BACK COMMAND IS SENT.
        xPeer.SendHFAUTO(7100000, "REMOTE", 0);
        Assert.True(xPeer.WaitFor(C_Cmd_Vertical40));
        xForm.Close();
      }
    }
  }
}
