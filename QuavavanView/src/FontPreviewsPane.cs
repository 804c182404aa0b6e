/*
 * Hosts a font preview list with a quick-find box and a toolstrip holding size buttons, a font
 * count label and a live-preview toggle. The constructor restores preview size and toggle state
 * from saved settings, and each later size click or toggle change writes its choice back and saves
 * at once. SetFonts loads the list and refreshes the count, while SetPreviewText stores text that
 * reaches the list only while the toggle is checked. Selections in the list are re-raised through
 * OnFontSelected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quavavan.Addin;
using Quavavan.View.Properties;

namespace Quavavan.View
{
  public partial class FontPreviewsPane : UserControl
  {
    // -------------------------------------------------------------------------
    // Public methods
    // -------------------------------------------------------------------------

    public event OnFontSelectedEvent OnFontSelected = (font) => { };

    public FontPreviewsPane(IAddIn addin)
    {
      InitializeComponent();
      AddIn = addin;

      // Tags must be set before UpdatePreviewSize runs, because the click handler casts the
      // clicked button's Tag to the preview size.
      LargeFontButton.Tag = PreviewListViewItem.PreviewSizeEnum.Large;
      MediumFontButton.Tag = PreviewListViewItem.PreviewSizeEnum.Medium;
      SmallFontButton.Tag = PreviewListViewItem.PreviewSizeEnum.Small;

      PreviewsListView.PreviewSize = (PreviewListViewItem.PreviewSizeEnum) Settings.Default.PreviewSize;
      // If this differs from the designer's checked state, the CheckStateChanged handler runs now
      // and saves the value back.
      LivePreviewToggleButton.Checked = Settings.Default.LivePreviewsButtonChecked;
      // Clicks the button matching the restored size so the check marks agree with the list; a
      // stored number outside the three sizes clicks nothing.
      UpdatePreviewSize();

      // OnFontSelected starts with an empty handler, so forwarding does not fail before anyone
      // subscribes.
      PreviewsListView.OnItemSelected += (font) => OnFontSelected(font);

      Dock = DockStyle.Fill;
      toolStrip.Renderer = new ToolstripRenderer();
    }

    // -------------------------------------------------------------------------

    public void SetFonts(ISet<FontFace> fonts, bool resetSelection)
    {
      PreviewsListView.Init(fonts, AddIn, resetSelection);
      // The count is read after Init so the label reflects the newly loaded list.
      UpdateFontCount();
    }

    // -------------------------------------------------------------------------

    public void SetPreviewText(string text)
    {
      livePreviewText = text;
      UpdatePreviewText();
    }

    // -------------------------------------------------------------------------
    // Properties
    // -------------------------------------------------------------------------

    public IAddIn AddIn { get; set; }

    // -------------------------------------------------------------------------
    // Private methods
    // -------------------------------------------------------------------------

    private void UpdatePreviewText()
    {
      var live = LivePreviewToggleButton.Checked;
      // With live previews off the list gets string.Empty, but livePreviewText keeps the last
      // text, so checking the toggle again restores it.
      PreviewsListView.PreviewText = live ? livePreviewText : string.Empty;
    }

    // -------------------------------------------------------------------------

    private void UpdateFontCount()
    {
      FontCountLabel.Text = String.Format(ViewResources.FontCountLabelFormat, PreviewsListView.GetItemCount());
    }

    // -------------------------------------------------------------------------

    private void QuickFindTextBox_TextChanged(object sender, EventArgs e)
    {
      PreviewsListView.QuickFindText = QuickFindTextBox.Text;
      // The count is read again after the filter text is set, so the label shows what the list
      // reports under the new filter.
      UpdateFontCount();
    }

    // -------------------------------------------------------------------------

    private void UpdatePreviewSize()
    {
      switch (PreviewsListView.PreviewSize)
      {
        case PreviewListViewItem.PreviewSizeEnum.Small: SmallFontButton.PerformClick(); break;
        case PreviewListViewItem.PreviewSizeEnum.Medium: MediumFontButton.PerformClick(); break;
        case PreviewListViewItem.PreviewSizeEnum.Large: LargeFontButton.PerformClick(); break;
      }
    }

    // -------------------------------------------------------------------------

    private void FontPreviewSizeButton_Click(object sender, EventArgs e)
    {
      ToolStripItemCollection items = ((ToolStripButton)sender).GetCurrentParent().Items;
      var previewSize = PreviewListViewItem.PreviewSizeEnum.Medium;

      foreach (ToolStripItem item in items)
      {
        var button = item as ToolStripButton;
        if (button != null)
        {
          if (item == sender)
          {
            button.Checked = true;
            previewSize = (PreviewListViewItem.PreviewSizeEnum) item.Tag;
          }
          // Example: clicking Large checks Large, unchecks Medium and Small, and leaves the
          // live-preview toggle as it was; labels and the separator are not buttons and are
          // skipped.
          if (item != null && item != sender && item != LivePreviewToggleButton)
          {
            button.Checked = false;
          }
        }
      }

      PreviewsListView.PreviewSize = previewSize;
      Settings.Default.PreviewSize = (int)previewSize;
      // Saved on every click, including the one UpdatePreviewSize makes during construction.
      Settings.Default.Save();
    }

    // -------------------------------------------------------------------------

    private void LivePreviewToggleButton_CheckStateChanged(object sender, EventArgs e)
    {
      UpdatePreviewText();
      Settings.Default.LivePreviewsButtonChecked = LivePreviewToggleButton.Checked;
      Settings.Default.Save();
    }

    // -------------------------------------------------------------------------
    // Private members
    // -------------------------------------------------------------------------

    private string livePreviewText;

  } // class FontPreviewsPane

}
