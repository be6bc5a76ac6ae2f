/*
 * Runs a borderless window that installs a module folder into a simulator's Community folder and
 * then edits a connected unit's settings. The constructor starts two background workers.
 * MSFSworker reads each edition's UserCfg.opt once and fills the install page through Pathvisible.
 * SERIALSTATUS polls Module1.linkFCU about once a second and switches between the install page and
 * the unit page as the link comes and goes. Most controls sit in static fields, so static show and
 * hide helpers can be called from any thread and marshal onto the UI thread with Invoke. The
 * unit-page option buttons write the chosen FCU mode, EFIS side and display model into Module1's
 * shared fields.
 */
namespace Project5
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class MyForm : Form
    {
        private IContainer components;
        /// <summary>
        /// MSFSworker runs folder detection once. SERIALSTATUS runs the link loop until
        /// Module1.serialclosed is true, and its completion closes the form.
        /// </summary>
        private BackgroundWorker MSFSworker;
        private BackgroundWorker SERIALSTATUS;
        /// <summary>
        /// Set only by MSFSworker_DoWork. steampath and MSpath stay null when their UserCfg.opt
        /// file is missing or has no InstalledPackagesPath line, and the edition handlers copy them
        /// straight into Path.
        /// </summary>
        private static string steampath_UserCfg;
        private static string MSpath_UserCfg;
        private static string steampath;
        private static string MSpath;
        private static string Version_label;
        private unsafe sbyte* localdatapath;
        private unsafe sbyte* appdatapath;
        /// <summary>
        /// True when the edition's UserCfg.opt exists, even if no path is parsed from it.
        /// Pathvisible decides from the Module1 flags instead, and those also need a parsed path.
        /// </summary>
        private bool steamUserCfg_found;
        private bool MSUserCfg_found;
        private FolderBrowserDialog folderBrowserDialog1;
        private FolderBrowserDialog folderBrowserDialog2;
        private static Button Close_button;
        private static ProgressBar install_progress;
        private static Button Install;
        private static TextBox Path;
        private static Button Fileexplorer;
        private static Label WASM_label1;
        private static RadioButton Default;
        private static RadioButton FD;
        private static RadioButton LS;
        private static Button HardwareLED;
        private Button Minimize_button;
        private Label secondpage;
        private static Button AddonLED;
        private Label close_photo;
        private Label minimize_photo;
        private Label RESET_photo;
        private Label white2;
        private Label movedialog;
        private static Button Reset;
        private Label Versionnumber;
        private Label RED;
        private Label GREEN;
        private Label White;
        private static Label Verify;
        private Label Blankpage;
        private Label Newfirmware;
        private Label Downloadlink;
        private static Label foldernotfound;
        private static RadioButton WindowsStore;
        private static RadioButton Steam;
        private static Label Caution;
        private static Label firmwareversion;
        private static Button EFIS_LED;
        private static RadioButton to_conf;
        private static RadioButton efis_both;
        private static RadioButton efis_capt;
        private static RadioButton efis_fo;
        private static RadioButton efis_def;
        private static RadioButton efis_alt;
        private Label FCU_bkg;
        private Label label1;
        private static Button FCU_tab;
        private static Button EFIS_tab;
        private Label hiddenFCU;
        private static Label RED2;
        private readonly BackgroundWorker bw;
        /// <summary>
        /// Drag state for the title strip. dragging is true only between a press and a release on
        /// movedialog, and offset holds the grab point inside it.
        /// </summary>
        private bool dragging;
        private Point offset;

        /// <summary>
        /// Signature used when builddateupdate re-enters itself through Invoke with the label text.
        /// </summary>
        private delegate void delInfoList(string text);

        /// <summary>
        /// Parameterless signature used by each show and hide helper and by the page switches when
        /// they re-enter themselves through Invoke.
        /// </summary>
        private delegate void delInfoList1();

        // The add-on module folder shipped beside the program, and the subfolder that holds path.txt.
        private const string modulefolder = "miniCOCKPIT_WASM_V2.0.3";
        private const string savefolder = "dorviVan MSFS 2024";

        public MyForm()
        {
            // The controls must exist before the workers start below, because the worker methods
            // reach them through the static fields right away.
            this.InitializeComponent();
            // The workers reach the form through Invoke, which needs its window handle, made here
            // on the UI thread.
            this.CreateHandle();
            this.bw = new BackgroundWorker();
            this.MSFSworker = new BackgroundWorker();
            this.SERIALSTATUS = new BackgroundWorker();
            // The handlers are attached before RunWorkerAsync, so no DoWork or completion event
            // can be raised without a handler.
            this.MSFSworker.DoWork += new DoWorkEventHandler(this.MSFSworker_DoWork);
            this.MSFSworker.ProgressChanged += new ProgressChangedEventHandler(this.MSFSworker_ProgressChanged);
            this.MSFSworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.MSFSworker_RunWorkerCompleted);
            this.SERIALSTATUS.DoWork += new DoWorkEventHandler(this.SERIALSTATUS_DoWork);
            this.SERIALSTATUS.ProgressChanged += new ProgressChangedEventHandler(this.SERIALSTATUS_ProgressChanged);
            this.SERIALSTATUS.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.SERIALSTATUS_RunWorkerCompleted);
            // Both workers start together, so the link loop may show the unit page before or after
            // detection fills the install page. Their page updates still run one at a time,
            // because each one goes through Invoke to the UI thread.
            this.MSFSworker.RunWorkerAsync();
            this.SERIALSTATUS.RunWorkerAsync();
        }

        /// <summary>
        /// Each step runs in a finally so that a throw in an earlier step still lets base.Dispose
        /// and bw.Dispose run. bw is disposed last, after the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true for an explicit Dispose call. The finalizer path goes to the else
            // branch, which touches neither components nor bw.
            if (disposing)
            {
                try
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        this.bw.Dispose();
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Most controls are static fields, so a second MyForm instance would reassign them and the
        /// static helpers would then act on the newest instance only.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MyForm));
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.folderBrowserDialog2 = new FolderBrowserDialog();
            Close_button = new Button();
            install_progress = new ProgressBar();
            Install = new Button();
            Path = new TextBox();
            Fileexplorer = new Button();
            WASM_label1 = new Label();
            Default = new RadioButton();
            FD = new RadioButton();
            LS = new RadioButton();
            Reset = new Button();
            HardwareLED = new Button();
            this.Minimize_button = new Button();
            this.secondpage = new Label();
            AddonLED = new Button();
            this.close_photo = new Label();
            this.minimize_photo = new Label();
            this.RESET_photo = new Label();
            this.white2 = new Label();
            this.movedialog = new Label();
            this.Versionnumber = new Label();
            this.RED = new Label();
            this.GREEN = new Label();
            this.White = new Label();
            Verify = new Label();
            this.Blankpage = new Label();
            this.Newfirmware = new Label();
            this.Downloadlink = new Label();
            foldernotfound = new Label();
            WindowsStore = new RadioButton();
            Steam = new RadioButton();
            Caution = new Label();
            firmwareversion = new Label();
            EFIS_LED = new Button();
            to_conf = new RadioButton();
            efis_both = new RadioButton();
            efis_capt = new RadioButton();
            efis_fo = new RadioButton();
            efis_def = new RadioButton();
            efis_alt = new RadioButton();
            this.FCU_bkg = new Label();
            this.label1 = new Label();
            FCU_tab = new Button();
            EFIS_tab = new Button();
            this.hiddenFCU = new Label();
            RED2 = new Label();
            this.SuspendLayout();
            Close_button.BackColor = Color.Transparent;
            Close_button.BackgroundImageLayout = ImageLayout.Stretch;
            Close_button.Cursor = Cursors.Arrow;
            Close_button.FlatAppearance.BorderSize = 0;
            Close_button.FlatAppearance.MouseDownBackColor = Color.Transparent;
            Close_button.FlatAppearance.MouseOverBackColor = Color.Transparent;
            Close_button.FlatStyle = FlatStyle.Flat;
            Close_button.ForeColor = SystemColors.Control;
            Close_button.Location = new Point(564, 3);
            Close_button.Name = "Close_button";
            Close_button.Size = new Size(32, 30);
            Close_button.TabIndex = 41;
            Close_button.TabStop = false;
            Close_button.UseVisualStyleBackColor = false;
            Close_button.MouseDown += new MouseEventHandler(this.Close_Clicked);
            Close_button.MouseUp += new MouseEventHandler(this.Close_Release);
            install_progress.BackColor = Color.White;
            install_progress.ForeColor = Color.White;
            install_progress.Location = new Point(16, 292);
            install_progress.Name = "install_progress";
            install_progress.Size = new Size(485, 23);
            install_progress.TabIndex = 0;
            Install.FlatAppearance.BorderColor = Color.DeepSkyBlue;
            Install.FlatStyle = FlatStyle.Flat;
            Install.Font = new Font("Poppins Light", 7.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Install.Location = new Point(513, 292);
            Install.Name = "Install";
            Install.Size = new Size(72, 23);
            Install.TabIndex = 1;
            Install.TabStop = false;
            Install.Text = "Install";
            Install.UseVisualStyleBackColor = true;
            Install.Click += new EventHandler(this.INSTALL_CLICK);
            Path.BackColor = Color.SteelBlue;
            Path.BorderStyle = BorderStyle.None;
            Path.Font = new Font("Poppins Light", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Path.Location = new Point(15, 239);
            Path.Multiline = true;
            Path.Name = "Path";
            Path.Size = new Size(522, 47);
            Path.TabIndex = 16;
            Fileexplorer.BackgroundImageLayout = ImageLayout.None;
            Fileexplorer.FlatAppearance.BorderColor = Color.LightSkyBlue;
            Fileexplorer.FlatStyle = FlatStyle.Flat;
            Fileexplorer.Font = new Font("Poppins Light", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Fileexplorer.Location = new Point(546, 239);
            Fileexplorer.Name = "Fileexplorer";
            Fileexplorer.Size = new Size(39, 47);
            Fileexplorer.TabIndex = 3;
            Fileexplorer.TabStop = false;
            Fileexplorer.Text = "...";
            Fileexplorer.UseVisualStyleBackColor = true;
            Fileexplorer.Click += new EventHandler(this.FILEEXPLORER_CLICK);
            WASM_label1.BackColor = Color.Transparent;
            WASM_label1.Font = new Font("Poppins Light", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            WASM_label1.ForeColor = Color.White;
            WASM_label1.Location = new Point(0, 124);
            WASM_label1.Name = "WASM_label1";
            WASM_label1.Size = new Size(596, 30);
            WASM_label1.TabIndex = 25;
            WASM_label1.Text = "dorviVan DLS will install necessary plugins to your MSFS Community folder.";
            WASM_label1.TextAlign = ContentAlignment.MiddleCenter;
            Default.Appearance = Appearance.Button;
            Default.BackColor = Color.Transparent;
            Default.BackgroundImageLayout = ImageLayout.Stretch;
            Default.FlatAppearance.BorderSize = 0;
            Default.FlatAppearance.CheckedBackColor = Color.Transparent;
            Default.FlatAppearance.MouseDownBackColor = Color.Transparent;
            Default.FlatAppearance.MouseOverBackColor = Color.Transparent;
            Default.FlatStyle = FlatStyle.Flat;
            Default.Font = new Font("Poppins Light", 22.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Default.ForeColor = Color.Black;
            Default.Location = new Point(26, 176);
            Default.Name = "Default";
            Default.Size = new Size(22, 22);
            Default.TabIndex = 21;
            Default.UseVisualStyleBackColor = false;
            Default.Visible = false;
            Default.CheckedChanged += new EventHandler(this.DEF_CheckedChanged);
            FD.Appearance = Appearance.Button;
            FD.BackColor = Color.Transparent;
            FD.BackgroundImageLayout = ImageLayout.Stretch;
            FD.FlatAppearance.BorderColor = Color.White;
            FD.FlatAppearance.BorderSize = 0;
            FD.FlatAppearance.CheckedBackColor = Color.Transparent;
            FD.FlatAppearance.MouseDownBackColor = Color.Transparent;
            FD.FlatAppearance.MouseOverBackColor = Color.Transparent;
            FD.FlatStyle = FlatStyle.Flat;
            FD.Font = new Font("Poppins Light", 22.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FD.ForeColor = Color.White;
            FD.Location = new Point(26, 243);
            FD.Name = "FD";
            FD.Size = new Size(22, 22);
            FD.TabIndex = 0;
            FD.UseVisualStyleBackColor = false;
            FD.Visible = false;
            FD.CheckedChanged += new EventHandler(this.FD_CheckedChanged);
            LS.Appearance = Appearance.Button;
            LS.BackColor = Color.Transparent;
            LS.BackgroundImageLayout = ImageLayout.Stretch;
            LS.FlatAppearance.BorderSize = 0;
            LS.FlatAppearance.CheckedBackColor = Color.Transparent;
            LS.FlatAppearance.MouseDownBackColor = Color.Transparent;
            LS.FlatAppearance.MouseOverBackColor = Color.Transparent;
            LS.FlatStyle = FlatStyle.Flat;
            LS.Font = new Font("Poppins Light", 22.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            LS.ForeColor = Color.White;
            LS.Location = new Point(26, 275);
            LS.Name = "LS";
            LS.Size = new Size(22, 22);
            LS.TabIndex = 14;
            LS.UseVisualStyleBackColor = false;
            LS.Visible = false;
            LS.CheckedChanged += new EventHandler(this.LS_CheckedChanged);
            Reset.BackColor = Color.Transparent;
            Reset.BackgroundImageLayout = ImageLayout.Stretch;
            Reset.FlatAppearance.BorderSize = 0;
            Reset.FlatAppearance.MouseDownBackColor = Color.Transparent;
            Reset.FlatAppearance.MouseOverBackColor = Color.Transparent;
            Reset.FlatStyle = FlatStyle.Flat;
            Reset.Font = new Font("Poppins Light", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Reset.ForeColor = SystemColors.ActiveCaptionText;
            Reset.Location = new Point(419, 241);
            Reset.Margin = new Padding(0);
            Reset.Name = "Reset";
            Reset.Size = new Size(138, 62);
            Reset.TabIndex = 2;
            Reset.TabStop = false;
            Reset.UseVisualStyleBackColor = false;
            Reset.Visible = false;
            Reset.MouseDown += new MouseEventHandler(this.RESET_DOWN);
            Reset.MouseUp += new MouseEventHandler(this.RESET_UP);
            HardwareLED.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            HardwareLED.BackColor = Color.Transparent;
            HardwareLED.BackgroundImage = (Image)resources.GetObject("HardwareLED.BackgroundImage");
            HardwareLED.BackgroundImageLayout = ImageLayout.Stretch;
            HardwareLED.Enabled = false;
            HardwareLED.FlatAppearance.BorderSize = 0;
            HardwareLED.FlatStyle = FlatStyle.Flat;
            HardwareLED.Location = new Point(524, 140);
            HardwareLED.Name = "HardwareLED";
            HardwareLED.Size = new Size(22, 22);
            HardwareLED.TabIndex = 6;
            HardwareLED.TabStop = false;
            HardwareLED.UseVisualStyleBackColor = false;
            HardwareLED.Visible = false;
            this.Minimize_button.BackColor = Color.Transparent;
            this.Minimize_button.BackgroundImageLayout = ImageLayout.Stretch;
            this.Minimize_button.Cursor = Cursors.Arrow;
            this.Minimize_button.FlatAppearance.BorderSize = 0;
            this.Minimize_button.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.Minimize_button.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.Minimize_button.FlatStyle = FlatStyle.Flat;
            this.Minimize_button.ForeColor = SystemColors.Control;
            this.Minimize_button.Location = new Point(535, 3);
            this.Minimize_button.Name = "Minimize_button";
            this.Minimize_button.Size = new Size(30, 30);
            this.Minimize_button.TabIndex = 40;
            this.Minimize_button.TabStop = false;
            this.Minimize_button.UseVisualStyleBackColor = false;
            this.Minimize_button.MouseDown += new MouseEventHandler(this.Minimize_Click);
            this.Minimize_button.MouseUp += new MouseEventHandler(this.Minimize_Release);
            this.secondpage.BackColor = SystemColors.Window;
            this.secondpage.Image = (Image)resources.GetObject("secondpage.Image");
            this.secondpage.Location = new Point(16, 47);
            this.secondpage.Name = "secondpage";
            this.secondpage.Size = new Size(44, 32);
            this.secondpage.TabIndex = 27;
            this.secondpage.Text = "label1";
            this.secondpage.Visible = false;
            AddonLED.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            AddonLED.BackColor = Color.Transparent;
            AddonLED.BackgroundImage = (Image)resources.GetObject("AddonLED.BackgroundImage");
            AddonLED.BackgroundImageLayout = ImageLayout.Stretch;
            AddonLED.Enabled = false;
            AddonLED.FlatAppearance.BorderSize = 0;
            AddonLED.FlatStyle = FlatStyle.Flat;
            AddonLED.Location = new Point(524, 208);
            AddonLED.Name = "AddonLED";
            AddonLED.Size = new Size(22, 22);
            AddonLED.TabIndex = 4;
            AddonLED.TabStop = false;
            AddonLED.UseVisualStyleBackColor = false;
            AddonLED.Visible = false;
            this.close_photo.Image = (Image)resources.GetObject("close_photo.Image");
            this.close_photo.Location = new Point(84, 77);
            this.close_photo.Name = "close_photo";
            this.close_photo.Size = new Size(38, 27);
            this.close_photo.TabIndex = 30;
            this.close_photo.Text = "close";
            this.close_photo.Visible = false;
            this.minimize_photo.Image = (Image)resources.GetObject("minimize_photo.Image");
            this.minimize_photo.Location = new Point(141, 83);
            this.minimize_photo.Name = "minimize_photo";
            this.minimize_photo.Size = new Size(37, 19);
            this.minimize_photo.TabIndex = 31;
            this.minimize_photo.Text = "minimize";
            this.minimize_photo.Visible = false;
            this.RESET_photo.Image = (Image)resources.GetObject("RESET_photo.Image");
            this.RESET_photo.Location = new Point(66, 47);
            this.RESET_photo.Name = "RESET_photo";
            this.RESET_photo.Size = new Size(45, 25);
            this.RESET_photo.TabIndex = 29;
            this.RESET_photo.Text = "reset";
            this.RESET_photo.Visible = false;
            this.white2.Location = new Point(524, 53);
            this.white2.Name = "white2";
            this.white2.Size = new Size(53, 26);
            this.white2.TabIndex = 39;
            this.white2.Text = "white_2";
            this.white2.Visible = false;
            this.movedialog.BackColor = Color.Transparent;
            this.movedialog.Font = new Font("Poppins Light", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.movedialog.ForeColor = Color.White;
            this.movedialog.Location = new Point(0, 0);
            this.movedialog.Name = "movedialog";
            this.movedialog.Size = new Size(521, 26);
            this.movedialog.TabIndex = 28;
            this.movedialog.MouseDown += new MouseEventHandler(this.dialog_DOWN);
            this.movedialog.MouseMove += new MouseEventHandler(this.dialog_MOVE);
            this.movedialog.MouseUp += new MouseEventHandler(this.dialog_UP);
            this.Versionnumber.BackColor = Color.Transparent;
            this.Versionnumber.Cursor = Cursors.Default;
            this.Versionnumber.Font = new Font("Poppins Light", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Versionnumber.ForeColor = Color.White;
            this.Versionnumber.Location = new Point(0, 315);
            this.Versionnumber.Name = "Versionnumber";
            this.Versionnumber.Size = new Size(167, 26);
            this.Versionnumber.TabIndex = 13;
            this.Versionnumber.Text = "Version 2.2.5";
            this.RED.Image = (Image)resources.GetObject("RED.Image");
            this.RED.Location = new Point(379, 43);
            this.RED.Name = "RED";
            this.RED.Size = new Size(45, 36);
            this.RED.TabIndex = 36;
            this.RED.Text = "white";
            this.RED.Visible = false;
            this.GREEN.Image = (Image)resources.GetObject("GREEN.Image");
            this.GREEN.Location = new Point(309, 34);
            this.GREEN.Name = "GREEN";
            this.GREEN.Size = new Size(43, 45);
            this.GREEN.TabIndex = 35;
            this.GREEN.Text = "green";
            this.GREEN.Visible = false;
            this.White.Image = (Image)resources.GetObject("White.Image");
            this.White.Location = new Point(207, 53);
            this.White.Name = "White";
            this.White.Size = new Size(35, 33);
            this.White.TabIndex = 34;
            this.White.Text = "label13";
            this.White.Visible = false;
            Verify.BackColor = Color.Transparent;
            Verify.Font = new Font("Poppins Light", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Verify.ForeColor = Color.Yellow;
            Verify.Location = new Point(0, 152);
            Verify.Name = "Verify";
            Verify.Size = new Size(596, 30);
            Verify.TabIndex = 24;
            Verify.Text = "Please verify or locate in the folloing section:";
            Verify.TextAlign = ContentAlignment.MiddleCenter;
            this.Blankpage.Image = (Image)resources.GetObject("Blankpage.Image");
            this.Blankpage.Location = new Point(132, 54);
            this.Blankpage.Name = "Blankpage";
            this.Blankpage.Size = new Size(46, 25);
            this.Blankpage.TabIndex = 32;
            this.Blankpage.Text = "Blankpage";
            this.Blankpage.Visible = false;
            this.Newfirmware.AutoSize = true;
            this.Newfirmware.BackColor = Color.Transparent;
            this.Newfirmware.Font = new Font("Poppins Light", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Newfirmware.ForeColor = Color.White;
            this.Newfirmware.Location = new Point(7, 142);
            this.Newfirmware.Name = "Newfirmware";
            this.Newfirmware.Size = new Size(305, 30);
            this.Newfirmware.TabIndex = 23;
            this.Newfirmware.Text = "Newer miniFCU firmware detected.";
            this.Newfirmware.Visible = false;
            this.Downloadlink.AutoSize = true;
            this.Downloadlink.BackColor = Color.Transparent;
            this.Downloadlink.Font = new Font("Poppins Light", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Downloadlink.ForeColor = Color.White;
            this.Downloadlink.Location = new Point(7, 192);
            this.Downloadlink.Name = "Downloadlink";
            this.Downloadlink.Size = new Size(679, 30);
            this.Downloadlink.TabIndex = 18;
            this.Downloadlink.Text = "Please update Data Link Software at https://shop.vendor.example/dls_msfs_pc";
            this.Downloadlink.Visible = false;
            foldernotfound.AutoSize = true;
            foldernotfound.BackColor = Color.FromArgb(230, 230, 230);
            foldernotfound.Font = new Font("Poppins Light", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            foldernotfound.ForeColor = Color.Red;
            foldernotfound.Location = new Point(16, 295);
            foldernotfound.Name = "foldernotfound";
            foldernotfound.Size = new Size(117, 23);
            foldernotfound.TabIndex = 12;
            foldernotfound.Text = "Folder\u00A0not\u00A0found.";
            foldernotfound.Visible = false;
            WindowsStore.AutoSize = true;
            WindowsStore.BackColor = Color.Transparent;
            WindowsStore.Font = new Font("Poppins Light", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            WindowsStore.ForeColor = Color.White;
            WindowsStore.Location = new Point(180, 203);
            WindowsStore.Name = "WindowsStore";
            WindowsStore.Size = new Size(141, 30);
            WindowsStore.TabIndex = 9;
            WindowsStore.Text = "Windows Store";
            WindowsStore.UseVisualStyleBackColor = false;
            WindowsStore.CheckedChanged += new EventHandler(this.WINDOWS_CheckedChanged);
            Steam.AutoSize = true;
            Steam.BackColor = Color.Transparent;
            Steam.Font = new Font("Poppins Light", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Steam.ForeColor = Color.White;
            Steam.Location = new Point(352, 203);
            Steam.Name = "Steam";
            Steam.Size = new Size(81, 30);
            Steam.TabIndex = 7;
            Steam.Text = "Steam";
            Steam.UseVisualStyleBackColor = false;
            Steam.CheckedChanged += new EventHandler(this.STEAM_CheckedChanged);
            Caution.BackColor = Color.Transparent;
            Caution.Font = new Font("Poppins Light", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Caution.ForeColor = Color.Yellow;
            Caution.Location = new Point(0, 173);
            Caution.Name = "Caution";
            Caution.Size = new Size(596, 30);
            Caution.TabIndex = 19;
            Caution.Text = "Caution: Verify the correct Communityy location or modify before install.";
            Caution.TextAlign = ContentAlignment.MiddleCenter;
            firmwareversion.BackColor = Color.Transparent;
            firmwareversion.Cursor = Cursors.Default;
            firmwareversion.Font = new Font("Poppins Light", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            firmwareversion.ForeColor = Color.White;
            firmwareversion.Location = new Point(106, 315);
            firmwareversion.Name = "firmwareversion";
            firmwareversion.Size = new Size(274, 26);
            firmwareversion.TabIndex = 11;
            firmwareversion.Text = "FCU Firmware build date: ";
            firmwareversion.TextAlign = ContentAlignment.TopRight;
            firmwareversion.Visible = false;
            EFIS_LED.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            EFIS_LED.BackColor = Color.Transparent;
            EFIS_LED.BackgroundImage = (Image)resources.GetObject("EFIS_LED.BackgroundImage");
            EFIS_LED.BackgroundImageLayout = ImageLayout.Stretch;
            EFIS_LED.Enabled = false;
            EFIS_LED.FlatAppearance.BorderSize = 0;
            EFIS_LED.FlatStyle = FlatStyle.Flat;
            EFIS_LED.Location = new Point(524, 174);
            EFIS_LED.Name = "EFIS_LED";
            EFIS_LED.Size = new Size(22, 22);
            EFIS_LED.TabIndex = 5;
            EFIS_LED.TabStop = false;
            EFIS_LED.UseVisualStyleBackColor = false;
            EFIS_LED.Visible = false;
            to_conf.Appearance = Appearance.Button;
            to_conf.BackColor = Color.Transparent;
            to_conf.BackgroundImageLayout = ImageLayout.Stretch;
            to_conf.FlatAppearance.BorderSize = 0;
            to_conf.FlatAppearance.CheckedBackColor = Color.Transparent;
            to_conf.FlatAppearance.MouseDownBackColor = Color.Transparent;
            to_conf.FlatAppearance.MouseOverBackColor = Color.Transparent;
            to_conf.FlatStyle = FlatStyle.Flat;
            to_conf.Font = new Font("Poppins Light", 22.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            to_conf.ForeColor = Color.Black;
            to_conf.Location = new Point(26, 210);
            to_conf.Name = "to_conf";
            to_conf.Size = new Size(22, 22);
            to_conf.TabIndex = 17;
            to_conf.UseVisualStyleBackColor = false;
            to_conf.Visible = false;
            to_conf.CheckedChanged += new EventHandler(this.to_conf_CheckedChanged);
            efis_both.Appearance = Appearance.Button;
            efis_both.BackColor = Color.Transparent;
            efis_both.BackgroundImageLayout = ImageLayout.Stretch;
            efis_both.FlatAppearance.BorderSize = 0;
            efis_both.FlatAppearance.CheckedBackColor = Color.Transparent;
            efis_both.FlatAppearance.MouseDownBackColor = Color.Transparent;
            efis_both.FlatAppearance.MouseOverBackColor = Color.Transparent;
            efis_both.FlatStyle = FlatStyle.Flat;
            efis_both.Font = new Font("Poppins Light", 22.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            efis_both.ForeColor = Color.Black;
            efis_both.Location = new Point(24, 168);
            efis_both.Name = "efis_both";
            efis_both.Size = new Size(22, 22);
            efis_both.TabIndex = 20;
            efis_both.UseVisualStyleBackColor = false;
            efis_both.Visible = false;
            efis_both.CheckedChanged += new EventHandler(this.efis_both_CheckedChanged);
            efis_capt.Appearance = Appearance.Button;
            efis_capt.BackColor = Color.Transparent;
            efis_capt.BackgroundImageLayout = ImageLayout.Stretch;
            efis_capt.FlatAppearance.BorderSize = 0;
            efis_capt.FlatAppearance.CheckedBackColor = Color.Transparent;
            efis_capt.FlatAppearance.MouseDownBackColor = Color.Transparent;
            efis_capt.FlatAppearance.MouseOverBackColor = Color.Transparent;
            efis_capt.FlatStyle = FlatStyle.Flat;
            efis_capt.Font = new Font("Poppins Light", 22.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            efis_capt.ForeColor = Color.Black;
            efis_capt.Location = new Point(125, 168);
            efis_capt.Name = "efis_capt";
            efis_capt.Size = new Size(22, 22);
            efis_capt.TabIndex = 22;
            efis_capt.UseVisualStyleBackColor = false;
            efis_capt.Visible = false;
            efis_capt.CheckedChanged += new EventHandler(this.efis_capt_CheckedChanged);
            efis_fo.Appearance = Appearance.Button;
            efis_fo.BackColor = Color.Transparent;
            efis_fo.BackgroundImageLayout = ImageLayout.Stretch;
            efis_fo.FlatAppearance.BorderSize = 0;
            efis_fo.FlatAppearance.CheckedBackColor = Color.Transparent;
            efis_fo.FlatAppearance.MouseDownBackColor = Color.Transparent;
            efis_fo.FlatAppearance.MouseOverBackColor = Color.Transparent;
            efis_fo.FlatStyle = FlatStyle.Flat;
            efis_fo.Font = new Font("Poppins Light", 22.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            efis_fo.ForeColor = Color.Black;
            efis_fo.Location = new Point(268, 168);
            efis_fo.Name = "efis_fo";
            efis_fo.Size = new Size(22, 22);
            efis_fo.TabIndex = 8;
            efis_fo.UseVisualStyleBackColor = false;
            efis_fo.Visible = false;
            efis_fo.CheckedChanged += new EventHandler(this.efis_fo_CheckedChanged);
            efis_def.Appearance = Appearance.Button;
            efis_def.BackColor = Color.Transparent;
            efis_def.BackgroundImageLayout = ImageLayout.Stretch;
            efis_def.FlatAppearance.BorderSize = 0;
            efis_def.FlatAppearance.CheckedBackColor = Color.Transparent;
            efis_def.FlatAppearance.MouseDownBackColor = Color.Transparent;
            efis_def.FlatAppearance.MouseOverBackColor = Color.Transparent;
            efis_def.FlatStyle = FlatStyle.Flat;
            efis_def.Font = new Font("Poppins Light", 22.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            efis_def.ForeColor = Color.Black;
            efis_def.Location = new Point(24, 238);
            efis_def.Name = "efis_def";
            efis_def.Size = new Size(22, 22);
            efis_def.TabIndex = 15;
            efis_def.UseVisualStyleBackColor = false;
            efis_def.Visible = false;
            efis_def.CheckedChanged += new EventHandler(this.efis_def_CheckedChanged);
            efis_alt.Appearance = Appearance.Button;
            efis_alt.BackColor = Color.Transparent;
            efis_alt.BackgroundImageLayout = ImageLayout.Stretch;
            efis_alt.FlatAppearance.BorderSize = 0;
            efis_alt.FlatAppearance.CheckedBackColor = Color.Transparent;
            efis_alt.FlatAppearance.MouseDownBackColor = Color.Transparent;
            efis_alt.FlatAppearance.MouseOverBackColor = Color.Transparent;
            efis_alt.FlatStyle = FlatStyle.Flat;
            efis_alt.Font = new Font("Poppins Light", 22.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            efis_alt.ForeColor = Color.Black;
            efis_alt.Location = new Point(170, 238);
            efis_alt.Name = "efis_alt";
            efis_alt.Size = new Size(22, 22);
            efis_alt.TabIndex = 10;
            efis_alt.UseVisualStyleBackColor = false;
            efis_alt.Visible = false;
            efis_alt.CheckedChanged += new EventHandler(this.efis_alt_CheckedChanged);
            this.FCU_bkg.BackColor = SystemColors.Window;
            this.FCU_bkg.Image = (Image)resources.GetObject("FCU_bkg.Image");
            this.FCU_bkg.Location = new Point(430, 54);
            this.FCU_bkg.Name = "FCU_bkg";
            this.FCU_bkg.Size = new Size(41, 32);
            this.FCU_bkg.TabIndex = 37;
            this.FCU_bkg.Text = "FCU";
            this.FCU_bkg.Visible = false;
            this.label1.BackColor = SystemColors.Window;
            this.label1.Image = (Image)resources.GetObject("label1.Image");
            this.label1.Location = new Point(480, 54);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 32);
            this.label1.TabIndex = 38;
            this.label1.Text = "EFIS";
            this.label1.Visible = false;
            FCU_tab.BackColor = Color.Transparent;
            FCU_tab.BackgroundImageLayout = ImageLayout.Stretch;
            FCU_tab.FlatAppearance.BorderSize = 0;
            FCU_tab.FlatAppearance.MouseDownBackColor = Color.Transparent;
            FCU_tab.FlatAppearance.MouseOverBackColor = Color.Transparent;
            FCU_tab.FlatStyle = FlatStyle.Flat;
            FCU_tab.ForeColor = Color.Transparent;
            FCU_tab.Location = new Point(0, 105);
            FCU_tab.Name = "FCU_tab";
            FCU_tab.Size = new Size(190, 31);
            FCU_tab.TabIndex = 26;
            FCU_tab.TabStop = false;
            FCU_tab.UseVisualStyleBackColor = false;
            FCU_tab.Visible = false;
            FCU_tab.Click += new EventHandler(this.FCU_tab_Click);
            EFIS_tab.BackColor = Color.Transparent;
            EFIS_tab.BackgroundImageLayout = ImageLayout.Stretch;
            EFIS_tab.FlatAppearance.BorderSize = 0;
            EFIS_tab.FlatAppearance.MouseDownBackColor = Color.Transparent;
            EFIS_tab.FlatAppearance.MouseOverBackColor = Color.Transparent;
            EFIS_tab.FlatStyle = FlatStyle.Flat;
            EFIS_tab.ForeColor = Color.Transparent;
            EFIS_tab.Location = new Point(190, 105);
            EFIS_tab.Name = "EFIS_tab";
            EFIS_tab.Size = new Size(190, 31);
            EFIS_tab.TabIndex = 33;
            EFIS_tab.TabStop = false;
            EFIS_tab.UseVisualStyleBackColor = false;
            EFIS_tab.Visible = false;
            EFIS_tab.Click += new EventHandler(this.EFIS_tab_Click);
            this.hiddenFCU.BackColor = SystemColors.Window;
            this.hiddenFCU.Image = (Image)resources.GetObject("hiddenFCU.Image");
            this.hiddenFCU.Location = new Point(265, 83);
            this.hiddenFCU.Name = "hiddenFCU";
            this.hiddenFCU.Size = new Size(41, 32);
            this.hiddenFCU.TabIndex = 42;
            this.hiddenFCU.Text = "FCU";
            this.hiddenFCU.Visible = false;
            RED2.Image = (Image)resources.GetObject("RED2.Image");
            RED2.Location = new Point(337, 83);
            RED2.Name = "RED2";
            RED2.Size = new Size(43, 45);
            RED2.TabIndex = 43;
            RED2.Text = "RED";
            RED2.Visible = false;
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = SystemColors.Window;
            this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(597, 335);
            this.Controls.Add(RED2);
            this.Controls.Add(this.hiddenFCU);
            this.Controls.Add(EFIS_tab);
            this.Controls.Add(FCU_tab);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.FCU_bkg);
            this.Controls.Add(efis_alt);
            this.Controls.Add(efis_def);
            this.Controls.Add(efis_fo);
            this.Controls.Add(efis_capt);
            this.Controls.Add(efis_both);
            this.Controls.Add(to_conf);
            this.Controls.Add(EFIS_LED);
            this.Controls.Add(firmwareversion);
            this.Controls.Add(Caution);
            this.Controls.Add(Steam);
            this.Controls.Add(WindowsStore);
            this.Controls.Add(foldernotfound);
            this.Controls.Add(this.Downloadlink);
            this.Controls.Add(this.Newfirmware);
            this.Controls.Add(this.Blankpage);
            this.Controls.Add(Verify);
            this.Controls.Add(this.White);
            this.Controls.Add(this.GREEN);
            this.Controls.Add(this.RED);
            this.Controls.Add(this.Versionnumber);
            this.Controls.Add(this.movedialog);
            this.Controls.Add(this.white2);
            this.Controls.Add(this.RESET_photo);
            this.Controls.Add(this.minimize_photo);
            this.Controls.Add(this.close_photo);
            this.Controls.Add(AddonLED);
            this.Controls.Add(this.secondpage);
            this.Controls.Add(this.Minimize_button);
            this.Controls.Add(HardwareLED);
            this.Controls.Add(Reset);
            this.Controls.Add(LS);
            this.Controls.Add(FD);
            this.Controls.Add(Default);
            this.Controls.Add(WASM_label1);
            this.Controls.Add(Fileexplorer);
            this.Controls.Add(Path);
            this.Controls.Add(Install);
            this.Controls.Add(install_progress);
            this.Controls.Add(Close_button);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.HelpButton = true;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "MyForm";
            this.Text = "MSFS";
            this.MouseDown += new MouseEventHandler(this.MyForm_MouseDown);
            this.MouseMove += new MouseEventHandler(this.MyForm_MouseMove);
            this.MouseUp += new MouseEventHandler(this.MyForm_MouseUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// e.Error holds any exception thrown by MSFSworker_DoWork. This handler ignores it, and
        /// when that happens Pathvisible has not run, so the install page keeps its designer text.
        /// </summary>
        private void MSFSworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void MSFSworker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// When this worker finishes, the form closes.
        /// </summary>
        private void SERIALSTATUS_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The loop in SERIALSTATUS_DoWork exits only once Module1.serialclosed is true, or
            // when it throws. e.Error is not checked, so the window closes in either case.
            this.Close();
        }

        private void SERIALSTATUS_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Finds each edition's Community folder from the InstalledPackagesPath line of its
        /// UserCfg.opt, sets the two found flags, then shows the result through Pathvisible.
        /// </summary>
        private void MSFSworker_DoWork(object sender, DoWorkEventArgs e)
        {
            steampath_UserCfg = Environment.GetEnvironmentVariable("APPDATA") + @"\Microsoft Flight Simulator 2024\UserCfg.opt";
            MSpath_UserCfg = Environment.GetEnvironmentVariable("LOCALAPPDATA") + @"\Packages\Microsoft.Limitless_8wekyb3d8bbwe\LocalCache\UserCfg.opt";
            // File.Exists returns false instead of throwing for a missing file or a malformed
            // path, so neither check can stop the worker.
            this.steamUserCfg_found = System.IO.File.Exists(steampath_UserCfg);
            this.MSUserCfg_found = System.IO.File.Exists(MSpath_UserCfg);
            // The file is read only when it exists. A file without an InstalledPackagesPath line
            // still leaves the path null, the same as a missing file.
            steampath = this.steamUserCfg_found ? Communityfolder(steampath_UserCfg) : null;
            MSpath = this.MSUserCfg_found ? Communityfolder(MSpath_UserCfg) : null;
            // These flags mean that a Community path was derived, not just that a file exists.
            // Pathvisible reads them to choose the install case.
            Module1.steamfound = steampath != null;
            Module1.msstorefound = MSpath != null;
            // Invoke blocks this worker until Pathvisible has finished on the UI thread. The
            // worker therefore completes only after the install page shows the detection result.
            this.Invoke(new delInfoList1(Pathvisible));
        }

        private static string Communityfolder(string UserCfg)
        {
            // Lines are read lazily, and the loop returns at the first match. The key must start
            // the line, with no leading whitespace and exactly one space after it, and the match
            // is case-sensitive. Example: InstalledPackagesPath "D:\Sim\Packages" becomes
            // D:\Sim\Packages once the spaces and quotes are trimmed, and the method returns
            // D:\Sim\Packages\Community.
            foreach (string line in System.IO.File.ReadLines(UserCfg))
            {
                if (line.StartsWith("InstalledPackagesPath "))
                {
                    return line.Substring("InstalledPackagesPath ".Length).Trim().Trim('"') + @"\Community";
                }
            }
            // Returned for an empty file or a file with no matching line. MSFSworker_DoWork treats
            // null as not found.
            return null;
        }

        /// <summary>
        /// The unit link. About once a second it keeps the unit linked; on linking it resets the
        /// display and shows the unit page, and when the unit goes away it brings the install page
        /// back. It ends when the program closes the port.
        /// </summary>
        private void SERIALSTATUS_DoWork(object sender, DoWorkEventArgs e)
        {
            // Held locally by the loop, so the page switches run only when the link state changes,
            // not on every poll.
            bool connected = false;
            while (!Module1.serialclosed)
            {
                // Each pass asks Module1.linkFCU whether the unit answers. Consecutive true
                // results after the first only refresh the LEDs.
                if (Module1.linkFCU())
                {
                    if (!connected)
                    {
                        connected = true;
                        // resetmode is assigned before resetDISPLAY is called. This marks the
                        // reset as a link reset, distinct from the manual value that RESET_DOWN
                        // sets.
                        Module1.resetmode = Module1.resettype.link;
                        Module1.resetDISPLAY();
                        // unitpage, LEDupdate and installpage each marshal onto the UI thread
                        // themselves, so they may be called from this worker thread.
                        this.unitpage();
                    }
                    this.LEDupdate();
                }
                else if (connected && !Module1.serialclosed)
                {
                    // Once serialclosed is true, this branch is skipped, so the page is left as it
                    // is and the loop ends at its next check.
                    connected = false;
                    this.installpage();
                }
                // After serialclosed turns true, the loop can take up to this sleep plus one
                // linkFCU call to exit and close the form.
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// This may be called from any thread. Off the UI thread it re-enters itself through
        /// Invoke, which blocks the caller until the UI thread has run it. The whole label text is
        /// replaced, so any prefix has to be part of value.
        /// </summary>
        public static void builddateupdate(string value)
        {
            if (firmwareversion.InvokeRequired)
            {
                firmwareversion.Invoke(new delInfoList(builddateupdate), value);
            }
            else
            {
                firmwareversion.Visible = true;
                firmwareversion.Text = value;
            }
        }

        /// <summary>
        /// Every show and hide helper below uses the same pattern. Off the UI thread, it re-invokes
        /// itself on its own control and waits for it to run. On the UI thread, it sets the control
        /// directly.
        /// </summary>
        public static void firmwareversion_invisible()
        {
            if (firmwareversion.InvokeRequired)
            {
                firmwareversion.Invoke(new delInfoList1(firmwareversion_invisible));
            }
            else
            {
                firmwareversion.Visible = false;
            }
        }

        public static void EFIS_tab_invisible()
        {
            if (EFIS_tab.InvokeRequired)
            {
                EFIS_tab.Invoke(new delInfoList1(EFIS_tab_invisible));
            }
            else
            {
                EFIS_tab.Visible = false;
            }
        }

        public static void FCU_tab_invisible()
        {
            if (FCU_tab.InvokeRequired)
            {
                FCU_tab.Invoke(new delInfoList1(FCU_tab_invisible));
            }
            else
            {
                FCU_tab.Visible = false;
            }
        }

        public static void EFIS_tab_visible()
        {
            if (EFIS_tab.InvokeRequired)
            {
                EFIS_tab.Invoke(new delInfoList1(EFIS_tab_visible));
            }
            else
            {
                EFIS_tab.Visible = true;
            }
        }

        public static void FCU_tab_visible()
        {
            if (FCU_tab.InvokeRequired)
            {
                FCU_tab.Invoke(new delInfoList1(FCU_tab_visible));
            }
            else
            {
                FCU_tab.Visible = true;
            }
        }

        public static void efis_alt_invisible()
        {
            if (efis_alt.InvokeRequired)
            {
                efis_alt.Invoke(new delInfoList1(efis_alt_invisible));
            }
            else
            {
                efis_alt.Visible = false;
            }
        }

        public static void efis_def_invisible()
        {
            if (efis_def.InvokeRequired)
            {
                efis_def.Invoke(new delInfoList1(efis_def_invisible));
            }
            else
            {
                efis_def.Visible = false;
            }
        }

        public static void efis_fo_invisible()
        {
            if (efis_fo.InvokeRequired)
            {
                efis_fo.Invoke(new delInfoList1(efis_fo_invisible));
            }
            else
            {
                efis_fo.Visible = false;
            }
        }

        public static void efis_capt_invisible()
        {
            if (efis_capt.InvokeRequired)
            {
                efis_capt.Invoke(new delInfoList1(efis_capt_invisible));
            }
            else
            {
                efis_capt.Visible = false;
            }
        }

        public static void efis_both_invisible()
        {
            if (efis_both.InvokeRequired)
            {
                efis_both.Invoke(new delInfoList1(efis_both_invisible));
            }
            else
            {
                efis_both.Visible = false;
            }
        }

        public static void efis_alt_visible()
        {
            if (efis_alt.InvokeRequired)
            {
                efis_alt.Invoke(new delInfoList1(efis_alt_visible));
            }
            else
            {
                efis_alt.Visible = true;
            }
        }

        public static void efis_def_visible()
        {
            if (efis_def.InvokeRequired)
            {
                efis_def.Invoke(new delInfoList1(efis_def_visible));
            }
            else
            {
                efis_def.Visible = true;
            }
        }

        public static void efis_fo_visible()
        {
            if (efis_fo.InvokeRequired)
            {
                efis_fo.Invoke(new delInfoList1(efis_fo_visible));
            }
            else
            {
                efis_fo.Visible = true;
            }
        }

        public static void efis_capt_visible()
        {
            if (efis_capt.InvokeRequired)
            {
                efis_capt.Invoke(new delInfoList1(efis_capt_visible));
            }
            else
            {
                efis_capt.Visible = true;
            }
        }

        public static void efis_both_visible()
        {
            if (efis_both.InvokeRequired)
            {
                efis_both.Invoke(new delInfoList1(efis_both_visible));
            }
            else
            {
                efis_both.Visible = true;
            }
        }

        public static void to_conf_invisible()
        {
            if (to_conf.InvokeRequired)
            {
                to_conf.Invoke(new delInfoList1(to_conf_invisible));
            }
            else
            {
                to_conf.Visible = false;
            }
        }

        public static void FDinvisible()
        {
            if (FD.InvokeRequired)
            {
                FD.Invoke(new delInfoList1(FDinvisible));
            }
            else
            {
                FD.Visible = false;
            }
        }

        public static void LSinvisible()
        {
            if (LS.InvokeRequired)
            {
                LS.Invoke(new delInfoList1(LSinvisible));
            }
            else
            {
                LS.Visible = false;
            }
        }

        public static void Defaultinvisible()
        {
            if (Default.InvokeRequired)
            {
                Default.Invoke(new delInfoList1(Defaultinvisible));
            }
            else
            {
                Default.Visible = false;
            }
        }

        public static void to_conf_visible()
        {
            if (to_conf.InvokeRequired)
            {
                to_conf.Invoke(new delInfoList1(to_conf_visible));
            }
            else
            {
                to_conf.Visible = true;
            }
        }

        public static void FDvisible()
        {
            if (FD.InvokeRequired)
            {
                FD.Invoke(new delInfoList1(FDvisible));
            }
            else
            {
                FD.Visible = true;
            }
        }

        public static void LSvisible()
        {
            if (LS.InvokeRequired)
            {
                LS.Invoke(new delInfoList1(LSvisible));
            }
            else
            {
                LS.Visible = true;
            }
        }

        public static void Defaultvisible()
        {
            if (Default.InvokeRequired)
            {
                Default.Invoke(new delInfoList1(Defaultvisible));
            }
            else
            {
                Default.Visible = true;
            }
        }

        public static void EFIS_LED_invisible()
        {
            if (EFIS_LED.InvokeRequired)
            {
                EFIS_LED.Invoke(new delInfoList1(EFIS_LED_invisible));
            }
            else
            {
                EFIS_LED.Visible = false;
            }
        }

        /// <summary>
        /// Only Visible is set here. The texts of WASM_label1, Verify and Caution come from the
        /// designer or, for the last two, from Pathvisible.
        /// </summary>
        public static void WASM_label1visible()
        {
            if (WASM_label1.InvokeRequired)
            {
                WASM_label1.Invoke(new delInfoList1(WASM_label1visible));
            }
            else
            {
                WASM_label1.Visible = true;
            }
        }

        public static void Verifyvisible()
        {
            if (Verify.InvokeRequired)
            {
                Verify.Invoke(new delInfoList1(Verifyvisible));
            }
            else
            {
                Verify.Visible = true;
            }
        }

        public static void Cautionvisible()
        {
            if (Caution.InvokeRequired)
            {
                Caution.Invoke(new delInfoList1(Cautionvisible));
            }
            else
            {
                Caution.Visible = true;
            }
        }

        /// <summary>
        /// Makes the bar visible again and resets Value to 0, so a new install starts from empty.
        /// </summary>
        public static void install_progressvisible()
        {
            if (install_progress.InvokeRequired)
            {
                install_progress.Invoke(new delInfoList1(install_progressvisible));
            }
            else
            {
                install_progress.Visible = true;
                install_progress.Value = 0;
            }
        }

        /// <summary>
        /// Enables the button as well as showing it, so the Install button can be clicked again.
        /// </summary>
        public static void Installvisible()
        {
            if (Install.InvokeRequired)
            {
                Install.Invoke(new delInfoList1(Installvisible));
            }
            else
            {
                Install.Visible = true;
                Install.Enabled = true;
            }
        }

        public static void Fileexplorervisible()
        {
            if (Fileexplorer.InvokeRequired)
            {
                Fileexplorer.Invoke(new delInfoList1(Fileexplorervisible));
            }
            else
            {
                Fileexplorer.Visible = true;
            }
        }

        /// <summary>
        /// Works out installcheck from the two detection flags: both, steam, windowsstore or
        /// notfound. It then fills in the path and the two prompt labels to match.
        /// </summary>
        public static void Pathvisible()
        {
            if (Path.InvokeRequired)
            {
                Path.Invoke(new delInfoList1(Pathvisible));
            }
            else
            {
                // Each branch below replaces Path.Text, so any folder typed or picked earlier is
                // lost whenever this method runs.
                Path.Visible = true;
                // steamfound and msstorefound are read here on the UI thread. They must be set
                // before this runs, or the result will be notfound.
                if (Module1.steamfound)
                {
                    // Example: both UserCfg.opt files parsed gives both, only the Steam one gives
                    // steam, only the Windows Store one gives windowsstore, and neither gives
                    // notfound.
                    if (Module1.msstorefound)
                    {
                        Module1.installcheck = Module1.wiringcheck.both;
                    }
                    else
                    {
                        Module1.installcheck = Module1.wiringcheck.steam;
                    }
                }
                else if (Module1.msstorefound)
                {
                    Module1.installcheck = Module1.wiringcheck.windowsstore;
                }
                else
                {
                    Module1.installcheck = Module1.wiringcheck.notfound;
                }
                // Filled by whichever of the four branches matches.
                string verifytext = null;
                string cautiontext = null;
                // When both editions are found, Windows Store is preselected and its path is
                // shown. Steam is never chosen by default in that case.
                if (Module1.installcheck == Module1.wiringcheck.both)
                {
                    verifytext = "Steam and Windows Store are detected.";
                    cautiontext = "Caution: Verify the correct Community location or modify before install.";
                    // Setting Checked raises WINDOWS_CheckedChanged synchronously. Anything that
                    // handler writes to Path is then overwritten by the line below.
                    WindowsStore.Checked = true;
                    Path.Text = MSpath;
                }
                else if (Module1.installcheck == Module1.wiringcheck.windowsstore)
                {
                    verifytext = "Windows Store Version is detected.";
                    cautiontext = "Caution: Verify the correct Community location or modify before install.";
                    // Every radio button sits directly on the form, so this check also clears
                    // Steam and any checked FCU or EFIS option button. If WindowsStore is already
                    // checked, no event is raised.
                    WindowsStore.Checked = true;
                    Path.Text = MSpath;
                }
                else if (Module1.installcheck == Module1.wiringcheck.steam)
                {
                    verifytext = "Steam Version is detected.";
                    cautiontext = "Caution: Verify the correct Community location or modify before install.";
                    Steam.Checked = true;
                    // steampath is non-null here whenever steamfound was set by MSFSworker_DoWork,
                    // which sets it only for a parsed path.
                    Path.Text = steampath;
                }
                else if (Module1.installcheck == Module1.wiringcheck.notfound)
                {
                    verifytext = "The MSFS community folder can't be found.";
                    cautiontext = "Please locate in the following section.";
                    // In the not-found case both edition buttons are cleared. The Path box then
                    // holds a message instead of a folder, so its text is not a usable path.
                    Steam.Checked = false;
                    // Unchecking raises the edition handlers, but they write Path only on a check,
                    // so the message below stays.
                    WindowsStore.Checked = false;
                    Path.Text = "Unable to locate MSFS Community folder. Please manually select it here if you are using boxed edition or have custom\u00A0location.";
                }
                // verifytext and cautiontext stay null only if installcheck matches none of the four
                // branches. All four values are assigned just above, so that does not happen here.
                Verify.Text = verifytext;
                Caution.Text = cautiontext;
            }
        }

        public static void Resetinvisible()
        {
            if (Reset.InvokeRequired)
            {
                Reset.Invoke(new delInfoList1(Resetinvisible));
            }
            else
            {
                Reset.Visible = false;
            }
        }

        public static void HardwareLEDinvisible()
        {
            if (HardwareLED.InvokeRequired)
            {
                HardwareLED.Invoke(new delInfoList1(HardwareLEDinvisible));
            }
            else
            {
                HardwareLED.Visible = false;
            }
        }

        public static void AddonLEDinvisible()
        {
            if (AddonLED.InvokeRequired)
            {
                AddonLED.Invoke(new delInfoList1(AddonLEDinvisible));
            }
            else
            {
                AddonLED.Visible = false;
            }
        }

        public static void foldernotfoundvisible()
        {
            if (foldernotfound.InvokeRequired)
            {
                foldernotfound.Invoke(new delInfoList1(foldernotfoundvisible));
            }
            else
            {
                foldernotfound.Visible = true;
            }
        }

        public static void WindowsStorevisible()
        {
            if (WindowsStore.InvokeRequired)
            {
                WindowsStore.Invoke(new delInfoList1(WindowsStorevisible));
            }
            else
            {
                WindowsStore.Visible = true;
            }
        }

        public static void Steamvisible()
        {
            if (Steam.InvokeRequired)
            {
                Steam.Invoke(new delInfoList1(Steamvisible));
            }
            else
            {
                Steam.Visible = true;
            }
        }

        /// <summary>
        /// The unit page: the install-page controls hide, the LEDs, Reset and the build date show,
        /// then the tabs with the selected tab's options, or the notice of a newer firmware. It
        /// runs on the UI thread, where the helpers act directly (under Mono a hidden control has
        /// no handle, so its own InvokeRequired can't tell the worker thread apart).
        /// </summary>
        private void unitpage()
        {
            if (this.InvokeRequired)
            {
                // Reached from SERIALSTATUS_DoWork each time the link comes up. Invoke holds the
                // link loop until the page is built.
                this.Invoke(new delInfoList1(this.unitpage));
            }
            else
            {
                WASM_label1.Visible = false;
                Verify.Visible = false;
                Caution.Visible = false;
                install_progress.Visible = false;
                Install.Visible = false;
                Fileexplorer.Visible = false;
                Path.Visible = false;
                WindowsStore.Visible = false;
                Steam.Visible = false;
                foldernotfound.Visible = false;
                HardwareLED.Visible = true;
                EFIS_LED.Visible = true;
                AddonLED.Visible = true;
                Reset.Visible = true;
                // builddateupdate both shows the label and sets its text. Module1.builddate is
                // turned into text by the string concatenation.
                builddateupdate("FCU Firmware build date: " + Module1.builddate);
                // When builddate is greater than newestbuilddate, the notice replaces the tabs, so
                // no FCU or EFIS options are offered for that unit.
                if (Module1.builddate > Module1.newestbuilddate)
                {
                    // The hidden Blankpage label serves only as the holder of this background
                    // image.
                    this.BackgroundImage = this.Blankpage.Image;
                    this.Newfirmware.Visible = true;
                    this.Downloadlink.Visible = true;
                }
                else
                {
                    FCU_tab_visible();
                    EFIS_tab_visible();
                    if (Module1.displayselected == Module1.displayselect.FCU)
                    {
                        // The last chosen tab is replayed, and its handler checks the buttons from
                        // Module1's stored values, so a relinked unit reopens on the same tab with
                        // the same choices.
                        this.FCU_tab_Click(this, EventArgs.Empty);
                    }
                    else
                    {
                        this.EFIS_tab_Click(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Back to the install page when the unit goes away, with the page's own background.
        /// </summary>
        private void installpage()
        {
            if (this.InvokeRequired)
            {
                // Reached from SERIALSTATUS_DoWork each time the link drops while connected.
                this.Invoke(new delInfoList1(this.installpage));
            }
            else
            {
                // This branch is on the UI thread, so each helper sets its control directly
                // without another Invoke.
                Resetinvisible();
                HardwareLEDinvisible();
                AddonLEDinvisible();
                EFIS_LED_invisible();
                firmwareversion_invisible();
                FCU_tab_invisible();
                EFIS_tab_invisible();
                efis_alt_invisible();
                efis_def_invisible();
                efis_fo_invisible();
                efis_capt_invisible();
                efis_both_invisible();
                to_conf_invisible();
                FDinvisible();
                LSinvisible();
                Defaultinvisible();
                WASM_label1visible();
                Verifyvisible();
                Cautionvisible();
                install_progressvisible();
                Installvisible();
                Fileexplorervisible();
                // Pathvisible recomputes installcheck and rewrites Path.Text from the detected
                // folders, so a folder picked by hand before the unit linked is replaced.
                Pathvisible();
                WindowsStorevisible();
                Steamvisible();
                this.Newfirmware.Visible = false;
                this.Downloadlink.Visible = false;
                // Reloaded from resources because unitpage and the tab clicks replace the form
                // background.
                ComponentResourceManager resources = new ComponentResourceManager(typeof(MyForm));
                this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            }
        }

        /// <summary>
        /// Called while the unit answers: the hardware LED green, the EFIS LED green for a unit with
        /// EFIS, and the add-on LED green when the module folder is in the path box's folder.
        /// </summary>
        private void LEDupdate()
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the link loop on each poll until the LEDs are set, so a busy UI
                // thread also delays the polling.
                this.Invoke(new delInfoList1(this.LEDupdate));
            }
            else
            {
                // GREEN, RED and White are hidden labels used only to hold images. RESET_DOWN
                // blanks these LED images, and the next poll, about a second later, sets them
                // again.
                HardwareLED.BackgroundImage = this.GREEN.Image;
                EFIS_LED.BackgroundImage = Module1.fcumodel == Module1.FCU_model.withEFIS ? this.GREEN.Image : this.RED.Image;
                // Path.Text is read on every poll, so editing the box or finishing an install
                // changes this LED within a second. Example: with D:\Sim\Community in the box, it
                // turns green when D:\Sim\Community\ plus modulefolder exists.
                AddonLED.BackgroundImage = System.IO.Directory.Exists(System.IO.Path.Combine(Path.Text, modulefolder)) ? this.GREEN.Image : this.RED.Image;
            }
        }

        private void STEAM_CheckedChanged(object sender, EventArgs e)
        {
            // The handler also runs when the button is unchecked, but it writes only on a check.
            // Path ends up holding the checked edition's folder, or empty text when that path is
            // null.
            if (Steam.Checked)
            {
                Path.Text = steampath;
            }
        }

        private void WINDOWS_CheckedChanged(object sender, EventArgs e)
        {
            if (WindowsStore.Checked)
            {
                Path.Text = MSpath;
            }
        }

        private void FILEEXPLORER_CLICK(object sender, EventArgs e)
        {
            // Cancel leaves the box unchanged. The folder chosen is used as the Community folder
            // itself, and INSTALL_CLICK creates the module folder inside it.
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                Path.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Copies the module folder shipped beside the program into the Community folder in the
        /// path box, then saves that folder to path.txt in the documents and the program folders,
        /// where the uninstall custom action reads it.
        /// </summary>
        private void INSTALL_CLICK(object sender, EventArgs e)
        {
            string community = Path.Text;
            // The check runs before anything is disabled, so a bad path leaves Install usable and
            // only shows the red notice.
            if (!System.IO.Directory.Exists(community))
            {
                foldernotfoundvisible();
                return;
            }
            // Set directly because a click handler runs on the UI thread. This clears a notice
            // left by an earlier failed attempt.
            foldernotfound.Visible = false;
            Install.Enabled = false;
            // AppDomain.CurrentDomain.BaseDirectory is the program's own folder, so the module
            // copied is the one that sits beside the executable.
            string source = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, modulefolder);
            string module = System.IO.Path.Combine(community, modulefolder);
            // All files in every subfolder are listed first, so Maximum equals the file count.
            // Only files are copied, so empty subfolders are not recreated in the target.
            string[] files = System.IO.Directory.GetFiles(source, "*", System.IO.SearchOption.AllDirectories);
            install_progress.Value = 0;
            install_progress.Maximum = files.Length;
            foreach (string file in files)
            {
                // GetFiles returns paths that begin with source, so the substring keeps the part
                // below it. For example, source plus \sub\x.js gives module plus \sub\x.js, which
                // mirrors the tree.
                string target = module + file.Substring(source.Length);
                // CreateDirectory does nothing for folders that already exist, so each file can
                // safely request its own parent folder.
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
                // Overwrite is true, so a reinstall replaces existing files instead of throwing.
                System.IO.File.Copy(file, target, true);
                install_progress.Value++;
            }
            // Nothing in this handler catches exceptions. A failed copy ends it before path.txt is
            // written and before Installvisible runs again.
            string[] savedin = new string[] { Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), AppDomain.CurrentDomain.BaseDirectory };
            foreach (string folder in savedin)
            {
                string save = System.IO.Path.Combine(folder, savefolder);
                System.IO.Directory.CreateDirectory(save);
                // WriteAllText replaces any earlier path.txt, so only the folder from the latest
                // install is kept.
                System.IO.File.WriteAllText(System.IO.Path.Combine(save, "path.txt"), community);
            }
            // Re-enables the button that was disabled before the copy.
            Installvisible();
        }

        private void MyForm_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void MyForm_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void MyForm_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void Minimize_Click(object sender, MouseEventArgs e)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MyForm));
            // The pressed image is swapped in on mouse down, and Minimize_Release swaps it back.
            this.Minimize_button.BackgroundImage = (Image)resources.GetObject("minimize_photo.Image");
        }

        /// <summary>
        /// Focus is moved to a label so that it leaves the pressed button. The image is restored
        /// before the window is minimized.
        /// </summary>
        private void Minimize_Release(object sender, MouseEventArgs e)
        {
            // The Versionnumber label is used only as a place to put focus.
            this.Versionnumber.Focus();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MyForm));
            this.Minimize_button.BackgroundImage = (Image)resources.GetObject("White2.Image");
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Mouse-down only changes the button image. The shutdown work happens in Close_Release.
        /// </summary>
        private void Close_Clicked(object sender, MouseEventArgs e)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MyForm));
            Close_button.BackgroundImage = (Image)resources.GetObject("close_photo.Image");
        }

        private void Close_Release(object sender, MouseEventArgs e)
        {
            // MouseUp goes to the button that received the press even if the pointer is released
            // outside it, so the close proceeds wherever the release happens.
            this.Versionnumber.Focus();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MyForm));
            Close_button.BackgroundImage = (Image)resources.GetObject("White2.Image");
            // The off and reset commands go out before closeSerial, because once the port is
            // closed they have nowhere to go. The form closes only after all of them have been
            // sent.
            Module1.sendLCDOff();
            Module1.sendAP1Off();
            Module1.sendAP2Off();
            Module1.sendLocOff();
            Module1.sendApprOff();
            Module1.sendExpdOff();
            Module1.sendATOff();
            Module1.resetall_FCU();
            Module1.closeSerial();
            this.Close();
        }

        /// <summary>
        /// The three status indicators are set to the White2 image before the reset is sent.
        /// lastsentvalue and resetmode are assigned first, so resetDISPLAY sees a manual reset.
        /// </summary>
        private void RESET_DOWN(object sender, MouseEventArgs e)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MyForm));
            HardwareLED.BackgroundImage = (Image)resources.GetObject("White2.Image");
            EFIS_LED.BackgroundImage = (Image)resources.GetObject("White2.Image");
            AddonLED.BackgroundImage = (Image)resources.GetObject("White2.Image");
            Reset.BackgroundImage = (Image)resources.GetObject("RESET_photo.Image");
            // The value must be written before resetDISPLAY runs.
            Module1.lastsentvalue = 999;
            Module1.resetmode = Module1.resettype.manual;
            // resetDISPLAY runs on the UI thread inside this mouse-down handler, so the window
            // does not respond until it returns.
            Module1.resetDISPLAY();
        }

        /// <summary>
        /// Only restores the button image. The reset itself happens on mouse down, not on release.
        /// </summary>
        private void RESET_UP(object sender, MouseEventArgs e)
        {
            this.Versionnumber.Focus();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MyForm));
            Reset.BackgroundImage = (Image)resources.GetObject("White2.Image");
        }

        /// <summary>
        /// Starts a drag of the borderless window. The offset is the cursor position inside
        /// movedialog at the moment of the press. movedialog sits at (0,0), so this is also the
        /// cursor position inside the form's client area.
        /// </summary>
        private void dialog_DOWN(object sender, MouseEventArgs e)
        {
            this.dragging = true;
            this.offset = e.Location;
        }

        private void dialog_MOVE(object sender, MouseEventArgs e)
        {
            // MouseMove fires without a press as well, so the form only moves between dialog_DOWN
            // and dialog_UP.
            if (this.dragging)
            {
                // e.Location is relative to movedialog.
                Point point = this.PointToScreen(e.Location);
                // This keeps the grabbed point under the cursor. For example, with offset (100,10)
                // and the cursor at screen (600,300), the form moves to (500,290). The form's
                // PointToScreen is used for a position from movedialog's events, which only works
                // while movedialog stays at (0,0).
                this.Location = new Point(point.X - this.offset.X, point.Y - this.offset.Y);
            }
        }

        private void dialog_UP(object sender, MouseEventArgs e)
        {
            // Ends the drag, so later moves without a press leave the window where it is.
            this.dragging = false;
        }

        /// <summary>
        /// Switches to the EFIS page and records the choice in displayselected. The side and mode
        /// buttons are shown only for the withEFIS model, and the FCU page buttons are always
        /// hidden.
        /// </summary>
        private void EFIS_tab_Click(object sender, EventArgs e)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MyForm));
            // The hidden label1 holds the EFIS page background image.
            this.BackgroundImage = (Image)resources.GetObject("label1.Image");
            this.BackgroundImageLayout = ImageLayout.Stretch;
            // Stored before any Checked change, so the handlers and a later unitpage both see EFIS
            // as the selected tab.
            Module1.displayselected = Module1.displayselect.EFIS;
            // When the model is not withEFIS, the EFIS page shows no option buttons at all.
            if (Module1.fcumodel == Module1.FCU_model.withEFIS)
            {
                efis_alt.Visible = true;
                efis_def.Visible = true;
                efis_both.Visible = true;
                efis_capt.Visible = true;
                efis_fo.Visible = true;
            }
            else
            {
                efis_alt.Visible = false;
                efis_def.Visible = false;
                efis_both.Visible = false;
                efis_capt.Visible = false;
                efis_fo.Visible = false;
            }
            Default.Visible = false;
            to_conf.Visible = false;
            FD.Visible = false;
            LS.Visible = false;
            // Only standard and alternate check a button. Any other displaymodel value leaves the
            // earlier checked state unchanged.
            if (Module1.displaymodel != Module1.DISPLAYMODEL.standard)
            {
                if (Module1.displaymodel == Module1.DISPLAYMODEL.alternate)
                {
                    // Checking a button raises its CheckedChanged handler, just as a click by the
                    // user would.
                    efis_alt.Checked = true;
                }
            }
            else
            {
                // Checking runs efis_def_CheckedChanged, which writes standard back to
                // displaymodel and paints efis_def GREEN and efis_alt White.
                efis_def.Checked = true;
            }
            // Only both, capt and fo are mapped to a button. Any other efisside value leaves the
            // side buttons as they were.
            if (Module1.efisside != Module1.EFISside.both)
            {
                if (Module1.efisside != Module1.EFISside.capt)
                {
                    if (Module1.efisside == Module1.EFISside.fo)
                    {
                        efis_fo.Checked = true;
                    }
                }
                else
                {
                    efis_capt.Checked = true;
                }
            }
            else
            {
                // Example: efisside capt reaches efis_capt.Checked. Its handler stores capt again,
                // paints efis_capt GREEN and paints efis_both and efis_fo White. Checking this
                // button also unchecks the display button checked above, but that uncheck changes
                // no image.
                efis_both.Checked = true;
            }
            // Focus is parked on a label again, so that no option button keeps the focus cue.
            this.Versionnumber.Focus();
        }

        /// <summary>
        /// Switches to the FCU page, hides all EFIS buttons and shows the four FCU mode buttons
        /// whatever the model. displayselected is set before any Checked change, so the handlers
        /// run with FCU already selected.
        /// </summary>
        private void FCU_tab_Click(object sender, EventArgs e)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MyForm));
            // The hidden FCU_bkg label holds the FCU page background image.
            this.BackgroundImage = (Image)resources.GetObject("FCU_bkg.Image");
            this.BackgroundImageLayout = ImageLayout.Stretch;
            Module1.displayselected = Module1.displayselect.FCU;
            efis_alt.Visible = false;
            efis_def.Visible = false;
            efis_both.Visible = false;
            efis_capt.Visible = false;
            efis_fo.Visible = false;
            // Default, FD, LS and to_conf are shown whether or not the unit has EFIS.
            Default.Visible = true;
            to_conf.Visible = true;
            FD.Visible = true;
            LS.Visible = true;
            // standard, to_conf, FD and LS map to Default, to_conf, FD and LS.
            if (Module1.fcumode != Module1.FCU_Mode.standard)
            {
                // A fcumode value outside these four leaves every FCU button as it was.
                if (Module1.fcumode != Module1.FCU_Mode.FD)
                {
                    if (Module1.fcumode == Module1.FCU_Mode.LS)
                    {
                        // Example: fcumode LS checks LS. LS_CheckedChanged then stores LS again
                        // and paints LS GREEN, with Default, to_conf and FD painted White.
                        LS.Checked = true;
                    }
                    else if (Module1.fcumode == Module1.FCU_Mode.to_conf)
                    {
                        to_conf.Checked = true;
                    }
                }
                else
                {
                    FD.Checked = true;
                }
            }
            else
            {
                Default.Checked = true;
            }
            this.Versionnumber.Focus();
        }

        /// <summary>
        /// All option buttons share the form, so checking one unchecks the others; the selected
        /// button of each group (FCU mode, EFIS side, EFIS display) is shown by its image instead.
        /// </summary>
        private void optionselected(RadioButton selected, params RadioButton[] group)
        {
            foreach (RadioButton button in group)
            {
                // Buttons are compared by reference. For example, optionselected(FD, Default,
                // to_conf, FD, LS) paints FD GREEN and the other three White, and a selected
                // button that is not in group leaves all of them White.
                button.BackgroundImage = button == selected ? this.GREEN.Image : this.White.Image;
            }
        }

        private void DEF_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both check and uncheck. Only the check writes, so when
            // another button takes the check, that button's handler sets fcumode.
            if (Default.Checked)
            {
                Module1.fcumode = Module1.FCU_Mode.standard;
                this.optionselected(Default, Default, to_conf, FD, LS);
            }
        }

        private void to_conf_CheckedChanged(object sender, EventArgs e)
        {
            if (to_conf.Checked)
            {
                Module1.fcumode = Module1.FCU_Mode.to_conf;
                this.optionselected(to_conf, Default, to_conf, FD, LS);
            }
        }

        private void FD_CheckedChanged(object sender, EventArgs e)
        {
            if (FD.Checked)
            {
                Module1.fcumode = Module1.FCU_Mode.FD;
                this.optionselected(FD, Default, to_conf, FD, LS);
            }
        }

        private void LS_CheckedChanged(object sender, EventArgs e)
        {
            if (LS.Checked)
            {
                Module1.fcumode = Module1.FCU_Mode.LS;
                this.optionselected(LS, Default, to_conf, FD, LS);
            }
        }

        private void efis_both_CheckedChanged(object sender, EventArgs e)
        {
            if (efis_both.Checked)
            {
                // Stored in the shared efisside, which EFIS_tab_Click reads to restore this choice
                // on a later tab switch or relink.
                Module1.efisside = Module1.EFISside.both;
                this.optionselected(efis_both, efis_both, efis_capt, efis_fo);
            }
        }

        private void efis_capt_CheckedChanged(object sender, EventArgs e)
        {
            if (efis_capt.Checked)
            {
                Module1.efisside = Module1.EFISside.capt;
                this.optionselected(efis_capt, efis_both, efis_capt, efis_fo);
            }
        }

        private void efis_fo_CheckedChanged(object sender, EventArgs e)
        {
            if (efis_fo.Checked)
            {
                Module1.efisside = Module1.EFISside.fo;
                this.optionselected(efis_fo, efis_both, efis_capt, efis_fo);
            }
        }

        private void efis_def_CheckedChanged(object sender, EventArgs e)
        {
            if (efis_def.Checked)
            {
                // Stored in the shared displaymodel, which EFIS_tab_Click reads to check the
                // matching display button again.
                Module1.displaymodel = Module1.DISPLAYMODEL.standard;
                this.optionselected(efis_def, efis_def, efis_alt);
            }
        }

        private void efis_alt_CheckedChanged(object sender, EventArgs e)
        {
            if (efis_alt.Checked)
            {
                Module1.displaymodel = Module1.DISPLAYMODEL.alternate;
                this.optionselected(efis_alt, efis_def, efis_alt);
            }
        }
    }
}
