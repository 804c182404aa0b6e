/*
 * Shows a picture, a progress bar and a message in a pane that fills its parent, with setters that
 * run the bar either as a bounded count or as a marquee with no known end.
 */
using System.Windows.Forms;
using Quavavan.View.Properties;

namespace Quavavan.View
{
  public partial class FontAddProgressPane : UserControl
  {
    // -------------------------------------------------------------------------
    // Public methods
    // -------------------------------------------------------------------------

    public FontAddProgressPane()
    {
      InitializeComponent();
      Dock = DockStyle.Fill;
    }

    public void SetImage(System.Drawing.Image image)
    {
      pictureBox.Image = image;
    }

    public void SetProgressMessage(string text)
    {
      progressMessage.Text = text;
    }

    public void SetProgress(int value)
    {
      // ProgressBar throws ArgumentOutOfRangeException for a value outside Minimum..Maximum, so
      // set the maximum first.
      progressBar.Value = value;
    }

    public void SetMaxProgressValue(int maxValue)
    {
      progressBar.Maximum = maxValue;
      // Setting a maximum also switches back to continuous style, so calling this after
      // SetProgressIndeterminate returns to counted progress.
      progressBar.Style = ProgressBarStyle.Continuous;
    }

    public void SetProgressIndeterminate()
    {
      progressBar.Style = ProgressBarStyle.Marquee;
    }

  } // class FontAddProgressPane

}
