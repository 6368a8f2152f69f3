// Stands in for the SelviRio tracking server: serves the REST API the plug-in calls from a JSON data file.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelviRioServer
{
    public static class Program
    {
        private static void Main(string[] args)
        {
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            Start(int.Parse(args[0]), dataFile);
            Console.WriteLine($"SelviRio server on http://127.0.0.1:{args[0]}/ from {dataFile}");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Serves http://127.0.0.1:port/ until the returned listener is stopped.
        /// </summary>
        public static HttpListener Start(int port, string dataFile)
        {
            JObject data = JObject.Parse(File.ReadAllText(dataFile));
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        // Mono's listener answers a body-less POST without Content-Length (411) itself; the caller may be gone.
                        try { Handle(context, data); }
                        catch (Exception ex) { Console.Error.WriteLine(ex.Message); }
                    });
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static void Handle(HttpListenerContext context, JObject data)
        {
            HttpListenerRequest request = context.Request;
            string login = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes($"{data["user"]}:{data["password"]}"));
            JToken reply = null;
            if (request.Headers["Authorization"] != login)
                context.Response.StatusCode = 401;
            else if ((reply = Reply(request.HttpMethod + " " + request.Url.AbsolutePath.TrimEnd('/'), data)) == null)
                context.Response.StatusCode = 404;
            else
            {
                byte[] body = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            context.Response.Close();
        }

        private static JToken Reply(string request, JObject data)
        {
            Match zones = Regex.Match(request, @"^GET /api/maps/(\d+)/zones$");
            if (zones.Success)
                return Find(data, "maps", zones.Groups[1].Value) is JObject map ? map["zones"] ?? new JArray() : null;

            switch (request)
            {
                case "GET /api/maps":
                    return new JArray(data["maps"].Select(m => new JObject { ["id"] = m["id"], ["name"] = m["name"] }));
                case "GET /api/assets":
                    return new JArray(data["assets"].Select(a => new JObject { ["id"] = a["id"], ["name"] = a["name"], ["primaryCategory"] = Category(data, a["category"]) }));
                case "GET /api/eventspecs":
                    return new JArray(data["eventSpecs"].Select(s => new JObject { ["id"] = s["id"], ["name"] = s["name"], ["eventType"] = Find(data, "eventTypes", s["eventType"]) }));
                case "GET /api/eventtypes":
                    return data["eventTypes"];
                case "POST /api/users/temporary":
                    return new JObject { ["username"] = $"tmp-{data["user"]}-{Guid.NewGuid().ToString("N").Substring(0, 8)}", ["password"] = Guid.NewGuid().ToString("N") };
                default:
                    return null;
            }
        }

        /// <summary>
        /// The category with its parent's id (0 at the top); categories nest through "children".
        /// </summary>
        private static JToken Category(JObject data, JToken id)
        {
            if (!(Find(data, "categories..", id) is JObject category))
                return null;
            JToken parent = category.Parent.Parent.Parent;
            return new JObject { ["id"] = category["id"], ["name"] = category["name"], ["parent"] = new JObject { ["id"] = (int?)parent["id"] ?? 0 } };
        }

        private static JToken Find(JObject data, string list, JToken id)
        {
            return id == null || id.Type == JTokenType.Null ? null : data.SelectToken($"{list}[?(@.id == {id})]");
        }
    }
}
