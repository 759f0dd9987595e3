// Stand-in for the component library web service, written from the calls that
// Qualelio.Client.BimLib.User makes (Services/Impl/*.cs, Constants/Service/WebService/Method.cs).
// It is not the real service: it serves the JSON and files of one data folder, listens on
// 127.0.0.1 only, and answers each method with one line of JSON shaped as Entities/AjaxDataResponse.
//
//   LibraryServer.exe <port> <data folder>     (on Linux: mono LibraryServer.exe ...)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LibraryServer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: LibraryServer <port> <data folder>");
                Environment.Exit(2);
            }

            using (var server = new LibraryServer(int.Parse(args[0], CultureInfo.InvariantCulture), args[1]))
            {
                server.Start();
                Console.WriteLine("Library server stand-in on http://127.0.0.1:{0}/api/, data from {1}", args[0], args[1]);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }

    /// <summary>
    /// Data folder: elements.json (components as ElementModel), elementview.json, filterview.json,
    /// classifier.json (TreeNode of ElementAttr), login.json (IsEnabled and Users with Login and
    /// Password), files/&lt;component id&gt;/&lt;file name&gt; (the files that FileList names).
    /// </summary>
    public class LibraryServer : IDisposable
    {
        private const int Success = 1;
        private const int PreviewFileType = 3;

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _dataFolder;
        private readonly HashSet<string> _accessTokens = new HashSet<string>();

        public LibraryServer(int port, string dataFolder)
        {
            _dataFolder = dataFolder;
            _listener.Prefixes.Add(string.Format(CultureInfo.InvariantCulture, "http://127.0.0.1:{0}/", port));
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            try
            {
                // The raw path, still escaped: Mono's Request.Url unescapes it first, so a "#" or "?"
                // in a file name would cut it.
                var path = context.Request.RawUrl.Split('?')[0];
                if (!path.StartsWith("/api/", StringComparison.OrdinalIgnoreCase))
                {
                    Reply(context, 404, null);
                    return;
                }

                var segments = path.Substring("/api/".Length).Split('/').Select(Uri.UnescapeDataString).ToArray();
                if (string.Equals(segments[0], "download", StringComparison.OrdinalIgnoreCase))
                {
                    Download(context, segments);
                    return;
                }

                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }

                var request = string.IsNullOrEmpty(body) ? new JObject() : JObject.Parse(body);
                var method = string.Join("/", segments).ToLowerInvariant();
                JObject response;
                if (method == "login")
                {
                    response = Login(request);
                }
                else
                {
                    var data = Call(method, request);
                    if (data == null)
                    {
                        Reply(context, 404, null);
                        return;
                    }

                    response = new JObject { ["Status"] = Success, ["Data"] = data };
                }

                Reply(context, 200, Encoding.UTF8.GetBytes(response.ToString(Formatting.None) + "\n"));
            }
            catch (Exception exception)
            {
                Reply(context, 500, Encoding.UTF8.GetBytes(exception.Message));
            }
        }

        private JToken Call(string method, JObject request)
        {
            switch (method)
            {
                case "element": return Read("elements.json");
                case "element/count": return Read("elements.json").Count();
                case "elementsearch": return new JArray(Search(request));
                case "elementsearch/count": return Search(request).Count();
                case "elementview": return Read("elementview.json");
                case "filterview": return Read("filterview.json");
                case "classifier": return Read("classifier.json");
                case "elementattrsearch": return new JArray(SearchFilterValues(request));
                case "login/getconfig": return new JObject { ["IsEnabled"] = Read("login.json")["IsEnabled"] };
                default: return null;
            }
        }

        private JObject Login(JObject request)
        {
            var user = Read("login.json")["Users"].FirstOrDefault(u =>
                (string)u["Login"] == (string)request["Login"] && (string)u["Password"] == (string)request["Password"]);
            if (user == null)
            {
                // Any status but Success: the client gets no tokens.
                return new JObject { ["Status"] = 0 };
            }

            var accessToken = Guid.NewGuid().ToString("N");
            lock (_accessTokens)
            {
                _accessTokens.Add(accessToken);
            }

            return new JObject
            {
                ["Status"] = Success,
                ["Data"] = new JObject { ["AccessToken"] = accessToken, ["RefreshToken"] = Guid.NewGuid().ToString("N") }
            };
        }

        /// <summary>
        /// download/{fileId}/{fileName} and download/element/{elementId}/{fileName}.
        /// </summary>
        private void Download(HttpListenerContext context, string[] segments)
        {
            var byElement = segments.Length == 4 && string.Equals(segments[1], "element", StringComparison.OrdinalIgnoreCase);
            if ((segments.Length != 3 && !byElement) || !Guid.TryParse(segments[segments.Length - 2], out var id))
            {
                Reply(context, 404, null);
                return;
            }

            var fileName = segments[segments.Length - 1];
            var element = Read("elements.json").FirstOrDefault(e => e["FileList"].Any(f =>
                (string)f["Name"] == fileName && (byElement ? (Guid)e["Id"] == id : (Guid)f["Id"] == id)));
            var path = element == null ? null : Path.Combine(_dataFolder, "files", (string)element["Id"], fileName);
            if (path == null || !File.Exists(path))
            {
                Reply(context, 404, null);
                return;
            }

            // A component's preview is served to anyone, as the client fetches it without signing in;
            // every other file needs a signed-in user's token while login is enabled.
            var isPreview = element["FileList"].Any(f => (string)f["Name"] == fileName && (int)f["Type"] == PreviewFileType);
            if (!isPreview && (bool)Read("login.json")["IsEnabled"])
            {
                var token = context.Request.Headers["Authorization"];
                bool known;
                lock (_accessTokens)
                {
                    known = token != null && _accessTokens.Contains(token);
                }

                if (!known)
                {
                    Reply(context, 401, null);
                    return;
                }
            }

            Reply(context, 200, File.ReadAllBytes(path));
        }

        private IEnumerable<JToken> Search(JObject request)
        {
            var text = (string)request["Text"];
            var classifier = Read("classifier.json");
            return Read("elements.json").Where(element =>
            {
                var attrList = element["AttrList"].ToList();
                return (string.IsNullOrEmpty(text) || attrList.Any(a =>
                           a["Value"] != null && a["Value"].ToString().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0))
                       && request["LookupList"].All(lookup => attrList.Any(a =>
                           (Guid?)a["ParentId"] == (Guid)lookup["Id"] && lookup["ValueList"].Any(v => (Guid)v == (Guid)a["Id"])))
                       && (!request["ClassifierIdList"].Any() || request["ClassifierIdList"].Any(id =>
                           attrList.Any(a => IsInClassifierNode(classifier, (Guid)id, (Guid)a["Id"], false))))
                       && request["RangeList"].All(range => attrList.Any(a =>
                           (Guid)a["Id"] == (Guid)range["Id"] && IsInRange((decimal?)a["Value"], (decimal?)range["FromValue"], (decimal?)range["ToValue"])));
            });
        }

        /// <summary>
        /// True when the node of nodeId is the chosen node or lies below it.
        /// </summary>
        private static bool IsInClassifierNode(JToken treeNode, Guid chosenId, Guid nodeId, bool isUnderChosen)
        {
            var id = (Guid?)treeNode["Node"]?["Id"];
            isUnderChosen = isUnderChosen || id == chosenId;
            if (isUnderChosen && id == nodeId)
            {
                return true;
            }

            return treeNode["ChildList"].Any(child => IsInClassifierNode(child, chosenId, nodeId, isUnderChosen));
        }

        private static bool IsInRange(decimal? value, decimal? from, decimal? to)
        {
            return value.HasValue && (!from.HasValue || value >= from) && (!to.HasValue || value <= to);
        }

        private IEnumerable<JToken> SearchFilterValues(JObject request)
        {
            var text = (string)request["SearchValue"] ?? string.Empty;
            var filter = Read("filterview.json")["Filters"].FirstOrDefault(f => (Guid)f["Id"] == (Guid)request["ElementAttrId"]);
            return filter == null
                ? Enumerable.Empty<JToken>()
                : filter["Values"].Where(v => ((string)v["Label"]).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private JToken Read(string fileName)
        {
            return JToken.Parse(File.ReadAllText(Path.Combine(_dataFolder, fileName)));
        }

        private static void Reply(HttpListenerContext context, int statusCode, byte[] body)
        {
            context.Response.StatusCode = statusCode;
            if (body != null)
            {
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
            }

            context.Response.Close();
        }
    }
}
