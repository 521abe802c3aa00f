using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

internal sealed class AboutDialog2 : Form
{
  // Fields
  private string details;
  private string url;
  private Icon icon;
  private IContainer components;
  private TableLayoutPanel tableLayoutPanel;
  private PictureBox logoPictureBox;
  private Label productLabel;
  private Label copyrightLabel;
  private Label detailsCaptionLabel;
  private TextBox detailsTextBox;
  private Button okButton;
  private Panel productPanel;
  private Label versionLabel;
  private Panel linksPanel;
  private LinkLabel secondLinkLabel;
  private LinkLabel firstLinkLabel;
  private Label noticeLabel;
  private Panel buttonPanel;
  private Button urlButton;

  // Methods
  public AboutDialog2()
  {
    InitializeComponent();
    // These texts are set before Load fires, and OnLoad does not overwrite them.
    Text = string.Format(ResourceStrings.GetString(2015089947), AppInfo.GetProductName());
    productLabel.Text = string.Format(ResourceStrings.GetString(2015089931), AppInfo.GetProductName());
    versionLabel.Text = string.Format(ResourceStrings.GetString(2015089977), AppInfo.GetVersion());
    copyrightLabel.Text = GetCopyright();
  }

  /// <summary>
  /// The caller hands over the icon, which is disposed after the dialog closes. A null icon makes
  /// OnLoad fall back to the assembly's associated icon. A null or empty link hides the URL button.
  /// </summary>
  public static void ShowAbout(IWin32Window owner, string text, string link, Icon dialogIcon)
  {
    using (AboutDialog2 dialog = new AboutDialog2())
    {
      dialog.SetUrl(link);
      dialog.SetDetails(text);
      dialog.SetIcon(dialogIcon);
      // okButton is both the accept and the cancel button, so Enter, Esc and clicking it all close
      // the dialog.
      dialog.ShowDialog(owner);
      // The icon is read back from the field rather than taken from the parameter, so whatever
      // SetIcon stored is what gets disposed.
      if (null != dialog.GetIcon())
      {
        dialog.GetIcon().Dispose();
      }
    }
  }

  private string GetDetails()
  {
    return details;
  }

  private void SetDetails(string value)
  {
    details = value;
  }

  private string GetUrl()
  {
    return url;
  }

  private void SetUrl(string value)
  {
    url = value;
  }

  private Icon GetIcon()
  {
    return icon;
  }

  private void SetIcon(Icon value)
  {
    icon = value;
  }

  private void OnLoad(object sender, EventArgs args)
  {
    detailsTextBox.Text = GetDetails();
    // The button's click handler opens GetUrl(), so it is shown only when there is something to
    // open.
    urlButton.Visible = !string.IsNullOrEmpty(GetUrl());
    if (null != GetIcon())
    {
      // ToBitmap makes a separate bitmap, so the picture box keeps its image after ShowAbout
      // disposes the icon.
      logoPictureBox.Image = GetIcon().ToBitmap();
    }
    else
    {
      // Rescales the extracted icon to 64x64 (0x40 by 0x40) to match the picture box. The
      // extracted and rescaled icons are disposed and the bitmap is kept.
      using (Icon associatedIcon = Icon.ExtractAssociatedIcon(Assembly.GetExecutingAssembly().Location))
      using (Icon appIcon = new Icon(associatedIcon, 0x40, 0x40))
      {
        logoPictureBox.Image = appIcon.ToBitmap();
      }
    }
    // Puts initial focus on the OK button.
    ActiveControl = okButton;
  }

  public string GetTitle()
  {
    object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
    // Falls back to the file name when there is no title attribute or its title is empty. For
    // example, a CodeBase ending in "/App.exe" gives "App".
    if (customAttributes.Length > 0)
    {
      AssemblyTitleAttribute attribute = (AssemblyTitleAttribute)customAttributes[0];
      if (attribute.Title != string.Empty)
      {
        return attribute.Title;
      }
    }
    return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
  }

  public string GetVersion()
  {
    return Assembly.GetExecutingAssembly().GetName().Version.ToString();
  }

  public string GetDescription()
  {
    // Only the first matching attribute is used.
    object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
    if (customAttributes.Length == 0)
    {
      return string.Empty;
    }
    return ((AssemblyDescriptionAttribute)customAttributes[0]).Description;
  }

  public string GetProduct()
  {
    object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
    if (customAttributes.Length == 0)
    {
      return string.Empty;
    }
    return ((AssemblyProductAttribute)customAttributes[0]).Product;
  }

  public string GetCopyright()
  {
    object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
    if (customAttributes.Length == 0)
    {
      return string.Empty;
    }
    return ((AssemblyCopyrightAttribute)customAttributes[0]).Copyright;
  }

  public string GetCompany()
  {
    object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
    if (customAttributes.Length == 0)
    {
      return string.Empty;
    }
    return ((AssemblyCompanyAttribute)customAttributes[0]).Company;
  }

  private void OnFirstLinkClicked(object sender, LinkLabelLinkClickedEventArgs args)
  {
    SystemHelper.OpenUrl(ResourceStrings.GetString(2015089956));
  }

  private void OnSecondLinkClicked(object sender, LinkLabelLinkClickedEventArgs args)
  {
    SystemHelper.OpenUrl(ResourceStrings.GetString(2015089990));
  }

  /// <summary>
  /// The icon is not disposed here; ShowAbout does that.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && (null != components))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// Lays out a two-column table split 25%/75%. The logo sits in column 0 and spans six rows, while
  /// the other panels fill rows 0 to 6 of column 1. The Load, link and URL button handlers are also
  /// wired here.
  /// </summary>
  private void InitializeComponent()
  {
    ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutDialog2));
    tableLayoutPanel = new TableLayoutPanel();
    logoPictureBox = new PictureBox();
    copyrightLabel = new Label();
    detailsCaptionLabel = new Label();
    detailsTextBox = new TextBox();
    productPanel = new Panel();
    versionLabel = new Label();
    productLabel = new Label();
    linksPanel = new Panel();
    secondLinkLabel = new LinkLabel();
    firstLinkLabel = new LinkLabel();
    noticeLabel = new Label();
    buttonPanel = new Panel();
    urlButton = new Button();
    okButton = new Button();
    tableLayoutPanel.SuspendLayout();
    ((ISupportInitialize)logoPictureBox).BeginInit();
    productPanel.SuspendLayout();
    linksPanel.SuspendLayout();
    buttonPanel.SuspendLayout();
    SuspendLayout();
    tableLayoutPanel.ColumnCount = 2;
    tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f));
    tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 75f));
    tableLayoutPanel.Controls.Add(logoPictureBox, 0, 0);
    tableLayoutPanel.Controls.Add(copyrightLabel, 1, 1);
    tableLayoutPanel.Controls.Add(detailsCaptionLabel, 1, 3);
    tableLayoutPanel.Controls.Add(detailsTextBox, 1, 4);
    tableLayoutPanel.Controls.Add(productPanel, 1, 0);
    tableLayoutPanel.Controls.Add(linksPanel, 1, 2);
    tableLayoutPanel.Controls.Add(noticeLabel, 1, 5);
    tableLayoutPanel.Controls.Add(buttonPanel, 1, 6);
    tableLayoutPanel.Dock = DockStyle.Fill;
    tableLayoutPanel.Location = new Point(9, 9);
    tableLayoutPanel.Name = ResourceStrings.GetString(2015090023);
    tableLayoutPanel.RowCount = 7;
    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 7f));
    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 7f));
    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 7f));
    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 8f));
    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 32f));
    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 29f));
    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10f));
    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
    tableLayoutPanel.Size = new Size(0x18c, 0x109);
    tableLayoutPanel.TabIndex = 0;
    logoPictureBox.ErrorImage = null;
    logoPictureBox.InitialImage = null;
    logoPictureBox.Location = new Point(3, 3);
    logoPictureBox.Name = ResourceStrings.GetString(2015089806);
    tableLayoutPanel.SetRowSpan(logoPictureBox, 6);
    logoPictureBox.Size = new Size(0x40, 0x40);
    logoPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
    logoPictureBox.TabIndex = 12;
    logoPictureBox.TabStop = false;
    copyrightLabel.Dock = DockStyle.Fill;
    copyrightLabel.Location = new Point(0x69, 0x12);
    copyrightLabel.Margin = new Padding(6, 0, 3, 0);
    copyrightLabel.MaximumSize = new Size(0, 0x11);
    copyrightLabel.Name = ResourceStrings.GetString(2015089851);
    copyrightLabel.Size = new Size(0x120, 0x11);
    copyrightLabel.TabIndex = 0x15;
    copyrightLabel.Text = ResourceStrings.GetString(2015089828);
    copyrightLabel.TextAlign = ContentAlignment.MiddleLeft;
    detailsCaptionLabel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
    detailsCaptionLabel.AutoSize = true;
    detailsCaptionLabel.Location = new Point(0x69, 0x3e);
    detailsCaptionLabel.Margin = new Padding(6, 0, 3, 0);
    detailsCaptionLabel.MaximumSize = new Size(0, 0x11);
    detailsCaptionLabel.Name = ResourceStrings.GetString(2015089903);
    detailsCaptionLabel.Size = new Size(0x66, 13);
    detailsCaptionLabel.TabIndex = 0x16;
    detailsCaptionLabel.Text = ResourceStrings.GetString(2015089686);
    detailsCaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
    detailsTextBox.Dock = DockStyle.Fill;
    detailsTextBox.Location = new Point(0x69, 0x4e);
    detailsTextBox.Margin = new Padding(6, 3, 3, 3);
    detailsTextBox.Multiline = true;
    detailsTextBox.Name = ResourceStrings.GetString(2015089725);
    detailsTextBox.ReadOnly = true;
    detailsTextBox.ScrollBars = ScrollBars.Both;
    detailsTextBox.Size = new Size(0x120, 0x4e);
    detailsTextBox.TabIndex = 0x17;
    detailsTextBox.TabStop = false;
    detailsTextBox.Text = ResourceStrings.GetString(2015089698);
    productPanel.Controls.Add(versionLabel);
    productPanel.Controls.Add(productLabel);
    productPanel.Dock = DockStyle.Fill;
    productPanel.Location = new Point(0x66, 1);
    productPanel.Margin = new Padding(3, 1, 3, 1);
    productPanel.Name = ResourceStrings.GetString(2015089744);
    productPanel.Size = new Size(0x123, 0x10);
    productPanel.TabIndex = 0x19;
    versionLabel.AutoSize = true;
    versionLabel.Location = new Point(0x91, 0);
    versionLabel.Name = ResourceStrings.GetString(2015089733);
    versionLabel.Size = new Size(0x2a, 13);
    versionLabel.TabIndex = 20;
    versionLabel.Text = ResourceStrings.GetString(2015089771);
    productLabel.AutoSize = true;
    productLabel.Dock = DockStyle.Left;
    productLabel.Location = new Point(0, 0);
    productLabel.Margin = new Padding(6, 0, 3, 0);
    productLabel.MaximumSize = new Size(0, 0x11);
    productLabel.Name = ResourceStrings.GetString(2015090589);
    productLabel.Size = new Size(0x5d, 13);
    productLabel.TabIndex = 19;
    productLabel.Text = ResourceStrings.GetString(2015090564);
    linksPanel.Controls.Add(secondLinkLabel);
    linksPanel.Controls.Add(firstLinkLabel);
    linksPanel.Dock = DockStyle.Fill;
    linksPanel.Location = new Point(0x66, 0x25);
    linksPanel.Margin = new Padding(3, 1, 3, 1);
    linksPanel.Name = ResourceStrings.GetString(2015090604);
    linksPanel.Size = new Size(0x123, 0x10);
    linksPanel.TabIndex = 0x1a;
    secondLinkLabel.AutoSize = true;
    secondLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
    secondLinkLabel.Location = new Point(0x6b, 0);
    secondLinkLabel.Name = ResourceStrings.GetString(2015090593);
    secondLinkLabel.Size = new Size(0x72, 13);
    secondLinkLabel.TabIndex = 1;
    secondLinkLabel.TabStop = true;
    secondLinkLabel.Text = ResourceStrings.GetString(2015090632);
    secondLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(OnSecondLinkClicked);
    firstLinkLabel.AutoSize = true;
    firstLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
    firstLinkLabel.Location = new Point(3, 0);
    firstLinkLabel.Name = ResourceStrings.GetString(2015090670);
    firstLinkLabel.Size = new Size(0x5f, 13);
    firstLinkLabel.TabIndex = 0;
    firstLinkLabel.TabStop = true;
    firstLinkLabel.Text = ResourceStrings.GetString(2015090460);
    firstLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(OnFirstLinkClicked);
    noticeLabel.AutoSize = true;
    noticeLabel.Location = new Point(0x66, 0xa2);
    noticeLabel.Margin = new Padding(3, 3, 3, 0);
    noticeLabel.Name = ResourceStrings.GetString(2015090438);
    noticeLabel.Size = new Size(0x11e, 0x41);
    noticeLabel.TabIndex = 0x1b;
    noticeLabel.Text = resources.GetString(ResourceStrings.GetString(2015090485));
    buttonPanel.Controls.Add(urlButton);
    buttonPanel.Controls.Add(okButton);
    buttonPanel.Dock = DockStyle.Fill;
    buttonPanel.Location = new Point(0x66, 0xee);
    buttonPanel.Name = ResourceStrings.GetString(2015090525);
    buttonPanel.Size = new Size(0x123, 0x18);
    buttonPanel.TabIndex = 0x1c;
    urlButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
    urlButton.Location = new Point(0, 1);
    urlButton.Name = ResourceStrings.GetString(2015090510);
    urlButton.Size = new Size(0x69, 0x17);
    urlButton.TabIndex = 0x19;
    urlButton.Text = ResourceStrings.GetString(2015085782);
    urlButton.UseVisualStyleBackColor = true;
    urlButton.Click += delegate (object sender, EventArgs args) {
      SystemHelper.OpenUrl(GetUrl());
    };
    okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
    okButton.DialogResult = DialogResult.Cancel;
    okButton.Location = new Point(0xd8, 1);
    okButton.Name = ResourceStrings.GetString(2015090546);
    okButton.Size = new Size(0x4b, 0x17);
    okButton.TabIndex = 0x18;
    okButton.Text = ResourceStrings.GetString(2015090533);
    base.AcceptButton = okButton;
    AutoScaleDimensions = new SizeF(6f, 13f);
    AutoScaleMode = AutoScaleMode.Font;
    base.CancelButton = okButton;
    ClientSize = new Size(0x19e, 0x11b);
    Controls.Add(tableLayoutPanel);
    FormBorderStyle = FormBorderStyle.FixedDialog;
    MaximizeBox = false;
    MinimizeBox = false;
    Name = ResourceStrings.GetString(2015090331);
    Padding = new Padding(9);
    ShowIcon = false;
    ShowInTaskbar = false;
    StartPosition = FormStartPosition.CenterParent;
    Text = ResourceStrings.GetString(2015090315);
    Load += new EventHandler(OnLoad);
    tableLayoutPanel.ResumeLayout(false);
    tableLayoutPanel.PerformLayout();
    ((ISupportInitialize)logoPictureBox).EndInit();
    productPanel.ResumeLayout(false);
    productPanel.PerformLayout();
    linksPanel.ResumeLayout(false);
    linksPanel.PerformLayout();
    buttonPanel.ResumeLayout(false);
    ResumeLayout(false);
  }
}
