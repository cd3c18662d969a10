/*
 * Tests the SolleDor helper classes one at a time. AuthData keeps login records in a data folder
 * and the chosen index in the registry; TrialLimit writes and checks a trial file; FileAccess
 * lists folders and files; WebAccess reads pages from a loopback HttpListener; StringCtrl converts
 * values and cuts text out of HTML. Each test uses its own folder, registry subkey or port, so the
 * tests share no state, and the registry tests delete their key at the end. AuthData and
 * TrialLimit are always built with the same two constructor numbers, and a second instance built
 * that way reads what the first one wrote.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using SolleDor;
using Xunit;

namespace Evnovex.Tests
{
    public class AuthDataTests
    {
        [Fact]
        public void RecordsAreAddedReadBackCountedAndDeleted()
        {
            // Records are written by index into a new folder. The reader below shares only that
            // folder with the writer and reads record 1 back by index.
            AuthData ad = new AuthData(2374, 8319);
            ad.SetDataFolder(TestUtil.NewFolder());
            string[,] rows = { { "u1", "pw1", AuthData.cstrNewWebSiteYahoo, "id1@yahoo.co.jp" }, { "u2", "pw2", AuthData.cstrNewWebSiteAmazon, "id2" } };
            for (int i = 0; i < 2; i++)
            {
                ad.strUserID = rows[i, 0]; ad.strPassword = rows[i, 1]; ad.strWebSite = rows[i, 2]; ad.strID = rows[i, 3];
                Assert.True(ad.AddAuthData(i));
            }
            Assert.Equal(2, ad.GetAuthDataCount());

            AuthData reader = new AuthData(2374, 8319);
            reader.SetDataFolder(ad.strAuthDataFolder);
            Assert.True(reader.GetAuthData(1));
            // The site constant reads back as its plain site text, as the expected array shows.
            Assert.Equal(new[] { "u2", "pw2", "Amazon", "id2" }, new[] { reader.strUserID, reader.strPassword, reader.strWebSite, reader.strID });

            // A character that does not fit in one byte is refused with a message and nothing is written.
            ad.strUserID = "山田";
            // AnswerDialogs closes the message box that the refusal shows; without it the modal
            // box would block the test.
            using (MainFormHarness.AnswerDialogs(d => d.DialogResult = System.Windows.Forms.DialogResult.OK))
            {
                Assert.False(ad.AddAuthData(2));
            }
            // The count is still two, so the refused record left nothing in the folder.
            Assert.Equal(2, ad.GetAuthDataCount());

            // One DelAuthData call removes every record, leaving a count of zero.
            Assert.True(ad.DelAuthData());
            Assert.Equal(0, ad.GetAuthDataCount());
        }

        [Fact]
        public void UsedLoginIndexIsKeptInTheRegistry()
        {
            AuthData ad = new AuthData(2374, 8319);
            // A random subkey under the current user keeps runs apart. A key that has never been
            // written gives an index of -1.
            ad.SetRegistryKey(@"SOFTWARE\EvnovexTest\" + Guid.NewGuid().ToString("N"));
            Assert.Equal(-1, ad.GetUseLoginIDIndex());
            ad.nUseIDIndex = 3;
            ad.SetUseLoginIDIndex();
            // A second instance pointed at the same key reads 3 back, so the index is kept in the
            // registry and not in the instance.
            Assert.Equal(3, new AuthData(2374, 8319) { strRegistryKey = ad.strRegistryKey }.GetUseLoginIDIndex());
            Registry.CurrentUser.DeleteSubKeyTree(ad.strRegistryKey);
        }
    }

    public class TrialLimitTests
    {
        /// <summary>
        /// Every checker in these tests is built here, so each instance uses the same product text
        /// and the same file.
        /// </summary>
        static TrialLimit NewTrial(string file)
        {
            TrialLimit tl = new TrialLimit(2374, 8319);
            tl.strProduct = "EVNOVEX";
            tl.strInfoFile = file;
            return tl;
        }

        [Fact]
        public void NewTrialFileGivesTheTrialWithItsCountAndCountsDown()
        {
            string file = Path.Combine(TestUtil.NewFolder(), "trial.dat");
            TrialLimit tl = NewTrial(file);
            // On a file that does not exist yet, LimitCheck returns 1, creates the file and starts
            // the trial with a count of 50.
            Assert.Equal(1, tl.LimitCheck());
            Assert.True(tl.GetTrialMode());
            Assert.Equal(50, tl.GetLastCount());

            // The count-down is kept only in memory until UserInfoFileCreate writes it. A new
            // checker on the same file then reads 50 - 4 = 46, with 20 days left.
            tl.SetLastCountOneDown(4);
            Assert.True(tl.UserInfoFileCreate());

            TrialLimit again = NewTrial(file);
            Assert.Equal(1, again.LimitCheck());
            Assert.Equal(46, again.GetLastCount());
            Assert.Equal(20, again.GetRestDay());
        }

        [Fact]
        public void ChangedFileIsRefusedAndUsedUpCountStops()
        {
            string file = Path.Combine(TestUtil.NewFolder(), "trial.dat");
            Assert.Equal(1, NewTrial(file).LimitCheck());
            byte[] data = File.ReadAllBytes(file);
            // Flipping one byte of the written file makes the next LimitCheck return -6. The
            // attributes are reset to Normal first, so no attribute the checker may have set
            // blocks the overwrite.
            data[300] ^= 0x5A;
            File.SetAttributes(file, FileAttributes.Normal);
            File.WriteAllBytes(file, data);
            Assert.Equal(-6, NewTrial(file).LimitCheck());

            // A second new file is used up: counting 50 down from 50 leaves 0, and the next check
            // returns -4.
            string used = Path.Combine(TestUtil.NewFolder(), "trial.dat");
            TrialLimit tl = NewTrial(used);
            tl.LimitCheck();
            tl.SetLastCountOneDown(50);
            tl.UserInfoFileCreate();
            Assert.Equal(-4, NewTrial(used).LimitCheck());
        }
    }

    public class FileAccessTests
    {
        [Fact]
        public void ListsFoldersAndFilesByPatternAndNullForAMissingFolder()
        {
            string root = TestUtil.NewFolder();
            Directory.CreateDirectory(Path.Combine(root, "sub"));
            File.WriteAllText(Path.Combine(root, "f_0001"), "");
            File.WriteAllText(Path.Combine(root, "other.txt"), "");
            SolleDor.FileAccess fa = new SolleDor.FileAccess();

            // Results are full paths. The f_* pattern leaves other.txt out, and a missing folder
            // gives null rather than an empty array.
            Assert.Equal(new[] { Path.Combine(root, "sub") }, fa.GetDirectoriesList(root));
            Assert.Equal(new[] { Path.Combine(root, "f_0001") }, fa.GetFileList(root, "f_*"));
            Assert.Null(fa.GetDirectoriesList(Path.Combine(root, "missing")));
            Assert.Null(fa.GetFileList(Path.Combine(root, "missing"), "*"));
        }
    }

    public class WebAccessTests
    {
        // Serves one page on loopback, in the charset given, for each request until the listener stops.
        static HttpListener Serve(out string url, string charset = "utf-8", string text = "<HTML>\nLine Two\n</HTML>")
        {
            // The port is picked at random between 18000 and 18999 so repeated runs rarely clash;
            // Start throws if the prefix is already taken.
            int port = 18000 + new Random().Next(1000);
            url = "http://127.0.0.1:" + port + "/page/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            // The serving loop runs on a background thread so it cannot keep the test process
            // alive. GetContext blocks until a request arrives and throws once the listener stops;
            // the catch lets the loop test IsListening again and end.
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        HttpListenerContext ctx = listener.GetContext();
                        // The body is encoded in the charset named in the Content-Type header, so
                        // a correct read shows the reader decoded by that header.
                        byte[] body = Encoding.GetEncoding(charset).GetBytes(text);
                        ctx.Response.ContentType = "text/html; charset=" + charset;
                        // A fixed Last-Modified header gives GetAllHTMLWithHeader a known value to
                        // report.
                        ctx.Response.Headers.Add("Last-Modified", "Mon, 15 Jan 2024 10:30:00 GMT");
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                    catch (Exception) { }
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        [Fact]
        public void ReadsAPageWholeLineByLineAndWithItsHeaders()
        {
            string url;
            using (HttpListener listener = Serve(out url))
            {
                WebAccess wa = new WebAccess();
                // An empty URL is refused with -1.
                Assert.Equal(-1, wa.WebOpen("", "utf-8"));

                Assert.Equal(1, wa.WebOpen(url, "utf-8"));
                string html = "";
                // Read whole with the flag set to true, the page comes back lower-cased.
                Assert.Equal(1, wa.WebRead(ref html, true));
                Assert.Equal("<html>\nline two\n</html>", html);
                wa.WebClose();

                Assert.Equal(1, wa.WebOpen(url, "utf-8"));
                // Line by line with lower-casing off, the second read gives the second line as it
                // was sent. One read past the last line returns -2.
                Assert.Equal(1, wa.WebReadLine(ref html, false));
                Assert.Equal(1, wa.WebReadLine(ref html, false));
                Assert.Equal("Line Two", html);
                wa.WebReadLine(ref html, false);
                Assert.Equal(-2, wa.WebReadLine(ref html, false));
                wa.WebClose();

                string[] keys = null, values = null;
                bool euc = true;
                string lastModified = "";
                // Header names and values come back as parallel arrays, together with the page,
                // whether it was EUC-JP and the Last-Modified value lower-cased. The matching
                // indexes show that each name lines up with its value.
                Assert.Equal(1, wa.GetAllHTMLWithHeader(url, ref keys, ref values, ref html, ref euc, ref lastModified));
                Assert.Contains("<html>", html);
                Assert.False(euc);
                Assert.Equal("mon, 15 jan 2024 10:30:00 gmt", lastModified);
                Assert.Equal(Array.IndexOf(keys, "Last-Modified"), Array.IndexOf(values, "Mon, 15 Jan 2024 10:30:00 GMT"));
                // Text that is not a URL returns -1.
                Assert.Equal(-1, wa.GetAllHTMLWithHeader("not a url", ref keys, ref values, ref html, ref euc, ref lastModified));
                wa.Dispose();
                listener.Stop();
            }
            using (HttpListener listener = Serve(out url, "EUC-JP", "<p>宛先</p>"))
            {
                string[] keys = null, values = null;
                string html = "", lastModified = "";
                bool euc = false;
                // Served in EUC-JP, the page sets the flag and decodes back to the same Japanese
                // text.
                Assert.Equal(1, new WebAccess().GetAllHTMLWithHeader(url, ref keys, ref values, ref html, ref euc, ref lastModified));
                Assert.True(euc);
                Assert.Equal("<p>宛先</p>", html);
                listener.Stop();
            }
        }
    }

    public class StringCtrlTests
    {
        readonly StringCtrl sc = new StringCtrl();

        [Fact]
        public void ConvertsValuesAsTheCallersReadThem()
        {
            // ConvertToInt32 returns 0 for null and empty text instead of throwing. It takes an
            // enum's number (Tuesday gives 2) and a decimal. The Plus variants read numbers out of
            // padded or suffixed text: twelve digits with leading zeros give 123, and a fare with
            // its yen sign gives 185.
            Assert.Equal(0, sc.ConvertToInt32(null));
            Assert.Equal(0, sc.ConvertToInt32(""));
            Assert.Equal(3, sc.ConvertToInt32("3"));
            Assert.Equal(2, sc.ConvertToInt32(DayOfWeek.Tuesday));
            Assert.Equal(185, sc.ConvertToInt32(185.0m));
            Assert.Equal(123, sc.ConvertToInt32Plus("000000000123"));
            Assert.Equal(185m, sc.ConvertToDecimalPlus("185円"));
            Assert.Equal(1234m, sc.ConvertToDecimal("1,234"));
            // DBNull becomes an empty string and a null date becomes DateTime.MinValue.
            Assert.Equal("", sc.ConvertToString(DBNull.Value));
            Assert.Equal(new DateTime(2024, 1, 15, 10, 30, 0), sc.ConvertToDateTime("2024/01/15 10:30"));
            Assert.Equal(DateTime.MinValue, sc.ConvertToDateTime((DateTime?)null));
            // Full-width digits become ASCII digits and ASCII digits pass through unchanged.
            // DeleteTag strips the markup and keeps only the inner text.
            Assert.Equal("1234", sc.ConvertNumericZenkakuToHankaku("１２34"));
            Assert.Equal("NAME", sc.DeleteTag("<a href=\"/packages/1/show_history\">NAME</a>"));
        }

        [Fact]
        public void StringIndexOfWalksCellsInOrder()
        {
            // Three cells in the site's row markup. One pos/posEnd pair is carried through every
            // StringIndexOf2 call on the row, so each search starts after the previous match.
            string row = "<td class=\"col_registered_date\">2024/01/15 10:30</td>"
                + "<td class=\"col_package_number\"><a target=\"_blank\" href=\"http://track/1\">123456789012</a></td>"
                + "<td class=\"col_receiver\"><a href=\"/packages/7/show_history\">NAME</a></td>";
            int pos = 0, posEnd = 0;
            // StringIndexOf2 finds the start marker, moves past the next quote-and-bracket pair
            // and returns the text before the end marker. For the number cell, that text is the
            // whole anchor element.
            Assert.Equal("2024/01/15 10:30", sc.StringIndexOf2(row, "<td class=\"col_registered_date\"", "\">", "</td>", ref pos, ref posEnd));
            string number = sc.StringIndexOf2(row, "<td class=\"col_package_number\"", "\">", "</td>", ref pos, ref posEnd);
            int n1 = 0, n2 = 0;
            // Inside the anchor, the first quote-and-bracket pair follows the href value, so the
            // cut returns only the link text.
            Assert.Equal("123456789012", sc.StringIndexOf2(number, "<a target", "\">", "</a>", ref n1, ref n2));
            n1 = 0; n2 = 0;
            // With the default flags, the href value is cut between href=" and the following
            // quote-and-bracket pair.
            Assert.Equal("http://track/1", sc.StringIndexOf(number, "href=\"", "\">", ref n1, ref n2));
            string receiver = sc.StringIndexOf2(row, "<td class=\"col_receiver\"", "\">", "</td>", ref pos, ref posEnd);
            n1 = 0; n2 = 0;
            Assert.Equal("/packages/7/show_history", sc.StringIndexOf(receiver, "href=\"", "\"", ref n1, ref n2, true, true));
            // Searching again for the first cell from the advanced position finds nothing and
            // returns an empty string, which shows the position is not reset.
            Assert.Equal("", sc.StringIndexOf2(row, "<td class=\"col_registered_date\"", "\">", "</td>", ref pos, ref posEnd));

            string labels = "<label for=\"c1\">VISA（下4桁 1111）</label><label for=\"c2\">JCB（下4桁 2222）</label>";
            int r1 = 0, r2 = 0;
            // With both flags false the result keeps both markers. Setting r1 one past r2 starts
            // the next search after the first label, so the second call returns the second label.
            Assert.Equal("<label for=\"c1\">VISA（下4桁 1111）</label>", sc.StringIndexOf(labels, "<label", "</label>", ref r1, ref r2, false, false));
            r1 = r2 + 1;
            string second = sc.StringIndexOf(labels, "<label", "</label>", ref r1, ref r2, false, false);
            int r3 = 0, r4 = 0;
            // With the first flag true and the second false, only the text between the markers is
            // returned: the label's target id.
            Assert.Equal("c2", sc.StringIndexOf(second, "for=\"", "\"", ref r3, ref r4, true, false));
            r3 = r4 + 1;
            // r3 moves past the for attribute, so the four digits are found in the rest of the
            // same label.
            Assert.Equal("2222", sc.StringIndexOf(second, "下4桁 ", "）", ref r3, ref r4, true, false));
        }
    }
}
