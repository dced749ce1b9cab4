/*
 * Drives the FormHTS window against the stub driver, whose mouse memory lives in a temp file named
 * by the HTS_DEVICE environment variable as a run of 32-bit integers. Each test writes or reads
 * that file, builds and shows the form through Start, and works its private controls by reflection
 * on fields and on protected On* methods. It then checks both what the controls show and what the
 * file holds. Message boxes and the colour dialog are modal, so WhileOpen answers them from a
 * timer while the blocking call runs. Tests run one at a time because the environment variable,
 * Application.OpenForms and Module1.ret are shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MouseHTS;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MouseHTS.Tests
{
  /// <summary>
  /// xUnit makes a new instance for each test, so the constructor and Dispose bracket every test
  /// with its own device file.
  /// </summary>
  public class FormHTSTests : IDisposable
  {
    // The mouse's memory as stubs/hts.c keeps it: battery, charging, DPI count, DPI stage,
    // seven DPI values, seven colours, LED on, LED effect, six keys, polling rate, debounce,
    // lift-off, angle snap, motion sync.
    private static readonly int[] Factory =
    {
      100, 0, 7, 0, 400, 800, 1200, 1600, 2000, 4000, 8000,
      0xB0C4DE, 0xB0C4DE, 0xB0C4DE, 0xB0C4DE, 0xB0C4DE, 0xB0C4DE, 0xB0C4DE,
      1, 1, 0, 1, 2, 3, 4, 10, 1000, 0, 0, 0, 0
    };

    /// <summary>
    /// Every entry differs from the one at the same index in Factory, so a control still showing a
    /// factory value fails StartShowsEverySettingThatTheMouseHolds.
    /// </summary>
    private static readonly int[] Changed =
    {
      55, 1, 5, 2, 100, 200, 12500, 19000, 3000, 6000, 7000,
      0xFF0000, 0x00FF00, 0x123456, 0, 0, 0, 0xFFFFFF,
      0, 0, 5, 8, 11, 25, 7, 1, 250, 3, 1, 1, 1
    };

    /// <summary>
    /// GetTempFileName leaves an empty file, and the tests that start from it expect factory
    /// values, as ColourButtonSetsTheStagesColourFromTheDialog checks.
    /// </summary>
    private readonly string device = Path.GetTempFileName();

    public FormHTSTests()
    {
      // Set here for each test, because StartWithNoMouseSaysSoAndEnds and
      // RefreshReadsTheMouseAgainAndClosesWhenItIsGone clear it.
      Environment.SetEnvironmentVariable("HTS_DEVICE", this.device);
    }

    public void Dispose()
    {
      // The list is copied first because disposing a form removes it from OpenForms during the
      // loop; without this, leftover forms would break the Assert.Empty check and confuse
      // WhileOpen in the next test.
      foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        form.Dispose();
      // File.Delete does not throw when the file is already gone, as after
      // NewMouseHasTheFactorySettings.
      File.Delete(this.device);
    }

    [Fact]
    public void StartShowsEverySettingThatTheMouseHolds()
    {
      Write(Changed);
      FormHTS form = Start();
      // The seven stage buttons show memory indices 4 to 10.
      Assert.Equal(new[] { "100", "200", "12500", "19000", "3000", "6000", "7000" }, Controls<Button>(form, "hts_dpi_btn_").Select(b => b.Text));
      // DPI count 5 enables only the first five stage buttons.
      Assert.Equal(new[] { true, true, true, true, true, false, false }, Controls<Button>(form, "hts_dpi_btn_").Select(b => b.Enabled));
      // Maps each flat button to its index; only stage 2, from Changed[3], may be flat.
      Assert.Equal(new[] { 2 }, Controls<Button>(form, "hts_dpi_btn_").Select((b, i) => b.FlatStyle == FlatStyle.Flat ? i : -1).Where(i => i >= 0));
      // Above 10000 DPI a step is 100 DPI, below it 50: 10000 is 200 steps, so 12500 is 200 + 25 =
      // 225.
      Assert.Equal(225, Get<TrackBar>(form, "hts_dpi_trackBar").Value);
      Assert.Equal("5", Get<ComboBox>(form, "hts_dpi_level_combo").Text);
      // The colour button shows the current stage's colour, index 11 + 2, which is 0x123456.
      Assert.Equal(0x123456, Get<Button>(form, "hts_dpi_color_btn").BackColor.ToArgb() & 0xFFFFFF);
      Assert.False(Get<CheckBox>(form, "hts_led_state_checkBox").Checked);
      Assert.Equal("Off", Get<CheckBox>(form, "hts_led_state_checkBox").Text);
      Assert.True(Get<RadioButton>(form, "hts_led_static_radioButton").Checked);
      // Key n of the mouse is hts_key_btns[n]: buttons 1, 2, 3, 6, 5, 4.
      Assert.Equal(new[] { "Roll Up", "DPI+", "Player", "Polling Rate Loop", "Disable", "Right Key" },
        new[] { 1, 2, 3, 6, 5, 4 }.Select(n => Get<Button>(form, "hts_key_btn_" + n).Text));
      // 250 Hz is 1000 / 2², so the polling trackbar is -2.
      Assert.Equal(-2, Get<TrackBar>(form, "hts_polling_rate_trackBar").Value);
      Assert.Equal("250 Hz", Get<Label>(form, "hts_polling_rate_label").Text);
      Assert.Equal(3, Get<TrackBar>(form, "hts_debounce_trackBar").Value);
      Assert.Equal("3 ms", Get<Label>(form, "hts_debounce_label").Text);
      // Lift-off 1 is high.
      Assert.True(Get<RadioButton>(form, "hts_liftoff_high_radioButton").Checked);
      Assert.False(Get<RadioButton>(form, "hts_liftoff_low_radioButton").Checked);
      Assert.True(Get<CheckBox>(form, "hts_angle_checkBox").Checked);
      Assert.Equal("Enabled", Get<CheckBox>(form, "hts_angle_checkBox").Text);
      Assert.True(Get<CheckBox>(form, "hts_motion_checkBox").Checked);
      Assert.Equal("Enabled", Get<CheckBox>(form, "hts_motion_checkBox").Text);
      Assert.Equal(55, Get<ProgressBar>(form, "hts_battery_progressBar").Value);
      Assert.True(Get<Label>(form, "hts_charging_label").Visible);
      // What was shown is what the mouse holds: nothing was sent back in its place.
      Assert.Equal(Changed, Read());
    }

    [Fact]
    public void StartWithNoMouseSaysSoAndEnds()
    {
      // With no device named the stub finds no mouse.
      Environment.SetEnvironmentVariable("HTS_DEVICE", null);
      MethodInfo main = typeof(FormHTS).Assembly.EntryPoint;
      // EntryPoint is Program.Main; it takes no parameters, so both arguments are null, and it
      // returns at once because the constructor has already disposed the form.
      Assert.Equal(new[] { "No Device Found!" }, Answer("OK", () => main.Invoke(null, null)));
      Assert.Empty(Application.OpenForms);
    }

    [Fact]
    public void NewMouseHasTheFactorySettings()
    {
      // With no file the mouse is new, and the form leaves the factory memory written.
      File.Delete(this.device);
      FormHTS form = Start();
      Assert.Equal(Factory, Read());
      Assert.Equal("400", Get<Button>(form, "hts_dpi_btn_1").Text);
      Assert.False(Get<Label>(form, "hts_charging_label").Visible);
    }

    [Fact]
    public void TimerReadsBatteryAndChargingAgain()
    {
      FormHTS form = Start();
      System.Windows.Forms.Timer timer = Get<System.Windows.Forms.Timer>(form, "timer1");
      Assert.True(timer.Enabled);
      Assert.Equal(60000, timer.Interval);
      int[] memory = Read();
      memory[0] = 42;
      memory[1] = 1;
      Write(memory);
      // OnTick is raised directly rather than waiting the 60000 ms interval.
      typeof(System.Windows.Forms.Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(timer, new object[] { EventArgs.Empty });
      Assert.Equal(42, Get<ProgressBar>(form, "hts_battery_progressBar").Value);
      Assert.True(Get<Label>(form, "hts_charging_label").Visible);
    }

    [Fact]
    public void RefreshReadsTheMouseAgainAndClosesWhenItIsGone()
    {
      FormHTS form = Start();
      // Written after Start, so only the refresh can bring these values in.
      Write(Changed);
      Get<Button>(form, "refresh_btn").PerformClick();
      Assert.Equal("12500", Get<Button>(form, "hts_dpi_btn_3").Text);
      Assert.Equal(55, Get<ProgressBar>(form, "hts_battery_progressBar").Value);
      // Clearing the device makes the next refresh find no mouse, answer the box with OK and close
      // the form.
      Environment.SetEnvironmentVariable("HTS_DEVICE", null);
      Assert.Equal(new[] { "No Device Found!" }, Answer("OK", () => Get<Button>(form, "refresh_btn").PerformClick()));
      Assert.True(form.IsDisposed);
    }

    [Fact]
    public void ResetAsksFirstThenRestoresTheFactorySettings()
    {
      Write(Changed);
      FormHTS form = Start();
      Button reset = Get<Button>(form, "hts_reset_button");
      // The prompt text, trailing space included, must match exactly; Cancel leaves the memory
      // untouched.
      Assert.Equal(new[] { "Are You Sure ? " }, Answer("Cancel", () => reset.PerformClick()));
      Assert.Equal(Changed, Read());
      Assert.Equal(new[] { "Are You Sure ? ", "Reset OK" }, Answer("OK", () => reset.PerformClick()));
      // Battery and charging are the mouse's own readings: the reset keeps them.
      Assert.Equal(new[] { 55, 1 }.Concat(Factory.Skip(2)), Read());
      Assert.Equal("400", Get<Button>(form, "hts_dpi_btn_1").Text);
      Assert.Equal("Left Key", Get<Button>(form, "hts_key_btn_1").Text);
    }

    [Fact]
    public void ClosingTheWindowEndsTheSession()
    {
      FormHTS form = Start();
      // Offset 0 of the block holds the open mouse's handle, which the test expects to read zero
      // once the form has closed.
      Assert.NotEqual(IntPtr.Zero, Marshal.ReadIntPtr(Module1.ret, 0));
      form.Close();
      Assert.True(form.IsDisposed);
      Assert.Equal(IntPtr.Zero, Marshal.ReadIntPtr(Module1.ret, 0));
    }

    [Fact]
    public void DpiStageButtonPicksTheCurrentStage()
    {
      FormHTS form = Start();
      Get<Button>(form, "hts_dpi_btn_3").PerformClick();
      // Button 3 is stage index 2, and its 1200 DPI at 50 DPI a step gives the trackbar 24.
      Assert.Equal(2, Read()[3]);
      Assert.Equal(24, Get<TrackBar>(form, "hts_dpi_trackBar").Value);
      Assert.Equal(FlatStyle.Flat, Get<Button>(form, "hts_dpi_btn_3").FlatStyle);
      Assert.Equal(FlatStyle.Standard, Get<Button>(form, "hts_dpi_btn_1").FlatStyle);
    }

    [Fact]
    public void DpiTrackbarSetsTheStagesDpiOnRelease()
    {
      FormHTS form = Start();
      Get<Button>(form, "hts_dpi_btn_2").PerformClick();
      TrackBar trackBar = Get<TrackBar>(form, "hts_dpi_trackBar");
      // Setting Value alone sends nothing; the DPI goes out only on Release, so index 5 (stage 1,
      // at 4 + 1) still holds 800.
      trackBar.Value = 100;
      Assert.Equal(800, Read()[5]);
      Release(trackBar);
      // 100 steps of 50 DPI is 5000.
      Assert.Equal(5000, Read()[5]);
      // Above 10000 DPI a step is 100 DPI.
      trackBar.Value = 250;
      Release(trackBar);
      Assert.Equal(15000, Read()[5]);
      // 250 steps is 10000 + 50 × 100 = 15000.
      Assert.Equal("15000", Get<Button>(form, "hts_dpi_btn_2").Text);
    }

    [Fact]
    public void DpiLevelSetsTheStagesInUse()
    {
      FormHTS form = Start();
      ComboBox combo = Get<ComboBox>(form, "hts_dpi_level_combo");
      combo.SelectedIndex = 2;
      // Setting SelectedIndex does not raise SelectionChangeCommitted, so it is raised here; index
      // 2 is a count of 3.
      typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, new object[] { EventArgs.Empty });
      Assert.Equal(3, Read()[2]);
      Assert.True(Get<Button>(form, "hts_dpi_btn_3").Enabled);
      Assert.False(Get<Button>(form, "hts_dpi_btn_4").Enabled);
    }

    [Fact]
    public void ColourButtonSetsTheStagesColourFromTheDialog()
    {
      FormHTS form = Start();
      // Button 4 makes stage index 3 current, which writes 3 to memory index 3.
      Get<Button>(form, "hts_dpi_btn_4").PerformClick();
      Button colour = Get<Button>(form, "hts_dpi_color_btn");
      ColorDialog dialog = Get<ColorDialog>(form, "hts_dpi_color_dialog");
      WhileOpen(box => { dialog.Color = Color.Red; DialogButton(dialog, "cancelButton").PerformClick(); }, () => colour.PerformClick());
      // Cancel changes nothing but the stage; index 3 is set back to Factory's 0 before comparing.
      Assert.Equal(Factory, Read().Select((v, i) => i == 3 ? 0 : v));
      WhileOpen(box => { dialog.Color = Color.Red; DialogButton(dialog, "okButton").PerformClick(); }, () => colour.PerformClick());
      // Stage 3's colour is at index 11 + 3 = 14.
      Assert.Equal(0xFF0000, Read()[11 + 3]);
      Assert.Equal(Color.Red.ToArgb(), colour.BackColor.ToArgb());
    }

    [Fact]
    public void LedStateAndEffect()
    {
      FormHTS form = Start();
      CheckBox state = Get<CheckBox>(form, "hts_led_state_checkBox");
      state.Checked = false;
      // Indices 18 and 19 are LED on and LED effect; turning the LED off keeps the effect at 1.
      Assert.Equal(new[] { 0, 1 }, Read().Skip(18).Take(2));
      Assert.Equal("Off", state.Text);
      Get<RadioButton>(form, "hts_led_static_radioButton").Checked = true;
      // Static is effect 0 and breath is effect 1.
      Assert.Equal(new[] { 0, 0 }, Read().Skip(18).Take(2));
      Get<RadioButton>(form, "hts_led_breath_radioButton").Checked = true;
      state.Checked = true;
      Assert.Equal(new[] { 1, 1 }, Read().Skip(18).Take(2));
      Assert.Equal("On", state.Text);
    }

    [Fact]
    public void KeyMenuRemapsTheKeyWhoseButtonOpenedIt()
    {
      FormHTS form = Start();
      // Key n of the mouse is hts_key_btns[n]: buttons 1, 2, 3, 6, 5, 4.
      Get<Button>(form, "hts_key_btn_6").PerformClick();
      // Button 6 is key 3, so Roll Up writes 5 to index 20 + 3.
      Get<ToolStripMenuItem>(form, "Rollup_ToolStripMenuItem").PerformClick();
      Get<Button>(form, "hts_key_btn_4").PerformClick();
      Get<ToolStripMenuItem>(form, "DPIsub_ToolStripMenuItem").PerformClick();
      Get<Button>(form, "hts_key_btn_1").PerformClick();
      Get<ToolStripMenuItem>(form, "Mute_ToolStripMenuItem").PerformClick();
      // Key 0 (button 1) gets Mute as 16, key 3 Roll Up as 5, key 5 (button 4) DPI- as 9; keys 1,
      // 2 and 4 keep their factory values.
      Assert.Equal(new[] { 16, 1, 2, 5, 4, 9 }, Read().Skip(20).Take(6));
      Assert.Equal(new[] { "Mute", "Roll Up", "DPI-" }, new[] { 1, 6, 4 }.Select(n => Get<Button>(form, "hts_key_btn_" + n).Text));
    }

    [Fact]
    public void RecordButtonBracketsTheKeyTimingsInTheStatusBar()
    {
      FormHTS form = Start();
      Button record = Get<Button>(form, "hts_micro_btn");
      MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
      MethodInfo keyUp = typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance);
      // The first click starts recording and the second ends it and writes the status bar.
      record.PerformClick();
      foreach (Keys key in new[] { Keys.A, Keys.B })
      {
        keyDown.Invoke(form, new object[] { new KeyEventArgs(key) });
        keyUp.Invoke(form, new object[] { new KeyEventArgs(key) });
      }
      record.PerformClick();
      // A key-down shows the key's name and a key-up its code in hexadecimal (Keys.A is 0x41),
      // with a number between each pair of events.
      Assert.Matches(@"^\[ A↓ - \d+ - 41↑ - \d+ - B↓ - \d+ - 42↑ \]$", Get<ToolStripStatusLabel>(form, "hts_status_label_1").Text);
    }

    [Fact]
    public void PollingRateIsSentOnRelease()
    {
      FormHTS form = Start();
      TrackBar trackBar = Get<TrackBar>(form, "hts_polling_rate_trackBar");
      // Polling rate is 1000 × 2^value: -1 gives 500 and 3 gives 8000, each sent only on Release.
      trackBar.Value = -1;
      Assert.Equal(1000, Read()[26]);
      Release(trackBar);
      Assert.Equal(500, Read()[26]);
      Assert.Equal("500 Hz", Get<Label>(form, "hts_polling_rate_label").Text);
      trackBar.Value = 3;
      Release(trackBar);
      Assert.Equal(8000, Read()[26]);
      Assert.Equal("8000 Hz", Get<Label>(form, "hts_polling_rate_label").Text);
    }

    [Fact]
    public void DebounceTimeIsSentOnRelease()
    {
      FormHTS form = Start();
      TrackBar trackBar = Get<TrackBar>(form, "hts_debounce_trackBar");
      // Debounce is the trackbar value in milliseconds, index 27, sent only on Release.
      trackBar.Value = 4;
      Assert.Equal(0, Read()[27]);
      Release(trackBar);
      Assert.Equal(4, Read()[27]);
      Assert.Equal("4 ms", Get<Label>(form, "hts_debounce_label").Text);
    }

    [Fact]
    public void LiftOffLowOrHigh()
    {
      FormHTS form = Start();
      Get<RadioButton>(form, "hts_liftoff_high_radioButton").Checked = true;
      // Lift-off is index 28: high 1, low 0.
      Assert.Equal(1, Read()[28]);
      Get<RadioButton>(form, "hts_liftoff_low_radioButton").Checked = true;
      Assert.Equal(0, Read()[28]);
    }

    [Fact]
    public void AngleSnapOnOrOff()
    {
      FormHTS form = Start();
      CheckBox angle = Get<CheckBox>(form, "hts_angle_checkBox");
      angle.Checked = true;
      // Angle snap is index 29.
      Assert.Equal(1, Read()[29]);
      Assert.Equal("Enabled", angle.Text);
      angle.Checked = false;
      Assert.Equal(0, Read()[29]);
      Assert.Equal("Disabled", angle.Text);
    }

    [Fact]
    public void MotionSyncOnOrOff()
    {
      FormHTS form = Start();
      CheckBox motion = Get<CheckBox>(form, "hts_motion_checkBox");
      motion.Checked = true;
      // Motion sync is index 30.
      Assert.Equal(1, Read()[30]);
      Assert.Equal("Enabled", motion.Text);
      motion.Checked = false;
      Assert.Equal(0, Read()[30]);
    }

    private static void Release(Control control)
    {
      // Releasing the mouse button over a trackbar ends its capture, so raising
      // OnMouseCaptureChanged stands for letting go of the thumb.
      typeof(Control).GetMethod("OnMouseCaptureChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }

    private static Button DialogButton(ColorDialog dialog, string name)
    {
      // Reads the dialog's button field by name so a test can click it while the dialog is open.
      return (Button) typeof(ColorDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
    }

    private static FormHTS Start()
    {
      FormHTS form = new FormHTS();
      form.Show();
      // DoEvents runs the messages queued by showing the form before a test inspects it.
      Application.DoEvents();
      return form;
    }

    private void Write(int[] memory)
    {
      // Four bytes per integer in BitConverter order, the same layout that Read decodes.
      File.WriteAllBytes(this.device, memory.SelectMany(BitConverter.GetBytes).ToArray());
    }

    private int[] Read()
    {
      byte[] bytes = File.ReadAllBytes(this.device);
      // Trailing bytes short of a whole integer are ignored.
      return Enumerable.Range(0, bytes.Length / 4).Select(i => BitConverter.ToInt32(bytes, 4 * i)).ToArray();
    }

    private static T Get<T>(FormHTS form, string name)
    {
      // A wrong name makes GetField return null, and the call then throws.
      return (T) typeof(FormHTS).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    private static IEnumerable<T> Controls<T>(FormHTS form, string prefix)
    {
      // Yields prefix1 to prefix7 in that order, matching stages 0 to 6.
      return Enumerable.Range(1, 7).Select(n => Get<T>(form, prefix + n));
    }

    // Runs action and answers every message box that it opens with the button named answer;
    // returns the boxes' texts.
    private static List<string> Answer(string answer, Action action)
    {
      List<string> texts = new List<string>();
      WhileOpen(box =>
      {
        // Each message box is an open form whose private msgbox_text field holds its text.
        texts.Add((string) box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
        Button button = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer);
        // A box with no button of that text is closed instead, so the action can still return.
        if (button == null)
          box.Close();
        else
          button.PerformClick();
      }, action);
      return texts;
    }

    // Runs action and hands each dialog that it opens, once, to answer, which closes it.
    private static void WhileOpen(Action<Form> answer, Action action)
    {
      // A dialog stays visible over several ticks, so the set makes sure it is answered only once.
      HashSet<Form> answered = new HashSet<Form>();
      // A Windows Forms timer ticks on the UI thread through the modal dialog's own message loop,
      // which is what lets it answer while action is blocked.
      System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
      timer.Tick += (sender, e) =>
      {
        // The main form and hidden forms are skipped; the list is copied because answering closes
        // forms.
        foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => !(f is FormHTS) && f.Visible).ToList())
        {
          if (answered.Add(dialog))
            answer(dialog);
        }
      };
      timer.Start();
      try
      {
        action();
      }
      finally
      {
        // Disposed in finally so the timer stops even when action throws.
        timer.Dispose();
      }
    }
  }
}
