// STAND-IN for Microsoft.Web.WebView2.Core (the WebView2 runtime is Windows-only).
// Only the members the program calls. The page work is handed to Debian's headless chromium
// over the DevTools protocol (DevToolsBrowser.cs); nothing is rendered here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

[assembly: InternalsVisibleTo("Microsoft.Web.WebView2.WinForms")]

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2Environment
    {
    }

    public class CoreWebView2CreationProperties
    {
    }

    public class CoreWebView2Settings
    {
        public bool IsGeneralAutofillEnabled { get; set; } = true;
        public bool AreDefaultScriptDialogsEnabled { get; set; } = true;
    }

    public class CoreWebView2NavigationStartingEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the top-level URL from before the load began, since this stub copies Source when
        /// the main frame starts loading, whereas WebView2 gives the URI being navigated to.
        /// </summary>
        public string Uri { get; internal set; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; internal set; }
    }

    public class CoreWebView2NewWindowRequestedEventArgs : EventArgs
    {
        public string Uri { get; internal set; }
        /// <summary>
        /// Never read: DevToolsBrowser closes every window a page opens whatever a handler sets,
        /// whereas WebView2 opens a popup when Handled stays false.
        /// </summary>
        public bool Handled { get; set; }
    }

    public class CoreWebView2
    {
        readonly DevToolsBrowser browser;
        internal readonly string TargetId;
        internal readonly string SessionId;
        string mainFrameId;
        bool failed;

        internal Action<CoreWebView2NavigationStartingEventArgs> OnNavigationStarting;
        internal Action<CoreWebView2NavigationCompletedEventArgs> OnNavigationCompleted;

        public event EventHandler<CoreWebView2NewWindowRequestedEventArgs> NewWindowRequested;

        public CoreWebView2Settings Settings { get; } = new CoreWebView2Settings();

        // The current top-level URL, "about:blank" until a page is loaded.
        public string Source { get; private set; } = "about:blank";

        internal CoreWebView2(DevToolsBrowser browser, string targetId, string sessionId)
        {
            this.browser = browser;
            TargetId = targetId;
            SessionId = sessionId;
        }

        internal async Task EnableAsync(string cacheFolder)
        {
            CacheFolder = cacheFolder;
            await browser.Send("Page.enable", null, SessionId);
            JObject tree = await browser.Send("Page.getFrameTree", null, SessionId);
            mainFrameId = (string)tree.SelectToken("frameTree.frame.id");
            await browser.Send("Fetch.enable", new { patterns = new[] { new { urlPattern = "*", resourceType = "Document", requestStage = "Response" } } }, SessionId);
        }

        internal string CacheFolder;

        public void Navigate(string uri)
        {
            // The DevTools reply is not awaited, so a malformed URI raises nothing here, whereas
            // WebView2's Navigate throws ArgumentException for one.
            browser.Send("Page.navigate", new { url = uri }, SessionId);
        }

        // The script's completion value, JSON-encoded; "null" for undefined, an error or an
        // unserialisable value. The task never faults.
        public Task<string> ExecuteScriptAsync(string javaScript)
        {
            return browser.Send("Runtime.evaluate", new { expression = javaScript, returnByValue = true, userGesture = true }, SessionId)
                .ContinueWith(t =>
                {
                    if (t.IsFaulted || t.Result == null || t.Result["exceptionDetails"] != null) return "null";
                    JToken value = t.Result.SelectToken("result.value");
                    if (value == null) return "null";
                    return value.ToString(Formatting.None);
                }, TaskContinuationOptions.ExecuteSynchronously);
        }

        // Called on the DevTools receive thread.
        internal void HandleEvent(string method, JObject p)
        {
            switch (method)
            {
                case "Page.frameStartedLoading":
                    if ((string)p["frameId"] == mainFrameId)
                    {
                        failed = false;
                        string uri = Source;
                        EventQueue.Post(() => OnNavigationStarting?.Invoke(new CoreWebView2NavigationStartingEventArgs { Uri = uri }));
                    }
                    break;
                case "Page.frameNavigated":
                    JObject frame = (JObject)p["frame"];
                    if (frame["parentId"] == null)
                    {
                        mainFrameId = (string)frame["id"];
                        failed = frame["unreachableUrl"] != null;
                        Source = failed ? (string)frame["unreachableUrl"] : (string)frame["url"];
                    }
                    break;
                case "Page.navigatedWithinDocument":
                    if ((string)p["frameId"] == mainFrameId) Source = (string)p["url"];
                    break;
                case "Page.frameStoppedLoading":
                    if ((string)p["frameId"] == mainFrameId)
                    {
                        bool success = !failed;
                        EventQueue.Post(() => OnNavigationCompleted?.Invoke(new CoreWebView2NavigationCompletedEventArgs { IsSuccess = success }));
                    }
                    break;
                case "Page.windowOpen":
                    string url = (string)p["url"];
                    EventQueue.Post(() => NewWindowRequested?.Invoke(this, new CoreWebView2NewWindowRequestedEventArgs { Uri = url }));
                    break;
                case "Page.javascriptDialogOpening":
                    // Every script dialog is answered at once: accepted while the setting is true,
                    // dismissed while it is false. WebView2 shows its default dialog when the
                    // setting is true and raises ScriptDialogOpening when it is false.
                    browser.Send("Page.handleJavaScriptDialog", new { accept = Settings.AreDefaultScriptDialogsEnabled }, SessionId);
                    break;
                case "Fetch.requestPaused":
                    Task.Run(() => HandleResponse(p));
                    break;
            }
        }

        // A PDF response is kept as WebView2's cache keeps large bodies (f_<hex> files, names
        // growing in order) before the navigation completes; the page then shows a placeholder.
        async Task HandleResponse(JObject p)
        {
            string requestId = (string)p["requestId"];
            JArray headers = p["responseHeaders"] as JArray;
            bool pdf = headers != null && headers.Any(h => string.Equals((string)h["name"], "Content-Type", StringComparison.OrdinalIgnoreCase)
                && ((string)h["value"]).IndexOf("application/pdf", StringComparison.OrdinalIgnoreCase) >= 0);
            if (!pdf)
            {
                await browser.Send("Fetch.continueRequest", new { requestId }, SessionId);
                return;
            }
            JObject body = await browser.Send("Fetch.getResponseBody", new { requestId }, SessionId);
            byte[] data = (bool?)body?["base64Encoded"] == true ? Convert.FromBase64String((string)body["body"]) : Encoding.UTF8.GetBytes((string)body?["body"] ?? "");
            lock (typeof(CoreWebView2))
            {
                Directory.CreateDirectory(CacheFolder);
                int next = Directory.GetFiles(CacheFolder, "f_*").Select(f => Convert.ToInt32(Path.GetFileName(f).Substring(2), 16)).DefaultIfEmpty(0).Max() + 1;
                File.WriteAllBytes(Path.Combine(CacheFolder, "f_" + next.ToString("x6")), data);
            }
            string html = Convert.ToBase64String(Encoding.UTF8.GetBytes("<html><body>PDF</body></html>"));
            await browser.Send("Fetch.fulfillRequest", new { requestId, responseCode = 200, responseHeaders = new[] { new { name = "Content-Type", value = "text/html" } }, body = html }, SessionId);
        }
    }

    // WebView2 events come on the UI thread, one at a time: an event that arrives while a
    // handler runs (for example in a DoEvents loop) waits until that handler returns.
    internal static class EventQueue
    {
        static readonly Queue<Action> queue = new Queue<Action>();
        static bool raising;
        internal static SynchronizationContext Context;

        internal static void Post(Action action)
        {
            lock (queue) queue.Enqueue(action);
            Context?.Post(_ => Pump(), null);
        }

        static void Pump()
        {
            if (raising) return;
            raising = true;
            try
            {
                while (true)
                {
                    Action action;
                    lock (queue)
                    {
                        if (queue.Count == 0) break;
                        action = queue.Dequeue();
                    }
                    action();
                }
            }
            finally
            {
                raising = false;
            }
        }
    }
}
