using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JumpToWindow.Properties;

/// <summary>
/// The preferences dialog: hot key, run at logon, automatic preview and centring. OK saves
/// Settings.Default; Cancel leaves the settings as they were.
/// </summary>
sealed class PrefsForm : Form
{
    Label hotKeyLabel;
    CheckBox ctrlCheckBox;
    CheckBox altCheckBox;
    CheckBox shiftCheckBox;
    CheckBox winCheckBox;
    ComboBox keyComboBox;
    CheckBox runAtLogonCheckBox;
    CheckBox autoPreviewCheckBox;
    CheckBox autoPreviewRdpCheckBox;
    Label delayLabel;
    NumericUpDown delayNumericUpDown;
    CheckBox centerCheckBox;
    Button okButton;
    Button cancelButton;

    internal PrefsForm()
    {
        InitializeComponent();
    }

    void OnLoad(object sender, EventArgs args)
    {
        Settings properties = Settings.Default;

        ctrlCheckBox.Checked = properties.HotKeyJWModCtrl;
        altCheckBox.Checked = properties.HotKeyJWModAlt;
        shiftCheckBox.Checked = properties.HotKeyJWModShift;
        winCheckBox.Checked = properties.HotKeyJWModWin;

        // Letters, digits and function keys are offered; a stored key outside them (such as one
        // from the registry) is added so it stays selected.
        for (char c = 'A'; c <= 'Z'; c++) keyComboBox.Items.Add(c.ToString());
        // D0 to D9 are the Keys names of the top-row digits, which HotKeyManager accepts.
        for (int i = 0; i <= 9; i++) keyComboBox.Items.Add("D" + i);
        for (int i = 1; i <= 12; i++) keyComboBox.Items.Add("F" + i);
        // The key is upper-cased to match the offered names, e.g. a stored "f5" selects "F5"; a
        // null stored key throws here.
        string key = properties.HotKeyJWKey.ToUpperInvariant();
        if (!keyComboBox.Items.Contains(key)) keyComboBox.Items.Add(key);
        keyComboBox.SelectedItem = key;

        runAtLogonCheckBox.Checked = properties.RunOnStartup;
        autoPreviewCheckBox.Checked = properties.EnableAutoPreview;
        autoPreviewRdpCheckBox.Checked = properties.EnableAutoPreviewRDP;
        // The stored delay is clamped to 0..10000 because a Value outside the range throws, e.g.
        // 15000 shows as 10000.
        delayNumericUpDown.Value = Math.Max(delayNumericUpDown.Minimum, Math.Min(delayNumericUpDown.Maximum, properties.AutoPreviewDelay));
        centerCheckBox.Checked = properties.CenterOnActiveMonitor;
        // This is called by hand because setting Checked to its current value raises no event, and
        // a stored false would otherwise leave both options enabled.
        OnAutoPreviewChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// The remote session and delay options only matter with automatic preview on.
    /// </summary>
    void OnAutoPreviewChanged(object sender, EventArgs args)
    {
        autoPreviewRdpCheckBox.Enabled = autoPreviewCheckBox.Checked;
        delayNumericUpDown.Enabled = autoPreviewCheckBox.Checked;
    }

    void OnOkClick(object sender, EventArgs args)
    {
        Settings properties = Settings.Default;

        properties.HotKeyJWModCtrl = ctrlCheckBox.Checked;
        properties.HotKeyJWModAlt = altCheckBox.Checked;
        properties.HotKeyJWModShift = shiftCheckBox.Checked;
        properties.HotKeyJWModWin = winCheckBox.Checked;
        // Only an item from the list can be chosen, so the stored key is always one of the
        // upper-cased names offered above.
        properties.HotKeyJWKey = (string)keyComboBox.SelectedItem;
        properties.RunOnStartup = runAtLogonCheckBox.Checked;
        properties.EnableAutoPreview = autoPreviewCheckBox.Checked;
        properties.EnableAutoPreviewRDP = autoPreviewRdpCheckBox.Checked;
        // The control's range of 0..10000 always fits an int.
        properties.AutoPreviewDelay = (int)delayNumericUpDown.Value;
        properties.CenterOnActiveMonitor = centerCheckBox.Checked;

        // Saving makes the running controller re-register the hot key and sync the Run key.
        properties.Save();
    }

    void InitializeComponent()
    {
        hotKeyLabel = new Label();
        ctrlCheckBox = new CheckBox();
        altCheckBox = new CheckBox();
        shiftCheckBox = new CheckBox();
        winCheckBox = new CheckBox();
        keyComboBox = new ComboBox();
        runAtLogonCheckBox = new CheckBox();
        autoPreviewCheckBox = new CheckBox();
        autoPreviewRdpCheckBox = new CheckBox();
        delayLabel = new Label();
        delayNumericUpDown = new NumericUpDown();
        centerCheckBox = new CheckBox();
        okButton = new Button();
        cancelButton = new Button();
        ((ISupportInitialize)delayNumericUpDown).BeginInit();
        SuspendLayout();
        hotKeyLabel.AutoSize = true;
        hotKeyLabel.Location = new Point(12, 16);
        hotKeyLabel.Name = "hotKeyLabel";
        hotKeyLabel.TabIndex = 0;
        hotKeyLabel.Text = "Hot key:";
        ctrlCheckBox.AutoSize = true;
        ctrlCheckBox.Location = new Point(70, 14);
        ctrlCheckBox.Name = "ctrlCheckBox";
        ctrlCheckBox.TabIndex = 1;
        ctrlCheckBox.Text = "Ctrl";
        altCheckBox.AutoSize = true;
        altCheckBox.Location = new Point(120, 14);
        altCheckBox.Name = "altCheckBox";
        altCheckBox.TabIndex = 2;
        altCheckBox.Text = "Alt";
        shiftCheckBox.AutoSize = true;
        shiftCheckBox.Location = new Point(166, 14);
        shiftCheckBox.Name = "shiftCheckBox";
        shiftCheckBox.TabIndex = 3;
        shiftCheckBox.Text = "Shift";
        winCheckBox.AutoSize = true;
        winCheckBox.Location = new Point(218, 14);
        winCheckBox.Name = "winCheckBox";
        winCheckBox.TabIndex = 4;
        winCheckBox.Text = "Win";
        keyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        keyComboBox.Location = new Point(268, 12);
        keyComboBox.Name = "keyComboBox";
        keyComboBox.Size = new Size(70, 21);
        keyComboBox.TabIndex = 5;
        runAtLogonCheckBox.AutoSize = true;
        runAtLogonCheckBox.Location = new Point(12, 48);
        runAtLogonCheckBox.Name = "runAtLogonCheckBox";
        runAtLogonCheckBox.TabIndex = 6;
        runAtLogonCheckBox.Text = "Run at logon";
        autoPreviewCheckBox.AutoSize = true;
        autoPreviewCheckBox.Location = new Point(12, 72);
        autoPreviewCheckBox.Name = "autoPreviewCheckBox";
        autoPreviewCheckBox.TabIndex = 7;
        autoPreviewCheckBox.Text = "Preview the selected window automatically";
        autoPreviewCheckBox.CheckedChanged += new EventHandler(OnAutoPreviewChanged);
        autoPreviewRdpCheckBox.AutoSize = true;
        autoPreviewRdpCheckBox.Location = new Point(30, 96);
        autoPreviewRdpCheckBox.Name = "autoPreviewRdpCheckBox";
        autoPreviewRdpCheckBox.TabIndex = 8;
        autoPreviewRdpCheckBox.Text = "Also in remote sessions";
        delayLabel.AutoSize = true;
        delayLabel.Location = new Point(30, 122);
        delayLabel.Name = "delayLabel";
        delayLabel.TabIndex = 9;
        delayLabel.Text = "Delay (ms):";
        delayNumericUpDown.Increment = 100;
        delayNumericUpDown.Location = new Point(110, 120);
        delayNumericUpDown.Maximum = 10000;
        delayNumericUpDown.Name = "delayNumericUpDown";
        delayNumericUpDown.Size = new Size(70, 20);
        delayNumericUpDown.TabIndex = 10;
        centerCheckBox.AutoSize = true;
        centerCheckBox.Location = new Point(12, 150);
        centerCheckBox.Name = "centerCheckBox";
        centerCheckBox.TabIndex = 11;
        centerCheckBox.Text = "Centre on the active monitor";
        okButton.DialogResult = DialogResult.OK;
        okButton.Location = new Point(182, 184);
        okButton.Name = "okButton";
        okButton.Size = new Size(75, 23);
        okButton.TabIndex = 12;
        okButton.Text = "OK";
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new EventHandler(OnOkClick);
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point(263, 184);
        cancelButton.Name = "cancelButton";
        cancelButton.Size = new Size(75, 23);
        cancelButton.TabIndex = 13;
        cancelButton.Text = "Cancel";
        cancelButton.UseVisualStyleBackColor = true;
        AcceptButton = okButton;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelButton;
        ClientSize = new Size(350, 219);
        Controls.Add(hotKeyLabel);
        Controls.Add(ctrlCheckBox);
        Controls.Add(altCheckBox);
        Controls.Add(shiftCheckBox);
        Controls.Add(winCheckBox);
        Controls.Add(keyComboBox);
        Controls.Add(runAtLogonCheckBox);
        Controls.Add(autoPreviewCheckBox);
        Controls.Add(autoPreviewRdpCheckBox);
        Controls.Add(delayLabel);
        Controls.Add(delayNumericUpDown);
        Controls.Add(centerCheckBox);
        Controls.Add(okButton);
        Controls.Add(cancelButton);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "PrefsForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Preferences";
        Load += new EventHandler(OnLoad);
        ((ISupportInitialize)delayNumericUpDown).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
