// BASIC_APP.BasicApp: the base form of STD_APP.StdApp. It holds the one Globals, the main menu
// with its Tools item, the status bar (function, status, error), the journal of the command line,
// the restart, and the live reload of settings that an edit outside the program has changed.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GUI_LIB;

namespace BASIC_APP
{
	public class BasicApp : Form
	{
		public const int C_ConfigReload_Interval = 1000;	// Milliseconds Between Checks for Settings Edited Outside

		/// <summary>
		/// Static: every BasicApp form in the process shares one Globals.
		/// </summary>
		private static GLOBALS.Globals m_Globals = null;

		public static GLOBALS.Globals Globals
		{
			get { return m_Globals; }
			set { m_Globals = value; }
		}

		private IContainer m_BasicComponents = new Container();

		public ToolTip toolTipBasicForm1;
		public ToolTip toolTipBasicApp1;
		protected ToolStripMenuItem MI_MainMenu_Tools;

		private MenuStrip m_MainMenu;
		private StatusStrip m_StatusBar;
		private ToolStripStatusLabel m_StatusFunction;
		private ToolStripStatusLabel m_StatusStatus;
		private ToolStripStatusLabel m_StatusError;
		private Timer m_Timer_ConfigReload;


		/*
		 * ================
		 * = Construction =
		 * ================
		 */
		public BasicApp()
		{
			//  The First Form Creates the Globals (Unless One is Set Already)
			if (m_Globals == null) { m_Globals = new GLOBALS.Globals(Application.StartupPath); }

			toolTipBasicForm1 = new ToolTip(m_BasicComponents);
			toolTipBasicApp1 = new ToolTip(m_BasicComponents);

			MI_MainMenu_Tools = new ToolStripMenuItem("Tools");
			m_MainMenu = new MenuStrip();
			m_MainMenu.Dock = DockStyle.Top;
			m_MainMenu.Items.Add(MI_MainMenu_Tools);
			// The form takes this strip as its main menu for keyboard access and menu merging.
			MainMenuStrip = m_MainMenu;

			m_StatusFunction = new ToolStripStatusLabel();
			m_StatusStatus = new ToolStripStatusLabel();
			// Spring gives this label the spare width, which pushes the error label to the right
			// edge.
			m_StatusStatus.Spring = true;
			m_StatusStatus.TextAlign = ContentAlignment.MiddleLeft;
			m_StatusError = new ToolStripStatusLabel();
			m_StatusError.ForeColor = Color.Red;
			m_StatusBar = new StatusStrip();
			m_StatusBar.Dock = DockStyle.Bottom;
			m_StatusBar.Items.AddRange(new ToolStripItem[] { m_StatusFunction, m_StatusStatus, m_StatusError });

			ResetControls();

			m_Timer_ConfigReload = new Timer(m_BasicComponents);
			m_Timer_ConfigReload.Interval = C_ConfigReload_Interval;
			m_Timer_ConfigReload.Tick += new EventHandler(TimerTick_ConfigReload);
		}


		protected override void Dispose(bool disposing)
		{
			// The container owns the tooltips and the reload timer, so this also stops the timer.
			if (disposing) { m_BasicComponents.Dispose(); }
			base.Dispose(disposing);
		}


		/*
		 * ==========================
		 * = Start Watching the     =
		 * = Configuration File     =
		 * = After the Form Loads   =
		 * ==========================
		 */
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Starting the timer here rather than in the constructor means no reload runs before
			// the form, derived controls included, has loaded. The Windows Forms timer ticks on
			// the UI thread, so overrides may touch controls.
			m_Timer_ConfigReload.Start();
		}


		/*
		 * =====================
		 * = Process Arguments =
		 * =====================
		 */
		public void Process_Command_Line(string[] theArgs)
		{
			Globals.Journal.WriteTS(string.Format("Command Line: {0}", string.Join(" ", theArgs)));
		}


		/*
		 * =========================
		 * = Reset Controls        =
		 * = = Menu and Status Bar =
		 * =========================
		 */
		public void ResetControls()
		{
			Controls.Add(m_MainMenu);
			Controls.Add(m_StatusBar);
		}


		/*
		 * ===========================
		 * = Status Bar              =
		 * ===========================
		 */
		public void DisplayFunction(string theFunction, string theStatus = null)
		{
			m_StatusFunction.Text = theFunction;
			m_StatusStatus.Text = theStatus;
			// A new function clears any earlier error text.
			m_StatusError.Text = "";
		}


		/// <summary>
		/// The function label is left as it is.
		/// </summary>
		public void DisplayStatusError(string theStatus, string theError)
		{
			m_StatusStatus.Text = theStatus;
			m_StatusError.Text = theError;
		}


		public void DisplayWarningMessage(Point theLocation, string theMessage, string theTitle)
		{
			GUI.ShowMessage(theMessage, theTitle);
		}


		/*
		 * ===========================
		 * = Show Mouse-Over         =
		 * = Function                =
		 * ===========================
		 */
		public void ActivateContextHelp(Control theControl, string theFunction)
		{
			// The text stays after the mouse leaves, until something else sets it.
			theControl.MouseEnter += delegate { m_StatusFunction.Text = theFunction; };
		}


		/*
		 * ===========================
		 * = Configuration           =
		 * = = Reload a Section      =
		 * ===========================
		 * = BasicApp Has Nothing of its Own to Reload
		 */
		public virtual void ConfigReload_Section(string theSectionName)
		{
		}


		/// <summary>
		/// Application.Restart closes this instance and starts a new one with the same command
		/// line.
		/// </summary>
		protected virtual void SystemRestart()
		{
			Application.Restart();
		}


		/*
		 * ===========================
		 * = Reload the Sections     =
		 * = Edited Outside the      =
		 * = Program                 =
		 * ===========================
		 */
		private void TimerTick_ConfigReload(object theSender, EventArgs e)
		{
			// Each changed section is passed on in turn; the override decides what to reread.
			foreach (string xSection in Globals.ConfigFile.GetChangedSections())
			{
				ConfigReload_Section(xSection);
			}
		}
	}
}
