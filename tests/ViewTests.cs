/*
 * Drives the real panes inside a shown Form and finds controls by name. It checks the enable
 * pane's link and button, the progress bar styles, that previews draw and select faces, quick
 * find, PostScript disabling by Office version, and that size and live-preview choices reach the
 * list and the saved settings. Faces point at DejaVu files under a fixed Linux path, so the
 * drawing test needs those files present.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quavavan.Addin;
using Quavavan.View;
using Quavavan.View.Properties;
using Xunit;

public class ViewTests
{
    class AddIn : IAddIn
    {
        /// <summary>
        /// A public field, so a test can change the version after items are made; OfficeVersion
        /// reads it on each call.
        /// </summary>
        public int Version = 16;
        public int OfficeVersion() { return Version; }
    }

    static T Find<T>(Control pane, string name) where T : Control
    {
        // Single throws when the name is missing or found twice, so a renamed control fails
        // loudly.
        return (T)pane.Controls.Find(name, true).Single();
    }

    static Form Show(Control pane)
    {
        var form = new Form { Size = new Size(400, 600) };
        form.Controls.Add(pane);
        form.Show();
        // DoEvents lets the form handle pending messages, such as creation and layout, before the
        // test looks at its controls.
        Application.DoEvents();
        return form;
    }

    static FontFace Face(string name, string file, bool postscript = false)
    {
        return new FontFace { FaceName = name, ActivationName = name, FontFilePath = "/usr/share/fonts/truetype/dejavu/" + file, IsPostscriptFont = postscript };
    }

    [Fact]
    public void GoogleEnablePaneLinksGoogleFontsAndRaisesEnable()
    {
        var pane = new GoogleEnablePane();
        using (Show(pane))
        {
            var info = Find<LinkLabel>(pane, "googleInfoText");
            // LinkArea must cover exactly the URL inside the label's text, and the link's data
            // must hold the same URL.
            Assert.Equal("https://www.google.com/fonts", info.Text.Substring(info.LinkArea.Start, info.LinkArea.Length));
            Assert.Equal("https://www.google.com/fonts", info.Links[0].LinkData);

            int clicks = 0;
            pane.OnEnableButtonClicked += () => clicks++;
            var button = Find<Button>(pane, "EnableButton");
            button.PerformClick();
            pane.EnableDownloadButton(false);
            // PerformClick does nothing on a disabled button, so only the first click counts.
            button.PerformClick();
            Assert.Equal(1, clicks);
            Assert.False(button.Enabled);
        }
    }

    [Fact]
    public void FontAddProgressPaneShowsDeterminateOrMarqueeProgress()
    {
        var pane = new FontAddProgressPane();
        using (Show(pane))
        {
            var bar = Find<ProgressBar>(pane, "progressBar");
            pane.SetProgressIndeterminate();
            Assert.Equal(ProgressBarStyle.Marquee, bar.Style);
            pane.SetMaxProgressValue(10);
            pane.SetProgress(4);
            pane.SetProgressMessage("Downloading");
            // Setting a maximum and a value after SetProgressIndeterminate must switch the bar
            // back from marquee.
            Assert.Equal(ProgressBarStyle.Continuous, bar.Style);
            Assert.Equal(4, bar.Value);
            Assert.Equal("Downloading", Find<Label>(pane, "progressMessage").Text);
        }
    }

    [Fact]
    public void FontPreviewsPaneDrawsEachFaceInItsOwnFontAndSelectsIt()
    {
        var mono = Face("DejaVu Sans Mono", "DejaVuSansMono.ttf");
        var serif = Face("DejaVu Serif", "DejaVuSerif.ttf");
        var pane = new FontPreviewsPane(new AddIn());
        using (Show(pane))
        {
            // The set lists serif first, but the list orders by face name, so "DejaVu Sans Mono"
            // is row 0 and "DejaVu Serif" row 1.
            pane.SetFonts(new HashSet<FontFace> { serif, mono }, true);
            Find<ToolStrip>(pane, "toolStrip").Items["MediumFontButton"].PerformClick();
            pane.SetPreviewText("Hamburgefonstiv");
            var list = Find<PreviewsListView>(pane, "PreviewsListView");
            var bitmap = new Bitmap(list.Width, list.Height);
            list.DrawToBitmap(bitmap, new Rectangle(Point.Empty, list.Size));
            // Both faces must count as activated by the time the list has been drawn.
            Assert.True(mono.IsActivated && serif.IsActivated);

            // Same text, two fonts: the preview lines of the two items differ.
            int height = PreviewListViewItem.GetItemHeight(PreviewListViewItem.PreviewSizeEnum.Medium, 1);
            // Samples a band in each row: height / 3 pixel rows starting halfway down, over at
            // most 300 columns, with dark pixels as "1". If height were 60, that would be rows 30
            // to 49 of the row.
            Func<int, string> preview = top => string.Concat(Enumerable.Range(top + height / 2, height / 3).SelectMany(y => Enumerable.Range(0, Math.Min(list.Width, 300)).Select(x => bitmap.GetPixel(x, y).GetBrightness() < 0.5f ? "1" : "0")));
            Assert.Contains("1", preview(0));
            // Ink appears in row 0, and the two rows differ, showing that each face drew the same
            // text in its own font.
            Assert.NotEqual(preview(0), preview(height));

            FontFace chosen = null;
            pane.OnFontSelected += font => chosen = font;
            // With nothing scrolled, y = height + 10 falls inside row 1, the serif face.
            Click(list, height + 10);
            Assert.Same(serif, chosen);
        }
    }

    static void Click(Control list, int y)
    {
        // OnMouseClick is protected, so reflection calls it directly with a left click at x 10,
        // without any real mouse message.
        typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, y, 0) });
    }

    [Fact]
    public void QuickFindFiltersTheFacesAndTheCountFollows()
    {
        var pane = new FontPreviewsPane(new AddIn());
        using (Show(pane))
        {
            pane.SetFonts(new HashSet<FontFace> { Face("DejaVu Sans Mono", "DejaVuSansMono.ttf"), Face("DejaVu Serif", "DejaVuSerif.ttf"), Face("DejaVu Sans", "DejaVuSans.ttf") }, true);
            var count = (ToolStripLabel)Find<ToolStrip>(pane, "toolStrip").Items["FontCountLabel"];
            // The count label must follow the filtered list: "SANS" matches two of the three
            // names, ignoring case.
            Assert.Equal("3 fonts", count.Text);
            var search = Find<TextBoxIcon>(pane, "QuickFindTextBox");
            search.Text = "SANS";
            Assert.Equal("2 fonts", count.Text);
            search.Text = "";
            Assert.Equal("3 fonts", count.Text);
        }
    }

    [Fact]
    public void PostScriptFacesAreDisabledFromOffice15()
    {
        var postscript = Face("DejaVu Serif", "DejaVuSerif.ttf", true);
        var addin = new AddIn { Version = 15 };
        var item = new PreviewListViewItem(postscript) { AddIn = addin };
        // The item asks the add-in for the version at each check: 15 disables the PostScript face
        // and gives it the unsupported tooltip, and 14 enables it with no tooltip.
        Assert.False(item.Enabled);
        Assert.Equal(ViewResources.PostScriptFontsNotSupported, item.ToolTipText);
        addin.Version = 14;
        Assert.True(item.Enabled);
        Assert.Null(item.ToolTipText);

        addin.Version = 16;
        var pane = new FontPreviewsPane(addin);
        using (Show(pane))
        {
            pane.SetFonts(new HashSet<FontFace> { postscript }, true);
            bool raised = false;
            pane.OnFontSelected += font => raised = true;
            // At 16 the only row is the disabled PostScript face, so the click must raise no
            // event.
            Click(Find<PreviewsListView>(pane, "PreviewsListView"), 10);
            Assert.False(raised);
        }
    }

    [Fact]
    public void SizeAndLivePreviewAreSavedAndLiveDecidesThePreviewText()
    {
        var pane = new FontPreviewsPane(new AddIn());
        using (Show(pane))
        {
            var strip = Find<ToolStrip>(pane, "toolStrip");
            var list = Find<PreviewsListView>(pane, "PreviewsListView");
            var live = (ToolStripButton)strip.Items["LivePreviewToggleButton"];
            live.Checked = true;
            pane.SetPreviewText("Hello");
            Assert.Equal("Hello", list.PreviewText);
            live.Checked = false;
            // Turning live previews off must clear the list's text, so faces fall back to their
            // own names.
            Assert.Equal("", list.PreviewText);

            strip.Items["SmallFontButton"].PerformClick();
            Assert.Equal(PreviewListViewItem.PreviewSizeEnum.Small, list.PreviewSize);
            Assert.False(((ToolStripButton)strip.Items["MediumFontButton"]).Checked);
            // Reload reads back the stored values, so the asserts show the clicks saved the
            // settings, not just changed them in memory.
            Settings.Default.Reload();
            Assert.Equal((int)PreviewListViewItem.PreviewSizeEnum.Small, Settings.Default.PreviewSize);
            Assert.False(Settings.Default.LivePreviewsButtonChecked);

            // Puts back Medium and live previews on, the defaults, so saved settings don't carry
            // into later runs.
            strip.Items["MediumFontButton"].PerformClick();
            live.Checked = true;
        }
    }
}
