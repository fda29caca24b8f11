/*
 * Connects to a TCP server, sends ASCII text to it and hands each chunk of received text to a
 * caller-supplied routine on a background thread. Start opens the connection, gets the network
 * stream that Send and the listener thread share, and starts that thread. Stop closes the stream
 * and socket, which ends the listener's blocking read. Each change of connection state sets
 * IPStatus and Message and then calls NotifyRoutine, so a caller can read those two properties
 * from inside the notify callback.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TCPIP_LIB {

    /// <summary>
    /// Called with each received text chunk, and once more with an empty string when reading ends;
    /// the client ignores the int it returns.
    /// </summary>
    public delegate int ReceiveRoutine(string theMessage);
    public delegate void NotifyRoutine();

    public class TCP_Client{

        private const string c_Default_IP_Address = "127.0.0.1";
        private const int c_DefaultPort = 8000;
        private const int c_ReceiveBufferSize = 4096;
        private const int c_TransmitBufferSize = 4096;
        
        private Thread m_ClientListenerThread;

        private string m_IP_Address;
        private int m_Port;

        private TcpClient m_TcpClient;

        
        
        private byte[] m_TransmitBuffer = new byte[c_TransmitBufferSize];
        private byte[] m_ReceiveBuffer = new byte[c_ReceiveBufferSize];

        private NetworkStream m_ClientNetworkStream;

        private string m_Message="";

        private ReceiveRoutine m_ReceiveRoutine;
        private NotifyRoutine m_NotifyRoutine = delegate { };    // Nothing to notify until one is set

        private IP_Status m_IP_Status;

        public TcpClient TcpClient {
            get {
               return m_TcpClient;
                 }
        }
        public IP_Status IPStatus  {
            get { return m_IP_Status; }
            set { m_IP_Status = value; }
        }

        public string Message {
            get { return m_Message; }
            set { m_Message = value; }
        }

        public string IPADDR {
            get { return m_IP_Address; }
            set { m_IP_Address = value; }
        }

        public int Port {
            get { return m_Port; }
            set { m_Port = value; }
        }

        public ReceiveRoutine ReceiveRoutine {
            get { return m_ReceiveRoutine; }
            set { m_ReceiveRoutine = value; }
        }

        public NotifyRoutine NotifyRoutine {
            get { return m_NotifyRoutine; }
            set { m_NotifyRoutine = value; }
        }

        /// <summary>
        /// Targets the local machine on port 8000 with no receive routine; the status stays
        /// IP_Unknown until Start or Stop sets it.
        /// </summary>
        public TCP_Client() {
            m_IP_Address = c_Default_IP_Address;
            m_Port = c_DefaultPort; 
            m_ReceiveRoutine = null;
            m_IP_Status = IP_Status.IP_Unknown;
        }

        /// <summary>
        /// The status is left at the enum default, IP_Inactive, until Start or Stop sets it.
        /// </summary>
        public TCP_Client(string theReceiver_IP_Address, int theReceiverPort, ReceiveRoutine theReceiveRoutine) {
            m_IP_Address = theReceiver_IP_Address;
            m_Port = theReceiverPort; 
            this.ReceiveRoutine = theReceiveRoutine;
        }

        public void Start() {
          
          try {
                 // This constructor resolves the host and connects synchronously, so an
                 // unreachable server shows up as the exception caught below.
                 m_TcpClient = new System.Net.Sockets.TcpClient(m_IP_Address, m_Port);
            } catch (Exception e) {
                Message = string.Format("Server Not Available: {0}",e.Message);
                IPStatus = IP_Status.IP_TCP_UnableToConnect;
                NotifyRoutine();
                return;
            }
           if (!m_TcpClient.Connected) { 
                IPStatus = IP_Status.IP_TCP_UnableToConnect;
                m_Message=string.Format("Unable to Start TCP Client Port Started on IP={0}, Port={1}",
                                                                                    m_IP_Address, m_Port);
                NotifyRoutine();
                return;
            }
            m_ClientNetworkStream = m_TcpClient.GetStream();
            // Start new thread to receive data from the server
            m_ClientListenerThread = new Thread(new ThreadStart(Receive));
            m_ClientListenerThread.Name = string.Format("TCP Client Receive Port {0}",m_Port);

            m_ClientListenerThread.Start();
            IPStatus = IP_Status.IP_TCP_Connected;
            m_Message=string.Format("TCP Client Port Started on IP={0}, Port={1}",m_IP_Address,m_Port);
            NotifyRoutine();

        }

        public void Stop() {
            // Closing the stream first makes the listener's blocked Read fail, so the listener
            // reports an empty message and leaves its loop.
            if (m_ClientNetworkStream != null) m_ClientNetworkStream.Close();
            if (m_TcpClient != null) m_TcpClient.Close();
            if (m_ClientListenerThread != null) m_ClientListenerThread.Abort();
            IPStatus = IP_Status.IP_Inactive;
            NotifyRoutine();;
        }

        public void Send(string theString) {
            // Each character becomes one byte, so non-ASCII characters are sent as '?'. The buffer
            // is replaced by an array sized to the string, so the 4096-byte size does not limit
            // sends. The stream exists only after Start has connected, so Start must have
            // succeeded first.
            m_TransmitBuffer = Encoding.ASCII.GetBytes(theString);

            m_ClientNetworkStream.Write(m_TransmitBuffer, 0, m_TransmitBuffer.Length);           
        }

        private void Receive() {
            string theMessage;
            int theBytesRead;

            m_ReceiveBuffer = new byte[c_ReceiveBufferSize];
            while (true) {           
                try {
                    // Blocks until data arrives. One read can hold part of a sent string or
                    // several strings run together, up to 4096 bytes, since nothing marks message
                    // boundaries.
                    theBytesRead = m_ClientNetworkStream.Read(m_ReceiveBuffer,0,m_ReceiveBuffer.Length);
                } catch {
                    // A failed read is handled the same way as the server closing the connection.
                    theBytesRead = 0;
                }
                if (theBytesRead >0) {
                    theMessage = ASCIIEncoding.ASCII.GetString(m_ReceiveBuffer,0,theBytesRead);
                } else {
                    theMessage = "";
                }
                // Runs on the listener thread, not on the thread that called Start.
                if (m_ReceiveRoutine != null) m_ReceiveRoutine(theMessage);
                if (theBytesRead == 0) break;    // The server closed the connection, or Stop() closed the stream
            }
        }
    }
}
