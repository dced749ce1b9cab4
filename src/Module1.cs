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

    [DllImport("hts.dll")]
    public static extern void hts_set_dpi_stage(int stage);

    [DllImport("hts.dll")]
    public static extern void hts_set_dpi(int stage, int dpi);

    [DllImport("hts.dll")]
    public static extern void hts_set_dpi_count(int count);

    [DllImport("hts.dll")]
    public static extern void hts_set_dpi_color(int stage, int rgb);

    [DllImport("hts.dll")]
    public static extern void hts_set_led(int on, int breath);

    [DllImport("hts.dll")]
    public static extern void hts_set_key(int key, int function);

    [DllImport("hts.dll")]
    public static extern void hts_set_polling_rate(int hz);

    [DllImport("hts.dll")]
    public static extern void hts_set_debounce(int ms);

    [DllImport("hts.dll")]
    public static extern void hts_set_liftoff(int high);

    [DllImport("hts.dll")]
    public static extern void hts_set_angle_snap(int on);

    [DllImport("hts.dll")]
    public static extern void hts_set_motion_sync(int on);

    public static void Sleep(uint dwMilliseconds)
    {
      Thread.Sleep((int) dwMilliseconds);
    }
  }
}
