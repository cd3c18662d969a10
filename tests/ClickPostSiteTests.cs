using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;
using Col = Evnovex.frm_Main.enumClickPostMyPageList;

namespace Evnovex.Tests
{
    // The jobs on the Click Post site, end to end: frm_Main's start-up and handlers, the WebView2
    // stand-in with Debian's chromium, the site stand-in (stubs/clickpost/site.py, started here on
    // the port that tests/run.sh maps the site's host names to) and the Acrobat stand-in.
    public class ClickPostSiteTests : IDisposable
    {
        /// <summary>
        /// Three folders up from the test assembly's folder, where the stubs folder is expected to
        /// be.
        /// </summary>
        static readonly string Root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ClickPostSiteTests).Assembly.Location), "..", "..", ".."));
        /// <summary>
        /// The file does not exist until the site records a shipment, and the first test relies on
        /// that to show that nothing was paid.
        /// </summary>
        readonly string data = Path.Combine(TestUtil.NewFolder(), "site.json");
        readonly string spool = TestUtil.NewFolder();
        Process site;

        public ClickPostSiteTests()
        {
            // xUnit builds a new instance for each test, so every test gets its own site process,
            // data file and spool folder.
            StartSite("");
            Environment.SetEnvironmentVariable("EVNOVEX_SPOOL", spool);
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"acrobat\DefaultIcon"))
            {
                key.SetValue("", Path.Combine(Root, "stubs", "acrobat", "acrobat.sh"));
            }
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
        }

        void StartSite(string options)
        {
            // The old process is killed and waited for so that port 18443 is free before the new
            // one starts.
            if (site != null && !site.HasExited) { site.Kill(); site.WaitForExit(); }
            site = Process.Start(new ProcessStartInfo("python3", Path.Combine(Root, "stubs", "clickpost", "site.py") + " --port 18443 --card 1234 --data " + data + " " + options)
            { UseShellExecute = false, RedirectStandardOutput = true });
            // This blocks until the site prints its first line, so no request is sent before it is
            // listening.
            site.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // The process may have exited already, as StartUpWithoutTheSiteEndsOnAUsableWindow
            // kills it at its start.
            if (!site.HasExited) site.Kill();
        }

        JArray Shipments() => (JArray)JObject.Parse(File.ReadAllText(data))["shipments"];

        // The program's start-up, signing in with the account entered in the login dialog.
        static MainFormHarness StartAndSignIn(string webSite, string id, out Timer dialogs)
        {
            // frm_RegistUserInfo is cancelled and any other dialog except the login is answered
            // Yes. The login's private fields are filled, then register and login are clicked in
            // that order.
            dialogs = MainFormHarness.AnswerDialogs(d =>
            {
                if (d is frm_RegistUserInfo) d.DialogResult = DialogResult.Cancel;
                else if (d is Login.frm_Login login)
                {
                    Func<string, Control> field = name => (Control)typeof(Login.frm_Login).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(login);
                    ((ComboBox)field("cmbBox_WebSite")).SelectedItem = webSite;
                    field("txtID").Text = id;
                    field("txtPassword").Text = "pw";
                    typeof(Login.frm_Login).GetMethod("btnRegist_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(login, new object[] { login, EventArgs.Empty });
                    typeof(Login.frm_Login).GetMethod("btnLogin_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(login, new object[] { login, EventArgs.Empty });
                }
                else d.DialogResult = DialogResult.Yes;
            }, null, null, true);
            // The harness is built only after the answerer is armed, so the start-up dialogs are
            // answered as they appear.
            return new MainFormHarness(true);
        }

        static string Source(MainFormHarness main, string view) => main.Control<WebView2>(view).CoreWebView2.Source;

        /// <summary>
        /// Each call fills row 0 after the add, so it relies on the added row being the grid's
        /// first.
        /// </summary>
        static void AddNewRow(MainFormHarness main, string name, string zip)
        {
            main.Click("btn_RowAdd_Click");
            main.Call("SetComboBoxCellArticleProduct", 0, "本", false);
            main.Grid.Rows[0].Cells[(int)Col.DestinationZipCode].Value = zip;
            main.Grid.Rows[0].Cells[(int)Col.DestinationAddress].Value = "東京都千代田区千代田1-1";
            main.Grid.Rows[0].Cells[(int)Col.DestinationName].Value = name;
            main.Grid.Rows[0].Cells[(int)Col.DestinationHonorific].Value = "様";
        }

        [Fact]
        public void YahooSignInRegistersPaysPrintsSavesAndFetchesTheHistory()
        {
            Timer dialogs;
            using (MainFormHarness main = StartAndSignIn("Yahoo!JAPAN", "hanako@yahoo.co.jp", out dialogs))
            using (dialogs)
            {
                Assert.Equal("https://clickpost.jp/mypage/index", Source(main, "webViewMain"));
                Assert.Equal("hanako", main.Get("strUserID"));
                Assert.Equal(1, main.Control<ComboBox>("cmbBox_GetClickPostTopShippingListPageCount").Items.Count);
                PublicValue valOpt = (PublicValue)main.Get("val_opt");
                Assert.True(File.Exists(Path.Combine(valOpt.strDataBaseFolder.Replace('\\', '/'), "DataBase_Evnovex_hanako.mdb")));

                // Job 5: register two checked rows, pay with the wallet's card, print one label each, save.
                AddNewRow(main, "山田太郎", "1000001");
                AddNewRow(main, "佐藤花子", "1500001");
                main.Control<TextBox>("text_Password").Text = "123";
                main.Control<RadioButton>("rdoBtn_OneLabelPrint").Checked = true;
                // A card the wallet does not hold: no other card is chosen, nothing is paid.
                main.Control<TextBox>("text_WalletCreditCardUnder4").Text = "9999";
                main.Click("btn_ClickPostNewShippingRegist_Click");
                // No data file means the site recorded no shipment, so the unknown card stopped
                // payment.
                Assert.False(File.Exists(data));
                main.Control<TextBox>("text_WalletCreditCardUnder4").Text = "1234";
                main.Click("btn_ClickPostNewShippingRegist_Click");

                JArray shipments = Shipments();
                // Rows were added as 山田 then 佐藤, each at row 0, so the grid and the site both list
                // 佐藤花子 first.
                Assert.Equal(new[] { "佐藤花子", "山田太郎" }, shipments.Select(s => (string)s["name"]));
                string[] tracking = shipments.Select(s => (string)s["tracking"]).ToArray();
                foreach (string number in tracking)
                {
                    int r = main.Grid.Rows.Cast<DataGridViewRow>().First(row => (string)row.Cells[(int)Col.ShippingTrackingNumber].Value == number).Index;
                    // Each registered row gets a 12-character internal number.
                    Assert.Equal(12, ((string)main.Cell(r, Col.ShippingInternalNumber)).Length);
                    // Each label is kept as <tracking>.pdf in the save folder and printed into the
                    // spool's default folder.
                    Assert.True(File.Exists(Path.Combine(valOpt.strPrintFileSaveFolderMain.Replace('\\', '/'), number + ".pdf")));
                    Assert.True(File.Exists(Path.Combine(spool, "default", number + ".pdf")));
                }
                Assert.True((bool)main.Get("nDataSavedFlg"));

                // Job 6: a row's label cell prints its saved label again.
                Directory.Delete(Path.Combine(spool, "default"), true);
                main.Grid.CurrentCell = main.Grid.Rows[0].Cells[(int)Col.ClickPost_LabelPrint];
                main.Call("dataGridView_ClickPostMyPageList_CellMouseUp", main.Grid, new DataGridViewCellMouseEventArgs((int)Col.ClickPost_LabelPrint, 0, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
                Assert.Single(Directory.GetFiles(Path.Combine(spool, "default")));

                // Job 4: the history comes back from My Page and the detail pages.
                WebView2 sub = main.Control<WebView2>("webViewSub");
                int loads = 0;
                // Counts completed page loads in the sub view, so the cancelled run below can be
                // compared with this full one.
                sub.NavigationCompleted += (s, e) => loads++;
                main.Grid.Rows.Clear();
                main.Click("btn_GetClickPostTopShippingList_Click");
                Assert.Equal(2, main.Grid.RowCount);
                // tracking[1] is 山田太郎's shipment, which My Page lists first, as the assertions on
                // row 0 show.
                Assert.Equal(tracking[1], main.Cell(0, Col.ShippingTrackingNumber));
                Assert.Equal("山田太郎", main.Cell(0, Col.DestinationName));
                Assert.Equal("1000001", main.Cell(0, Col.DestinationZipCode));
                Assert.Equal("東京都千代田区千代田1-1", main.Cell(0, Col.DestinationAddress));
                // The number of loads for an uncancelled fetch, used below as the upper bound for
                // a cancelled one.
                int fullLoads = loads;

                // Job 3: the top page button signs in again from the site's top page.
                main.Click("btn_Login_Click");
                Assert.Equal("https://clickpost.jp/mypage/index", Source(main, "webViewMain"));

                // 中止 while the first detail page is read ends the fetch with fewer page loads
                // than letting it run, not with five tries of each detail read.
                loads = 0;
                // Added next to the counting handler, which still runs, so stopping on the first
                // show_history page leaves loads below fullLoads.
                sub.NavigationCompleted += (s, e) =>
                {
                    if (sub.CoreWebView2.Source.Contains("show_history")) main.Control<ToolStripButton>("toolStripBtn_Stop").PerformClick();
                };
                main.Click("btn_GetClickPostTopShippingList_Click");
                Assert.InRange(loads, 1, fullLoads - 1);
                Assert.Equal("中止", main.Control<ToolStripStatusLabel>("toolStripStatusLabel1").Text);
            }
        }

        [Fact]
        public void AmazonSignInRegistersWithMultiLabelPrintingAndTheMaintenanceNoticeStopsWork()
        {
            Timer dialogs;
            using (MainFormHarness main = StartAndSignIn("Amazon", "amazon-user", out dialogs))
            using (dialogs)
            {
                Assert.Equal("https://clickpost.jp/mypage/index", Source(main, "webViewMain"));
                Assert.Equal("amazon-user", main.Get("strUserID"));

                AddNewRow(main, "鈴木一郎", "1050011");
                AddNewRow(main, "高橋次郎", "5400002");
                main.Control<RadioButton>("rdoBtn_MultiLabelPrint").Checked = true;
                main.Click("btn_ClickPostNewShippingRegist_Click");

                JArray shipments = Shipments();
                Assert.Equal(new[] { "amazon", "amazon" }, shipments.Select(s => (string)s["account"]));
                // The multi-label file is named from the shipment ids in descending order: ids 3
                // and 4 give "M4_3".
                string label = "M" + string.Join("_", shipments.Select(s => (int)s["id"]).OrderByDescending(id => id));
                PublicValue valOpt = (PublicValue)main.Get("val_opt");
                Assert.True(File.Exists(Path.Combine(valOpt.strPrintFileSaveFolderMain.Replace('\\', '/'), label + ".pdf")));
                Assert.True(File.Exists(Path.Combine(spool, "default", label + ".pdf")));
                foreach (JToken shipment in shipments)
                {
                    DataGridViewRow row = main.Grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[(int)Col.DestinationName].Value == (string)shipment["name"]);
                    Assert.Equal((string)shipment["tracking"], row.Cells[(int)Col.ShippingTrackingNumber].Value);
                    Assert.Equal(label, row.Cells[(int)Col.ShippingTrackingNumberMultiPrint].Value);
                }

                // Job 2: signing in again while the site shows its maintenance notice stops work.
                StartSite("--maintenance");
                main.Click("toolStripBtn_Login_Click");
                Assert.False(main.Control<ToolStrip>("toolStrip1").Enabled);
            }
        }

        [Fact]
        public void StartUpWithoutTheSiteEndsOnAUsableWindow()
        {
            // With the site down, sign-in cannot reach it; the window must still open and allow
            // rows to be added.
            site.Kill();
            site.WaitForExit();
            Timer dialogs;
            using (MainFormHarness main = StartAndSignIn("Yahoo!JAPAN", "jiro@yahoo.co.jp", out dialogs))
            using (dialogs)
            {
                Assert.True(main.Form.Visible);
                Assert.Equal("jiro", main.Get("strUserID"));
                Assert.True(main.Control<Button>("btn_RowAdd").Enabled);
                main.Click("btn_RowAdd_Click");
                Assert.Equal(1, main.Grid.RowCount);
            }
        }

        [Fact]
        public void AStartUpErrorIsShownToTheUser()
        {
            // A saved first-row choice outside the list stops start-up.
            const string option = @"SOFTWARE\TORBETIX\Evnovex\Option";
            // A first-row choice of 5 is saved where the program reads its options, which makes
            // start-up fail.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(option)) key.SetValue("CsvFileImport_FirstRow", "5");
            int shown = 0;
            try
            {
                // Each dialog is closed with OK, and those titled はつかん are counted.
                using (MainFormHarness.AnswerDialogs(d => { if (d.Text == "はつかん") shown++; d.DialogResult = DialogResult.OK; }, null, d => d.GetType().Name.Contains("MessageBox"), true))
                using (MainFormHarness main = new MainFormHarness(true))
                {
                    Assert.True(main.Form.Visible);
                }
            }
            finally
            {
                // The value is removed in finally so that later tests start with valid options.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(option)) key.DeleteValue("CsvFileImport_FirstRow");
            }
            // Exactly one error dialog reached the user, and the form was still shown after it.
            Assert.Equal(1, shown);
        }
    }
}
