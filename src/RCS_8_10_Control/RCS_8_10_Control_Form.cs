/*
 * Runs a Windows Forms panel that chooses an antenna and drives a relay switch over UDP. Incoming
 * packets are marshalled onto the form's thread by Receive_UDP_Data and decoded into fields such
 * as the CAT and ATU frequencies, the ATU antenna and the relay status. Three form timers then act
 * on those fields: the display tick applies timeouts, maps the frequency to a configured band
 * segment and antenna, and repaints when the dirty flag is set; the status tick broadcasts the
 * current selection; the command tick resends the last relay command. Antenna changes come from
 * that automatic path, from the combo box or from six relabelable buttons, and each ends in
 * Apply_AntennaChanges, which sends the relay command and this host's name. Configuration comes
 * from sections of Globals.ConfigFile, is validated at construction, can be reloaded one section
 * at a time, and is partly saved back when the form closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;

using CONV_LIB;
using GLOBALS;
using TCPIP_LIB;
using XML_LIB;

namespace RCS_8_10_Control
{
  public class RCS_8_10_Control_Form : STD_APP.StdApp
  {
    #region --- C O N S T A N T S ---
    // E N V I R O N M E N T   V A R I A B L E S
    private const string  C_Default_UDP_Receive           = "";             
    private const string  C_Default_UDP_Broadcast         = "";           
    /// <summary>
    /// Section and key names; C_UDP_Broadcast and C_UDP_Receive are used as regex prefixes in
    /// ConfigLoad_Section_Network, so keys such as UDP_Broadcast1 and UDP_Broadcast2 are all
    /// collected.
    /// </summary>
    private const string  C_Section_AntennaSwitches       = "AntennaSwitches";
    private const string  C_Section_Frequencies           = "Frequencies";
    private const string  C_Section_Buttons               = "Buttons";
    private const string  C_UDP_Receive                   = "UDP_Receive";
    private const string  C_UDP_Broadcast                 = "UDP_Broadcast";

    // C O N F I G U R A T I O N   F I L E
    private const string  C_User_XML_DocName              = "User.XML_DocName";
    /// <summary>
    /// Keys read from the Network, Function and Timing sections; the Polling and Timeout values are
    /// all in milliseconds.
    /// </summary>
    private const string  C_User_XML_FreqField            = "User.XML_FreqField";
    private const string  C_User_CAT_Source               = "User.CAT_Source"; 
    private const string  C_Antenna_Selection             = "Antenna.Selection";
    private const string  C_Antenna_Display               = "Antenna.Display";
    private const string  C_PollingInterval_Display       = "Polling.Display";
    private const string  C_PollingInterval_Status        = "Polling.Status"; 
    private const string  C_PollingInterval_Command       = "Polling.Command";
    private const string  C_Timeout_CAT                   = "Timeout.CAT";  
    private const string  C_Timeout_ATU                   = "Timeout.ATU";
    private const string  C_Timeout_UDP                   = "Timeout.UDP";
    /// <summary>
    /// Fallbacks handed to Conv.StringToInt32 for the Timing keys; with these defaults the CAT and
    /// ATU timeouts become 9000 / 50 = 180 display ticks and the UDP timeout 4000 / 50 = 80.
    /// </summary>
    private const int     C_Default_PollingInterval_Command=  5000;
    private const int     C_Default_PollingInterval_Display =    50;              
    private const int     C_Default_PollingInterval_Status  =    50; 
    private const int     C_Default_Timeout_CAT             =  9000;
    private const int     C_Default_Timeout_ATU             =  9000;
    private const int     C_Default_Timeout_UDP             =  4000;
    private const int     C_Default_Expire                  =-1;

    // C O L O R S
    private const int     C_Color_Full            = 255;
    /// <summary>
    /// Colour channel levels from 0 to 255; the alpha uses integer division, so 127 / 2 gives 63
    /// and each background below is about one quarter opaque.
    /// </summary>
    private const int     C_Color_Rich            = 192;
    private const int     C_Color_Mild            = 127;
    private const int     C_Color_Light           = 63;
    private const int     C_Color_Pale            = 31;
    private const int     C_Color_Trace           = 15;
    private const int     C_Color_None            = 0;
    private const int     C_Color_Alpha           = C_Color_Mild / 2;
    /// <summary>
    /// Translucent backgrounds; Display_Labels paints a label red when its value is empty and green
    /// when it is present.
    /// </summary>
    private Color         C_Color_Background_Green= Color.FromArgb(C_Color_Alpha, C_Color_None,  C_Color_Full,C_Color_None);
    private Color         C_Color_Background_Red  = Color.FromArgb(C_Color_Alpha, C_Color_Full,  C_Color_None,C_Color_None);
    private Color         C_Color_Background_Yellow  = Color.FromArgb(C_Color_Alpha, C_Color_Full,  C_Color_Full, C_Color_None); 
    private Color         C_Color_Background_Blue = Color.FromArgb(C_Color_Alpha, C_Color_None,  C_Color_None, C_Color_Full);

    // A N T E N N A   L A B E L S
    private const string  C_ANT_1                 = "ANT-1";
    /// <summary>
    /// Default button faces for B_ANT_1 to B_ANT_6, also used as key names in the Buttons section
    /// and restored by a right click on L_Antenna_Selection.
    /// </summary>
    private const string  C_ANT_2                 = "ANT-2";
    private const string  C_ANT_3                 = "ANT-3";
    private const string  C_ANT_4                 = "ANT-4";
    private const string  C_ANT_5                 = "ANT-5";
    private const string  C_ANT_6                 = "ANT-6";

    // P A R A L L E L   P O R T   I N T E R F A C E 
    private const long   C_LPT1                    = 888;
    private const long   C_LPT2                    = 632;
    private const long   C_LPT3                    = 956;
    #endregion
    /* *********************************************************************************************** */

    // S T A N D A R D   V A R I A B L E S
    #region --- S T A N D A R D   V A R I A B L E S ---

    ArrayList                   m_AvailableAntennas       = null;         // AVAILABLE ANTENNA LIST

    // N E T W O R K I N G
    private UDP_XCVR_GROUP      m_UDP_XCVR                = null;


    /// <summary>
    /// Space-separated lists built by ConfigLoad_Section_Network, checked by ValidateConfiguration
    /// and passed to UDP_XCVR_GROUP by StartNetwork.
    /// </summary>
    private string              m_RCVR_Port_List;                         // LIST  OF RECEIVER PORTS
    private string              m_XMTR_Address_List;                      // LIST  OF REMOTE DEVICES TO RECIEVE MY BROADCAST
    /// <summary>
    /// Timeout lengths in display ticks rather than milliseconds: ConfigLoad_Section_Timing divides
    /// the configured milliseconds by m_PollingInterval_Display.
    /// </summary>
    private int                 m_Timeout_UDP;   
    private int                 m_Timeout_CAT;    
    private int                 m_Timeout_ATU;  
    /// <summary>
    /// Countdowns decremented once per display tick by Apply_Timeouts and never below zero; the ATU
    /// counter is reloaded from m_Timeout_ATU by each received HFAUTO packet.
    /// </summary>
    private int                 m_TimeoutCounter_UDP      = 0;            
    private int                 m_TimeoutCounter_CAT      = 0;           
    private int                 m_TimeoutCounter_ATU      = 0;         
    /// <summary>
    /// Last relay command built by Broadcast_AntennaCommand; TimerTick_Command resends its OuterXml
    /// on each command tick once it is non-null.
    /// </summary>
    private XmlDocument         m_LastRelayServerCommand  = null;
    /// <summary>
    /// Assigned to CheckForIllegalCrossThreadCalls at start-up, which makes any control access from
    /// a non-UI thread throw; this is why Receive_UDP_Data re-posts itself onto the form's thread.
    /// </summary>
    private const bool          C_CheckForIllegalCrossThreadCalls = true;

    // P O L L I N G   I N T E R V A L
    private int                 m_PollingInterval_Command;
    /// <summary>
    /// Command interval is kept in milliseconds but shown in TW_CommandTimer as whole seconds by
    /// integer division, e.g. 5000 shows as 5 and 1500 as 1.
    /// </summary>
    private int                 m_PollingInterval_Display;   
    private int                 m_PollingInterval_Status;   

    // I N T E R P R O C E S S   T I M E R S
    private System.Windows.Forms.Timer    m_Timer_Display;
    /// <summary>
    /// Windows Forms timers, so every tick runs on the UI thread and cannot overlap another tick or
    /// a marshalled packet.
    /// </summary>
    private System.Windows.Forms.Timer    m_Timer_Status;
    private System.Windows.Forms.Timer    m_Timer_Command;
    #endregion

    // U S E R   V A R I A B L E S 
    #region --- U S E R   V A R I A B L E S ---

    // E N V I R O N M E N T   V A R I A B L E S
    private long    m_CAT_Frequency              = 0;                       // CURRENT CAT    FREQUENCY
    /// <summary>
    /// Frequencies as received in HFAUTO packets; the _Previous copies let CheckForChanges notice a
    /// change once per display tick.
    /// </summary>
    private long    m_CAT_Frequency_Previous     = 0;                       // PREVIOUS CAT   FREQUENCY
    private long    m_ATU_Frequency              = 0;                       // CURRENT ATU    FREQUENCY
    private long    m_ATU_Frequency_Previous     = 0;                       // PREVIOUS ATU   FREQUENCY
    /// <summary>
    /// Any m_ATU_Power above zero holds off antenna switching in CheckForChanges.
    /// </summary>
    private int     m_ATU_Power                  = 0;                       // CURRENT ATU    POWER
    private int     m_ATU_PowerMaximum           = 0;                       // MAXIMUM ATU    POWER
    private int     m_ATU_PowerPeak              = 0;                       // PEAK    ATU    POWER
    private double  m_ATU_SWR                    = 0;                       // CURRENT ATU    SWR
    /// <summary>
    /// ATU-reported antenna and band, copied into the RCS antenna and band whenever the RCS
    /// selection method is REMOTE.
    /// </summary>
    private string  m_ATU_Antenna                = "";                      // DEFAULT ANTENNA
    private string  m_ATU_Band                   = "";                      // CURRENT ATU    BAND
    /// <summary>
    /// Method last reported by the ATU; Apply_AntennaSelectionMethod derives the form's own method
    /// from it.
    /// </summary>
    private AntennaSelectionMethod m_ATU_AntennaSelectionMethod = new AntennaSelectionMethod();                     // CURRENT ATU    MODE
    private bool    m_ATU_Status                 = false;                   // ATU    STATUS
    /// <summary>
    /// The user's pick from the combo box or a button, reapplied by Apply_FrequencyChanges whenever
    /// the method is MANUAL.
    /// </summary>
    private string  m_ManuallySelectedAntenna    = "";                      // MANUALLY SELECTED ANTENNA
    /// <summary>
    /// Antenna and band this form drives; m_RCS_Antenna differing from m_RCS_Antenna_Previous is
    /// what triggers a relay command.
    /// </summary>
    private string  m_RCS_Antenna                = "";                      // CURRENT RCS    ANTENNA
    private string  m_RCS_Band                   = "";                      // CURRENT RCS    BAND
    private string  m_RCS_Antenna_Previous       = "";                      // PREVIOUS RCS   ANTENNA
    /// <summary>
    /// Comma-separated antenna list of the band segment matching the current frequency; feeds AUTO
    /// selection and the BEST display.
    /// </summary>
    private string  m_BestAvailableAntennas      = "";                      // BEST AVAILABLE ANTENNA SWITCHES FOR FREQ

    /// <summary>
    /// BandSegment entries from the Frequencies section in configuration order; Find_BandSegment
    /// returns the first one containing the frequency.
    /// </summary>
    private ArrayList m_BandSegments            =  new ArrayList();               // HOLDER OF ARRAY OF BAND DATA
    /// <summary>
    /// Last RCS_STATUS packet decoded, so an identical packet is not parsed again.
    /// </summary>
    private string m_PreviousRelayStatusPacket  = "";
    private string m_LastRelayServerCommandPacket = "";

    /// <summary>
    /// Both flags are passed to UDP_XCVR_GROUP when StartNetwork builds it.
    /// </summary>
    private bool isPortSharingEnabled = true;
    private bool isBroadcastEnabled   = true;
    // E N V I R O N M E N T   V A R I A B L E S
    private string  m_User_XML_DocName            = "USER";                 // XML DOC NAME USER
    /// <summary>
    /// Initial values hold only until ConfigLoad_Section_Network overwrites them from the Network
    /// section.
    /// </summary>
    private string  m_User_XML_FreqField          = "Freq";                 // XML FIELD NAME FRQ
    private string  m_User_CAT_Source             = "USER";                 // XML DOC FOR FREQ

    // N E T W O R K   V A R I A B L E S
    private string  m_RX_Packet                   = "";
    /// <summary>
    /// Last packets received and sent, shown in the RX and TX text boxes on the next repaint.
    /// </summary>
    private string  m_TX_Packet                   = "";
    /// <summary>
    /// Host name from the last RCS_HOST packet; Decode_HostInfo compares it with this machine's
    /// name to decide whether this host runs the command timer.
    /// </summary>
    private string  m_ControlHost                 = "N/A";


    // D I S P L A Y   F L A G S
    private bool    m_Display_Changed             = true;

    // A N T E N N A   M E T H O D S
    private AntennaDisplayMethod m_Previous_RCS_AntennaDisplayMethod   = new AntennaDisplayMethod();
    /// <summary>
    /// The form's own selection and display methods; each display tick mirrors them onto the radio
    /// buttons.
    /// </summary>
    private AntennaSelectionMethod m_RCS_AntennaSelectionMethod = new AntennaSelectionMethod();
    private AntennaDisplayMethod   m_RCS_AntennaDisplayMethod   = new AntennaDisplayMethod();
  

    /// <summary>
    /// Texts built by Generate_FullStatus and Generate_BriefStatus from the latest RCS_STATUS
    /// packet.
    /// </summary>
    private string m_RCS_FullStatus       = ""; 
    private string m_RCS_BriefStatus      = ""; 
    /// <summary>
    /// Chooses between the Out32_x64/Inp32_x64 and Out32/Inp32 calls in Beep and StopBeep.
    /// </summary>
    private bool   is64bit                = false;

    private Color m_DefaultBackColor = SystemColors.Control;
    private Color m_DefaultForeColor = Color.Black;
    #endregion

    #region --- M A I N   F O R M---
    public RCS_8_10_Control_Form()
    {
      // Controls must exist before InitializeApplication, which sets radio buttons and may write
      // error text on the form.
      InitializeComponent();
      InitializeApplication();
    }
    #endregion

    #region --- A P P L I C A T I O N ---
    private void InitializeApplication()
    {
      CheckForIllegalCrossThreadCalls = C_CheckForIllegalCrossThreadCalls;

      Journal_WriteHeader();

      // Pushes REMOTE selection and ALL display onto the radio buttons as starting values;
      // ConfigLoad_Section_Function sets the same fields from the file.
      Initialize_Data();

      // A failed check is only reported on the form; the form still starts and SystemStartup still
      // opens the network with the same lists.
      if (!ValidateConfiguration())
      {
        string displayFunction = "";
        string displayMethod = "";
        string displayStatus = "";

        displayFunction = "Validate Configuration";
        displayMethod   = "Error";
        displayStatus   = "Invalid Configuration";

        DisplayFunction(displayFunction, null);
        DisplayStatusError(displayMethod, displayStatus);

      }
    }
    #endregion

    #region --- JOURNAL ---
    // Start Journal
    private void Journal_WriteHeader()
    {
      Globals.Journal.Clear();

      Globals.Journal.WriteTS("==================================================");   // Timestamped. New record.
      Globals.Journal.WriteHeader("===== RCS Antenna Control - Begin Execution");
    }
    // End Journal
    private void Journal_WriteTrailer()
    {
      // The trailer is written from FormClosing after the configuration has been saved, so header
      // and trailer bracket one run in the journal.
      Globals.Journal.WriteTrailer("===== RCS Antenna Control - End Execution");
      Globals.Journal.WriteTS("==================================================");   // Timestamped. New record.
    }
    #endregion

    #region --- FORM DATA - INITIALIZE ---
    /// <summary>
    /// Always returns true; zeroing both counters makes the ATU count as unavailable until its
    /// first packet arrives.
    /// </summary>
    private bool Initialize_Data()
    {
      bool retcode = true;

      m_RCS_AntennaSelectionMethod.Value = AntennaSelectionMethod.Enum.REMOTE;
      m_RCS_AntennaDisplayMethod.Value = AntennaDisplayMethod.Enum.ALL;
      m_DefaultBackColor       = SystemColors.Control;
      m_TimeoutCounter_CAT     = 0;
      m_TimeoutCounter_ATU     = 0;

      // Setting a radio button's Checked here raises its CheckedChanged handler when the value
      // actually changes.
      RB_Update_RCS_AntennaSelectionMethod();
      RB_Update_AntennaDisplayMethod();

      return retcode;
    }
    #endregion

    #region --- VALIDATE CONFIGURATION ---
    /// <summary>
    /// Both lists must be non-null because Regex.IsMatch throws on null input, so
    /// ConfigLoad_Section_Network has to have run first. Each failing list shows its own message
    /// box, and the second list is checked even when the first fails.
    /// </summary>
    private bool ValidateConfiguration()
    {
      bool RetCode = true;
      string Pattern = "";

      // Digit groups separated by whitespace, or nothing at all: "5000 5001" and "" pass,
      // "5000,5001" fails.
      Pattern = @"^(((\d+\s+))*\d+\s*)?$";
      if (!Regex.IsMatch(m_RCVR_Port_List, Pattern))
      {
        MessageBox.Show(string.Format("RCS CONTROL\r\nRCVR Port List is Invalid:{0}",
                                      m_RCVR_Port_List)
                                     );
        RetCode = false;
      }
      // Space-separated entries of four digit groups followed by a colon and a port, or an empty
      // list.
      Pattern = @"^((\d+.\d+.\d+.\d+:\d+\s+)*(\d+.\d+.\d+.\d+:\d+\s*))?$";
      if (!Regex.IsMatch(m_XMTR_Address_List, Pattern))
      {
        MessageBox.Show(string.Format("RCS CONTROL\r\nXMTR Address List is Invalid:{0}",
                                      m_XMTR_Address_List)
                                     );
        RetCode = false;
      }

      return RetCode;
    }
    #endregion

    #region --- SYSTEM STARTUP ---

    /// <summary>
    /// LicenseManager.UsageMode is Runtime only outside the designer, so timers and networking
    /// never start while the form is being designed.
    /// </summary>
    private void RCS_8_10_Control_Form_Load(object sender, EventArgs e)
    {
      if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
      {
        SystemStartup();
      }
    }
    #endregion
    #region --- SYSTEM FORMCLOSNG ---
    /// <summary>
    /// Saves first, writes the journal trailer, then stops timers before the UDP group so no later
    /// tick sends through a stopped transceiver.
    /// </summary>
    private void RCS_8_10_Control_Form_FormClosing(object sender, FormClosingEventArgs e)
    {
      ConfigSave_Data_Local();

      Journal_WriteTrailer();

      SystemShutdown();
    }
    #endregion

    #region --- SYSTEM INITIALIZATION ---
    public void SystemStartup()
    {
      Show_DebugControls(m_EnableDebugging);
      Show_NonProductItems(m_DevelopmentRelease);

      // The network starts before the timers, so the first status tick already has m_UDP_XCVR to
      // send through.
      StartNetwork();

      StartTimers();

      // UPDATE DISPLAY WITH COMMAND FROM INI FILE
      decimal orig_value = TW_CommandTimer.Value;  // BECASUE IT IS ALREADY LOADED, SHOW LOADING VALUE
      // NumericUpDown raises ValueChanged only when the value changes, so dropping to zero and
      // restoring forces TW_CommandTimer_ValueChanged to run with the loaded value now that
      // m_Timer_Command exists; the zero step briefly disables the timer and each step saves the
      // Timing section.
      TW_CommandTimer.Value = Decimal.Zero;        // MESSES UP DISPLAY
      TW_CommandTimer.Value = orig_value;
    }
    #endregion
    #region --- START TIMER ACTIVITIES ---
    /// <summary>
    /// Each Setup call creates a new timer with Enabled false and attaches its handler; all three
    /// are switched on only after they exist, so no tick finds a null timer field.
    /// </summary>
    private void StartTimers()
    {
       SetupDisplayTimer();
       SetupStatusTimer();
       SetupCommandTimer();

       m_Timer_Display.Enabled = true;
       m_Timer_Status.Enabled  = true;
       m_Timer_Command.Enabled = true;

       m_Timer_Display.Start();
       m_Timer_Status.Start();
       m_Timer_Command.Start();
 
      // UPDATE BUTTON LABEL
       L_CommandTimerState.Text       = (m_Timer_Command.Enabled? "ON": "OFF");
       L_CommandTimerState.BackColor  = m_Timer_Command.Enabled? Color.Green: Color.Red;
       L_CommandTimerState.ForeColor  = Color.White;

    }
    #endregion
    #region --- START NETWORK ACTIVITIES ---
    private void StartNetwork()
    {
      // Receive_UDP_Data is the packet callback; it checks InvokeRequired because a packet may
      // arrive off the UI thread.
      m_UDP_XCVR = new UDP_XCVR_GROUP(m_XMTR_Address_List, m_RCVR_Port_List, Receive_UDP_Data,isPortSharingEnabled,isBroadcastEnabled);
      m_UDP_XCVR.Start();
    }
    #endregion

    #region --- STOP SYSTEM INITIALIZATION ---
    public void SystemShutdown()
    {
      StopTimers();
      StopNetwork();
    }
    #endregion
    #region --- STOP TIMER ACTIVITIES ---
    private void StopTimers()
    {
      m_Timer_Status.Enabled  = false;
      m_Timer_Command.Enabled = false;
      m_Timer_Display.Enabled = false;

      m_Timer_Status.Stop();
      m_Timer_Command.Stop();
      m_Timer_Display.Stop();
    }
    #endregion
    #region --- STOP NETWORK ACTIVITIES ---
    // *** UDP *************** CLOSE UDP ***
    private void StopNetwork()
    {
      // STOP GENERIC UDP
      if (m_UDP_XCVR != null)
      {
        m_UDP_XCVR.Stop();
      }
    }
    #endregion

    #region --- FORM/CONFIG INITIALIZATION ---
    /// <summary>
    /// Results are ANDed, so one failing section makes the whole load report false while the later
    /// sections still run.
    /// </summary>
    public override bool ConfigLoad_Data()
    {
      bool retcode = true;
      retcode &= base.ConfigLoad_Data();
      retcode &= ConfigLoad_Section_Network();
      return   retcode;
    }
    /// <summary>
    /// Order matters: AntennaSwitches must load before Frequencies, which checks each segment's
    /// antennas against m_AvailableAntennas.
    /// </summary>
    public override bool ConfigLoad_Form()
    {
      bool retcode = true;
      retcode &= base.ConfigLoad_Form();
      retcode &= ConfigLoad_Section_Function();
      retcode &= ConfigLoad_Section_Timing();
      retcode &= ConfigLoad_Section_AntennaSwitches();
      retcode &= ConfigLoad_Section_Frequencies();
      retcode &= ConfigLoad_Section_Buttons();
      return retcode;
    }
    /// <summary>
    /// Converts the Function-section strings into the two method objects and mirrors them on the
    /// radio buttons; always returns true.
    /// </summary>
    private bool ConfigLoad_Section_Function()
    {
      bool retcode = true;

      m_RCS_AntennaDisplayMethod.FromString(Globals.ConfigFile.GetParameter("Function", C_Antenna_Display)); // CONVERT CONFIG FILE STRING TO ENUM REPRESENTATION
      m_RCS_AntennaSelectionMethod.FromString(Globals.ConfigFile.GetParameter("Function", C_Antenna_Selection));  // CONVERT CONFIG FILE STRING TO ENUM REPRESENTATION
      RB_Update_RCS_AntennaSelectionMethod();
      RB_Update_AntennaDisplayMethod();

      return retcode;
    }

    // LOAD NETWORKING CONFIGURATION
    private bool ConfigLoad_Section_Network()
    {
      bool retcode = true;

      // M U L T I   T R A N S M I T   A D D R E S S   O R D E R   I S   I M P O R T A N T
      m_XMTR_Address_List                     = "";
      // The pattern selects every Network key starting with the prefix; their values are joined
      // with single spaces in the order GetKeys returns them.
      string destNamePattern                  = string.Format(@"^{0}\S*", C_UDP_Broadcast);  //  BUILD PATTERN = DEST BEFORE : D:000.000.000.000:0000, DEST:0.0.0.0.0:0
      ArrayList dest                          = Globals.ConfigFile.GetKeys("Network", destNamePattern);
      foreach (string item in dest)
      {
        string text                           = Globals.ConfigFile.GetParameter("Network", item);
        if     (m_XMTR_Address_List         != string.Empty) m_XMTR_Address_List += " ";  // SET UP DELIMTINATED LIST
        m_XMTR_Address_List                  += text;
      }

      // M U L T I   R E C E I V E   P O R T   O R D E R   D O E S   N O T   M A T T E R
      string myNamePattern                    = string.Format(@"^{0}\S*", C_UDP_Receive);     // BUILD PATTERN = MY   BEFORE : M:0, MY:    0
      // Receive ports are joined the same way, so two keys holding 5000 and 5001 give "5000 5001".
      ArrayList myPorts                       = Globals.ConfigFile.GetKeys("Network", myNamePattern);
      // MY:    RECEIVER PORTS
      m_RCVR_Port_List                        = "";                                                           // DELIMITED LIST OF PORT NUMBERS
      foreach (string item in myPorts)
      {
        string text                           = Globals.ConfigFile.GetParameter("Network", item);    // GRAB CURRENT PORT NUMBER
        if     (m_RCVR_Port_List              != string.Empty) m_RCVR_Port_List += " ";     // CHECK FOR FIRST    ENTRY
        m_RCVR_Port_List                     += text;
      }
      // CLEAN UP DATA
      if (!(m_XMTR_Address_List.Length > 0))   m_XMTR_Address_List        =    "";  // NO XMTR_ADDRESS  ?
      if (!(m_RCVR_Port_List.Length    > 0))   m_RCVR_Port_List           =    "";  // NO RCVR_PORT     ?


      // USER OPTIONS
      m_User_CAT_Source                       = Globals.ConfigFile.GetParameter("Network", C_User_CAT_Source);      // CONFIG FILE ROOT NODE NAME USER
      m_User_XML_DocName                      = Globals.ConfigFile.GetParameter("Network", C_User_XML_DocName);     // CONFIG FILE ROOT NODE NAME USER
      m_User_XML_FreqField                    = Globals.ConfigFile.GetParameter("Network", C_User_XML_FreqField);   // CONFIG FILE FREQ FIELD   NAME FREQ
    
      // Forces a repaint so the UDP RX and TX labels show the reloaded lists.
      m_Display_Changed = true;
      return retcode;
    }

    // LOAD ENVIIRONMENT VARIABLES
    private bool ConfigLoad_Section_Timing()
    {
      bool retcode = true;

      // TIMERS ARE IN MILLISECONDS TO ALLOW FOR VERY FAST SAMPLE RATES
      m_PollingInterval_Command         = Conv.StringToInt32(Globals.ConfigFile.GetParameter("Timing", C_PollingInterval_Command), C_Default_PollingInterval_Command);    // COMMAND PERIODIC UPDATE IN MILLISEC
      // When called during a Timing reload the timer already exists, so a changed spinner value
      // also resets the command timer's interval and enabled state and saves Timing; before
      // StartTimers the handler's null check ignores it.
      TW_CommandTimer.Value = m_PollingInterval_Command / 1000;
      m_PollingInterval_Display         = Conv.StringToInt32(Globals.ConfigFile.GetParameter("Timing", C_PollingInterval_Display), C_Default_PollingInterval_Display);    // DISPLAY PERIODIC UPDATE IN MILLISEC
      m_PollingInterval_Status          = Conv.StringToInt32(Globals.ConfigFile.GetParameter("Timing", C_PollingInterval_Status), C_Default_PollingInterval_Status);     // STATUS  PERIODIC UPDATE IN MILLISEC

      //  TIME OUTS ARE IN MILLISECONDS, COUNTED IN DISPLAY INTERVALS
      m_Timeout_CAT                     = Conv.StringToInt32(Globals.ConfigFile.GetParameter("Timing", C_Timeout_CAT), C_Default_Timeout_CAT) / m_PollingInterval_Display;       // CAT TIMEOUT IN MILLISEC
      // Dividing by m_PollingInterval_Display turns milliseconds into display ticks: 9000 / 50 =
      // 180 ticks, about nine seconds; a display interval of 0 makes this division throw
      // DivideByZeroException.
      m_Timeout_ATU                     = Conv.StringToInt32(Globals.ConfigFile.GetParameter("Timing", C_Timeout_ATU), C_Default_Timeout_ATU) / m_PollingInterval_Display;       // ATU TIMEOUT IN MILLISEC
      m_Timeout_UDP                     = Conv.StringToInt32(Globals.ConfigFile.GetParameter("Timing", C_Timeout_UDP), C_Default_Timeout_UDP) / m_PollingInterval_Display;       // UDP TIMEOUT IN MILLISEC

      return retcode;
    }

    // LOAD RCS ANTENNA SWITCHES
    private bool ConfigLoad_Section_AntennaSwitches()
    {
      bool retcode = true;

      // The returned keys become the antenna names; each key's value is the relay data later read
      // by Get_AntennaSwitchData.
      m_AvailableAntennas   = Globals.ConfigFile.GetKeys(C_Section_AntennaSwitches, @"[^;\s]+");

      Display_AllAvailableAntennas();

      return retcode;
    }
    /// <summary>
    /// Rebuilds m_BandSegments from scratch; a segment is kept only if its syntax is valid and
    /// every antenna it lists is an AntennaSwitches key, and the return value is false if any entry
    /// failed.
    /// </summary>
    private bool ConfigLoad_Section_Frequencies()
    {
      bool retcode = true;
      bool allValid = true;                                                 // EVERY ENTRY VALID
      string data;
      char[] charsEquals                = {'='};
      char[] charsDashComma             = {'-', ','};
      char[] charsComma                 = {','};

      string Pattern = "";

      m_BandSegments.Clear();
      ArrayList list = Globals.ConfigFile.GetKeys(C_Section_Frequencies, @"[^;\s]+");
      foreach(string bandName in list)
      {
        if (bandName == null) break;

        data = Globals.ConfigFile.GetParameter(C_Section_Frequencies, bandName);

        // The value must be a low and high bound joined by '-' or ',', then '=' and the antenna
        // list: "1800-2000=160m-Dipole,160m-Vertical" passes, "1800=Dipole" fails.
        Pattern = @"^\d+[-,]\d+=.+$";
        if (!Regex.IsMatch(data, Pattern))
        {
            MessageBox.Show(string.Format("RCS CONTROL\r\nBand Segment Element Syntax is Invalid:\r\n{0}={1}", bandName, data) +
                            "\r\nSYNTAX: <BandSegmentName>=<LowFreq>-<HighFreq>=<AntennaList>" +
                            "\r\nEXAMPLE: 160m=1800-2000=160m-Dipole,160m-Vertical");
            retcode = false;
        }
        else
        {
            retcode = true;
            
            // Splitting "1800-2000=160m-Dipole,160m-Vertical" on '=' gives "1800-2000" and
            // "160m-Dipole,160m-Vertical"; the range then splits into "1800" and "2000".
            string[] segments     = data.Split(charsEquals);
            string[] buckets      = segments[0].Split(charsDashComma);
            string[] elements     = segments[1].Split(charsComma);

            BandSegment element   = new BandSegment();
            element.BandName      = bandName;
            // Bounds are multiplied by 1000 because Find_BandSegment compares them directly with
            // received frequencies: 1800 becomes 1,800,000 and 2000 becomes 2,000,000.
            element.LowFreq       = Conv.StringToInt64(buckets[0], 0) * 1000;
            element.HighFreq      = Conv.StringToInt64(buckets[1], 0) * 1000;
            element.AntennaList   = segments[1];

            //CHECK EACH ANTENNA IN [AntennaSwitches]
            foreach (string antenna in elements)
            {
                if (antenna == null) break;

                // ArrayList.Contains uses exact string equality, so a space after a comma or a
                // case difference rejects the antenna.
                if (!m_AvailableAntennas.Contains(antenna))
                {
                    MessageBox.Show(string.Format("RCS CONTROL\r\n[Frequencies] Element Antenna {0} is not in [AntennaSwitches] Section:\r\n{1}={2}", antenna, bandName, data));
                    retcode = false;
                }
            }
            
            // retcode was reset to true for this entry at the start of the branch, so a segment is
            // added only when all of its own antennas were found.
            if (retcode) m_BandSegments.Add(element);
        }
        allValid &= retcode;
      }
      return allValid;
    }
    /// <summary>
    /// Each button takes its face from the Buttons section, falling back to its default ANT-n label
    /// when the value is empty; always returns true.
    /// </summary>
    private bool ConfigLoad_Section_Buttons()
    {
      bool retcode = true;
      string item;
      item = Globals.ConfigFile.GetParameter(C_Section_Buttons, C_ANT_1);
      if (item == string.Empty) item = C_ANT_1;
      B_ANT_1.Text = item;
      item = Globals.ConfigFile.GetParameter(C_Section_Buttons, C_ANT_2);
      if (item == string.Empty) item = C_ANT_2;
      B_ANT_2.Text = item;
      item = Globals.ConfigFile.GetParameter(C_Section_Buttons, C_ANT_3);
      if (item == string.Empty) item = C_ANT_3;
      B_ANT_3.Text = item;
      item = Globals.ConfigFile.GetParameter(C_Section_Buttons, C_ANT_4);
      if (item == string.Empty) item = C_ANT_4;
      B_ANT_4.Text = item;
      item = Globals.ConfigFile.GetParameter(C_Section_Buttons, C_ANT_5);
      if (item == string.Empty) item = C_ANT_5;
      B_ANT_5.Text = item;
      item = Globals.ConfigFile.GetParameter(C_Section_Buttons, C_ANT_6);
      if (item == string.Empty) item = C_ANT_6;
      B_ANT_6.Text = item;
      return retcode = true;
    }
    /// <summary>
    /// Fills the combo box from m_AvailableAntennas without duplicates, stopping at the first null
    /// entry, then sets its height to one font height per item plus one: four antennas at a
    /// 13-pixel font give 65 pixels.
    /// </summary>
    private void Display_AllAvailableAntennas()
    {
      CB_AvailableAntennas.Items.Clear();

      if (m_AvailableAntennas != null)
      {
        foreach (string element in m_AvailableAntennas)
        {
          if (element == null) break;
          if (!CB_AvailableAntennas.Items.Contains(element)) CB_AvailableAntennas.Items.Add(element);
        }
      }
      Size size                 = CB_AvailableAntennas.Size;
      size.Height               = CB_AvailableAntennas.Font.Height * (CB_AvailableAntennas.Items.Count + 1);
      CB_AvailableAntennas.Size = size;
    }
    /// <summary>
    /// Replaces the combo items with m_BestAvailableAntennas split on commas; an empty list gives a
    /// single empty item, because splitting "" returns one empty string.
    /// </summary>
    private void Display_BestAvailableAntennas()
    {
      char[] charsComma         = {','};
      CB_AvailableAntennas.Items.Clear();
      string[] antennaList      = m_BestAvailableAntennas.Split(charsComma);
      foreach(string element in antennaList)
      {
        if (element == null) return;
        CB_AvailableAntennas.Items.Add(element);
      }
    }
    #endregion

    #region --- FORM/CONFIG SAVE ---
    /// <summary>
    /// Called from FormClosing; base data is written first, then Function, Timing and Buttons, with
    /// results ANDed into one return value.
    /// </summary>
    private bool ConfigSave_Data_Local()
    {
      bool retcode = true;
      retcode &= base.ConfigSave_Data();
      retcode &= ConfigSave_Section_Function();
      retcode &= ConfigSave_Timing();
      retcode &= ConfigSave_Section_Buttons();
      return   retcode;
    }

    private bool ConfigSave_Section_Function()
    {
      bool retcode = true;
      Globals.ConfigFile.SetParameter("Function", C_Antenna_Display,   m_RCS_AntennaDisplayMethod.ToString(),   "Current Antenna Display Method");    // SAVE CURRENT DISPLAY    OPTION
      Globals.ConfigFile.SetParameter("Function", C_Antenna_Selection, m_RCS_AntennaSelectionMethod.ToString(), "Current Antenna Selection Method");  // SAVE CURRENT SELECTION  OPTION
      return retcode;
    }

    /// <summary>
    /// Writes the stored millisecond values, so a spinner setting of 5 is saved as 5000.
    /// </summary>
    private bool ConfigSave_Timing()
    {
      bool retcode = true;
      // TIMERS ARE IN MILLISECONDS TO ALLOW FOR VERY FAST SAMPLE RATES
      Globals.ConfigFile.SetParameter("Timing", C_PollingInterval_Status,  m_PollingInterval_Status.ToString(),  "Current Periodic Status Interval");   // SAVE STATUS    TIMING INTERVAL
      Globals.ConfigFile.SetParameter("Timing", C_PollingInterval_Display, m_PollingInterval_Display.ToString(), "Current Periodic Display Interval");  // SAVE DISPLAY   TIMING INTERVAL
      Globals.ConfigFile.SetParameter("Timing", C_PollingInterval_Command, m_PollingInterval_Command.ToString(), "Current Periodic Command Interval");  // SAVE COMMAND   TIMING INTERVAL
      return retcode;
    }
    /// <summary>
    /// Saves the current faces, including any set by right-clicking a button.
    /// </summary>
    private bool ConfigSave_Section_Buttons()
    {
      bool retcode = true;
      Globals.ConfigFile.SetParameter(C_Section_Buttons,     C_ANT_1, B_ANT_1.Text,  "ANT_1 Button Face");     // SAVE ANT_1 LABLE
      Globals.ConfigFile.SetParameter(C_Section_Buttons,     C_ANT_2, B_ANT_2.Text,  "ANT_2 Button Face");     // SAVE ANT_2 LABLE
      Globals.ConfigFile.SetParameter(C_Section_Buttons,     C_ANT_3, B_ANT_3.Text,  "ANT_3 Button Face");     // SAVE ANT_3 LABLE
      Globals.ConfigFile.SetParameter(C_Section_Buttons,     C_ANT_4, B_ANT_4.Text,  "ANT_4 Button Face");     // SAVE ANT_4 LABLE
      Globals.ConfigFile.SetParameter(C_Section_Buttons,     C_ANT_5, B_ANT_5.Text,  "ANT_5 Button Face");     // SAVE ANT_5 LABLE
      Globals.ConfigFile.SetParameter(C_Section_Buttons,     C_ANT_6, B_ANT_6.Text,  "ANT_6 Button Face");     // SAVE ANT_6 LABLE
      return retcode;
    }
    #endregion
    // DYNAMIC CONFIGURATION INITIALZIATION
    #region --- FORM/CONFIG RELOAD ---
    public override void ConfigReload_Section(string theSectionName)
    {
      // The base handles the section first; the switch then reloads only what this form owns, "*"
      // restarts the system, and any unrecognised name is shown in a message box.
      base.ConfigReload_Section(theSectionName);
      switch (theSectionName)
      {
        case "*": 
          SystemRestart();
          break;
        case "ConfigControl":                 // LET BASIC APP DO ALL BASIC APPLICATION CHANGES
          break;
        case "Debugging":
          base.ConfigLoad_Section_Debugging();
          break;
        case "Logging":
          ConfigLoad_Section_Logging();
          break;
        case "Network":                     // THESE CAN BE CHANGED WITHOUT RESTART
          // The transceiver is stopped and rebuilt because the address and port lists reach
          // UDP_XCVR_GROUP only through its constructor.
          StopNetwork();
          ConfigLoad_Section_Network();
          StartNetwork();
          break;

        case "Timing":
          ConfigLoad_Section_Timing();
          // Display and status intervals are applied live; the command interval follows the
          // spinner set during the reload, and the timeout tick counts were recomputed from the
          // new display interval.
          m_Timer_Display.Interval = m_PollingInterval_Display;
          m_Timer_Status.Interval  = m_PollingInterval_Status;
          break;
        case "Options":
        case "Function":
          ConfigLoad_Section_Function();
          break;
        case "Display":
          ConfigLoad_Section_Display();
          break;

        case C_Section_AntennaSwitches:
          ConfigLoad_Section_AntennaSwitches();
          break;
        // Segments are checked against the current m_AvailableAntennas, so a changed
        // AntennaSwitches section needs its own reload first.
        case C_Section_Frequencies:
          ConfigLoad_Section_Frequencies();
          break;
        default:
          MessageBox.Show(theSectionName);
          break;
      }
    }
    #endregion
    /// <summary>
    /// Lets the base restart run, then stops this form's timers and network.
    /// </summary>
    protected override void SystemRestart()
    {
      base.SystemRestart();
      SystemShutdown();
    }

    #region --- SETUP COMMAND TIMER ---
    /// <summary>
    /// A non-positive command interval becomes 1 ms because Timer.Interval rejects values below 1.
    /// </summary>
    private void SetupCommandTimer()
    {
      m_Timer_Command          = new System.Windows.Forms.Timer();
      m_Timer_Command.Enabled  = false;    // false is necessary on startup
      if (m_PollingInterval_Command > 0) m_Timer_Command.Interval = m_PollingInterval_Command;
      else                               m_Timer_Command.Interval = 1;    // 1 milliseconds is about fastest it can run  
      m_Timer_Command.Tick    += new EventHandler(TimerTick_Command);
    }
    #endregion
    #region --- SETUP DISPLAY TIMER ---
    private void SetupDisplayTimer()
    {
      m_Timer_Display          = new System.Windows.Forms.Timer();
      m_Timer_Display.Enabled  = false;                                // false is necessary on startup
      m_Timer_Display.Interval = m_PollingInterval_Display;
      m_Timer_Display.Tick    += new EventHandler(TimerTick_Display);
    }
    #endregion
    #region --- SETUP STATUS TIMER ---
    private void SetupStatusTimer()
    {
      m_Timer_Status           = new System.Windows.Forms.Timer();
      m_Timer_Status.Enabled   = false;                              // false is necessary on startup
      m_Timer_Status.Interval  = m_PollingInterval_Status;
      m_Timer_Status.Tick     += new EventHandler(TimerTick_Status);
    }
    #endregion

    #region --- TIMER EVENT ROUTINES - DISPLAY ---
   
    /// <summary>
    /// Every display tick runs the whole update sequence in Display_Form.
    /// </summary>
    private void TimerTick_Display(Object theSender, EventArgs e)
    {
      Display_Form();
    }
    /// <summary>
    /// Every status tick sends an RCS_8_10 packet even when nothing changed, so receivers see the
    /// current selection at the status rate, 50 ms by default.
    /// </summary>
    private void TimerTick_Status(Object theSender, EventArgs e)
    {
      Process_Parallel_IO();
      Broadcast_UDP_StatusInfo();
    }
    #endregion

    #region --- TIMER EVENT ROUTINES - COMMAND ---
    /// <summary>
    /// Resends the last relay command at the command interval; the TX box and dirty flag change
    /// only when the packet text differs from the one sent before.
    /// </summary>
    private void TimerTick_Command(Object theSender, EventArgs e)
     {
       if (m_LastRelayServerCommand != null)
       {
         // DON'T SHOW THE PACKET UNLESS IT HAS CHANGED
         string packet = m_LastRelayServerCommand.OuterXml;
         if (packet != m_LastRelayServerCommandPacket )
         {
           m_LastRelayServerCommandPacket = packet;
           m_Display_Changed              = true;
         }
         if (packet.Length > 0)  // OK ... REACHABILITTY TEST
         {
           m_TX_Packet = packet;
           if (m_UDP_XCVR != null) m_UDP_XCVR.Send(packet);
         }
       }
     }
    #endregion

    #region --- ENCODE AND SEND NETWORK MESSAGES ---
    // THIS SENDS INFO TO THE ANTENNA SWITCH DIRECTLY ACROSS THE UDP LINK
    private void Broadcast_UDP_StatusInfo()
    {
      string data;

      XmlDocument packet = Encode_AntennaSwitch_Status();
      data = packet.OuterXml;
      if (m_UDP_XCVR != null) m_UDP_XCVR.Send(data);
    }

    // THIS SENDS INFO TO THE ANTENNA SWITCH DIRECTLY ACROSS THE UDP LINK
    private void Broadcast_UDP_ForcedRemote_StatusInfo(string theAntenna, string theBand, string theAntennaSelectionMode)
    {
        string data;

        // Unlike Broadcast_UDP_StatusInfo, the antenna, band and method come from the arguments,
        // so Antenna_Button_Click can send values not yet stored in the fields.
        XmlDocument packet = Encode_ForcedRemote_Status(theAntenna, theBand, theAntennaSelectionMode);
        data = packet.OuterXml;
        if (m_UDP_XCVR != null) m_UDP_XCVR.Send(data);
    }
    /// <summary>
    /// When the ATU reports REMOTE, a REMOTE form method becomes AUTO and AUTO or MANUAL are left
    /// alone; any other ATU method forces the form to REMOTE so it follows the ATU's antenna.
    /// </summary>
    private void Apply_AntennaSelectionMethod()
    {
      if (m_ATU_AntennaSelectionMethod.Value == AntennaSelectionMethod.Enum.REMOTE)
      {
        if (m_RCS_AntennaSelectionMethod.Value == AntennaSelectionMethod.Enum.REMOTE)
        {
          m_RCS_AntennaSelectionMethod.Value = AntennaSelectionMethod.Enum.AUTO;
        }
      }
      else
      {
        m_RCS_AntennaSelectionMethod.Value = AntennaSelectionMethod.Enum.REMOTE;
      }
    }

    /// <summary>
    /// In REMOTE the antenna and band are copied right after each HFAUTO packet, without waiting
    /// for a frequency change.
    /// </summary>
    private void Apply_RemoteAntennaSelection()
    {
      if (m_RCS_AntennaSelectionMethod.Value == AntennaSelectionMethod.Enum.REMOTE)
      {
        m_RCS_Antenna  = m_ATU_Antenna;
        m_RCS_Band     = m_ATU_Band;
      }
    }
    /// <summary>
    /// Built fresh on every status tick from the current antenna, band and selection method under
    /// an RCS_8_10 root.
    /// </summary>
    private XmlDocument Encode_AntennaSwitch_Status()
    {
      XmlDocument theXmlDocuement = XML.XML_CreateDocument("", "");
      XmlElement rootNode = theXmlDocuement.CreateElement("RCS_8_10");
      theXmlDocuement.AppendChild(rootNode);

      XML.XML_AddElement(theXmlDocuement, rootNode, "RCS_ANTENNA", m_RCS_Antenna);
      XML.XML_AddElement(theXmlDocuement, rootNode, "RCS_BAND", m_RCS_Band);
      XML.XML_AddElement(theXmlDocuement, rootNode, "RCS_ANT_SEL_METHOD", m_RCS_AntennaSelectionMethod.ToString());

      return theXmlDocuement;
    }
    private XmlDocument Encode_ForcedRemote_Status(string theAntenna, string theBand, string theAntennaSelectionMode)
    {
        XmlDocument theXmlDocuement = XML.XML_CreateDocument("", "");
        XmlElement rootNode = theXmlDocuement.CreateElement("RCS_REMOTE");
        theXmlDocuement.AppendChild(rootNode);

        XML.XML_AddElement(theXmlDocuement, rootNode, "RCS_ANTENNA", theAntenna);
        XML.XML_AddElement(theXmlDocuement, rootNode, "RCS_BAND", theBand);
        XML.XML_AddElement(theXmlDocuement, rootNode, "RCS_ANT_SEL_METHOD", theAntennaSelectionMode);

        return theXmlDocuement;
    }

    #endregion
    #region --- ENCODE NETWORK MESSAGES ---
    // BUILD RELAY COMMAND FROM <RELAY>=<VALUE>,<RELAY>=<VALUE>,... IN [AntennaSwitches]
    private XmlDocument Encode_RelayServer_Command(string theAntennaSwitchData)
    {
      XmlDocument theXmlDocuement = XML.XML_CreateDocument("", "");
      char[] charsComma     = { ',' };
      char[] charsEquals    = { '=' };
      XmlElement rootNode   = theXmlDocuement.CreateElement("RCS_CMD");
      theXmlDocuement.AppendChild(rootNode);

      // "R1=1,R2=0" yields the pairs (R1,1) and (R2,0), each passed to XML.XML_AddElement under
      // the RCS_CMD root; an entry without '=' only raises a message box, and text after a second
      // '=' is dropped.
      string[] relays       = theAntennaSwitchData.Split(charsComma);
      for (int i = 0; i <= relays.GetUpperBound(0); i++)
      {
        string relay        = relays[i];
        string[] parts      = relay.Split(charsEquals);
        if (parts.GetUpperBound(0) > 0)
        {
          XML.XML_AddElement(theXmlDocuement, rootNode, parts[0], parts[1]);
        }
        else
        {
          MessageBox.Show(string.Format("RCS CONTROL\r\nError in [AntennaSwitches]: {0}", relay));
        }
      }
      return theXmlDocuement;
    }
    private XmlDocument Encode_HostInfo(string theHostInfo)
    {
      // The host name becomes the text of an RCS_HOST root, which Decode_HostInfo reads back as
      // InnerText.
      XmlDocument theXmlDocuement = XML.XML_CreateDocument("", "");
      XmlElement rootNode = theXmlDocuement.CreateElement("RCS_HOST");
      theXmlDocuement.AppendChild(rootNode);
      rootNode.InnerText  = theHostInfo;
      return theXmlDocuement;
    }
    #endregion

    #region --- DISPLAY FORM / CONTROLS ---
    /// <summary>
    /// Timeouts run first so zeroed frequencies are seen by CheckForChanges in the same tick, and
    /// the radio buttons are synced before the repaint so the labels show the final method.
    /// </summary>
    private void Display_Form()
    {
      Apply_Timeouts();
      CheckForChanges();
      RB_Update_AntennaDisplayMethod();
      RB_Update_RCS_AntennaSelectionMethod();

      // m_Display_Changed is set wherever displayed state changes and starts true, so the first
      // tick paints; clearing it here stops repaints until something changes again.
      if (m_Display_Changed)
      {
         Display_Labels();
         Display_Controls();
         m_Display_Changed = false;
      }
    }
    #endregion
    #region --- DISPLAY CHANGES --- APPLY TIMEOUTS (DOES NOT CHANGE %BAR IN IOP) ---
    /// <summary>
    /// Counters stop at zero. While the ATU counter is positive the ATU is marked available; at
    /// zero its power and both frequencies are cleared, which CheckForChanges then treats as a
    /// frequency change, and a REMOTE method is switched by checking RB_AUTO, which runs
    /// RB_AUTO_CheckedChanged at once.
    /// </summary>
    private void Apply_Timeouts()
    {
      if (m_TimeoutCounter_UDP > 0)
      {
        m_TimeoutCounter_UDP--;
      }
      if (m_TimeoutCounter_CAT > 0)
      {
        m_TimeoutCounter_CAT--;
      }
      if (m_TimeoutCounter_ATU > 0)
      {
        m_ATU_Status = true;
        m_TimeoutCounter_ATU--;
      }
      else
      {
        m_ATU_Status    = false;
        m_ATU_Power     = 0;
        m_ATU_Frequency = 0;
        m_CAT_Frequency = 0;
        if (m_RCS_AntennaSelectionMethod.Value == AntennaSelectionMethod.Enum.REMOTE)
        {
          RB_AUTO.Checked = true;
        }
      }
    }
    /// <summary>
    /// Either frequency changing triggers a band lookup. An antenna change is applied only while
    /// m_ATU_Power is zero or less; since m_RCS_Antenna_Previous is updated only in
    /// Apply_AntennaChanges, a held change is retried every tick until power drops.
    /// </summary>
    private void CheckForChanges()
    {
      if ((m_ATU_Frequency != m_ATU_Frequency_Previous) ||
          (m_CAT_Frequency != m_CAT_Frequency_Previous))
      {
        m_ATU_Frequency_Previous = m_ATU_Frequency;
        m_CAT_Frequency_Previous = m_CAT_Frequency;

        Apply_FrequencyChanges();
        m_Display_Changed = true;
      }
      if (m_RCS_Antenna != m_RCS_Antenna_Previous)
      {
        // WHEN TRANSMITTING AN ANTENNA CHANGE IS HELD OFF
        if (!(m_ATU_Power > 0))
        {
          Apply_AntennaChanges();
          m_Display_Changed = true;
        }
      }
    }

    /// <summary>
    /// CAT frequency wins over ATU frequency: CAT 7,050,000 with ATU 14,200,000 uses 7,050,000.
    /// With neither above zero the method is forced to MANUAL and the display to ALL.
    /// </summary>
    private void Apply_FrequencyChanges()
    {
     long thisFrequency;
     char[] charsComma      = { ',' };

     // USE ATU FREQUENCY OR CAT FREQUENCY FOR AUTOMATIC BAND SELECTION
     if (m_CAT_Frequency > 0) thisFrequency = m_CAT_Frequency;
     else if (m_ATU_Frequency > 0) thisFrequency = m_ATU_Frequency;
     else thisFrequency = 0;       // NO EITHER CAT FREQUENCY OR ATU FREQUENCY

     // IF NOT A VALID RANGE THEN DISABLE AUTO SEELECTION
     if (!(thisFrequency > 0))
      {
        m_RCS_AntennaSelectionMethod.Value = AntennaSelectionMethod.Enum.MANUAL;
        m_RCS_AntennaDisplayMethod.Value   = AntennaDisplayMethod.Enum.ALL;
      }

     // JUST IN CASE THEY GATECRASHED THE FORM
      switch (m_RCS_AntennaDisplayMethod.Value)
      {
        // Refreshes the combo box for the current display method before the segment is looked up,
        // so BEST shows the list of the previous segment until the next refresh.
        case AntennaDisplayMethod.Enum.BEST:  Display_BestAvailableAntennas(); break;
        case AntennaDisplayMethod.Enum.ALL:   Display_AllAvailableAntennas();  break;
      }


      // PROCESS FREQUENCY UPDATE
      BandSegment element;  // TEMP HOLDER OF BAND STRUCTURE

      // When no segment contains the frequency Find_BandSegment returns an empty segment, so the
      // band becomes "" and the best list is empty.
      element = Find_BandSegment(thisFrequency, m_BandSegments);
      m_RCS_Band              = element.BandName;
      m_BestAvailableAntennas = element.AntennaList;
      string[] antennaList      = m_BestAvailableAntennas.Split(charsComma);

      switch(m_RCS_AntennaSelectionMethod.Value)
      {
        // AUTO takes the segment's first antenna: "160m-Dipole,160m-Vertical" selects 160m-Dipole;
        // an empty list keeps the previous antenna.
        case AntennaSelectionMethod.Enum.AUTO:      // LOAD BEST FIRST ANTENNA
          
              if (m_BestAvailableAntennas.Length > 0) m_RCS_Antenna = antennaList[0];
              break;
        // MANUAL reapplies the user's pick and clears the band.
        case AntennaSelectionMethod.Enum.MANUAL:    // USE MANUAL ANTENNA
              m_RCS_Antenna = m_ManuallySelectedAntenna;
              m_RCS_Band    = "";                         // NULL BECAUSE USER SELECTED
              break;
        case AntennaSelectionMethod.Enum.REMOTE:    // USE ATU ANTENNA
              m_RCS_Antenna  = m_ATU_Antenna;
              m_RCS_Band     = m_ATU_Band;
              break;
      }
    }
    /// <summary>
    /// Linear search in list order with inclusive bounds, so 2,000,000 falls inside a 1800-2000
    /// segment and overlapping segments resolve to the earlier one; no match returns an empty
    /// segment with zero bounds.
    /// </summary>
    private BandSegment Find_BandSegment(long theFrequency, ArrayList theList)
    {
      BandSegment retcode;   // TEMP HOLDER OF BAND STRUCTURE

      retcode          = new BandSegment();
      retcode.LowFreq  = 0;
      retcode.HighFreq = 0;
      retcode.BandName = "";
      retcode.AntennaList = "";

      foreach(BandSegment element in theList)
      {
        if ((element.LowFreq <= theFrequency) && 
            (element.HighFreq >= theFrequency))
        {
          return element;
        }
      }
      return retcode;
    }
    /// <summary>
    /// Records the antenna as applied before sending, so CheckForChanges stops retrying even if the
    /// send returns an error text. After the relay command it blocks the UI thread for 100 ms, then
    /// broadcasts this host's name, which Decode_HostInfo uses to decide which host runs its
    /// command timer.
    /// </summary>
    private void Apply_AntennaChanges()
    {
      string displayFunction = string.Format("Select Antenna: {0}", m_RCS_Antenna);
      string displayMethod   = "";
      string displayStatus   = "";

      DisplayFunction(displayFunction, null);
 

      m_RCS_Antenna_Previous = m_RCS_Antenna;
      displayStatus = Broadcast_AntennaCommand(m_RCS_Antenna);
      // TO CONVINCE DNS TO WORK
      // THIS IS AN APPROXIMATION, WHEN THE SWITCH DATA IS SENT TO THE DXE
      // ALMOST IMMEDIATELY AFTER, THE HOST CAN AND SOMETIMES DOES FAIL.
      Thread.Sleep(100);

      string hostName = System.Net.Dns.GetHostName();
      Broadcast_HostInfo(hostName);

      DisplayStatusError(displayMethod, displayStatus);
    }

    /// <summary>
    /// When the antenna has relay data, the RCS_CMD packet is sent and kept in
    /// m_LastRelayServerCommand for the command timer; empty relay data returns the error text
    /// instead and leaves the previous command in place.
    /// </summary>
    private string Broadcast_AntennaCommand(string theAntenna)
     {
      string retcode = "";
      string data;
      string antennaData = Get_AntennaSwitchData(theAntenna);
      if (antennaData.Length > 0) 
      {
        XmlDocument packet = Encode_RelayServer_Command(antennaData);
        m_LastRelayServerCommand = packet;
        data = packet.OuterXml;
        m_TX_Packet = data;
        if (m_UDP_XCVR != null) m_UDP_XCVR.Send(data);
      }
      else
      {
        retcode = "Antenna Not Found in [AntennaSwitches]";
      }
      return retcode;
    }
    /// <summary>
    /// Always returns an empty string; the packet is also shown in the TX box.
    /// </summary>
    private string Broadcast_HostInfo(string theHostInfo)
    {
      string retcode = "";
      string data;

      XmlDocument packet = Encode_HostInfo(theHostInfo);
      data = packet.OuterXml;

      m_TX_Packet = data;
      if (m_UDP_XCVR != null) m_UDP_XCVR.Send(data);

      return retcode;
    }
    /// <summary>
    /// Runs only when the dirty flag is set, copying the status texts, packets, lists and control
    /// host into their controls.
    /// </summary>
    private void Display_Controls()
    {
      RT_RCS_STATUS.Text      = m_RCS_FullStatus;
      L_SWITCH_STATUS.Text    = m_RCS_BriefStatus;

      T_RX_Packet.Text        = m_RX_Packet;
      T_TX_Packet.Text        = m_TX_Packet;

      L_UDP_RX.Text           = string.Format("UDP RX: {0}", m_RCVR_Port_List);
      L_UDP_TX.Text           = string.Format("UDP TX: {0}", m_XMTR_Address_List);
      L_ControlHost.Text      = string.Format("CTRL HOST: {0}", m_ControlHost);
    }
    /// <summary>
    /// Frequencies are divided by 1000 and shown with three decimals and group separators:
    /// 14,074,000 displays as 14,074.000 under an en-US culture. Empty antenna, band or
    /// selected-antenna values paint their labels red, others green.
    /// </summary>
    private void Display_Labels()
    {
      L_ATU_ANT.Text                    = string.Format("Antenna={0}",        m_ATU_Antenna);
      L_BAND_SEGMENT.Text               = string.Format("Band={0}",           m_RCS_Band);
      L_CAT_FREQ.Text                   = string.Format("CAT FREQ={0}",       (m_CAT_Frequency/1000.0).ToString("N3"));
      L_ATU_FREQ.Text                   = string.Format("ATU FREQ={0}",       (m_ATU_Frequency/1000.0).ToString("N3"));
      L_ATU_PWR.Text                    = string.Format("PWR={0}",            (m_ATU_Power));
      L_ATU_PWR_MAX.Text                = string.Format("Pmax={0}",           m_ATU_PowerMaximum);
      L_ATU_PWR_PEAK.Text               = string.Format("Peak={0}",           m_ATU_PowerPeak);
      L_ATU_SWR.Text                    = string.Format("SWR={0}",            m_ATU_SWR.ToString("N2"));
      L_ATU_ANT_SEL_MODE.Text           = string.Format("Selection Method={0}", m_ATU_AntennaSelectionMethod.ToString());
      L_ANT_SELECTED.Text               = string.Format("Antenna={0}",        m_RCS_Antenna);
      // SHOW DETECTION OF A SIGNAL
      if (!(m_ATU_Antenna.Length > 0))  L_ATU_ANT.BackColor   = C_Color_Background_Red;    else L_ATU_ANT.BackColor   = C_Color_Background_Green;
      if (!(m_RCS_Band.Length     > 0))  L_BAND_SEGMENT.BackColor= C_Color_Background_Red;    else L_BAND_SEGMENT.BackColor   = C_Color_Background_Green;
      if (!(m_RCS_Antenna.Length  > 0))  L_ANT_SELECTED.BackColor  = C_Color_Background_Red;    else L_ANT_SELECTED.BackColor   = C_Color_Background_Green;
      // ATU CONNECTED STATUS
      if (m_ATU_Status) 
      {                                  L_ATU_STATUS.Text     = "ATU=AVAILABLE";
                                         L_ATU_STATUS.ForeColor= Color.Black;
                                         L_ATU_STATUS.BackColor= C_Color_Background_Green;
      }
      else 
      {                                  L_ATU_STATUS.Text     = "ATU=NOT AVAILABLE";
                                         L_ATU_STATUS.ForeColor= Color.Black;
                                         L_ATU_STATUS.BackColor= C_Color_Background_Red;
      }
    }
    #endregion

    #region --- SHOW CONTROLS ---
    private void Show_DebugControls(bool theShowOption)
    {
    }
    private void Show_NonProductItems(bool theShowOption)
    {
    }
    #endregion

    #region --- DECODE NETWORK MESSAGES ---
    /// <summary>
    /// A call off the UI thread is re-posted with BeginInvoke and returns 0 at once; on the UI
    /// thread the packet is dispatched on the first matching tag in the order HFAUTO, RCS_STATUS,
    /// RCS_HOST. Matching is by substring, so a packet containing two tags is handled by the first
    /// test only.
    /// </summary>
    private int Receive_UDP_Data(string theUDP_Packet)
    {
      if (InvokeRequired)                                                   // ON THE FORM'S THREAD: ITS TIMERS USE WHAT A PACKET SETS
      {
        BeginInvoke((Func<string, int>)Receive_UDP_Data, theUDP_Packet);
        return 0;
      }
      // PROCESS HFAUTO COMMAND FROM DXA
      if (theUDP_Packet.Contains("<HFAUTO"))
      {
        Decode_HFAUTO_Command(theUDP_Packet);
      }
      else if (theUDP_Packet.Contains("<RCS_STATUS"))
      {
        // DON'T SHOW THE PACKET UNLESS IT HAS CHANGED
        if (theUDP_Packet != m_RX_Packet) 
        {
          m_RX_Packet = theUDP_Packet;
          m_Display_Changed = true;
        }
        // Decoding is skipped for a packet identical to the last one, so repeated status packets
        // cost only a string compare.
        if (m_PreviousRelayStatusPacket != theUDP_Packet)
        {
          m_PreviousRelayStatusPacket = theUDP_Packet;
          Decode_RelayServer_Status(theUDP_Packet);
        }
      }
      else if (theUDP_Packet.Contains("<RCS_HOST"))
      {
          Decode_HostInfo(theUDP_Packet);
      }
      else
      {
          Ignore_Packet(theUDP_Packet);
      }
      return 0;
    }
    private void Ignore_Packet(string theUDP_Packet)
    {
    }
    /// <summary>
    /// Every HFAUTO packet reloads the ATU timeout before it is parsed, so even an unchanged packet
    /// keeps the ATU marked available. Each field is compared with its stored value and only a
    /// difference sets m_Display_Changed; LoadXml throws XmlException on malformed text.
    /// </summary>
    private void Decode_HFAUTO_Command(string theXmlDocument)
    {
      m_TimeoutCounter_ATU = m_Timeout_ATU;
      XmlDocument xmlDoc   = new XmlDocument();
      m_TimeoutCounter_ATU = m_Timeout_ATU;

      xmlDoc.LoadXml(theXmlDocument);

      long    int64_value;
      int     int_value;
      double  dbl_value;
      string  st_value;
      AntennaSelectionMethod antennaSelectionMethod_value = new AntennaSelectionMethod();

      // A CAT_FREQ that decodes to 0 makes Apply_FrequencyChanges fall back to ATU_FREQ.
      int64_value = Conv.StringToInt64(XML.XML_GetDescendantValue(ref xmlDoc, "CAT_FREQ"    , false), 0);
      if (int64_value != m_CAT_Frequency)
      {
        m_CAT_Frequency = int64_value;
        m_Display_Changed = true;
      }
      int64_value = Conv.StringToInt64(XML.XML_GetDescendantValue(ref xmlDoc, "ATU_FREQ"    , false), 0);
      if (int64_value != m_ATU_Frequency)
      {
        m_ATU_Frequency = int64_value;
        m_Display_Changed = true;
      }

      int_value = Conv.StringToInt32(XML.XML_GetDescendantValue(ref xmlDoc, "ATU_PWR_MAX"    , false), 0);
      if (int_value != m_ATU_PowerMaximum)
      {
        m_ATU_PowerMaximum = int_value;
        m_Display_Changed = true;
      }
      int_value = Conv.StringToInt32(XML.XML_GetDescendantValue(ref xmlDoc, "ATU_PWR_PEAK"    , false), 0);
      if (int_value != m_ATU_PowerPeak)
      {
        m_ATU_PowerPeak = int_value;
        m_Display_Changed = true;
      }
      int_value = Conv.StringToInt32(XML.XML_GetDescendantValue(ref xmlDoc, "ATU_PWR"    , false), 0);
      if (int_value != m_ATU_Power)
      {
        m_ATU_Power = int_value;
        m_Display_Changed = true;
      }

      dbl_value = Conv.StringToDouble(XML.XML_GetDescendantValue(ref xmlDoc, "ATU_SWR"    , false), 0);
      if (dbl_value != m_ATU_SWR)
      {
        m_ATU_SWR = dbl_value;
        m_Display_Changed = true;
      }

      st_value = XML.XML_GetDescendantValue(ref xmlDoc, "ATU_ANT_NAME"    , false);
      if (st_value != m_ATU_Antenna)
      {
        m_ATU_Antenna = st_value;
        m_Display_Changed = true;
      }
      st_value = XML.XML_GetDescendantValue(ref xmlDoc, "ATU_BAND"    , false);
      if (st_value != m_ATU_Band)
      {
        m_ATU_Band = st_value;
        m_Display_Changed = true;
      }
      antennaSelectionMethod_value.FromString(XML.XML_GetDescendantValue(ref xmlDoc, "ATU_ANT_SEL_METHOD" , false));
      if (antennaSelectionMethod_value != m_ATU_AntennaSelectionMethod)
      {
        m_ATU_AntennaSelectionMethod = antennaSelectionMethod_value;
        m_Display_Changed = true;
      }

      // Runs after all fields are stored, so the derived method and the REMOTE antenna copy use
      // this packet's values.
      Apply_AntennaSelectionMethod();
      Apply_RemoteAntennaSelection();
    }
    /// <summary>
    /// The root text names the controlling host. This machine enables its command timer only when
    /// it is that host and the interval is above 1 ms; a host not named stops its own timer, and
    /// the label shows the result.
    /// </summary>
    private void Decode_HostInfo(string theXmlDocument)
    {
      XmlDocument xmlDoc  = new XmlDocument();
      string hostName     = "";

      xmlDoc.LoadXml(theXmlDocument);
      XmlNode rootNode    = xmlDoc.DocumentElement;
      hostName            = rootNode.InnerText;

      if (hostName != m_ControlHost)
      {
        m_ControlHost = hostName;
        m_Display_Changed = true;
      }

      hostName            = System.Net.Dns.GetHostName();
      if (hostName == m_ControlHost) 
      {
         if (m_PollingInterval_Command > 1)  m_Timer_Command.Enabled = true;
      }
      else
      {
         m_Timer_Command.Enabled = false;
      }

      // UPDATE BUTTON LABEL
      L_CommandTimerState.Text       = (m_Timer_Command.Enabled? "ON": "OFF");
      L_CommandTimerState.BackColor  = m_Timer_Command.Enabled? Color.Green: Color.Red;
      L_CommandTimerState.ForeColor  = Color.White;
    }
    /// <summary>
    /// Rebuilds both status texts and flags a repaint only when either text changed.
    /// </summary>
    private void Decode_RelayServer_Status(string theXmlDocument)
    {
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.LoadXml(theXmlDocument);
      string st;

      st = Generate_FullStatus(xmlDoc);
      if (st != m_RCS_FullStatus)
      {
        m_RCS_FullStatus    = st;
        m_Display_Changed   = true;
      }
      st = Generate_BriefStatus(xmlDoc);
      if (st != m_RCS_BriefStatus)
      {
        m_RCS_BriefStatus    = st;
        m_Display_Changed   = true;
      }
    }
    /// <summary>
    /// One line per root child in document order: the element name, then each comma-separated item
    /// after a tab, so &lt;K1&gt;OFF,*ON,01&lt;/K1&gt; becomes K1, OFF, *ON and 01 separated by
    /// tabs and ended with CRLF.
    /// </summary>
    private string Generate_FullStatus(XmlDocument theXmlDocument)
    {
      string retcode = "";
      StringBuilder sb = new StringBuilder("", (9 * 8) + 8);
      char[] charsComma     = { ',' };

      // THIS ASSUMES THE NODES ARE ORDERED ALPHABETICALLY
      XmlNode rootNode      = theXmlDocument.DocumentElement;
      if (rootNode.HasChildNodes)
      {
        int count           = rootNode.ChildNodes.Count;
        for (int i = 0; i < count; i++)
        {
          XmlNode childNode = rootNode.ChildNodes[i];
          string name       = childNode.Name;
          string value      = childNode.InnerText;
          sb.Append(string.Format("{0}", name));
          string[] split    = value.Split(charsComma);
          for (int j = 0; j <= split.GetUpperBound(0); j++)
          {
            string item = split[j];
            sb.Append(string.Format("\t{0}", item));
          }
          sb.Append(string.Format("\r\n", new object[] { }));
        }
      }

      retcode = sb.ToString();
      return retcode;
    }
    /// <summary>
    /// Two passes over the root's children: the first finds the longest name and the longest item,
    /// not counting a '*'; the second writes a header, then per child the right-aligned name, the
    /// starred item without its first character or "-" when none is starred, and the bits of the
    /// child's last item.
    /// </summary>
    private string Generate_BriefStatus(XmlDocument theXmlDocument)
    {
      string retcode = "";
      StringBuilder sb = new StringBuilder("", (9 * 8) + 8);
      char[] charsComma = { ',' };

      // THIS ASSUMES THE NODES ARE ORDERED ALPHABETICALLY
      XmlNode rootNode = theXmlDocument.DocumentElement;
      string[] split;
      string name;
      string value;
      string item;
      string asItem;
      string bits;
      int maxNameLength = 0;
      int maxItemLength = 0;
      int totalLength = 0;

      if (rootNode.HasChildNodes)
      {
        string headerFormat;
        string contentFormat;
        int count = rootNode.ChildNodes.Count;
        for (int i = 0; i < count; i++)
        {
          XmlNode childNode = rootNode.ChildNodes[i];
          name = childNode.Name;
          maxNameLength = Math.Max(maxNameLength, name.Length);
          value = childNode.InnerText;
          split = value.Split(charsComma);
          for (int j = 0; j <= split.GetUpperBound(0); j++)
          {
            item = split[j];
            // A starred item counts one less, so "*ON" counts as 2 while "OFF" counts as 3.
            if (item.Contains('*')) maxItemLength = Math.Max(maxItemLength, item.Length - 1);
            else maxItemLength = Math.Max(maxItemLength, item.Length);
          }
        }
        // Names K1 and RELAY2 with items OFF, *ON and 01 give maxNameLength 6, maxItemLength 3 and
        // totalLength 10, so the header format becomes "{0,-10} {1}\r\n".
        totalLength = maxNameLength + maxItemLength + 1;
        headerFormat    = "{0,-" + totalLength.ToString() + "} {1}\r\n";
        contentFormat = "{0," + maxNameLength.ToString() + "} {1,-" + maxItemLength.ToString() + "}";

        sb.Append(string.Format(headerFormat, "  SWITCH", "BINARY"));

        for (int i = 0; i < count; i++)
        {
          XmlNode childNode = rootNode.ChildNodes[i];
          name = childNode.Name;
          value = childNode.InnerText;
          item = "-";
          split = value.Split(charsComma);
          for (int j = 0; j <= split.GetUpperBound(0); j++)
          {
            asItem = split[j];
            // When several items carry a '*', the last one wins.
            if (asItem.Contains('*')) item = asItem.Substring(1);
          }
          sb.Append(string.Format(contentFormat, name, item));

          // DERIVE BINARY CONTENT
          item = split[split.GetUpperBound(0)];
          // The last item is read as a hex byte, e.g. 01 from "OFF,*ON,01", giving "1 0 0 0 0 0 0
          // 0 ".
          bits = Generate_Bits8(item);
          sb.Append(string.Format(" {0}", bits));

          sb.Append(string.Format("\r\n", new object[] { }));
        }
      }

      retcode = sb.ToString();
      return retcode;
    }
    /// <summary>
    /// Expands one or two hex digits into eight space-separated bits, least significant first: "A5"
    /// gives Bits4("5") = "1 0 1 0 " followed by Bits4("A") = "0 1 0 1 ". A single digit is padded
    /// with a leading 0; any other length gives all zeros.
    /// </summary>
    private string Generate_Bits8(string theHexString)
    {
      string retcode = "0 0 0 0 0 0 0 0 ";
      string weightedString;

      // PAD ON THE LEFT IF NECESSARY
      if      (theHexString.Length == 1) weightedString = "0" + theHexString;
      else                               weightedString = theHexString;


      // PROCESS EACH NIBBLE - LS NIBBLE FIRST
      if (weightedString.Length == 2)
        retcode = Generate_Bits4(weightedString.Substring(1, 1)) +
                  Generate_Bits4(weightedString.Substring(0, 1));
      return retcode;
    }
    /// <summary>
    /// Bits of one hex digit, least significant first, accepting a to f in either case; any other
    /// text gives all zeros.
    /// </summary>
    private string Generate_Bits4(string theHexString)
    {
      string retcode = "0 0 0 0 ";

      switch (theHexString)
      {
        case "0": retcode = "0 0 0 0 "; break;
        case "1": retcode = "1 0 0 0 "; break;
        case "2": retcode = "0 1 0 0 "; break;
        case "3": retcode = "1 1 0 0 "; break;
        case "4": retcode = "0 0 1 0 "; break;
        case "5": retcode = "1 0 1 0 "; break;
        case "6": retcode = "0 1 1 0 "; break;
        case "7": retcode = "1 1 1 0 "; break;
        case "8": retcode = "0 0 0 1 "; break;
        case "9": retcode = "1 0 0 1 "; break;
        case "a": case "A": retcode = "0 1 0 1 "; break;
        case "b": case "B": retcode = "1 1 0 1 "; break;
        case "c": case "C": retcode = "0 0 1 1 "; break;
        case "d": case "D": retcode = "1 0 1 1 "; break;
        case "e": case "E": retcode = "0 1 1 1 "; break;
        case "f": case "F": retcode = "1 1 1 1 "; break;
      }
      return retcode;
    }
    #endregion


    #region --- PROCESS PARALLEL IO ---
    private void Process_Parallel_IO()
    {
    }
    #endregion

    #region --- BUTTON CLICK EVENTS ---
    // SAVE THE FORM SIZE AND LOCATION TO CONFIG FILE ON STARTUPS
    private void B_SIZE_Click(object sender, EventArgs e)
    {
      string displayFunction = "";
      string displayMethod   = "";
      string displayStatus   = "";

      displayFunction = "Save Screen Size and Location";
      DisplayFunction(displayFunction);
      ConfigSave_Section_Display();
      DisplayStatusError(displayMethod, displayStatus);
    }

    /// <summary>
    /// A pick from the list stores the antenna and switches to MANUAL. If RB_MANUAL was not already
    /// checked, its handler runs Apply_FrequencyChanges, which reapplies the pick and clears the
    /// band, so the forced-remote packet sent next carries an empty band. The index check skips the
    /// no-selection state.
    /// </summary>
    private void CB_AvailableAntennas_SelectedValueChanged(object sender, EventArgs e)
    {
      int inx = CB_AvailableAntennas.SelectedIndex;
      if (inx >= 0)
        {
        m_RCS_Antenna        = m_ManuallySelectedAntenna = CB_AvailableAntennas.Items[inx].ToString();
        m_RCS_AntennaSelectionMethod.Value = AntennaSelectionMethod.Enum.MANUAL;
        RB_MANUAL.Checked = true;

        Broadcast_UDP_ForcedRemote_StatusInfo(m_RCS_Antenna, m_RCS_Band, m_RCS_AntennaSelectionMethod.ToString());

        RB_Update_RCS_AntennaSelectionMethod();
        RB_Update_AntennaDisplayMethod();
        Select_Antenna(m_RCS_Antenna);
        // Sends the relay command now rather than on the next tick; this also updates
        // m_RCS_Antenna_Previous, so CheckForChanges does not send it again.
        Apply_AntennaChanges();
      }
    }

    private void Select_Antenna(string theAntennaName)
    {
      string displayFunction = "";
      string displayMethod   = "";
      string displayStatus   = "";

      displayFunction = string.Format("Select Antenna {0}", theAntennaName);
      DisplayFunction(displayFunction);
      DisplayStatusError(displayMethod, displayStatus);
    }

    /// <summary>
    /// CheckedChanged also fires for the button being unchecked, so work is done only for the one
    /// becoming checked: it sets AUTO, re-resolves the antenna for the current frequency and
    /// broadcasts the status at once.
    /// </summary>
    private void RB_AUTO_CheckedChanged(object sender, EventArgs e)
    {
      string displayFunction = "Use AUTO Antenna Selection";
      string displayMethod   = "";
      string displayStatus   = "";

      if (RB_AUTO.Checked)
      {
        DisplayFunction(displayFunction);
        m_RCS_AntennaSelectionMethod.Value = AntennaSelectionMethod.Enum.AUTO;
        Apply_FrequencyChanges();
        Broadcast_UDP_StatusInfo();
        DisplayStatusError(displayMethod, displayStatus);
      }
    }
    private void RB_MANUAL_CheckedChanged(object sender, EventArgs e)
    {
      string displayFunction = "Use MANUAL Antenna Selection";
      string displayMethod   = "";
      string displayStatus   = "";

      if (RB_MANUAL.Checked)
      {
        DisplayFunction(displayFunction);
        m_RCS_AntennaSelectionMethod.Value = AntennaSelectionMethod.Enum.MANUAL;
        Apply_FrequencyChanges();
        Broadcast_UDP_StatusInfo();
        DisplayStatusError(displayMethod, displayStatus);
      }
    }
    /// <summary>
    /// With no CAT or ATU frequency, Apply_FrequencyChanges immediately sets the method back to
    /// MANUAL, and the next display tick moves the radio button to match; the same applies to the
    /// AUTO handler.
    /// </summary>
    private void RB_REMOTE_CheckedChanged(object sender, EventArgs e)
    {
      string displayFunction = "Use REMOTE Antenna Selection";
      string displayMethod   = "";
      string displayStatus   = "";

      if (RB_REMOTE.Checked)
      {
        DisplayFunction(displayFunction);
        m_RCS_AntennaSelectionMethod.Value = AntennaSelectionMethod.Enum.REMOTE;
        Apply_FrequencyChanges();
        Broadcast_UDP_StatusInfo();
        DisplayStatusError(displayMethod, displayStatus);
      }
    }

    /// <summary>
    /// Switching the display method refreshes the combo box through Apply_FrequencyChanges and
    /// relabels its caption.
    /// </summary>
    private void RB_ALL_CheckedChanged(object sender, EventArgs e)
    {
      string displayFunction = "Display ALL Available Antennas";
      string displayMethod   = "";
      string displayStatus   = "";

      if (RB_ALL.Checked)
      {
        DisplayFunction(displayFunction);
        m_RCS_AntennaDisplayMethod.Value = AntennaDisplayMethod.Enum.ALL;
        Apply_FrequencyChanges();
        Broadcast_UDP_StatusInfo();
        L_AvailableAntennas.Text = string.Format("ALL Available Antennas");
        DisplayStatusError(displayMethod, displayStatus);
      }
    }
    private void RB_BEST_CheckedChanged(object sender, EventArgs e)
    {
      string displayFunction = "Display BEST Available Antennas";
      string displayMethod   = "";
      string displayStatus   = "";

      if (RB_BEST.Checked)
      {
        DisplayFunction(displayFunction);
        m_RCS_AntennaDisplayMethod.Value = AntennaDisplayMethod.Enum.BEST;
        Apply_FrequencyChanges();
        Broadcast_UDP_StatusInfo();
        L_AvailableAntennas.Text = string.Format("BEST Available Antennas");
        DisplayStatusError(displayMethod, displayStatus);
      }
    }

    // RADIO BUTTONS DO NOT LIKE PROGRAMATIC CHANGE
    private void RB_Update_RCS_AntennaSelectionMethod()
    {
      // An unknown value checks RB_MANUAL, whose handler then stores MANUAL. m_Display_Changed is
      // set only when the button was not already checked, and an already checked button raises no
      // CheckedChanged, so calling this every tick is cheap.
      switch (m_RCS_AntennaSelectionMethod.Value)
      {
        default:  if (!RB_MANUAL.Checked) m_Display_Changed = true;
                  RB_MANUAL.Checked = true;
                  break;
        case AntennaSelectionMethod.Enum.AUTO:  if (!RB_AUTO.Checked) m_Display_Changed = true;
                  RB_AUTO.Checked = true;
                  break;
        case AntennaSelectionMethod.Enum.MANUAL:   if (!RB_MANUAL.Checked) m_Display_Changed = true;
                  RB_MANUAL.Checked = true;
                  break;
        case AntennaSelectionMethod.Enum.REMOTE:   if (!RB_REMOTE.Checked) m_Display_Changed = true;
                  RB_REMOTE.Checked = true;
                  break;
      }
    }
    /// <summary>
    /// Returns early while m_Previous_RCS_AntennaDisplayMethod equals the current method, so the
    /// combo box is refilled here only after the display method changes.
    /// </summary>
    private void RB_Update_AntennaDisplayMethod()
    {
      if (m_Previous_RCS_AntennaDisplayMethod == m_RCS_AntennaDisplayMethod) return;
      m_Previous_RCS_AntennaDisplayMethod = m_RCS_AntennaDisplayMethod;
      switch (m_RCS_AntennaDisplayMethod.Value)
      {
          case AntennaDisplayMethod.Enum.ALL    : if (!RB_ALL.Checked) m_Display_Changed = true;
                                                    RB_ALL.Checked = true;
                                                    Display_AllAvailableAntennas();
                                                    return;
          case AntennaDisplayMethod.Enum.BEST   : if (!RB_BEST.Checked) m_Display_Changed = true;
                                                    RB_BEST.Checked = true;
                                                    Display_BestAvailableAntennas();
                                                    return;
          default: if (!RB_ALL.Checked) m_Display_Changed = true;
                                                    RB_ALL.Checked = true;
                                                    return;
      }
    }

    /// <summary>
    /// An empty name skips the lookup and returns "", which Broadcast_AntennaCommand reports as not
    /// found.
    /// </summary>
    private string Get_AntennaSwitchData(string theAntennaName)
    {
      string retcode = "";

      if (theAntennaName.Length > 0) retcode = Globals.ConfigFile.GetParameter(C_Section_AntennaSwitches, theAntennaName);
      return retcode;
    }

    /// <summary>
    /// Spinner seconds become milliseconds: 5 gives 5000. Zero clamps the interval to the 1 ms that
    /// Timer.Interval requires and disables the timer; every change saves the Timing section, and
    /// the null check ignores changes made before StartTimers.
    /// </summary>
    private void TW_CommandTimer_ValueChanged(object sender, EventArgs e)
    {
      if (m_Timer_Command != null)
      {
          int newTime = (int)TW_CommandTimer.Value;
          m_PollingInterval_Command = 1000 * newTime;
          m_Timer_Command.Interval = Math.Max(1, m_PollingInterval_Command);
          if (newTime < 1) m_Timer_Command.Enabled = false;
          else m_Timer_Command.Enabled = true;
          ConfigSave_Timing();
          // UPDATE BUTTON LABEL
          L_CommandTimerState.Text = (m_Timer_Command.Enabled ? "ON" : "OFF");
          L_CommandTimerState.BackColor = m_Timer_Command.Enabled ? Color.Green : Color.Red;
          L_CommandTimerState.ForeColor = Color.White;
      }
    }

    private void L_Antenna_Selection_MouseUp(object sender, MouseEventArgs e)
    {
      switch (e.Button)
      {
        case MouseButtons.Left: break;
        case MouseButtons.Right: L_Antenna_Selection_RightClick(); break;
        default: break;
      }
    }
    /// <summary>
    /// Restores the six default faces; the file keeps the old faces until the save on close.
    /// </summary>
    private void L_Antenna_Selection_RightClick()
    {
      B_ANT_1.Text    = C_ANT_1;
      B_ANT_2.Text    = C_ANT_2;
      B_ANT_3.Text    = C_ANT_3;
      B_ANT_4.Text    = C_ANT_4;
      B_ANT_5.Text    = C_ANT_5;
      B_ANT_6.Text    = C_ANT_6;
    }

    /// <summary>
    /// Each numbered button logs its own function text and shares Antenna_Button_Click, which reads
    /// the antenna name from the button face.
    /// </summary>
    private void B_ANT_1_Click(object sender, EventArgs e)
    {
      DisplayFunction("Select Antenna 1");
      Antenna_Button_Click(sender, e);
    }
    private void B_ANT_2_Click(object sender, EventArgs e)
    {
      DisplayFunction("Select Antenna 2");
      Antenna_Button_Click(sender, e);
    }
    private void B_ANT_3_Click(object sender, EventArgs e)
    {
      DisplayFunction("Select Antenna 3");
      Antenna_Button_Click(sender, e);
    }

    private void B_ANT_4_Click(object sender, EventArgs e)
    {
      DisplayFunction("Select Antenna 4");
      Antenna_Button_Click(sender, e);
    }

    private void B_ANT_5_Click(object sender, EventArgs e)
    {
      DisplayFunction("Select Antenna 5");
      Antenna_Button_Click(sender, e);
    }

    private void B_ANT_6_Click(object sender, EventArgs e)
    {
      DisplayFunction("Select Antenna 6");
      Antenna_Button_Click(sender, e);
    }

    /// <summary>
    /// A right-button release stores the current antenna as this button's face; a left click is
    /// handled by B_ANT_1_Click instead, and the other five buttons follow the same pattern.
    /// </summary>
    private void B_ANT_1_MouseUp(object sender, MouseEventArgs e)
    {
      string displayMethod   = "";
      string displayStatus   = "";
      if (e.Button == MouseButtons.Right)
      {
        DisplayFunction("Set Antenna 1");
        Antenna_Button_Right_Click(sender, e);
        displayStatus = string.Format("ANT 1 Set to {0}", m_RCS_Antenna);
        DisplayStatusError(displayStatus, displayMethod);
      }
    }
    private void B_ANT_2_MouseUp(object sender, MouseEventArgs e)
    {
      string displayMethod   = "";    // ONLY FOR ERRORS
      string displayStatus   = "";
      if (e.Button == MouseButtons.Right)
      {
        DisplayFunction("Set Antenna 2");
        Antenna_Button_Right_Click(sender, e);
        displayStatus = string.Format("ANT 2 Set to {0}", m_RCS_Antenna);
        DisplayStatusError(displayStatus, displayMethod);
      }
    }
    private void B_ANT_3_MouseUp(object sender, MouseEventArgs e)
    {
      string displayMethod   = "";    // ONLY FOR ERRORS
      string displayStatus   = "";
      if (e.Button == MouseButtons.Right)
      {
        DisplayFunction("Set Antenna 3");
        Antenna_Button_Right_Click(sender, e);
        displayStatus = string.Format("ANT 3 Set to {0}", m_RCS_Antenna);
        DisplayStatusError(displayStatus, displayMethod);
      }
    }
    private void B_ANT_4_MouseUp(object sender, MouseEventArgs e)
    {
      string displayMethod   = "";    // ONLY FOR ERRORS
      string displayStatus   = "";
      if (e.Button == MouseButtons.Right)
      {
        DisplayFunction("Set Antenna 4");
        Antenna_Button_Right_Click(sender, e);
        displayStatus = string.Format("ANT 4 Set to {0}", m_RCS_Antenna);
        DisplayStatusError(displayStatus, displayMethod);
      }
    }

    private void B_ANT_5_MouseUp(object sender, MouseEventArgs e)
    {
      string displayMethod   = "";    // ONLY FOR ERRORS
      string displayStatus   = "";
      if (e.Button == MouseButtons.Right)
      {
        DisplayFunction("Set Antenna 5");
        Antenna_Button_Right_Click(sender, e);
        displayStatus = string.Format("ANT 5 Set to {0}", m_RCS_Antenna);
        DisplayStatusError(displayStatus, displayMethod);
      }
    }

    private void B_ANT_6_MouseUp(object sender, MouseEventArgs e)
    {
      string displayMethod   = "";    // ONLY FOR ERRORS
      string displayStatus   = "";
      if (e.Button == MouseButtons.Right)
      {
        DisplayFunction("Set Antenna 6");
        Antenna_Button_Right_Click(sender, e);
        displayStatus = string.Format("ANT 6 Set to {0}", m_RCS_Antenna);
        DisplayStatusError(displayStatus, displayMethod);
      }
    }

    /// <summary>
    /// The face must be an item of the combo box, so in BEST display only antennas of the current
    /// band segment are accepted. The first RCS_REMOTE packet carries the name with band "Unknown"
    /// and method UNKNOWN; after the fields are updated a second carries the stored band and
    /// MANUAL.
    /// </summary>
    private void Antenna_Button_Click(object sender, EventArgs e)
    {
      string displayMethod   = "";    // ONLY FOR ERRORS
      string displayStatus   = "";
      Button button = (Button)sender;
      string antennaName = button.Text;
      string value = "Unknown";
      string method = AntennaSelectionMethod.Enum.UNKNOWN.ToString();
      if (CB_AvailableAntennas.Items.Contains(antennaName))
      {
        displayStatus = string.Format("Antenna Set to {0}", antennaName);

        // NETWORK
        Broadcast_UDP_ForcedRemote_StatusInfo(antennaName, value, method.ToString());

        m_RCS_Antenna = m_ManuallySelectedAntenna = antennaName;
        m_RCS_AntennaSelectionMethod.Value = AntennaSelectionMethod.Enum.MANUAL;
        RB_MANUAL.Checked = true;

        // NETWORK
        Broadcast_UDP_ForcedRemote_StatusInfo(m_RCS_Antenna, m_RCS_Band, m_RCS_AntennaSelectionMethod.ToString());

        RB_Update_RCS_AntennaSelectionMethod();
        RB_Update_AntennaDisplayMethod();
        Select_Antenna(m_RCS_Antenna);
        // As with the combo box, the relay command is sent now and m_RCS_Antenna_Previous updated.
        Apply_AntennaChanges();
      }
      else
      {
        displayMethod = string.Format("Ant {0} Not Available", antennaName);
      }
      DisplayStatusError(displayStatus, displayMethod);
    }
    /// <summary>
    /// Copies m_RCS_Antenna, which is empty when nothing has been selected, leaving a blank face.
    /// </summary>
    private void Antenna_Button_Right_Click(object sender, MouseEventArgs e)
    {
      Button button = (Button)sender;
      button.Text = m_RCS_Antenna;
    }
#endregion

    #region --- F O R M   C O N T R O L S ---
    /// <summary>
    /// Designer container; both tooltips are created with it, so Dispose releases them with it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.ToolTip toolTip2;
    private System.Windows.Forms.ComboBox CB_AvailableAntennas;
    private System.Windows.Forms.Label L_AvailableAntennas;
    private System.Windows.Forms.Label L_CAT_FREQ;
    private System.Windows.Forms.Label L_ATU_FREQ;
    private System.Windows.Forms.Label L_ANT_SELECTED;
    private System.Windows.Forms.Label L_ATU_PWR;
    private System.Windows.Forms.Label L_ATU_STATUS;
    private System.Windows.Forms.Label L_BAND_SEGMENT;
    private System.Windows.Forms.Label L_ATU_SWR;
    private System.Windows.Forms.Label L_ATU_ANT_SEL_MODE;
    private System.Windows.Forms.Label L_ATU_ANT;
    private System.Windows.Forms.GroupBox G_AntennaDisplay;
    private System.Windows.Forms.RadioButton RB_BEST;
    private System.Windows.Forms.RadioButton RB_ALL;
    private System.Windows.Forms.GroupBox G_AntennaSelection;
    private System.Windows.Forms.RadioButton RB_MANUAL;
    private System.Windows.Forms.RadioButton RB_AUTO;
    private System.Windows.Forms.RadioButton RB_REMOTE;
    private System.Windows.Forms.RichTextBox RT_RCS_STATUS;
    private System.Windows.Forms.TextBox T_RX_Packet;
    private System.Windows.Forms.TextBox T_TX_Packet;
    private System.Windows.Forms.Label L_TX_Packet;
    private System.Windows.Forms.Label L_RX_Packet;
    private System.Windows.Forms.Label L_RCS_Status;
    private System.Windows.Forms.Label L_SWITCH_STATUS;
    private System.Windows.Forms.Label L_UDP_RX;
    private System.Windows.Forms.Label L_UDP_TX;
    private System.Windows.Forms.Label L_CommandTimerState;
    private System.Windows.Forms.Label L_CommandTimer;
    private System.Windows.Forms.NumericUpDown TW_CommandTimer;
    private System.Windows.Forms.Label L_ControlHost;
    private System.Windows.Forms.Button B_ANT_2;
    private System.Windows.Forms.Button B_ANT_1;
    private System.Windows.Forms.Label L_Antenna_Selection;
    private System.Windows.Forms.Button B_ANT_3;
    private System.Windows.Forms.Button B_ANT_4;
    private System.Windows.Forms.Label L_ATU_PWR_MAX;
    private System.Windows.Forms.Label L_ATU_PWR_PEAK;
    private System.Windows.Forms.Button B_ANT_5;
    private System.Windows.Forms.Button B_ANT_6;

    /// <summary>
    /// Disposes the container's components only when called from Dispose rather than from a
    /// finalizer, then lets the base form release its own.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

/// <summary>
/// Designer layout: creates and places the controls, attaches tooltips and wires the Click,
/// MouseUp, CheckedChanged, ValueChanged, SelectedValueChanged, Load and FormClosing handlers;
/// TW_SIZE, B_SIZE, toolTip_STD_APP_1, toolTip_STD_APP_2, toolTipBasicForm1 and toolTipBasicApp1
/// are inherited from STD_APP.StdApp.
/// </summary>
private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RCS_8_10_Control_Form));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.CB_AvailableAntennas = new System.Windows.Forms.ComboBox();
            this.L_AvailableAntennas = new System.Windows.Forms.Label();
            this.L_CAT_FREQ = new System.Windows.Forms.Label();
            this.L_ATU_FREQ = new System.Windows.Forms.Label();
            this.L_ANT_SELECTED = new System.Windows.Forms.Label();
            this.L_ATU_PWR = new System.Windows.Forms.Label();
            this.L_ATU_STATUS = new System.Windows.Forms.Label();
            this.L_BAND_SEGMENT = new System.Windows.Forms.Label();
            this.L_ATU_SWR = new System.Windows.Forms.Label();
            this.L_ATU_ANT_SEL_MODE = new System.Windows.Forms.Label();
            this.L_ATU_ANT = new System.Windows.Forms.Label();
            this.TW_CommandTimer = new System.Windows.Forms.NumericUpDown();
            this.B_ANT_2 = new System.Windows.Forms.Button();
            this.B_ANT_1 = new System.Windows.Forms.Button();
            this.B_ANT_3 = new System.Windows.Forms.Button();
            this.B_ANT_4 = new System.Windows.Forms.Button();
            this.L_ATU_PWR_MAX = new System.Windows.Forms.Label();
            this.L_ATU_PWR_PEAK = new System.Windows.Forms.Label();
            this.G_AntennaDisplay = new System.Windows.Forms.GroupBox();
            this.RB_BEST = new System.Windows.Forms.RadioButton();
            this.RB_ALL = new System.Windows.Forms.RadioButton();
            this.G_AntennaSelection = new System.Windows.Forms.GroupBox();
            this.RB_MANUAL = new System.Windows.Forms.RadioButton();
            this.RB_AUTO = new System.Windows.Forms.RadioButton();
            this.RB_REMOTE = new System.Windows.Forms.RadioButton();
            this.RT_RCS_STATUS = new System.Windows.Forms.RichTextBox();
            this.T_RX_Packet = new System.Windows.Forms.TextBox();
            this.T_TX_Packet = new System.Windows.Forms.TextBox();
            this.L_SWITCH_STATUS = new System.Windows.Forms.Label();
            this.L_UDP_RX = new System.Windows.Forms.Label();
            this.L_UDP_TX = new System.Windows.Forms.Label();
            this.L_CommandTimerState = new System.Windows.Forms.Label();
            this.L_ControlHost = new System.Windows.Forms.Label();
            this.B_ANT_5 = new System.Windows.Forms.Button();
            this.B_ANT_6 = new System.Windows.Forms.Button();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.L_TX_Packet = new System.Windows.Forms.Label();
            this.L_RX_Packet = new System.Windows.Forms.Label();
            this.L_RCS_Status = new System.Windows.Forms.Label();
            this.L_CommandTimer = new System.Windows.Forms.Label();
            this.L_Antenna_Selection = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.TW_SIZE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TW_CommandTimer)).BeginInit();
            this.G_AntennaDisplay.SuspendLayout();
            this.G_AntennaSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip_STD_APP_1
            // 
            this.toolTip_STD_APP_1.SetToolTip(this.TW_SIZE, "Select Size of Form\r\nRight Click Select Number of Sizes");
            this.toolTip_STD_APP_2.SetToolTip(this.TW_SIZE, "Number of Sizes Configurable in Configuration File");
            this.toolTip_STD_APP_1.SetToolTip(this.B_SIZE, "Save Size and Location of Form\r\nRight Click Toggle Scroll Bars ON/OFF");
            this.toolTip_STD_APP_2.SetToolTip(this.B_SIZE, "Different Sizes Can Be Saved");
            // 
            // CB_AvailableAntennas
            // 
            this.CB_AvailableAntennas.FormattingEnabled = true;
            this.CB_AvailableAntennas.Location = new System.Drawing.Point(11, 321);
            this.CB_AvailableAntennas.Name = "CB_AvailableAntennas";
            this.CB_AvailableAntennas.Size = new System.Drawing.Size(140, 21);
            this.CB_AvailableAntennas.TabIndex = 23;
            this.toolTip1.SetToolTip(this.CB_AvailableAntennas, "List of Available Antennas");
            this.CB_AvailableAntennas.SelectedValueChanged += new System.EventHandler(this.CB_AvailableAntennas_SelectedValueChanged);
            // 
            // L_AvailableAntennas
            // 
            this.L_AvailableAntennas.AutoSize = true;
            this.L_AvailableAntennas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_AvailableAntennas.Location = new System.Drawing.Point(11, 308);
            this.L_AvailableAntennas.Name = "L_AvailableAntennas";
            this.L_AvailableAntennas.Size = new System.Drawing.Size(120, 13);
            this.L_AvailableAntennas.TabIndex = 24;
            this.L_AvailableAntennas.Text = "Available Antennas:";
            this.toolTip1.SetToolTip(this.L_AvailableAntennas, "List of Available Antennas");
            // 
            // L_CAT_FREQ
            // 
            this.L_CAT_FREQ.AutoSize = true;
            this.L_CAT_FREQ.Font = new System.Drawing.Font("Consolas", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_CAT_FREQ.Location = new System.Drawing.Point(12, 98);
            this.L_CAT_FREQ.Name = "L_CAT_FREQ";
            this.L_CAT_FREQ.Size = new System.Drawing.Size(160, 18);
            this.L_CAT_FREQ.TabIndex = 25;
            this.L_CAT_FREQ.Text = "CAT FREQ=NN,NNN.NNN";
            this.toolTip1.SetToolTip(this.L_CAT_FREQ, "CAT Frequency KHz");
            this.toolTip2.SetToolTip(this.L_CAT_FREQ, "Received from HFAUTO ATU");
            // 
            // L_ATU_FREQ
            // 
            this.L_ATU_FREQ.AutoSize = true;
            this.L_ATU_FREQ.Font = new System.Drawing.Font("Consolas", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_ATU_FREQ.Location = new System.Drawing.Point(12, 115);
            this.L_ATU_FREQ.Name = "L_ATU_FREQ";
            this.L_ATU_FREQ.Size = new System.Drawing.Size(160, 18);
            this.L_ATU_FREQ.TabIndex = 26;
            this.L_ATU_FREQ.Text = "ATU FREQ=NN,NNN.NNN";
            this.toolTip1.SetToolTip(this.L_ATU_FREQ, "ATU Frequency KHz");
            this.toolTip2.SetToolTip(this.L_ATU_FREQ, "Received from HFAUTO ATU");
            // 
            // L_ANT_SELECTED
            // 
            this.L_ANT_SELECTED.AutoSize = true;
            this.L_ANT_SELECTED.Font = new System.Drawing.Font("Consolas", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_ANT_SELECTED.Location = new System.Drawing.Point(12, 42);
            this.L_ANT_SELECTED.Name = "L_ANT_SELECTED";
            this.L_ANT_SELECTED.Size = new System.Drawing.Size(72, 18);
            this.L_ANT_SELECTED.TabIndex = 27;
            this.L_ANT_SELECTED.Text = "Antenna=";
            this.toolTip1.SetToolTip(this.L_ANT_SELECTED, "Antenna Selected");
            this.toolTip2.SetToolTip(this.L_ANT_SELECTED, "Selection by MANUAL, AUTO, REMOTE");
            // 
            // L_ATU_PWR
            // 
            this.L_ATU_PWR.AutoSize = true;
            this.L_ATU_PWR.Font = new System.Drawing.Font("Consolas", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_ATU_PWR.Location = new System.Drawing.Point(12, 132);
            this.L_ATU_PWR.Name = "L_ATU_PWR";
            this.L_ATU_PWR.Size = new System.Drawing.Size(72, 18);
            this.L_ATU_PWR.TabIndex = 29;
            this.L_ATU_PWR.Text = "PWR=NNNN";
            this.toolTip1.SetToolTip(this.L_ATU_PWR, "Current ATU Power Watts");
            this.toolTip2.SetToolTip(this.L_ATU_PWR, "Received from HFAUTO ATU");
            // 
            // L_ATU_STATUS
            // 
            this.L_ATU_STATUS.AutoSize = true;
            this.L_ATU_STATUS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_ATU_STATUS.Location = new System.Drawing.Point(12, 188);
            this.L_ATU_STATUS.Name = "L_ATU_STATUS";
            this.L_ATU_STATUS.Size = new System.Drawing.Size(39, 13);
            this.L_ATU_STATUS.TabIndex = 30;
            this.L_ATU_STATUS.Text = "ATU=";
            this.toolTip1.SetToolTip(this.L_ATU_STATUS, "ATU Status");
            this.toolTip2.SetToolTip(this.L_ATU_STATUS, "Available / Not Available");
            // 
            // L_BAND_SEGMENT
            // 
            this.L_BAND_SEGMENT.AutoSize = true;
            this.L_BAND_SEGMENT.Font = new System.Drawing.Font("Consolas", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_BAND_SEGMENT.Location = new System.Drawing.Point(12, 59);
            this.L_BAND_SEGMENT.Name = "L_BAND_SEGMENT";
            this.L_BAND_SEGMENT.Size = new System.Drawing.Size(48, 18);
            this.L_BAND_SEGMENT.TabIndex = 31;
            this.L_BAND_SEGMENT.Text = "Band=";
            this.toolTip1.SetToolTip(this.L_BAND_SEGMENT, "Band Selected");
            this.toolTip2.SetToolTip(this.L_BAND_SEGMENT, "[Bands] Section in HFAUTO");
            // 
            // L_ATU_SWR
            // 
            this.L_ATU_SWR.AutoSize = true;
            this.L_ATU_SWR.Font = new System.Drawing.Font("Consolas", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_ATU_SWR.Location = new System.Drawing.Point(12, 148);
            this.L_ATU_SWR.Name = "L_ATU_SWR";
            this.L_ATU_SWR.Size = new System.Drawing.Size(72, 18);
            this.L_ATU_SWR.TabIndex = 32;
            this.L_ATU_SWR.Text = "SWR=N.NN";
            this.toolTip1.SetToolTip(this.L_ATU_SWR, "Current ATU SWR");
            this.toolTip2.SetToolTip(this.L_ATU_SWR, "Received from HFAUTO ATU");
            // 
            // L_ATU_ANT_SEL_MODE
            // 
            this.L_ATU_ANT_SEL_MODE.AutoSize = true;
            this.L_ATU_ANT_SEL_MODE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_ATU_ANT_SEL_MODE.Location = new System.Drawing.Point(11, 214);
            this.L_ATU_ANT_SEL_MODE.Name = "L_ATU_ANT_SEL_MODE";
            this.L_ATU_ANT_SEL_MODE.Size = new System.Drawing.Size(67, 13);
            this.L_ATU_ANT_SEL_MODE.TabIndex = 33;
            this.L_ATU_ANT_SEL_MODE.Text = "Sel Mode=";
            this.toolTip1.SetToolTip(this.L_ATU_ANT_SEL_MODE, "Antenna Selection Mode");
            this.toolTip2.SetToolTip(this.L_ATU_ANT_SEL_MODE, "Selection by MANUAL, AUTO, REMOTE");
            // 
            // L_ATU_ANT
            // 
            this.L_ATU_ANT.AutoSize = true;
            this.L_ATU_ANT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_ATU_ANT.Location = new System.Drawing.Point(11, 201);
            this.L_ATU_ANT.Name = "L_ATU_ANT";
            this.L_ATU_ANT.Size = new System.Drawing.Size(61, 13);
            this.L_ATU_ANT.TabIndex = 34;
            this.L_ATU_ANT.Text = "Antenna=";
            this.toolTip1.SetToolTip(this.L_ATU_ANT, "Antenna Selected by ATU");
            this.toolTip2.SetToolTip(this.L_ATU_ANT, "Selected by REMOTE Mode");
            // 
            // TW_CommandTimer
            // 
            this.TW_CommandTimer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TW_CommandTimer.Location = new System.Drawing.Point(289, 2);
            this.TW_CommandTimer.Name = "TW_CommandTimer";
            this.TW_CommandTimer.Size = new System.Drawing.Size(35, 20);
            this.TW_CommandTimer.TabIndex = 181;
            this.toolTip2.SetToolTip(this.TW_CommandTimer, "0 means OFF");
            this.toolTip1.SetToolTip(this.TW_CommandTimer, "Status Broadcast Interval (sec)");
            this.TW_CommandTimer.ValueChanged += new System.EventHandler(this.TW_CommandTimer_ValueChanged);
            // 
            // B_ANT_2
            // 
            this.B_ANT_2.Location = new System.Drawing.Point(180, 284);
            this.B_ANT_2.Name = "B_ANT_2";
            this.B_ANT_2.Size = new System.Drawing.Size(104, 23);
            this.B_ANT_2.TabIndex = 185;
            this.B_ANT_2.Text = "ANT-2";
            this.toolTip1.SetToolTip(this.B_ANT_2, "Select Antenna 2");
            this.toolTip2.SetToolTip(this.B_ANT_2, "Right Click to Set Antenna 2");
            this.B_ANT_2.UseVisualStyleBackColor = true;
            this.B_ANT_2.Click += new System.EventHandler(this.B_ANT_2_Click);
            this.B_ANT_2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.B_ANT_2_MouseUp);
            // 
            // B_ANT_1
            // 
            this.B_ANT_1.Location = new System.Drawing.Point(180, 261);
            this.B_ANT_1.Name = "B_ANT_1";
            this.B_ANT_1.Size = new System.Drawing.Size(104, 23);
            this.B_ANT_1.TabIndex = 186;
            this.B_ANT_1.Text = "ANT-1";
            this.toolTip1.SetToolTip(this.B_ANT_1, "Select Antenna 1");
            this.toolTip2.SetToolTip(this.B_ANT_1, "Right Click to Set Antenna 1");
            this.B_ANT_1.UseVisualStyleBackColor = true;
            this.B_ANT_1.Click += new System.EventHandler(this.B_ANT_1_Click);
            this.B_ANT_1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.B_ANT_1_MouseUp);
            // 
            // B_ANT_3
            // 
            this.B_ANT_3.Location = new System.Drawing.Point(180, 307);
            this.B_ANT_3.Name = "B_ANT_3";
            this.B_ANT_3.Size = new System.Drawing.Size(104, 23);
            this.B_ANT_3.TabIndex = 188;
            this.B_ANT_3.Text = "ANT-3";
            this.toolTip1.SetToolTip(this.B_ANT_3, "Select Antenna 3");
            this.toolTip2.SetToolTip(this.B_ANT_3, "Right Click to Set Antenna 3");
            this.B_ANT_3.UseVisualStyleBackColor = true;
            this.B_ANT_3.Click += new System.EventHandler(this.B_ANT_3_Click);
            this.B_ANT_3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.B_ANT_3_MouseUp);
            // 
            // B_ANT_4
            // 
            this.B_ANT_4.Location = new System.Drawing.Point(287, 261);
            this.B_ANT_4.Name = "B_ANT_4";
            this.B_ANT_4.Size = new System.Drawing.Size(104, 23);
            this.B_ANT_4.TabIndex = 189;
            this.B_ANT_4.Text = "ANT-4";
            this.toolTip1.SetToolTip(this.B_ANT_4, "Select Antenna 4");
            this.toolTip2.SetToolTip(this.B_ANT_4, "Right Click to Set Antenna 4");
            this.B_ANT_4.UseVisualStyleBackColor = true;
            this.B_ANT_4.Click += new System.EventHandler(this.B_ANT_4_Click);
            this.B_ANT_4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.B_ANT_4_MouseUp);
            // 
            // L_ATU_PWR_MAX
            // 
            this.L_ATU_PWR_MAX.AutoSize = true;
            this.L_ATU_PWR_MAX.Font = new System.Drawing.Font("Consolas", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_ATU_PWR_MAX.Location = new System.Drawing.Point(92, 132);
            this.L_ATU_PWR_MAX.Name = "L_ATU_PWR_MAX";
            this.L_ATU_PWR_MAX.Size = new System.Drawing.Size(80, 18);
            this.L_ATU_PWR_MAX.TabIndex = 190;
            this.L_ATU_PWR_MAX.Text = "Pmax=NNNN";
            this.toolTip1.SetToolTip(this.L_ATU_PWR_MAX, "Maximum ATU Power Watts");
            this.toolTip2.SetToolTip(this.L_ATU_PWR_MAX, "Maximum for ALL Transmissions on this Frequency\r\nReceived from HFAUTO ATU");
            // 
            // L_ATU_PWR_PEAK
            // 
            this.L_ATU_PWR_PEAK.AutoSize = true;
            this.L_ATU_PWR_PEAK.Font = new System.Drawing.Font("Consolas", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_ATU_PWR_PEAK.Location = new System.Drawing.Point(92, 148);
            this.L_ATU_PWR_PEAK.Name = "L_ATU_PWR_PEAK";
            this.L_ATU_PWR_PEAK.Size = new System.Drawing.Size(80, 18);
            this.L_ATU_PWR_PEAK.TabIndex = 191;
            this.L_ATU_PWR_PEAK.Text = "Peak=NNNN";
            this.toolTip1.SetToolTip(this.L_ATU_PWR_PEAK, "Peak ATU Power Watts");
            this.toolTip2.SetToolTip(this.L_ATU_PWR_PEAK, "Peak Power for Recent Transmission Only\r\nReceived from HFAUTO ATU");
            // 
            // G_AntennaDisplay
            // 
            this.G_AntennaDisplay.Controls.Add(this.RB_BEST);
            this.G_AntennaDisplay.Controls.Add(this.RB_ALL);
            this.G_AntennaDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.G_AntennaDisplay.Location = new System.Drawing.Point(92, 244);
            this.G_AntennaDisplay.Name = "G_AntennaDisplay";
            this.G_AntennaDisplay.Size = new System.Drawing.Size(79, 57);
            this.G_AntennaDisplay.TabIndex = 161;
            this.G_AntennaDisplay.TabStop = false;
            this.G_AntennaDisplay.Text = "Display:";
            this.toolTip1.SetToolTip(this.G_AntennaDisplay, "Antenna Display Method");
            // 
            // RB_BEST
            // 
            this.RB_BEST.AutoSize = true;
            this.RB_BEST.Location = new System.Drawing.Point(10, 31);
            this.RB_BEST.Name = "RB_BEST";
            this.RB_BEST.Size = new System.Drawing.Size(50, 17);
            this.RB_BEST.TabIndex = 164;
            this.RB_BEST.TabStop = true;
            this.RB_BEST.Text = "Best";
            this.toolTip1.SetToolTip(this.RB_BEST, "Display ONLY BEST Antennas");
            this.toolTip2.SetToolTip(this.RB_BEST, "Antennas with Frequency Range\r\nSpecified in [Frequencies] Section");
            this.RB_BEST.UseVisualStyleBackColor = true;
            this.RB_BEST.CheckedChanged += new System.EventHandler(this.RB_BEST_CheckedChanged);
            // 
            // RB_ALL
            // 
            this.RB_ALL.AutoSize = true;
            this.RB_ALL.Location = new System.Drawing.Point(10, 16);
            this.RB_ALL.Name = "RB_ALL";
            this.RB_ALL.Size = new System.Drawing.Size(39, 17);
            this.RB_ALL.TabIndex = 163;
            this.RB_ALL.TabStop = true;
            this.RB_ALL.Text = "All";
            this.toolTip1.SetToolTip(this.RB_ALL, "Display ALL Antennas");
            this.RB_ALL.UseVisualStyleBackColor = true;
            this.RB_ALL.CheckedChanged += new System.EventHandler(this.RB_ALL_CheckedChanged);
            // 
            // G_AntennaSelection
            // 
            this.G_AntennaSelection.Controls.Add(this.RB_MANUAL);
            this.G_AntennaSelection.Controls.Add(this.RB_AUTO);
            this.G_AntennaSelection.Controls.Add(this.RB_REMOTE);
            this.G_AntennaSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.G_AntennaSelection.Location = new System.Drawing.Point(5, 244);
            this.G_AntennaSelection.Name = "G_AntennaSelection";
            this.G_AntennaSelection.Size = new System.Drawing.Size(87, 57);
            this.G_AntennaSelection.TabIndex = 160;
            this.G_AntennaSelection.TabStop = false;
            this.G_AntennaSelection.Text = "Selection:";
            this.toolTip1.SetToolTip(this.G_AntennaSelection, "Antenna Selection Method");
            // 
            // RB_MANUAL
            // 
            this.RB_MANUAL.AutoSize = true;
            this.RB_MANUAL.Location = new System.Drawing.Point(9, 26);
            this.RB_MANUAL.Name = "RB_MANUAL";
            this.RB_MANUAL.Size = new System.Drawing.Size(66, 17);
            this.RB_MANUAL.TabIndex = 161;
            this.RB_MANUAL.TabStop = true;
            this.RB_MANUAL.Text = "Manual";
            this.toolTip1.SetToolTip(this.RB_MANUAL, "Manual Antenna Selection");
            this.RB_MANUAL.UseVisualStyleBackColor = true;
            this.RB_MANUAL.CheckedChanged += new System.EventHandler(this.RB_MANUAL_CheckedChanged);
            // 
            // RB_AUTO
            // 
            this.RB_AUTO.AutoSize = true;
            this.RB_AUTO.Location = new System.Drawing.Point(9, 11);
            this.RB_AUTO.Name = "RB_AUTO";
            this.RB_AUTO.Size = new System.Drawing.Size(51, 17);
            this.RB_AUTO.TabIndex = 160;
            this.RB_AUTO.TabStop = true;
            this.RB_AUTO.Text = "Auto";
            this.toolTip1.SetToolTip(this.RB_AUTO, "Automatic Antenna Selection");
            this.RB_AUTO.UseVisualStyleBackColor = true;
            this.RB_AUTO.CheckedChanged += new System.EventHandler(this.RB_AUTO_CheckedChanged);
            // 
            // RB_REMOTE
            // 
            this.RB_REMOTE.AutoSize = true;
            this.RB_REMOTE.Location = new System.Drawing.Point(9, 41);
            this.RB_REMOTE.Name = "RB_REMOTE";
            this.RB_REMOTE.Size = new System.Drawing.Size(68, 17);
            this.RB_REMOTE.TabIndex = 162;
            this.RB_REMOTE.TabStop = true;
            this.RB_REMOTE.Text = "Remote";
            this.toolTip1.SetToolTip(this.RB_REMOTE, "Remote Antenna Selection (HFAUTO)");
            this.RB_REMOTE.UseVisualStyleBackColor = true;
            this.RB_REMOTE.CheckedChanged += new System.EventHandler(this.RB_REMOTE_CheckedChanged);
            // 
            // RT_RCS_STATUS
            // 
            this.RT_RCS_STATUS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RT_RCS_STATUS.Location = new System.Drawing.Point(11, 539);
            this.RT_RCS_STATUS.Name = "RT_RCS_STATUS";
            this.RT_RCS_STATUS.Size = new System.Drawing.Size(499, 91);
            this.RT_RCS_STATUS.TabIndex = 172;
            this.RT_RCS_STATUS.Text = "";
            this.toolTip1.SetToolTip(this.RT_RCS_STATUS, "RCS Status");
            // 
            // T_RX_Packet
            // 
            this.T_RX_Packet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.T_RX_Packet.Location = new System.Drawing.Point(11, 388);
            this.T_RX_Packet.Multiline = true;
            this.T_RX_Packet.Name = "T_RX_Packet";
            this.T_RX_Packet.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.T_RX_Packet.Size = new System.Drawing.Size(499, 55);
            this.T_RX_Packet.TabIndex = 173;
            this.toolTip1.SetToolTip(this.T_RX_Packet, "RX Packet");
            // 
            // T_TX_Packet
            // 
            this.T_TX_Packet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.T_TX_Packet.Location = new System.Drawing.Point(11, 461);
            this.T_TX_Packet.Multiline = true;
            this.T_TX_Packet.Name = "T_TX_Packet";
            this.T_TX_Packet.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.T_TX_Packet.Size = new System.Drawing.Size(499, 57);
            this.T_TX_Packet.TabIndex = 174;
            this.toolTip1.SetToolTip(this.T_TX_Packet, "TX Packet");
            // 
            // L_SWITCH_STATUS
            // 
            this.L_SWITCH_STATUS.AutoSize = true;
            this.L_SWITCH_STATUS.Font = new System.Drawing.Font("Consolas", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_SWITCH_STATUS.Location = new System.Drawing.Point(193, 98);
            this.L_SWITCH_STATUS.Name = "L_SWITCH_STATUS";
            this.L_SWITCH_STATUS.Size = new System.Drawing.Size(64, 18);
            this.L_SWITCH_STATUS.TabIndex = 178;
            this.L_SWITCH_STATUS.Text = "SW STAT";
            this.toolTip1.SetToolTip(this.L_SWITCH_STATUS, "Switch Status");
            this.toolTip2.SetToolTip(this.L_SWITCH_STATUS, "Symbolic and Binary");
            // 
            // L_UDP_RX
            // 
            this.L_UDP_RX.AutoSize = true;
            this.L_UDP_RX.Location = new System.Drawing.Point(193, 44);
            this.L_UDP_RX.Name = "L_UDP_RX";
            this.L_UDP_RX.Size = new System.Drawing.Size(51, 13);
            this.L_UDP_RX.TabIndex = 179;
            this.L_UDP_RX.Text = "UDP RX:";
            this.toolTip1.SetToolTip(this.L_UDP_RX, "UDP RX Port List");
            // 
            // L_UDP_TX
            // 
            this.L_UDP_TX.AutoSize = true;
            this.L_UDP_TX.Location = new System.Drawing.Point(193, 57);
            this.L_UDP_TX.Name = "L_UDP_TX";
            this.L_UDP_TX.Size = new System.Drawing.Size(50, 13);
            this.L_UDP_TX.TabIndex = 180;
            this.L_UDP_TX.Text = "UDP TX:";
            this.toolTip1.SetToolTip(this.L_UDP_TX, "UDP TX IP Addr List");
            // 
            // L_CommandTimerState
            // 
            this.L_CommandTimerState.AutoSize = true;
            this.L_CommandTimerState.Location = new System.Drawing.Point(260, 6);
            this.L_CommandTimerState.Name = "L_CommandTimerState";
            this.L_CommandTimerState.Size = new System.Drawing.Size(27, 13);
            this.L_CommandTimerState.TabIndex = 183;
            this.L_CommandTimerState.Text = "OFF";
            this.L_CommandTimerState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.L_CommandTimerState, "Status Broadcast Timer ON/OFF");
            // 
            // L_ControlHost
            // 
            this.L_ControlHost.AutoSize = true;
            this.L_ControlHost.Location = new System.Drawing.Point(193, 70);
            this.L_ControlHost.Name = "L_ControlHost";
            this.L_ControlHost.Size = new System.Drawing.Size(74, 13);
            this.L_ControlHost.TabIndex = 184;
            this.L_ControlHost.Text = "CTRL  HOST:";
            this.toolTip1.SetToolTip(this.L_ControlHost, "Control Host");
            // 
            // B_ANT_5
            // 
            this.B_ANT_5.Location = new System.Drawing.Point(287, 284);
            this.B_ANT_5.Name = "B_ANT_5";
            this.B_ANT_5.Size = new System.Drawing.Size(104, 23);
            this.B_ANT_5.TabIndex = 192;
            this.B_ANT_5.Text = "ANT-5";
            this.toolTip1.SetToolTip(this.B_ANT_5, "Select Antenna 5");
            this.toolTip2.SetToolTip(this.B_ANT_5, "Right Click to Set Antenna 5");
            this.B_ANT_5.UseVisualStyleBackColor = true;
            this.B_ANT_5.Click += new System.EventHandler(this.B_ANT_5_Click);
            this.B_ANT_5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.B_ANT_5_MouseUp);
            // 
            // B_ANT_6
            // 
            this.B_ANT_6.Location = new System.Drawing.Point(287, 307);
            this.B_ANT_6.Name = "B_ANT_6";
            this.B_ANT_6.Size = new System.Drawing.Size(104, 23);
            this.B_ANT_6.TabIndex = 193;
            this.B_ANT_6.Text = "ANT-6";
            this.toolTip1.SetToolTip(this.B_ANT_6, "Select Antenna 6");
            this.toolTip2.SetToolTip(this.B_ANT_6, "Right Click to Set Antenna 6");
            this.B_ANT_6.UseVisualStyleBackColor = true;
            this.B_ANT_6.Click += new System.EventHandler(this.B_ANT_6_Click);
            this.B_ANT_6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.B_ANT_6_MouseUp);
            // 
            // toolTip2
            // 
            this.toolTip2.AutomaticDelay = 5000;
            this.toolTip2.IsBalloon = true;
            // 
            // L_TX_Packet
            // 
            this.L_TX_Packet.AutoSize = true;
            this.L_TX_Packet.Location = new System.Drawing.Point(11, 446);
            this.L_TX_Packet.Name = "L_TX_Packet";
            this.L_TX_Packet.Size = new System.Drawing.Size(61, 13);
            this.L_TX_Packet.TabIndex = 175;
            this.L_TX_Packet.Text = "TX Packet:";
            // 
            // L_RX_Packet
            // 
            this.L_RX_Packet.AutoSize = true;
            this.L_RX_Packet.Location = new System.Drawing.Point(11, 372);
            this.L_RX_Packet.Name = "L_RX_Packet";
            this.L_RX_Packet.Size = new System.Drawing.Size(62, 13);
            this.L_RX_Packet.TabIndex = 176;
            this.L_RX_Packet.Text = "RX Packet:";
            // 
            // L_RCS_Status
            // 
            this.L_RCS_Status.AutoSize = true;
            this.L_RCS_Status.Location = new System.Drawing.Point(11, 523);
            this.L_RCS_Status.Name = "L_RCS_Status";
            this.L_RCS_Status.Size = new System.Drawing.Size(65, 13);
            this.L_RCS_Status.TabIndex = 177;
            this.L_RCS_Status.Text = "RCS Status:";
            // 
            // L_CommandTimer
            // 
            this.L_CommandTimer.AutoSize = true;
            this.L_CommandTimer.Location = new System.Drawing.Point(324, 6);
            this.L_CommandTimer.Name = "L_CommandTimer";
            this.L_CommandTimer.Size = new System.Drawing.Size(116, 13);
            this.L_CommandTimer.TabIndex = 182;
            this.L_CommandTimer.Text = "CMD BCST Rate (Sec)";
            // 
            // L_Antenna_Selection
            // 
            this.L_Antenna_Selection.AutoSize = true;
            this.L_Antenna_Selection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_Antenna_Selection.Location = new System.Drawing.Point(180, 244);
            this.L_Antenna_Selection.Name = "L_Antenna_Selection";
            this.L_Antenna_Selection.Size = new System.Drawing.Size(111, 13);
            this.L_Antenna_Selection.TabIndex = 187;
            this.L_Antenna_Selection.Text = "Antenna Selection";
            this.toolTip_STD_APP_1.SetToolTip(this.L_Antenna_Selection, "RIght Click: Reset Antenna Buttons to Default Values");
            this.toolTip_STD_APP_2.SetToolTip(this.L_Antenna_Selection, "RIght Click: Reset Antenna Buttons to Default Values");
            this.L_Antenna_Selection.MouseUp += new System.Windows.Forms.MouseEventHandler(this.L_Antenna_Selection_MouseUp);
            // 
            // RCS_8_10_Control_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 655);
            this.Controls.Add(this.B_ANT_6);
            this.Controls.Add(this.B_ANT_5);
            this.Controls.Add(this.L_ATU_PWR_PEAK);
            this.Controls.Add(this.L_ATU_PWR_MAX);
            this.Controls.Add(this.B_ANT_4);
            this.Controls.Add(this.B_ANT_3);
            this.Controls.Add(this.L_Antenna_Selection);
            this.Controls.Add(this.B_ANT_1);
            this.Controls.Add(this.B_ANT_2);
            this.Controls.Add(this.L_ControlHost);
            this.Controls.Add(this.L_CommandTimerState);
            this.Controls.Add(this.L_CommandTimer);
            this.Controls.Add(this.TW_CommandTimer);
            this.Controls.Add(this.L_UDP_TX);
            this.Controls.Add(this.L_UDP_RX);
            this.Controls.Add(this.L_SWITCH_STATUS);
            this.Controls.Add(this.L_RCS_Status);
            this.Controls.Add(this.L_RX_Packet);
            this.Controls.Add(this.L_TX_Packet);
            this.Controls.Add(this.T_TX_Packet);
            this.Controls.Add(this.T_RX_Packet);
            this.Controls.Add(this.RT_RCS_STATUS);
            this.Controls.Add(this.G_AntennaDisplay);
            this.Controls.Add(this.G_AntennaSelection);
            this.Controls.Add(this.L_ATU_ANT);
            this.Controls.Add(this.L_ATU_ANT_SEL_MODE);
            this.Controls.Add(this.L_ATU_SWR);
            this.Controls.Add(this.L_BAND_SEGMENT);
            this.Controls.Add(this.L_ATU_STATUS);
            this.Controls.Add(this.L_ATU_PWR);
            this.Controls.Add(this.L_ANT_SELECTED);
            this.Controls.Add(this.L_ATU_FREQ);
            this.Controls.Add(this.L_CAT_FREQ);
            this.Controls.Add(this.L_AvailableAntennas);
            this.Controls.Add(this.CB_AvailableAntennas);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RCS_8_10_Control_Form";
            this.Tag = "";
            this.Text = "RCS Antenna Control Form";
            this.toolTipBasicForm1.SetToolTip(this, "Basic Form");
            this.toolTipBasicApp1.SetToolTip(this, "Basic App");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RCS_8_10_Control_Form_FormClosing);
            this.Load += new System.EventHandler(this.RCS_8_10_Control_Form_Load);
            this.Controls.SetChildIndex(this.TW_SIZE, 0);
            this.Controls.SetChildIndex(this.B_SIZE, 0);
            this.Controls.SetChildIndex(this.CB_AvailableAntennas, 0);
            this.Controls.SetChildIndex(this.L_AvailableAntennas, 0);
            this.Controls.SetChildIndex(this.L_CAT_FREQ, 0);
            this.Controls.SetChildIndex(this.L_ATU_FREQ, 0);
            this.Controls.SetChildIndex(this.L_ANT_SELECTED, 0);
            this.Controls.SetChildIndex(this.L_ATU_PWR, 0);
            this.Controls.SetChildIndex(this.L_ATU_STATUS, 0);
            this.Controls.SetChildIndex(this.L_BAND_SEGMENT, 0);
            this.Controls.SetChildIndex(this.L_ATU_SWR, 0);
            this.Controls.SetChildIndex(this.L_ATU_ANT_SEL_MODE, 0);
            this.Controls.SetChildIndex(this.L_ATU_ANT, 0);
            this.Controls.SetChildIndex(this.G_AntennaSelection, 0);
            this.Controls.SetChildIndex(this.G_AntennaDisplay, 0);
            this.Controls.SetChildIndex(this.RT_RCS_STATUS, 0);
            this.Controls.SetChildIndex(this.T_RX_Packet, 0);
            this.Controls.SetChildIndex(this.T_TX_Packet, 0);
            this.Controls.SetChildIndex(this.L_TX_Packet, 0);
            this.Controls.SetChildIndex(this.L_RX_Packet, 0);
            this.Controls.SetChildIndex(this.L_RCS_Status, 0);
            this.Controls.SetChildIndex(this.L_SWITCH_STATUS, 0);
            this.Controls.SetChildIndex(this.L_UDP_RX, 0);
            this.Controls.SetChildIndex(this.L_UDP_TX, 0);
            this.Controls.SetChildIndex(this.TW_CommandTimer, 0);
            this.Controls.SetChildIndex(this.L_CommandTimer, 0);
            this.Controls.SetChildIndex(this.L_CommandTimerState, 0);
            this.Controls.SetChildIndex(this.L_ControlHost, 0);
            this.Controls.SetChildIndex(this.B_ANT_2, 0);
            this.Controls.SetChildIndex(this.B_ANT_1, 0);
            this.Controls.SetChildIndex(this.L_Antenna_Selection, 0);
            this.Controls.SetChildIndex(this.B_ANT_3, 0);
            this.Controls.SetChildIndex(this.B_ANT_4, 0);
            this.Controls.SetChildIndex(this.L_ATU_PWR_MAX, 0);
            this.Controls.SetChildIndex(this.L_ATU_PWR_PEAK, 0);
            this.Controls.SetChildIndex(this.B_ANT_5, 0);
            this.Controls.SetChildIndex(this.B_ANT_6, 0);
            ((System.ComponentModel.ISupportInitialize)(this.TW_SIZE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TW_CommandTimer)).EndInit();
            this.G_AntennaDisplay.ResumeLayout(false);
            this.G_AntennaDisplay.PerformLayout();
            this.G_AntennaSelection.ResumeLayout(false);
            this.G_AntennaSelection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #region --- BEEP THE SPEAKER FOR DEBUGGING ---

    /// <summary>
    /// Uses the _x64 calls of USB_To_Parallel when is64bit is set and the plain calls otherwise:
    /// writes a fixed byte and then two bytes derived from freq, waits 10 ms, then reads port 0x61
    /// and writes it back with its two low bits set.
    /// </summary>
    private void Beep(uint freq)
    {
      if (is64bit)
      {
        USB_To_Parallel.Out32_x64(67, 0xB6);
        USB_To_Parallel.Out32_x64(66, (byte)(freq & 0xFF));
        USB_To_Parallel.Out32_x64(66, (byte)(freq >> 9));
        Thread.Sleep(10);
        USB_To_Parallel.Out32_x64(0x61, (byte)(Convert.ToByte(USB_To_Parallel.Inp32_x64(0x61)) | 0x03));
      }
      else
      {
        USB_To_Parallel.Out32(67, 0xB6);
        USB_To_Parallel.Out32(66, (byte)(freq & 0xFF));
        USB_To_Parallel.Out32(66, (byte)(freq >> 9));
        Thread.Sleep(10);
        USB_To_Parallel.Out32(0x61, (byte)(Convert.ToByte(USB_To_Parallel.Inp32(0x61)) | 0x03));
      }

    }

    /// <summary>
    /// Reads port 0x61 and writes it back with the two low bits cleared by the 0xFC mask, undoing
    /// the bits Beep set.
    /// </summary>
    private void StopBeep()
    {
      if (is64bit)        USB_To_Parallel.Out32_x64(0x61, (byte)(Convert.ToByte(USB_To_Parallel.Inp32_x64(0x61)) & 0xFC));
      else USB_To_Parallel.Out32(0x61, (byte)(Convert.ToByte(USB_To_Parallel.Inp32(0x61)) & 0xFC));
    }
    #endregion
  }
}
