/*
 * Static helpers for finding this host's addresses and a class-based broadcast address, turning
 * "host[:port]" text into an endpoint, and showing status values, bytes and received packets as
 * text. DisplayRawPacket and DisplayDataGram both read the DataGram layout, a 12-byte header
 * followed by UTF-8 text, and DisplayN1MM cuts one XML document out of a buffer. None of the
 * helpers keeps state, and only ShowSocketStatus needs an instance.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.IO.Ports;

namespace TCPIP_LIB
{
    public class TCPIP
    {
        public static IPAddress GetIPv4_BroadcastAddress(IPAddress theIPAddress)
        {
            IPAddress theResult = null;

            if (theIPAddress == null)
            {
                theResult = IPAddress.Broadcast;
            }
            else
            {
                byte b1 = (theIPAddress.GetAddressBytes())[0];
                if (b1 < 128)
                {
                    theResult = IPAddress.Parse(string.Format("{0}.{1}.{2}.{3}", theIPAddress.GetAddressBytes()[0],255,255,255));
                }
                else if (b1 < 192)
                {
                    theResult = IPAddress.Parse(string.Format("{0}.{1}.{2}.{3}",theIPAddress.GetAddressBytes()[0], theIPAddress.GetAddressBytes()[1], 255, 255));
                }
                else if (b1 < 224)
                {
                    theResult = IPAddress.Parse(string.Format("{0}.{1}.{2}.{3}", theIPAddress.GetAddressBytes()[0], theIPAddress.GetAddressBytes()[1], theIPAddress.GetAddressBytes()[2], 255));
                }
                else
                {
                    theResult = IPAddress.Parse(string.Format("{0}.{1}.{2}.{3}", theIPAddress.GetAddressBytes()[0], theIPAddress.GetAddressBytes()[1], theIPAddress.GetAddressBytes()[2], theIPAddress.GetAddressBytes()[3]));
                }
            }
            return theResult;
        }
        public static IPAddress GetPrimaryIPv4_IP_Address()
        {
            string Name;
            IPAddress[] Addresses;
            IPAddress Address;
            byte[] Bytes;
            AddressFamily AF;

            IPAddress EligibleAddress;
            int i;
            int TheCount;

            Name = Dns.GetHostName();
            Addresses = Dns.GetHostAddresses(Name);
            TheCount = Addresses.Length;

            EligibleAddress = null;
            for (i = 0; i <= (TheCount - 1); i++)
            {
                Address = Addresses[i];
                Bytes = Address.GetAddressBytes();
                AF = Address.AddressFamily;
                if (AF == AddressFamily.InterNetwork)
                {
                    if (EligibleAddress == null)
                    {
                        EligibleAddress = Address;
                    };
                    if (Bytes[3] > 1)
                    {
                        EligibleAddress = Address;
                    };
                }
            }
            return (EligibleAddress);
        }
        /// <summary>
        /// Returns the first IPv6 address the host name resolves to, or null when there is none.
        /// </summary>
        public static IPAddress GetPrimaryIPv6_IP_Address()
        {
            string Name;
            IPAddress[] Addresses;
            IPAddress Address;
            byte[] Bytes;
            AddressFamily AF;

            IPAddress EligibleAddress;
            int i;
            int TheCount;

            Name = Dns.GetHostName();
            Addresses = Dns.GetHostAddresses(Name);
            TheCount = Addresses.Length;

            EligibleAddress = null;
            for (i = 0; i <= (TheCount - 1); i++)
            {
                Address = Addresses[i];
                Bytes = Address.GetAddressBytes();
                AF = Address.AddressFamily;
                if (AF == AddressFamily.InterNetworkV6)
                {
                    if (EligibleAddress == null)
                    {
                        EligibleAddress = Address;
                    };
                }
            }
            return (EligibleAddress);
        }
        /// <summary>
        /// Uses port 23 when no port is given, or when the port text fails to convert or is out of
        /// range. An address that does not parse is looked up in DNS and the first result used; a
        /// lookup that fails or returns nothing gives null.
        /// </summary>
        public static IPEndPoint GetIPEndPoint(string theIPEndpointAddressAndPort)
        {
            const int DefaultPort = 23; // telnet port
            IPEndPoint theIPEndpoint;
            IPAddress theIPAddress;
            IPAddress[] theIPArray;
            string theIPString;
            string thePortString;

            theIPEndpoint = new IPEndPoint(0, 0);

            int i = theIPEndpointAddressAndPort.LastIndexOf(':');
            if (i > theIPEndpointAddressAndPort.IndexOf(':') && !theIPEndpointAddressAndPort.Contains("]:"))
                i = -1; // an IPv6 address without a port; with one it is "[address]:port"
            if (i < 0)
            {
                theIPString = theIPEndpointAddressAndPort;
                theIPEndpoint.Port = DefaultPort;
            }
            else
            {
                theIPString = theIPEndpointAddressAndPort.Substring(0, i);
                try
                {
                    thePortString = theIPEndpointAddressAndPort.Substring(i + 1);
                    theIPEndpoint.Port = Convert.ToInt32(thePortString);
                }
                catch
                {
                    theIPEndpoint.Port = DefaultPort;
                }
            }
            if (IPAddress.TryParse(theIPString, out theIPAddress))
            {
                theIPEndpoint.Address = theIPAddress;
            }
            else
            {
                // host name to be DNS resolved
                try
                {
                    theIPArray = Dns.GetHostAddresses(theIPString);
                    theIPEndpoint.Address = theIPArray[0];
                }
                catch
                {
                    return null;
                }
            }
            return theIPEndpoint;
        }
        /// <summary>
        /// Any value not listed, such as a cast integer, yields "ERROR".
        /// </summary>
        public static String Show_IP_Status(IP_Status theIP_Status)
        {
            String theResult;
            switch (theIP_Status)
            {
                case IP_Status.IP_Inactive:
                    theResult = "Inactive";
                    break;
                case IP_Status.IP_UDP_Active:
                    theResult = "UDP Active";
                    break;
                case IP_Status.IP_TCP_Active:
                    theResult = "TCP Active";
                    break;
                case IP_Status.IP_TCP_Connected:
                    theResult = "TCP Connected";
                    break;
                case IP_Status.IP_TCP_UnableToConnect:
                    theResult = "TCP Unable to Connect";
                    break;
                case IP_Status.IP_Error:
                    theResult = "IP Error";
                    break;
                case IP_Status.IP_Unknown:
                    theResult = "Unknown";
                    break;
                default:
                    theResult = "ERROR";
                    break;
            }
            return (theResult);
        }
        /// <summary>
        /// A buffer of at least 12 bytes whose second byte is zero is taken to carry the DataGram
        /// header. Decoding then starts at offset 12, so name and message come out run together;
        /// anything else is decoded whole. A small command value leaves the second byte zero, while
        /// plain text such as "Hi" does not.
        /// </summary>
        public static string DisplayRawPacket(ref byte[] theBuffer, int theBufferLength)
        {
            string theMessage;

            if (theBufferLength > 0)
            {
                if (theBufferLength >= 12 && theBuffer[1] == 0)
                {
                    theMessage = Encoding.UTF8.GetString(theBuffer, 12, theBufferLength - 12);// string was converted to UTF8
                }
                else
                {
                    theMessage = Encoding.UTF8.GetString(theBuffer, 0, theBufferLength);// string was converted to UTF8
                }
            }
            else
            {
                theMessage = "";
            }
            return (theMessage);
        }
        /// <summary>
        /// Splits the byte into its two nibbles and looks each up in the digit string: 0x3C gives
        /// High 3 and Low 12, so "3C".
        /// </summary>
        public static string ConvertToHex(byte theByte)
        {
            int High;
            int Low;
            string HexString = "";

            High = (theByte & 0xF0) >> 4;
            Low = (theByte & 0x0F);
            HexString += "0123456789ABCDEF".Substring(High, 1);
            HexString += "0123456789ABCDEF".Substring(Low, 1);

            return HexString;
        }
        /// <summary>
        /// Each character becomes two hex digits of its code, and codes above 0xFF become "?" (3F).
        /// So "A" gives "41", and any character past Latin-1 gives "3F".
        /// </summary>
        public static string ConvertToHex(string theString)
        {
            string theResult = "";
            char[] aChar = new char[10];
            byte aByte;

            for (int i = 0; i < theString.Length; i++)
            {
                aChar = theString.ToCharArray(i, 1);
                aByte = (aChar[0] > 0xFF) ? (byte)'?' : (byte)(aChar[0]);
                theResult += ConvertToHex(aByte);
            }
            return theResult;
        }
        /// <summary>
        /// A null socket leaves only the "IP Status =" prefix.
        /// </summary>
        public string ShowSocketStatus(Socket theSocket)
        {
            string theMessage = "IP Status =";
            if (theSocket != null)
            {
                theMessage = theMessage + " " + theSocket.SocketType.ToString();
                theMessage = theMessage + " " + theSocket.ProtocolType.ToString();
                if (theSocket.Connected)
                    theMessage += " Conn ";
                else
                    theMessage += " Disc ";
            }
            return theMessage;
        }
        /// <summary>
        /// Parses through the DataGram constructor, so the buffer needs at least the 12-byte
        /// header; a zero-length name or message prints as blank.
        /// </summary>
        public static string DisplayDataGram(ref byte[] theReceiveBuffer)
        {
            DataGram MsgRcvd = new DataGram(theReceiveBuffer);
            return string.Format("Command={0}, Name={1}, Message={2}\r\n", MsgRcvd.m_Command, MsgRcvd.m_Name, MsgRcvd.m_Message);
        }
        /// <summary>
        /// Decodes the whole buffer and skips past the "&lt;?...?&gt;" declaration. It takes the
        /// first tag after that as the root, builds the closing tag by putting "/" after "&lt;",
        /// and returns the text from the start through that closing tag. For "&lt;?xml
        /// ?&gt;&lt;contact&gt;...&lt;/contact&gt;" plus trailing bytes it returns up to
        /// "&lt;/contact&gt;". If any marker is missing it returns an empty string.
        /// </summary>
        public static string DisplayN1MM(ref byte[] theBuffer)
        {
            string theResult = "";
            string whole_xml = System.Text.Encoding.UTF8.GetString(theBuffer, 0, theBuffer.Length);
            int i=0;
            string s="";
            int ii;

            i = 0; s = "<?"; 
            i = whole_xml.IndexOf(s, i);
            if (i < 0)
                return theResult;
            i += s.Length;

            s = "?>";
            i = whole_xml.IndexOf(s, i);
            if (i < 0)
                return theResult;
            i += s.Length;

            s = "<";
            i = whole_xml.IndexOf(s, i);
            if (i < 0)
                return theResult;
            ii = i;
            i += s.Length;

            s = ">";
            i = whole_xml.IndexOf(s, i);
            if (i < 0)
                return theResult;
            i += s.Length;

            // ii marks the "<" and i is just past the following ">", so s is the whole opening tag
            // with its brackets.
            s = whole_xml.Substring(ii, i-ii);
            s = s.Substring(0,1) + "/" + s.Substring(1);
            i = whole_xml.IndexOf(s, i);
            if (i < 0)
                return theResult;
            i += s.Length;

            theResult = whole_xml.Substring(0, i);
            return theResult;
        }
    }
}
