/*
 * Shows an image, an info text ending in a web link and an enable button. The button raises
 * OnEnableButtonClicked, and the link opens its target through the shell, logging any failure
 * instead of throwing.
 */
using System;
using System.Windows.Forms;

namespace Quavavan.View
{
  public partial class GoogleEnablePane : UserControl
  {
    // -------------------------------------------------------------------------
    // Public methods
    // -------------------------------------------------------------------------

    public event OnEnableButtonClickedEvent OnEnableButtonClicked = () => { };

    public void EnableDownloadButton(bool enabled)
    {
      EnableButton.Enabled = enabled;
    }

    public GoogleEnablePane()
    {
      InitializeComponent();
      EnableButton.Text = ViewResources.EnableGoogleFonts;
      googleInfoText.Text = ViewResources.GoogleFontsInfoText;
      // The link covers the last kGoogleURLLength characters of the resource text; for a
      // 100-character text this gives LinkArea(72, 28).
      googleInfoText.LinkArea = new LinkArea(googleInfoText.Text.Length - kGoogleURLLength, kGoogleURLLength);
      googleInfoText.Links[0].LinkData = "https://www.google.com/fonts";
      Dock = DockStyle.Fill;
    }

    // -------------------------------------------------------------------------
    // Private methods
    // -------------------------------------------------------------------------

    private void EnableButton_Click(object sender, EventArgs e)
    {
      // OnEnableButtonClicked starts with an empty handler, so this call does not fail when nobody
      // has subscribed.
      OnEnableButtonClicked();
    }

    // -------------------------------------------------------------------------

    private void googleInfoText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      try
      {
        System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
      }
      catch (Exception ex)
      {
        // The exception is logged and swallowed, so a failed browser launch leaves the pane as it
        // was.
        logger.Error("Google link failed ", ex);
      }
    }

    // -------------------------------------------------------------------------
    // Private members
    // -------------------------------------------------------------------------

    const int kGoogleURLLength = 28;
    static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

  } // class GoogleEnablePane

}
