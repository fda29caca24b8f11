// The libraries' public calls (L1-L6), grouped by part, with the rules and error paths they rest on.
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using APP_LIB;
using CONV_LIB;
using GLOBALS;
using GUI_LIB;
using HTML_LIB;
using TCPIP_LIB;
using Xunit;

namespace RCS_8_10_Control.Tests
{
  /// <summary>
  /// Conv turns text into numbers, flags and bytes and gives back a default for input it can't
  /// read; these asserts pin those defaults for bad, empty and null input.
  /// </summary>
  public class ConvTests
  {
    [Fact]
    public void L1_Numbers_With_Defaults_On_Bad_Input()
    {
      Assert.Equal("255", Conv.HexToDecimal("FF"));
      // Unreadable hex gives the default passed in, and null gives "0" when none is passed.
      Assert.Equal("-1", Conv.HexToDecimal("ZZ", "-1"));
      Assert.Equal("0", Conv.HexToDecimal(null));
      // Eight hex digits after "0x"; bad decimal text gives "00000000" with no prefix.
      Assert.Equal("0x000000FF", Conv.DecimalToHex("255"));
      Assert.Equal("00000000", Conv.DecimalToHex("x"));
      Assert.Equal(12, Conv.StringToInt32("12"));
      Assert.Equal(7, Conv.StringToInt32("x", 7));
      Assert.Equal(3, Conv.StringToInt32(null, 3));
      // 99999 is beyond the Int16 range of -32768 to 32767, so the default 5 comes back.
      Assert.Equal((short)5, Conv.StringToInt16("99999", 5));
      Assert.Equal(14350000L, Conv.StringToInt64("14350000"));
      // 1.5.ToString() uses the current culture, so the text carries whatever decimal separator
      // that culture has, and StringToDouble must read it.
      Assert.Equal(1.5, Conv.StringToDouble(1.5.ToString()));
      Assert.Equal(2.0, Conv.StringToDouble("", 2.0));
      // Text in tens of hertz comes back in hertz: 1.5 gives 15.
      Assert.Equal(15L, Conv.Convert_10HZ_to_1HZ(1.5.ToString()));
    }

    [Fact]
    public void L1_Booleans_And_Check_States()
    {
      Assert.True(Conv.StringToBoolean("YES"));
      // "0" reads as false even with a default of true; text it can't read, like "maybe", gives
      // the default.
      Assert.False(Conv.StringToBoolean("0", true));
      Assert.True(Conv.StringToBoolean("maybe", true));
      Assert.Equal("ON", Conv.BooleanToString(true, "ON", "OFF"));
      CheckBox xBox = new CheckBox();
      xBox.CheckState = CheckState.Indeterminate;
      // All three check states survive a round trip through text, Indeterminate included; unknown
      // text reads as Unchecked.
      Assert.Equal(CheckState.Indeterminate, Conv.ConvertToCheckState(Conv.ConvertToString(xBox)));
      Assert.Equal(CheckState.Unchecked, Conv.ConvertToCheckState("other"));
    }

    [Fact]
    public void L1_Text_LF_To_CRLF_CamelCase_Truncate()
    {
      // A lone LF becomes CRLF, a CRLF stays one, and a lone CR is dropped, so "c\rd" gives "cd";
      // null gives "".
      Assert.Equal("a\r\nb\r\ncd", Conv.LF_to_CRLF("a\nb\r\nc\rd"));
      Assert.Equal("", Conv.LF_to_CRLF(null));
      // Each word gets a capital first letter and a lower-case rest; the comma and spaces stay.
      Assert.Equal("Hello World, Foo", Conv.CamelCase("hello WORLD, foo"));
      Assert.Equal("abc", Conv.Truncate("abcdef", 3));
      // A length of 0 leaves the text whole; null stays null.
      Assert.Equal("ab", Conv.Truncate("ab", 0));
      Assert.Null(Conv.Truncate(null, 3));
    }

    [Fact]
    public void L1_Bytes_Hex_And_Binary()
    {
      Assert.Equal(new byte[] { 65, 66 }, Conv.StringToBytes("AB"));
      Assert.Equal("AB", Conv.BytesToString(new byte[] { 65, 66 }));
      // Two upper-case hex digits a byte, with a space between bytes in BytesToHex and none in
      // StringToHex.
      Assert.Equal("01 FF", Conv.BytesToHex(new byte[] { 1, 255 }));
      Assert.Equal("4142", Conv.StringToHex("AB"));
      // Eight bits a byte, highest first, with a space between bytes: 5 is 00000101 and 128 is
      // 10000000.
      Assert.Equal("00000101 10000000", Conv.BytesToBinary(new byte[] { 5, 128 }));

      // A CHARACTER NO BYTE HOLDS BECOMES '?'
      Assert.Equal(new byte[] { 65, 63 }, Conv.StringToBytes("A\u03A9"));
      Assert.Equal("413F", Conv.StringToHex("A\u03A9"));
    }
  }

  public class TcpipTests
  {
    private static int FreePort()
    {
      // Port 0 lets the system pick an unused port; stopping the listener frees it for the test to
      // bind.
      TcpListener xListener = new TcpListener(IPAddress.Loopback, 0);
      xListener.Start();
      int xPort = ((IPEndPoint)xListener.LocalEndpoint).Port;
      xListener.Stop();
      return xPort;
    }

    [Fact]
    public void L2_UDP_Transceiver_Group_Round_Trip()
    {
      int xPort = FreePort();
      ArrayList xReceived = ArrayList.Synchronized(new ArrayList());
      UdpClient xListener = new UdpClient(new IPEndPoint(IPAddress.Any, 0));
      // Receive below gives up after 5 s instead of blocking the test.
      xListener.Client.ReceiveTimeout = 5000;
      int xBroadcastPort = ((IPEndPoint)xListener.Client.LocalEndPoint).Port;
      // The first list holds the send targets, the second the receive ports; xPort is in both, so
      // the group hears its own sends, and the callback collects each message's text.
      UDP_XCVR_GROUP xGroup = new UDP_XCVR_GROUP(string.Format("127.0.0.1:{0},255.255.255.255:{1}", xPort, xBroadcastPort), xPort.ToString(), x => xReceived.Add(x));
      xGroup.Start();
      try
      {
        xGroup.Send("first");
        xGroup.Send("second");
        Assert.True(Harness.WaitFor(() => xReceived.Count == 2));
        // Both arrive, in the order sent.
        Assert.Equal(new object[] { "first", "second" }, xReceived.ToArray());
        // Active while started, Inactive after Stop.
        Assert.Equal(IP_Status.IP_UDP_Active, xGroup.IPStatus);

        // A UDP_Broadcast.NN ADDRESS REACHES A LISTENER ON ANY ADDRESS
        IPEndPoint xFrom = null;
        Assert.Equal("first", Encoding.UTF8.GetString(xListener.Receive(ref xFrom)));
      }
      finally
      {
        xGroup.Stop();
        xListener.Close();
      }
      Assert.Equal(IP_Status.IP_Inactive, xGroup.IPStatus);

      // LISTS WRITTEN WITH A COMMA AND A SPACE
      int xSecondPort = FreePort();
      xReceived.Clear();
      // With two receive ports that are also both targets, one message arrives twice.
      xGroup = new UDP_XCVR_GROUP(string.Format("127.0.0.1:{0}, 127.0.0.1:{1}", xPort, xSecondPort), string.Format("{0}, {1}", xPort, xSecondPort), x => xReceived.Add(x));
      xGroup.Start();
      try
      {
        xGroup.Send("both");
        Assert.True(Harness.WaitFor(() => xReceived.Count == 2));
        Assert.Equal(IP_Status.IP_UDP_Active, xGroup.IPStatus);
      }
      finally
      {
        xGroup.Stop();
      }
    }

    [Fact]
    public void L2_UDP_Receiver_Without_Port_Sharing_Keeps_Its_Port()
    {
      int xPort = FreePort();
      // Both receivers want the same port with sharing off; the first Start returns 0, the second
      // returns -1 and leaves IP_Error and a message.
      UDP_RCVR xFirst = new UDP_RCVR("0.0.0.0", xPort, x => 0, false);
      UDP_RCVR xSecond = new UDP_RCVR("0.0.0.0", xPort, x => 0, false);
      Assert.Equal(0, xFirst.Start());
      try
      {
        Assert.Equal(-1, xSecond.Start());
        Assert.Equal(IP_Status.IP_Error, xSecond.IPStatus);
        Assert.NotEqual("", xSecond.Message);
      }
      finally
      {
        xFirst.Stop();
      }
    }

    [Fact]
    public void L2_TCP_Client_And_Server_Exchange_Both_Ways()
    {
      int xPort = FreePort();
      StringBuilder xAtServer = new StringBuilder();
      StringBuilder xAtClient = new StringBuilder();
      TCP_Server xServer = new TCP_Server("127.0.0.1", xPort, x => { lock (xAtServer) xAtServer.Append(x); return 0; });
      xServer.NotifyRoutine = () => { };
      // A send before Start, with no client, must not throw.
      xServer.Send("before any client");
      xServer.Start();
      // Connects and closes a probe client until the listener accepts, within WaitFor's 5 s.
      Assert.True(Harness.WaitFor(() => { try { new TcpClient("127.0.0.1", xPort).Close(); return true; } catch (SocketException) { return false; } }));

      // THE PROBE ABOVE WAS THE SERVER'S ONE CONNECTION: START IT AGAIN
      Harness.WaitFor(() => xServer.Message == "TCP Listen Port Disconnected");
      // Restarted once it reports the probe's disconnect, so the real client finds it listening.
      xServer.Start();
      TCP_Client xClient = new TCP_Client("127.0.0.1", xPort, x => { lock (xAtClient) xAtClient.Append(x); return 0; });
      xClient.NotifyRoutine = () => { };
      // Start is retried inside the wait until the status reads IP_TCP_Connected.
      Assert.True(Harness.WaitFor(() => { xClient.Start(); return xClient.IPStatus == IP_Status.IP_TCP_Connected; }));

      // A SECOND SERVER ON THE TAKEN PORT ENDS IN ERROR, WHICHEVER OF ITS TWO THREADS WRITES FIRST
      for (int n = 0; n < 1000; n++)
      {
        int xNotified = 0;
        TCP_Server xDuplicate = new TCP_Server("127.0.0.1", xPort, x => 0);
        xDuplicate.NotifyRoutine = () => Interlocked.Increment(ref xNotified);
        // The NotifyRoutine runs twice for each duplicate server, so a count of 2 marks its end;
        // the thousand rounds give both orders of its threads a chance to occur.
        xDuplicate.Start();
        Assert.True(SpinWait.SpinUntil(() => xNotified == 2, 5000));
        Assert.Equal(IP_Status.IP_Error, xDuplicate.IPStatus);
        Assert.StartsWith("Duplicate Server: ", xDuplicate.Message);
      }

      xClient.Send("ping");
      // The text arrives as sent, with nothing added.
      Assert.True(Harness.WaitFor(() => { lock (xAtServer) return xAtServer.ToString() == "ping"; }));
      xServer.Send("pong");
      Assert.True(Harness.WaitFor(() => { lock (xAtClient) return xAtClient.ToString() == "pong"; }));

      xClient.Stop();
      // After the client leaves, the server is still Active and reports the disconnect.
      Assert.True(Harness.WaitFor(() => xServer.IPStatus == IP_Status.IP_TCP_Active && xServer.Message == "TCP Listen Port Disconnected"));
      // A send with no client connected must not throw.
      xServer.Send("after the client left");
      xServer.Stop();
      Assert.Equal("TCP Listen Port Stopped", xServer.Message);

      // STOPPED WHILE IT WAITS FOR A CLIENT, OR READS FROM ONE, THE SERVER'S THREAD ENDS QUIETLY
      ArrayList xUnhandled = ArrayList.Synchronized(new ArrayList());
      UnhandledExceptionEventHandler xRecord = (s, e) => xUnhandled.Add(e.ExceptionObject);
      // Records exceptions that escape a server thread, so the final assert can require that there
      // were none.
      AppDomain.CurrentDomain.UnhandledException += xRecord;
      try
      {
        // Round 0 stops a server still waiting for a client; round 1 stops one reading from a
        // connected client.
        for (int xConnected = 0; xConnected < 2; xConnected++)
        {
          int xNotified = 0;
          int xIdlePort = FreePort();
          TCP_Server xIdle = new TCP_Server("127.0.0.1", xIdlePort, x => 0);
          xIdle.NotifyRoutine = () => Interlocked.Increment(ref xNotified);
          xIdle.Start();
          // Two notifications mark the server listening; a connected client adds a third.
          Assert.True(SpinWait.SpinUntil(() => xNotified == 2, 5000));
          TcpClient xReader = (xConnected == 1) ? new TcpClient("127.0.0.1", xIdlePort) : null;
          Assert.True(SpinWait.SpinUntil(() => xNotified == 2 + xConnected, 5000));
          // Gives the server's thread time to settle into its wait before Stop.
          Thread.Sleep(100);
          xIdle.Stop();
          // Pumping lets the stop finish before its message is checked.
          Harness.Pump(300);
          Assert.Equal("TCP Listen Port Stopped", xIdle.Message);
          if (xReader != null)
          {
            // ITS CLIENT SEES THE CONNECTION CLOSED
            xReader.ReceiveTimeout = 2000;
            // Read returning 0 bytes means the server closed the connection.
            Assert.Equal(0, xReader.GetStream().Read(new byte[1], 0, 1));
            xReader.Close();
          }
        }
        Assert.Empty(xUnhandled);
      }
      finally
      {
        // Unhooked in finally so later tests are not recorded.
        AppDomain.CurrentDomain.UnhandledException -= xRecord;
      }

      // A SERVER THAT CLOSES ENDS THE CLIENT'S RECEIVE LOOP: ONE EMPTY MESSAGE, THEN NO MORE
      TcpListener xPlain = new TcpListener(IPAddress.Loopback, 0);
      xPlain.Start();
      int xEmpty = 0;
      // The callback counts empty messages only.
      TCP_Client xLeft = new TCP_Client("127.0.0.1", ((IPEndPoint)xPlain.LocalEndpoint).Port, x => { if (x == "") Interlocked.Increment(ref xEmpty); return 0; });
      xLeft.Start();
      // Accepting and closing at once ends the client's connection right away.
      xPlain.AcceptTcpClient().Close();
      xPlain.Stop();
      Assert.True(Harness.WaitFor(() => xEmpty > 0));
      Harness.Pump(300);
      // 300 ms more show that no second empty message arrives.
      Assert.Equal(1, xEmpty);
    }

    [Fact]
    public void L2_TCP_Client_Without_A_Server_Says_So()
    {
      TCP_Client xClient = new TCP_Client("127.0.0.1", FreePort(), x => 0);
      xClient.NotifyRoutine = () => { };
      // Start returns with the status already set, so it is checked at once.
      xClient.Start();
      Assert.Equal(IP_Status.IP_TCP_UnableToConnect, xClient.IPStatus);
      Assert.StartsWith("Server Not Available", xClient.Message);

      // WITH NO NOTIFY ROUTINE, THE SAME; AND A SERVER WITH NONE STARTS AND STOPS
      TCP_Client xQuiet = new TCP_Client("127.0.0.1", FreePort(), x => 0);
      xQuiet.Start();
      Assert.Equal(IP_Status.IP_TCP_UnableToConnect, xQuiet.IPStatus);
      Assert.StartsWith("Server Not Available", xQuiet.Message);
      int xPort = FreePort();
      TCP_Server xQuietServer = new TCP_Server("127.0.0.1", xPort, x => 0);
      xQuietServer.Start();
      // Connects a probe until the server listens, then stops it.
      Assert.True(Harness.WaitFor(() => { try { new TcpClient("127.0.0.1", xPort).Close(); return true; } catch (SocketException) { return false; } }));
      xQuietServer.Stop();
      Assert.Equal("TCP Listen Port Stopped", xQuietServer.Message);
    }

    [Fact]
    public void L2_DataGram_Encode_Decode_And_Raw_Packets()
    {
      DataGram xSent = new DataGram();
      xSent.m_Command = DataGramCommand.Message;
      xSent.m_Name = "K1ABC";
      xSent.m_Message = "hello";
      // ToBuffer encodes command, name and message; the DataGram constructor decodes them back.
      byte[] xBuffer = xSent.ToBuffer();
      DataGram xDecoded = new DataGram(xBuffer);
      Assert.Equal(DataGramCommand.Message, xDecoded.m_Command);
      Assert.Equal("K1ABC", xDecoded.m_Name);
      Assert.Equal("hello", xDecoded.m_Message);
      // One "Field=value" list for the datagram, ending in CRLF.
      Assert.Equal("Command=Message, Name=K1ABC, Message=hello\r\n", TCPIP.DisplayDataGram(ref xBuffer));
      // The raw view of the same buffer is the name followed by the message.
      Assert.Equal("K1ABChello", TCPIP.DisplayRawPacket(ref xBuffer, xBuffer.Length));

      byte[] xPlain = Encoding.UTF8.GetBytes("<HFAUTO/>");
      // A plain packet shows as its text; a length of 0 shows nothing.
      Assert.Equal("<HFAUTO/>", TCPIP.DisplayRawPacket(ref xPlain, xPlain.Length));
      Assert.Equal("", TCPIP.DisplayRawPacket(ref xPlain, 0));
      // A name never set comes back null after encoding.
      Assert.Null(new DataGram(new DataGram().ToBuffer()).m_Name);
      Assert.Equal("4142", TCPIP.ConvertToHex("AB"));
      Assert.Equal("413F", TCPIP.ConvertToHex("A\u03A9"));    // A CHARACTER NO BYTE HOLDS BECOMES '?'
    }

    [Fact]
    public void L2_Addresses_End_Points_And_Status_Text()
    {
      // No port, or one that isn't a number, gives port 23; an IPv6 address needs brackets to
      // carry a port.
      Assert.Equal(23, TCPIP.GetIPEndPoint("127.0.0.1").Port);
      Assert.Equal(new IPEndPoint(IPAddress.Loopback, 8080), TCPIP.GetIPEndPoint("127.0.0.1:8080"));
      Assert.Equal(23, TCPIP.GetIPEndPoint("127.0.0.1:bad").Port);
      Assert.Equal(new IPEndPoint(IPAddress.IPv6Loopback, 8080), TCPIP.GetIPEndPoint("[::1]:8080"));
      Assert.Equal(new IPEndPoint(IPAddress.IPv6Loopback, 23), TCPIP.GetIPEndPoint("::1"));
      Assert.Equal(IPAddress.Parse("10.255.255.255"), TCPIP.GetIPv4_BroadcastAddress(IPAddress.Parse("10.1.2.3")));
      Assert.Equal(IPAddress.Parse("172.16.255.255"), TCPIP.GetIPv4_BroadcastAddress(IPAddress.Parse("172.16.5.4")));
      Assert.Equal(IPAddress.Parse("192.168.1.255"), TCPIP.GetIPv4_BroadcastAddress(IPAddress.Parse("192.168.1.7")));
      Assert.Equal(IPAddress.Parse("224.0.0.1"), TCPIP.GetIPv4_BroadcastAddress(IPAddress.Parse("224.0.0.1")));
      Assert.Equal(IPAddress.Broadcast, TCPIP.GetIPv4_BroadcastAddress(null));
      // Whatever the host's addresses, the one chosen is IPv4.
      Assert.Equal(AddressFamily.InterNetwork, TCPIP.GetPrimaryIPv4_IP_Address().AddressFamily);
      Assert.Equal("TCP Connected", TCPIP.Show_IP_Status(IP_Status.IP_TCP_Connected));
    }

    [Fact]
    public void L2_N1MM_Packet_Is_Cut_At_Its_Root_End()
    {
      byte[] xPacket = Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><contactinfo><call>K1ABC</call></contactinfo>\0\0junk");
      // Only the text from the XML declaration to the root's closing tag is kept, so the NUL bytes
      // and what follows go; a packet without a declaration gives "".
      Assert.Equal("<?xml version=\"1.0\"?><contactinfo><call>K1ABC</call></contactinfo>", TCPIP.DisplayN1MM(ref xPacket));
      byte[] xNoXml = Encoding.UTF8.GetBytes("<contactinfo/>");
      Assert.Equal("", TCPIP.DisplayN1MM(ref xNoXml));
    }
  }

  public class HtmlTests
  {
    [Fact]
    public void L3_HTML_Get_GetHttps_And_Show_From_A_Local_Server()
    {
      HttpListener xServer = new HttpListener();
      // A random port from 30000 to 39999 for the local web server.
      int xPort = new Random().Next(30000, 40000);
      xServer.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", xPort));
      xServer.Start();
      Thread xThread = new Thread(() =>
      {
        try
        {
          for (;;)
          {
            HttpListenerContext xContext = xServer.GetContext();
            // Each page names the path asked for, so the asserts can tell which address was
            // fetched.
            byte[] xBody = Encoding.UTF8.GetBytes("<html>page " + xContext.Request.Url.AbsolutePath + "</html>");
            xContext.Response.ContentType = "text/html";
            xContext.Response.OutputStream.Write(xBody, 0, xBody.Length);
            // Closing the response ends the reply; the loop then waits for the next request until
            // Stop makes GetContext throw.
            xContext.Response.Close();
          }
        }
        catch (Exception) { }
      });
      xThread.IsBackground = true;
      xThread.Start();
      try
      {
        string xResult = "";
        HTML.m_URL = string.Format("127.0.0.1:{0}/one", xPort);
        Assert.Equal(AppErrorCode.Success, HTML.HTML_Get(ref xResult));
        Assert.Equal(string.Format("URL=http://127.0.0.1:{0}/one\r\n<html>page /one</html>", xPort), xResult);

        xResult = "";
        // HTML_Show gives a result ending in the page of the same m_URL.
        Assert.Equal(AppErrorCode.Success, HTML.HTML_Show(ref xResult));
        Assert.EndsWith("<html>page /one</html>", xResult);

        // "http://" LATER IN THE ADDRESS IS NOT ITS SCHEME
        xResult = "";
        HTML.m_URL = string.Format("127.0.0.1:{0}/back?to=http://127.0.0.1/", xPort);
        Assert.Equal(AppErrorCode.Success, HTML.HTML_Get(ref xResult));
        Assert.EndsWith("<html>page /back</html>", xResult);

        xResult = "";
        // HTML_GetHttps fetches the address passed to it, not m_URL, and its result reports the
        // content type.
        Assert.Equal(AppErrorCode.Success, HTML.HTML_GetHttps(ref xResult, string.Format("http://127.0.0.1:{0}/two", xPort)));
        Assert.Contains("Content type is text/html", xResult);
        Assert.EndsWith("<html>page /two</html>", xResult);
        Assert.DoesNotContain("page /one", xResult);

        // A NAME THAT DOES NOT RESOLVE: ONLY THE PROXY CAN ANSWER IT
        TcpListener xProxy = new TcpListener(IPAddress.Loopback, 0);
        xProxy.Start();
        Thread xProxyThread = new Thread(() =>
        {
          try
          {
            using (TcpClient xClient = xProxy.AcceptTcpClient())
            {
              StreamReader xReader = new StreamReader(xClient.GetStream());
              // Reads request lines until the blank line that ends the headers, then sends a fixed
              // reply whose Content-Length of 20 is the length of "<html>proxied</html>".
              while (xReader.ReadLine() != "") { }
              byte[] xReply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 20\r\nConnection: close\r\n\r\n<html>proxied</html>");
              xClient.GetStream().Write(xReply, 0, xReply.Length);
            }
          }
          catch (Exception) { }
        });
        xProxyThread.IsBackground = true;
        xProxyThread.Start();
        // A name under .invalid never resolves, so the page can only come through the proxy set in
        // m_ProxyServer.
        HTML.m_URL = "http://rcs-proxy.invalid/one.html";
        HTML.m_ProxyServer = "http://127.0.0.1:" + ((IPEndPoint)xProxy.LocalEndpoint).Port;
        xResult = "";
        Assert.Equal(AppErrorCode.Success, HTML.HTML_GetProxy(ref xResult));
        xProxy.Stop();
        Assert.Equal("URL=http://rcs-proxy.invalid/one.html\r\n<html>proxied</html>", xResult);
      }
      finally
      {
        xServer.Stop();
      }
    }

    [Fact]
    public void L3_Unreachable_Server_Gives_WebServerError_And_The_Message()
    {
      string xResult = "";
      // A connection to port 1 on loopback fails, and the result holds more than the URL line.
      Assert.Equal(AppErrorCode.WebServerError, HTML.HTML_GetHttps(ref xResult, "http://127.0.0.1:1/"));
      Assert.True(xResult.Length > "URL=http://127.0.0.1:1/\r\n".Length);

      // HTML_Get AND HTML_GetProxy SAY SO TOO, WITHOUT THE PAGE OF AN EARLIER FETCH
      HTML.m_HtmlString = "<html>earlier</html>";
      HTML.m_URL = "http://127.0.0.1:1/";
      HTML.m_ProxyServer = "http://127.0.0.1:1";
      xResult = "";
      Assert.Equal(AppErrorCode.WebServerError, HTML.HTML_Get(ref xResult));
      Assert.Equal(AppErrorCode.WebServerError, HTML.HTML_GetProxy(ref xResult));
      // An earlier page left in m_HtmlString must not appear in the result of a failed fetch.
      Assert.DoesNotContain("earlier", xResult);
    }

    [Fact]
    public void L3_FTP_GetWeb_From_A_Local_FTP_Server()
    {
      string xFolder = Path.Combine(Path.GetTempPath(), "rcs_ftp_" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(xFolder);
      File.WriteAllText(Path.Combine(xFolder, "bands.txt"), "20m=14000-14350");
      int xPort = new Random().Next(40000, 50000);
      // An FTP server from Python's pyftpdlib module serves the temporary folder on a random port
      // from 40000 to 49999.
      Process xServer = Process.Start(new ProcessStartInfo("/usr/bin/python3", string.Format("-m pyftpdlib -i 127.0.0.1 -p {0} -d {1}", xPort, xFolder)) { UseShellExecute = false, RedirectStandardError = true });
      try
      {
        // Up to 10 s for the server to accept connections.
        Assert.True(Harness.WaitFor(() => { try { new TcpClient("127.0.0.1", xPort).Close(); return true; } catch (SocketException) { return false; } }, 10000));
        string xResult = "";
        FTP.FTP_GetWeb(ref xResult, string.Format("ftp://127.0.0.1:{0}/bands.txt", xPort));
        // The file's text comes first, then the server's replies, 226 among them.
        Assert.StartsWith("20m=14000-14350", xResult);
        Assert.Contains("226", xResult);
      }
      finally
      {
        // Killed in finally so the server does not outlive the test.
        xServer.Kill();
      }
    }
  }

  public class GuiTests
  {
    [Fact]
    public void L4_Colour_Encode_And_Decode()
    {
      Assert.Equal(Color.Red.ToArgb(), GUI.EncodeColor("Red").ToArgb());
      // A colour name or eight hex digits read as alpha, red, green, blue: FF102030 is alpha 255,
      // red 16, green 32, blue 48.
      Assert.Equal(Color.FromArgb(255, 16, 32, 48), GUI.EncodeColor("FF102030"));
      // Text that is neither a colour name nor hex gives Black.
      Assert.Equal(Color.Black, GUI.EncodeColor("nonsense"));
      Assert.Equal("Red", GUI.DecodeColor(Color.Red));
      Assert.Equal("FF102030", GUI.DecodeColor(Color.FromArgb(255, 16, 32, 48)));
      // A colour with no name goes out as hex and comes back with its alpha of 10 kept;
      // GetOpaqueColor sets alpha to 255.
      Assert.Equal(Color.FromArgb(10, 1, 2, 3), GUI.EncodeColor(GUI.DecodeColor(Color.FromArgb(10, 1, 2, 3))));
      Assert.Equal(255, GUI.GetOpaqueColor(Color.FromArgb(10, 1, 2, 3)).A);
    }

    [Fact]
    public void L4_Combo_Checked_List_And_Text_Box_Helpers()
    {
      ComboBox xCombo = new ComboBox();
      ArrayList xPaths = new ArrayList { "a.log", "b.log" };
      GUI.PopulateComboBox(ref xCombo, ref xPaths);
      // PopulateComboBox puts an empty item first; selecting a missing item selects that empty
      // one.
      Assert.Equal(new object[] { "", "a.log", "b.log" }, new ArrayList(xCombo.Items).ToArray());
      GUI.SelectComboBoxItem(ref xCombo, "b.log");
      Assert.Equal("b.log", xCombo.SelectedItem);
      GUI.SelectComboBoxItem(ref xCombo, "missing");
      Assert.Equal("", xCombo.SelectedItem);

      CheckedListBox xList = new CheckedListBox();
      xList.Items.AddRange(new object[] { "1", "2", "3", "4" });
      GUI.ResizeCheckedListBox(ref xList, false);
      int xCollapsed = xList.Height;
      GUI.ResizeCheckedListBox(ref xList, true);
      // Expanded, the four-item list is more than three times as tall as collapsed.
      Assert.True(xList.Height > 3 * xCollapsed);

      // EACH TEXT BOX COLLAPSES BACK TO ITS OWN SIZE; ONE NEVER EXPANDED KEEPS ITS SIZE
      TextBox xFirst = new TextBox();
      TextBox xSecond = new TextBox();
      xFirst.Multiline = true;
      xFirst.Lines = new string[] { "one", "two", "three" };
      xFirst.Size = new Size(100, 20);
      xSecond.Size = new Size(200, 30);
      GUI.ResizeTextBox(ref xFirst, false);
      // Collapsing a box never expanded leaves its size as it is.
      Assert.Equal(new Size(100, 20), xFirst.Size);
      GUI.ResizeTextBox(ref xFirst, true);
      // Both boxes are expanded, so each must remember its own size.
      GUI.ResizeTextBox(ref xSecond, true);
      Assert.True(xFirst.Height > 20);
      GUI.ResizeTextBox(ref xFirst, false);
      Assert.Equal(new Size(100, 20), xFirst.Size);
    }

    [Fact]
    public void L4_Text_Helpers_Pattern_Tail_Selected_Line()
    {
      // The text of the named group, "" when the pattern does not match.
      Assert.Equal("K1ABC", GUI.GetPatternInString("call=K1ABC;", "call", @"call=(?<call>\w+)"));
      Assert.Equal("", GUI.GetPatternInString("none", "call", @"call=(?<call>\w+)"));
      Assert.Equal("\nline3\nline4", GUI.LimitTextDisplaySize("line1\nline2\nline3\nline4", 50));
      Assert.Equal("line2", GUI.LimitTextDisplaySize("line1\nline2", 60));

      RichTextBox xBox = new RichTextBox();
      xBox.Text = "one\ntwo\nthree";
      xBox.Select(5, 0);
      // The caret picks the line: position 5 is in "two" (4 to 6), 10 is in "three" (8 to 12), 3
      // is the end of "one" before its newline, and 13 is the end of the text.
      Assert.Equal("two", GUI.GetSelectedLine(xBox));
      xBox.Select(10, 0);
      Assert.Equal("three", GUI.GetSelectedLine(xBox));
      xBox.Select(3, 0);
      Assert.Equal("one", GUI.GetSelectedLine(xBox));
      xBox.Select(13, 0);
      Assert.Equal("three", GUI.GetSelectedLine(xBox));
    }

    [Fact]
    public void L4_Compress_Space_And_Control_Parameters()
    {
      Label xFirst = new Label();
      Label xHidden = new Label();
      Label xLast = new Label();
      xFirst.SetBounds(10, 5, 40, 20);
      xHidden.SetBounds(100, 5, 30, 20);
      xHidden.Visible = false;
      xLast.SetBounds(200, 5, 25, 20);
      Control[] xControls = { xFirst, xHidden, xLast };
      GUI.CompressSpaceHorizontal(ref xControls);
      // Visible controls close up left to right: the first ends at 10 + 40 = 50, so the last moves
      // from x 200 to 50 while y stays 5; the hidden label keeps its place.
      Assert.Equal(new Point(50, 5), xLast.Location);
      Assert.Equal(new Point(100, 5), xHidden.Location);

      xFirst.Name = "L_CAT_FREQ";
      xFirst.Font = new Font(FontFamily.GenericMonospace, 10F, FontStyle.Bold | FontStyle.Italic);
      string xText = GUI.DisplayControlParameters(xFirst);
      Assert.StartsWith("Control=L_CAT_FREQ\r\n", xText);
      // The report starts with the control's name and lists each font style after a comma.
      Assert.Contains(", Bold, Italic\r\n", xText);
    }

    [Fact]
    public void L4_Shortcut_Keys_Reach_Text_Boxes_In_Tab_Pages_And_Panels()
    {
      using (Form xForm = new Form())
      {
        TabControl xTabs = new TabControl();
        TabPage xPage = new TabPage();
        TextBox xText = new TextBox();
        xText.Text = "select me";
        xPage.Controls.Add(xText);
        xTabs.TabPages.Add(xPage);
        xForm.Controls.Add(xTabs);
        // SetupShortCutKeys reaches text boxes nested in tab pages; Ctrl+A on key up selects all,
        // a plain A does nothing.
        GUI.SetupShortCutKeys(xForm);
        Harness.Raise(xText, "OnKeyUp", new KeyEventArgs(Keys.A));
        Assert.Equal(0, xText.SelectionLength);
        Harness.Raise(xText, "OnKeyUp", new KeyEventArgs(Keys.Control | Keys.A));
        Assert.Equal("select me", xText.SelectedText);

        Panel xPanel = new Panel();
        TextBox xInPanel = new TextBox();
        xInPanel.Text = "in a panel";
        xPanel.Controls.Add(xInPanel);
        xForm.Controls.Add(xPanel);
        // Called again after adding controls, so the new ones get the keys too.
        GUI.SetupShortCutKeys(xForm);
        Harness.Raise(xInPanel, "OnKeyUp", new KeyEventArgs(Keys.Control | Keys.A));
        Assert.Equal("in a panel", xInPanel.SelectedText);

        // THE USER PRESSES CTRL+X, THEN CTRL+V: A TEXT BOX, OR A COMBO BOX'S EDIT BOX, CUTS AND PASTES ON KEY DOWN, ONCE
        TextBox xEdit = new TextBox();
        ComboBox xCombo = new ComboBox();
        xPanel.Controls.Add(xEdit);
        xPanel.Controls.Add(xCombo);
        GUI.SetupShortCutKeys(xForm);
        // Shown so the boxes can take focus and real key input.
        xForm.Show();
        foreach (Control xBox in new Control[] { xEdit, xCombo })
        {
          // The cast gives both branches of the conditional one delegate type.
          Action<int, int> xSelect = (xBox == xEdit) ? (Action<int, int>)xEdit.Select : xCombo.Select;
          xBox.Text = "cut me";
          xBox.Focus();
          xSelect(0, 4);
          Harness.PressControlKey(xBox, "x");
          Assert.Equal("me", xBox.Text);
          Assert.Equal("cut ", Clipboard.GetText());
          // The caret goes after "me", so the paste appends; "mecut " shows it pasted once.
          xSelect(2, 0);
          Harness.PressControlKey(xBox, "v");
          Assert.Equal("mecut ", xBox.Text);
        }
      }
    }
  }

  public class AppInfoTests
  {
    /// <summary>
    /// Comma-separated Name=Value pairs, as the AppInfo calls read them.
    /// </summary>
    private const string C_Info = "InternalName=RCS.exe,ProductVersion=1.0,BuildDTG=today,CompanyName=Station,Comments=none";

    [Fact]
    public void L5_Parent_Directory()
    {
      // One level up by default and three when asked; 4 levels above C:\Apps, or -1, give the path
      // back as it was.
      Assert.Equal(@"C:\Apps\RCS\bin", AppInfo.GetParentDirectory(@"C:\Apps\RCS\bin\Debug"));
      Assert.Equal(@"C:\Apps", AppInfo.GetParentDirectory(@"C:\Apps\RCS\bin\Debug", 3));
      Assert.Equal(@"C:\Apps", AppInfo.GetParentDirectory(@"C:\Apps", 4));
      Assert.Equal(@"C:\Apps\RCS", AppInfo.GetParentDirectory(@"C:\Apps\RCS", -1));
    }

    [Fact]
    public void L5_File_Version_Info_Fields_And_Lines()
    {
      // With no fields named, the four fields from InternalName to CompanyName each get a line;
      // naming Comments shows it alone.
      Assert.Equal("InternalName=RCS.exe\r\nProductVersion=1.0\r\nBuildDTG=today\r\nCompanyName=Station\r\n", AppInfo.ShowFileVersionInfo(C_Info, new string[] { }));
      Assert.Equal("Comments=none\r\n", AppInfo.ShowFileVersionInfo(C_Info, new string[] { "Comments" }));
      // The lengths of RCS.exe, 1.0, today and Station: 7, 3, 5, 7.
      Assert.Equal(new ArrayList { 7, 3, 5, 7 }, AppInfo.GetFieldLengths(C_Info, new string[] { }));
      ArrayList xValues = AppInfo.GetSelectedFieldValues(C_Info, new string[] { "CompanyName", "InternalName" });
      Assert.Equal(new ArrayList { "Station", "RCS.exe" }, xValues);
      ArrayList xLengths = new ArrayList { 9, 8 };
      // Each value is padded to its length plus one, "Station" to 10 and "RCS.exe" to 9, then
      // CRLF; with fewer lengths than values only CRLF comes back.
      Assert.Equal("Station   RCS.exe  \r\n", AppInfo.DisplayDataLine(ref xValues, ref xLengths));
      ArrayList xShort = new ArrayList { 9 };
      Assert.Equal("\r\n", AppInfo.DisplayDataLine(ref xValues, ref xShort));

      // A COMMA IN A VALUE STAYS IN IT
      const string C_Commas = "ProductVersion=1, 0, 0, 1,CompanyName=Station, Inc.";
      string[] xFields = { "ProductVersion", "CompanyName" };
      // Commas inside a value stay: "1, 0, 0, 1" is 10 long and "Station, Inc." 13.
      Assert.Equal("ProductVersion=1, 0, 0, 1\r\nCompanyName=Station, Inc.\r\n", AppInfo.ShowFileVersionInfo(C_Commas, xFields));
      Assert.Equal(new ArrayList { 10, 13 }, AppInfo.GetFieldLengths(C_Commas, xFields));
      Assert.Equal(new ArrayList { "1, 0, 0, 1", "Station, Inc." }, AppInfo.GetSelectedFieldValues(C_Commas, xFields));
    }

    [Fact]
    public void L5_Executable_Info_And_Exception_Text()
    {
      // THE TEST HOST'S FOLDER HOLDS THE RUNNING EXECUTABLE: A HEADER, THEN A LINE A MODULE
      string[] xLines = AppInfo.DisplayExecutableInfo().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
      Assert.Matches(@"^MODULE +VERSION +BUILD DATE/TIME +COMPANY", xLines[0]);
      // Split on CRLF with empty entries dropped, the count is the header plus one line for each
      // executable.
      Assert.Equal(AppInfo.GetExecutableFiles().Count + 1, xLines.Length);

      string xProgram = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RCS_8_10_Control.exe");
      // The program's executable sits in the test host's folder and is in the list.
      Assert.Contains(xProgram, AppInfo.GetExecutableFiles(xProgram).ToArray());
      Assert.StartsWith("InternalName=RCS_8_10_Control.exe\r\n", AppInfo.ShowFileVersionInfo(AppInfo.GetExecutableFileInfo(xProgram), new string[] { }));

      // The exception text starts with a header line and holds the message.
      string xText = AppInfo.ShowException(new InvalidOperationException("boom"));
      Assert.StartsWith("EXCEPTION:\r\n", xText);
      Assert.Contains("Message=boom\r\n", xText);
    }
  }

  public class FindFileTests
  {
    [Fact]
    public void L6_FindFile_Below_And_Above_A_Folder()
    {
      string xRoot = Path.Combine(Path.GetTempPath(), "rcs_find_" + Guid.NewGuid().ToString("N"));
      string xDeep = Path.Combine(xRoot, "a", "b");
      Directory.CreateDirectory(xDeep);
      Directory.CreateDirectory(Path.Combine(xRoot, "c"));
      File.WriteAllText(Path.Combine(xDeep, "below.ini"), "");
      File.WriteAllText(Path.Combine(xRoot, "above.ini"), "");

      // FindFile finds a file in a folder below the start folder and one above it, and gives ""
      // when no search finds it.
      string xBelow = Globals.FindFile("below.ini", xRoot);
      Assert.True(File.Exists(xBelow));
      Assert.EndsWith("below.ini", xBelow);
      string xAbove = Globals.FindFile("above.ini", xDeep);
      Assert.True(File.Exists(xAbove));
      Assert.EndsWith("above.ini", xAbove);
      Assert.Equal("", Globals.FindFile("nowhere.ini", xDeep, "", "", 3));
    }
  }
}
