/*
 * Shows a modal licensing dialog with trial, purchase and register choices. ShowModal stores the
 * icon and preferCopy flag, shows the dialog, disposes the icon and returns the confirmed flag.
 * The Load handler set up in InitializeComponent fills in the product name and adjusts the options
 * to the AppContext state. OnOkClick then acts on the chosen option and sets confirmed only on a
 * successful register or on purchase.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

public sealed class LoginOptionsDialog : Form
{
  // Fields
  private AppContext context;
  /// <summary>
  /// Stays false when the dialog is closed with Cancel, Esc or the trial option.
  /// </summary>
  private bool confirmed;
  private bool preferCopy;
  /// <summary>
  /// Remembers that context.dd succeeded, so a later OK click skips calling it again.
  /// </summary>
  private bool activated;
  /// <summary>
  /// Owned by the dialog and disposed by ShowModal after it closes.
  /// </summary>
  private Icon icon;
  private IContainer components;
  private Label titleLabel;
  private Label introLabel;
  private Label infoLabel;
  private RadioButton trialRadioButton;
  private RadioButton purchaseRadioButton;
  private RadioButton registerRadioButton;
  private Label statusLabel;
  private Label expiredLabel;
  private TextBox nameTextBox;
  private TextBox keyTextBox;
  private Label nameLabel;
  private Label keyLabel;
  private Button okButton;
  private Button cancelButton;
  private Label errorLabel;
  private PictureBox iconPictureBox;

  // Methods
  private LoginOptionsDialog()
  {
    InitializeComponent();
    context = AppContext.GetCurrent();
    StartPosition = FormStartPosition.CenterParent;
  }

  public static bool ShowModal(IWin32Window owner, Icon dialogIcon, bool copy)
  {
    using (LoginOptionsDialog dialog = new LoginOptionsDialog())
    {
      dialog.SetIcon(dialogIcon);
      dialog.SetPreferCopy(copy);
      DialogResult dialogResult = dialog.ShowDialog(owner);
      if (null != dialog.GetIcon())
      {
        dialog.GetIcon().Dispose();
      }
      // The result depends on confirmed, not on the DialogResult.
      return dialog.GetConfirmed();
    }
  }

  private Icon GetIcon()
  {
    return icon;
  }

  private void SetIcon(Icon value)
  {
    icon = value;
  }

  public bool GetConfirmed()
  {
    return confirmed;
  }

  public void SetPreferCopy(bool value)
  {
    preferCopy = value;
  }

  private void ReplaceProductName(Control control)
  {
    // Every occurrence of the placeholder token in the control's text is replaced by the product
    // name.
    control.Text = control.Text.Replace(ResourceStrings.GetString(2015092387), AppInfo.GetProductName());
  }

  /// <summary>
  /// This handler is hooked to all three radio buttons. It reads the current checked state, so
  /// running it for both the unchecked and the checked button gives the same result.
  /// </summary>
  private void OnOptionChanged(object sender, EventArgs args)
  {
    nameTextBox.Enabled = registerRadioButton.Checked;
    keyTextBox.Enabled = registerRadioButton.Checked;
    cancelButton.Visible = registerRadioButton.Checked || purchaseRadioButton.Checked;
    if (registerRadioButton.Checked)
    {
      // Load hides nameTextBox, so focus normally goes to keyTextBox.
      ActiveControl = nameTextBox.Visible ? (Control)nameTextBox : (Control)keyTextBox;
    }
  }

  /// <summary>
  /// If the trial option or no option is chosen, neither branch runs and the dialog just closes.
  /// </summary>
  private void OnOkClick(object sender, EventArgs args)
  {
    if (registerRadioButton.Checked)
    {
      errorLabel.Hide();
      if (!activated)
      {
        Cursor.Current = Cursors.WaitCursor;
        // Blocks the UI thread for 500 ms behind the wait cursor before the call.
        System.Threading.Thread.Sleep(0x1f4);
        string message;
        bool success = context.dd(nameTextBox.Text.Trim(), keyTextBox.Text.Trim(), out message);
        Cursor.Current = Cursors.Default;
        activated = success;
        // Any message keeps the dialog open, even on success. If dd succeeded with a message,
        // activated is already true, so the next OK click takes the else branch, shows the thanks
        // and confirms.
        if (!string.IsNullOrEmpty(message))
        {
          errorLabel.Text = message;
          errorLabel.Show();
          cancelButton.Visible = !success;
          return;
        }
        // A failure with no message leaves the dialog open and says nothing.
        if (!success)
        {
          return;
        }
        ShowThanks();
        confirmed = true;
      }
      else
      {
        ShowThanks();
        confirmed = true;
      }
    }
    else if (purchaseRadioButton.Checked)
    {
      string url = AppInfo.GetPurchaseUrl();
      // When dh() is true, a fixed parameter pair is appended to the purchase URL.
      if (context.dh())
      {
        url = SystemHelper.AppendParameter(url, ResourceStrings.GetString(2015092249), ResourceStrings.GetString(2015092241));
      }
      SystemHelper.OpenUrl(url);
      confirmed = true;
    }
    Close();
  }

  private void ShowThanks()
  {
    MessageBox.Show(this, ResourceStrings.GetString(2015092230), ResourceStrings.GetString(2015093004), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    // After the message box is dismissed, the update URL is opened.
    SystemHelper.OpenUrl(AppInfo.GetUpdateUrl());
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && (null != components))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// Places the controls at fixed positions and makes the dialog TopMost. The Load handler runs
  /// after this and hides the name field, moving the key field into its place. The trimmed name
  /// text is still passed to dd.
  /// </summary>
  private void InitializeComponent()
  {
    titleLabel = new Label();
    introLabel = new Label();
    infoLabel = new Label();
    trialRadioButton = new RadioButton();
    purchaseRadioButton = new RadioButton();
    registerRadioButton = new RadioButton();
    statusLabel = new Label();
    expiredLabel = new Label();
    nameTextBox = new TextBox();
    keyTextBox = new TextBox();
    nameLabel = new Label();
    keyLabel = new Label();
    okButton = new Button();
    cancelButton = new Button();
    errorLabel = new Label();
    iconPictureBox = new PictureBox();
    ((ISupportInitialize)iconPictureBox).BeginInit();
    SuspendLayout();
    titleLabel.AutoSize = true;
    titleLabel.Font = new Font(ResourceStrings.GetString(2015085252), 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
    titleLabel.Location = new Point(0x6c, 12);
    titleLabel.Name = ResourceStrings.GetString(2015093053);
    titleLabel.Size = new Size(0xdb, 0x18);
    titleLabel.TabIndex = 0;
    titleLabel.Text = ResourceStrings.GetString(2015093032);
    introLabel.Location = new Point(0x6d, 0x29);
    introLabel.Name = ResourceStrings.GetString(2015093068);
    introLabel.Size = new Size(0x12b, 0x20);
    introLabel.TabIndex = 1;
    introLabel.Text = ResourceStrings.GetString(2015093112);
    infoLabel.AutoSize = true;
    infoLabel.Location = new Point(0x6d, 0x4c);
    infoLabel.Name = ResourceStrings.GetString(2015092940);
    infoLabel.Size = new Size(0x89, 13);
    infoLabel.TabIndex = 2;
    infoLabel.Text = ResourceStrings.GetString(2015092984);
    infoLabel.Visible = false;
    trialRadioButton.AutoSize = true;
    trialRadioButton.Location = new Point(0x6d, 0x77);
    trialRadioButton.Name = ResourceStrings.GetString(2015092761);
    trialRadioButton.Size = new Size(0x77, 0x11);
    trialRadioButton.TabIndex = 3;
    trialRadioButton.TabStop = true;
    trialRadioButton.Text = ResourceStrings.GetString(2015092799);
    trialRadioButton.UseVisualStyleBackColor = true;
    trialRadioButton.CheckedChanged += new EventHandler(OnOptionChanged);
    purchaseRadioButton.AutoSize = true;
    purchaseRadioButton.Location = new Point(0x6d, 0x89);
    purchaseRadioButton.Name = ResourceStrings.GetString(2015092770);
    purchaseRadioButton.Size = new Size(0x141, 0x11);
    purchaseRadioButton.TabIndex = 4;
    purchaseRadioButton.TabStop = true;
    purchaseRadioButton.Text = ResourceStrings.GetString(2015092808);
    purchaseRadioButton.UseVisualStyleBackColor = true;
    purchaseRadioButton.CheckedChanged += new EventHandler(OnOptionChanged);
    registerRadioButton.AutoSize = true;
    registerRadioButton.Location = new Point(0x6d, 0x9b);
    registerRadioButton.Name = ResourceStrings.GetString(2015093639);
    registerRadioButton.Size = new Size(190, 0x11);
    registerRadioButton.TabIndex = 5;
    registerRadioButton.TabStop = true;
    registerRadioButton.Text = ResourceStrings.GetString(2015093673);
    registerRadioButton.UseVisualStyleBackColor = true;
    registerRadioButton.CheckedChanged += new EventHandler(OnOptionChanged);
    statusLabel.AutoSize = true;
    statusLabel.Location = new Point(0x6d, 0x5a);
    statusLabel.Name = ResourceStrings.GetString(2015093759);
    statusLabel.Size = new Size(0xe9, 13);
    statusLabel.TabIndex = 6;
    statusLabel.Text = ResourceStrings.GetString(2015093735);
    expiredLabel.AutoSize = true;
    expiredLabel.Location = new Point(0x6d, 0x68);
    expiredLabel.Name = ResourceStrings.GetString(2015093551);
    expiredLabel.Size = new Size(0x126, 13);
    expiredLabel.TabIndex = 7;
    expiredLabel.Text = ResourceStrings.GetString(2015093594);
    expiredLabel.Visible = false;
    nameTextBox.Enabled = false;
    nameTextBox.Location = new Point(170, 0xae);
    nameTextBox.Name = ResourceStrings.GetString(2015093400);
    nameTextBox.Size = new Size(0xee, 20);
    nameTextBox.TabIndex = 8;
    keyTextBox.Enabled = false;
    keyTextBox.Location = new Point(170, 0xc6);
    keyTextBox.Name = ResourceStrings.GetString(2015093381);
    keyTextBox.Size = new Size(0xee, 20);
    keyTextBox.TabIndex = 9;
    nameLabel.AutoSize = true;
    nameLabel.Location = new Point(0x83, 0xb2);
    nameLabel.Name = ResourceStrings.GetString(2015093425);
    nameLabel.Size = new Size(0x26, 13);
    nameLabel.TabIndex = 10;
    nameLabel.Text = ResourceStrings.GetString(2015093410);
    keyLabel.AutoSize = true;
    keyLabel.Location = new Point(0x83, 0xca);
    keyLabel.Name = ResourceStrings.GetString(2015093462);
    keyLabel.Size = new Size(0x1c, 13);
    keyLabel.TabIndex = 11;
    keyLabel.Text = ResourceStrings.GetString(2015093451);
    okButton.Location = new Point(0x14d, 0x11c);
    okButton.Name = ResourceStrings.GetString(2015087403);
    okButton.Size = new Size(0x4b, 0x17);
    okButton.TabIndex = 12;
    okButton.Text = ResourceStrings.GetString(2015093502);
    okButton.UseVisualStyleBackColor = true;
    okButton.Click += new EventHandler(OnOkClick);
    cancelButton.DialogResult = DialogResult.Cancel;
    cancelButton.Location = new Point(0xf4, 0x11c);
    cancelButton.Name = ResourceStrings.GetString(2015087371);
    cancelButton.Size = new Size(0x4b, 0x17);
    cancelButton.TabIndex = 13;
    cancelButton.Text = ResourceStrings.GetString(2015087414);
    cancelButton.UseVisualStyleBackColor = true;
    cancelButton.Visible = false;
    errorLabel.ForeColor = Color.Red;
    errorLabel.Location = new Point(12, 0xe4);
    errorLabel.Name = ResourceStrings.GetString(2015093490);
    errorLabel.Size = new Size(0x18c, 0x35);
    errorLabel.TabIndex = 14;
    errorLabel.Text = ResourceStrings.GetString(2015093274);
    errorLabel.Visible = false;
    iconPictureBox.Location = new Point(12, 12);
    iconPictureBox.Name = ResourceStrings.GetString(2015093249);
    iconPictureBox.Size = new Size(0x40, 0x40);
    iconPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
    iconPictureBox.TabIndex = 15;
    iconPictureBox.TabStop = false;
    base.AcceptButton = okButton;
    AutoScaleDimensions = new SizeF(6f, 13f);
    AutoScaleMode = AutoScaleMode.Font;
    base.CancelButton = cancelButton;
    ClientSize = new Size(0x1bc, 0x13f);
    Controls.Add(iconPictureBox);
    Controls.Add(errorLabel);
    Controls.Add(cancelButton);
    Controls.Add(okButton);
    Controls.Add(keyLabel);
    Controls.Add(nameLabel);
    Controls.Add(keyTextBox);
    Controls.Add(nameTextBox);
    Controls.Add(expiredLabel);
    Controls.Add(statusLabel);
    Controls.Add(registerRadioButton);
    Controls.Add(purchaseRadioButton);
    Controls.Add(trialRadioButton);
    Controls.Add(infoLabel);
    Controls.Add(introLabel);
    Controls.Add(titleLabel);
    Name = ResourceStrings.GetString(2015093295);
    ShowIcon = false;
    Text = ResourceStrings.GetString(2015093336);
    TopMost = true;
    Load += delegate (object sender, EventArgs args) {
      ReplaceProductName(this);
      ReplaceProductName(titleLabel);
      ReplaceProductName(introLabel);
      ReplaceProductName(expiredLabel);
      ReplaceProductName(trialRadioButton);
      ReplaceProductName(purchaseRadioButton);
      Text = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString(2015092435), new object[] { Text, AppInfo.GetVersion() });
      if (context.IsLicensed())
      {
        nameTextBox.Text = context.da();
        keyTextBox.Text = context.db();
      }
      else if (context.dh())
      {
        statusLabel.Text = ResourceStrings.GetString(2015092419);
        expiredLabel.Show();
        trialRadioButton.Enabled = false;
      }
      else
      {
        string s = statusLabel.Text;
        statusLabel.Text = string.Format(CultureInfo.InvariantCulture, s, new object[] { context.dg() });
      }
      if (null != GetIcon())
      {
        iconPictureBox.Image = GetIcon().ToBitmap();
      }
      if (preferCopy)
      {
        if (!context.dh())
        {
          statusLabel.Hide();
        }
        purchaseRadioButton.Checked = true;
        trialRadioButton.Hide();
      }
      nameTextBox.Hide();
      nameLabel.Hide();
      keyTextBox.Location = nameTextBox.Location;
      keyLabel.Location = nameLabel.Location;
    };
    ((ISupportInitialize)iconPictureBox).EndInit();
    ResumeLayout(false);
    PerformLayout();
  }
}
