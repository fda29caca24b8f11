using System;
using System.Windows.Forms;

namespace TCPIP_LIB
{
    /// <summary>
    /// Class to create a group of UDP Transceivers.
    /// </summary>
    public class UDP_XCVR_GROUP
    {
        /// <summary>
        /// Stays null when its list string is empty, which the start, stop and send loops check
        /// before walking it.
        /// </summary>
        private UDP_RCVR[] m_RCVR; // receiver array
        private UDP_XMTR[] m_XMTR; // xmtr array

        #region IP Group Status

        private IP_Status m_IP_Status;
        public IP_Status IPStatus
        {
            get { return m_IP_Status; }
            set { m_IP_Status = value; }
        }

        #endregion

        private bool m_PortSharingEnabled = true;
        private bool m_BroadcastEnabled = true;

        /// <summary>
        /// Transmitters are created before receivers, and nothing is opened here; Start does that.
        /// The port sharing and broadcast flags pass to every member, and broadcast defaults on
        /// here while UDP_RCVR and UDP_XMTR default it off.
        /// </summary>
        public UDP_XCVR_GROUP(string theXMTR_Address_List, string theRCVR_Port_List, ReceiveRoutine theReceiveRoutine, bool isPortSharingEnabled = true, bool isBroadcastEnabled = true)
        {
            m_PortSharingEnabled = isPortSharingEnabled;
            m_BroadcastEnabled = isBroadcastEnabled;

            // xmtr array and rcvr array
            Create_UDP_Transmitters(theXMTR_Address_List);
            Create_UDP_Receivers(theRCVR_Port_List, theReceiveRoutine);

            m_IP_Status = IP_Status.IP_UDP_Active;
        }
        
        public void Start()
        {
            m_IP_Status = IP_Status.IP_UDP_Active;

            Start_UDP_Transmitters();  // xmtr array
            Start_UDP_Receivers();     // rcvr array
        }
        public void Stop()
        {
            m_IP_Status = IP_Status.IP_Inactive;

            Stop_UDP_Transmitters();    // xmtr array
            Stop_UDP_Receivers();       // rcvr array
        }
        public void Send(string theMessage)
        {
            if (m_XMTR != null)
                for (int n = m_XMTR.GetLowerBound(0); n <= m_XMTR.GetUpperBound(0); n++)
                    m_XMTR[n].Send(theMessage);
        }   // xmtr array
        private void Create_UDP_Receivers(string theRCVR_Port_List, ReceiveRoutine theReceiveRoutine)
        {
            // create receivers
            char[] delimiters = new char[] { ' ', ',', ';' };

            // explode into Port# string
            // [0] -> "8000"
            // [1] -> "8003"
            string[] Receiver_Port_List = theRCVR_Port_List.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

            string currentIPADDR = "0.0.0.0"; // all receiver Port addresses are 0.0.0.0
            int currentPort;

            int i;
            int lower_bound;
            int upper_bound;

            lower_bound = Receiver_Port_List.GetLowerBound(0);
            upper_bound = Receiver_Port_List.GetUpperBound(0);

            // The length test is on the raw string, so text made only of delimiters, such as ",;",
            // gives upper bound -1 and an empty array instead of null.
            if (theRCVR_Port_List.Length > 0)
            {
                m_RCVR = new UDP_RCVR[upper_bound - lower_bound + 1];
                for (i = lower_bound; i <= upper_bound; i++)
                {
                    // get a single ReceiverPort
                    try
                    {
                        // A non-numeric entry such as "80a0" shows a message box and still creates
                        // a receiver, with port 0.
                        currentPort = Convert.ToInt32(Receiver_Port_List[i]);
                    }
                    catch
                    {
                        currentPort = 0; // cannot create port;
                        MessageBox.Show(string.Format("HFAUTO:\r\nPort Number[{0}] = {1} is Invalid, Change Configuration File", i, Receiver_Port_List[i]));
                    }
                    m_RCVR[i] = new UDP_RCVR(currentIPADDR, currentPort, theReceiveRoutine, m_PortSharingEnabled, m_BroadcastEnabled);
                }
            }
        }
        private void Create_UDP_Transmitters(string theXMTR_AddressList)
        {
            // create transmitters
            char[] delimiters = new char[] { ' ', ',', ';' };

            // explode into IPADDR:Port
            // [0] -> 192.168.1.3:8000  
            // [1] -> 192.168.1.5:8003  
            string[] Transmitter_Address_List = theXMTR_AddressList.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

            string[] anXMTR_Address_List;
            string currentIPADDR;
            int currentPort;

            int i;
            int lower_bound;
            int upper_bound;

            // explode XMTR_Adderess_List string to IPADDR and Port value.
            char[] separator = new char[] { ':' };
            lower_bound = Transmitter_Address_List.GetLowerBound(0);
            upper_bound = Transmitter_Address_List.GetUpperBound(0);

            if (theXMTR_AddressList.Length > 0)
            {
                m_XMTR = new UDP_XMTR[upper_bound - lower_bound + 1];
                for (i = lower_bound; i <= upper_bound; i++)
                {
                    // get a single Transmitter Address
                    anXMTR_Address_List = Transmitter_Address_List[i].Split(separator);
                    currentIPADDR = anXMTR_Address_List[0];
                    try
                    {
                        currentPort = Convert.ToInt32(anXMTR_Address_List[1]);
                    }
                    catch
                    {
                        currentPort = 0; // cannot create port;
                        MessageBox.Show(string.Format("HFAUTO:\r\nAddress[{0}] = {1} is Invalid, Change Configuration File", i, Transmitter_Address_List[i]));
                    }
                    m_XMTR[i] = new UDP_XMTR(currentIPADDR, currentPort, m_PortSharingEnabled, m_BroadcastEnabled);
                }
            }
        }
        /// <summary>
        /// Each receiver is started even after an earlier one fails; a failure only marks the group
        /// status, which stays marked until the next Start or Stop resets it.
        /// </summary>
        private void Start_UDP_Receivers()
        {
            if (m_RCVR != null)
                for (int n = m_RCVR.GetLowerBound(0); n <= m_RCVR.GetUpperBound(0); n++)
                {
                    m_RCVR[n].Start();
                    if (m_RCVR[n].IPStatus == IP_Status.IP_Error)
                        m_IP_Status = IP_Status.IP_Error;
                }
        }
        /// <summary>
        /// UDP_RCVR.Stop joins each running listener thread, so this returns only after those
        /// threads have closed their sockets and ended.
        /// </summary>
        private void Stop_UDP_Receivers()
        {
            if (m_RCVR != null)
                for (int n = m_RCVR.GetLowerBound(0); n <= m_RCVR.GetUpperBound(0); n++)
                {
                    m_RCVR[n].Stop();
                    if (m_RCVR[n].IPStatus == IP_Status.IP_Error)
                        m_IP_Status = IP_Status.IP_Error;
                }
        }
        private void Start_UDP_Transmitters()
        {
            if (m_XMTR != null)
                for (int n = m_XMTR.GetLowerBound(0); n <= m_XMTR.GetUpperBound(0); n++)
                {
                    m_XMTR[n].Start();
                    if (m_XMTR[n].IPStatus == IP_Status.IP_Error)
                        m_IP_Status = IP_Status.IP_Error;
                }
        }
        private void Stop_UDP_Transmitters()
        {
            if (m_XMTR != null)
                for (int n = m_XMTR.GetLowerBound(0); n <= m_XMTR.GetUpperBound(0); n++)
                {
                    m_XMTR[n].Stop();
                    if (m_XMTR[n].IPStatus == IP_Status.IP_Error)
                        m_IP_Status = IP_Status.IP_Error;
                }
        }
    }
}
