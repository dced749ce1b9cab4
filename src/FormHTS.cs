/*
 * Shows and changes a mouse's settings in a Windows Forms window: DPI stages and their LED colors,
 * LED state and effect, six key functions, polling rate, debounce, lift-off, angle snap and motion
 * sync, plus battery and charging. Module1.hts_init returns a pointer to a block of 32-bit ints.
 * hts_init_all_data copies that block into the hts_* fields, and update_ui copies the fields into
 * the controls. Each user change updates one field, sends it through a Module1.hts_set_* call and
 * redraws. Handlers that update_ui itself triggers see an equal field and return, which stops any
 * echo loop.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Management;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace MouseHTS
{
  public partial class FormHTS : Form
  {
    /// <summary>
    /// Container for the designer's non-control components; hts_key_menu and timer1 are created
    /// with it, so disposing it disposes both.
    /// </summary>
    private IContainer components = null;
    private PictureBox pictureBox1;
    private GroupBox groupBox1;
    private Button hts_dpi_btn_1;
    private Button hts_dpi_btn_2;
    private Button hts_dpi_btn_3;
    private Button hts_dpi_btn_4;
    private Button hts_dpi_btn_5;
    private Button hts_dpi_btn_6;
    private Button hts_dpi_btn_7;
    private TrackBar hts_dpi_trackBar;
    private Label hts_dpi_level_label;
    private ComboBox hts_dpi_level_combo;
    /// <summary>
    /// DPI stage buttons in stage order: a button's index here is the stage number that
    /// hts_dpi_btn_Click sends and update_ui highlights.
    /// </summary>
    protected readonly Collection<Button> hts_dpi_btns;
    private Button hts_dpi_color_btn;
    private ColorDialog hts_dpi_color_dialog;
    private Label hts_dpi_color_label;
    private StatusStrip hts_status;
    private ToolStripStatusLabel hts_status_label_1;
    private Button hts_key_btn_1;
    /// <summary>
    /// Set on each ValueChanged of the DPI trackbar and cleared when MouseCaptureChanged sends the
    /// value, so a drag across many positions produces one send.
    /// </summary>
    private bool is_dpi_value_changed;
    private Button hts_key_btn_2;
    private Button hts_key_btn_3;
    private Button hts_key_btn_4;
    private Button hts_key_btn_5;
    private Button hts_key_btn_6;
    /// <summary>
    /// Key buttons indexed by key slot, filled in the constructor in the order ①②③⑥⑤④, so slot 3
    /// shows on button ⑥ and slot 5 on button ④.
    /// </summary>
    protected readonly Collection<Button> hts_key_btns;
    private GroupBox groupBox2;
    private ContextMenuStrip hts_key_menu;
    private ToolStripMenuItem Left_ToolStripMenuItem;
    private ToolStripMenuItem Right_ToolStripMenuItem;
    private ToolStripMenuItem Middle_ToolStripMenuItem;
    private ToolStripMenuItem DPI_ToolStripMenuItem;
    private ToolStripMenuItem DPIadd_ToolStripMenuItem;
    private ToolStripMenuItem DPIsub_ToolStripMenuItem;
    private ToolStripMenuItem DPIloop_ToolStripMenuItem;
    private ToolStripMenuItem Media_ToolStripMenuItem;
    /// <summary>
    /// Menu items indexed by key function code: hts_keys holds positions in this collection, so the
    /// order in which the constructor adds them fixes each code, from 0 for Left Key to 25 for
    /// Polling Rate Loop.
    /// </summary>
    protected readonly Collection<ToolStripItem> hts_key_ToolStripMenuItems;
    /// <summary>
    /// Slot of the key button that last opened hts_key_menu; hts_key_submenu_btn_Click writes the
    /// chosen function into this slot.
    /// </summary>
    private int which_btn_clicked;
    private Label label1;
    private Label label5;
    private Label label4;
    private Label label3;
    private Label label2;
    private Label label6;
    private ToolStripMenuItem Backward_ToolStripMenuItem;
    private ToolStripMenuItem Forward_ToolStripMenuItem;
    private ToolStripMenuItem Rollup_ToolStripMenuItem;
    private ToolStripMenuItem Rolldown_ToolStripMenuItem;
    private ToolStripMenuItem Disable_ToolStripMenuItem;
    private ToolStripMenuItem Player_ToolStripMenuItem;
    private ToolStripMenuItem Pause_ToolStripMenuItem;
    private ToolStripMenuItem Previous_ToolStripMenuItem;
    private ToolStripMenuItem Next_ToolStripMenuItem;
    private ToolStripMenuItem Stop_ToolStripMenuItem;
    private ToolStripMenuItem Mute_ToolStripMenuItem;
    private ToolStripMenuItem Volumeadd_ToolStripMenuItem;
    private ToolStripMenuItem Volumesub_ToolStripMenuItem;
    private ToolStripMenuItem Mail_ToolStripMenuItem;
    private ToolStripMenuItem Calculator_ToolStripMenuItem;
    private ToolStripMenuItem Explorer_ToolStripMenuItem;
    private ToolStripMenuItem Home_ToolStripMenuItem;
    private Label hts_dpi_max_label;
    private Label label7;
    private GroupBox groupBox3;
    private ProgressBar hts_battery_progressBar;
    private CheckBox hts_angle_checkBox;
    private Label label11;
    private RadioButton hts_liftoff_high_radioButton;
    private RadioButton hts_liftoff_low_radioButton;
    private Label label10;
    private Label hts_debounce_label;
    private TrackBar hts_debounce_trackBar;
    private Label label9;
    private Label label12;
    private bool is_debounce_value_changed;
    private Label hts_polling_rate_label;
    private TrackBar hts_polling_rate_trackBar;
    private Label label14;
    private Button hts_reset_button;
    private bool is_polling_value_changed;
    /// <summary>
    /// Time of the last key-down; together with end, the time of the last key-up, it gives hold
    /// times and the gaps between keys while recording.
    /// </summary>
    private DateTime start;
    private DateTime end;
    private bool is_recording;
    private bool is_newkey;
    /// <summary>
    /// False until the first key-down of a recording, which writes no gap; stopping a recording
    /// clears it again.
    /// </summary>
    private bool is_start;
    private GroupBox groupBox4;
    private Label label15;
    private CheckBox hts_led_state_checkBox;
    private Label label13;
    private Label mousename;
    private RadioButton hts_led_breath_radioButton;
    private RadioButton hts_led_static_radioButton;
    private ToolStripMenuItem pollingRate_ToolStripMenuItem;
    private ToolStripMenuItem pollingRate_Add_ToolStripMenuItem;
    private ToolStripMenuItem pollingRate_Sub_ToolStripMenuItem;
    private ToolStripMenuItem pollingRate_Loop_ToolStripMenuItem;
    private Button refresh_btn;
    private Button hts_micro_btn;
    private System.Windows.Forms.Timer timer1;
    private CheckBox hts_motion_checkBox;
    private Label label8;
    private PictureBox pictureBox2;
    private PictureBox pictureBox3;
    private Label hts_charging_label;
    /// <summary>
    /// Assigned straight to the progress bar, so it must lie in the bar's default 0 to 100 range or
    /// the assignment throws ArgumentOutOfRangeException.
    /// </summary>
    private int hts_battery;
    private int hts_charging;
    /// <summary>
    /// Number of DPI stages in use, 1 to 7; update_ui disables stage buttons at or past it and
    /// selects combo entry count - 1.
    /// </summary>
    private int hts_dpi_count;
    /// <summary>
    /// Zero-based current stage, an index into hts_dpi_values, hts_dpi_colors and hts_dpi_btns.
    /// </summary>
    private int hts_dpi_stage;
    private readonly int[] hts_dpi_values = new int[7];
    /// <summary>
    /// Colors as 0xRRGGBB with no alpha byte, the form in which hts_dpi_color_btn_Click stores
    /// them.
    /// </summary>
    private readonly int[] hts_dpi_colors = new int[7];
    private int hts_led_on;
    private int hts_led_effect;
    /// <summary>
    /// Function code for each key slot, each one an index into hts_key_ToolStripMenuItems.
    /// </summary>
    private readonly int[] hts_keys = new int[6];
    /// <summary>
    /// Rate in Hz; update_ui needs 250 times a power of two, from 250 to 8000, to land inside the
    /// trackbar's range.
    /// </summary>
    private int hts_polling_rate;
    private int hts_debounce;
    private int hts_liftoff;
    private int hts_angle_snap;
    private int hts_motion_sync;

    /// <summary>
    /// Creates each control, sets its layout and wires its events. The ranges set here bound what
    /// update_ui may show: the DPI trackbar runs 0 to 290, debounce 0 to 4 and polling rate -2 to
    /// 3, and a Value outside them throws. KeyPreview lets the form's KeyDown and KeyUp see keys
    /// before the focused control, which the key recorder relies on. timer1 starts enabled with a
    /// 60000 ms interval.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (FormHTS));
      this.pictureBox1 = new PictureBox();
      this.hts_dpi_btn_1 = new Button();
      this.hts_dpi_btn_2 = new Button();
      this.hts_dpi_btn_3 = new Button();
      this.hts_dpi_btn_4 = new Button();
      this.hts_dpi_btn_5 = new Button();
      this.hts_dpi_btn_6 = new Button();
      this.hts_dpi_btn_7 = new Button();
      this.hts_dpi_trackBar = new TrackBar();
      this.hts_key_btn_1 = new Button();
      this.hts_key_menu = new ContextMenuStrip(this.components);
      this.Left_ToolStripMenuItem = new ToolStripMenuItem();
      this.Right_ToolStripMenuItem = new ToolStripMenuItem();
      this.Middle_ToolStripMenuItem = new ToolStripMenuItem();
      this.Backward_ToolStripMenuItem = new ToolStripMenuItem();
      this.Forward_ToolStripMenuItem = new ToolStripMenuItem();
      this.Rollup_ToolStripMenuItem = new ToolStripMenuItem();
      this.Rolldown_ToolStripMenuItem = new ToolStripMenuItem();
      this.Disable_ToolStripMenuItem = new ToolStripMenuItem();
      this.DPI_ToolStripMenuItem = new ToolStripMenuItem();
      this.DPIadd_ToolStripMenuItem = new ToolStripMenuItem();
      this.DPIsub_ToolStripMenuItem = new ToolStripMenuItem();
      this.DPIloop_ToolStripMenuItem = new ToolStripMenuItem();
      this.Media_ToolStripMenuItem = new ToolStripMenuItem();
      this.Player_ToolStripMenuItem = new ToolStripMenuItem();
      this.Pause_ToolStripMenuItem = new ToolStripMenuItem();
      this.Previous_ToolStripMenuItem = new ToolStripMenuItem();
      this.Next_ToolStripMenuItem = new ToolStripMenuItem();
      this.Stop_ToolStripMenuItem = new ToolStripMenuItem();
      this.Mute_ToolStripMenuItem = new ToolStripMenuItem();
      this.Volumeadd_ToolStripMenuItem = new ToolStripMenuItem();
      this.Volumesub_ToolStripMenuItem = new ToolStripMenuItem();
      this.Mail_ToolStripMenuItem = new ToolStripMenuItem();
      this.Calculator_ToolStripMenuItem = new ToolStripMenuItem();
      this.Explorer_ToolStripMenuItem = new ToolStripMenuItem();
      this.Home_ToolStripMenuItem = new ToolStripMenuItem();
      this.pollingRate_ToolStripMenuItem = new ToolStripMenuItem();
      this.pollingRate_Add_ToolStripMenuItem = new ToolStripMenuItem();
      this.pollingRate_Sub_ToolStripMenuItem = new ToolStripMenuItem();
      this.pollingRate_Loop_ToolStripMenuItem = new ToolStripMenuItem();
      this.groupBox1 = new GroupBox();
      this.groupBox4 = new GroupBox();
      this.hts_led_breath_radioButton = new RadioButton();
      this.hts_led_static_radioButton = new RadioButton();
      this.label15 = new Label();
      this.hts_led_state_checkBox = new CheckBox();
      this.label13 = new Label();
      this.hts_dpi_color_label = new Label();
      this.hts_dpi_color_btn = new Button();
      this.hts_dpi_max_label = new Label();
      this.label7 = new Label();
      this.hts_dpi_level_label = new Label();
      this.hts_dpi_level_combo = new ComboBox();
      this.hts_key_btn_2 = new Button();
      this.hts_dpi_color_dialog = new ColorDialog();
      this.hts_status = new StatusStrip();
      this.hts_status_label_1 = new ToolStripStatusLabel();
      this.hts_key_btn_3 = new Button();
      this.hts_key_btn_4 = new Button();
      this.hts_key_btn_5 = new Button();
      this.hts_key_btn_6 = new Button();
      this.groupBox2 = new GroupBox();
      this.label6 = new Label();
      this.label5 = new Label();
      this.label4 = new Label();
      this.label3 = new Label();
      this.label2 = new Label();
      this.label1 = new Label();
      this.groupBox3 = new GroupBox();
      this.hts_motion_checkBox = new CheckBox();
      this.label8 = new Label();
      this.hts_charging_label = new Label();
      this.label12 = new Label();
      this.hts_battery_progressBar = new ProgressBar();
      this.hts_angle_checkBox = new CheckBox();
      this.label11 = new Label();
      this.hts_liftoff_high_radioButton = new RadioButton();
      this.hts_liftoff_low_radioButton = new RadioButton();
      this.label10 = new Label();
      this.hts_debounce_label = new Label();
      this.hts_debounce_trackBar = new TrackBar();
      this.label9 = new Label();
      this.hts_polling_rate_label = new Label();
      this.hts_polling_rate_trackBar = new TrackBar();
      this.label14 = new Label();
      this.hts_reset_button = new Button();
      this.mousename = new Label();
      this.refresh_btn = new Button();
      this.hts_micro_btn = new Button();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.pictureBox2 = new PictureBox();
      this.pictureBox3 = new PictureBox();
      ((ISupportInitialize) this.pictureBox1).BeginInit();
      this.hts_dpi_trackBar.BeginInit();
      this.hts_key_menu.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.groupBox4.SuspendLayout();
      this.hts_status.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.hts_debounce_trackBar.BeginInit();
      this.hts_polling_rate_trackBar.BeginInit();
      ((ISupportInitialize) this.pictureBox2).BeginInit();
      ((ISupportInitialize) this.pictureBox3).BeginInit();
      this.SuspendLayout();
      this.pictureBox1.Image = componentResourceManager.GetObject("pictureBox1.Image") as Image;
      this.pictureBox1.InitialImage = componentResourceManager.GetObject("pictureBox1.InitialImage") as Image;
      this.pictureBox1.Location = new Point(219, 69);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new Size(467, 387);
      this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
      this.pictureBox1.TabIndex = 0;
      this.pictureBox1.TabStop = false;
      this.pictureBox1.WaitOnLoad = true;
      this.hts_dpi_btn_1.FlatAppearance.BorderColor = Color.FromArgb(255, 128, 0);
      this.hts_dpi_btn_1.Location = new Point(33, 128);
      this.hts_dpi_btn_1.Name = "hts_dpi_btn_1";
      this.hts_dpi_btn_1.Size = new Size(75, 23);
      this.hts_dpi_btn_1.TabIndex = 11;
      this.hts_dpi_btn_1.Text = "400";
      this.hts_dpi_btn_1.UseVisualStyleBackColor = true;
      this.hts_dpi_btn_1.Click += new EventHandler(this.hts_dpi_btn_Click);
      this.hts_dpi_btn_2.FlatAppearance.BorderColor = Color.FromArgb(255, 128, 0);
      this.hts_dpi_btn_2.Location = new Point(114, 128);
      this.hts_dpi_btn_2.Name = "hts_dpi_btn_2";
      this.hts_dpi_btn_2.Size = new Size(75, 23);
      this.hts_dpi_btn_2.TabIndex = 12;
      this.hts_dpi_btn_2.Text = "800";
      this.hts_dpi_btn_2.UseVisualStyleBackColor = true;
      this.hts_dpi_btn_2.Click += new EventHandler(this.hts_dpi_btn_Click);
      this.hts_dpi_btn_3.FlatAppearance.BorderColor = Color.FromArgb(255, 128, 0);
      this.hts_dpi_btn_3.Location = new Point(195, 128);
      this.hts_dpi_btn_3.Name = "hts_dpi_btn_3";
      this.hts_dpi_btn_3.Size = new Size(75, 23);
      this.hts_dpi_btn_3.TabIndex = 13;
      this.hts_dpi_btn_3.Text = "1200";
      this.hts_dpi_btn_3.UseVisualStyleBackColor = true;
      this.hts_dpi_btn_3.Click += new EventHandler(this.hts_dpi_btn_Click);
      this.hts_dpi_btn_4.FlatAppearance.BorderColor = Color.FromArgb(255, 128, 0);
      this.hts_dpi_btn_4.Location = new Point(276, 128);
      this.hts_dpi_btn_4.Name = "hts_dpi_btn_4";
      this.hts_dpi_btn_4.Size = new Size(75, 23);
      this.hts_dpi_btn_4.TabIndex = 14;
      this.hts_dpi_btn_4.Text = "1600";
      this.hts_dpi_btn_4.UseVisualStyleBackColor = true;
      this.hts_dpi_btn_4.Click += new EventHandler(this.hts_dpi_btn_Click);
      this.hts_dpi_btn_5.FlatAppearance.BorderColor = Color.FromArgb(255, 128, 0);
      this.hts_dpi_btn_5.Location = new Point(357, 128);
      this.hts_dpi_btn_5.Name = "hts_dpi_btn_5";
      this.hts_dpi_btn_5.Size = new Size(75, 23);
      this.hts_dpi_btn_5.TabIndex = 15;
      this.hts_dpi_btn_5.Text = "2000";
      this.hts_dpi_btn_5.UseVisualStyleBackColor = true;
      this.hts_dpi_btn_5.Click += new EventHandler(this.hts_dpi_btn_Click);
      this.hts_dpi_btn_6.FlatAppearance.BorderColor = Color.FromArgb(255, 128, 0);
      this.hts_dpi_btn_6.Location = new Point(438, 128);
      this.hts_dpi_btn_6.Name = "hts_dpi_btn_6";
      this.hts_dpi_btn_6.Size = new Size(75, 23);
      this.hts_dpi_btn_6.TabIndex = 16;
      this.hts_dpi_btn_6.Text = "4000";
      this.hts_dpi_btn_6.UseVisualStyleBackColor = true;
      this.hts_dpi_btn_6.Click += new EventHandler(this.hts_dpi_btn_Click);
      this.hts_dpi_btn_7.FlatAppearance.BorderColor = Color.FromArgb(255, 128, 0);
      this.hts_dpi_btn_7.Location = new Point(519, 128);
      this.hts_dpi_btn_7.Name = "hts_dpi_btn_7";
      this.hts_dpi_btn_7.Size = new Size(75, 23);
      this.hts_dpi_btn_7.TabIndex = 17;
      this.hts_dpi_btn_7.Text = "8000";
      this.hts_dpi_btn_7.UseVisualStyleBackColor = true;
      this.hts_dpi_btn_7.Click += new EventHandler(this.hts_dpi_btn_Click);
      this.hts_dpi_trackBar.LargeChange = 0;
      this.hts_dpi_trackBar.Location = new Point(133, 167);
      this.hts_dpi_trackBar.Maximum = 290;
      this.hts_dpi_trackBar.Name = "hts_dpi_trackBar";
      this.hts_dpi_trackBar.Size = new Size(375, 45);
      this.hts_dpi_trackBar.SmallChange = 0;
      this.hts_dpi_trackBar.TabIndex = 8;
      this.hts_dpi_trackBar.TabStop = false;
      this.hts_dpi_trackBar.TickStyle = TickStyle.None;
      this.hts_dpi_trackBar.Value = 1;
      this.hts_dpi_trackBar.ValueChanged += new EventHandler(this.hts_dpi_trackBar_ValueChanged);
      this.hts_dpi_trackBar.MouseCaptureChanged += new EventHandler(this.hts_dpi_trackBar_MouseCaptureChanged);
      this.hts_key_btn_1.Location = new Point(62, 25);
      this.hts_key_btn_1.Name = "hts_key_btn_1";
      this.hts_key_btn_1.Size = new Size(139, 25);
      this.hts_key_btn_1.TabIndex = 1;
      this.hts_key_btn_1.Text = "Left Key";
      this.hts_key_btn_1.UseVisualStyleBackColor = true;
      this.hts_key_btn_1.Click += new EventHandler(this.hts_key_btn_Click);
      this.hts_key_menu.ImageScalingSize = new Size(24, 24);
      this.hts_key_menu.Items.AddRange(new ToolStripItem[11]
      {
        (ToolStripItem) this.Left_ToolStripMenuItem,
        (ToolStripItem) this.Right_ToolStripMenuItem,
        (ToolStripItem) this.Middle_ToolStripMenuItem,
        (ToolStripItem) this.Backward_ToolStripMenuItem,
        (ToolStripItem) this.Forward_ToolStripMenuItem,
        (ToolStripItem) this.Rollup_ToolStripMenuItem,
        (ToolStripItem) this.Rolldown_ToolStripMenuItem,
        (ToolStripItem) this.Disable_ToolStripMenuItem,
        (ToolStripItem) this.DPI_ToolStripMenuItem,
        (ToolStripItem) this.Media_ToolStripMenuItem,
        (ToolStripItem) this.pollingRate_ToolStripMenuItem
      });
      this.hts_key_menu.Name = "hts_key_menu";
      this.hts_key_menu.Size = new Size(146, 246);
      this.Left_ToolStripMenuItem.Name = "Left_ToolStripMenuItem";
      this.Left_ToolStripMenuItem.Size = new Size(145, 22);
      this.Left_ToolStripMenuItem.Text = "Left Key";
      this.Right_ToolStripMenuItem.Name = "Right_ToolStripMenuItem";
      this.Right_ToolStripMenuItem.Size = new Size(145, 22);
      this.Right_ToolStripMenuItem.Text = "Right Key";
      this.Middle_ToolStripMenuItem.Name = "Middle_ToolStripMenuItem";
      this.Middle_ToolStripMenuItem.Size = new Size(145, 22);
      this.Middle_ToolStripMenuItem.Text = "Middle Key";
      this.Backward_ToolStripMenuItem.Name = "Backward_ToolStripMenuItem";
      this.Backward_ToolStripMenuItem.Size = new Size(145, 22);
      this.Backward_ToolStripMenuItem.Text = "Backward";
      this.Forward_ToolStripMenuItem.Name = "Forward_ToolStripMenuItem";
      this.Forward_ToolStripMenuItem.Size = new Size(145, 22);
      this.Forward_ToolStripMenuItem.Text = "Forward";
      this.Rollup_ToolStripMenuItem.Name = "Rollup_ToolStripMenuItem";
      this.Rollup_ToolStripMenuItem.Size = new Size(145, 22);
      this.Rollup_ToolStripMenuItem.Text = "Roll Up";
      this.Rolldown_ToolStripMenuItem.Name = "Rolldown_ToolStripMenuItem";
      this.Rolldown_ToolStripMenuItem.Size = new Size(145, 22);
      this.Rolldown_ToolStripMenuItem.Text = "Roll Down";
      this.Disable_ToolStripMenuItem.Name = "Disable_ToolStripMenuItem";
      this.Disable_ToolStripMenuItem.Size = new Size(145, 22);
      this.Disable_ToolStripMenuItem.Text = "Disable";
      this.DPI_ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[3]
      {
        (ToolStripItem) this.DPIadd_ToolStripMenuItem,
        (ToolStripItem) this.DPIsub_ToolStripMenuItem,
        (ToolStripItem) this.DPIloop_ToolStripMenuItem
      });
      this.DPI_ToolStripMenuItem.Name = "DPI_ToolStripMenuItem";
      this.DPI_ToolStripMenuItem.Size = new Size(145, 22);
      this.DPI_ToolStripMenuItem.Text = "DPI";
      this.DPIadd_ToolStripMenuItem.Name = "DPIadd_ToolStripMenuItem";
      this.DPIadd_ToolStripMenuItem.Size = new Size(130, 22);
      this.DPIadd_ToolStripMenuItem.Text = "DPI+";
      this.DPIsub_ToolStripMenuItem.Name = "DPIsub_ToolStripMenuItem";
      this.DPIsub_ToolStripMenuItem.Size = new Size(130, 22);
      this.DPIsub_ToolStripMenuItem.Text = "DPI-";
      this.DPIloop_ToolStripMenuItem.Name = "DPIloop_ToolStripMenuItem";
      this.DPIloop_ToolStripMenuItem.Size = new Size(130, 22);
      this.DPIloop_ToolStripMenuItem.Text = "DPI Loop";
      this.Media_ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[12]
      {
        (ToolStripItem) this.Player_ToolStripMenuItem,
        (ToolStripItem) this.Pause_ToolStripMenuItem,
        (ToolStripItem) this.Previous_ToolStripMenuItem,
        (ToolStripItem) this.Next_ToolStripMenuItem,
        (ToolStripItem) this.Stop_ToolStripMenuItem,
        (ToolStripItem) this.Mute_ToolStripMenuItem,
        (ToolStripItem) this.Volumeadd_ToolStripMenuItem,
        (ToolStripItem) this.Volumesub_ToolStripMenuItem,
        (ToolStripItem) this.Mail_ToolStripMenuItem,
        (ToolStripItem) this.Calculator_ToolStripMenuItem,
        (ToolStripItem) this.Explorer_ToolStripMenuItem,
        (ToolStripItem) this.Home_ToolStripMenuItem
      });
      this.Media_ToolStripMenuItem.Name = "Media_ToolStripMenuItem";
      this.Media_ToolStripMenuItem.Size = new Size(145, 22);
      this.Media_ToolStripMenuItem.Text = "Media";
      this.Player_ToolStripMenuItem.Name = "Player_ToolStripMenuItem";
      this.Player_ToolStripMenuItem.Size = new Size(159, 22);
      this.Player_ToolStripMenuItem.Text = "Player";
      this.Pause_ToolStripMenuItem.Name = "Pause_ToolStripMenuItem";
      this.Pause_ToolStripMenuItem.Size = new Size(159, 22);
      this.Pause_ToolStripMenuItem.Text = "Play/Pause";
      this.Previous_ToolStripMenuItem.Name = "Previous_ToolStripMenuItem";
      this.Previous_ToolStripMenuItem.Size = new Size(159, 22);
      this.Previous_ToolStripMenuItem.Text = "Previous Song";
      this.Next_ToolStripMenuItem.Name = "Next_ToolStripMenuItem";
      this.Next_ToolStripMenuItem.Size = new Size(159, 22);
      this.Next_ToolStripMenuItem.Text = "Next Song";
      this.Stop_ToolStripMenuItem.Name = "Stop_ToolStripMenuItem";
      this.Stop_ToolStripMenuItem.Size = new Size(159, 22);
      this.Stop_ToolStripMenuItem.Text = "Stop";
      this.Mute_ToolStripMenuItem.Name = "Mute_ToolStripMenuItem";
      this.Mute_ToolStripMenuItem.Size = new Size(159, 22);
      this.Mute_ToolStripMenuItem.Text = "Mute";
      this.Volumeadd_ToolStripMenuItem.Name = "Volumeadd_ToolStripMenuItem";
      this.Volumeadd_ToolStripMenuItem.Size = new Size(159, 22);
      this.Volumeadd_ToolStripMenuItem.Text = "Volume+";
      this.Volumesub_ToolStripMenuItem.Name = "Volumesub_ToolStripMenuItem";
      this.Volumesub_ToolStripMenuItem.Size = new Size(159, 22);
      this.Volumesub_ToolStripMenuItem.Text = "Volume-";
      this.Mail_ToolStripMenuItem.Name = "Mail_ToolStripMenuItem";
      this.Mail_ToolStripMenuItem.Size = new Size(159, 22);
      this.Mail_ToolStripMenuItem.Text = "Mail";
      this.Calculator_ToolStripMenuItem.Name = "Calculator_ToolStripMenuItem";
      this.Calculator_ToolStripMenuItem.Size = new Size(159, 22);
      this.Calculator_ToolStripMenuItem.Text = "Calculator";
      this.Explorer_ToolStripMenuItem.Name = "Explorer_ToolStripMenuItem";
      this.Explorer_ToolStripMenuItem.Size = new Size(159, 22);
      this.Explorer_ToolStripMenuItem.Text = "Explorer";
      this.Home_ToolStripMenuItem.Name = "Home_ToolStripMenuItem";
      this.Home_ToolStripMenuItem.Size = new Size(159, 22);
      this.Home_ToolStripMenuItem.Text = "Home Page";
      this.pollingRate_ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[3]
      {
        (ToolStripItem) this.pollingRate_Add_ToolStripMenuItem,
        (ToolStripItem) this.pollingRate_Sub_ToolStripMenuItem,
        (ToolStripItem) this.pollingRate_Loop_ToolStripMenuItem
      });
      this.pollingRate_ToolStripMenuItem.Name = "pollingRate_ToolStripMenuItem";
      this.pollingRate_ToolStripMenuItem.Size = new Size(145, 22);
      this.pollingRate_ToolStripMenuItem.Text = "Polling Rate";
      this.pollingRate_Add_ToolStripMenuItem.Name = "pollingRate_Add_ToolStripMenuItem";
      this.pollingRate_Add_ToolStripMenuItem.Size = new Size(179, 22);
      this.pollingRate_Add_ToolStripMenuItem.Text = "Polling Rate+";
      this.pollingRate_Sub_ToolStripMenuItem.Name = "pollingRate_Sub_ToolStripMenuItem";
      this.pollingRate_Sub_ToolStripMenuItem.Size = new Size(179, 22);
      this.pollingRate_Sub_ToolStripMenuItem.Text = "Polling Rate-";
      this.pollingRate_Loop_ToolStripMenuItem.Name = "pollingRate_Loop_ToolStripMenuItem";
      this.pollingRate_Loop_ToolStripMenuItem.Size = new Size(179, 22);
      this.pollingRate_Loop_ToolStripMenuItem.Text = "Polling Rate Loop";
      this.groupBox1.Controls.Add((Control) this.groupBox4);
      this.groupBox1.Controls.Add((Control) this.hts_dpi_max_label);
      this.groupBox1.Controls.Add((Control) this.label7);
      this.groupBox1.Controls.Add((Control) this.hts_dpi_level_label);
      this.groupBox1.Controls.Add((Control) this.hts_dpi_trackBar);
      this.groupBox1.Controls.Add((Control) this.hts_dpi_level_combo);
      this.groupBox1.Controls.Add((Control) this.hts_dpi_btn_1);
      this.groupBox1.Controls.Add((Control) this.hts_dpi_btn_7);
      this.groupBox1.Controls.Add((Control) this.hts_dpi_btn_2);
      this.groupBox1.Controls.Add((Control) this.hts_dpi_btn_6);
      this.groupBox1.Controls.Add((Control) this.hts_dpi_btn_3);
      this.groupBox1.Controls.Add((Control) this.hts_dpi_btn_5);
      this.groupBox1.Controls.Add((Control) this.hts_dpi_btn_4);
      this.groupBox1.Location = new Point(125, 480);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new Size(634, 222);
      this.groupBox1.TabIndex = 18;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "DPI";
      this.groupBox4.Controls.Add((Control) this.hts_led_breath_radioButton);
      this.groupBox4.Controls.Add((Control) this.hts_led_static_radioButton);
      this.groupBox4.Controls.Add((Control) this.label15);
      this.groupBox4.Controls.Add((Control) this.hts_led_state_checkBox);
      this.groupBox4.Controls.Add((Control) this.label13);
      this.groupBox4.Controls.Add((Control) this.hts_dpi_color_label);
      this.groupBox4.Controls.Add((Control) this.hts_dpi_color_btn);
      this.groupBox4.Location = new Point(33, 21);
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.Size = new Size(561, 50);
      this.groupBox4.TabIndex = 30;
      this.groupBox4.TabStop = false;
      this.groupBox4.Text = "LED";
      this.hts_led_breath_radioButton.AutoSize = true;
      this.hts_led_breath_radioButton.Checked = true;
      this.hts_led_breath_radioButton.Location = new Point(316, 21);
      this.hts_led_breath_radioButton.Name = "hts_led_breath_radioButton";
      this.hts_led_breath_radioButton.Size = new Size(59, 16);
      this.hts_led_breath_radioButton.TabIndex = 26;
      this.hts_led_breath_radioButton.TabStop = true;
      this.hts_led_breath_radioButton.Text = "Breath";
      this.hts_led_breath_radioButton.UseVisualStyleBackColor = true;
      this.hts_led_static_radioButton.AutoSize = true;
      this.hts_led_static_radioButton.Location = new Point(241, 21);
      this.hts_led_static_radioButton.Name = "hts_led_static_radioButton";
      this.hts_led_static_radioButton.Size = new Size(59, 16);
      this.hts_led_static_radioButton.TabIndex = 25;
      this.hts_led_static_radioButton.Text = "Static";
      this.hts_led_static_radioButton.UseVisualStyleBackColor = true;
      this.hts_led_static_radioButton.CheckedChanged += new EventHandler(this.hts_led_static_radioButton_CheckedChanged);
      this.label15.AutoSize = true;
      this.label15.Location = new Point(182, 22);
      this.label15.Name = "label15";
      this.label15.Size = new Size(59, 12);
      this.label15.TabIndex = 24;
      this.label15.Text = "Effect : ";
      this.hts_led_state_checkBox.AutoSize = true;
      this.hts_led_state_checkBox.Checked = true;
      this.hts_led_state_checkBox.CheckState = CheckState.Checked;
      this.hts_led_state_checkBox.Location = new Point(88, 22);
      this.hts_led_state_checkBox.Name = "hts_led_state_checkBox";
      this.hts_led_state_checkBox.Size = new Size(36, 16);
      this.hts_led_state_checkBox.TabIndex = 23;
      this.hts_led_state_checkBox.Text = "On";
      this.hts_led_state_checkBox.UseVisualStyleBackColor = true;
      this.hts_led_state_checkBox.CheckedChanged += new EventHandler(this.hts_led_state_checkBox_CheckedChanged);
      this.label13.AutoSize = true;
      this.label13.Location = new Point(28, 22);
      this.label13.Name = "label13";
      this.label13.Size = new Size(53, 12);
      this.label13.TabIndex = 22;
      this.label13.Text = "State : ";
      this.hts_dpi_color_label.AutoSize = true;
      this.hts_dpi_color_label.Location = new Point(439, 22);
      this.hts_dpi_color_label.Name = "hts_dpi_color_label";
      this.hts_dpi_color_label.Size = new Size(53, 12);
      this.hts_dpi_color_label.TabIndex = 21;
      this.hts_dpi_color_label.Text = "Color : ";
      this.hts_dpi_color_btn.BackColor = Color.LightSteelBlue;
      this.hts_dpi_color_btn.FlatAppearance.BorderColor = Color.White;
      this.hts_dpi_color_btn.FlatAppearance.BorderSize = 0;
      this.hts_dpi_color_btn.FlatStyle = FlatStyle.Flat;
      this.hts_dpi_color_btn.Location = new Point(498, 13);
      this.hts_dpi_color_btn.Name = "hts_dpi_color_btn";
      this.hts_dpi_color_btn.Size = new Size(30, 30);
      this.hts_dpi_color_btn.TabIndex = 1;
      this.hts_dpi_color_btn.UseVisualStyleBackColor = false;
      this.hts_dpi_color_btn.Click += new EventHandler(this.hts_dpi_color_btn_Click);
      this.hts_dpi_max_label.AutoSize = true;
      this.hts_dpi_max_label.Location = new Point(510, 171);
      this.hts_dpi_max_label.Name = "hts_dpi_max_label";
      this.hts_dpi_max_label.Size = new Size(35, 12);
      this.hts_dpi_max_label.TabIndex = 23;
      this.hts_dpi_max_label.Text = "19000";
      this.label7.AutoSize = true;
      this.label7.Location = new Point(117, 171);
      this.label7.Name = "label7";
      this.label7.Size = new Size(17, 12);
      this.label7.TabIndex = 22;
      this.label7.Text = "50";
      this.hts_dpi_level_label.AutoSize = true;
      this.hts_dpi_level_label.Location = new Point(38, 92);
      this.hts_dpi_level_label.Name = "hts_dpi_level_label";
      this.hts_dpi_level_label.Size = new Size(77, 12);
      this.hts_dpi_level_label.TabIndex = 19;
      this.hts_dpi_level_label.Text = "DPI Level : ";
      this.hts_dpi_level_combo.FormattingEnabled = true;
      this.hts_dpi_level_combo.Items.AddRange(new object[7]
      {
        (object) "1",
        (object) "2",
        (object) "3",
        (object) "4",
        (object) "5",
        (object) "6",
        (object) "7"
      });
      this.hts_dpi_level_combo.Location = new Point(127, 89);
      this.hts_dpi_level_combo.Name = "hts_dpi_level_combo";
      this.hts_dpi_level_combo.Size = new Size(53, 20);
      this.hts_dpi_level_combo.TabIndex = 18;
      this.hts_dpi_level_combo.SelectionChangeCommitted += new EventHandler(this.hts_dpi_level_combo_SelectionChangeCommitted);
      this.hts_key_btn_2.Location = new Point(62, 71);
      this.hts_key_btn_2.Name = "hts_key_btn_2";
      this.hts_key_btn_2.Size = new Size(139, 25);
      this.hts_key_btn_2.TabIndex = 19;
      this.hts_key_btn_2.Text = "Right Key";
      this.hts_key_btn_2.UseVisualStyleBackColor = true;
      this.hts_key_btn_2.Click += new EventHandler(this.hts_key_btn_Click);
      this.hts_status.ImageScalingSize = new Size(24, 24);
      this.hts_status.Items.AddRange(new ToolStripItem[1]
      {
        (ToolStripItem) this.hts_status_label_1
      });
      this.hts_status.Location = new Point(0, 711);
      this.hts_status.Name = "hts_status";
      this.hts_status.Size = new Size(944, 22);
      this.hts_status.TabIndex = 21;
      this.hts_status.Text = "status";
      this.hts_status_label_1.Name = "hts_status_label_1";
      this.hts_status_label_1.Size = new Size(28, 17);
      this.hts_status_label_1.Text = "[   ]";
      this.hts_key_btn_3.Location = new Point(62, 117);
      this.hts_key_btn_3.Name = "hts_key_btn_3";
      this.hts_key_btn_3.Size = new Size(139, 25);
      this.hts_key_btn_3.TabIndex = 22;
      this.hts_key_btn_3.Text = "Middle Key";
      this.hts_key_btn_3.UseVisualStyleBackColor = true;
      this.hts_key_btn_3.Click += new EventHandler(this.hts_key_btn_Click);
      this.hts_key_btn_4.Location = new Point(62, 163);
      this.hts_key_btn_4.Name = "hts_key_btn_4";
      this.hts_key_btn_4.Size = new Size(139, 25);
      this.hts_key_btn_4.TabIndex = 23;
      this.hts_key_btn_4.Text = "DPI Loop";
      this.hts_key_btn_4.UseVisualStyleBackColor = true;
      this.hts_key_btn_4.Click += new EventHandler(this.hts_key_btn_Click);
      this.hts_key_btn_5.Location = new Point(62, 209);
      this.hts_key_btn_5.Name = "hts_key_btn_5";
      this.hts_key_btn_5.Size = new Size(139, 25);
      this.hts_key_btn_5.TabIndex = 24;
      this.hts_key_btn_5.Text = "Forward";
      this.hts_key_btn_5.UseVisualStyleBackColor = true;
      this.hts_key_btn_5.Click += new EventHandler(this.hts_key_btn_Click);
      this.hts_key_btn_6.Location = new Point(62, 255);
      this.hts_key_btn_6.Name = "hts_key_btn_6";
      this.hts_key_btn_6.Size = new Size(139, 25);
      this.hts_key_btn_6.TabIndex = 25;
      this.hts_key_btn_6.Text = "Backward";
      this.hts_key_btn_6.UseVisualStyleBackColor = true;
      this.hts_key_btn_6.Click += new EventHandler(this.hts_key_btn_Click);
      this.groupBox2.Controls.Add((Control) this.label6);
      this.groupBox2.Controls.Add((Control) this.label5);
      this.groupBox2.Controls.Add((Control) this.label4);
      this.groupBox2.Controls.Add((Control) this.label3);
      this.groupBox2.Controls.Add((Control) this.label2);
      this.groupBox2.Controls.Add((Control) this.label1);
      this.groupBox2.Controls.Add((Control) this.hts_key_btn_1);
      this.groupBox2.Controls.Add((Control) this.hts_key_btn_2);
      this.groupBox2.Controls.Add((Control) this.hts_key_btn_6);
      this.groupBox2.Controls.Add((Control) this.hts_key_btn_3);
      this.groupBox2.Controls.Add((Control) this.hts_key_btn_5);
      this.groupBox2.Controls.Add((Control) this.hts_key_btn_4);
      this.groupBox2.Location = new Point(12, 107);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new Size(247, 301);
      this.groupBox2.TabIndex = 26;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Key Settings";
      this.label6.AutoSize = true;
      this.label6.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.label6.Location = new Point(24, 255);
      this.label6.Name = "label6";
      this.label6.Size = new Size(26, 21);
      this.label6.TabIndex = 27;
      this.label6.Text = "⑥";
      this.label5.AutoSize = true;
      this.label5.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.label5.Location = new Point(24, 209);
      this.label5.Name = "label5";
      this.label5.Size = new Size(26, 21);
      this.label5.TabIndex = 29;
      this.label5.Text = "⑤";
      this.label4.AutoSize = true;
      this.label4.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.label4.Location = new Point(24, 163);
      this.label4.Name = "label4";
      this.label4.Size = new Size(26, 21);
      this.label4.TabIndex = 27;
      this.label4.Text = "④";
      this.label3.AutoSize = true;
      this.label3.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.label3.Location = new Point(24, 117);
      this.label3.Name = "label3";
      this.label3.Size = new Size(26, 21);
      this.label3.TabIndex = 28;
      this.label3.Text = "③";
      this.label2.AutoSize = true;
      this.label2.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.label2.Location = new Point(24, 71);
      this.label2.Name = "label2";
      this.label2.Size = new Size(26, 21);
      this.label2.TabIndex = 27;
      this.label2.Text = "②";
      this.label1.AutoSize = true;
      this.label1.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.label1.Location = new Point(24, 25);
      this.label1.Name = "label1";
      this.label1.Size = new Size(26, 21);
      this.label1.TabIndex = 26;
      this.label1.Text = "①";
      this.groupBox3.Controls.Add((Control) this.hts_motion_checkBox);
      this.groupBox3.Controls.Add((Control) this.label8);
      this.groupBox3.Controls.Add((Control) this.hts_charging_label);
      this.groupBox3.Controls.Add((Control) this.label12);
      this.groupBox3.Controls.Add((Control) this.hts_battery_progressBar);
      this.groupBox3.Controls.Add((Control) this.hts_angle_checkBox);
      this.groupBox3.Controls.Add((Control) this.label11);
      this.groupBox3.Controls.Add((Control) this.hts_liftoff_high_radioButton);
      this.groupBox3.Controls.Add((Control) this.hts_liftoff_low_radioButton);
      this.groupBox3.Controls.Add((Control) this.label10);
      this.groupBox3.Controls.Add((Control) this.hts_debounce_label);
      this.groupBox3.Controls.Add((Control) this.hts_debounce_trackBar);
      this.groupBox3.Controls.Add((Control) this.label9);
      this.groupBox3.Controls.Add((Control) this.hts_polling_rate_label);
      this.groupBox3.Controls.Add((Control) this.hts_polling_rate_trackBar);
      this.groupBox3.Controls.Add((Control) this.label14);
      this.groupBox3.Location = new Point(608, 178);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new Size(317, 230);
      this.groupBox3.TabIndex = 27;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "Parameter";
      this.hts_motion_checkBox.AutoSize = true;
      this.hts_motion_checkBox.Location = new Point(110, 143);
      this.hts_motion_checkBox.Name = "hts_motion_checkBox";
      this.hts_motion_checkBox.Size = new Size(72, 16);
      this.hts_motion_checkBox.TabIndex = 32;
      this.hts_motion_checkBox.Text = "Disabled";
      this.hts_motion_checkBox.UseVisualStyleBackColor = true;
      this.hts_motion_checkBox.CheckedChanged += new EventHandler(this.hts_motion_checkBox_CheckedChanged);
      this.label8.AutoSize = true;
      this.label8.Location = new Point(21, 144);
      this.label8.Name = "label8";
      this.label8.Size = new Size(89, 12);
      this.label8.TabIndex = 31;
      this.label8.Text = "Motion Sync : ";
      this.hts_charging_label.AutoSize = true;
      this.hts_charging_label.Font = new Font("宋体", 13f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.hts_charging_label.ForeColor = Color.Goldenrod;
      this.hts_charging_label.Location = new Point(272, 168);
      this.hts_charging_label.Name = "hts_charging_label";
      this.hts_charging_label.Size = new Size(25, 18);
      this.hts_charging_label.TabIndex = 30;
      this.hts_charging_label.Text = "⚡";
      this.label12.AutoSize = true;
      this.label12.Location = new Point(21, 171);
      this.label12.Name = "label12";
      this.label12.Size = new Size(65, 12);
      this.label12.TabIndex = 9;
      this.label12.Text = "Battery : ";
      this.hts_battery_progressBar.Location = new Point(93, 166);
      this.hts_battery_progressBar.Name = "hts_battery_progressBar";
      this.hts_battery_progressBar.Size = new Size(170, 23);
      this.hts_battery_progressBar.Step = 1;
      this.hts_battery_progressBar.TabIndex = 8;
      this.hts_battery_progressBar.Value = 60;
      this.hts_angle_checkBox.AutoSize = true;
      this.hts_angle_checkBox.Location = new Point(110, 118);
      this.hts_angle_checkBox.Name = "hts_angle_checkBox";
      this.hts_angle_checkBox.Size = new Size(72, 16);
      this.hts_angle_checkBox.TabIndex = 7;
      this.hts_angle_checkBox.Text = "Disabled";
      this.hts_angle_checkBox.UseVisualStyleBackColor = true;
      this.hts_angle_checkBox.CheckedChanged += new EventHandler(this.hts_angle_checkBox_CheckedChanged);
      this.label11.AutoSize = true;
      this.label11.Location = new Point(21, 119);
      this.label11.Name = "label11";
      this.label11.Size = new Size(83, 12);
      this.label11.TabIndex = 6;
      this.label11.Text = "Angle Snap : ";
      this.hts_liftoff_high_radioButton.AutoSize = true;
      this.hts_liftoff_high_radioButton.Location = new Point(176, 87);
      this.hts_liftoff_high_radioButton.Name = "hts_liftoff_high_radioButton";
      this.hts_liftoff_high_radioButton.Size = new Size(47, 16);
      this.hts_liftoff_high_radioButton.TabIndex = 5;
      this.hts_liftoff_high_radioButton.Text = "High";
      this.hts_liftoff_high_radioButton.UseVisualStyleBackColor = true;
      this.hts_liftoff_low_radioButton.AutoSize = true;
      this.hts_liftoff_low_radioButton.Checked = true;
      this.hts_liftoff_low_radioButton.Location = new Point(110, 87);
      this.hts_liftoff_low_radioButton.Name = "hts_liftoff_low_radioButton";
      this.hts_liftoff_low_radioButton.Size = new Size(41, 16);
      this.hts_liftoff_low_radioButton.TabIndex = 4;
      this.hts_liftoff_low_radioButton.TabStop = true;
      this.hts_liftoff_low_radioButton.Text = "Low";
      this.hts_liftoff_low_radioButton.UseVisualStyleBackColor = true;
      this.hts_liftoff_low_radioButton.CheckedChanged += new EventHandler(this.hts_liftoff_low_radioButton_CheckedChanged);
      this.label10.AutoSize = true;
      this.label10.Location = new Point(21, 89);
      this.label10.Name = "label10";
      this.label10.Size = new Size(71, 12);
      this.label10.TabIndex = 3;
      this.label10.Text = "Lift Off : ";
      this.hts_debounce_label.AutoSize = true;
      this.hts_debounce_label.Location = new Point(250, 59);
      this.hts_debounce_label.Name = "hts_debounce_label";
      this.hts_debounce_label.Size = new Size(29, 12);
      this.hts_debounce_label.TabIndex = 2;
      this.hts_debounce_label.Text = "0 ms";
      this.hts_debounce_trackBar.LargeChange = 0;
      this.hts_debounce_trackBar.Location = new Point(124, 55);
      this.hts_debounce_trackBar.Maximum = 4;
      this.hts_debounce_trackBar.Name = "hts_debounce_trackBar";
      this.hts_debounce_trackBar.Size = new Size(115, 45);
      this.hts_debounce_trackBar.SmallChange = 0;
      this.hts_debounce_trackBar.TabIndex = 1;
      this.hts_debounce_trackBar.TabStop = false;
      this.hts_debounce_trackBar.TickStyle = TickStyle.None;
      this.hts_debounce_trackBar.ValueChanged += new EventHandler(this.hts_debounce_trackBar_ValueChanged);
      this.hts_debounce_trackBar.MouseCaptureChanged += new EventHandler(this.hts_debounce_trackBar_MouseCaptureChanged);
      this.label9.AutoSize = true;
      this.label9.Location = new Point(21, 59);
      this.label9.Name = "label9";
      this.label9.Size = new Size(101, 12);
      this.label9.TabIndex = 0;
      this.label9.Text = "Debounce Time : ";
      this.hts_polling_rate_label.AutoSize = true;
      this.hts_polling_rate_label.Location = new Point(244, 29);
      this.hts_polling_rate_label.Name = "hts_polling_rate_label";
      this.hts_polling_rate_label.Size = new Size(47, 12);
      this.hts_polling_rate_label.TabIndex = 12;
      this.hts_polling_rate_label.Text = "1000 Hz";
      this.hts_polling_rate_trackBar.LargeChange = 0;
      this.hts_polling_rate_trackBar.Location = new Point(124, 25);
      this.hts_polling_rate_trackBar.Maximum = 3;
      this.hts_polling_rate_trackBar.Minimum = -2;
      this.hts_polling_rate_trackBar.Name = "hts_polling_rate_trackBar";
      this.hts_polling_rate_trackBar.Size = new Size(115, 45);
      this.hts_polling_rate_trackBar.SmallChange = 0;
      this.hts_polling_rate_trackBar.TabIndex = 11;
      this.hts_polling_rate_trackBar.TabStop = false;
      this.hts_polling_rate_trackBar.TickStyle = TickStyle.None;
      this.hts_polling_rate_trackBar.ValueChanged += new EventHandler(this.hts_polling_rate_trackBar_ValueChanged);
      this.hts_polling_rate_trackBar.MouseCaptureChanged += new EventHandler(this.hts_polling_rate_trackBar_MouseCaptureChanged);
      this.label14.AutoSize = true;
      this.label14.Location = new Point(21, 29);
      this.label14.Name = "label14";
      this.label14.Size = new Size(89, 12);
      this.label14.TabIndex = 10;
      this.label14.Text = "Polling Rate :";
      this.hts_reset_button.Location = new Point(850, 679);
      this.hts_reset_button.Name = "hts_reset_button";
      this.hts_reset_button.Size = new Size(75, 23);
      this.hts_reset_button.TabIndex = 28;
      this.hts_reset_button.Text = "Reset";
      this.hts_reset_button.UseVisualStyleBackColor = true;
      this.hts_reset_button.Click += new EventHandler(this.hts_reset_button_Click);
      this.mousename.Font = new Font("宋体", 20f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.mousename.Location = new Point(309, 21);
      this.mousename.Name = "mousename";
      this.mousename.Size = new Size(292, 27);
      this.mousename.TabIndex = 29;
      this.mousename.Text = "HTS Plus 4K Wireless";
      this.mousename.TextAlign = ContentAlignment.MiddleCenter;
      this.refresh_btn.Location = new Point(850, 651);
      this.refresh_btn.Name = "refresh_btn";
      this.refresh_btn.Size = new Size(75, 23);
      this.refresh_btn.TabIndex = 30;
      this.refresh_btn.Text = "Refresh";
      this.refresh_btn.UseVisualStyleBackColor = true;
      this.refresh_btn.Click += new EventHandler(this.refresh_btn_Click);
      this.hts_micro_btn.Location = new Point(850, 623);
      this.hts_micro_btn.Name = "hts_micro_btn";
      this.hts_micro_btn.Size = new Size(75, 23);
      this.hts_micro_btn.TabIndex = 33;
      this.hts_micro_btn.Text = "Record";
      this.hts_micro_btn.UseVisualStyleBackColor = true;
      this.hts_micro_btn.Click += new EventHandler(this.hts_micro_btn_Click);
      this.timer1.Enabled = true;
      this.timer1.Interval = 60000;
      this.timer1.Tick += new EventHandler(this.timer1_Tick);
      this.pictureBox2.ErrorImage = componentResourceManager.GetObject("pictureBox2.ErrorImage") as Image;
      this.pictureBox2.Image = componentResourceManager.GetObject("pictureBox2.Image") as Image;
      this.pictureBox2.InitialImage = componentResourceManager.GetObject("pictureBox2.InitialImage") as Image;
      this.pictureBox2.Location = new Point(245, 30);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new Size(436, 453);
      this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
      this.pictureBox2.TabIndex = 31;
      this.pictureBox2.TabStop = false;
      this.pictureBox2.WaitOnLoad = true;
      this.pictureBox3.ErrorImage = componentResourceManager.GetObject("pictureBox3.ErrorImage") as Image;
      this.pictureBox3.Image = componentResourceManager.GetObject("pictureBox3.Image") as Image;
      this.pictureBox3.InitialImage = componentResourceManager.GetObject("pictureBox3.InitialImage") as Image;
      this.pictureBox3.Location = new Point(245, 30);
      this.pictureBox3.Name = "pictureBox3";
      this.pictureBox3.Size = new Size(436, 453);
      this.pictureBox3.SizeMode = PictureBoxSizeMode.StretchImage;
      this.pictureBox3.TabIndex = 32;
      this.pictureBox3.TabStop = false;
      this.pictureBox3.WaitOnLoad = true;
      this.AutoScaleDimensions = new SizeF(6f, 12f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = SystemColors.Window;
      this.ClientSize = new Size(944, 733);
      this.Controls.Add((Control) this.hts_micro_btn);
      this.Controls.Add((Control) this.refresh_btn);
      this.Controls.Add((Control) this.mousename);
      this.Controls.Add((Control) this.hts_reset_button);
      this.Controls.Add((Control) this.groupBox3);
      this.Controls.Add((Control) this.groupBox2);
      this.Controls.Add((Control) this.hts_status);
      this.Controls.Add((Control) this.groupBox1);
      this.Controls.Add((Control) this.pictureBox1);
      this.Controls.Add((Control) this.pictureBox3);
      this.Controls.Add((Control) this.pictureBox2);
      this.Icon = componentResourceManager.GetObject("$this.Icon") as Icon;
      this.KeyPreview = true;
      this.Name = nameof (FormHTS);
      this.Text = "BelbeLix v1.0.14.1";
      this.KeyDown += new KeyEventHandler(this.Formhts_KeyDown);
      this.KeyUp += new KeyEventHandler(this.Formhts_KeyUp);
      ((ISupportInitialize) this.pictureBox1).EndInit();
      this.hts_dpi_trackBar.EndInit();
      this.hts_key_menu.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox4.ResumeLayout(false);
      this.groupBox4.PerformLayout();
      this.hts_status.ResumeLayout(false);
      this.hts_status.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      this.hts_debounce_trackBar.EndInit();
      this.hts_polling_rate_trackBar.EndInit();
      ((ISupportInitialize) this.pictureBox2).EndInit();
      ((ISupportInitialize) this.pictureBox3).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Called only from Dispose(true). Disposing components first also disposes timer1, so the
    /// timer stops before Module1.hts_exit runs and no later Tick calls back into Module1.
    /// </summary>
    private void dispose_components_and_exit()
    {
      if (this.components != null)
        this.components.Dispose();
      Module1.hts_exit();
    }

    public FormHTS()
    {
      this.hts_dpi_btns = new Collection<Button>();
      this.hts_key_btns = new Collection<Button>();
      this.hts_key_ToolStripMenuItems = new Collection<ToolStripItem>();
      this.is_dpi_value_changed = false;
      this.is_debounce_value_changed = false;
      this.is_polling_value_changed = false;
      this.is_recording = false;
      this.is_newkey = false;
      this.is_start = false;
      bool initialized = false;
      try
      {
        // InitializeComponent must run first: the collections below take the controls it creates,
        // and hts_init_all_data and update_ui index into those collections.
        this.InitializeComponent();
        this.hts_dpi_btns.Add(this.hts_dpi_btn_1);
        this.hts_dpi_btns.Add(this.hts_dpi_btn_2);
        this.hts_dpi_btns.Add(this.hts_dpi_btn_3);
        this.hts_dpi_btns.Add(this.hts_dpi_btn_4);
        this.hts_dpi_btns.Add(this.hts_dpi_btn_5);
        this.hts_dpi_btns.Add(this.hts_dpi_btn_6);
        this.hts_dpi_btns.Add(this.hts_dpi_btn_7);
        this.hts_key_btns.Add(this.hts_key_btn_1);
        this.hts_key_btns.Add(this.hts_key_btn_2);
        this.hts_key_btns.Add(this.hts_key_btn_3);
        this.hts_key_btns.Add(this.hts_key_btn_6);
        this.hts_key_btns.Add(this.hts_key_btn_5);
        this.hts_key_btns.Add(this.hts_key_btn_4);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Left_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Right_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Middle_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Backward_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Forward_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Rollup_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Rolldown_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Disable_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.DPIadd_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.DPIsub_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.DPIloop_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Player_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Pause_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Previous_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Next_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Stop_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Mute_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Volumeadd_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Volumesub_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Mail_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Calculator_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Explorer_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.Home_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.pollingRate_Add_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.pollingRate_Sub_ToolStripMenuItem);
        this.hts_key_ToolStripMenuItems.Add((ToolStripItem) this.pollingRate_Loop_ToolStripMenuItem);
        // Only the items in the collection get this handler. The DPI, Media and Polling Rate
        // parents only open their submenus and never become a key code.
        foreach (ToolStripItem item in this.hts_key_ToolStripMenuItems)
          item.Click += new EventHandler(this.hts_key_submenu_btn_Click);
        // Module1.ret points to a block of 32-bit ints; the int at offset 8 is a status, and -1
        // there means no mouse answered.
        Module1.ret = Module1.hts_init();
        if (Marshal.ReadInt32(Module1.ret, 8) == -1)
        {
          MessageBox.Show("No Device Found!");
          // Before the handle exists, Close disposes the form, so Program.Main does not run it;
          // initialized is set so the finally block does not dispose it a second time.
          this.Close();
          initialized = true;
        }
        else
        {
          // The fields must be filled before update_ui, which reads only the fields and not the
          // block.
          this.hts_init_all_data();
          this.update_ui();
          initialized = true;
        }
      }
      finally
      {
        // initialized stays false only when something above threw, so a form that failed
        // mid-construction releases its handles before the exception propagates.
        if (!initialized)
          base.Dispose(true);
      }
    }

    /// <summary>
    /// Returns floor(log2 n) by halving n until it reaches 1 and counting the halvings. 16 takes 4
    /// halvings; 6 goes to 3, then to 1, and gives 2. For the polling trackbar, 4000 Hz / 250 = 16
    /// gives 4, so the position is 4 - 2 = 2. n must be at least 1, because the loop ends only when
    /// n equals 1.
    /// </summary>
    protected int hts_utils_get2power(int n)
    {
      int power = 0;
      if (n != 1)
      {
        do
        {
          n >>= 1;
          ++power;
        }
        while (n != 1);
      }
      return power;
    }

    private void hts_init_all_data()
    {
      // The mouse's settings, battery and charging follow the status in the block, as 32-bit
      // ints from offset 12 on, in the order that the top of stubs/hts.c lists.
      this.hts_battery = Marshal.ReadInt32(Module1.ret, 12);
      this.hts_charging = Marshal.ReadInt32(Module1.ret, 16);
      this.hts_dpi_count = Marshal.ReadInt32(Module1.ret, 20);
      this.hts_dpi_stage = Marshal.ReadInt32(Module1.ret, 24);
      // The seven DPI values fill offsets 28 to 52 and the seven colors fill 56 to 80, both
      // indexed by stage.
      for (int index = 0; index < 7; ++index)
      {
        this.hts_dpi_values[index] = Marshal.ReadInt32(Module1.ret, 28 + 4 * index);
        this.hts_dpi_colors[index] = Marshal.ReadInt32(Module1.ret, 56 + 4 * index);
      }
      this.hts_led_on = Marshal.ReadInt32(Module1.ret, 84);
      this.hts_led_effect = Marshal.ReadInt32(Module1.ret, 88);
      // Six key codes at offsets 92 to 112, one per key slot, just before the polling rate at 116.
      for (int index = 0; index < 6; ++index)
        this.hts_keys[index] = Marshal.ReadInt32(Module1.ret, 92 + 4 * index);
      this.hts_polling_rate = Marshal.ReadInt32(Module1.ret, 116);
      this.hts_debounce = Marshal.ReadInt32(Module1.ret, 120);
      this.hts_liftoff = Marshal.ReadInt32(Module1.ret, 124);
      this.hts_angle_snap = Marshal.ReadInt32(Module1.ret, 128);
      this.hts_motion_sync = Marshal.ReadInt32(Module1.ret, 132);
    }

    /// <summary>
    /// Copies the fields into the controls and sends nothing to the mouse. Setting Checked, Value
    /// or SelectedIndex here can raise the controls' change handlers, which return early because
    /// their field already matches. Setting SelectedIndex does not raise SelectionChangeCommitted.
    /// </summary>
    private void update_ui()
    {
      // The current stage's button is drawn flat, with the orange border the designer gives it;
      // stages past the count in use are disabled.
      for (int index = 0; index < 7; ++index)
      {
        this.hts_dpi_btns[index].Text = this.hts_dpi_values[index].ToString();
        this.hts_dpi_btns[index].FlatStyle = index == this.hts_dpi_stage ? FlatStyle.Flat : FlatStyle.Standard;
        this.hts_dpi_btns[index].Enabled = index < this.hts_dpi_count;
      }
      // Trackbar position v is 50 * v DPI up to 10000 at v = 200, and 100 DPI a step above.
      int dpi = this.hts_dpi_values[this.hts_dpi_stage];
      // Example: 1600 gives position 32 and 12000 gives 200 + 2000 / 100 = 220; integer division
      // rounds other values down to the position below.
      this.hts_dpi_trackBar.Value = dpi <= 10000 ? dpi / 50 : 200 + (dpi - 10000) / 100;
      this.hts_dpi_level_combo.SelectedIndex = this.hts_dpi_count - 1;
      // The stored color has no alpha byte, so alpha 255 is put back; without it the color would
      // have alpha 0.
      this.hts_dpi_color_btn.BackColor = Color.FromArgb(255, Color.FromArgb(this.hts_dpi_colors[this.hts_dpi_stage]));
      this.hts_led_state_checkBox.Checked = this.hts_led_on == 1;
      this.hts_led_state_checkBox.Text = this.hts_led_on == 1 ? "On" : "Off";
      this.hts_led_static_radioButton.Checked = this.hts_led_effect == 0;
      this.hts_led_breath_radioButton.Checked = this.hts_led_effect == 1;
      // Each key button shows the text of the menu item its code indexes; a code past the last
      // item makes the collection indexer throw.
      for (int index = 0; index < 6; ++index)
        this.hts_key_btns[index].Text = this.hts_key_ToolStripMenuItems[this.hts_keys[index]].Text;
      // Polling-rate position v is 1000 * 2^v Hz, from 250 Hz at -2 to 8000 Hz at 3.
      this.hts_polling_rate_trackBar.Value = this.hts_utils_get2power(this.hts_polling_rate / 250) - 2;
      this.hts_polling_rate_label.Text = this.hts_polling_rate.ToString() + " Hz";
      // The debounce time is the trackbar position itself, 0 to 4 ms.
      this.hts_debounce_trackBar.Value = this.hts_debounce;
      this.hts_debounce_label.Text = this.hts_debounce.ToString() + " ms";
      this.hts_liftoff_low_radioButton.Checked = this.hts_liftoff == 0;
      this.hts_liftoff_high_radioButton.Checked = this.hts_liftoff == 1;
      this.hts_angle_checkBox.Checked = this.hts_angle_snap == 1;
      this.hts_angle_checkBox.Text = this.hts_angle_snap == 1 ? "Enabled" : "Disabled";
      this.hts_motion_checkBox.Checked = this.hts_motion_sync == 1;
      this.hts_motion_checkBox.Text = this.hts_motion_sync == 1 ? "Enabled" : "Disabled";
      this.hts_battery_progressBar.Value = this.hts_battery;
      this.hts_charging_label.Visible = this.hts_charging == 1;
    }

    /// <summary>
    /// Runs every 60 seconds. Only battery and charging are taken from the new block, so the other
    /// fields and controls keep what the user last set.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
      // Battery and charging are the mouse's own readings: read the mouse again for them.
      Module1.ret = Module1.hts_init();
      this.hts_battery = Marshal.ReadInt32(Module1.ret, 12);
      this.hts_charging = Marshal.ReadInt32(Module1.ret, 16);
      this.hts_battery_progressBar.Value = this.hts_battery;
      this.hts_charging_label.Visible = this.hts_charging == 1;
    }

    protected override void WndProc(ref Message m)
    {
      try
      {
        // ToInt64 holds every WParam, also one that does not fit in 32 bits in a 64-bit process,
        // so no message box interrupts the message, which is passed on below.
        m.WParam.ToInt64();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Data.ToString());
      }
      base.WndProc(ref m);
    }

    /// <summary>
    /// After confirmation, calls Module1.hts_set_default and Module1.Sleep, then reads the mouse
    /// back and redraws from what it reports rather than from assumed defaults.
    /// </summary>
    private void hts_reset_button_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show("Are You Sure ? ", "BelbeLix", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
        return;
      Module1.hts_set_default();
      Module1.Sleep(8000U);
      try
      {
        // As Refresh does, the new block goes to Module1.ret and its status is checked: with the
        // device gone the reset is not reported as done.
        Module1.ret = Module1.hts_init();
        if (Marshal.ReadInt32(Module1.ret, 8) == -1)
        {
          MessageBox.Show("Reset Error");
          return;
        }
        this.hts_init_all_data();
        this.update_ui();
        MessageBox.Show("Reset OK");
      }
      catch (Exception)
      {
        // Any exception while reading the block or redrawing gives the same message as a missing
        // device.
        MessageBox.Show("Reset Error");
      }
    }

    /// <summary>
    /// Finds which of the six key buttons sent the click and opens hts_key_menu just below it,
    /// offset by the button's height. It also remembers the button's slot for
    /// hts_key_submenu_btn_Click.
    /// </summary>
    private void hts_key_btn_Click(object sender, EventArgs e)
    {
      int index = 0;
      do
      {
        if (sender.Equals(this.hts_key_btns[index]))
        {
          this.hts_key_menu.Show(this.hts_key_btns[index], 0, this.hts_key_btns[index].Height);
          this.which_btn_clicked = index;
        }
        ++index;
      }
      while (index < 6);
    }

    /// <summary>
    /// Marks a change only; the value is sent on MouseCaptureChanged, so a drag over several
    /// positions sends once.
    /// </summary>
    private void hts_debounce_trackBar_ValueChanged(object sender, EventArgs e)
    {
      this.is_debounce_value_changed = true;
    }

    /// <summary>
    /// Same pattern as the debounce trackbar: the rate goes out from
    /// hts_polling_rate_trackBar_MouseCaptureChanged.
    /// </summary>
    private void hts_polling_rate_trackBar_ValueChanged(object sender, EventArgs e)
    {
      this.is_polling_value_changed = true;
    }

    /// <summary>
    /// The sender's index in hts_dpi_btns is the new stage. update_ui disables buttons past the
    /// stage count, so only stages in use can be picked. It then moves the trackbar and color
    /// button to that stage.
    /// </summary>
    private void hts_dpi_btn_Click(object sender, EventArgs e)
    {
      this.hts_dpi_stage = this.hts_dpi_btns.IndexOf((Button) sender);
      Module1.hts_set_dpi_stage(this.hts_dpi_stage);
      this.update_ui();
    }

    private void hts_dpi_trackBar_ValueChanged(object sender, EventArgs e)
    {
      this.is_dpi_value_changed = true;
    }

    private void hts_dpi_trackBar_MouseCaptureChanged(object sender, EventArgs e)
    {
      // Sends the stage's new DPI once, when the drag is released.
      if (!this.is_dpi_value_changed)
        return;
      this.is_dpi_value_changed = false;
      int position = this.hts_dpi_trackBar.Value;
      // Inverse of update_ui's mapping: 32 gives 1600, and 220 gives 10000 + 100 * 20 = 12000. The
      // top position, 290, gives 19000, the value on the max label.
      this.hts_dpi_values[this.hts_dpi_stage] = position <= 200 ? 50 * position : 10000 + 100 * (position - 200);
      Module1.hts_set_dpi(this.hts_dpi_stage, this.hts_dpi_values[this.hts_dpi_stage]);
      this.update_ui();
    }

    /// <summary>
    /// Raised only by a user's choice and not by update_ui setting SelectedIndex, so no echo guard
    /// is needed; index 0 to 6 becomes count 1 to 7.
    /// </summary>
    private void hts_dpi_level_combo_SelectionChangeCommitted(object sender, EventArgs e)
    {
      this.hts_dpi_count = this.hts_dpi_level_combo.SelectedIndex + 1;
      Module1.hts_set_dpi_count(this.hts_dpi_count);
      this.update_ui();
    }

    private void hts_dpi_color_btn_Click(object sender, EventArgs e)
    {
      this.hts_dpi_color_dialog.Color = this.hts_dpi_color_btn.BackColor;
      if (this.hts_dpi_color_dialog.ShowDialog() != DialogResult.OK)
        return;
      // ToArgb puts alpha in the top byte, and the mask keeps 0xRRGGBB, so pure red 0xFFFF0000 is
      // stored as 0xFF0000.
      this.hts_dpi_colors[this.hts_dpi_stage] = this.hts_dpi_color_dialog.Color.ToArgb() & 0xFFFFFF;
      Module1.hts_set_dpi_color(this.hts_dpi_stage, this.hts_dpi_colors[this.hts_dpi_stage]);
      this.update_ui();
    }

    private void hts_led_state_checkBox_CheckedChanged(object sender, EventArgs e)
    {
      // update_ui raises this too when it shows what the mouse already holds: send only a change.
      int on = this.hts_led_state_checkBox.Checked ? 1 : 0;
      if (on == this.hts_led_on)
        return;
      this.hts_led_on = on;
      // hts_set_led takes state and effect together, so the current effect is sent again
      // unchanged.
      Module1.hts_set_led(this.hts_led_on, this.hts_led_effect);
      this.update_ui();
    }

    /// <summary>
    /// Handles both effects. Breath has no handler of its own, but checking it unchecks Static,
    /// which raises this event with Checked false and gives effect 1.
    /// </summary>
    private void hts_led_static_radioButton_CheckedChanged(object sender, EventArgs e)
    {
      int effect = this.hts_led_static_radioButton.Checked ? 0 : 1;
      if (effect == this.hts_led_effect)
        return;
      this.hts_led_effect = effect;
      Module1.hts_set_led(this.hts_led_on, this.hts_led_effect);
      this.update_ui();
    }

    private void hts_key_submenu_btn_Click(object sender, EventArgs e)
    {
      // The clicked item's index in hts_key_ToolStripMenuItems is the new function of the key
      // whose button opened the menu.
      this.hts_keys[this.which_btn_clicked] = this.hts_key_ToolStripMenuItems.IndexOf((ToolStripItem) sender);
      // Sends only the changed slot; the other keys keep their functions.
      Module1.hts_set_key(this.which_btn_clicked, this.hts_keys[this.which_btn_clicked]);
      this.update_ui();
    }

    private void hts_polling_rate_trackBar_MouseCaptureChanged(object sender, EventArgs e)
    {
      // Sends the new rate once, when the drag is released: position v is 1000 * 2^v Hz.
      if (!this.is_polling_value_changed)
        return;
      this.is_polling_value_changed = false;
      int position = this.hts_polling_rate_trackBar.Value;
      // -2 gives 1000 >> 2 = 250, -1 gives 500, 0 gives 1000 and 3 gives 1000 << 3 = 8000.
      this.hts_polling_rate = position < 0 ? 1000 >> -position : 1000 << position;
      Module1.hts_set_polling_rate(this.hts_polling_rate);
      this.update_ui();
    }

    /// <summary>
    /// Sends the new debounce time once, when the drag is released; the position is the time in ms.
    /// </summary>
    private void hts_debounce_trackBar_MouseCaptureChanged(object sender, EventArgs e)
    {
      if (!this.is_debounce_value_changed)
        return;
      this.is_debounce_value_changed = false;
      this.hts_debounce = this.hts_debounce_trackBar.Value;
      Module1.hts_set_debounce(this.hts_debounce);
      this.update_ui();
    }

    /// <summary>
    /// As with the LED effect, only Low has a handler: choosing High unchecks Low and raises this
    /// event with Checked false, which gives 1.
    /// </summary>
    private void hts_liftoff_low_radioButton_CheckedChanged(object sender, EventArgs e)
    {
      int high = this.hts_liftoff_low_radioButton.Checked ? 0 : 1;
      if (high == this.hts_liftoff)
        return;
      this.hts_liftoff = high;
      Module1.hts_set_liftoff(this.hts_liftoff);
      this.update_ui();
    }

    private void hts_angle_checkBox_CheckedChanged(object sender, EventArgs e)
    {
      // Equal to the field when update_ui set Checked, so that case returns without sending;
      // otherwise update_ui rewrites the Enabled/Disabled text.
      int on = this.hts_angle_checkBox.Checked ? 1 : 0;
      if (on == this.hts_angle_snap)
        return;
      this.hts_angle_snap = on;
      Module1.hts_set_angle_snap(this.hts_angle_snap);
      this.update_ui();
    }

    private void hts_motion_checkBox_CheckedChanged(object sender, EventArgs e)
    {
      int on = this.hts_motion_checkBox.Checked ? 1 : 0;
      if (on == this.hts_motion_sync)
        return;
      this.hts_motion_sync = on;
      Module1.hts_set_motion_sync(this.hts_motion_sync);
      this.update_ui();
    }

    /// <summary>
    /// Toggles recording. Starting resets the status text to "[ ". Stopping closes it with " ]" and
    /// clears is_start, so the next recording's first key writes no gap.
    /// </summary>
    private void hts_micro_btn_Click(object sender, EventArgs e)
    {
      if (this.is_recording)
      {
        this.hts_status_label_1.Text += " ]";
        this.is_recording = false;
        this.is_start = false;
      }
      else
      {
        this.hts_status_label_1.Text = "[ ";
        this.is_recording = true;
      }
    }

    /// <summary>
    /// While recording, appends each key press to the status label: the first key as its KeyCode
    /// name, and each later key preceded by the ms since the last key-up. Example: A held 120 ms,
    /// then B pressed 300 ms later, gives "[ A↓ - 120 - 41↑ - 300 - B↓".
    /// </summary>
    private void Formhts_KeyDown(object sender, KeyEventArgs e)
    {
      if (!this.is_recording)
        return;
      if (this.is_start)
      {
        this.start = DateTime.Now;
        TimeSpan timeSpan = this.start - this.end;
        this.hts_status_label_1.Text += " - " + Convert.ToInt64(timeSpan.TotalMilliseconds) + " - " + e.KeyCode + "↓";
      }
      else
      {
        this.start = DateTime.Now;
        this.hts_status_label_1.Text += e.KeyCode + "↓";
        this.is_start = true;
      }
    }

    /// <summary>
    /// Appends the hold time since the last key-down and the key's KeyValue in hexadecimal, and
    /// stores end for the next key's gap.
    /// </summary>
    private void Formhts_KeyUp(object sender, KeyEventArgs e)
    {
      if (!this.is_recording)
        return;
      this.end = DateTime.Now;
      TimeSpan timeSpan = this.end - this.start;
      this.hts_status_label_1.Text += " - " + Convert.ToInt64(timeSpan.TotalMilliseconds) + " - " + e.KeyValue.ToString("X") + "↑";
    }

    private void refresh_btn_Click(object sender, EventArgs e)
    {
      // Stores the new block in Module1.ret and checks the status. When no device is found the
      // form closes.
      Module1.ret = Module1.hts_init();
      if (Marshal.ReadInt32(Module1.ret, 8) == -1)
      {
        MessageBox.Show("No Device Found!");
        this.Close();
      }
      else
      {
        // Same path as the constructor: fields first, then controls.
        this.hts_init_all_data();
        this.update_ui();
      }
    }

    private void test(object sender, EventArgs e)
    {
      PerformanceCounterCategory counterCategory = new PerformanceCounterCategory("GPU Engine");
      string[] instanceNames = counterCategory.GetInstanceNames();
      Collection<PerformanceCounter> performanceCounterCollection = new Collection<PerformanceCounter>();
      float num = 0.0f;
      for (int index1 = 0; index1 < instanceNames.Length; ++index1)
      {
        string str = instanceNames[index1];
        if (str.EndsWith("engtype_3D"))
        {
          PerformanceCounter[] counters = counterCategory.GetCounters(str);
          for (int index2 = 0; index2 < counters.Length; ++index2)
          {
            PerformanceCounter performanceCounter = counters[index2];
            if (performanceCounter.CounterName.Equals("Utilization Percentage"))
              performanceCounterCollection.Add(performanceCounter);
          }
        }
      }
      foreach (PerformanceCounter performanceCounter in performanceCounterCollection)
        performanceCounter.NextValue();
      Thread.Sleep(750);
      foreach (PerformanceCounter performanceCounter in performanceCounterCollection)
        num += performanceCounter.NextValue();
      string text1 = num.ToString();
      int num1 = (int) MessageBox.Show(text1);
      ManagementObjectCollection.ManagementObjectEnumerator enumerator = new ManagementObjectSearcher("select * from Win32_VideoController").Get().GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
        {
          int num2 = (int) ((double) (float) (Convert.ToInt64(((ManagementObject) enumerator.Current)["AdapterRAM"].ToString()) / 1024L / 1024L) * (double) num / 100.0);
          int num3 = (int) MessageBox.Show(num2.ToString());
        }
      }
      finally
      {
        enumerator.Dispose();
      }
    }

    /// <summary>
    /// With disposing false only the base class runs, and components and Module1 are left alone.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          // dispose_components_and_exit disposes the components and shuts down the native module.
          // The return inside try still runs finally, so base.Dispose(true) always follows, even
          // if it throws.
          this.dispose_components_and_exit();
          return;
        }
        finally
        {
          base.Dispose(true);
        }
      }
      base.Dispose(false);
    }
  }
}
