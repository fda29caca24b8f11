/*
 * Sends text as UTF-8 UDP datagrams to one fixed IPv4 address and port. Start opens a fresh
 * unbound socket and fixes the destination, Send starts an asynchronous send to it, the completion
 * callback finishes the send, and Stop closes the socket. Errors during a send are not thrown;
 * they change the status field, which Send checks before sending.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;

namespace TCPIP_LIB
{
    public class UDP_XMTR
    {
        /// Defaults used by the parameterless constructor.
        private const string c_Default_IP_Address = "127.0.0.1";
        private const int c_DefaultPort = 8001;

        #region IP_XMTR Status

        private IP_Status m_IP_Status;
        public IP_Status IPStatus
        {
            get { return m_IP_Status; }
            set { m_IP_Status = value; }
        }

        #endregion

        #region UDP_XMTR Properties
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
        private NotifyRoutine m_NotifyRoutine;
        public NotifyRoutine NotifyRoutine
        {
            get { return m_NotifyRoutine; }
            set { m_NotifyRoutine = value; }
        }
        public int Port
        {
            get { return m_Port; }
            set { m_Port = value; }
        }
        private bool m_PortSharingEnabled = true;
        private bool m_BroadcastEnabled = true;

        #endregion

        #region UDP_XMTR Variables
        // types
        private string m_IP_Address;   // This is the Destination IP Address.
        private int m_Port;			// This is the Destination Port.

        private Socket m_Socket;
        private IPEndPoint m_IPEndPoint;
        /// <summary>
        /// The same endpoint typed as EndPoint, the form BeginSendTo takes.
        /// </summary>
        private EndPoint m_EndPoint;

        private byte[] m_TransmitBuffer;

        #endregion

        // constructors
        public UDP_XMTR()
        {
            m_IP_Address = c_Default_IP_Address;
            m_Port = c_DefaultPort;
        }
        public UDP_XMTR(string theSender_IP_Address, int theSenderPort, bool isPortSharingEnabled = true, bool isBroadcastEnabled = false)
        {
            //////////////////////////////////////////
            /// Initialize Default XMTR Address.   ///
            //////////////////////////////////////////

            m_IP_Address = theSender_IP_Address;
            m_Port = theSenderPort;
            m_PortSharingEnabled = isPortSharingEnabled;
            m_BroadcastEnabled = isBroadcastEnabled;
        }
        /// <summary>
        /// Can be called again to restart, since the earlier socket is closed first.
        /// IPAddress.Parse throws on text that is not a numeric address, such as a host name. That
        /// exception leaves Start with the status still inactive from Stop.
        /// </summary>
        public int Start()
        {
            Stop();     // closes the socket of an earlier Start
            m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            m_Socket.ExclusiveAddressUse = (m_PortSharingEnabled==false);
            m_Socket.EnableBroadcast = m_BroadcastEnabled;

            m_IPEndPoint = new IPEndPoint(IPAddress.Parse(m_IP_Address), m_Port);
            m_EndPoint = m_IPEndPoint;
            m_IP_Status = IP_Status.IP_UDP_Active;

            return 0;
        }
        public int Stop()
        {
            if (m_Socket != null)
                m_Socket.Close();
            m_IP_Status = IP_Status.IP_Inactive;
            return 0;
        }
        /// <summary>
        /// Always returns 0. An empty message sends nothing, and while the status is not active the
        /// text is encoded but dropped. A send that fails to start marks IP_Error, so later calls
        /// drop their text until Start runs again.
        /// </summary>
        public int Send(string theMessage)
        {
            // Send any HF Buffered message
            if (theMessage.Length > 0)
            {
                m_TransmitBuffer = Encoding.UTF8.GetBytes(theMessage);
                if (m_IP_Status != IP_Status.IP_UDP_Active)
                    return (0);
                try
                {
                    m_Socket.BeginSendTo(m_TransmitBuffer, 0, m_TransmitBuffer.Length, SocketFlags.None, m_EndPoint, new AsyncCallback(UDP_ClientSend), null);
                }
                catch
                {
                    m_IP_Status = IP_Status.IP_Error;
                }
            }
            return 0;
        }
        /// <summary>
        /// Runs when the send completes, possibly on another thread. A failure sets the status to
        /// inactive, which likewise makes Send drop text until the next Start.
        /// </summary>
        private void UDP_ClientSend(IAsyncResult ar)
        {
            try
            {
                m_Socket.EndSend(ar);    // Get the number of characters sent; all bytes are sent.
            }
            catch
            {
                m_IP_Status = IP_Status.IP_Inactive;
            }
        }
    }
}
