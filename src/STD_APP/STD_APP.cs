using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;


using System.Drawing;

using System.Windows.Forms;

using CONV_LIB;


// ==============================
// =  Additional BASIC_APP Code =
// ==============================

#pragma warning disable CS1591

namespace STD_APP
{
	/// <summary>
	/// Form base on BasicApp that adds the Display, Logging, Debugging and CriticalFiles
	/// configuration, log retention, expiry notices, and a size thumbwheel (TW_SIZE) that chooses
	/// which of several saved form sizes and locations is shown.
	/// </summary>
	public class StdApp : BASIC_APP.BasicApp
	{

		// ========================
		// = StdApp Class Members =
		// ========================


		// ************************************
		// * Variables and Constants Required *
		// * for Standard Applications - Begin *
		// ************************************

		// =============================
		// = [Display] Section = BEGIN =
		// =============================
		#region [Display]

		// Form Size
		public const string C_Section_ConfigControl			= "ConfigControl";
		public const string C_Section_CriticalFiles			= "CriticalFiles";
		public const string C_Section_Debugging				= "Debugging";
		public const string C_Section_Logging				= "Logging";
		public const string C_Section_Network				= "Network";
		public const string C_Section_Serial_IO_			= "Serial_IO";
		public const string C_Section_Timing				= "Timing";

		public const string C_Section_Application			= "Application";
		public const string C_Section_Function				= "Function";
		public const string C_Section_Files					= "Files";
		public const string C_Section_URL					= "URL";
		public const string C_Section_Credentials			= "Credentials";

		public const string C_Section_RoutingIndicators		= "RoutingIndicators";

		/// <summary>
		/// Sizes holds TW_SIZE.Maximum and CurrentSize holds TW_SIZE.Value, both in the "Display"
		/// section.
		/// </summary>
		public const string C_Sizes							= "Sizes";				// Maximum Number of Form Sizes
		public const string C_CurrentSize					= "CurrentSize";		// Current Size Index

		public const string C_ScrollBars					= "ScrollBars";
		public const string C_ScrollOffset					= "ScrollOffset";
		public const string C_ButtonsPerRow					= "ButtonsPerRow";

		public const string C_TestNr						= "TestNr";

		/// <summary>
		/// Form.Location without a suffix is the shared fallback, and "Form.Location.&lt;n&gt;"
		/// overrides it for one size index. Form.Location.X/Y are read without a suffix, and only
		/// when neither combined key has a value. Form.Width/Height are read with the suffix, and
		/// only when "Form.Size.&lt;n&gt;" is empty.
		/// </summary>
		public const string C_FormLocation					= "Form.Location";
		public const string C_FormLocationX					= "Form.Location.X";
		public const string C_FormLocationY					= "Form.Location.Y";
		public const string C_FormSize						= "Form.Size";
		public const string C_FormWidth						= "Form.Width";
		public const string C_FormHeight					= "Form.Height";
		public const string C_Form_Color					= "Form.Color";

		/// <summary>
		/// Also the default for the current index, so with neither key set the wheel starts at 6 of
		/// 6.
		/// </summary>
		public const int    C_Default_Sizes					= 6;
		public const int    C_Default_PositionX				= 10;
		public const int    C_Default_PositionY				= 10;
		public const int    C_Default_FormHeight			= 200;
		public const int    C_Default_FormWidth				= 400;

#endregion
		// ===========================
		// = [Display] Section = END =
		// ===========================

		// ===========================
		// = [Logging] Section = BEGIN =
		// ===========================
		#region [Logging]

		public const string C_LogLevelDefault				= "Log.Level.Default";
		public const string C_LogLevelThreshold				= "Log.Level.Threshold";
		public const string C_LogRetentionEnforced			= "Log.Retention.Enforced";

		public const int    C_Default_LogLevelDefault		= 0;
		public const int    C_Default_LogLevelThreshold		= 0;
		public const bool   C_Default_LogRetentionEnforced	= false;

#endregion
		// =========================
		// = [Logging] Section = END =
		// =========================

		// =============================
		// = [Debugging] Section = BEGIN =
		// =============================
		#region [Debugging]

		public const string C_MultipleInstances				= "MultipleInstances";			// Y/N	Allow Buttons to Start Separate instances of the Application
		public const string C_Development					= "Development";				// Y/N	Debugging ON/OFF
		public const string C_Debug							= "Debug";						// Y/N	Debugging ON/OFF
		public const string C_Expire						= "Expire";						// -1 or Positive Number (-1 is no expiration)
		public const string C_Warning						= "Warning";					// Warning Period

		public const string C_Cmds							= "Cmds";						// CSV List of Commands that Can Be Appended To File in 'Logs' Directory

		/// <summary>
		/// -1 means no expiry. ConfigLoad_Section_Debugging uses the literals -1 and 7 rather than
		/// these constants, so keep the two in step.
		/// </summary>
		public const int    C_Default_ExpirationPeriod		= -1;							// Default Expiration Period
		public const int    C_Default_WarningPeriod			= 7;							// Default Warning Period
		public const bool   C_Default_Debug					= false;						// Debug

#endregion
		// ===========================
		// = [Debugging] Section = END =
		// ===========================

		// ===========================
		// = [Directory] Section = BEGIN =
		// ===========================
		#region [Directory]

		public const string C_Directory						= "Directory";

#endregion
		// ===========================
		// = [Directory] Section = END =
		// ===========================


		// ===================================
		// = [NetworkDiagnostics] Section = BEGIN =
		// ===================================
		#region [NetworkDiagnostics]

		public const string C_IPv4NetMask					= "IPv4NetMask";
		public const string C_Listener_Enabled				= "Listener.Enabled";
		public const string C_Listener_TCP_Port				= "Listener.TCP.Port";
		public const string C_Listener_IP_Addr				= "Listener.IP.Addr";

#endregion
		// =================================
		// = [NetworkDiagnostics] Section = END =
		// =================================

		//  ===================================
		//  = [iCOM_Diagnostic] Section = BEGIN =
		//  ===================================
		#region [iCOM_Diagnostic]

#endregion
		//  =================================
		//  = [iCOM_Diagnostic] Section = END =
		//  =================================


		// =======================
		// = [URL] Sub-Section = BEGIN =
		// =======================
		#region [URL]

		// Note that URLs can have several forms:
		// http://server.domain.com
		// http://server.domain.com:80
		// http://server.domain.com:81/query?blah=foo
		// You can even have one url in another url's query string:
		// http://tinyurl.com/NET-tracing

		public const string C_QRZ_USERID					= "QRZ.USERID";
		public const string C_QRZ_PASSWORD					= "QRZ.PASSWORD";
		public const string C_QRZ_RETRIES					= "QRZ.RETRIES";
		public const string C_QRZ_DELAY						= "QRZ.DELAY";

		public const string C_LOTW_USERID					= "LOTW.USERID";
		public const string C_LOTW_PASSWORD					= "LOTW.PASSWORD";

#endregion
		// =======================
		// = [URL] Section = END =
		// =======================

		// ===============================
		// = [Editor] Section = BEGIN =
		// ===============================
		#region [Editor]

		const string C_Editor								= "Editor";

		/// <summary>
		/// Targets for the short editor names accepted by Select_And_Edit_Log_File; a name that
		/// already contains ".exe" is used as given.
		/// </summary>
		const string c_Editor_Notepad						= "notepad.exe";
		const string c_Editor_Wordpad						= "wordpad.exe";
		const string c_Editor_Sublime						= @"C:\Apps\Sublime\sublime_text.exe";
		const string c_Editor_NotePadPlus					= @"C:\Apps\NotePad++\notepad++.exe";
		const string c_Editor_TextPad						= @"C:\Apps\TextPad\TXTPAD32.EXE";
		const string c_Editor_PFE							= @"C:\Apps\PFE32\PFE32.EXE";
		const string c_Editor_Default						= c_Editor_Notepad;

		// Application Parameters
		const string C_Parm_Path_MSDMT						= "Path.MSDMT";
		const string C_Parm_ID								= "ID";
		const string C_Parm_Enable_Caption					= "Enable.Caption";
		const string C_Parm_System_Running					= "System.Running";
		const string C_Parm_Enable_UDP						= "Enable.UDP";
		const string C_Parm_Enable_Serial_IO				= "Enable.Serial_IO";

		public const string C_DefaultEditor					= c_Editor_Notepad;

		#endregion
		// ===============================
		// = [Editor] Section = END =
		// ===============================


		// Some items not available in NET Standard 2.0
		public PowerStatus							m_PowerStatus;					// Not Available in NET SDK 2.0
		public System.Drawing.Size					m_VirtualScreenSize;			// Not Available in NET SDK 2.0

		/// <summary>
		/// True only while ConfigLoad_Section_Display_FormSizeThumbWheel rewrites TW_SIZE;
		/// TW_SIZE_ValueChanged ignores events while it is set.
		/// </summary>
		public bool m_ConfigIsLoading					= false;

		// ******************************
		// * Variables and Constants    *
		// * Required                   *
		// * for Standard Applications - *
		// * End                        *
		// ******************************

		// Development Mode and Expiration
		public bool									m_DevelopmentRelease			= false;
		public bool									m_EnableDebugging				= false;
		/// <summary>
		/// Start values until ConfigLoad_Section_Debugging runs. That method falls back to false
		/// for MultipleInstances, so the true here only lasts until the load.
		/// </summary>
		public int									m_WarningPeriod					= 7;
		public int									m_ExpirationPeriod				= -1;
		public bool									m_MultipleInstances				= true;
		public int									m_TestNumber					= 0;

		public bool DevelopmentRelease
		{
			get { return m_DevelopmentRelease; }
			set { m_DevelopmentRelease = value; }
		}

		public bool EnableDebugging
		{
			get { return m_EnableDebugging; }
			set { m_EnableDebugging = value; }
		}

		public int ExpirationPeriod
		{
			get { return m_ExpirationPeriod; }
			set { m_ExpirationPeriod = value; }
		}

		public int WarningPeriod
		{
			get { return m_WarningPeriod; }
			set { m_WarningPeriod = value; }
		}

		// Logging
		public bool									m_LogRetentionIsEnforced;

		// System Information
		public BootMode								m_BootMode						= BootMode.Normal;
		public int									m_MonitorCount					= 0;
		public bool 								m_MonitorsSameDisplayFormat		= false;
		public bool									m_Network						= false;
		public string								m_ComputerName					= "";
		public System.Drawing.Size					m_PrimaryMonitorMaximizedWindowSize		= new System.Drawing.Size(0, 0);
		public System.Drawing.Size					m_PrimaryMonitorSize					= new System.Drawing.Size(0, 0);
		public ScreenOrientation					m_ScreenOrientation						= ScreenOrientation.Angle0;
		public string								m_UserDomainName						= "";
		public string								m_UserName								= "";
		public System.Drawing.Rectangle				m_WorkingArea							= new System.Drawing.Rectangle();

		// All Screens
		public System.Windows.Forms.Screen[]		m_AllScreens							= new Screen[0];

		// Primary Screen
		public Screen								m_PrimaryScreen							= null;
		public System.Drawing.Rectangle				m_PrimaryScreen_Bounds					= new System.Drawing.Rectangle();
		public string								m_PrimaryScreen_DeviceName				= "";
		public bool									m_PrimaryScreen_isPrimary				= false;
		public System.Drawing.Rectangle				m_PrimaryScreen_WorkingArea				= new System.Drawing.Rectangle();

		/// <summary>
		/// Modifier state seen by the B_SIZE key events; B_SIZE_MouseUp clears all three after a
		/// Shift or Ctrl click.
		/// </summary>
		public bool									m_ShiftKey	= false;
		public bool									m_AltKey	= false;
		public bool									m_ControlKey	= false;

		/*
		 * ***************************************
		 * * Forms                               *
		 * *									 *
		 * * StdApp								 *
		 * ***************************************
		 */

		/*
		 * ========
		 * = Construction =
		 * ========
		 */
		public StdApp()
		{

			//  This call is required by the Windows Form Designer.
			InitializeComponent();

			// Loads system data and the data sections only; form size and location are applied
			// later, in STD_APP_Form_Load.
			StdAppInitialize();
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///  This method is required for Windows Forms designer support.
		///  Do not change the method contents inside the source code editor. The Forms designer might
		///  not be able to load this method if it was changed manually.
		/// </summary>
		public System.Windows.Forms.ToolTip toolTip_STD_APP_1;
		public System.Windows.Forms.ToolTip toolTip_STD_APP_2;
		protected System.Windows.Forms.NumericUpDown TW_SIZE;
		protected System.Windows.Forms.Button B_SIZE;

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.toolTip_STD_APP_1 = new System.Windows.Forms.ToolTip(components);
			this.B_SIZE = new System.Windows.Forms.Button();
			this.TW_SIZE = new System.Windows.Forms.NumericUpDown();
			this.toolTip_STD_APP_2 = new System.Windows.Forms.ToolTip(components);
			((System.ComponentModel.ISupportInitialize)(this.TW_SIZE)).BeginInit();
			this.SuspendLayout();
			// 
			// B_SIZE
			// 
			this.B_SIZE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.B_SIZE.Location = new System.Drawing.Point(213, 1);
			this.B_SIZE.Name = "B_SIZE";
			this.B_SIZE.Size = new System.Drawing.Size(43, 22);
			this.B_SIZE.TabIndex = 29;
			this.B_SIZE.Tag = "STD";
			this.B_SIZE.Text = "SIZE";
			this.toolTip_STD_APP_1.SetToolTip(this.B_SIZE, "Left Click:    SAVE Size and Location of Form\r\nRight Click: TOGGLE Scroll Bars" +
        " ON/OFF\r\nShift + Left Click:   SET Size Specific Location\r\nCTRL + Left Click" +
        ":  CLEAR Size Specific Location");
			this.toolTip_STD_APP_2.SetToolTip(this.B_SIZE, "Different Sizes Can Be Saved");
			this.B_SIZE.UseVisualStyleBackColor = true;
			this.B_SIZE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.B_SIZE_KeyDown);
			this.B_SIZE.KeyUp += new System.Windows.Forms.KeyEventHandler(this.B_SIZE_KeyUp);
			this.B_SIZE.MouseUp += new System.Windows.Forms.MouseEventHandler(this.B_SIZE_MouseUp);
			// 
			// TW_SIZE
			// 
			this.TW_SIZE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TW_SIZE.Location = new System.Drawing.Point(174, 2);
			this.TW_SIZE.Name = "TW_SIZE";
			this.TW_SIZE.Size = new System.Drawing.Size(39, 20);
			this.TW_SIZE.TabIndex = 28;
			this.TW_SIZE.Tag = "STD";
			this.TW_SIZE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip_STD_APP_1.SetToolTip(this.TW_SIZE, "Select Size of Form\r\nRight Click Select Number of Sizes");
			this.toolTip_STD_APP_2.SetToolTip(this.TW_SIZE, "Number of Sizes Configurable in Configuration File");
			this.TW_SIZE.ValueChanged += new System.EventHandler(this.TW_SIZE_ValueChanged);
			this.TW_SIZE.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TW_SIZE_MouseUp);
			// 
			// toolTip_STD_APP_2
			// 
			this.toolTip_STD_APP_2.AutomaticDelay = 5000;
			this.toolTip_STD_APP_2.IsBalloon = true;
			// 
			// StdApp
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(342, 89);
			this.Controls.Add(this.B_SIZE);
			this.Controls.Add(this.TW_SIZE);
			this.HelpButton = false;
			this.Name = "StdApp";
			this.Text = "Standard App Form";
			this.toolTipBasicForm1.SetToolTip(this, "Basic Form");
			this.toolTipBasicApp1.SetToolTip(this, "Basic App");
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.STD_APP_FormClosing);
			this.Load += new System.EventHandler(this.STD_APP_Form_Load);
			this.Controls.SetChildIndex(this.TW_SIZE, 0);
			this.Controls.SetChildIndex(this.B_SIZE, 0);
			((System.ComponentModel.ISupportInitialize)(this.TW_SIZE)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion


		// *********************************
		// * Methods Required for Standard *
		// * Applications - Begin           *
		// *********************************


		/*
		 * =====================
		 * = Process Arguments =
		 * =====================
		 */

		public void Process_Command_Line(string[] theArgs)
		{
			// Call The Routine in BASIC_APP
			base.Process_Command_Line(theArgs);
		}


		/*
		 * =========================
		 * = Get System Parameters =
		 * =========================
		 */
		public void StdAppInitialize()
        {
            //  LicenseContext is an interface object required by Visual Studio Forms Designer
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)          	{ return; }

            GetInformation_System();

			//  Load Configuration Parameters
			ConfigLoad_Data();

			// Must follow ConfigLoad_Data, which reads Log.Retention.Enforced; before that the
			// flag still holds its field default, false.
			if(m_LogRetentionIsEnforced == true) { EnforceFileRetentionPolicy(); }
        }


		/*
		 * ===========================
		 * = System Parameters       =
		 * = = Get All Information  =
		 * ===========================
		 */
		public void GetInformation_System()
		{
			m_BootMode							= SystemInformation.BootMode;
			m_ComputerName						= SystemInformation.ComputerName;
			m_MonitorCount						= SystemInformation.MonitorCount;
			m_MonitorsSameDisplayFormat			= SystemInformation.MonitorsSameDisplayFormat;
			m_Network							= SystemInformation.Network;
			// Only NotImplementedException is caught, and m_PowerStatus then stays null, so
			// readers must allow for that.
			try { m_PowerStatus					= SystemInformation.PowerStatus; } catch (NotImplementedException) { }	//  Not Implemented by Mono
			m_PrimaryMonitorMaximizedWindowSize	= SystemInformation.PrimaryMonitorMaximizedWindowSize;
			m_PrimaryMonitorSize				= SystemInformation.PrimaryMonitorSize;
			m_ScreenOrientation					= SystemInformation.ScreenOrientation;
			m_UserDomainName					= SystemInformation.UserDomainName;
			m_UserName							= SystemInformation.UserName;
			m_VirtualScreenSize					= SystemInformation.VirtualScreen.Size;
			m_WorkingArea						= SystemInformation.WorkingArea;

			GetInformation_Screen();

			// Needs m_PrimaryScreen, which GetInformation_Screen sets just above.
			GetInformation_PrimaryScreen();
		}


		/*
		 * ===========================
		 * = System Parameters       =
		 * = = Get Screen Data       =
		 * ===========================
		 */
		public void GetInformation_Screen()
		{
			m_AllScreens	= Screen.AllScreens;
			m_PrimaryScreen	= Screen.PrimaryScreen;
		}


		/*
		 * ===========================
		 * = System Parameters       =
		 * = = Get Primary Screen    =
		 * = = Data                  =
		 * ===========================
		 */
		public void GetInformation_PrimaryScreen()
		{
			m_PrimaryScreen_Bounds		= m_PrimaryScreen.Bounds;
			m_PrimaryScreen_DeviceName	= m_PrimaryScreen.DeviceName;
			m_PrimaryScreen_isPrimary	= m_PrimaryScreen.Primary;
			m_PrimaryScreen_WorkingArea	= m_PrimaryScreen.WorkingArea;
		}


		/*
		 * =================================
		 * = Log File Policy Enforcement   =
		 * =================================
		 */
		public void EnforceFileRetentionPolicy()
		{
			// Each item is "Action,Directory,Target,Pattern,Days,Count". Delete runs the age pass
			// before the count pass, so the count pass lists only files that survived aging;
			// Archive does the same with moves. Items that do not split into six fields come back
			// empty and are skipped.
			ArrayList theActionItems = Process_Action_Items();
			foreach(string ai in theActionItems)
			{
				ArrayList theActionList = Decode_Action_Item(ai);
				if(theActionList.Count > 0)
				{
					string theAction = theActionList[0].ToString();
					switch(theAction)
					{
					case "Delete":
						Enforce_File_Retention_Days(theActionList);
						Enforce_File_Retention_Count(theActionList);
						break;
					case "Archive":
						Enforce_File_Archival_Days(theActionList);
						Enforce_File_Archival_Count(theActionList);
						break;
					}
				}
			}
		}


		/*
		 * ============================
		 * = Process Action Items    =
		 * = = Log File Policy       =
		 * ============================
		 */
		private ArrayList Process_Action_Items()
		{
			//  Create ActionItem Storrage Array and Read the "Logging" Section
			//  Create an ArrayList to Store Keys
			//  Get List of Keys
			ArrayList ActionItems = new ArrayList();
			ArrayList Keys = null;

			// Rules live in the "Logging" section under keys such as "Delete.01" and "Archive.01";
			// all Delete items are queued before any Archive item.
			Keys = Globals.ConfigFile.GetKeys(
				C_Section_Logging,
				@"Delete\..*"
				);
			foreach(string Key in Keys)
			{
				int idx					= Key.IndexOf(".");
				// The action is the key text before the first dot, e.g. "Delete.01" gives
				// "Delete".
				string Action			= Key.Substring(0,idx);
				string ActionDefinition	= Globals.ConfigFile.GetParameter(C_Section_Logging,Key);
				// The value is appended after a comma, so "Delete.01=c:\Data\Logs,,.*,7,100"
				// becomes six fields. A comma inside a path or pattern adds a field and the item
				// is rejected.
				ActionItems.Add(string.Format("{0},{1}",Action,ActionDefinition));
			}

			Keys = Globals.ConfigFile.GetKeys(
				C_Section_Logging,
				@"Archive\..*"
				);
			foreach(string Key in Keys)
			{
				int idx					= Key.IndexOf(".");
				string Action			= Key.Substring(0,idx);
				string ActionDefinition	= Globals.ConfigFile.GetParameter(C_Section_Logging,Key);
				ActionItems.Add(string.Format("{0},{1}",Action,ActionDefinition));
			}
			return(ActionItems);
		}


		/*
		 * ======================== 
		 * = Decode Action Item    =
		 * = = Log File Policy     =
		 * ========================
		 */
		private ArrayList Decode_Action_Item(string theActionItem)
		{
			ArrayList theActionList = new ArrayList();
			string Action	= "";
			string Directory	= "";
			string Target	= "";
			string Pattern	= "";
			string Days		= "";
			string Count	= "";
			string theMsg	= "";

			// Break Action Item at the Comas
			// Retrieve each of the Fields
			// The Example Configuration 
			//	Delete.01=c:\Data\Logs,,.*,7,100
			//  has Action = "Delete"
			//      Directory = "c:\Data\Logs"
			//      Target = "" (Not Used, Except for Archive)
			//      Pattern = ".*",
			//      Days = 7
			//      Count = 100
			// The Example Configuration
			//  Archive.01=c:\Data\Journals,c:\Data\Logs\Archive,.*,7,1000
			//  has Action = "Archive"
			//      Directory = "c:\Data\Journals"
			//      Target = "c:\Data\Logs\Archive"
			//      Pattern = ".*"
			//      Days = 7
			//      Count = 1000
			string[] Items = theActionItem.Split(',');
			// Exactly six fields are accepted; any other count journals the item and returns an
			// empty list.
			switch(Items.Length)
			{
			case 6:
				Action		= Items[0];
				Directory	= Items[1];
				Target		= Items[2];
				Pattern		= Items[3];
				Days		= Items[4];
				Count		= Items[5];
				theActionList.Add(Action);
				theActionList.Add(Directory);
				theActionList.Add(Target);
				theActionList.Add(Pattern);
				theActionList.Add(Days);
				theActionList.Add(Count);
				break;
			default:
				//  Error
				theMsg = string.Format("Invalid Action: {0}\r\n",theActionItem);
				Globals.Journal.WriteTS(theMsg,9999,"");
				break;
			}
			return(theActionList);
		}


		/*
		 * ==============================
		 * = Enforce Retention Days    =
		 * = = Log File Policy         =
		 * = = "Delete" Action         =
		 * ==============================
		 */
		private void Enforce_File_Retention_Days(ArrayList theActionList)
		{
			//  Get Actionlist Items
			string theAction	= theActionList[0].ToString();
			string theDirectory	= theActionList[1].ToString();
			string theTarget	= theActionList[2].ToString();
			string thePattern	= theActionList[3].ToString();
			string theDays		= theActionList[4].ToString();
			string theCount		= theActionList[5].ToString();

			// -1 is passed as the default, so an unreadable Days disables this pass. Count is read
			// here but used only by the count passes.
			Int32 iDays = Conv.StringToInt32(theDays,-1);
			Int32 iCount = Conv.StringToInt32(theCount,-1);

			//  Create Full Directory (If Necessary, Add Default Data Directory)
			string theFullDirectory = "";
			// Matches a drive prefix such as "c:\" anywhere in the text. Without one, the path is
			// taken under Globals.Directory after trimming backslashes, e.g. "\Logs\" becomes
			// Globals.Directory + "\Logs".
			string pattern = @"\w:\\";

			if(System.Text.RegularExpressions.Regex.IsMatch(theDirectory,pattern))
			{ theFullDirectory = theDirectory; }
			else
			{ theFullDirectory = Globals.Directory + @"\" + theDirectory.Trim(new char[]{'\\'}); }

			//  Skip if Days is Negative
			if(iDays >= 0)
			{
				if(System.IO.Directory.Exists(theFullDirectory))
				{
					// Whole days only. For example, 7 removes matching files last written more
					// than 7 days ago, and 0 removes every matching file older than the current
					// moment.
					TimeSpan Days = new TimeSpan(iDays,0,0,0);
					Clean_Folder(theFullDirectory,Days,thePattern);
				}
				else
				{
					string theMsg = string.Format("Directory Does Not Exist: {0}\r\n",theFullDirectory);
					Globals.Journal.WriteTS(theMsg,9999,"");
				}
			}
		}


		/*
		 * ==============================
		 * = Enforce Archival Days     =
		 * = = Log File Policy         =
		 * = = "Archive" Action        =
		 * ==============================
		 */
		private void Enforce_File_Archival_Days(ArrayList theActionList)
		{
			//  Get Actionlist Items
			string theAction	= theActionList[0].ToString();
			string theDirectory	= theActionList[1].ToString();
			string theTarget	= theActionList[2].ToString();
			string thePattern	= theActionList[3].ToString();
			string theDays		= theActionList[4].ToString();
			string theCount		= theActionList[5].ToString();

			Int32 iDays = Conv.StringToInt32(theDays,-1);
			Int32 iCount = Conv.StringToInt32(theCount,-1);


			string theFullDirectory = "";
			string theFullTarget	= "";
			// The target is resolved by the same drive-prefix rule as the source.
			string pattern = @"\w:\\";

			//  Create Full Directory (If Necessary, Add Default Data Directory)
			if(System.Text.RegularExpressions.Regex.IsMatch(theDirectory,pattern))
			{ theFullDirectory = theDirectory; }
			else
			{ theFullDirectory = Globals.Directory + @"\" + theDirectory.Trim(new char[]{'\\'}); }

			//  Create Full Directory (If Necessary, Add Default Data Directory)
			if(System.Text.RegularExpressions.Regex.IsMatch(theTarget,pattern))
			{ theFullTarget = theTarget; }
			else
			{ theFullTarget = Globals.Directory + @"\" + theTarget.Trim(new char[]{'\\'}); }

			//  Skip if Days is Negative
			if(iDays >= 0)
			{
				if(System.IO.Directory.Exists(theFullDirectory))
				{
					TimeSpan Days = new TimeSpan(iDays,0,0,0);
					// Archive_Folder creates the target directory only when a file is due to move.
					Archive_Folder(theFullDirectory,theFullTarget,Days,thePattern);
				}
				else
				{
					string theMsg = string.Format("Directory Does Not Exist: {0}\r\n",theFullDirectory);
					Globals.Journal.WriteTS(theMsg,9999,"");
				}
			}
		}


		/*
		 * =============================
		 * = Enforce Retention Count   =
		 * = = Log File Policy         =
		 * = = "Delete" Action         =
		 * =============================
		 */
		private void Enforce_File_Retention_Count(ArrayList theActionList)
		{
			//  Get Actionlist Items
			string theAction	= theActionList[0].ToString();
			string theDirectory	= theActionList[1].ToString();
			string theTarget	= theActionList[2].ToString();
			string thePattern	= theActionList[3].ToString();
			string theDays		= theActionList[4].ToString();
			string theCount		= theActionList[5].ToString();

			Int32 iDays = Conv.StringToInt32(theDays,-1);
			Int32 iCount = Conv.StringToInt32(theCount,-1);

			//  Create Full Directory (If Necessary, Add Default Data Directory)
			string theFullDirectory = "";
			string pattern = @"\w:\\";

			if(System.Text.RegularExpressions.Regex.IsMatch(theDirectory,pattern))
				{ theFullDirectory = theDirectory; }
			else
				{ theFullDirectory = Globals.Directory + @"\" + theDirectory.Trim(new char[]{'\\'}); }

			//  Skip if Count is Negative
			if(iCount >= 0)
			{
				if(System.IO.Directory.Exists(theFullDirectory))
				{
					string[] theFileList = System.IO.Directory.GetFiles(theFullDirectory);
					ArrayList theFileMatches = new ArrayList();

					foreach(string fn in theFileList)
					{
						// The pattern is a regular expression tested against the full path, not
						// just the file name. It is case-sensitive here, while the age pass
						// ignores case, and an empty pattern matches every file.
						if(System.Text.RegularExpressions.Regex.IsMatch(fn,thePattern))
						{
							theFileMatches.Add(fn);
						}
					}

					// Sorted newest first, so entries from index iCount onward are the oldest. For
					// example, 105 matches with Count 100 delete indices 100 to 104, the five
					// oldest, and Count 0 deletes every match.
					Sort_File_List(ref theFileMatches);

					//  Delete Files Past Retention Count
					int Num_Files = theFileMatches.Count;
					if(Num_Files > iCount)
					{
						for(int i = iCount; i < Num_Files; i ++)
						{
							string theFile = theFileMatches[i].ToString();
							// Skips a file removed since the directory was listed.
							if(System.IO.File.Exists(theFile))
							{
								System.IO.File.Delete(theFile);
								string theMsg = string.Format("File Deleted: {0}\r\n",theFile);
								Globals.Journal.WriteTS(theMsg,9999,"");
							}
						}
					}
				}
				else
				{
					string theMsg = string.Format("Directory Does Not Exist: {0}\r\n",theFullDirectory);
					Globals.Journal.WriteTS(theMsg,9999,"");
				}
			}
		}


		/*
		 * ===============================
		 * = Enforce Archival Count      =
		 * = = Log File Policy           =
		 * = = "Archive" Action          =
		 * ===============================
		 */
		private void Enforce_File_Archival_Count(ArrayList theActionList)
		{
			//  Get Actionlist Items
			string theAction	= theActionList[0].ToString();
			string theDirectory	= theActionList[1].ToString();
			string theTarget	= theActionList[2].ToString();
			string thePattern	= theActionList[3].ToString();
			string theDays		= theActionList[4].ToString();
			string theCount		= theActionList[5].ToString();

			Int32 iDays = Conv.StringToInt32(theDays,-1);
			Int32 iCount = Conv.StringToInt32(theCount,-1);

			//  Create Full Directory (If Necessary, Add Default Data Directory)
			string theFullDirectory = "";
			string theFullTarget	= "";
			string pattern = @"\w:\\";

			//  Create Full Directory (If Necessary, Add Default Data Directory)
			if(System.Text.RegularExpressions.Regex.IsMatch(theDirectory,pattern))
			{ theFullDirectory = theDirectory; }
			else
			{ theFullDirectory = Globals.Directory + @"\" + theDirectory.Trim(new char[]{'\\'}); }

			//  Create Full Directory (If Necessary, Add Default Data Directory)
			if(System.Text.RegularExpressions.Regex.IsMatch(theTarget,pattern))
			{ theFullTarget = theTarget; }
			else
			{ theFullTarget = Globals.Directory + @"\" + theTarget.Trim(new char[]{'\\'}); }

			//  Skip if Count is Negative
			if(iCount >= 0)
			{
				if(System.IO.Directory.Exists(theFullDirectory))
				{
					string[] theFileList = System.IO.Directory.GetFiles(theFullDirectory);
					ArrayList theFileMatches = new ArrayList();

					foreach(string fn in theFileList)
					{
						// Regular expression on the full path, case-sensitive, as in the delete
						// count pass.
						if(System.Text.RegularExpressions.Regex.IsMatch(fn,thePattern))
						{
							theFileMatches.Add(fn);
						}
					}

					// Same ordering as the delete count pass: the files beyond the first iCount,
					// which are the oldest, are moved.
					Sort_File_List(ref theFileMatches);

					//  Move Files Past Archive Count
					int Num_Files = theFileMatches.Count;
					if(Num_Files > iCount)
					{
						//  Move Files Past Archive Count
						for(int i = iCount; i < Num_Files; i ++)
						{
							string theSourceFile = theFileMatches[i].ToString();
							string theFile = System.IO.Path.GetFileName(theSourceFile);
							// Copy with overwrite followed by Delete replaces a same-named file in
							// the target, which File.Move would refuse. If the copy throws, the
							// source is left in place.
							string theTargetFile = theFullTarget + @"\" + theFile;

							//  Create Directory if it Does not Exist
							if(!System.IO.Directory.Exists(theFullTarget))
							{
								System.IO.Directory.CreateDirectory(theFullTarget);
							}

							//  Copy the File
							System.IO.File.Copy(theSourceFile,theTargetFile,true);

							//  Delete the Original File
							System.IO.File.Delete(theSourceFile);

							//  Journal the Event
							string theMsg = string.Format("File Archived: {0}\r\n"
								+ "  From: {1}\r\n"
								+ "  To:   {2}\r\n",theFile,theFullDirectory,theFullTarget);
							Globals.Journal.WriteTS(theMsg,9999,"");
						}
					}
				}
				else
				{
					string theMsg = string.Format("Directory Does Not Exist: {0}\r\n",theFullDirectory);
					Globals.Journal.WriteTS(theMsg,9999,"");
				}
			}
		}


		/*
		 * ==============================
		 * = Clean Directory            =
		 * = = Log File Policy          =
		 * ==============================
		 */
		private void Clean_Folder(string theDirectory,
			TimeSpan theFileAge,
			string thePattern = ".*")
		{
			//  Set Default Pattern to Match Everything
			string pattern = thePattern == string.Empty ? ".*" : thePattern;

			// An empty pattern is widened to ".*". Matching is case-insensitive against the full
			// path, and age comes from the last write time, not the creation time.
			if(System.IO.Directory.Exists(theDirectory))
			{
				string[] theFileNames = System.IO.Directory.GetFiles(theDirectory);

				//  Get Fileinfo Object for Log Files
				foreach(string theFileName in theFileNames)
				{
					//  Flag File for Delete if the
					//     1) File is Over the Design Age
					//     	--AND--
					//     2) File Mathces Supplied Pattern
					System.Text.RegularExpressions.Match filenameMatch
						= System.Text.RegularExpressions.Regex.Match(
							theFileName,
							pattern,
							System.Text.RegularExpressions.RegexOptions.IgnoreCase
							);
					if(filenameMatch.Success)
					{
						//  Get the File Creation Time
						System.DateTime theCreationTime = System.IO.File.GetLastWriteTime(theFileName);

						//  Get the Current Time
						System.DateTime theCurrentTime = System.DateTime.Now;

						//  Calculate File Age
						TimeSpan theCalculatedAge = theCurrentTime - theCreationTime;

						//  Compare File Age to Design Age
						//  Delete Files Due for Deletion
						if(theCalculatedAge > theFileAge)
						{
							// Only files strictly older than theFileAge are deleted. A file that
							// cannot be deleted throws and ends the pass.
							System.IO.File.Delete(theFileName);
							string theMsg = string.Format("File Deleted:\r\n {0}\r\n",theFileName);
							Globals.Journal.WriteTS(theMsg,9999,"");
						}
					}
				}
			}
		}


		/*
		 * ==============================
		 * = Archive Directory          =
		 * = = Log File Policy          =
		 * ==============================
		 */
		private void Archive_Folder(string theSourceDirectory,
			string theTargetDirectory,
			TimeSpan theFileAge,
			string thePattern = ".*")
		{
			//  Set Default Pattern to Match Everything
			string pattern = thePattern == string.Empty ? ".*" : thePattern;

			// Same matching and age rule as Clean_Folder. Due files are copied into
			// theTargetDirectory with overwrite, then the original is deleted.
			if(System.IO.Directory.Exists(theSourceDirectory))
			{
				string[] theFileNames = System.IO.Directory.GetFiles(theSourceDirectory);

				//  Get Fileinfo Object for Log Files
				foreach(string theFileName in theFileNames)
				{
					//  Flag File for Archival if the
					//     1) File is Over the Design Age
					//     	--AND--
					//     2) File Mathces Supplied Pattern
					System.Text.RegularExpressions.Match filenameMatch
						= System.Text.RegularExpressions.Regex.Match(
							theFileName,
							pattern,
							System.Text.RegularExpressions.RegexOptions.IgnoreCase
							);
					if(filenameMatch.Success)
					{
						//  Get the File Creation Time
						System.DateTime theCreationTime = System.IO.File.GetLastWriteTime(theFileName);

						//  Get the Current Time
						System.DateTime theCurrentTime = System.DateTime.Now;

						//  Calculate File Age
						TimeSpan theCalculatedAge = theCurrentTime - theCreationTime;

						//  Compare File Age to Design Age
						//  Archive Files Due for Archival
						if(theCalculatedAge > theFileAge)
						{
							//  Extract File from File Name
							string theFile = System.IO.Path.GetFileName(theFileName);

							//  Create the Target File Name
							string theTargetFileName = theTargetDirectory + @"\" + theFile;

							//  Create Directory if it Does not Exist
							if(!System.IO.Directory.Exists(theTargetDirectory))
								{ System.IO.Directory.CreateDirectory(theTargetDirectory); }

							//  Copy the File
							System.IO.File.Copy(theFileName,theTargetFileName,true);

							//  Delete the Original File
							System.IO.File.Delete(theFileName);

							//  Journal the Event
							string theMsg = string.Format("File Archive: {0}\r\n"
								+ "  From: {1}\r\n"
								+ "  To:   {2}\r\n",theFile,theSourceDirectory,theTargetDirectory);
							Globals.Journal .WriteTS(theMsg,9999,"");
						}
					}
				}
			}
		}


		/*
		 * ==============================
		 * = Sort File List             =
		 * = = Log File Policy          =
		 * ========================
		 */
		static private void Sort_File_List(ref ArrayList theFileList)
		{
			// Bubble sort by last write time, newest first, repeating passes until one makes no
			// swap. Equal times are never swapped, so ties keep their listing order. A list of 0
			// or 1 entries finishes after one empty pass. Write times are read again for every
			// comparison.
			bool SortIsDone = false;
			while(SortIsDone == false)
			{
				SortIsDone = true;
				for(int i = 0; i < theFileList.Count - 1; i ++)
				{
					System.DateTime d1 = System.IO.File.GetLastWriteTime(theFileList[i].ToString());
					System.DateTime d2 = System.IO.File.GetLastWriteTime(theFileList[i+1].ToString());
					if(d1 < d2)
					{
						string hold = theFileList[i].ToString();
						theFileList[i] = theFileList[i+1];
						theFileList[i+1] = hold;
						SortIsDone = false;
					}
				}
			}
		}


		/*
		 * =========================
		 * = Reset MainFrame       =
		 * = = Reset Controls      =
		 * =========================
		 */
		protected void ResetControls_StdApp()
		{
			//  Clear Existing Entries
			Controls.Clear();

			//  Release the Controls and Handlers That InitializeComponent() Makes Anew
			B_SIZE.Dispose();
			// Handlers are removed before InitializeComponent adds them again; otherwise each
			// reset would add another subscription and FormClosing would save more than once.
			// components.Dispose also disposes the two tooltips created on it.
			TW_SIZE.Dispose();
			components.Dispose();
			FormClosing -= STD_APP_FormClosing;
			Load -= STD_APP_Form_Load;

			//  Call Method from BASIC_APP
			base.ResetControls();

			//  Reload the Form Controls
			InitializeComponent();
		}


		/*
		 * ==========================
		 * = Determine if           =
		 * = = Application is       =
		 * = = Expired              =
		 * ==========================
		 */
		public bool ApplicationIsExpired()
		{
			//  Get the File Write Date
			string theFileName = Application.ExecutablePath;
			System.DateTime theFileWriteTime = new FileInfo(theFileName).LastWriteTime;

			//  Calculate Age of File
			System.DateTime theCurrentDateTime = System.DateTime.Now;
			TimeSpan theFileAge = theCurrentDateTime - theFileWriteTime;

			// Age is counted in whole days since the executable was last written. A negative
			// period never expires; otherwise the application expires once age reaches the period,
			// e.g. period 30 expires at age 30 but not at 29.
			int theFileAgeInDays = theFileAge.Days;
			if(m_ExpirationPeriod < 0)
				{ return(false); }
			else if(m_ExpirationPeriod > theFileAgeInDays)
				{ return(false); }
			return(true);
		}


		/*
		 * ==========================
		 * = Calculate              =
		 * = = Warning Period       =
		 * ==========================
		 * = Calculate How Many Days
		 * = Until ExpirationPeriod
		 */
		public int CalculateWarningPeriod()
		{
			//  Get the File Write Date
			string theFileName = Application.ExecutablePath;
			System.DateTime theFileWriteTime = new FileInfo(theFileName).LastWriteTime;

			//  Calculate Age of File
			System.DateTime theCurrentDateTime = System.DateTime.Now;
			TimeSpan theFileAge = theCurrentDateTime - theFileWriteTime;

			int theFileAgeInDays = theFileAge.Days;
			// For example, period 30 and age 25 give 5, and the result is 0 or negative once
			// expired. A negative period returns int.MaxValue, so the warning never triggers.
			int RemainingPeriodInDays = m_ExpirationPeriod - theFileAgeInDays;
			if(m_ExpirationPeriod < 0)
				{ return(int.MaxValue); }
			else
				{ return(RemainingPeriodInDays); }
		}


		/*
		 * ==========================
		 * = Display                =
		 * = = Expiration           =
		 * = = & Warning Messages   =
		 * ==========================
		 * = First Warn the User and
		 * = Then Exit the Application
		 */
		void Display_Notices()
		{
			// Expiry is checked first. Application.Exit returns to this method, so the warning
			// check still runs after an expiry message.
			Display_Message_Expiration();
			Display_Message_ExpirationWarning();
		}


		public void Display_Message_Expiration()
		{
			if(ApplicationIsExpired() == true)
			{
				string theMsg = "APPLICATION HAS EXPIRED\r\nDownload A More Recent Version\r\nfrom the Developer's WEB Site NOW!";
				MessageBox.Show(theMsg);
				Application.Exit(new System.ComponentModel.CancelEventArgs());
			}
		}


		public void Display_Message_ExpirationWarning()
		{
			int theRemainingDays = CalculateWarningPeriod();
			// For example, warning 7 with 6 days remaining shows the message; 7 days remaining
			// does not.
			if(theRemainingDays < m_WarningPeriod)
			{
				string theMsg = string.Format("APPLICATION WILL EXPIRE IN {0} DAYS\r\nDownload A More Recent Version\r\nfrom the Developer's WEB Site SOON!",theRemainingDays);
				MessageBox.Show(theMsg);
			}
		}


		/*
		 * =========================
		 * = Configuration         =
		 * = = Load StdApp Form    =
		 * =========================
		 */
		private void STD_APP_Form_Load(object sender, EventArgs e)
		{
            //  LicenseContext is an interface object required by Visual Studio Forms Designer
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)            { return; }

            //  Load Form and Data Configurations
            ConfigLoad_Form();

			//  Display Expiration and Warning Messages
			Display_Notices();

			//  Show Mouse-Over Function
			ActivateContextHelp(this,"");

			InstallMenus();
		}


		/*
		 * =========================
		 * = Install Menus         =
		 * 
		 * Install All Additional Main Menus
		 * =========================
		 */
		void InstallMenus()
		{
			//  Install Separator
			Install_Menu_Separator();

			//  Load Critical Files
			Install_Menu_Load_Critical_Files();

			//  View Logs
			Install_Menu_View_Log();
		}


		/*
		 * =========================
		 * = Create Separator      =
		 * = = MenuBar             =
		 * = = Tool                =
		 * =========================
		 * 
		 * Install a Separator on Tools Menu Drop Down
		 */
		void Install_Menu_Separator()
		{
			ToolStripSeparator Menu_Separator = new ToolStripSeparator();
			MI_MainMenu_Tools.DropDownItems.Add(Menu_Separator);
		}


		/*
		 * =========================
		 * = Create Load Critical  =
		 * = = Files Menu          =
		 * = = MenuBar             =
		 * = = Tool                =
		 * =========================
		 * 
		 * Install Load Critical Files on Tools Menu Drop Down
		 */
		void Install_Menu_Load_Critical_Files()
		{
			ToolStripMenuItem Load_Critical_Files = new ToolStripMenuItem();
			Load_Critical_Files.Text = "Load Critical Files";
			Load_Critical_Files.ToolTipText = "Load Critical Files Saved After Updating Software" + "\r\n"
				+ "Critical Files Are Automatically Saved On Application Exit";
			Load_Critical_Files.Click += new System.EventHandler(Load_Critical_Files_Click);
			MI_MainMenu_Tools.DropDownItems.Add(Load_Critical_Files);
		}


		/*
		 * =========================
		 * = Create View Log Menu  =
		 * = = MenuBar             =
		 * = = Tool                =
		 * =========================
		 */
		bool Install_Menu_View_Log()
		{
			// Always true.
			bool out_value = true;

			ToolStripMenuItem View_Logs = new ToolStripMenuItem();
			View_Logs.Text = "View Logs";
			View_Logs.ToolTipText = "View Logs";
			View_Logs.Click += new System.EventHandler(this.View_Logs);
			MI_MainMenu_Tools.DropDownItems.Add(View_Logs);

			return out_value;
		}


		/*
		 * =========================
		 * = Select Log File       =
		 * = = And                 =
		 * = = Edit Log File       =
		 * =========================
		 * 
		 * Can be called by Forms w/o Further Parameters
		 */
		public int Select_And_Edit_Log_File(string theDirectory,string theEditor = "")
		{
			// Returns 0 when the chosen editor started, 1 when it failed and Notepad was used
			// instead, and 2 when no existing file was chosen.
			int theStatus = 0;
			string theFullEditor;
			// The ".exe" test is case-insensitive and unanchored, so any value containing it is
			// taken as the editor path unchanged.
			string pattern = @"\.exe";

			//  If no Path is Given to Editor, Look in Configuration
			if(string.Empty == theEditor)
			{
				theFullEditor = Globals.ConfigFile.GetParameter("Options",C_Editor);
			}
			else
			{
				theFullEditor = theEditor;
			}

			//  Find EXE in User Supplied Name
			if(System.Text.RegularExpressions.Regex.IsMatch(theFullEditor,pattern,System.Text.RegularExpressions.RegexOptions.IgnoreCase))
			{
			}
			else
			{
				//  Guess Editor if No EXE Name is there
				theFullEditor = theFullEditor.ToUpper();
				// Names are compared upper-cased. Unknown names fall to Notepad, and NotePad++ is
				// matched by "NOTEPAD+" only, so "NOTEPAD++" also gets Notepad.
				switch(theFullEditor)
				{
				default:
				case "NOTEPAD":
					theFullEditor = "notepad.exe";
					break;
				case "WORDPAD":
					theFullEditor = c_Editor_Wordpad;
					break;
				case "SUBLIME":
					theFullEditor = c_Editor_Sublime;
					break;
				case "NOTEPAD+":
					theFullEditor = c_Editor_NotePadPlus;
					break;
				case "TEXTPAD":
					theFullEditor = c_Editor_TextPad;
					break;
				case "PFE":
					theFullEditor = c_Editor_PFE;
					break;
				}
			}

			Globals.ConfigFile.Buffer_Dirty();
			//  If Cancelled, Display Message
			//  If OK Selected,Open in Editor
			System.Windows.Forms.OpenFileDialog theDialog = new OpenFileDialog();
			theDialog.AddExtension = false;
			theDialog.CheckFileExists = true;
			theDialog.CheckPathExists = true;
			theDialog.Filter = "Log Files|*.*";
			theDialog.InitialDirectory = theDirectory;
			theDialog.RestoreDirectory = true;
			theDialog.Title = "Select Log File to View";
			theDialog.ValidateNames = true;
			DialogResult theResult = theDialog.ShowDialog();
			string theFileName;
			switch (theResult)
			{
			case DialogResult.OK:
				theFileName = theDialog.FileName;
				break;
			case DialogResult.Cancel:
			default:
				theFileName = "";
				break;
			}

			//  Start Editor with the File
			if(System.IO.File.Exists(theFileName))
			{
				// Quotes keep a path with spaces as one argument. Cancel leaves the name empty,
				// which fails the existence check above and yields status 2.
				theFileName = "\"" + theFileName + "\"";
				try
				{
					System.Diagnostics.Process.Start(theFullEditor,theFileName);
					theStatus = 0;
				}
				catch
				{
					//  Assume Notepad is the Editor
					System.Diagnostics.Process.Start(c_Editor_Notepad,theFileName);
					theStatus = 1;
				}
			}
			else
			{
				theStatus = 2;
			}
			return theStatus;
		}


		/*
		 * =============================
		 * = View Log File Button      =
		 * = = JRNL_LIB                =
		 * =============================
		 */
		private void View_Logs(object sender,System.EventArgs e)
		{
			string theFunction = "View Logs";
			string theMsg = "";
			string theWarning = "";
			DisplayFunction(theFunction,null);

			string theDirectory = System.IO.Path.Combine(Globals.Directory,"Logs");	//  The Editor Gets the Dialog's Path As It Is

			// An empty editor makes Select_And_Edit_Log_File read "Editor" from the "Options"
			// section.
			int theStatus = Select_And_Edit_Log_File(theDirectory,"");
			switch(theStatus)
			{
			case 0:
				theMsg = "";
				theWarning = "";
				break;
			case 1:
				theMsg = "Using Default Editor";
				break;
			case 2:
				theMsg = "View Log Cancelled";
				break;
			default:
				break;
			}
			// Status 0 clears the status line; the other codes show a message with an empty
			// warning.
			DisplayStatusError(theMsg,theWarning);
		}


		/*
		 * ==========================================
		 * = Load Critical Files                    =
		 * = = Event Handler                        =
		 * ==========================================
		 * = Load Critical Configuration Data Files
		 */
		private void Load_Critical_Files_Click(object sender,System.EventArgs e)
		{
			// ConfigLoad_CriticalFiles overwrites the live files and ends with SystemRestart.
			ConfigLoad_CriticalFiles();
		}


		/*
		 * =========================
		 * = Create Save           =
		 * = = Crit. Files Menu    =
		 * = = MenuBar             =
		 * = = Tool                =
		 * =========================
		 */
		void Install_Menu_Save_Critical_Files()
		{
			ToolStripMenuItem Save_Critical_Files = new ToolStripMenuItem();
			Save_Critical_Files.Text = "Save Critical Files";
			Save_Critical_Files.ToolTipText = "Save Critical Files in Preparation for Software Update";
			Save_Critical_Files.Click += new System.EventHandler(Save_Critical_Files_Click);
			MI_MainMenu_Tools.DropDownItems.Add(Save_Critical_Files);
		}


		/*
		 * ==========================================
		 * = Save Critical Files                    =
		 * = = Event Handler                        =
		 * ==========================================
		 * = Save Critical Configuration Data Files
		 */
		private void Save_Critical_Files_Click(object sender,System.EventArgs e)
		{
			// The same save also runs in STD_APP_FormClosing, without user input.
			ConfigSave_CriticalFiles();
		}


		/*
		 * ==========================================
		 * = STD_APP_FormClosing()                  =
		 * = = Event Handler                        =
		 * ==========================================
		 * = Save Configuration Data BEFORE
		 * = the STD_APP Form Closes.
		 */
		private void STD_APP_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Display settings are saved through ConfigSave first; the critical-file copy then
			// takes the current files from Globals.Directory.
			ConfigSave();	//  Save "TopLevel" in PersistantData
			//  Set DateTime Stamp on Configuration File
			Globals.ConfigFile.SetUpdateDateTime();

			//  Save Critical Files - No Input from Users
			ConfigSave_CriticalFiles();

		}


		/*
		 * ===================================
		 * = Update Maximumn Thumbwheel      =
		 * = THUMBWHEEL                      =
		 * = Event Subroutine                =
		 * ===================================
		 */
		private void ConfigUpdate_Display_FormSize_MaximumIndex()
		{
			// Stores TW_SIZE.Value, not Maximum, under "Sizes"; in count mode Maximum is Value + 1
			// at this point.
			Globals.ConfigFile.SetParameter(
				"Display",
				C_Sizes,
				TW_SIZE.Value.ToString(),
				"Maximum Number of Form Sizes",
				41);
		}


		/*
		 * ===================================
		 * = Update Current Thumbwheel       =
		 * = THUMBWHEEL                      =
		 * = Event Subroutine                =
		 * ===================================
		 */
		private void ConfigUpdate_Display_FormSize_CurrentIndex()
		{
			// Writes the index that ConfigLoad_Section_Display_FormSizeThumbWheel reads back as
			// the current size.
			Globals.ConfigFile.SetParameter(
				"Display",
				C_CurrentSize,
				TW_SIZE.Value.ToString(),
				"Current ThumbWheel Size Index",
				41);
		}


		/*
		 * =========================
		 * = Data Configurations   =
		 * = = Load                =
		 * =========================
		 */
		public virtual bool ConfigLoad()
		{
			// &= does not short-circuit, so every step runs even after one returns false. The same
			// holds in the other ConfigLoad and ConfigSave chains.
			bool out_value			= true;
			out_value              &= ConfigLoad_Data();
			out_value              &= ConfigLoad_Form();
			return out_value;
		}


		/*
		 * ==========================
		 * = Configuration          =
		 * = = Load     MainFrame   =
		 * = = Data     Variables   =
		 *
		 * Called from ConfigLoad() during FormOpen sequence
		 * ==========================
		 */
		public virtual bool ConfigLoad_Data()
		{
			bool out_value			= true;
			// Adds the CriticalFiles defaults before the sections are read. Logging must be loaded
			// before StdAppInitialize checks the retention flag.
			out_value              &= ConfigLoad_Add_CriticalFiles_Section();
			out_value              &= ConfigLoad_Section_Logging();
			out_value              &= ConfigLoad_Section_Debugging();
			return out_value;
		}


		/*
		 * ==========================
		 * = Configuration          =
		 * = = Add                  =
		 * = = CriticalFiles        =
		 * = = Section              =
		 * ==========================
		 * = Set the Defaults for
		 * = Critical Files.
		 * 
		 * Called from ConfigLoad_Data()
		 */
		public virtual bool ConfigLoad_Add_CriticalFiles_Section()
		{
			bool out_value			= true;
			// Defaults are written only when the section has no key matching [^;\s]+, so existing
			// entries are never replaced. The defaults copy *.ini and *.csv into a "CriticalFiles"
			// directory.
			ArrayList theCriticalSection = Globals.ConfigFile.GetKeys(C_Section_CriticalFiles,@"[^;\s]+");
			if(theCriticalSection.Count <= 0)
			{
				Globals.ConfigFile.SetParameter(
					C_Section_CriticalFiles,
					C_Directory,
					C_Section_CriticalFiles,
					"Directory = CriticalFiles",
					41);
				Globals.ConfigFile.SetParameter(
					C_Section_CriticalFiles,
					"File.01",
					"*.ini",
					"File *.ini",
					41);
				Globals.ConfigFile.SetParameter(
					C_Section_CriticalFiles,
					"File.02",
					"*.csv",
					"File *.csv",
					41);
			}
			return out_value;
		}


		/*
		 * =========================
		 * = Form Configurations   =
		 * = = Load                =
		 * =========================
		 */
		public virtual bool ConfigLoad_Form()
		{
			bool out_value			= true;
			out_value              &= ConfigLoad_Section_Display();
			return out_value;
		}


		/*
		 * ==========================
		 * = Configuration          =
		 * = = Load                 =
		 * = = Display              =
		 * = = Section              =
		 * ==========================
		 */
		public virtual bool ConfigLoad_Section_Display()
		{
			bool out_value = true;
			// The thumbwheel must load first, because the location and size steps build their keys
			// from TW_SIZE.Value.
			out_value &= ConfigLoad_Section_Display_FormSizeThumbWheel();
			out_value &= ConfigLoad_Section_Display_FormLocation();
			out_value &= ConfigLoad_Section_Display_FormSize();
			out_value &= ConfigLoad_Section_Display_FormColor();
			return(out_value);
		}


		/*
		 * ====================================
		 * = Configuration                    =
		 * = = Load                           =
		 * = = Display Section                =
		 * = = FORM SIZE THUMBWHEEL           =
		 * ====================================
		 * = Must Set m_ConfigIsLoading = true
		 * = Prior to Running This Routine.
		 * = This Prevents the "Max" Thumwheel
		 * = from Firing the Event Handler,
		 * = TW_SIZE_ValueChanged()
		 * = The Form Size Parms Can Change
		 * = when Loading Config Files,
		 * = Setting the Max Throws an Event,
		 * = which Causes Recursive Call
		 */
		public bool ConfigLoad_Section_Display_FormSizeThumbWheel()
		{
			bool out_value = true;

			m_ConfigIsLoading = true;

			//  TW_Size - Value Range
			TW_SIZE.Minimum = 0;

			//  TW_Size - Maximum
			TW_SIZE.Maximum = Conv.StringToInt32(Globals.ConfigFile.GetParameter(
				"Display",
				C_Sizes),
				C_Default_Sizes);

			//  TW_Size - Current Position
			int tmpTW_SIZE = Conv.StringToInt32(Globals.ConfigFile.GetParameter(
				"Display",
				C_CurrentSize),
				C_Default_Sizes);

			// Maximum is already set, since NumericUpDown throws for a Value above it. Only the
			// upper end is clamped: CurrentSize 9 with Sizes 6 selects 6, and a missing
			// CurrentSize also selects 6.
			TW_SIZE.Value = tmpTW_SIZE <= TW_SIZE.Maximum ? tmpTW_SIZE : TW_SIZE.Maximum;

			m_ConfigIsLoading = false;

			return(out_value);
		}


		/*
		 * ==========================
		 * = Configuration          =
		 * = = Load                 =
		 * = = Display              =
		 * = = Section              =
		 * = = FormLocation         =
		 * ==========================
		 */
		public virtual bool ConfigLoad_Section_Display_FormLocation()
		{
			bool out_value = true;
			System.Drawing.Point tmpPoint = new System.Drawing.Point(C_Default_PositionX,C_Default_PositionY);

			//  Read Legacy Format First
			//  This is the Default Location
			//  FormLocation - PreLoad Parameters
			string theParmFormLocation = "";

			//  FormLocation - Single BitMask
			string tmpBitMask = TW_SIZE.Value.ToString();
			// For example, index 2 looks up "Form.Location.2" first.
			string tmpFormLocation = C_FormLocation + "." + tmpBitMask;

			//  FormLocation - FormLocation = LocationX,LocationY
			if(theParmFormLocation.Length <= 0)
			{//  Read in BitMask Form Location
				theParmFormLocation = Globals.ConfigFile.GetParameter("Display",tmpFormLocation);
			}
			// An empty per-size value, as written by Ctrl+click on B_SIZE, falls back to the
			// shared "Form.Location".
			if(theParmFormLocation.Length <= 0)
			{//  Read in Primary Form Location
				theParmFormLocation = Globals.ConfigFile.GetParameter("Display",C_FormLocation);
			}

			//  FormLocation - Load Parameters
			if(theParmFormLocation.Length > 0)
			{
				// The value must be "x,y"; fewer than two fields throws IndexOutOfRangeException.
				string[] tmpFormLocation_Array = theParmFormLocation.Split(',');

				string tmpX = tmpFormLocation_Array[0];
				string tmpY = tmpFormLocation_Array[1];

				//  FormLocation - Convert Parameters
				tmpPoint.X = Conv.StringToInt32(tmpX,C_Default_PositionX);
				tmpPoint.Y = Conv.StringToInt32(tmpY,C_Default_PositionY);
			}
			else
			{
				//  FormLocation - Older Format Parameters Not Found
				//  FormLocation - Convert Parameters
				tmpPoint.X = Conv.StringToInt32(Globals.ConfigFile.GetParameter("Display",C_FormLocationX),C_Default_PositionX);
				tmpPoint.Y = Conv.StringToInt32(Globals.ConfigFile.GetParameter("Display",C_FormLocationY),C_Default_PositionY);
			}

			//  Make Point is Valid (Visible)
			tmpPoint = ForceFormOnScreen(tmpPoint);

			//  FormLocation - Load Values
			Location = tmpPoint;

			return(out_value);
		}


		/*
		 * ==========================
		 * = Configuration          =
		 * = = Load                 =
		 * = = Display              =
		 * = = Section              =
		 * = = FormSize             =
		 * ==========================
		 */
		public virtual bool ConfigLoad_Section_Display_FormSize()
		{
			bool out_value = true;
			System.Drawing.Size tmpSize = new System.Drawing.Size(0,0);
			int tmpScrollX = 0;
			int tmpScrollY = 0;

			tmpSize.Width = Width;

			//  FormSize - BitMask
			string tmpBitMask		= TW_SIZE.Value.ToString();
			// Index 2 reads "ScrollBars.2", "Form.Width.2", "Form.Height.2", "Form.Size.2" and
			// "ScrollOffset.2"; ConfigSave_Section_Display_FormSize writes the same names.
			string tmpScrollBars	= C_ScrollBars + "." + tmpBitMask;
			string tmpFormWidth		= C_FormWidth + "." + tmpBitMask;
			string tmpFormHeight	= C_FormHeight + "." + tmpBitMask;
			string tmpFormSize		= C_FormSize + "." + tmpBitMask;
			string tmpScrollOffset	= C_ScrollOffset + "." + tmpBitMask;

			//  FormSize - Load From Config File
			string tmpString		= Globals.ConfigFile.GetParameter("Display",tmpScrollBars);
			// Unrecognised or missing values count as NO.
			bool tmpScrollBarsYes	= Conv.StringToBoolean(tmpString,false,"YES,TRUE,1","NO,FALSE,0");

			AutoScroll = tmpScrollBarsYes;

			//  FormSize - Get Data
			string theParmFormSize = Globals.ConfigFile.GetParameter("Display",tmpFormSize);
			if(theParmFormSize != string.Empty)
			{
				// Expects "W,H" with at least two fields, e.g. "640,480"; an unreadable part falls
				// back to 400 or 200.
				string[] tmpFormSize_Array = theParmFormSize.Split(',');
				string tmpH = tmpFormSize_Array[0];
				string tmpV = tmpFormSize_Array[1];
				tmpSize.Width = Conv.StringToInt32(tmpH,C_Default_FormWidth);
				tmpSize.Height = Conv.StringToInt32(tmpV,C_Default_FormHeight);
			}
			else
			{
				tmpSize.Width = Conv.StringToInt32(Globals.ConfigFile.GetParameter("Display",tmpFormWidth),C_Default_FormWidth);
				tmpSize.Height = Conv.StringToInt32(Globals.ConfigFile.GetParameter("Display",tmpFormHeight),C_Default_FormHeight);
			}

			//  FormSize - Set Size
			Size = tmpSize;

			//  FormSize - Scroll Offets
			string theParmScrollOffset = Globals.ConfigFile.GetParameter("Display",tmpScrollOffset);
			// A missing offset means no scrolling.
			if(theParmScrollOffset == string.Empty)
			{
				tmpScrollX = 0;
				tmpScrollY = 0;
			}
			else
			{
				string[] tmpScrollOffset_Array = theParmScrollOffset.Split(',');
				string tmpH = tmpScrollOffset_Array[0];
				string tmpV = tmpScrollOffset_Array[1];
				tmpScrollX = Conv.StringToInt32(tmpH,0);
				tmpScrollY = Conv.StringToInt32(tmpV,0);
			}

			//  FormSize - Set Scroll Offset
			if(tmpScrollBarsYes == true)
			{
				// The display rectangle moves opposite to the scroll position, so a saved offset
				// "0,120" becomes (0,-120).
				SetDisplayRectLocation(
					-tmpScrollX,
					-tmpScrollY);

				AdjustFormScrollbars(true);
			}
			return(out_value);
		}


		/*
		 * ==========================
		 * = Configuration          =
		 * = = Load                 =
		 * = = Display              =
		 * = = Section              =
		 * = = FormColor            =
		 * ==========================
		 */
		public virtual bool ConfigLoad_Section_Display_FormColor()
		{
			bool out_value = true;
			string theParmColor = "";

			//  FormColor - From Config File
			theParmColor = Globals.ConfigFile.GetParameter("Display",C_Form_Color);
			// Unknown names give a color with alpha 0; that, or any named color that is not fully
			// opaque, becomes White.
			System.Drawing.Color tmpColor = System.Drawing.Color.FromName(theParmColor);
			tmpColor = tmpColor.A != 255 ? System.Drawing.Color.White : tmpColor;

			//  FormColor - Set Color
			BackColor = tmpColor;

			return(out_value);
		}


		/*
		 * =======================================================
		 * = Configuration          =
		 * = = Load                 =
		 * = = Logging              =
		 * = = Section              =
		 * =============================
		 */
		public virtual bool ConfigLoad_Section_Logging()
		{
			bool out_value           = true;

			//  Retention Enforced = Yes or No
			m_LogRetentionIsEnforced = Conv.StringToBoolean(Globals.ConfigFile.GetParameter(C_Section_Logging,C_LogRetentionEnforced),C_Default_LogRetentionEnforced,"YES,TRUE,1","NO,FALSE,0");
			// Writes the parsed value back as YES or NO, so a missing key is added with its
			// default.
			Globals.ConfigFile.SetParameter(C_Section_Logging,C_LogRetentionEnforced,Conv.BooleanToString(m_LogRetentionIsEnforced,"YES","NO"),"",41);

			return(out_value);
		}


		/*
		 * =======================================================
		 * = Configuration          =
		 * = = Load                 =
		 * = = Debugging            =
		 * = = Section              =
		 * =============================
		 */
		public bool ConfigLoad_Section_Debugging()
		{
			bool out_value = true;
			string tmpString;

			//  Expiration Date
			m_ExpirationPeriod = Conv.StringToInt32(tmpString = Globals.ConfigFile.GetParameter(C_Section_Debugging,C_Expire),-1);
			Globals.ConfigFile.SetParameter(C_Section_Debugging,C_Expire,m_ExpirationPeriod.ToString(),"",41);

			//  Warning Days
			m_WarningPeriod = Conv.StringToInt32(tmpString = Globals.ConfigFile.GetParameter(C_Section_Debugging,C_Warning),7);
			Globals.ConfigFile.SetParameter(C_Section_Debugging,C_Warning,m_WarningPeriod.ToString(),"",41);

			//  DevRelease = Yes or No
			m_DevelopmentRelease = Conv.StringToBoolean(tmpString = Globals.ConfigFile.GetParameter(C_Section_Debugging,C_Development),false,"YES,TRUE,1","NO,FALSE,0");
			Globals.ConfigFile.SetParameter(C_Section_Debugging,C_Development,Conv.BooleanToString(m_DevelopmentRelease,"YES","NO"),"",41);

			//  Multiple Instances = Yes or No
			m_MultipleInstances = Conv.StringToBoolean(tmpString = Globals.ConfigFile.GetParameter(C_Section_Debugging,C_MultipleInstances),false,"YES,TRUE,1","NO,FALSE,0");
			Globals.ConfigFile.SetParameter(C_Section_Debugging,C_MultipleInstances,Conv.BooleanToString(m_MultipleInstances,"YES","NO"),"",41);

			//  Test Number
			m_TestNumber = Conv.StringToInt32(tmpString = Globals.ConfigFile.GetParameter(C_Section_Debugging,C_TestNr),0);
			Globals.ConfigFile.SetParameter(C_Section_Debugging,C_TestNr,m_TestNumber.ToString(),"",41);

			return(out_value);
		}


		/*
		 * ==========================
		 * = Data Configurations    =
		 * = = Save                 =
		 * ==========================
		 */
		public virtual bool ConfigSave()
		{
			bool out_value	= true;
			out_value		&= ConfigSave_Data();
			out_value		&= ConfigSave_Form();
			return out_value;
		}


		/*
		 * ==========================
		 * = Configuration          =
		 * = = Save                 =
		 * = = MainFrame Data       =
		 * ==========================
		 */
		public virtual bool ConfigSave_Data()
		{
			// Writes nothing and always returns true.
			bool out_value = true;

			return out_value;
		}


		/*
		 * ==========================
		 * = Form Configurations    =
		 * = = Save                 =
		 * ==========================
		 */
		public virtual bool ConfigSave_Form()
		{
			bool out_value			= true;
			out_value              &= ConfigSave_Section_Display();
			return out_value;
		}


		/*
		 * =======================================================
		 * = Configuration          =
		 * = = Save                 =
		 * = = Critical Files       =
		 * =============================
		 */
		public virtual bool ConfigSave_CriticalFiles()
		{
			bool out_value = true;

			string theCriticalFileDirectory			= Globals.ConfigFile.GetParameter(C_Section_CriticalFiles,C_Directory);
			// Patterns here are file wildcards such as "*.ini", matched by Directory.GetFiles in
			// the top folder only, unlike the regular expressions of the retention rules.
			ArrayList theCriticalFileElements		= Globals.ConfigFile.GetKeys(C_Section_CriticalFiles,@"File.*");
			// For example, Directory=CriticalFiles gives Globals.Directory + "\CriticalFiles".
			string theFullDirectory                 = Globals.Directory + "\\" + theCriticalFileDirectory;

			//  Create Directory if it Does Not Exist
			if (!System.IO.Directory.Exists(theFullDirectory))
			{
				System.IO.Directory.CreateDirectory(theFullDirectory);
			}

			foreach(string TheIndex in theCriticalFileElements)
			{
				string ThePattern					= Globals.ConfigFile.GetParameter(C_Section_CriticalFiles,TheIndex);
				string[] Files						= System.IO.Directory.GetFiles(Globals.Directory,ThePattern);
				foreach(string theFileAndPath in Files)
				{
					string theFileName				= System.IO.Path.GetFileName(theFileAndPath);
					string theSourceFileAndPath		= System.IO.Path.Combine(Globals.Directory,theFileName);
					string theTargetFileAndPath		= System.IO.Path.Combine(theFullDirectory,theFileName);
					// Copied as text, overwriting any earlier copy.
					string theState                 = System.IO.File.ReadAllText(theSourceFileAndPath);
					System.IO.File.WriteAllText(theTargetFileAndPath,theState);
				}
			}
			return out_value;
		}


		/*
		 * =======================================================
		 * = Configuration          =
		 * = = Load                 =
		 * = = Critical Files       =
		 * =============================
		 */
		public virtual bool ConfigLoad_CriticalFiles()
		{
			bool out_value = true;

			string theCriticalFileDirectory			= Globals.ConfigFile.GetParameter(C_Section_CriticalFiles,C_Directory);
			ArrayList theCriticalFileElements		= Globals.ConfigFile.GetKeys(C_Section_CriticalFiles,@"File.*");
			string theFullDirectory                 = Globals.Directory + "\\" + theCriticalFileDirectory;


			//  Create Directory if it Does Not Exist
			if (!System.IO.Directory.Exists(theFullDirectory))
			{
				System.IO.Directory.CreateDirectory(theFullDirectory);
			}

			foreach(string TheIndex in theCriticalFileElements)
			{
				string ThePattern					= Globals.ConfigFile.GetParameter(C_Section_CriticalFiles,TheIndex);
				// Reverse direction: the saved copies overwrite the live files in
				// Globals.Directory.
				string[] Files						= System.IO.Directory.GetFiles(theFullDirectory,ThePattern);
				foreach(string theFileAndPath in Files)
				{
					string theFileName				= System.IO.Path.GetFileName(theFileAndPath);
					string theSourceFileAndPath		= System.IO.Path.Combine(Globals.Directory,theFileName);
					string theTargetFileAndPath		= System.IO.Path.Combine(theFullDirectory,theFileName);
					string theState                 = System.IO.File.ReadAllText(theTargetFileAndPath);
					System.IO.File.WriteAllText(theSourceFileAndPath,theState);
				}
			}
			// Runs after every copy has been written, and also when nothing matched.
			SystemRestart();
			return out_value;
		}


		/*
		 * ==========================
		 * = Configuration          =
		 * = = Save                 =
		 * = = Display Section      =
		 * ==========================
		 */
		public virtual bool ConfigSave_Section_Display()
		{
			bool out_value = true;
			string theFunction = "";
			string theError = "";
			string theData = "";

			theFunction = "Save Form Location and Size";
			DisplayFunction(theFunction,null);

			int tmpVOffset = VerticalScroll.Value;
			int tmpHOffset = HorizontalScroll.Value;

			//  Update ThumbWheel's Current Position as Current Size Index into Array of Sizes
			Globals.ConfigFile.SetParameter(
				"Display",
				C_CurrentSize,
				TW_SIZE.Value.ToString(),
				"Current ThumbWheel Size Index",
				41);

			// Size is saved before location. The location goes to the shared "Form.Location" key
			// only; per-size locations are set by Shift+click on B_SIZE.
			ConfigSave_Section_Display_FormSize();
			ConfigSave_Section_Display_FormLocation();

			DisplayStatusError(theError,theData);
			return out_value;
		}


		/*
		 * =====================================
		 * = Configuration                     =
		 * = = Save                            =
		 * = = Display Section                 =
		 * = = Form Location                   =
		 * =====================================
		 */
		public virtual bool ConfigSave_Section_Display_FormLocation()
		{
			bool out_value = true;

			//  Default Location of Form
			string Location_String = string.Format("{0},{1}",Location.X,Location.Y);
			// Also stores TW_SIZE.Maximum as "Sizes", so the count chosen in count mode persists
			// on save.
			Globals.ConfigFile.SetParameter(
				"Display",
				C_FormLocation,
				Location_String,
				"Main Form Location",
				41);

			//  Update Maximum
			Globals.ConfigFile.SetParameter(
				"Display",
				C_Sizes,
				TW_SIZE.Maximum.ToString(),
				"Main Form Maximum Form Sizes",
				41);

			return out_value;
		}


		/*
		 * =====================================
		 * = Configuration                     =
		 * = = Save                            =
		 * = = Display Section		         =
		 * = = Form Size                       =
		 * =====================================
		 */
		public virtual bool ConfigSave_Section_Display_FormSize()
		{
			bool out_value = true;

			// These literal names must match C_FormSize, C_ScrollBars and C_ScrollOffset used by
			// the load side. For example, index 3 at 640x480 writes "Form.Size.3=640,480".
			string ThumbWheelValue = TW_SIZE.Value.ToString();

			//  Size of This Bit Mask
			string FormSize_String = @"Form.Size." + ThumbWheelValue;
			string ScrollBars_String = @"ScrollBars." + ThumbWheelValue;
			string ScrollOffset_String = @"ScrollOffset." + ThumbWheelValue;

			//  Size of Form
			string PackedFormSize = string.Format("{0},{1}",(Width).ToString(),(Height).ToString());
			Globals.ConfigFile.SetParameter(
				"Display",
				FormSize_String,
				PackedFormSize,
				"Form Size:     Size #" + ThumbWheelValue,
				41);

			//  Auto Scroll Bar
			string PackedScrollBars = string.Format("{0}",Conv.BooleanToString(AutoScroll,"YES","NO"));
			Globals.ConfigFile.SetParameter(
				"Display",
				ScrollBars_String,
				PackedScrollBars,
				"ScrollBars:    Size #" + ThumbWheelValue,
				41);

			//  Scroll Offset
			string PackedScrollOffset = string.Format("{0},{1}",HorizontalScroll.Value.ToString(),VerticalScroll.Value.ToString());
			// Saved as "horizontal,vertical", the order ConfigLoad_Section_Display_FormSize reads.
			Globals.ConfigFile.SetParameter(
				"Display",
				ScrollOffset_String,
				PackedScrollOffset,
				"Scroll Offset: Size #" + ThumbWheelValue,
				41);

			return out_value;
		}


		/*
		 * =======================================================
		 * = Check if Window is          =
		 * = Off the Visible Screen      =
		 * =============================
		 */
		static public Point ForceFormOnScreen(System.Drawing.Point thePoint,
			int theDefault_X_Location = C_Default_PositionX, int theDefault_Y_Location = C_Default_PositionY)
		{
			// Only the top-left corner is tested against each screen's working area. The steps try
			// the saved point, then default X, then default Y, then both defaults, and the last
			// result is returned without another check. For example, (3000,50) on a single
			// 1920-pixel-wide screen becomes (10,50).
			System.Drawing.Point out_point = new System.Drawing.Point(0,0);
			string out_string = "";

			//  If the Location is Valid, Use the Location
			if(string.Empty == out_string)
			{
				out_point = thePoint;
				out_string = OnWhichScreen(out_point);
			}

			//  If the Location is Not Valid
			//  Use the Original Vertical with the Default Horizontal
			if(string.Empty == out_string)
			{
				out_point = thePoint;
				out_point.X = theDefault_X_Location;
				out_string = OnWhichScreen(out_point);
			}

			//  If the Location is Still Not Valid
			//  Use the Original Horizontal with the Default Vertical
			if(string.Empty == out_string)
			{
				out_point = thePoint;
				out_point.Y = theDefault_Y_Location;
				out_string = OnWhichScreen(out_point);
			}

			//  Use the Default Horizontal and Vertical
			//  if the Original Location is Not Valid
			if(string.Empty == out_string)
			{
				out_point = thePoint;
				out_point.X = theDefault_X_Location;
				out_point.Y = theDefault_Y_Location;
				out_string = OnWhichScreen(out_point);
			}
			return out_point;
		}


		/*
		 * =======================================================
		 * = Check if Point is Visible
		 * = (In a Rectangle)
		 * = & if So
		 * = Which Screen is the Visible
		 * = the Point
		 * = in?
		 * =============================
		 */
		static public string OnWhichScreen(System.Drawing.Point thePoint)
		{

			//  If Screen is Valid
			string out_string = "";
			// Returns "" when no working area contains the point; otherwise a string such as
			// "DISPLAY1,0,PRI", built from the device name "\\.\DISPLAY1" with dots and
			// backslashes trimmed. The working area excludes the taskbar, so a point on it counts
			// as off-screen. If several screens match, the last one wins.
			System.Windows.Forms.Screen[] Devices =
				System.Windows.Forms.Screen.AllScreens;
			for(int i = 0; i < Devices.Length; i ++)
			{
				System.Windows.Forms.Screen Device = Devices[i];
				if(Device.WorkingArea.Contains(thePoint))
				{
					//  Trim Periods and Backslashes from the DeviceName
					out_string					= Device.DeviceName;
					out_string					= out_string.Trim(new char[]{'.','\\'});
					out_string					= out_string + "," + i.ToString();
					if(Device.Primary == true)
						{ out_string += ",PRI"; }
					else
						{ out_string += ",SEC"; }
				}
			}
			return out_string;
		}


		/*
		 * =======================================================
		 * = Thumbwheel Value Changed             =
		 * = TW_SIZE                              =
		 * = (Numeric Up Down Control)            =
		 * ==========================================
		 * = Used to Select the Size of the Form
		 */
		private void TW_SIZE_ValueChanged(object sender, EventArgs e)
		{
			string theFunction = "";
			string theMsg = "";
			string theWarning = "";

			if(m_ConfigIsLoading == false)
			{
				// Red marks count mode, set by right-click in TW_SIZE_MouseUp. Maximum becomes
				// Value + 1 so the wheel can always step up once more; being above Value, it does
				// not move Value and does not raise this event again.
				if(TW_SIZE.ForeColor == Color.Red)
				{
					theFunction = "Change Number of Form Sizes";
					DisplayFunction(theFunction,null);
					TW_SIZE.Maximum = TW_SIZE.Value + 1;
					ConfigUpdate_Display_FormSize_MaximumIndex();
				}
				else
				{
					//  Reload Section Display from Saved Configuration (If Any)
					theFunction = "Change Form Size";
					DisplayFunction(theFunction,null);

					// CurrentSize is written first, so the reload reads back this index and
					// applies that index's saved size, location and scroll settings.
					ConfigUpdate_Display_FormSize_CurrentIndex();
					ConfigLoad_Section_Display();
				}
				DisplayStatusError(theMsg,theWarning);
			}
		}


		/*
		 * =================================
		 * = User Selects Different Size   =
		 * =================================
		 * = User Input Used to Define Maximun Application Size
		 * = The Size Thumbwheel is the Form Size, Left Click
		 * 
		 * Right Button:	Toggle ThumbWheel Display Values
		 */
		private void TW_SIZE_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string theFunction = "";
			string theMsg = "";
			string theWarning = "";

			if(e.Button == MouseButtons.Right)
			{
				if(TW_SIZE.ForeColor == SystemColors.ControlText)
				{
					//  Turn On Alternate Mode WHEN
					//  Thumbwheel Value in Alternate Mode Does Not Change Form Size
					//  All Saved Parameters Remain the Same
					TW_SIZE.ForeColor = Color.Red;
					// ForeColor is set to Red before Value changes, so the ValueChanged raised
					// below takes the count branch. For example, at Value 3 this gives Maximum 4
					// and Value 4, then the handler makes Maximum 5 and stores Sizes=4.
					TW_SIZE.BackColor = SystemColors.Control;
					TW_SIZE.Maximum = TW_SIZE.Value + 1;
					TW_SIZE.Value = TW_SIZE.Maximum;
					Globals.ConfigFile.SetParameter("Display",C_Sizes,TW_SIZE.Value.ToString(),"Maximum Number of Form Sizes",41);
					theFunction = "Change Thumbwheel to Set Number of Sizes";
					DisplayFunction(theFunction,null);
				}
				else
				{
					//  Turn on Main Mode when Thumbwheel Value IS NOT set to
					//  Altered Thumbwheel Value
					theFunction = "Change Thumbwheel to Select Current Size";
					DisplayFunction(theFunction,null);
					TW_SIZE.ForeColor = SystemColors.ControlText;
					TW_SIZE.BackColor = SystemColors.Control;
					// Leaving count mode reloads Maximum from the stored "Sizes", clamps Value to
					// it, then reapplies that size.
					ConfigLoad_Form();
				}
				DisplayStatusError(theMsg,theWarning);
			}
		}


		/*
		 * ===================================
		 * = Save Size and  Location         =
		 * = for Present Size of Form        =
		 * =================================
		 */
		private void B_SIZE_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string theFunction = "";
			string theMsg = "";
			string theWarning = "";
			// Shift is tested before Control, so Shift+Ctrl sets the location. The flags come from
			// key events on B_SIZE alone, so they reflect only keys pressed while the button had
			// focus.
			if (m_ShiftKey == true)
			{
				theFunction = "Set Form Size Specific Location";
				string tmpBitMask		= TW_SIZE.Value.ToString();
				// For example, index 2 at (100,50) writes "Form.Location.2=100,50".
				string tmpFormLocation	= C_FormLocation + "." + tmpBitMask;
				string Location_String	= string.Format("{0},{1}",Location.X,Location.Y);
				Globals.ConfigFile.SetParameter(
					"Display",
					tmpFormLocation,
					Location_String,
					"Form Location: Size #" + tmpBitMask,
					41);
				m_ShiftKey = false;
				m_AltKey = false;
				m_ControlKey = false;
			}
			else if (m_ControlKey == true)
			{
				theFunction = "Clear Form Size Specific Location";
				string tmpBitMask		= TW_SIZE.Value.ToString();
				string tmpFormLocation	= C_FormLocation + "." + tmpBitMask;
				// The empty value makes the load side fall back to the shared "Form.Location".
				string Location_String	= "";
				Globals.ConfigFile.SetParameter(
					"Display",
					tmpFormLocation,
					Location_String,
					"Form Location: Size #" + tmpBitMask,
					41);
				m_ShiftKey = false;
				m_AltKey = false;
				m_ControlKey = false;
			}
			else
			{
				switch(e.Button)
				{
				case MouseButtons.Left:
					theFunction = string.Format("Save Form Size={0}",TW_SIZE.Value);
					// Saves size, scroll settings, CurrentSize and the shared location for the
					// current index.
					Save_Form_Size();
					break;
				case MouseButtons.Right:
					//   ToggleScrollBars.....
					if (AutoScroll == true)
						theFunction = "Toggle Scroll Bars OFF";
					else
						theFunction = "Toggle Scroll Bars ON";
					Toggle_Scroll_Bars();
					break;
				default:
					break;
				}
			}
			DisplayFunction(theFunction,null);
			DisplayStatusError(theMsg,theWarning);
		}


		/// <summary>
		/// Fires only while B_SIZE has keyboard focus.
		/// </summary>
		private void B_SIZE_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			m_ShiftKey		= e.Shift;
			m_AltKey		= e.Alt;
			m_ControlKey	= e.Control;
		}


		private void B_SIZE_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			m_ShiftKey		= e.Shift;
			m_AltKey		= e.Alt;
			m_ControlKey	= e.Control;
		}


		/*
		 * ================================
		 * = Save Form Size                =
		 * = Left Clicked on the Size Button  =
		 * =================================
		 * = Size of the Form is the Index Into the Array
		 */
		private void Save_Form_Size()
		{
			ConfigSave_Section_Display();
		}


		/*
		 * ================================
		 * = Debugging                     =
		 * = Show Key Data                 =
		 * =================================
		 */
		private void Show_Key_Info(object sender, System.Windows.Forms.KeyEventArgs e, bool theKeyDown_KeyUp)
		{
			// Lists the key event's fields in a warning box titled Key Down or Key Up according to
			// theKeyDown_KeyUp.
			string theFunction = theKeyDown_KeyUp == true ? "Key Down Event" : "Key Up Event";
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendLine( string.Format("Shift {0}",e.Shift));
			sb.AppendLine( string.Format("Alt {0}",e.Alt));
			sb.AppendLine( string.Format("Control {0}",e.Control));
			sb.AppendLine( string.Format("KeyCode {0}",e.KeyCode));
			sb.AppendLine( string.Format("KeyValue {0}",e.KeyValue));
			sb.AppendLine( string.Format("KeyData {0}",e.KeyData));
			sb.AppendLine( string.Format("Modifiers {0}",e.Modifiers));
			sb.AppendLine( string.Format("Handled {0}",e.Handled));
			sb.AppendLine( string.Format("SuppressKeyPress {0}",e.SuppressKeyPress));

			DisplayWarningMessage(Location,sb.ToString(),theFunction);
		}


		/*
		 * =================================
		 * = Toggle Scroll Bars            =
		 * =================================
		 * = Add Scroll Bars to Show/Hide Configuration Changes
		 * = @ Design Stage
		 */
		private void Toggle_Scroll_Bars()
		{
			// Each dimension changes by one scroll bar's thickness, e.g. with 17-pixel bars,
			// 400x200 becomes 417x217 when turning bars on and returns when turning them off. The
			// new size is saved at once under the current index.
			if(AutoScroll == true)
			{
				AutoScroll = false;
				System.Drawing.Size tmpSize = Size;
				//  Resize Window by Decreasing it by the Width of the Scroll Bar
				tmpSize.Width -= System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
				Size = tmpSize;
				//  Resize Window by Decreasing it by the Height of the Scroll Bar
				tmpSize.Height -= System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
				Size = tmpSize;
				//  Present the Change to Config File
				//  This Is Meant for Designers Only
				ConfigSave_Section_Display_FormSize();
			}
			else
			{
				AutoScroll = true;
				System.Drawing.Size tmpSize = Size;
				//  Resize Window by Increasing it by the Width of the Scroll Bar
				tmpSize.Width += System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
				Size = tmpSize;
				//  Resize Window by Increasing it by the Height of the Scroll Bar
				tmpSize.Height += System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
				Size = tmpSize;
				//  Present the Change to Config File
				//  This Is Meant for Designers Only
				ConfigSave_Section_Display_FormSize();
			}
		}
	}

	// *****************************
	// * Methods Required for      *
	// * Standard Applications - End *
	// *****************************
}
#pragma warning restore CS1591
