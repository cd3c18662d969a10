/*
 * Tests a WinForms WebView2 control end to end against an HTTP server that the test runs itself.
 * Serve answers each request on a background thread with a page chosen by its path. The test then
 * navigates, evaluates scripts, catches a popup and loads a PDF. While it waits, Until pumps the
 * message loop, and Run waits for script results in the same way. NavigationCompleted increments
 * the completed counter, so each wait on that counter must equal the number of navigations started
 * so far.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Xunit;

namespace Evnovex.Tests
{
    // The WebView2 stand-in driving Debian's headless chromium, against pages served here.
    public class WebView2Tests
    {
        static string Serve(out HttpListener listener)
        {
            // Next(1000) yields 0 to 999, so the port falls between 19000 and 19999.
            int port = 19000 + new Random().Next(1000);
            string root = "http://127.0.0.1:" + port + "/";
            listener = new HttpListener();
            listener.Prefixes.Add(root);
            listener.Start();
            // The out parameter cannot be captured by the lambda, so a local copy is used.
            HttpListener l = listener;
            new Thread(() =>
            {
                while (l.IsListening)
                {
                    try
                    {
                        // GetContext blocks until a request arrives; any exception is swallowed
                        // and the loop then rechecks IsListening.
                        HttpListenerContext ctx = l.GetContext();
                        string path = ctx.Request.Url.AbsolutePath;
                        byte[] body;
                        if (path == "/label.pdf")
                        {
                            body = Encoding.ASCII.GetBytes("%PDF-1.4 test label");
                            ctx.Response.ContentType = "application/pdf";
                        }
                        else
                        {
                            // Any path other than /label.pdf and /next gets the start page with
                            // the link and the popup button.
                            body = Encoding.UTF8.GetBytes(path == "/next" ? "<html><body>next</body></html>"
                                : "<html><body><a id='go' href='/next'>go</a><button id='pop' onclick=\"window.open('/label.pdf')\">pop</button></body></html>");
                            ctx.Response.ContentType = "text/html; charset=utf-8";
                        }
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                    catch (Exception) { }
                }
            }) { IsBackground = true }.Start();
            return root;
        }

        static void Until(Func<bool> done)
        {
            // The deadline is 30 seconds; the final Assert fails the test if the condition never
            // held.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                // DoEvents processes window messages so the control's asynchronous work and event
                // handlers run on this thread.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        static string Run(WebView2 view, string script)
        {
            var task = view.ExecuteScriptAsync(script);
            Until(() => task.IsCompleted);
            // Results arrive JSON-encoded: a string comes back quoted, and both undefined and a
            // failing expression come back as "null".
            return task.Result;
        }

        [Fact]
        public void NavigatesRunsScriptsAndReportsPopupsAndPdfs()
        {
            HttpListener listener;
            string root = Serve(out listener);
            using (Form form = new Form())
            {
                WebView2 view = new WebView2();
                form.Controls.Add(view);
                int started = 0, completed = 0;
                bool success = false;
                string popup = null;
                view.NavigationStarting += (s, e) => started++;
                view.NavigationCompleted += (s, e) => { completed++; success = e.IsSuccess; };
                // The call is not awaited; the following Until polls for the core to appear
                // instead.
                view.EnsureCoreWebView2Async(null);
                Until(() => view.CoreWebView2 != null);
                Assert.Equal("about:blank", view.CoreWebView2.Source);
                // Setting Handled stops a new window from opening and leaves only the requested
                // address in popup.
                view.CoreWebView2.NewWindowRequested += (s, e) => { e.Handled = true; popup = e.Uri; };

                view.CoreWebView2.Navigate(root);
                Until(() => completed == 1);
                Assert.Equal(1, started);
                Assert.True(success);
                Assert.Equal(root, view.CoreWebView2.Source);

                Assert.Equal("\"go\"", Run(view, "document.getElementById('go').textContent"));
                Assert.Equal("42", Run(view, "40 + 2"));
                Assert.Equal("null", Run(view, "undefined"));
                Assert.Equal("null", Run(view, "no_such_name.x"));

                // The click navigates to /next, which gives the second completion.
                Run(view, "document.getElementById('go').click();");
                Until(() => completed == 2);
                Assert.Equal(root + "next", view.CoreWebView2.Source);

                view.CoreWebView2.Navigate(root);
                Until(() => completed == 3);
                Run(view, "document.getElementById('pop').click();");
                Until(() => popup != null);
                Assert.Equal(root + "label.pdf", popup);

                // The browser's disk cache sits beside the executable, and its files named f_* are
                // counted before and after the PDF load.
                string cache = Path.Combine(Application.ExecutablePath + ".WebView2", "EBWebView", "Default", "Cache", "Cache_Data");
                int before = Directory.Exists(cache) ? Directory.GetFiles(cache, "f_*").Length : 0;
                view.CoreWebView2.Navigate(popup);
                Until(() => completed == 4);
                Assert.True(success);
                Assert.Equal(root + "label.pdf", view.CoreWebView2.Source);
                string[] files = Directory.GetFiles(cache, "f_*");
                // Files are sorted by name, and the test reads the last one as the newly cached
                // PDF.
                Array.Sort(files);
                Assert.Equal(before + 1, files.Length);
                Assert.StartsWith("%PDF", File.ReadAllText(files[files.Length - 1]));

                // Nothing listens on port 1, so this navigation completes with IsSuccess false.
                view.CoreWebView2.Navigate("http://127.0.0.1:1/");
                Until(() => completed == 5);
                Assert.False(success);
            }
            // Stopping the listener ends the server loop once IsListening turns false.
            listener.Stop();
        }
    }
}
