// USB_To_Parallel: the calls of the InpOut parallel-port driver (inpout32.dll, inpoutx64.dll).
// Only Beep/StopBeep use them and nothing calls those.
using System.Runtime.InteropServices;

namespace RCS_8_10_Control
{
  public static class USB_To_Parallel
  {
    [DllImport("inpout32.dll")]
    public static extern void Out32(short thePortAddress, short theData);

    [DllImport("inpout32.dll")]
    public static extern short Inp32(short thePortAddress);

    /// <summary>
    /// The x64 imports bind the same Out32 and Inp32 exports from the 64-bit library; call the pair
    /// that matches the process bitness.
    /// </summary>
    [DllImport("inpoutx64.dll", EntryPoint = "Out32")]
    public static extern void Out32_x64(short thePortAddress, short theData);

    [DllImport("inpoutx64.dll", EntryPoint = "Inp32")]
    public static extern short Inp32_x64(short thePortAddress);
  }
}
