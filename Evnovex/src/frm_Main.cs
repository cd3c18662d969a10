/*
 * Main window of a desktop tool that drives Click Post pages in two embedded WebView2 controls and
 * keeps shipping rows in a grid. frmMain_Load runs startup in a fixed order: WebView setup, splash
 * screen, folder creation, licensing calls, the postal CSV load (skipped in test mode), registry
 * load, grid and combo setup, and finally a modal login dialog. Popups from the main view are sent
 * to the sub view, and the navigation handlers set download flags in val_opt to show whether the
 * last navigation succeeded. ControlEnable switches every control between busy and idle, keyed on
 * whether strUserID is set, and closing may save unsaved grid data before the registry is written.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using SplashScreen;
using SolleDor;
using Microsoft.Web.WebView2.Core;

namespace Evnovex
{
    public partial class frm_Main : System.Windows.Forms.Form
    {
        bool nUserInfoReg = false;
        bool nProductFlg = false;
        int nRestCount = 0;  // 試用残回数
        bool nStop = false;
        /// <summary>
        /// When true, closing the form may ask whether to save the grid data; when false, the save
        /// prompt is skipped.
        /// </summary>
        bool DataBaseFileExistFlg = false;
        /// <summary>
        /// Read on close: false together with DataBaseFileExistFlg triggers the Yes/No/Cancel save
        /// prompt.
        /// </summary>
        bool nDataSavedFlg = false;

        /// <summary>
        /// Set by GetRegistryKey to strRegistryKey32 whether or not that key exists, then handed to
        /// the login form in frmMain_Load.
        /// </summary>
        private string strRegistryKey = "";
        /// <summary>
        /// Path under HKEY_CURRENT_USER that GetRegistryKey opens to test for existing settings.
        /// </summary>
        string strRegistryKey32 = @"SOFTWARE\TORBETIX\Evnovex";

        /// <summary>
        /// Suffixes SetFormTitle appends in parentheses: strProduct when eSerialFlg is Product,
        /// otherwise strTrial.
        /// </summary>
        private string strTrial = "試用版";
        private string strProduct = "製品版";

        /// <summary>
        /// Starts as Trial; if it is still Trial after the licensing steps in frmMain_Load,
        /// ShowUserInfoReg(false) is shown, and SetFormTitle picks the title suffix from it.
        /// </summary>
        PublicValue.enumSerialFlg eSerialFlg = PublicValue.enumSerialFlg.Trial;
        string strStopMessage = String.Empty;
        List<string> listDestinationZipCode = new List<string>();
        List<string> listDestinationAddress = new List<string>();
        List<string> listDestinationName = new List<string>();
        string strAddressLabelShippingTrackingNumber = "";
        string strUserID = String.Empty;
        string strDataBase = "";
        string strDataBaseFileName = "";
        string strBasicDataBaseName = "DataBase_Evnovex_Base.mdb";
        string strDestinationZipCodeSrc = "";
        /// <summary>
        /// -1 means no cell is selected; EnablePasteData returns false while either the row or the
        /// column index is negative.
        /// </summary>
        int nSelColumnIndex = -1;
        int nSelRowIndex = -1;
        int nDropRowIndex = -1;
        int nDropColumnIndex = -1;
        Cursor MyNoDropCursor = Cursors.Hand;
        Cursor MyNormalCursor = Cursors.Default;
        string strMaintenanceMessage = "メンテナンス中";
        /// <summary>
        /// When true, FormClosing skips both the save prompt and the capture of the import and
        /// honorific settings, but SaveRegistry still runs.
        /// </summary>
        bool CheckClickPostMaintenancingFlg = false;
        int newShippingCount = 0;
        int labelPrintCount = 0;
        int newShippingStartRow = 0;
        int newShippingEndRow = 0;
        /// <summary>
        /// Written by NewWindowRequested and read by webViewSub_NavigationCompleted when the sub
        /// view reaches a label page.
        /// </summary>
        string PrintLabelURL = string.Empty;

        /// <summary>
        /// frmMain_Load replaces this instance at startup, after the WebView setup; the navigation
        /// handlers always read whichever instance the field holds at that moment.
        /// </summary>
        PublicValue val_opt = new PublicValue();

        DataBasseAccess DBAccess = new DataBasseAccess();
        Login.frm_Login frmLogin = new Login.frm_Login();
        frm_Option frmOption = new frm_Option();
        ProcessObj PrcObj = new ProcessObj();
        cls_ZipCode Zip = new cls_ZipCode();
        TrialLimit tl = new TrialLimit(2374, 8319);
        cls_Function Function = new cls_Function();
        List<stDataList01> DataList = new List<stDataList01>();
        List<string> ArticleProductList = new List<string>();
        string strArticleProduct = string.Empty;

        public frm_Main()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Win32 call that unloads COM DLLs that are no longer in use; it runs once the form has
        /// closed.
        /// </summary>
        [DllImport("ole32.dll")]
        public static extern void CoFreeUnusedLibraries();

        /// <summary>
        /// Declared async void, so frmMain_Load gets control back at the first await;
        /// SetWebViewEvent then polls until both cores exist. The main view's core is awaited
        /// before the sub view's initialization starts, and passing null uses the default WebView2
        /// environment.
        /// </summary>
        async void InitializeWebView()
        {
            // コントロールの初期化待ち
            do
            {
                // Pumping messages keeps the window responsive while the loop polls for the
                // control reference.
                Application.DoEvents();
            } while (webViewMain == null);
            // 初期化
            await webViewMain.EnsureCoreWebView2Async(null);

            // コントロールの初期化待ち
            do
            {
                Application.DoEvents();
            } while (webViewSub == null);
            // 初期化
            await webViewSub.EnsureCoreWebView2Async(null);
        }

        /// <summary>
        /// WebViewのイベントを設定します
        /// </summary>
        void SetWebViewEvent()
        {
            // The CoreWebView2 properties stay null until EnsureCoreWebView2Async finishes, so
            // this loop is what makes the event wiring wait for the unfinished InitializeWebView.
            do
            {
                Application.DoEvents();
            } while (webViewMain.CoreWebView2 == null || webViewSub.CoreWebView2 == null);

            // Only the main view's popups are intercepted; popups opened inside the sub view are
            // not handled here.
            webViewMain.CoreWebView2.NewWindowRequested += NewWindowRequested;

            // With default script dialogs off, WebView2 no longer shows its own alert, confirm or
            // prompt boxes for these pages.
            webViewMain.CoreWebView2.Settings.IsGeneralAutofillEnabled = false;
            webViewSub.CoreWebView2.Settings.IsGeneralAutofillEnabled = false;
            webViewMain.CoreWebView2.Settings.AreDefaultScriptDialogsEnabled = false;
            webViewSub.CoreWebView2.Settings.AreDefaultScriptDialogsEnabled = false;
        }

        /// <summary>
        /// Setting Handled without supplying a new window suppresses the popup, and the popup's URI
        /// is loaded in webViewSub instead.
        /// </summary>
        void NewWindowRequested(object sender, CoreWebView2NewWindowRequestedEventArgs e)
        {
            e.Handled = true;
            // Cleared first so that a popup that is not a label cannot print the URL left by an
            // earlier label popup.
            PrintLabelURL = string.Empty;
            // The URL is stored before navigating, so the sub view's navigation completion that
            // fires during the wait below prints this popup's label.
            if (e.Uri.Length > 0 && e.Uri.IndexOf(@"https://clickpost.jp/labels/label/") >= 0)
            {
                PrintLabelURL = e.Uri;
            }
            // Cleared before navigating, so after ProcessWait the flag is true only if this
            // navigation's NavigationCompleted reported success.
            val_opt.webViewSubDownLoadFlg = false;
            webViewSub.CoreWebView2.Navigate(e.Uri);
            ProcessWait();

            // HTMLソースファイル出力
            if (val_opt.webViewSubDownLoadFlg)
            {
                // The log entry is written only when the navigation succeeded and the
                // HTMLSourceOutput option is on; it records a timestamp line and the Handled
                // value, not the page source.
                if (val_opt.Option.HTMLSourceOutput)
                {
                    // Opened in append mode (true); the \sumire\evnovex folder under
                    // strOutputLogFolder must already exist, or the StreamWriter constructor
                    // throws DirectoryNotFoundException.
                    var HTMLSrcfilewriter = new StreamWriter((val_opt.strOutputLogFolder + @"\sumire\evnovex\" + @"webViewAddNewWindow3Main_NewWindow3.txt"), true);
                    // "HH" is the 24-hour clock, so 01:00 and 13:00 log as "01" and "13".
                    HTMLSrcfilewriter.WriteLine("-----" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "------------------------");
                    HTMLSrcfilewriter.WriteLine("e.Handled:" + Convert.ToString(e.Handled));
                    HTMLSrcfilewriter.Close();
                }
            }
        }

        private void webViewMain_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // NewWindowイベントはキャンセルすること
            e.Cancel = true;
        }

        private void webViewMain_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            // Cleared at each start so that code polling the flag sees false until this navigation
            // completes successfully.
            val_opt.webViewMainDownLoadFlg = false;
        }

        private void webViewMain_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            if (e.IsSuccess)
            {
                // A failed or cancelled navigation leaves the flag false.
                val_opt.webViewMainDownLoadFlg = true;
            }
        }

        private void webViewSub_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            val_opt.webViewSubDownLoadFlg = false;
        }

        private void webViewSub_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            if (e.IsSuccess)
            {
                val_opt.webViewSubDownLoadFlg = true;
                // A successful sub-view navigation that lands on a label page prints using the URL
                // that NewWindowRequested stored.
                if (CheckNextLocationOnWebViewSub(@"https://clickpost.jp/labels/label/"))
                {
                    PrintLabelWebViewSub(PrintLabelURL);
                }
            }
        }

        /// <summary>
        /// Any exception in startup shows its message and skips the remaining steps, including the
        /// login dialog; the finally block still re-enables the controls.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Must run before SetWebViewEvent, which waits on the CoreWebView2 instances this
                // call creates.
                InitializeWebView();
                SetWebViewEvent();

                // The time-span selector and test button are shown only in test mode.
                if (val_opt.nTestMode)
                {
                    btn_Test01.Visible = true;
                    cmbBox_GetClickPostTopShippingListTimeSpan.Visible = true;
                    label_TimeSpan.Visible = true;
                }
                else
                {
                    btn_Test01.Visible = false;
                    cmbBox_GetClickPostTopShippingListTimeSpan.Visible = false;
                    label_TimeSpan.Visible = false;
                }

                // With no user ID yet, ControlEnable takes its other branch, which still leaves
                // the login and settings buttons enabled.
                ControlEnable(false);

                frm_SplachScreen frmSplash = new frm_SplachScreen();
                frmSplash.ApplicationName = Properties.Resources.ApplicationName;
                frmSplash.Version = "Ver" + Properties.Resources.ApplicationVersion;
                frmSplash.CopyRight = Properties.Resources.CopyRight;

                string ImageFileName = Application.StartupPath + @"\SplashScreenImage_Evnovex.jpg";
                if (File.Exists(ImageFileName))
                {
                    frmSplash.SplashScreenImage = ImageFileName;
                }

                frmSplash.Show();
                frmSplash.Refresh();
                frmSplash.ProgressMessage = "アプリケーション起動開始……(1/4)";
                Application.DoEvents();
                // The half-second pause keeps each splash progress step visible.
                System.Threading.Thread.Sleep(500);

                // クラスの初期化
                sc = new StringCtrl();
                // Fresh option and path values are used from here on; any folder or option set
                // later refers to this instance.
                val_opt = new PublicValue();

                if (Directory.Exists(val_opt.strDataBaseFolder) == false)
                {
                    // CreateDirectory also creates any missing parent folders.
                    Directory.CreateDirectory(val_opt.strDataBaseFolder);
                }
                val_opt.Option.DataBaseFolder = val_opt.strDataBaseFolder;

                if (Directory.Exists(val_opt.strPrintFileSaveFolderBase) == false)
                {
                    Directory.CreateDirectory(val_opt.strPrintFileSaveFolderBase);
                }
                val_opt.Option.PrintFileSaveFolder = val_opt.strPrintFileSaveFolderBase;

                cls_ApplicationUpdate ApplicationUpdateObj = new cls_ApplicationUpdate();
                ApplicationUpdateObj.ApplicationUpdate();


                frmSplash.ProgressMessage = "認証中……(2/4)";
                Application.DoEvents();
                System.Threading.Thread.Sleep(500);

                nProductFlg = true;

                // 試用管理の準備
                tl.SetInfoFile(Properties.Resources.SystemFile);
                tl.strProduct = Properties.Resources.SystemFileProduct;
                tl.strLicenceKey = "";
                tl.strLicenceKey = tl.strLicenceKey + "LICENCE_KEY_PLACEHOLDER";

                // The order matters: the licensing check runs before nRestCount is read and before
                // the activation step.
                CheckLicense();

                nRestCount = tl.GetLastCount();
                SetRemainingZeroRestCount();

                LisenceActivation();

                // In test mode the postal-code CSV in the local application data folder is not
                // loaded.
                if (val_opt.nTestMode == false)
                {
                    frmSplash.ProgressMessage = "郵便データ読込み中……(3/4)";
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(0);
                    string strLocalAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    string strZipDataFile = strLocalAppData + @"\sumire\evnovex\ZipData\KEN_ALL.CSV";
                    Zip.GetZipData(strZipDataFile);
                }

                // The return value is not used; the call is made to set strRegistryKey, which the
                // login form receives further down.
                GetRegistryKey();

                frmSplash.ProgressMessage = "画面初期化中……(4/4)";
                Application.DoEvents();
                System.Threading.Thread.Sleep(0);

                chkBox_Extraction_ShipPreparation.BackColor = val_opt.clrShippingStatus_ShipPreparation_BackColor;
                chkBox_Extraction_ShipPreparation.ForeColor = val_opt.clrShippingStatus_ShipPreparation_ForeColor;

                chkBox_Extraction_Shipping.BackColor = val_opt.clrShippingStatus_Shipped_BackColor;
                chkBox_Extraction_Shipping.ForeColor = val_opt.clrShippingStatus_Shipped_ForeColor;

                chkBox_Extraction_Delivered.BackColor = val_opt.clrShippingStatus_Delivered_BackColor;
                chkBox_Extraction_Delivered.ForeColor = val_opt.clrShippingStatus_Delivered_ForeColor;

                val_opt.stClickPost_LabelPrintData.SetInitialData();
                val_opt.stDestinationHonorificData.SetInitialData();
                val_opt.stShippingStatusData.SetInitialData();

                // 画面タブ表示
                tabControl_Main.SelectedIndex = 1;

                Initialize_dataGridView_ClickPostMyPageList();

                chkBox_BrowserDisplay.Checked = true;
                // The browser pane shows when the box is checked, because Panel2Collapsed is the
                // inverse of Checked.
                splitContainerMain.Panel2Collapsed = !chkBox_BrowserDisplay.Checked;


                cmbBox_GetClickPostTopShippingListPageCount.Items.Clear();
                cmbBox_GetClickPostTopShippingListPageCount.Enabled = false;

                toolStripCmbBox_FirstRowField.Items.Clear();
                toolStripCmbBox_FirstRowField.Items.Add("先頭行からデータあり");
                toolStripCmbBox_FirstRowField.Items.Add("先頭行は項目名");
                toolStripCmbBox_FirstRowField.SelectedIndex = 0;

                toolStripCmbBox_DestinationHonorific.Items.Clear();
                toolStripCmbBox_DestinationHonorific.Items.Add(val_opt.stDestinationHonorificData.strDestinationHonorific_Mr);
                toolStripCmbBox_DestinationHonorific.Items.Add(val_opt.stDestinationHonorificData.strDestinationHonorific_Dear);
                toolStripCmbBox_DestinationHonorific.SelectedIndex = 0;

                cmbBox_GetClickPostTopShippingListTimeSpan.Items.Clear();
                // Fills the time-span choices 0 to 4; index 3 selects the value 3.
                for (int i = 0; i < 5; i++)
                {
                    cmbBox_GetClickPostTopShippingListTimeSpan.Items.Add(i);
                }
                cmbBox_GetClickPostTopShippingListTimeSpan.SelectedIndex = 3;

                // Must come before the lines that read val_opt.Option, so that the saved import,
                // honorific and label-print settings apply.
                LoadRegistry();

                SetOptionDefaultPrinterName();

                // An empty result means the acrobat DefaultIcon key was missing or unreadable.
                val_opt.strPDFFileOpenApplication = GetPDFFileOpenApplication();
                if (val_opt.strPDFFileOpenApplication.Length < 1)
                {
                    MessageBox.Show(this, "AdobeのAcrobatがインストールされていません。\nインストールして下さい。ラベル印刷が出来ません。", Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    btn_ClickPostNewShippingRegist.Enabled = false;
                }
                else
                {
                    btn_ClickPostNewShippingRegist.Enabled = true;
                }

                // A saved index outside 0 to 1 makes SelectedIndex throw. The catch below then
                // shows the error and skips the rest of startup.
                toolStripCmbBox_FirstRowField.SelectedIndex = sc.ConvertToInt32(val_opt.Option.CsvFileImport_FirstRowField);
                toolStripCmbBox_DestinationHonorific.SelectedIndex = sc.ConvertToInt32(val_opt.Option.DestinationHonorific);

                // Any saved label-print value other than OneLabelPrint selects multi-label
                // printing.
                if (val_opt.Option.ClickPostLabelPrint == sc.ConvertToInt32(PublicValue.enumLabelPrintMode.OneLabelPrint))
                {
                    rdoBtn_OneLabelPrint.Checked = true;
                }
                else
                {
                    rdoBtn_MultiLabelPrint.Checked = true;
                }

                btn_ClickPostNewShippingRegist.Text = "クリックポスト申込み+ラベル印字・保存";

                // Controls stay disabled while the splash closes and the login dialog runs; the
                // finally block enables them.
                ControlEnable(false);

                frmSplash.Close();
                frmSplash.Dispose();

                Activate();

                // Runs after the licensing steps, so eSerialFlg reflects what they set.
                if (eSerialFlg == PublicValue.enumSerialFlg.Trial)
                {
                    ShowUserInfoReg(false);
                }

                SetFormTitle();

                this.Show();

                Location = new Point(20, 20);
                // On a 1920×1080 primary screen the window is placed at (20,20) with size
                // 1860×1000.
                Size = new Size(Screen.PrimaryScreen.Bounds.Width - 60, Screen.PrimaryScreen.Bounds.Height - 80);

                // ProgressBarを非表示にする
                toolStripStatusLabelSet("");
                ToolStripProgressBarInitial(0);
                ToolStripProgressBarCount(0);

                webBrowserPortalSite.Navigate("http://portal.example/product/evnovex/EvnoVex_Welcome.html");

                // ログイン情報設定
                frmLogin = new Login.frm_Login();
                frmLogin.SetAuthDataRegistryKey(strRegistryKey);
                string strLocalAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string strAuthDataFolder = strLocalAppDataFolder + @"\sumire\evnovex";
                frmLogin.SetAuthDataDataFolder(strAuthDataFolder);
                frmLogin.SetApplicationName(Properties.Resources.ApplicationName);
                frmLogin.SetLoginManual(@"はつかんからクリックポストで申込を行うYahoo!JAPAN IDのログインを行います。" + "\n" + "ログインは必ず行って下さい。");
                frmLogin.SetLoginEditManual(@"はつかんからクリックポストで申込を行うYahoo!JAPAN IDのログイン情報を登録します。");
                frmLogin.SetTestMode(val_opt.nTestMode);
                frmLogin.ShowInTaskbar = true;
                frmLogin.ShowDialog();
                ChangeLoginID();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs after success or failure; if no user ID was obtained, ControlEnable(true)
                // still leaves the grid and main group disabled.
                ControlEnable(true);
            }
        }

        /// <summary>
        /// Cancel in either prompt keeps the form open and returns before SaveRegistry, though the
        /// finally block still re-enables the controls. No closes without saving the grid. Yes
        /// saves it, after asking again when rows have not been submitted yet.
        /// </summary>
        private void frm_Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            string strMsg = "";

            try
            {
                if (CheckClickPostMaintenancingFlg == false)
                {
                    ControlEnable(false);

                    if (DataBaseFileExistFlg)
                    {
                        if (nDataSavedFlg == false)
                        {
                            strMsg = "保存されていません。\n保存して終了する場合は[はい]\n保存せずに終了する場合は[いいえ]を押して下さい。";
                            DialogResult dlgRes = MessageBox.Show(this, strMsg, Properties.Resources.ApplicationName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            if (dlgRes == DialogResult.Cancel)
                            {
                                e.Cancel = true;
                                return;
                            }
                            else if (dlgRes == DialogResult.Yes)
                            {
                                // A positive count means rows with no shipping internal number;
                                // saving drops them, so the user must confirm with OK.
                                if (GetNullShippingInternalNumberClickPostMyPageList() > 0)
                                {
                                    strMsg = "クリックポスト申込を行っていない入力情報があります。" + "\r\n";
                                    strMsg += "クリックポスト申込を行わずに、保存を行うと入力情報は消えますが、よろしいですか？";
                                    dlgRes = MessageBox.Show(this, strMsg, Properties.Resources.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                                    if (dlgRes == DialogResult.Cancel)
                                    {
                                        e.Cancel = true;
                                        return;
                                    }
                                }

                                SaveDataClickPostMyPageList();
                            }
                        }
                    }

                    // 取込設定と敬称を保存する
                    val_opt.Option.CsvFileImport_FirstRowField = sc.ConvertToString(toolStripCmbBox_FirstRowField.SelectedIndex);
                    val_opt.Option.DestinationHonorific = sc.ConvertToString(toolStripCmbBox_DestinationHonorific.SelectedIndex);
                }
                // 現在設定されているレジストリを保存する
                SaveRegistry();
            }
            finally
            {
                ControlEnable(true);
            }
        }

        private void frm_Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            CoFreeUnusedLibraries();
        }

        /// <summary>
        /// Builds "&lt;name&gt; Ver&lt;version&gt; (試用版)" or "(製品版)" and appends the site and ID
        /// only when strUserID is set and the login form reports one of the two known site names;
        /// any other site value adds nothing.
        /// </summary>
        void SetFormTitle()
        {
            string formTitle = Properties.Resources.ApplicationName + " Ver" + Properties.Resources.ApplicationVersion;

            if (eSerialFlg == PublicValue.enumSerialFlg.Product)
            {
                formTitle = formTitle + " (" + strProduct + ")";
            }
            else
            {
                formTitle = formTitle + " (" + strTrial + ")";
            }

            if (strUserID.Length > 0)
            {
                if (frmLogin.strWebSite == "Yahoo!JAPAN")
                {
                    formTitle = formTitle + " | Yahoo!JAPAN ID:" + strUserID;
                }

                if (frmLogin.strWebSite == "Amazon")
                {
                    formTitle = formTitle + " | Amazon ID:" + strUserID;
                }
            }

            Text = formTitle;
        }

        /// <summary>
        /// 変数の初期化などを行います
        /// </summary>
        private void StartProcessSetting()
        {
            // Clears the stop request before a new run starts.
            nStop = false;
        }

        /// <summary>
        /// コントロールを使用可能にするか設定します
        /// </summary>
        /// <param name="nEnable">[in] コントロールを使用可能にする場合true</param>
        void ControlEnable(bool nEnable)
        {
            // With a user ID, nEnable drives the controls, and the stop button gets the opposite
            // state so that it is usable only while busy.
            if (strUserID.Length > 0)
            {
                toolStripBtn_Login.Enabled = nEnable;
                grpBox_Main.Enabled = nEnable;

                dataGridView_ClickPostMyPageList.Enabled = nEnable;

                grpBox_Extraction.Enabled = nEnable;

                toolStripBtn_Stop.Enabled = !nEnable;

                toolStripBtn_Setting.Enabled = nEnable;
                toolStripBtn_CsvFileImport.Enabled = nEnable;

                toolStripCmbBox_FirstRowField.Enabled = nEnable;
                toolStripCmbBox_DestinationHonorific.Enabled = nEnable;

                if (toolStripCmbBox_FirstRowField.Visible)
                {
                    toolStripCmbBox_FirstRowField.Enabled = nEnable;
                }

                toolStripCmbBox_DestinationHonorific.Enabled = nEnable;

                // The extraction, search and save controls and the all-off button are enabled only
                // while the grid has rows; with an empty grid they stay disabled even when nEnable
                // is true.
                if (dataGridView_ClickPostMyPageList.RowCount > 0)
                {
                    grpBox_Extraction.Enabled = nEnable;
                    grpBox_Search.Enabled = nEnable;
                    toolStripBtn_DataSave.Enabled = nEnable;
                    btn_AllCheckOff.Enabled = nEnable;
                    EnableSelectRowAdd(nSelRowIndex, nEnable);
                }
                else
                {
                    btn_AllCheckOff.Enabled = false;
                    grpBox_Extraction.Enabled = false;
                    grpBox_Search.Enabled = false;
                    toolStripBtn_DataSave.Enabled = false;
                    EnableSelectRowAdd(-1, false);
                }

                EnableClickPostNewShippingRegist();
                EnableClickPostNewShippingMultiPrint();
            }
            else
            {
                grpBox_Main.Enabled = false;
                dataGridView_ClickPostMyPageList.Enabled = false;

                toolStripBtn_Login.Enabled = true;

                toolStripBtn_DataSave.Enabled = false;

                toolStripBtn_Stop.Enabled = !nEnable;

                toolStripBtn_Setting.Enabled = true;
                toolStripBtn_CsvFileImport.Enabled = false;

                toolStripCmbBox_FirstRowField.Enabled = false;
                toolStripCmbBox_DestinationHonorific.Enabled = false;

                toolStripBtn_VersionInfo.Enabled = false;

                toolStripBtn_RegistUserInfo.Enabled = false;
            }

            if (nEnable)
            {
                Cursor = Cursors.Default;
            }
            else
            {
                Cursor = Cursors.WaitCursor;
            }

            toolStripBtn_VersionInfo.Enabled = true;
            toolStripBtn_RegistUserInfo.Enabled = true;
            toolStripBtn_Help.Enabled = true;
        }

        /// <summary>
        /// A negative row index disables row add and paste together; otherwise paste is allowed
        /// only if EnablePasteData also passes.
        /// </summary>
        void EnableSelectRowAdd(int nRowIndex, bool nEnable)
        {
            if (nRowIndex >= 0)
            {
                btn_SelectRowAdd.Enabled = nEnable;
                ToolStripMenuItem_SelectRowAdd.Enabled = nEnable;
                bool nRes = EnablePasteData();
                toolStripMenuItem_Paste.Enabled = nRes;
            }
            else
            {
                btn_SelectRowAdd.Enabled = false;
                ToolStripMenuItem_SelectRowAdd.Enabled = false;
                toolStripMenuItem_Paste.Enabled = false;
            }
        }

        /// <summary>
        /// Uses the form's stored selection, not the caller's index. Paste is refused when there is
        /// no clipboard text, no selected cell, or the selected row already has a shipping internal
        /// number.
        /// </summary>
        bool EnablePasteData()
        {
            if (Clipboard.ContainsText() == false)
            {
                return false;
            }

            if (nSelRowIndex < 0)
            {
                return false;
            }

            if (nSelColumnIndex < 0)
            {
                return false;
            }

            if (sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[nSelRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)].Value).Length > 0)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Copy and cut need a text selection in the memo. Paste is enabled when the clipboard has
        /// any text, since Clipboard.GetText returns an empty string when it has none.
        /// </summary>
        void EnableContextMenuStripMemo()
        {
            if (richTextBox_Memo.SelectionLength > 0)
            {
                // 選択文字あり
                ToolStripMenuItem_MemoCopy.Enabled = true;
                ToolStripMenuItem_MemoCut.Enabled = true;
            }
            else
            {
                ToolStripMenuItem_MemoCopy.Enabled = false;
                ToolStripMenuItem_MemoCut.Enabled = false;
            }

            if (Clipboard.GetText().Length > 0)
            {
                ToolStripMenuItem_MemoPaste.Enabled = true;
            }
            else
            {
                ToolStripMenuItem_MemoPaste.Enabled = false;
            }
        }

        /// <summary>
        /// クリックポスト新規お届け先ボタンの使用可否を設定します。
        /// </summary>
        private void EnableClickPostNewShippingRegist()
        {
            // The button is usable only when at least one new shipping row exists.
            if (GetNewShippingCount() > 0)
            {
                btn_ClickPostNewShippingRegist.Enabled = true;
            }
            else
            {
                btn_ClickPostNewShippingRegist.Enabled = false;
            }
        }

        /// <summary>
        /// クリックポスト新規お届け先（複数ラベル印字）ボタンの使用可否を設定します。
        /// </summary>
        private void EnableClickPostNewShippingMultiPrint()
        {
            GetMultiPrintCount();
        }

        /// <summary>
        /// レジストリキー文字列を取得します。
        /// </summary>
        /// <returns>[out] レジストリキー、取得出来ない場合は空文字</returns>
        private string GetRegistryKey()
        {
            strRegistryKey = strRegistryKey32;

            using (RegistryKey regkey = Registry.CurrentUser.OpenSubKey(strRegistryKey))
            {
                if (regkey != null)
                {
                    return strRegistryKey;
                }
            }
            return "";
        }
        /// <summary>
        /// 現在PDFをオープンするアプリケーションを取得します
        /// </summary>
        /// <returns>現在PDFをオープンするアプリケーションのパスを返します<br/>
        /// 取得出来ない場合は""空文字列を返します</returns>
        private string GetPDFFileOpenApplication()
        {
            string strRet = "";
            RegistryKey regkey = Registry.ClassesRoot.OpenSubKey(@"acrobat\DefaultIcon");
            if (regkey != null)
            {
                try
                {
                    object value = regkey.GetValue("");
                    strRet = sc.ConvertToString(value.ToString());
                    regkey.Close();
                }
                catch
                {
                }
            }
            return strRet;
        }

        private System.ComponentModel.IContainer components;
        private TabControl tabControl_Main;
        private TabPage tabPage_PortalSite;
        private StatusStrip statusStrip1;
        private TabPage tabPage_DataList01;
        private GroupBox grpBox_Main;
        private WebBrowser webBrowserPortalSite;
        private ToolStrip toolStrip1;
        private Button btn_Test01;
        private Button btn_Login;
        private Button btn_GetClickPostTopShippingList;
        private ToolStripButton toolStripBtn_Login;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripStatusLabel toolStripStatusLabelCount;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripBtn_Stop;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripBtn_DataSave;
        private ContextMenuStrip contextMenuStrip_Main;
        /// <summary>
        /// The only public control field, so code outside this form can reach the grid.
        /// </summary>
        public DataGridView dataGridView_ClickPostMyPageList;
        private ToolStripMenuItem ToolStripMenuItem_SelectRowAdd;
        private Button btn_Search;
        private TextBox text_Search;
        private Button btn_AllDisplay;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripBtn_Setting;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripBtn_CsvFileImport;
        private GroupBox grpBox_Extraction;
        private CheckBox chkBox_Extraction_Delivered;
        private CheckBox chkBox_Extraction_Shipping;
        private CheckBox chkBox_Extraction_ShipPreparation;
        private CheckBox chkBox_Extraction_NotShipping;
        private OpenFileDialog openFileDialog_CsvFile;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripComboBox toolStripCmbBox_FirstRowField;
        private ToolStripComboBox toolStripCmbBox_DestinationHonorific;
        private ToolStripLabel toolStripLabel1;
        private ComboBox cmbBox_GetClickPostTopShippingListTimeSpan;
        private SplitContainer splitContainerWebBrowser;
        private GroupBox grpBox_RegistAndPrint;
        private GroupBox grpBox_GetInfo;
        private GroupBox grpBox_Search;
        private GroupBox grpBox_ClickPostMyPageListControlAction;
        private Button btn_RowAdd;
        private Button btn_SelectRowAdd;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem toolStripMenuItem_Paste;
        private Label label_TimeSpan;
        private Button btn_ClickPostNewShippingRegist;
        private ToolStripButton toolStripBtn_VersionInfo;
        private ToolStripButton toolStripBtn_RegistUserInfo;
        private Button btn_AllCheckOff;
        private Label label1;
        private SplitContainer splitContainerMain;
        private CheckBox chkBox_BrowserDisplay;
        private Label label2;
        private ComboBox cmbBox_GetClickPostTopShippingListPageCount;
        private GroupBox group_MemoPad;
        private RichTextBox richTextBox_Memo;
        private ContextMenuStrip contextMenuStrip_Memo;
        private ToolStripMenuItem ToolStripMenuItem_MemoCopy;
        private ToolStripMenuItem ToolStripMenuItem_MemoPaste;
        private ToolStripMenuItem ToolStripMenuItem_MemoCut;
        private ToolStripButton toolStripBtn_Help;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton toolStripBtn_CsvFileExport;
        private ToolStripSeparator toolStripSeparator7;
        private TextBox text_Password;
        private TextBox text_WalletCreditCardUnder4;
        private Label label_Password;
        private Label label3;
        private SaveFileDialog saveFileDialog_CsvFile;
        private RadioButton rdoBtn_MultiLabelPrint;
        private RadioButton rdoBtn_OneLabelPrint;
        private GroupBox grpBox_RegistAndPrint_LabelPrint;
        private GroupBox grpBox_RegistAndPrint_CardInfo;
        private Label labelAmazonMode_NewShippingRegistWarning;
        /// <summary>
        /// webViewMain hosts the pages whose popups are intercepted, and webViewSub loads those
        /// popups and triggers label printing.
        /// </summary>
        private Microsoft.Web.WebView2.WinForms.WebView2 webViewMain;
        private Microsoft.Web.WebView2.WinForms.WebView2 webViewSub;
}
}
