/*
 * Extracts every entry of a zip archive into one folder on a background thread and reports
 * progress through events. BeginExtractingFonts stores the archive and destination paths in
 * fields, then starts the worker, and worker_ExtractFiles reads those fields on the worker thread.
 * Both events fire on that worker thread, one per entry and then once at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace GoogleWebFonts
{
    public class ZipExtractor
    {
        string destinationFolder;
        string archivePath;

        public delegate void OnFontExtractedEvent(int downloaded, int totalFonts);
        /// <summary>
        /// Initialising each event with an empty delegate lets the worker raise it without a null
        /// check when nobody has subscribed.
        /// </summary>
        public event OnFontExtractedEvent OnFontExtracted = delegate { };
        public delegate void OnFinishedExtractingFontsEvent();
        public event OnFinishedExtractingFontsEvent OnFinishedExtractingFonts = delegate { };

        BackgroundWorker worker = new BackgroundWorker();


        public ZipExtractor()
        {
            worker.WorkerSupportsCancellation = false;
            worker.WorkerReportsProgress = false;
            // The handler is attached once here, so repeated extractions reuse the same worker.
            worker.DoWork += new DoWorkEventHandler(worker_ExtractFiles);
        }

        public void BeginExtractingFonts(string googleFontsZipFile, string destinationFolder)
        {
            // A call while extraction is running is ignored.
            if (worker == null || worker.IsBusy == false)
            {
                this.destinationFolder = destinationFolder;
                this.archivePath = googleFontsZipFile;
                worker.RunWorkerAsync();
            }
        }

        void worker_ExtractFiles(object sender, DoWorkEventArgs e)
        {
            // Create the output directory if needed
            Directory.CreateDirectory(destinationFolder);

            // Extract all fonts, flatten the directory structure and throw away any existing files
            using (var archive = ZipFile.OpenRead(this.archivePath))
            {
                // The entry list is copied so the loop has a fixed count to report as the total.
                List<ZipArchiveEntry> entries = archive.Entries.ToList();
                for (int i = 0; i < entries.Count; i++)
                {
                    var entry = entries[i];
                    try
                    {
                        // Only the entry's file name is used, so nested folders are flattened.
                        // Passing true overwrites existing files, so two entries with the same
                        // name in different folders leave the later one on disk.
                        entry.ExtractToFile(Path.Combine(destinationFolder, entry.Name), true);
                    } catch (Exception)
                    {
                        // Skip folder entries
                    }
                    
                    // Progress is 1-based and also counts entries that failed. For 3 entries the
                    // handler receives (1,3), (2,3) and (3,3).
                    OnFontExtracted(i + 1, entries.Count);
                }
                OnFinishedExtractingFonts();
            }
        }
    }
}
