// Program: the start of RCS-8-10 Control.
using System;
using System.Windows.Forms;

namespace RCS_8_10_Control
{
  static class Program
  {
    [STAThread]
    static void Main(string[] theArgs)
    {
      Application.EnableVisualStyles();
      RCS_8_10_Control_Form xForm = new RCS_8_10_Control_Form();
      // Journals the command line before Run shows the form and starts its message loop.
      xForm.Process_Command_Line(theArgs);
      Application.Run(xForm);
    }
  }
}
