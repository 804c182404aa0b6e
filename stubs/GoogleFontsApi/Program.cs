// Stand-in for the Google Fonts API (webfonts/v1/webfonts), which can't be reached from here.
// Serves on 127.0.0.1 the font files of one folder: GET /webfonts/v1/webfonts lists them as
// families, the family and variant taken from each file's name ("Family-Variant.ttf"), with
// urls back to this server, and GET /files/<name> sends the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace GoogleFontsApi
{
    public static class Program
    {
        // Usage: GoogleFontsApi.exe <port> <font folder>
        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]), args[1]);
            Console.WriteLine("Serving {0} on http://127.0.0.1:{1}/webfonts/v1/webfonts", args[1], args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(int port, string folder)
        {
            var listener = new HttpListener();
            string root = string.Format("http://127.0.0.1:{0}/", port);
            listener.Prefixes.Add(root);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    Answer(context, root, folder);
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Answer(HttpListenerContext context, string root, string folder)
        {
            // Any query string, such as the key the real API requires, is ignored.
            string path = context.Request.Url.AbsolutePath;
            byte[] body = null;
            if (path == "/webfonts/v1/webfonts")
            {
                // The real API also gives each family fields such as kind, category, variants and
                // subsets. This list gives only family, lastModified and files.
                var items = Directory.GetFiles(folder)
                    .GroupBy(file => Path.GetFileNameWithoutExtension(file).Split('-')[0])
                    .Select(family => new
                    {
                        family = family.Key,
                        lastModified = family.Max(file => File.GetLastWriteTime(file)).ToString("yyyy-MM-dd"),
                        files = family.ToDictionary(Variant, file => root + "files/" + Uri.EscapeDataString(Path.GetFileName(file)))
                    });
                body = Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(new { items }));
                context.Response.ContentType = "application/json";
            }
            else if (path.StartsWith("/files/"))
            {
                string file = Path.Combine(folder, Path.GetFileName(Uri.UnescapeDataString(path.Substring(7))));
                if (File.Exists(file))
                {
                    body = File.ReadAllBytes(file);
                }
            }
            if (body == null)
            {
                context.Response.StatusCode = 404;
                body = new byte[0];
            }
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        /// <summary>
        /// Keys come from the file name, lowercased, so "Oswald-Bold.ttf" gives "bold". The real
        /// API names weights by number, such as "700".
        /// </summary>
        static string Variant(string file)
        {
            string[] parts = Path.GetFileNameWithoutExtension(file).Split(new[] { '-' }, 2);
            return parts.Length > 1 ? parts[1].ToLowerInvariant() : "regular";
        }
    }
}
