// STAND-IN for the WebView2 runtime: one headless chromium for the process, driven over the
// DevTools protocol. Honours WEBVIEW2_BROWSER_EXECUTABLE_FOLDER and
// WEBVIEW2_ADDITIONAL_BROWSER_ARGUMENTS as WebView2 does.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Microsoft.Web.WebView2.Core
{
    internal class DevToolsBrowser
    {
        static Task<DevToolsBrowser> started;
        static readonly object startLock = new object();

        Process process;
        readonly ClientWebSocket socket = new ClientWebSocket();
        readonly SemaphoreSlim sendLock = new SemaphoreSlim(1, 1);
        readonly ConcurrentDictionary<int, TaskCompletionSource<JObject>> pending = new ConcurrentDictionary<int, TaskCompletionSource<JObject>>();
        readonly ConcurrentDictionary<string, CoreWebView2> pages = new ConcurrentDictionary<string, CoreWebView2>();
        int lastId;
        string userDataFolder;

        // The first call of the process starts the browser; later calls share it.
        internal static Task<DevToolsBrowser> Get(string userDataFolder)
        {
            lock (startLock)
            {
                // One browser serves the whole process, and the folder from the first call is kept
                // even when a later call passes another. WebView2 starts a separate browser
                // process for each user data folder.
                if (started == null) started = Task.Run(() => Start(userDataFolder));
                return started;
            }
        }

        static async Task<DevToolsBrowser> Start(string userDataFolder)
        {
            DevToolsBrowser browser = new DevToolsBrowser { userDataFolder = userDataFolder };
            string folder = Environment.GetEnvironmentVariable("WEBVIEW2_BROWSER_EXECUTABLE_FOLDER");
            // This stub runs an executable named chromium from that folder, or /usr/bin/chromium
            // when the variable is unset. WebView2 looks for its own runtime executable there and
            // otherwise uses the installed runtime.
            string exe = string.IsNullOrEmpty(folder) ? "/usr/bin/chromium" : Path.Combine(folder, "chromium");
            string args = "--headless --no-sandbox --disable-gpu --disable-quic --no-first-run --disable-background-networking"
                + " --disable-component-update --disable-sync --remote-debugging-port=0 --window-size=1280,900"
                + " --user-data-dir=\"" + userDataFolder + "\" "
                + Environment.GetEnvironmentVariable("WEBVIEW2_ADDITIONAL_BROWSER_ARGUMENTS") + " about:blank";
            ProcessStartInfo psi = new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
            TaskCompletionSource<string> endpoint = new TaskCompletionSource<string>();
            browser.process = new Process { StartInfo = psi };
            browser.process.ErrorDataReceived += (s, e) =>
            {
                Match m = Regex.Match(e.Data ?? "", @"DevTools listening on (ws://\S+)");
                if (m.Success) endpoint.TrySetResult(m.Groups[1].Value);
            };
            // A browser already running on this user data folder takes the start over, as WebView2
            // shares one browser process per folder: its address is in DevToolsActivePort.
            browser.process.Exited += (s, e) =>
            {
                string[] port = File.Exists(Path.Combine(userDataFolder, "DevToolsActivePort")) ? File.ReadAllLines(Path.Combine(userDataFolder, "DevToolsActivePort")) : new string[0];
                if (port.Length > 1) endpoint.TrySetResult("ws://127.0.0.1:" + port[0] + port[1]);
                else endpoint.TrySetException(new InvalidOperationException("chromium ended"));
            };
            browser.process.EnableRaisingEvents = true;
            browser.process.Start();
            browser.process.BeginErrorReadLine();
            browser.process.BeginOutputReadLine();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { browser.process.Kill(); } catch (Exception) { } };

            await browser.socket.ConnectAsync(new Uri(await endpoint.Task), CancellationToken.None);
            new Thread(browser.ReceiveLoop) { IsBackground = true, Name = "DevTools" }.Start();
            await browser.Send("Target.setDiscoverTargets", new { discover = true }, null);
            return browser;
        }

        // A new page target for one control, attached in flat mode.
        internal async Task<CoreWebView2> CreatePage()
        {
            JObject target = await Send("Target.createTarget", new { url = "about:blank" }, null);
            string targetId = (string)target["targetId"];
            JObject attached = await Send("Target.attachToTarget", new { targetId, flatten = true }, null);
            CoreWebView2 page = new CoreWebView2(this, targetId, (string)attached["sessionId"]);
            pages[page.SessionId] = page;
            await page.EnableAsync(Path.Combine(userDataFolder, "Default", "Cache", "Cache_Data"));
            return page;
        }

        internal Task<JObject> Send(string method, object parameters, string sessionId)
        {
            int id = Interlocked.Increment(ref lastId);
            TaskCompletionSource<JObject> tcs = new TaskCompletionSource<JObject>(TaskCreationOptions.RunContinuationsAsynchronously);
            pending[id] = tcs;
            JObject message = new JObject { ["id"] = id, ["method"] = method, ["params"] = parameters == null ? new JObject() : JObject.FromObject(parameters) };
            if (sessionId != null) message["sessionId"] = sessionId;
            byte[] bytes = Encoding.UTF8.GetBytes(message.ToString(Formatting.None));
            Task.Run(async () =>
            {
                await sendLock.WaitAsync();
                try
                {
                    await socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None);
                }
                catch (Exception)
                {
                    pending.TryRemove(id, out _);
                    tcs.TrySetResult(null);
                }
                finally
                {
                    sendLock.Release();
                }
            });
            return tcs.Task;
        }

        void ReceiveLoop()
        {
            byte[] buffer = new byte[1 << 16];
            MemoryStream message = new MemoryStream();
            while (socket.State == WebSocketState.Open)
            {
                WebSocketReceiveResult result;
                try
                {
                    result = socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).Result;
                }
                catch (Exception)
                {
                    break;
                }
                message.Write(buffer, 0, result.Count);
                if (!result.EndOfMessage) continue;
                JObject json = JObject.Parse(Encoding.UTF8.GetString(message.ToArray()));
                message.SetLength(0);
                Dispatch(json);
            }
            foreach (TaskCompletionSource<JObject> tcs in pending.Values) tcs.TrySetResult(null);
        }

        void Dispatch(JObject json)
        {
            if (json["id"] != null)
            {
                TaskCompletionSource<JObject> tcs;
                if (pending.TryRemove((int)json["id"], out tcs)) tcs.TrySetResult(json["result"] as JObject);
                return;
            }
            string method = (string)json["method"];
            JObject p = json["params"] as JObject ?? new JObject();
            if (method == "Target.targetCreated")
            {
                // A window opened by one of the pages: WebView2 reports it through
                // NewWindowRequested (Page.windowOpen) and opens no window of its own.
                string opener = (string)p.SelectToken("targetInfo.openerId");
                foreach (CoreWebView2 page in pages.Values)
                {
                    if (page.TargetId == opener) Send("Target.closeTarget", new { targetId = (string)p.SelectToken("targetInfo.targetId") }, null);
                }
                return;
            }
            CoreWebView2 target;
            string sessionId = (string)json["sessionId"];
            if (sessionId != null && pages.TryGetValue(sessionId, out target)) target.HandleEvent(method, p);
        }
    }
}
