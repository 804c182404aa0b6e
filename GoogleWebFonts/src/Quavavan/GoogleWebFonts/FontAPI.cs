/*
 * Asks the web fonts listing endpoint for font metadata and downloads every listed font file into
 * a folder, reporting results through events. The endpoint URL comes from the GoogleFontsApiUrl
 * app setting when present, otherwise from BaseUrl. RestSharp deserialises the reply into
 * FontDataObjectList, and a BackgroundWorker then downloads each URL in each family's files map.
 * Request failures go to OnError, while a failed file download is only logged. All events are
 * raised from the callback and worker threads, not the caller's thread.
 */
using NLog;
using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Net;

namespace Quavavan.GoogleWebFonts
{
    public class FontAPI
    {
        const string BaseUrl = "https://www.googleapis.com/webfonts/v1/webfonts";
        const string APIKeyParamName = "key";
        const string APIKey = "YOUR_GOOGLE_API_KEY";

        private static Logger logger = LogManager.GetCurrentClassLogger();

        public delegate void OnFontDownloadedEvent(string fontFamily);
        public event OnFontDownloadedEvent OnFontDownloaded = delegate { };
        public delegate void OnFinishedDownloadingFontsEvent();
        public event OnFinishedDownloadingFontsEvent OnFinishedDownloadingFonts = delegate { };
        public delegate void OnErrorEvent(Exception ex);
        public event OnErrorEvent OnError = delegate { };
        public delegate void OnDownloadProgressEvent(int downloaded, int totalFonts);
        public event OnDownloadProgressEvent OnDownloadProgress = delegate { };

        public FontAPI()
        {

        }

        public void AsyncDownloadFonts(string targetFolder)
        {
            // A missing folder throws at once, before any request is sent.
            if(Directory.Exists(targetFolder))
            {
                // Async call
                var client = new RestClient(ConfigurationManager.AppSettings["GoogleFontsApiUrl"] ?? BaseUrl);
                var request = new RestRequest();
                request.AddQueryParameter(APIKeyParamName, APIKey);

                // The call returns immediately, and the lambda runs when the response arrives.
                // Response statuses other than the ones handled below raise no event.
                client.ExecuteAsync<FontDataObjectList>(request, response =>
                {
                    switch (response.ResponseStatus)
                    {
                        // This case must come before the plain Completed case, because the switch
                        // takes the first match. An HTTP error reply is Completed but not
                        // successful, so without it that reply would reach the download branch.
                        case ResponseStatus.Completed when !response.IsSuccessful:
                            OnError(new Exception(string.Format("Google API answered {0} {1}", (int)response.StatusCode, response.StatusDescription)));
                            break;
                        case ResponseStatus.Completed:
                            // Ok, let's create a new BackgroundWorker to download the font files and send event when font was downloaded
                            var worker = new BackgroundWorker();
                            worker.DoWork += delegate(object o, DoWorkEventArgs args)
                            {
                                // The total is counted up front across all families. For example,
                                // families with 4 and 2 files give a total of 6.
                                int totalFonts = GetFontFileCount(response.Data.items);
                                int downloaded = 0;
                                // Reporting (0, total) first lets listeners size their progress
                                // display before any file arrives.
                                OnDownloadProgress(0, totalFonts);
                                foreach (var font in response.Data.items)
                                {
                                    WebClient webClient = new WebClient();
                                    foreach (var fontUrl in font.files.Values)
                                    {
                                        Uri uri = new Uri(fontUrl);
                                        try
                                        {
                                            // The saved name is the last segment of the URL path,
                                            // so two URLs ending in the same name write to the
                                            // same file.
                                            webClient.DownloadFile(uri, Path.Combine(targetFolder, Path.GetFileName(uri.AbsolutePath)));
                                            OnFontDownloaded(font.family);
                                            // Only successful downloads advance the count, so
                                            // after any failure the final value stays below the
                                            // total.
                                            OnDownloadProgress(++downloaded, totalFonts);
                                        } catch (WebException e)
                                        {
                                            //Skip over errors
                                            logger.Error(e.ToString());
                                        }
                                    }
                                    // One WebClient serves all files of one family.
                                    webClient.Dispose();
                                }
                                // This is raised once the loop ends, even if some downloads were
                                // skipped.
                                OnFinishedDownloadingFonts();
                            };
                            worker.RunWorkerAsync();
                            break;
                        case ResponseStatus.TimedOut:
                            OnError(new Exception("Timed out connecting to Google API"));
                            break;
                        case ResponseStatus.Error:
                            OnError(new Exception("Error connecting to Google API"));
                            break;
                    }
                });
            } else
            {
                throw new DirectoryNotFoundException(string.Format("Directory not found: {0}", targetFolder));
            }
            
        }


        /// <summary>
        /// Sums the number of file entries across all families. An empty list gives 0.
        /// </summary>
        private int GetFontFileCount(List<FontDataObject> fonts)
        {
            int result = 0;
            foreach (var font in fonts)
            {
                result += font.files.Count;
            }
            return result;
        }
    }

    public class FontDataObjectList
    {
        public List<FontDataObject> items { get; set; }
    }

    public class FontDataObject
    {
        public string family { get; set; }
        public string lastModified { get; set; }
        /// <summary>
        /// Maps a key to a font file URL. Only the values are read, as download addresses.
        /// </summary>
        public Dictionary<string, string> files { get; set; }
    }
}
