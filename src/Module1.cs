using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace MouseHTS
{
  /// <summary>
  /// The mouse's driver library, hts, and the block that hts_init returns.
  /// </summary>
  public static class Module1
  {
    // The block that hts_init returns: the handle of the open mouse at offset 0, the status at
    // offset 8 (0 connected, -1 no mouse), then the mouse's settings, battery and charging.
    public static IntPtr ret;

    [DllImport("hts.dll")]
    public static extern IntPtr hts_init();

    [DllImport("hts.dll")]
    public static extern void hts_exit();

    [DllImport("hts.dll")]
    public static extern void hts_set_default();

    public static void Sleep(uint dwMilliseconds)
    {
      Thread.Sleep((int) dwMilliseconds);
    }
  }
}
