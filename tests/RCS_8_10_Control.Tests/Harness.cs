// Test helpers: a temporary program folder with its INI, the form started as Program starts it,
// pumping the UI thread while waiting, mouse clicks through the controls' own handlers, and a
// UDP socket that plays HFAUTO and the RCS relay server on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BASIC_APP;
using GLOBALS;
using RCS_8_10_Control;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RCS_8_10_Control.Tests
{
  public static class Harness
  {
    public const string C_ProductName = "RCS_8_10_Control";    // Application.ProductName AS THE PROGRAM SEES IT
    /// <summary>
    /// Each process starts in its own block of 40 ports set by its id, and NextPort moves 2 at a
    /// time for a program port and a relay port: id 1234 gives 24000 + 234 × 40 = 33360, so the
    /// first pair is 33362 and 33363; 20 pairs fit in a block.
    /// </summary>
    private static int m_NextPort = 24000 + (System.Diagnostics.Process.GetCurrentProcess().Id % 500) * 40;

    // {0} = THE PROGRAM'S RECEIVE PORT, {1} = THE RELAY SERVER'S PORT
    public const string C_Ini = @"[Network]
UDP_Receive.01={0}
UDP_Broadcast.01=127.0.0.1:{1}
UDP_Broadcast.02=127.0.0.1:{0}
[Timing]
Polling.Command=0
Polling.Display=20
Polling.Status=200
Timeout.ATU=2000
[AntennaSwitches]
Dipole-80m=SW1=1,SW2=0
Vertical-40m=SW1=2,SW2=0
Beam-20m=SW1=3,SW2=1
Longwire=SW1=4,SW2=0
[Frequencies]
80m=3500-4000=Dipole-80m,Longwire
40m=7000-7300=Vertical-40m,Longwire
20m=14000-14350=Beam-20m,Vertical-40m
[Buttons]
ANT-1=Dipole-80m
ANT-2=Vertical-40m
ANT-3=Beam-20m
ANT-4=Gone-Antenna
[Function]
Antenna.Display=ALL
Antenna.Selection=AUTO
[Display]
CurrentSize=1
Form.Size.1=533,694
[Debugging]
Expire=-1
";

    public static int NextPort()
    {
      m_NextPort += 2;
      return m_NextPort;
    }

    // A NEW PROGRAM FOLDER HOLDING THE INI, WITH THE GLOBALS POINTED AT IT
    public static string NewFolder(string theIni)
    {
      string xFolder = Path.Combine(Path.GetTempPath(), "rcs_test_" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(xFolder);
      File.WriteAllText(IniPath(xFolder), theIni);
      // Setting Globals before any form is built makes BasicApp's constructor keep it instead of
      // making one from Application.StartupPath, so the form works from this folder.
      BasicApp.Globals = new Globals(xFolder);
      return xFolder;
    }

    public static string IniPath(string theFolder)
    {
      return Path.Combine(theFolder, C_ProductName + ".ini");
    }

    public static string JournalPath(string theFolder)
    {
      return Path.Combine(theFolder, "Logs", C_ProductName + ".log");
    }

    // THE FORM AS PROGRAM.MAIN BUILDS IT, SHOWN
    public static T Start<T>(string theIni, params string[] theArgs) where T : RCS_8_10_Control_Form, new()
    {
      NewFolder(theIni);
      return Launch<T>(theArgs);
    }

    public static T Launch<T>(params string[] theArgs) where T : RCS_8_10_Control_Form, new()
    {
      // The same steps as Program.Main, but Show instead of Run so the test thread keeps control;
      // pumping lets Load start the settings reload timer and the first handlers run.
      T xForm = new T();
      xForm.Process_Command_Line(theArgs);
      xForm.Show();
      Pump(300);
      return xForm;
    }

    public static RCS_8_10_Control_Form Start(string theIni, params string[] theArgs)
    {
      return Start<RCS_8_10_Control_Form>(theIni, theArgs);
    }

    public static void Pump(int theMilliseconds)
    {
      // A condition that is never true makes WaitFor pump messages for the whole time.
      WaitFor(() => false, theMilliseconds);
    }

    /// <summary>
    /// Polls about every 5 ms, running Application.DoEvents each time so timers and handlers of
    /// forms on this thread fire while the test waits; the condition is checked once more after the
    /// deadline, and false comes back only if it still fails then.
    /// </summary>
    public static bool WaitFor(Func<bool> theCondition, int theMilliseconds = 5000)
    {
      DateTime xEnd = DateTime.Now.AddMilliseconds(theMilliseconds);
      while (DateTime.Now < xEnd)
      {
        Application.DoEvents();
        if (theCondition()) return true;
        Thread.Sleep(5);
      }
      Application.DoEvents();
      return theCondition();
    }

    public static T Find<T>(Control theForm, string theName) where T : Control
    {
      // Searches nested controls too; a name that matches nothing throws, as the empty result has
      // no first element.
      return (T)theForm.Controls.Find(theName, true)[0];
    }

    public static string Text(Control theForm, string theName)
    {
      return Find<Control>(theForm, theName).Text;
    }

    // THE STATUS BAR'S FIELDS: FUNCTION, STATUS, ERROR
    public static string[] StatusBar(Form theForm)
    {
      foreach (Control xControl in theForm.Controls)
      {
        StatusStrip xStrip = xControl as StatusStrip;
        // The three labels come in the order BasicApp adds them.
        if (xStrip != null) return new string[] { xStrip.Items[0].Text, xStrip.Items[1].Text, xStrip.Items[2].Text };
      }
      throw new InvalidOperationException("no status bar");
    }

    public static ToolStripItem ToolsMenuItem(Form theForm, string theText)
    {
      // The first item of the main menu is Tools, as BasicApp builds it.
      foreach (ToolStripItem xItem in ((ToolStripMenuItem)theForm.MainMenuStrip.Items[0]).DropDownItems)
      {
        if (xItem.Text == theText) return xItem;
      }
      throw new InvalidOperationException(theText);
    }

    // A MOUSE BUTTON RELEASED ON THE CONTROL, THROUGH ITS OWN EVENT HANDLERS
    public static void MouseUp(Control theControl, MouseButtons theButton)
    {
      // Control.OnMouseUp is protected, so Raise calls it by reflection on Control; being virtual,
      // it still reaches the control's overrides and MouseUp handlers, as if a click ended at (1,
      // 1).
      Raise(theControl, "OnMouseUp", new MouseEventArgs(theButton, 1, 1, 1, 0));
    }

    public static void KeyDown(Control theControl, Keys theKeys)
    {
      Raise(theControl, "OnKeyDown", new KeyEventArgs(theKeys));
    }

    // CTRL AND THE KEY PRESSED BY THE USER WITH THE POINTER OVER THE CONTROL (xdotool ON THE TEST'S DISPLAY)
    public static void PressControlKey(Control theControl, string theKey)
    {
      System.Drawing.Point xPoint = theControl.PointToScreen(new System.Drawing.Point(5, 5));
      // Real key events go through the display to the control under the pointer, 5 pixels in from
      // its corner, with pauses so each key is seen.
      System.Diagnostics.Process xKeys = System.Diagnostics.Process.Start("xdotool",
        string.Format("mousemove {0} {1} sleep 0.3 keydown ctrl sleep 0.1 key {2} sleep 0.1 keyup ctrl", xPoint.X, xPoint.Y, theKey));
      // Waits for xdotool to exit, then pumps so the form handles the keys.
      WaitFor(() => xKeys.HasExited);
      Pump(300);
    }

    public static void Raise(Control theControl, string theMethod, EventArgs theArgs)
    {
      typeof(Control).GetMethod(theMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(theControl, new object[] { theArgs });
    }

    public static string Section(string theIni, string theSection, string theLines)
    {
      // The header starts a line of its own only if theIni ends with a newline, as C_Ini does.
      return theIni + "[" + theSection + "]\n" + theLines + "\n";
    }
  }

  // A UDP SOCKET ON 127.0.0.1 THAT PLAYS HFAUTO AND THE RCS RELAY SERVER
  public class Peer : IDisposable
  {
    /// <summary>
    /// The port the program receives on: UDP_Receive.01 and UDP_Broadcast.02 in Ini, so the program
    /// also hears what it sends.
    /// </summary>
    public int ProgramPort;
    /// <summary>
    /// One above ProgramPort; the socket is bound to it and receives what the program sends to
    /// UDP_Broadcast.01.
    /// </summary>
    public int RelayPort;
    private UdpClient m_Socket;
    private List<string> m_Received = new List<string>();
    private Thread m_Thread;

    public Peer()
    {
      ProgramPort = Harness.NextPort();
      RelayPort = ProgramPort + 1;
      m_Socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, RelayPort));
      m_Thread = new Thread(Listen);
      m_Thread.IsBackground = true;
      m_Thread.Start();
    }

    public string Ini(string theExtra = "")
    {
      return string.Format(Harness.C_Ini, ProgramPort, RelayPort) + theExtra;
    }

    public void Send(string thePacket)
    {
      byte[] xBytes = Encoding.UTF8.GetBytes(thePacket);
      // Sent from the socket bound to the relay port, so the packet comes from that address.
      m_Socket.Send(xBytes, xBytes.Length, new IPEndPoint(IPAddress.Loopback, ProgramPort));
    }

    public void SendHFAUTO(long theFrequency, string theMethod = "REMOTE", int thePower = 0, string theAntenna = "", string theBand = "")
    {
      // Both frequencies carry the same value, the peak power is 5 above the power, and the
      // maximum is fixed at 1000.
      Send(string.Format("<HFAUTO><CAT_FREQ>{0}</CAT_FREQ><ATU_FREQ>{0}</ATU_FREQ><ATU_PWR>{1}</ATU_PWR><ATU_PWR_MAX>{2}</ATU_PWR_MAX>"
        + "<ATU_PWR_PEAK>{3}</ATU_PWR_PEAK><ATU_SWR>1.5</ATU_SWR><ATU_ANT_NAME>{4}</ATU_ANT_NAME><ATU_BAND>{5}</ATU_BAND>"
        + "<ATU_ANT_SEL_METHOD>{6}</ATU_ANT_SEL_METHOD></HFAUTO>",
        theFrequency, thePower, 1000, thePower + 5, theAntenna, theBand, theMethod));
    }

    // THE PACKETS THE PROGRAM SENT TO THE RELAY SERVER'S PORT
    public List<string> Received
    {
      // A copy taken under the lock, so the caller can search it while Listen keeps adding.
      get { lock (m_Received) return new List<string>(m_Received); }
    }

    public void Clear()
    {
      lock (m_Received) m_Received.Clear();
    }

    public bool WaitFor(string theText, int theMilliseconds = 5000)
    {
      // A packet matches when it contains the text anywhere; the UI thread is pumped while
      // waiting.
      return Harness.WaitFor(() => Received.Exists(x => x.Contains(theText)), theMilliseconds);
    }

    private void Listen()
    {
      try
      {
        IPEndPoint xFrom = null;
        for (;;)
        {
          // Receive blocks until a packet arrives; Dispose closing the socket makes it throw, and
          // the empty catch ends the thread.
          string xPacket = Encoding.UTF8.GetString(m_Socket.Receive(ref xFrom));
          lock (m_Received) m_Received.Add(xPacket);
        }
      }
      catch (Exception)
      {
      }
    }

    public void Dispose()
    {
      m_Socket.Close();
    }
  }
}
