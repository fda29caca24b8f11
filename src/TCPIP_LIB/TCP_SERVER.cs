using System;
using System.Net.Sockets;
using System.Net;
using System.Threading;

namespace TCPIP_LIB
{
    /// <summary>
    /// Serves one connection per Start. When that client disconnects, the listener stops and no
    /// further clients are accepted until Start is called again.
    /// </summary>
    public class TCP_Server
    {

        ///// Defaults used by the parameterless constructor.
        private const string c_Default_IP_Address = "0.0.0.0"; // Server listens to all adaptors.
        private const int c_DefaultPort = 8000;
        private const int c_ReceiveBufferSize = 4096;
        private const int c_TransmitBufferSize = 4096;

        #region TCP SERVER Class Variables

        #region TCP Server Listener Variables

        private TcpListener m_TCP_ServerListener = null;

        #endregion

        #region TCP Server Handler Variables

        private TcpClient m_TCP_ServerClient = null;

        private NetworkStream m_TCP_ServerReceiveStream = null;
        
        #endregion

        #region Receiver Collector Data Variables

        // types

        private string m_IP_Address;   // This is the Receiver IP Address.
        private int m_Port;			// This is the Receiver Port.

        #endregion

        #region Receiver Buffer Variables
        
        private IPEndPoint m_IPEndPoint = null;

        private byte[] m_ReceiveBuffer = null; // HF Transceiver Data Buffer 
        private byte[] m_TransmitBuffer = null; // DD/UDC Transceiver Data Buffer
        #endregion

        #region Task and Routine Variables
        /// THE TCPListener Thread
        private Thread m_ServerListenerThread = null;
        #endregion

        #endregion

        #region TCP_Server Properties & Events

        #region IP_RCVR Status

        private IP_Status m_IP_Status;
        public IP_Status IPStatus
        {
            get { return m_IP_Status; }
            set { m_IP_Status = value; }
        }

        #endregion

        #region TCP_Server Properties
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
        /// tcp process thread during the callback routine.
        /// The incomming TCP packets are surfaced to the end user routine.  The end
        /// user SHOULD NOT EMPLOY A SYNCRONOUS GUI (TextBox, MsgBox, etc.) because
        /// this would LOCK-UP the system!
        private ReceiveRoutine m_ReceiveRoutine;
        public ReceiveRoutine ReceiveRoutine
        {
            get { return m_ReceiveRoutine; }
            set { m_ReceiveRoutine = value; }
        }
        private NotifyRoutine m_NotifyRoutine = delegate { };    // Nothing to notify until one is set
        public NotifyRoutine NotifyRoutine
        {
            get { return m_NotifyRoutine; }
            set { m_NotifyRoutine = value; }
        }
        #endregion

        #endregion

        #region Constructor/Destructors

        public TCP_Server()
        {
            m_IP_Address = c_Default_IP_Address;
            m_Port = c_DefaultPort;
            m_ReceiveRoutine = null;
        }

        public TCP_Server(string theReceiver_IP_Address, int theReceiverPort, ReceiveRoutine theReceiveRoutine)
        {
            m_IP_Address = theReceiver_IP_Address;
            m_Port = theReceiverPort;
            ReceiveRoutine = theReceiveRoutine;
        }
        #endregion

        #region NETWORK "RCVR" METHODS

        #region TCP Server Public Methods

        /// <summary>
        /// Always returns 0; outcomes show only through IPStatus and NotifyRoutine. An unparsable
        /// address lands in the catch with Message left unchanged. Binding happens on the thread,
        /// so a busy port is reported from Listen.
        /// </summary>
        public int Start()
        {
            try
            {
                m_IPEndPoint = new IPEndPoint(IPAddress.Parse(m_IP_Address), m_Port);

                m_TCP_ServerListener = new TcpListener(m_IPEndPoint);
                m_ServerListenerThread = new Thread(new ThreadStart(Listen));
                m_ServerListenerThread.Name = string.Format("TCP Listen Port {0}", m_Port);
                // Set before the thread starts, so that it cannot overwrite a status Listen has
                // already posted.
                m_IP_Status = IP_Status.IP_TCP_Active;
                m_Message = string.Format("TCP Listen Port Started on IP={0}, Port={1}", m_IP_Address, m_Port);
                m_ServerListenerThread.Start();
                NotifyRoutine();
            }
            catch
            {
                m_IP_Status = IP_Status.IP_Error;
                NotifyRoutine();
            }
            return 0;
        }
        /// <summary>
        /// Stopping the listener makes a waiting AcceptTcpClient throw SocketException. Closing the
        /// client ends a blocked Read. Listen catches both.
        /// </summary>
        public int Stop()
        {
            if(m_TCP_ServerListener!=null)
                m_TCP_ServerListener.Stop();
            if (m_TCP_ServerClient != null)
                m_TCP_ServerClient.Close();     // closes its stream too
            if (m_ServerListenerThread != null)
                m_ServerListenerThread.Abort();
            
            m_IP_Status = IP_Status.IP_Inactive;
            m_Message = string.Format("TCP Listen Port Stopped");
            NotifyRoutine();
            
            return 0;
        }
        #endregion

        #region TCP Server Instance Methods

        /// <summary>
        /// Runs on the listener thread, so ReceiveRoutine and NotifyRoutine are both called from
        /// here.
        /// </summary>
        private void Listen()
        {

            // One buffer is reused for every Read. Each chunk is decoded into a new string before
            // the next Read overwrites it.
            m_ReceiveBuffer = new byte[c_ReceiveBufferSize];

            int i;
            string theResult;

            try
            {
                // Binding happens here, so a port already in use is reported from this thread.
                m_TCP_ServerListener.Start();
            }
            catch (Exception ex)
            {
                Message = string.Format("Duplicate Server: {0}", ex.Message);
                IPStatus = IP_Status.IP_Error;
                NotifyRoutine();
                return;
            }


            // Enter the listening loop.
            m_IP_Status = IP_Status.IP_TCP_Active;
            NotifyRoutine();

            try
            {
                while (true)
                {
                    // Block until a client connects.
                    m_TCP_ServerClient = m_TCP_ServerListener.AcceptTcpClient();
                    // Send writes only while the status is Connected.
                    m_IP_Status = IP_Status.IP_TCP_Connected;
                    m_Message = string.Format("TCP Listen Port Connected on IP={0}, Port={1}", m_IP_Address, m_Port);
                    NotifyRoutine();

                    // Get a received data stream.
                    m_TCP_ServerReceiveStream = m_TCP_ServerClient.GetStream();

                    // Loop to receive all the data sent by the client.
                    while ((i = m_TCP_ServerReceiveStream.Read(m_ReceiveBuffer, 0, m_ReceiveBuffer.Length)) != 0)
                    {
                        // Translate data bytes to a ASCII string.
                        theResult = System.Text.Encoding.ASCII.GetString(m_ReceiveBuffer, 0, i);

                        // Report to the NAR/SCR from here; as these thread run independently.
                        if (m_ReceiveRoutine != null)
                            m_ReceiveRoutine(theResult);
                    }
                        // Read returned 0 because the client closed its side. From here on Send is
                        // refused.
                        m_IP_Status = IP_Status.IP_TCP_Active;

                        // Shutdown and end connection
                        m_TCP_ServerClient.Close();
                        // Stopping the listener and breaking out ends this thread for good.
                        m_TCP_ServerListener.Stop();
                        m_Message = string.Format("TCP Listen Port Disconnected");
                        NotifyRoutine();
                        break;
                }
            }
            catch (SocketException)
            {
                // Stop() closed the listener while it waited for a client.
            }
            catch (System.IO.IOException)
            {
                // Stop() aborted the thread while it read the client's data.
            }
        }
        /// <summary>
        /// Drops the text silently when no client is connected. It writes on the same stream that
        /// Listen reads from another thread. Non-ASCII characters go out as '?'.
        /// </summary>
        public void Send(string theString)
        {
            m_TransmitBuffer = System.Text.Encoding.ASCII.GetBytes(theString);
            if (m_IP_Status != IP_Status.IP_TCP_Connected || m_TCP_ServerReceiveStream == null)
                return;     // no client to send to

            // Stuff this thing.
            m_TCP_ServerReceiveStream.Write(m_TransmitBuffer, 0, m_TransmitBuffer.Length);
        }
        #endregion
        #endregion
    }
}
