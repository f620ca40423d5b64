// Plain stand-in of the game's web server (see README): answers the game's form POSTs on 127.0.0.1.
// Each endpoint is a static method marked [Endpoint("name.php")] taking the posted fields and returning the reply text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;

[AttributeUsage(AttributeTargets.Method)]
class EndpointAttribute : Attribute
{
    public readonly string path;

    public EndpointAttribute(string path)
    {
        this.path = path;
    }
}

static class Program
{
    // Settings given at start: `--port N` and any `--name value` pairs the endpoints read (e.g. `--account user:pass`).
    public static readonly Dictionary<string, List<string>> options = new Dictionary<string, List<string>>();

    static int Main(string[] args)
    {
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            string name = args[i].TrimStart('-');
            if (!options.ContainsKey(name))
            {
                options[name] = new List<string>();
            }
            options[name].Add(args[i + 1]);
        }
        string port = options.ContainsKey("port") ? options["port"][0] : "8085";
        Dictionary<string, MethodInfo> endpoints = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        foreach (Type type in typeof(Program).Assembly.GetTypes())
        {
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                EndpointAttribute endpoint = method.GetCustomAttribute<EndpointAttribute>();
                if (endpoint != null)
                {
                    endpoints[endpoint.path] = method;
                }
            }
        }
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("game-server: listening on http://127.0.0.1:" + port + "/");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string path = context.Request.Url.AbsolutePath.TrimStart('/');
            Dictionary<string, string> form = ReadForm(context.Request);
            string reply;
            int status = 200;
            lock (endpoints)
            {
                if (endpoints.TryGetValue(path, out MethodInfo method))
                {
                    reply = (string)method.Invoke(null, new object[] { form });
                }
                else
                {
                    status = 404;
                    reply = "not found";
                }
            }
            Console.WriteLine("game-server: " + path + " " + (form.ContainsKey("action") ? form["action"] : string.Empty) + " -> " + status);
            byte[] body = Encoding.UTF8.GetBytes(reply);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    // The url-encoded fields of a POST (and of the query string).
    static Dictionary<string, string> ReadForm(HttpListenerRequest request)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        foreach (string key in request.QueryString.AllKeys)
        {
            if (key != null)
            {
                form[key] = request.QueryString[key];
            }
        }
        string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
        foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] parts = pair.Split('=', 2);
            string key = WebUtility.UrlDecode(parts[0]);
            string value = parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : string.Empty;
            // A field sent more than once (name[]) keeps every value, joined by commas.
            form[key] = form.ContainsKey(key) && key.EndsWith("[]") ? form[key] + "," + value : value;
        }
        return form;
    }
}
