// STAND-IN for Microsoft.Web.WebView2.WinForms (the WebView2 runtime is Windows-only).
// Only the members the program calls; the page lives in headless chromium (see Core) and the
// control shows the page's address.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control, ISupportInitialize
    {
        public bool AllowExternalDrop { get; set; }
        public CoreWebView2CreationProperties CreationProperties { get; set; }
        public Color DefaultBackgroundColor { get; set; } = Color.White;
        public double ZoomFactor { get; set; } = 1;

        // Null until EnsureCoreWebView2Async has finished.
        [Browsable(false)]
        public CoreWebView2 CoreWebView2 { get; private set; }

        public event EventHandler<CoreWebView2NavigationStartingEventArgs> NavigationStarting;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        Task initializing;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        // The first call starts the page (and the browser, once a process); later calls return
        // the same task. The user data is kept where WebView2 keeps it: <exe>.WebView2.
        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            if (initializing != null) return initializing;
            if (EventQueue.Context == null) EventQueue.Context = SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
            string userDataFolder = Path.Combine(Application.ExecutablePath + ".WebView2", "EBWebView");
            initializing = Task.Run(async () =>
            {
                CoreWebView2 core = await (await DevToolsBrowser.Get(userDataFolder)).CreatePage();
                core.OnNavigationStarting = e => NavigationStarting?.Invoke(this, e);
                core.OnNavigationCompleted = e =>
                {
                    Invalidate();
                    NavigationCompleted?.Invoke(this, e);
                };
                CoreWebView2 = core;
            });
            return initializing;
        }

        public Task<string> ExecuteScriptAsync(string script)
        {
            if (CoreWebView2 == null) throw new InvalidOperationException("CoreWebView2 is not initialised.");
            return CoreWebView2.ExecuteScriptAsync(script);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(DefaultBackgroundColor);
            TextRenderer.DrawText(e.Graphics, CoreWebView2?.Source ?? "", Font, new Point(4, 4), Color.Black);
        }
    }
}
