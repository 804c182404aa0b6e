/*
 * Tests the zip extractor and the FontAPI downloader against real temporary folders and a local
 * HTTP listener. Both run asynchronously, so each test waits on an event with a timeout. The
 * download tests serve on the port taken from the GoogleFontsApiUrl app setting, using either the
 * GoogleFontsApi server or a bare HttpListener.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading;
using GoogleWebFonts;
using Quavavan.GoogleWebFonts;
using Xunit;

public class GoogleWebFontsTests
{
    static string NewFolder()
    {
        // A new GUID-named folder per call keeps tests from sharing files.
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void ZipExtractorFlattensOverwritesAndCountsToTheTotal()
    {
        // The zip sits in its own folder, so it is never among the extracted files.
        string zip = Path.Combine(NewFolder(), "fonts.zip");
        using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
        {
            // A directory entry plus files in nested folders and at the root: extraction flattens
            // every file into the target by file name, so "Roboto/static/Roboto-Bold.ttf" lands as
            // "Roboto-Bold.ttf".
            archive.CreateEntry("Roboto/");
            foreach (var name in new[] { "Roboto/Roboto-Regular.ttf", "Roboto/static/Roboto-Bold.ttf", "OFL.txt" })
            {
                using (var writer = new StreamWriter(archive.CreateEntry(name).Open())) writer.Write(name);
            }
        }
        string target = NewFolder();
        // A file already in the target with other text checks that extraction overwrites it.
        File.WriteAllText(Path.Combine(target, "OFL.txt"), "old");

        var progress = new List<int>();
        var finished = new ManualResetEventSlim();
        var extractor = new ZipExtractor();
        // The archive has four entries, the directory "Roboto/" among them, so the directory entry
        // counts toward the total and done runs 1 to 4 even though only three files appear.
        extractor.OnFontExtracted += (done, total) => { Assert.Equal(4, total); progress.Add(done); };
        extractor.OnFinishedExtractingFonts += finished.Set;
        extractor.BeginExtractingFonts(zip, target);

        // Waits at most ten seconds, so a stuck extractor fails the test rather than hanging it.
        Assert.True(finished.Wait(10000));
        Assert.Equal(new[] { 1, 2, 3, 4 }, progress);
        // Directory.GetFiles gives no set order, hence Sorted.
        Assert.Equal(new[] { "OFL.txt", "Roboto-Bold.ttf", "Roboto-Regular.ttf" }, Array.ConvertAll(Directory.GetFiles(target), Path.GetFileName).Sorted());
        Assert.Equal("Roboto/static/Roboto-Bold.ttf", File.ReadAllText(Path.Combine(target, "Roboto-Bold.ttf")));
        Assert.Equal("OFL.txt", File.ReadAllText(Path.Combine(target, "OFL.txt")));
    }

    // Both tests use the port of the App.config setting: one serves it, the other answers an error
    // on it and then finds it closed.
    [Fact]
    public void FontAPIDownloadsEveryFileFromTheApi()
    {
        string source = NewFolder();
        foreach (var name in new[] { "Lato-Regular.ttf", "Lato-Italic.ttf", "Oswald-Bold.ttf" })
        {
            File.WriteAllText(Path.Combine(source, name), name);
        }
        // The three files make two families for the server: Lato with Regular and Italic, and
        // Oswald with Bold.
        var port = new Uri(ConfigurationManager.AppSettings["GoogleFontsApiUrl"]).Port;
        var listener = GoogleFontsApi.Program.Start(port, source);
        try
        {
            string target = NewFolder();
            var families = new List<string>();
            var progress = new List<string>();
            var finished = new ManualResetEventSlim();
            var api = new FontAPI();
            api.OnFontDownloaded += families.Add;
            api.OnDownloadProgress += (done, total) => progress.Add(done + "/" + total);
            api.OnFinishedDownloadingFonts += finished.Set;
            // An error also sets the event, so the test fails on the assertions below instead of
            // waiting out the timeout.
            api.OnError += ex => finished.Set();
            api.AsyncDownloadFonts(target);

            Assert.True(finished.Wait(20000));
            // Progress is reported once with 0 before any file, then after each of the three.
            Assert.Equal(new[] { "0/3", "1/3", "2/3", "3/3" }, progress);
            // OnFontDownloaded fires once per file with its family, so Lato appears twice.
            Assert.Equal(new[] { "Lato", "Lato", "Oswald" }, families.ToArray().Sorted());
            foreach (var file in Directory.GetFiles(source))
            {
                // Each file was written with its own name, so equal text shows the right file
                // reached the right name.
                Assert.Equal(File.ReadAllText(file), File.ReadAllText(Path.Combine(target, Path.GetFileName(file))));
            }
        }
        finally
        {
            // Closing ends the server's loop and frees the port for the other test.
            listener.Close();
        }
    }

    [Fact]
    public void FontAPIReportsAnApiThatAnswersAnErrorOrDoesNotAnswer()
    {
        var listener = new HttpListener();
        // GetLeftPart(Authority) keeps scheme, host and port; a listener prefix must end in "/".
        listener.Prefixes.Add(new Uri(ConfigurationManager.AppSettings["GoogleFontsApiUrl"]).GetLeftPart(UriPartial.Authority) + "/");
        listener.Start();
        // Only the first request is answered, with 403; no further context is taken.
        listener.BeginGetContext(result =>
        {
            var response = listener.EndGetContext(result).Response;
            response.StatusCode = 403;
            response.Close();
        }, null);
        try
        {
            Assert.Equal("Google API answered 403 Forbidden", DownloadError());
        }
        finally
        {
            listener.Close();
        }
        // The listener is closed by now, so nothing answers on the port and FontAPI reports a
        // connection error.
        Assert.Equal("Error connecting to Google API", DownloadError());
    }

    static string DownloadError()
    {
        Exception error = null;
        var raised = new ManualResetEventSlim();
        var api = new FontAPI();
        api.OnError += ex => { error = ex; raised.Set(); };
        api.AsyncDownloadFonts(NewFolder());

        Assert.True(raised.Wait(20000));
        return error.Message;
    }

    [Fact]
    public void FontAPIThrowsForAMissingFolder()
    {
        // A missing folder throws at once from AsyncDownloadFonts, before any request is made.
        Assert.Throws<DirectoryNotFoundException>(() => new FontAPI().AsyncDownloadFonts(Path.Combine(NewFolder(), "missing")));
    }
}

static class ArrayExtensions
{
    /// <summary>
    /// Sorts in place and returns the same array, so it can sit inside an assertion.
    /// </summary>
    public static T[] Sorted<T>(this T[] items)
    {
        Array.Sort(items);
        return items;
    }
}
