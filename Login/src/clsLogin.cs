/**
 * @file clsLogin.cs
 * @brief ログイン処理の共通定義
 */
using System.Windows.Forms;

namespace Login
{
    /**
     * @class clsLogin
     * @brief ログイン共通定義クラス
     * @details ログインに関する共通定義クラスです。
     */
    public class clsLogin
    {
        /*! ログインUIのマニュアルURL */
        public string strLoginManual;

        /*! ログインUIの編集マニュアルURL */
        public string strLoginEditManual;

        /*! ログインUIのデータビューグリッドビュー */
        public DataGridView dataGridView_Login;

        /*! テストモードフラグ（デフォルト=false）*/
        public bool nTestMode = false;


        /*! アプリケーション名 */
        public string strApplicationName = "";

        /*! Yahoo!AUCTIONのログアウトのURL */
        public string strURL_YahooLogout = "https://login.yahoo.co.jp/config/login?.lg=jp&.intl=jp&logout=1&.src=auc&.done=https://auctions.yahoo.co.jp/";

        /*! Yahoo!AUCTIONのログインのURL */
        public string strURL_YahooLogin = "https://login.yahoo.co.jp/config/login?auth_lv=pw&.lg=jp&.intl=jp&.src=auc&.done=https://auctions.yahoo.co.jp";

        /*! Yahoo!AUCTIONのトップページURL */
        public string strURL_YahooTop = "https://auctions.yahoo.co.jp/";

        /*! Yahoo!AUCTIONのアカウントページのURL */
        public string strURL_YahooAuctionTop = "https://auctions.yahoo.co.jp/user/jp/show/mystatus";

        /*! AmazonのログアウトページのURL */
        public string strURL_AmazonLogout = "https://www.amazon.co.jp/gp/flex/sign-out.html?path=/gp/yourstore/home&signIn=1&useRedirectOnSuccess=1&action=sign-out&ref_=nav_AccountFlyout_signout";

        /*! AmazonのログインページのURL */
        public string strURL_AmazonLogin = "https://www.amazon.co.jp/ap/signin?openid.pape.max_auth_age=0&openid.return_to=https://www.amazon.co.jp/%3Fref_%3Dnav_custrec_signin&openid.identity=http://specs.openid.net/auth/2.0/identifier_select&openid.assoc_handle=jpflex&openid.mode=checkid_setup&openid.claimed_id=http://specs.openid.net/auth/2.0/identifier_select&openid.ns=http://specs.openid.net/auth/2.0&";

        /*! AmazonのトップページURL */
        public string strURL_AmazonTop = "https://www.amazon.co.jp/";

        /*! ログインステータス */
        public int nLoginStatus = -1;

        /*! 現在ログインしているウエブサイト */
        public string strWebSite = "";

        /*! 現在ログイン中のYahooID */
        public string strID = "";

        /*! 現在ログイン中のユーザーID */
        public string strUserID = "";

        /*! 現在ログイン中のパスワード */
        public string strPassword = "";

        /*! 表示からログインから呼び出したか（true:表示からログイン/false:直接呼び出し）*/
        public bool nLoginFromDisplayFlg = true;

        /*! ネットワークタイムアウト値（秒） */
        public int nTimeOut = 60;

        /*! 設定ファイルのレジストリ格納場所 */
        public string strRegistryKey = "";

        /*! 文字列制御共通定義クラス */
        public SolleDor.StringCtrl sc = null;

        /*! 認証データ */
        public SolleDor.AuthData AuthorityData = null;

        /*! コンストラクタです。データグリッドビューを初期化します。 */
        public clsLogin()
        {
            // 文字列制御共通定義クラスを作成
            sc = new SolleDor.StringCtrl();

            // 認証データクラスを作成
            AuthorityData = new SolleDor.AuthData(2374, 8319);

            // ログインUIのデータビューグリッドビューを初期化
            dataGridView_Login = InitializeDataGridViewLogin();
        }

        /**
         * @brief ログインUIのデータビューグリッドビューを初期化するメソッドです。
         * @returns DataGridView 初期化したデータグリッドビュー。
         */
        public DataGridView InitializeDataGridViewLogin()
        {
            // Builds a fresh grid each call. When the constructor calls this, nTestMode still
            // holds its field default of false, so the ID and password columns start hidden; to
            // show them, set nTestMode first and assign the result of a new call to
            // dataGridView_Login.
            DataGridView dgv = new DataGridView();
            dgv.Rows.Clear();
            dgv.Columns.Clear();

            // With the add-row placeholder off, RowCount equals the number of account rows. The
            // other methods loop to RowCount and assign RowCount directly, and rely on this.
            // ReadOnly blocks only user edits; the code still writes cell values and tags.
            dgv.AllowUserToAddRows = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.MultiSelect = false;
            dgv.ReadOnly = true;

            // Columns are added in the order WebSite, ID, UserID, Password, use flag, so each
            // position equals its enumLoginList value. Adding, removing or reordering a column
            // would shift every cell lookup in this class.
            DataGridViewTextBoxColumn COL_0 = new DataGridViewTextBoxColumn();
            COL_0.HeaderText = "WebSite";
            COL_0.Width = 100;
            COL_0.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            COL_0.ReadOnly = true;
            dgv.Columns.Add(COL_0);

            DataGridViewTextBoxColumn COL_1 = new DataGridViewTextBoxColumn();
            COL_1.HeaderText = "ID";
            COL_1.Width = 100;
            COL_1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            COL_1.ReadOnly = true;
            dgv.Columns.Add(COL_1);

            DataGridViewTextBoxColumn COL_2 = new DataGridViewTextBoxColumn();
            COL_2.HeaderText = "ユーザーID";
            COL_2.Width = 100;
            COL_2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            COL_2.ReadOnly = true;
            dgv.Columns.Add(COL_2);

            DataGridViewTextBoxColumn COL_3 = new DataGridViewTextBoxColumn();
            COL_3.HeaderText = "wd";
            COL_3.Width = 100;
            COL_3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            COL_3.ReadOnly = true;
            dgv.Columns.Add(COL_3);

            DataGridViewTextBoxColumn COL_4 = new DataGridViewTextBoxColumn();
            // The use column shows no text of its own here; the row in use is marked by the string
            // "1" in this column's cell Tag. The save and load methods write and read that Tag.
            COL_4.HeaderText = "使用";
            COL_4.Width = 70;
            COL_4.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            COL_4.ReadOnly = true;
            dgv.Columns.Add(COL_4);

            if (nTestMode == true)
            {
                // The login ID and password columns are shown only in test mode. The column order
                // must match enumLoginList, by which cells are addressed.
                dgv.Columns[(int)enumLoginList.ID].Visible = true;
                dgv.Columns[(int)enumLoginList.Password].Visible = true;
            }
            else
            {
                dgv.Columns[(int)enumLoginList.ID].Visible = false;
                dgv.Columns[(int)enumLoginList.Password].Visible = false;
            }

            return dgv;
        }

        /**
         * @brief IDを指定してログイン認証データを更新または追加するメソッドです。
         * @details 同じIDの行があればその行を書き換え、なければ現在のログイン情報で行を追加します。
         * @param NewWebSite 更新する認証データのWebSite名
         * @param NewID 更新する認証データのID
         * @param NewUserID 更新する認証データのユーザーID
         * @param NewPassword 更新する認証データのパスワード
         * @returns int 認証データの総数。
         */
        public int GetAllAuthDataFromID(string NewWebSite, string NewID, string NewUserID, string NewPassword)
        {
            // nCount is shared by the search and by both branches below. After the loop it holds
            // the matching row, or RowCount when nothing matched, which is also the index of the
            // row the add branch appends.
            int nAllIDCount = 0;
            int nCount = 0;
            bool fChg = false;
            string strLoginID;
            int nUseIndex;

            int nDGV = dataGridView_Login.RowCount;

            if (nDGV > 0)
            {
                for (nCount = 0; nCount < nDGV; nCount++)
                {
                    // Compares the grid's login ID column, not the UserID column, with NewID. Only
                    // the first row with an equal ID is used.
                    strLoginID = sc.ConvertToString(dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.ID].Value);
                    if (strLoginID == NewID)
                    {
                        fChg = true;
                        break;
                    }
                }
            }

            //要素の変更
            if (fChg == true)
            {
                // Overwrites all four data cells of the matched row with the New* arguments; the
                // use tag is left as it was unless the check below sets it.
                dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.WebSite].Value = NewWebSite;
                dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.ID].Value = NewID;
                dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.UserID].Value = NewUserID;
                dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.Password].Value = NewPassword;

                // If the stored in-use index points at this row, the row is tagged "1" so that
                // SetAllAuthDataToFile records it again as the one in use.
                nUseIndex = AuthorityData.GetUseLoginIDIndex();
                if (nUseIndex == nCount)
                {
                    dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.UseIDStatus].Tag = "1";
                }
            }
            else
            // 追加
            {
                // Growing RowCount by one appends an empty row at index nCount. Example: 3 rows
                // and no matching ID leave nCount at 3, so RowCount becomes 4, row 3 is filled,
                // and 4 is returned.
                dataGridView_Login.RowCount = dataGridView_Login.RowCount + 1;
                // The appended row takes its values from this instance's current strWebSite,
                // strID, strUserID and strPassword fields, as the method's own description states.
                dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.WebSite].Value = strWebSite;
                dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.ID].Value = strID;
                dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.UserID].Value = strUserID;
                dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.Password].Value = strPassword;
            }
            // Returns the row count after the change: unchanged for an update, one higher for an
            // append.
            nAllIDCount = dataGridView_Login.RowCount;

            return nAllIDCount;
        }

        /**
         * @brief すべてのIDログイン認証データを取得するメソッドです。
         * @returns int 認証データ数
         */
        public int GetAllAuthDataFromFile()
        {
            int nAllIDCount = 0;
            int nCount = 0;
            int nNextIDIndex = 0; // 次の使用IDのnCount

            // Reloads the grid from the stored records. The previous rows are cleared first so
            // that no rows from an earlier load stay behind when there are now fewer records.
            nAllIDCount = (int)(AuthorityData.GetAuthDataCount());
            dataGridView_Login.Rows.Clear();

            if (nAllIDCount >= 1)
            {
                // Setting RowCount creates every row at once. Each row is then filled by index.
                dataGridView_Login.RowCount = nAllIDCount;
                for (nCount = 0; nCount < nAllIDCount; nCount++)
                {
                    // The record's values are read from AuthorityData's string fields right after
                    // this call for the same index. The call's bool result is not checked here.
                    AuthorityData.GetAuthData(nCount);

                    dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.WebSite].Value = AuthorityData.strWebSite;
                    dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.ID].Value = AuthorityData.strID;
                    dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.UserID].Value = AuthorityData.strUserID;
                    dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.Password].Value = AuthorityData.strPassword;
                    
                    // Only the row whose index equals the stored in-use index gets the "1" tag.
                    // Every row is new after the clear above, so the others carry no tag.
                    nNextIDIndex = AuthorityData.GetUseLoginIDIndex();
                    if(nNextIDIndex == nCount )
                    {
                        dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.UseIDStatus].Tag = "1";
                    }
                }
            }

            // Returns the grid's row count: 0 when no records exist, otherwise the record count
            // set above.
            nAllIDCount = dataGridView_Login.RowCount;
            return nAllIDCount;
        }

        /**
         * @brief ログイン認証データをまとめて記録します。
         * @details 記録開始時は既存の認証データを全削除します。
         * @returns int 記録した認証データ数。
         */
        public int SetAllAuthDataToFile()
        {
            int nAllIDCount = 0;
            int nCount = 0;
            string strTMP;
            int nOneRows = 0;

            // Writes the grid back to storage. All stored records are deleted before the rows are
            // added again, so grid row order becomes record index order and rows missing from the
            // grid vanish from storage.
            nOneRows = dataGridView_Login.RowCount;
            AuthorityData.DelAuthData();
            if (nOneRows >= 0)
            {
                for (nCount = 0; nCount < nOneRows; nCount++)
                {
                    // Each row's cells are copied into AuthorityData's fields, and AddAuthData
                    // then stores them as record nCount.
                    AuthorityData.strWebSite = sc.ConvertToString(dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.WebSite].Value);
                    AuthorityData.strID = sc.ConvertToString(dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.ID].Value);
                    AuthorityData.strUserID = sc.ConvertToString(dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.UserID].Value);
                    AuthorityData.strPassword = sc.ConvertToString(dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.Password].Value);
                    // The use marker is read from the cell Tag, not from its Value, matching where
                    // the load and update methods put it.
                    strTMP = sc.ConvertToString(dataGridView_Login.Rows[nCount].Cells[(int)enumLoginList.UseIDStatus].Tag);

                    // The in-use index is saved before the row's own record is added. When several
                    // rows are tagged, each one overwrites nUseIDIndex, so the last tagged row's
                    // index is left there.
                    if (strTMP == "1")
                    {
                        AuthorityData.nUseIDIndex = nCount;
                        AuthorityData.SetUseLoginIDIndex();
                    }

                    AuthorityData.AddAuthData(nCount);
                    // Counts every row written. An empty grid still clears storage and returns 0.
                    nAllIDCount++;
                }
            }
            return nAllIDCount;
        }

        /**
         * @brief ログイン認証データ取得メソッドです。
         * @returns bool 取得できた場合true
         */
        public bool GetAuthData()
        {
            int nCount = 0;

            // A negative in-use index means none is set. The && stops GetAuthData from being
            // called with that index.
            nCount = AuthorityData.GetUseLoginIDIndex();
            if ((nCount >= 0) && (AuthorityData.GetAuthData(nCount) == true))
            {
                // Copies ID, user ID and password into this instance for the login step;
                // strWebSite keeps its earlier value.
                strID = AuthorityData.strID;
                strUserID = AuthorityData.strUserID;
                strPassword = AuthorityData.strPassword;
                return true;
            }
            return false;
        }

        /**
         * @brief #GetAuthData
         * @param strSelectWebSite 対象WebSite
         * @param strSelectID 対象ユーザーID
         * @returns int 見つかった認証データの番号、見つからない場合-1
         */
        public int GetAuthData(string strSelectWebSite, string strSelectID)
        {
            // Linear search over every stored record, in index order.
            int nCount = 0;
            bool fRet = false;

            // The record count is fetched again on each pass of the loop.
            while (nCount < AuthorityData.GetAuthDataCount())
            {
                // Records whose load returns false are skipped, and the search moves to the next
                // index.
                if (AuthorityData.GetAuthData(nCount) == true)
                {
                    // Matching compares the stored user ID with strSelectID. Only the first match
                    // copies its values into this instance's fields; with no match they keep their
                    // old values.
                    if (AuthorityData.strUserID == strSelectID)
                    {
                        strWebSite = AuthorityData.strWebSite;
                        strID = AuthorityData.strID;
                        strUserID = AuthorityData.strUserID;
                        strPassword = AuthorityData.strPassword;
                        fRet = true;
                        break;
                    }
                }
                nCount++;
            }

            if (fRet == true)
            {
                // Returns the record index of the match, which is the same index used with
                // GetAuthData(int) and with grid rows after GetAllAuthDataFromFile.
                return nCount;
            }
            return -1;
        }

        /**
         * @brief IDからユーザーIDを抜き出します。
         * @param strID ID
         * @returns string ユーザーID
         */
        public string GetUserIDFromID(string strID)
        {
            // Keeps the text before the first "@". Example: "abc@xyz" gives "abc", "abc" with no
            // "@" comes back unchanged, and "@xyz" gives an empty string. A null strID throws at
            // IndexOf.
            string strUserID = string.Empty;

            if (strID.IndexOf("@") >= 0)
            {
                strUserID = strID.Substring(0, strID.IndexOf("@"));
            }
            else
            {
                strUserID = strID;
            }
            return strUserID;
        }

        /**
         * @brief WebBrowserコントロールへ空のURLをナビゲートします。
         * @param webBrowser WebBrowserコントロール(webBrowser1)などを渡します。tabControl1.TabPages[0].Controls[0]等で渡すのが正当でしょう。
         */
        public void NavigateBlankPageWebBrowser(WebBrowser webBrowser)
        {
            // Navigation runs on the UI thread, so DoEvents pumps messages to let the control load
            // while this method waits.
            webBrowser.Navigate("about:blank");
            Application.DoEvents();
            // ネットワークタイムアウトの設定
            int nTimeOut_Tick = System.Environment.TickCount + (this.nTimeOut * 1000);

            // Waits until the browser is no longer busy or until the deadline passes. Example:
            // nTimeOut 60 gives a deadline 60000 ms after the current tick count. The do-while
            // pumps messages at least once.
            do
            {
                Application.DoEvents();
                if (nTimeOut_Tick < System.Environment.TickCount)
                {
                    // On timeout the method returns silently, so the caller cannot tell a finished
                    // load from one that timed out.
                    return;
                }
            } while (webBrowser.IsBusy != false);
        }

        /**
         * @brief 指定URLへナビゲートし、読み込み後にクリックイベントを呼びます。
         * @param webBrowser WebBrowserコントロール(webBrowser1)などを渡します。tabControl1.TabPages[0].Controls[0]等で渡すのが正当でしょう。
         * @param strNavigateURL NavigateしたいURLを指定します。
         */
        public void NavigateWebBrowser(WebBrowser webBrowser, string strNavigateURL)
        {
            // Uses the same wait as NavigateBlankPageWebBrowser.
            webBrowser.Navigate(strNavigateURL);
            Application.DoEvents();

            // ネットワークタイムアウトの設定
            int nTimeOut_Tick = System.Environment.TickCount + (this.nTimeOut * 1000);

            do
            {
                Application.DoEvents();
                if (nTimeOut_Tick < System.Environment.TickCount)
                {
                    // A timeout only ends the wait; the click below still runs against whatever
                    // has loaded so far.
                    break;
                }
            } while (webBrowser.IsBusy != false);

            clickWebBrowser(webBrowser);
        }

        /**
         * @brief データロード後、クリックイベントを呼ぶ。
         * @param webBrowser WebBrowserコントロール(webBrowser1)などを渡します。tabControl1.TabPages[0].Controls[0]等で渡すのが正当でしょう。
         * @returns bool クリックできた場合true
         */
        public bool clickWebBrowser(WebBrowser webBrowser)
        {
            bool fRet = false;

            HtmlElementCollection elems = null;

            // Unlike the navigation waits, this loop has no deadline. It keeps pumping messages
            // until the control exposes a Document.
            while (true)
            {
                Application.DoEvents();
                if (webBrowser.Document != null)
                {
                    break;
                }
            }

            try
            {
                // Clicks the first element of Document.All, which is the first element in document
                // order, not a chosen button or link.
                elems = webBrowser.Document.All;
                // Any exception, such as an empty element collection, is caught below and ends the
                // method with false.
                elems[0].InvokeMember("click");
                Application.DoEvents();
                fRet = true;
            }
            catch
            {
            }

            return fRet;
        }

        /**
         * @brief DataGridView列の枚挙型です。
         */
        public enum enumLoginList
        {

            /*! サイト名 */
            WebSite = 0,

            /*! ログインID */
            ID = 1,

            /*! ユーザーID */
            UserID = 2,

            /*! パスワード */
            Password = 3,

            /*! 利用ID */
            UseIDStatus = 4
        }

        /**
         * @brief ログイン状態の枚挙型です。
         */
        public enum enumLoginStatus
        {

            /*! 失敗 */
            Failed = 0,

            /*! 成功 */
            Success = 1,

            /*! ゲスト */
            Guest = 2
        };

        /*! Yahoo!AUCTIONログインID1 */
        public const string cstrGuestYahooID1 = "ゲスト";

        /*! Yahoo!AUCTIONログインID2 */
        public const string cstrGuestYahooID2 = "ログイン";
    }
}
