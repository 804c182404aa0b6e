// The host's part, as a short example: the Office add-in that hosts the panes is not here, so this
// window does what it would. Enable downloads the Google web fonts into the fonts folder (or
// extracts a Google Fonts zip there), then the fonts of that folder are scanned and previewed.
// Usage: Example.exe <fonts folder> [Google Fonts zip]
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GoogleWebFonts;
using Quavavan.Addin;
using Quavavan.FontScannerCommon;
using Quavavan.GoogleWebFonts;
using Quavavan.View;

namespace Quavavan.Example
{
    /// <summary>
    /// The window is also the IAddIn the panes receive.
    /// </summary>
    class Program : Form, IAddIn
    {
        [STAThread]
        static void Main(string[] args)
        {
            // args[0] is required. Creating the folder up front gives the download or extraction a
            // target, and does nothing if the folder already exists.
            Directory.CreateDirectory(args[0]);
            // A second argument switches from downloading to extracting that zip.
            Application.Run(new Program(args[0], args.Length > 1 ? args[1] : null));
        }

        readonly string fontsFolder;
        readonly string zipFile;
        readonly GoogleEnablePane enablePane = new GoogleEnablePane();

        Program(string fontsFolder, string zipFile)
        {
            this.fontsFolder = fontsFolder;
            this.zipFile = zipFile;
            Text = "Quavavan";
            ClientSize = new Size(360, 560);
            enablePane.OnEnableButtonClicked += Enable;
            ShowPane(enablePane);
        }

        public int OfficeVersion()
        {
            // With 16, PostScript faces are shown disabled, as the view tests check for 15 and 16.
            return 16;
        }

        void ShowPane(params Control[] panes)
        {
            // Clear only removes the controls, so enablePane can be shown again after an error.
            Controls.Clear();
            Controls.AddRange(panes);
        }

        void Enable()
        {
            // Disabled so a second click cannot start a second run while one is going; only the
            // error path enables it again.
            enablePane.EnableDownloadButton(false);
            var progressPane = new FontAddProgressPane();
            progressPane.SetProgressIndeterminate();
            ShowPane(progressPane);
            // BeginInvoke posts each update to the window's thread, whatever thread reports it.
            // Setting a maximum and a value takes the bar out of marquee, as the view tests check;
            // the message reads like "3 of 10".
            Action<int, int> progress = (done, total) => BeginInvoke((Action)(() =>
            {
                progressPane.SetMaxProgressValue(total);
                progressPane.SetProgress(done);
                progressPane.SetProgressMessage(string.Format("{0} of {1}", done, total));
            }));
            if (zipFile != null)
            {
                var extractor = new ZipExtractor();
                extractor.OnFontExtracted += (done, total) => progress(done, total);
                extractor.OnFinishedExtractingFonts += () => BeginInvoke((Action)ShowPreviews);
                extractor.BeginExtractingFonts(zipFile, fontsFolder);
                // Returning here keeps the download from running as well.
                return;
            }
            var api = new FontAPI();
            api.OnDownloadProgress += (done, total) => progress(done, total);
            api.OnFontDownloaded += family => Console.WriteLine("Downloaded {0}", family);
            api.OnFinishedDownloadingFonts += () => BeginInvoke((Action)ShowPreviews);
            // On error the enable pane comes back with its button enabled, so the user can try
            // again.
            api.OnError += ex => BeginInvoke((Action)(() =>
            {
                ShowPane(enablePane);
                MessageBox.Show(this, ex.Message, Text);
                enablePane.EnableDownloadButton(true);
            }));
            // Starts the download and returns; a missing folder would throw here, which Main rules
            // out.
            api.AsyncDownloadFonts(fontsFolder);
        }

        void ShowPreviews()
        {
            var fonts = new HashSet<FontFace>();
            // Files are scanned in path order, so the output is repeatable. Files that fail to
            // scan are printed and skipped. The set holds faces by reference, so two files with
            // one display name both stay.
            foreach (var file in Directory.GetFiles(fontsFolder).OrderBy(file => file))
            {
                var result = Scan(file);
                Console.WriteLine(result);
                if (result.Success)
                {
                    // A face counts as italic when its style name has "Italic" or "Oblique", and
                    // as PostScript when Scan typed it "Type 1" by its extension.
                    fonts.Add(new FontFace
                    {
                        FaceName = result.DisplayName,
                        ActivationName = result.ActivationName,
                        FontFilePath = file,
                        IsItalic = result.StyleName.Contains("Italic") || result.StyleName.Contains("Oblique"),
                        IsPostscriptFont = result.FontType == "Type 1"
                    });
                }
            }
            var previewsPane = new FontPreviewsPane(this);
            // True resets the selection.
            previewsPane.SetFonts(fonts, true);
            previewsPane.OnFontSelected += font => Console.WriteLine("Selected {0}", font.FaceName);
            var previewText = new TextBox { Dock = DockStyle.Top };
            // Each keystroke updates the previews; emptying the box makes every face show its own
            // name again.
            previewText.TextChanged += (sender, e) => previewsPane.SetPreviewText(previewText.Text);
            ShowPane(previewsPane, previewText);
        }

        static FontScanResult Scan(string file)
        {
            // The type is judged only by extension: .t1 and .pfb are Type 1, .otf is OpenType, and
            // anything else is called TrueType, including non-font files, which then fail below.
            string extension = Path.GetExtension(file).ToLowerInvariant();
            var result = new FontScanResult
            {
                FontFilePath = file,
                FontType = extension == ".t1" || extension == ".pfb" ? "Type 1" : extension == ".otf" ? "OpenType" : "TrueType"
            };
            try
            {
                using (var collection = new PrivateFontCollection())
                {
                    collection.AddFontFile(file);
                    // A file that GDI+ reads without finding a family is turned into a failure
                    // here, like one that throws.
                    if (collection.Families.Length == 0)
                    {
                        throw new FileLoadException("Not a font file");
                    }
                    var family = collection.Families[0];
                    // Only the four basic styles are tested. When exactly one is available it
                    // names the style; a bold-only file gives "Bold", and bold italic gives "Bold,
                    // Italic". Otherwise the part of the file name after the last dash is used:
                    // "Roboto-BoldItalic.ttf" gives "BoldItalic", and a name with no dash gives
                    // "Regular".
                    var styles = new[] { FontStyle.Regular, FontStyle.Bold, FontStyle.Italic, FontStyle.Bold | FontStyle.Italic }.Where(family.IsStyleAvailable).ToList();
                    // Mono reports every style for every family; the file name's "-Style" tells then.
                    string name = Path.GetFileNameWithoutExtension(file);
                    result.StyleName = styles.Count == 1 ? styles[0].ToString() : name.Contains("-") ? name.Substring(name.LastIndexOf('-') + 1) : "Regular";
                    result.FamilyName = family.Name;
                    result.ActivationName = family.Name;
                    // For example "Roboto" and "Bold" give "Roboto Bold".
                    result.DisplayName = family.Name + " " + result.StyleName;
                    result.Success = true;
                }
            }
            catch (Exception ex)
            {
                // Success stays false, and the message goes into the printed result.
                result.ErrorDetails = ex.Message;
            }
            return result;
        }
    }
}
