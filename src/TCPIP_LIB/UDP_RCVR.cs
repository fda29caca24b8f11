using System;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Threading;

namespace TCPIP_LIB
{
    /// <summary>
    /// Polls a bound UDP socket on its own thread. Each datagram passes through DisplayRawPacket
    /// and on to ReceiveRoutine.
    /// </summary>
    public class UDP_RCVR
    {
        /// Defaults used by the parameterless constructor.
        private const string c_Default_IP_Address = "127.0.0.1";
        private const int c_DefaultPort = 8000;

        #region IP_RCVR Status

        private IP_Status m_IP_Status;
        public IP_Status IPStatus
        {
            get { return m_IP_Status;}
            set { m_IP_Status = value;}
        }

        #endregion

        #region UDP_RCVR Properties
        //// MESSAGE is useful for messages that are posted to MessageBox
        private string m_Message = "";
        public string Message
        {
            get { return m_Message; }
            set { m_Message = value; }
        }
        public string IPADDR
        {
            get { return m_IP_Address; }
            set { m_IP_Address = value; }
        }
        public int Port
        {
            get { return m_Port; }
            set { m_Port = value; }
        }

        /// HFAUTO
        /// Implement Routine required to process messages received inside the 
        /// upd process thread during the callback routine.
        /// The incomming UDP packets are surfaced to the end user routine.  The end
        /// user SHOULD NOT EMPLOY A SYNCRONOUS GUI (TextBox, MsgBox, etc.) because
        /// this would LOCK-UP the system!
        private ReceiveRoutine m_ReceiveRoutine;
        public ReceiveRoutine ReceiveRoutine
        {
            get { return m_ReceiveRoutine; }
            set { m_ReceiveRoutine = value; }
        }
        private NotifyRoutine m_NotifyRoutine;
        public NotifyRoutine NotifyRoutine
        {
            get { return m_NotifyRoutine; }
            set { m_NotifyRoutine = value; }
        }
        private bool m_PortSharingEnabled = true;
        private bool m_BroadcastEnabled = true;

        #endregion

        #region UDP_RCVR Variables
        // types
        private string m_IP_Address;   // This is the Receiver IP Address.
        private int m_Port;			// This is the Receiver Port.

        private bool m_TerminateReceiver;

        private IPEndPoint m_ReceiverIPEndPoint;
        private UdpClient m_UDP_Receiver;
        private Thread m_ListenerThread;
        private byte[] m_ReceiveBuffer;

        #endregion

        // constructors
        public UDP_RCVR()
        {
            // Port sharing and broadcast keep their field defaults here, both true.
            m_IP_Address = c_Default_IP_Address;
            m_Port = c_DefaultPort;
            ReceiveRoutine = null;
        }
        /// <summary>
        /// Broadcast defaults to false here but stays true with the parameterless constructor.
        /// </summary>
        public UDP_RCVR(string theReceiver_IP_Address, int theReceiverPort, ReceiveRoutine theReceiveRoutine, bool isPortSharingEnabled=true, bool isBroadcastEnabled=false)
        {
            m_IP_Address = theReceiver_IP_Address;
            m_Port = theReceiverPort;
            m_ReceiveRoutine = theReceiveRoutine;
            m_PortSharingEnabled = isPortSharingEnabled;
            m_BroadcastEnabled = isBroadcastEnabled;
        }
        public int Start()
        {
            m_TerminateReceiver = false;

            try
            {
                // A string that is not an IP address throws here and makes Start return -1.
                m_ReceiverIPEndPoint = new IPEndPoint(IPAddress.Parse(m_IP_Address), m_Port); // IP_Address is "0.0.0.0"
                // Created unbound so that the socket options below can be applied before Bind.
                m_UDP_Receiver = new UdpClient();

                // Present sockets in .NET use an internal variable much equivalent to 
                // the WinSock equivalent SO_REUSEADDR, which allows for port sharing
                m_UDP_Receiver.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, m_PortSharingEnabled);
                // Kept as the inverse of ReuseAddress. Both must be set before Bind to have any
                // effect on it.
                m_UDP_Receiver.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ExclusiveAddressUse, !m_PortSharingEnabled);
                m_UDP_Receiver.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, m_BroadcastEnabled);
                
                /// same port number as other PCs
                m_UDP_Receiver.Client.Bind(m_ReceiverIPEndPoint);

                // create a background Listener thread to "Receive"
                m_ListenerThread = new Thread(new ThreadStart(UDP_ServerReceive));
                m_ListenerThread.Name = string.Format("UDP Listen Port {0}", m_Port);
                m_ListenerThread.Start();
                m_IP_Status = IP_Status.IP_UDP_Active;
            }
            catch(Exception e)
            {
                m_IP_Status = IP_Status.IP_Error;
                m_Message = e.Message;
                // Closes the socket on any failure. If Bind failed, no thread was started.
                if (m_UDP_Receiver != null) m_UDP_Receiver.Close();
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Join returns only once the loop finds nothing pending and sees the flag. Datagrams still
        /// queued are delivered first, and the loop closes the socket itself.
        /// </summary>
        public int Stop()
        {
            m_TerminateReceiver = true;
            if (m_ListenerThread != null)
            {
                m_ListenerThread.Join();
                m_ListenerThread = null;
            }
            m_IP_Status = IP_Status.IP_Inactive;

            return 0;
        }
        private void UDP_ServerReceive()
        {
            // Tasking Routine Setup
            try
            {
                for (;;)
                {
                    // Polling Available instead of blocking in Receive lets the loop notice the
                    // stop flag between datagrams.
                    if(m_UDP_Receiver.Available>0)
                    {
                        // read data packet
                        m_ReceiveBuffer = m_UDP_Receiver.Receive(ref m_ReceiverIPEndPoint);
                        ProcessReceivedData(ref m_ReceiveBuffer);
                    }
                    else
                    {
                        // The flag is checked only when no datagram is waiting.
                        if (m_TerminateReceiver)
                        {
                            m_UDP_Receiver.Close();
                            break;
                        }
                        else
                            Thread.Sleep(1);    // 1 ms minimum delay suspends our thread
                    }
                }
            }
            catch(Exception e)
            {
                // An error ends the thread and sets IPStatus and Message without any notification.
                m_IP_Status = IP_Status.IP_Error;
                m_Message = e.Message;
                m_UDP_Receiver.Close();
            }
        }
        /// <summary>
        /// Each call carries one whole datagram, sized exactly by Receive. DisplayRawPacket strips
        /// a DataGram header when the second byte is zero.
        /// </summary>
        private void ProcessReceivedData(ref byte[] theBuffer)
        {
            string ST = TCPIP.DisplayRawPacket(ref theBuffer, theBuffer.Length);
            if (m_ReceiveRoutine != null)
                m_ReceiveRoutine(ST);
        }
    }
}
