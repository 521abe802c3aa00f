using System;
using System.Drawing;
using System.Windows.Forms;

partial class MainForm
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TextBox textInput;
    private System.Windows.Forms.ListView windowsListView;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.Button goToWindowButton;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.NumericUpDown sizeUpDown;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Button touchModeCloseButton;
    private System.Windows.Forms.ToolStripStatusLabel statusBar;
    private System.Windows.Forms.Button touchModeExitButton;
    private System.Windows.Forms.Timer scanTimer;
    private System.Windows.Forms.Button showMenuStrip;
    private System.Windows.Forms.ContextMenuStrip optionsMenu;
    private System.Windows.Forms.ToolStripMenuItem showOptions;
    private System.Windows.Forms.ToolStripMenuItem helpToolStripButton2;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem donateToolStripButton;
    private System.Windows.Forms.ToolStripMenuItem checkFeedbackToolStripMi;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.textInput = new System.Windows.Forms.TextBox();
        this.windowsListView = new System.Windows.Forms.ListView();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.goToWindowButton = new System.Windows.Forms.Button();
        this.label1 = new System.Windows.Forms.Label();
        this.statusStrip1 = new System.Windows.Forms.StatusStrip();
        this.statusBar = new System.Windows.Forms.ToolStripStatusLabel();
        this.sizeUpDown = new System.Windows.Forms.NumericUpDown();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.touchModeCloseButton = new System.Windows.Forms.Button();
        this.showMenuStrip = new System.Windows.Forms.Button();
        this.touchModeExitButton = new System.Windows.Forms.Button();
        this.scanTimer = new System.Windows.Forms.Timer(this.components);
        this.optionsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.showOptions = new System.Windows.Forms.ToolStripMenuItem();
        this.helpToolStripButton2 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.donateToolStripButton = new System.Windows.Forms.ToolStripMenuItem();
        this.checkFeedbackToolStripMi = new System.Windows.Forms.ToolStripMenuItem();
        this.statusStrip1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.sizeUpDown)).BeginInit();
        this.optionsMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // textInput
        // 
        this.textInput.Location = new System.Drawing.Point(13, 25);
        this.textInput.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
        this.textInput.Name = "textInput";
        this.textInput.Size = new System.Drawing.Size(250, 20);
        this.textInput.TabIndex = 1;
        this.textInput.TextChanged += new System.EventHandler(this.filterUpdateHandler);
        this.textInput.KeyDown += new System.Windows.Forms.KeyEventHandler(delegate (object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Next || e.KeyCode == Keys.Prior) { // Page down / Page up
                JumpToWindow.NativeMethods.SendMessage(windowsListView.Handle, WM_KEYDOWN, (IntPtr)(int)e.KeyCode, UIntPtr.Zero);
                e.Handled = true;
                e.SuppressKeyPress = true;
            } else if (multilineInput && e.Control && e.KeyCode == Keys.A) {
                textInput.SelectAll();
                e.Handled = true;
                e.SuppressKeyPress = true;
            } else {
                mainWindow_KeyDownHook(sender, e);
            }
        });
        // 
        // windowsListView
        // 
        this.windowsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.windowsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader1});
        this.windowsListView.FullRowSelect = true;
        this.windowsListView.GridLines = true;
        this.windowsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.windowsListView.HideSelection = false;
        this.windowsListView.Location = new System.Drawing.Point(13, 52);
        this.windowsListView.MultiSelect = false;
        this.windowsListView.Name = "windowsListView";
        this.windowsListView.ShowItemToolTips = true;
        this.windowsListView.Size = new System.Drawing.Size(719, 220);
        this.windowsListView.TabIndex = 2;
        this.windowsListView.UseCompatibleStateImageBehavior = false;
        this.windowsListView.View = System.Windows.Forms.View.Details;
        this.windowsListView.SelectedIndexChanged += new System.EventHandler(delegate (object sender, EventArgs e) {
            selectedScanTimer.Reset();
            selectedScanTimer.Start();
        });
        this.windowsListView.DoubleClick += new System.EventHandler(windowsListView_ItemActivate);
        this.windowsListView.KeyDown += new System.Windows.Forms.KeyEventHandler(mainWindow_KeyDownDialogHook);
        // 
        // columnHeader1
        // 
        this.columnHeader1.Text = "Window";
        this.columnHeader1.Width = 676;
        // 
        // goToWindowButton
        // 
        this.goToWindowButton.Location = new System.Drawing.Point(269, 23);
        this.goToWindowButton.Name = "goToWindowButton";
        this.goToWindowButton.Size = new System.Drawing.Size(75, 20);
        this.goToWindowButton.TabIndex = 3;
        this.goToWindowButton.Text = "Go to";
        this.goToWindowButton.UseVisualStyleBackColor = true;
        this.goToWindowButton.Click += new System.EventHandler(delegate (object sender, EventArgs e) {
            ActivateWindow();
        });
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label1.Location = new System.Drawing.Point(12, 6);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(445, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "Type a search box for words from window titles or process names to jump";
        // 
        // statusStrip1
        // 
        this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.statusBar});
        this.statusStrip1.Location = new System.Drawing.Point(0, 284);
        this.statusStrip1.Name = "statusStrip1";
        this.statusStrip1.Size = new System.Drawing.Size(744, 22);
        this.statusStrip1.TabIndex = 9;
        this.statusStrip1.Text = "statusStrip1";
        // 
        // statusBar
        // 
        this.statusBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.statusBar.Margin = new System.Windows.Forms.Padding(12, 3, 0, 2);
        this.statusBar.Name = "statusBar";
        this.statusBar.Size = new System.Drawing.Size(0, 17);
        // 
        // sizeUpDown
        // 
        this.sizeUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.sizeUpDown.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.sizeUpDown.Increment = new decimal(new int[] {
        2,
        0,
        0,
        0});
        this.sizeUpDown.Location = new System.Drawing.Point(668, 288);
        this.sizeUpDown.Minimum = new decimal(new int[] {
        60,
        0,
        0,
        0});
        this.sizeUpDown.Name = "sizeUpDown";
        this.sizeUpDown.Size = new System.Drawing.Size(16, 16);
        this.sizeUpDown.TabIndex = 6;
        this.toolTip1.SetToolTip(this.sizeUpDown, "Background opacity");
        this.sizeUpDown.Value = new decimal(new int[] {
        100,
        0,
        0,
        0});
        this.sizeUpDown.ValueChanged += new System.EventHandler(delegate (object sender, EventArgs e) {
            SetCurrentTransparency(decimal.ToInt32(sizeUpDown.Value));
        });
        this.sizeUpDown.Click += new System.EventHandler(delegate (object sender, EventArgs e) {
            ActiveControl = textInput;
        });
        // 
        // touchModeCloseButton
        // 
        this.touchModeCloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.touchModeCloseButton.Location = new System.Drawing.Point(690, 285);
        this.touchModeCloseButton.Name = "touchModeCloseButton";
        this.touchModeCloseButton.Size = new System.Drawing.Size(18, 20);
        this.touchModeCloseButton.TabIndex = 7;
        this.touchModeCloseButton.Text = "x";
        this.toolTip1.SetToolTip(this.touchModeCloseButton, "Tablet mode");
        this.touchModeCloseButton.UseVisualStyleBackColor = true;
        this.touchModeCloseButton.Click += new System.EventHandler(touchModeCloseButton_Click);
        // 
        // showMenuStrip
        // 
        this.showMenuStrip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.showMenuStrip.Location = new System.Drawing.Point(714, 285);
        this.showMenuStrip.Name = "showMenuStrip";
        this.showMenuStrip.Size = new System.Drawing.Size(18, 20);
        this.showMenuStrip.TabIndex = 8;
        this.showMenuStrip.Text = "x";
        this.toolTip1.SetToolTip(this.showMenuStrip, "Close potential overlay");
        this.showMenuStrip.UseVisualStyleBackColor = true;
        this.showMenuStrip.Click += new System.EventHandler(this.showMenuStrip_Click);
        // 
        // touchModeExitButton
        // 
        this.touchModeExitButton.Image = ImageResources.GetBitmapOne();
        this.touchModeExitButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.touchModeExitButton.Location = new System.Drawing.Point(384, 23);
        this.touchModeExitButton.Name = "touchModeExitButton";
        this.touchModeExitButton.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
        this.touchModeExitButton.Size = new System.Drawing.Size(132, 20);
        this.touchModeExitButton.TabIndex = 5;
        this.touchModeExitButton.Text = "Tablet mode";
        this.touchModeExitButton.UseVisualStyleBackColor = true;
        this.touchModeExitButton.Click += new System.EventHandler(touchModeExitButton_Click);
        // 
        // scanTimer
        // 
        this.scanTimer.Tick += new System.EventHandler(this.scanTimer_Tick);
        // 
        // optionsMenu
        // 
        this.optionsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.showOptions,
        this.helpToolStripButton2,
        this.toolStripSeparator1,
        this.donateToolStripButton,
        this.checkFeedbackToolStripMi});
        this.optionsMenu.Name = "optionsMenu";
        this.optionsMenu.Size = new System.Drawing.Size(197, 98);
        // 
        // showOptions
        // 
        this.showOptions.Image = ImageResources.GetBitmapTwo();
        this.showOptions.Name = "showOptions";
        this.showOptions.Size = new System.Drawing.Size(196, 22);
        this.showOptions.Text = "Options";
        this.showOptions.Click += new System.EventHandler(showOptions_Click);
        // 
        // helpToolStripButton2
        // 
        this.helpToolStripButton2.Name = "helpToolStripButton2";
        this.helpToolStripButton2.Size = new System.Drawing.Size(196, 22);
        this.helpToolStripButton2.Text = "Online Help";
        this.helpToolStripButton2.Click += new System.EventHandler(helpToolStripButton2_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(193, 6);
        // 
        // donateToolStripButton
        // 
        this.donateToolStripButton.Image = ImageResources.GetBitmapFour();
        this.donateToolStripButton.Name = "donateToolStripButton";
        this.donateToolStripButton.Size = new System.Drawing.Size(196, 22);
        this.donateToolStripButton.Text = "Donate by email";
        this.donateToolStripButton.Click += new System.EventHandler(delegate (object sender, EventArgs e) {
            AppController.OpenHomePage();
            Close();
        });
        // 
        // checkFeedbackToolStripMi
        // 
        this.checkFeedbackToolStripMi.Name = "checkFeedbackToolStripMi";
        this.checkFeedbackToolStripMi.Size = new System.Drawing.Size(196, 22);
        this.checkFeedbackToolStripMi.Text = "Activation";
        this.checkFeedbackToolStripMi.Click += new System.EventHandler(delegate (object sender, EventArgs e) {
            AppController.ShowAboutBox(this);
        });
        // 
        // MainWindow
        // 
        this.AcceptButton = this.goToWindowButton;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(744, 306);
        this.Controls.Add(this.showMenuStrip);
        this.Controls.Add(this.touchModeExitButton);
        this.Controls.Add(this.touchModeCloseButton);
        this.Controls.Add(this.sizeUpDown);
        this.Controls.Add(this.statusStrip1);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.goToWindowButton);
        this.Controls.Add(this.windowsListView);
        this.Controls.Add(this.textInput);
        this.KeyPreview = true;
        this.Name = "MainWindow";
        this.Text = "Jump to Window";
        this.Deactivate += new System.EventHandler(this.MainWindow_Deactivate);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(delegate (object sender, FormClosingEventArgs e) {
            cleanupOverlay();
            messageBlocker.ReleaseHandle();
            lastUsedSettings = GetCurrentOptions();
        });
        this.Load += new System.EventHandler(delegate (object sender, EventArgs e) {
            TimingReport loadTimer = new TimingReport();
            Icon = ImageResources.GetIcon();

            messageBlocker.AssignHandle(windowsListView.Handle);
            loadTimer.Mark("imagelist setup");

            ActiveControl = windowsListView;
            loadTimer.Mark(ResourceStrings.GetString(2015084890));

            RefreshWindows(true);
            loadTimer.Mark(ResourceStrings.GetString(2015084883));

            ApplySettings(settings);
            homeSettings = GetCurrentOptions();
            windowsListView.Columns[0].Width = windowsListView.Width - SystemInformation.VerticalScrollBarWidth - 10;
            Activate();
            JumpToWindow.NativeMethods.BringWindowToTop(this.Handle);
            ActiveControl = textInput;

            loadTimer.Mark(ResourceStrings.GetString(2015084872));
            log.DebugFormat(ResourceStrings.GetString(2015084865), loadTimer.BuildReport());

            Initialize();

            if (highlightEnabled) {
                scanTimer.Start();
            }
        });
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mainWindow_KeyboardDialogHook);
        this.statusStrip1.ResumeLayout(false);
        this.statusStrip1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.sizeUpDown)).EndInit();
        this.optionsMenu.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
}
