// Plain stand-in of the Unity engine (see README): a web request, a real HTTP POST sent to GAME_SERVER.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW
    {
        private static readonly HttpClient client = new HttpClient();

        private volatile bool done;
        private string body = "";
        private string failure;

        // Posts the form's fields; GAME_SERVER replaces the scheme, host and port of the url.
        // Without GAME_SERVER the request fails at once and nothing leaves the machine.
        public WWW(string url, WWWForm form)
        {
            string server = Environment.GetEnvironmentVariable("GAME_SERVER");
            if (string.IsNullOrEmpty(server))
            {
                failure = "Cannot connect to host: no GAME_SERVER setting";
                done = true;
                Request = Task.CompletedTask;
                return;
            }
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>(form.fields);
            Request = Task.Run(() => Post(url, server, fields));
            lock (pending)
            {
                pending.Add(Request);
            }
        }

        private static readonly List<Task> pending = new List<Task>();

        // Called at each frame's start: while requests are out, a frame lasts up to its real time, so game time
        // (and a game's own timeouts) do not run ahead of the network as frames without drawing would.
        internal static void PaceFrame(float seconds)
        {
            Task[] open;
            lock (pending)
            {
                pending.RemoveAll(t => t.IsCompleted);
                open = pending.ToArray();
            }
            if (open.Length > 0)
            {
                Task.WaitAll(open, (int)(seconds * 1000));
            }
        }

        public bool isDone => done;
        public string text => done ? body : "";
        public string error => done ? failure : null;

        // The running request, so a test can wait for it.
        internal Task Request { get; }

        private async Task Post(string url, string server, List<KeyValuePair<string, string>> fields)
        {
            try
            {
                Uri host = new Uri(server);
                Uri target = new UriBuilder(new Uri(url)) { Scheme = host.Scheme, Host = host.Host, Port = host.Port }.Uri;
                using (HttpResponseMessage response = await client.PostAsync(target, new FormUrlEncodedContent(fields)))
                {
                    body = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode)
                    {
                        failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
            done = true;
        }
    }
}
