/*
 * Drives two embedded WebView2 views through a shipping site's My Page and mirrors its shipment
 * table into val_opt.stInfoClickPostShippingList and the dataGridView_ClickPostMyPageList grid.
 * The main view holds the list page. GetInfoClickPostMyPageList walks that page's table rows in
 * markup order and, for each row, sends the sub view to a receiver detail page and a label page to
 * collect address, fare, expiry and note before merging the row into the list. Every page wait is
 * a busy loop on the UI thread that pumps Application.DoEvents until a val_opt flag is set, a task
 * completes or a TickCount deadline passes. Most readers first confirm a "マイページ" page title, or a
 * maintenance or error title, before reading markup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using static Evnovex.PublicValue;
using System.Threading.Tasks;
using Evnovex.Properties;

namespace Evnovex
{
    public partial class frm_Main : Form
    {
        // 申込指定ページ番号を技PostマイページのURL指定
        // 既定の件数は50件でURL指定に合わせ変更（左もURL指定で。50件は技Post仕様。）
        // true = 成功
        // false = 失敗
        private Boolean NavigateMainPageCountClickPostMyPageList(int nPage)
        {
            // Navigation is refused unless the main view already shows a page titled My Page. That
            // check can itself block for up to 60 seconds before giving up.
            if (!this.CheckMainClickPostTopPage())
            {
                return false;
            }
            Boolean blnRet = false;

            // The flag is cleared before navigating so that a true left over from an earlier load
            // cannot end the wait below at once.
            val_opt.webViewMainDownLoadFlg = false;

            // The page number is put in by plain text replacement, so nPage 3 gives the query
            // page=3&total=45. Any int is accepted, since no range check is made here.
            this.webViewMain.CoreWebView2.Navigate("https://clickpost.jp/mypage/index?page=%PageCount%&total=45".Replace("%PageCount%", nPage.ToString()));

            // The deadline is 60000 ms after now on the TickCount clock. Pumping messages inside
            // the loop lets the browser load the page and lets whatever sets
            // val_opt.webViewMainDownLoadFlg run on this same thread.
            int nWaitTime = System.Environment.TickCount + 60000;
            do
            {
                Application.DoEvents();
            } while (nWaitTime >= System.Environment.TickCount && !this.val_opt.webViewMainDownLoadFlg);
            // One more pump after the loop lets messages queued during the last check be handled
            // before the flag is read.
            Application.DoEvents();

            // Success rests only on the flag. After a 60-second timeout it is still false and the
            // method returns false.
            if (this.val_opt.webViewMainDownLoadFlg)
            {
                blnRet = true;
            }

            return blnRet;
        }

        // 申込指定ページ番号を技PostマイページのURL指定
        // 既定の件数は50件でURL指定に合わせ変更（左もURL指定で。50件は技Post仕様。）
        // true = 成功
        // false = 失敗
        private Boolean NavigateSubPageCountClickPostMyPageList(int nPage)
        {
            // This is the same flow as the main-view version but on webViewSub and its own flag.
            // Unlike the main check, the sub check reads the page once and does not wait for the
            // title.
            if (!this.CheckSubClickPostTopPage())
            {
                return false;
            }
            Boolean blnRet = false;

            // Cleared for the same reason as in the main-view version, so a stale true cannot end
            // the wait early.
            val_opt.webViewSubDownLoadFlg = false;

            this.webViewSub.CoreWebView2.Navigate("https://clickpost.jp/mypage/index?page=%PageCount%&total=45".Replace("%PageCount%", nPage.ToString()));

            int nWaitTime = System.Environment.TickCount + 60000;
            do
            {
                Application.DoEvents();
            } while (nWaitTime >= System.Environment.TickCount && !this.val_opt.webViewSubDownLoadFlg);
            Application.DoEvents();

            if (this.val_opt.webViewSubDownLoadFlg)
            {
                blnRet = true;
            }

            return blnRet;
        }

        // 技Post - データリスト 初期化
        private void InitializeClickPostMyPageList()
        {
            // Setting RowCount to 0 drops every row at once. The column layout stays as it was.
            this.dataGridView_ClickPostMyPageList.RowCount = 0;
        }

        // 技Post - データリスト 内管理番号リスト取得
        private List<string> GetShippingInternalNumber()
        {
            List<string> lstRet = new List<string>();

            // There is one entry per grid row in display order, and empty cells are kept too, so
            // list index r always matches grid row r.
            for (int r = 0; r < this.dataGridView_ClickPostMyPageList.RowCount; r++)
            {
                string strShippingInternalNumber = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.ShippingInternalNumber].Value);
                lstRet.Add(strShippingInternalNumber);
            }

            return lstRet;
        }

        // 技Post - 内追跡番号取得（URLから取得）
        private string GetShippingInternalNumberFromUrl(string strHref)
        {
            string strRet = "";

            // Two href shapes are handled. A path holding "packages" loses the host prefix,
            // "packages", "show_history" and every slash, so "packages/123/show_history" leaves
            // "123". Anything else loses its double quotes and keeps only the text after the last
            // '=', so "x?id=77" leaves "77".
            if (strHref.IndexOf("packages") >= 0)
            {
                strRet = strHref.Replace("https://clickpost.jp/", "").Replace("packages", "").Replace("show_history", "").Replace("/", "");
            }
            else
            {
                strHref = strHref.Replace("\"", "");

                // When there is no '=' at all, strRet stays empty.
                if (strHref.LastIndexOf("=") >= 0)
                {
                    strRet = strHref.Substring(strHref.LastIndexOf("=") + 1);
                }
            }
            // The result is always formatted with the twelve-digit custom pattern, so 4567 becomes
            // "000000004567". GetInfoClickPostMyPageList compares these padded strings to find
            // rows it already holds.
            return sc.ConvertToDecimalPlus(strRet).ToString("000000000000");
        }



        // True  = 成功
        // False = 失敗
        private Boolean GetInfoClickPostMyPageList()
        {
            // The parameterless form passes -1 as the target slot and false for first-only. Every
            // row on the page is therefore read, and each one not already known is appended.
            return GetInfoClickPostMyPageList(-1, false);
        }

        // True  = 成功
        // False = 失敗
        private Boolean GetInfoClickPostMyPageList(int s, bool getFirstDataFlg)
        {
            // s is an index into val_opt.stInfoClickPostShippingList that a new row is built on
            // and written back to, or -1 to append. When getFirstDataFlg is true, only the first
            // table row is handled.
            Boolean blnRet = false;

            // This check can block for up to 60 seconds. A false result returns false before any
            // row is touched.
            if (!this.CheckMainClickPostTopPage())
            {
                return blnRet;
            }
            // dt and the tracking number are declared outside the try so the catch can show the
            // values of the row being processed when it failed.
            DateTime? dt = null;
            string strShippingInternalNumber = "";
            string strShippingTrackingNumber = "";
            string strShippingTrackingNumberURL = "";

            StreamWriter sw = null;
            try
            {
                // The writer is opened only when HTML source output is on, and the finally block
                // closes it under the same test.
                if (val_opt.Option.HTMLSourceOutput)
                {
                    // 一覧の採取データ
                    sw = new StreamWriter(val_opt.strOutputLogFolder + @"\sumire\evnovex\ClickPostTopShippingList.txt", false, Encoding.GetEncoding("utf-8"));
                }

                string strSource = string.Empty;
                // The whole main-view markup is read once. Every column value below is taken from
                // this one string.
                strSource = GetWebViewMainDocumentAllOuterHTML();

                // In test mode the current main-view page is also written to a file in the log
                // folder.
                if (val_opt.nTestMode)
                {
                    // Webファイルテスト出力
                    string strFileName = val_opt.strOutputLogFolder + @"\sumire\evnovex\ClickPostTopShippingList.txt";
                    this.OutFileWebViewMainDocumentAll(strFileName);
                }

                // nPos and nPosEnd are passed by ref to every column read in the loop and are
                // never reset there. They carry position from one read to the next, so the reads
                // stay in this order: date, number, receiver, title, print, status, use-refrain.
                int nPos = 0;
                int nPosEnd = 0;

                do
                {
                    // 申込日時
                    string strRegistedDate = sc.StringIndexOf2(strSource, "<td class=\"col_registered_date\"", "\">", "</td>", ref nPos, ref nPosEnd);
                    strRegistedDate = strRegistedDate.Replace("\n", "");
                    // An empty date cell ends the loop. This is how the end of the table is
                    // detected, since the do-while condition only stops it in first-only mode.
                    if (strRegistedDate.Length < 1)
                    {
                        break;
                    }
                    dt = sc.ConvertToDateTime(strRegistedDate);

                    // 内・未請求
                    string strArticleProduct = sc.StringIndexOf2(strSource, "<td class=\"col_package_number\"", "\">", "</td>", ref nPos, ref nPosEnd);

                    //-------------------
                    int n1 = 0;
                    // n1 and n2 are local cursors within one cell's text. They are zeroed before
                    // each read so the cursors of the outer page scan are not disturbed.
                    int n2 = 0;

                    // 追跡番号
                    strShippingTrackingNumber = sc.StringIndexOf2(strArticleProduct, "<a target", "\">", "</a>", ref n1, ref n2);
                    strShippingTrackingNumber = sc.DeleteTag(strShippingTrackingNumber).Replace("\n", "");

                    n1 = 0;
                    n2 = 0;
                    strShippingTrackingNumberURL = sc.StringIndexOf(strArticleProduct, "href=\"", "\">", ref n1, ref n2);
                    // "&quot;" is removed and "&amp;" is turned back into '&' so the stored link
                    // matches the real URL.
                    strShippingTrackingNumberURL = strShippingTrackingNumberURL.Replace("&quot;", "").Replace("&amp;", "&");

                    // 受取人
                    string strDestinationName = sc.StringIndexOf2(strSource, "<td class=\"col_receiver\"", "\">", "</td>", ref nPos, ref nPosEnd);
                    // The tag-stripped receiver text is set into DestinationName below, but the
                    // detail page's name later replaces it for new rows.
                    string strDestinationName_Shaping = sc.DeleteTag(strDestinationName).Replace("\n", "");

                    n1 = 0;
                    n2 = 0;
                    strDestinationName = sc.StringIndexOf(strDestinationName, "href=\"", "\">", ref n1, ref n2);
                    // When the receiver cell has a link, it yields both the twelve-digit internal
                    // number and the detail page. Each such row costs one sub-view navigation plus
                    // at least a one-second wait.
                    if (strDestinationName.Length > 0)
                    {
                        // 内管理番号取得
                        strShippingInternalNumber = GetShippingInternalNumberFromUrl(strDestinationName);

                        // 送付先情報表示
                        val_opt.ClickPostShowHistoryInfo = GetClickPostShowHistoryInfo(strDestinationName);
                    }
                    else
                    {
                        // Reset to an empty struct so detail data from an earlier row is not
                        // carried into a row that has no link.
                        val_opt.ClickPostShowHistoryInfo = new PublicValue.stClickPostShowHistoryInfo();
                    }

                    // 商品内容
                    string strArticleProduct_Title = sc.StringIndexOf2(strSource, "<td class=\"col_print_title\"", "\">", "</td>", ref nPos, ref nPosEnd);
                    strArticleProduct_Title = strArticleProduct_Title.Replace("\n", "");

                    // 印刷
                    string strClickPost_LabelPrint = sc.StringIndexOf2(strSource, "<td class=\"col_print_label\"", "\">", "</td>", ref nPos, ref nPosEnd);
                    string strClickPost_LabelPrint_Print = sc.DeleteTag(strClickPost_LabelPrint).Replace("\n", "");

                    // 状態
                    string strShippingStatus = sc.StringIndexOf2(strSource, "<td class=\"col_tracking_status\"", "\">", "</td>", ref nPos, ref nPosEnd);
                    string strShippingStatusInfo = sc.DeleteTag(strShippingStatus).Replace("\n", "");

                    //-------------------
                    // 料金
                    // ラベル有効期限
                    // 備考
                    string strShippingExpenses = sc.StringIndexOf2(strSource, "<td class=\"col_use_refrain\"", "\">", "</td>", ref nPos, ref nPosEnd);
                    strShippingExpenses = strShippingExpenses.Replace("\n", "");

                    n1 = 0;
                    n2 = 0;
                    string strUseRefrainHref = sc.StringIndexOf(strShippingExpenses, "href=\"", "\"", ref n1, ref n2, true, true);
                    // A link in the use-refrain cell leads to the label page.
                    // GetClickPostUseRefrainInfo returns an empty struct for javascript: or '#'
                    // links without navigating.
                    if (strUseRefrainHref.Length > 0)
                    {
                        // 技Postラベル情報取得
                        val_opt.ClickPostUseRefrainInfo = GetClickPostUseRefrainInfo(strUseRefrainHref);
                    }
                    else
                    {
                        // Reset for the same reason as the show-history info, so the previous
                        // row's fare, expiry and note do not leak in.
                        val_opt.ClickPostUseRefrainInfo = new PublicValue.stClickPostUseRefrainInfo();
                    }

                    bool blnExist = false;
                    int nR = 0;
                    // This is a linear search on the exact padded string. The first match wins,
                    // and nR keeps its index for the update below.
                    if (val_opt.stInfoClickPostShippingList != null && val_opt.stInfoClickPostShippingList.Count > 0)
                    {
                        // 取得した内管理番号が「val_opt.stInfoClickPostShippingList」と同じものがあるか検索
                        for (nR = 0; nR < this.val_opt.stInfoClickPostShippingList.Count; nR++)
                        {
                            if (this.val_opt.stInfoClickPostShippingList[nR].ShippingInternalNumber == strShippingInternalNumber)
                            {
                                blnExist = true;
                                break;
                            }
                        }
                    }

                    // For a row already in the list, only the tracking number is refreshed. Every
                    // other stored field is kept, including ones that differ from what was just
                    // read from the page.
                    if (blnExist)
                    {
                        // 同じ　内管理番号があるデータがある
                        PublicValue.stInfoClickPostShipping stClickPostShipping = new PublicValue.stInfoClickPostShipping();
                        // The element at nR is read out, changed and stored back into the same
                        // index.
                        stClickPostShipping = val_opt.stInfoClickPostShippingList[nR];

                        // お追跡番号が変わる場合があるので
                        stClickPostShipping.ShippingTrackingNumber = strShippingTrackingNumber;

                        // 保存
                        val_opt.stInfoClickPostShippingList[nR] = stClickPostShipping;
                    }
                    else
                    {
                        // 技Post新規申込一覧取得
                        PublicValue.stInfoClickPostShipping stInfoClickPostShipping = new PublicValue.stInfoClickPostShipping();
                        // When s is given, the entry at s is the base, so any field not set below
                        // keeps its value from that slot. With -1 the base is a fresh default.
                        if (s >= 0)
                        {
                            stInfoClickPostShipping = this.val_opt.stInfoClickPostShippingList[s];
                        }
                        stInfoClickPostShipping.RegistDateTime = dt;
                        stInfoClickPostShipping.ShippingInternalNumber = strShippingInternalNumber;
                        stInfoClickPostShipping.ShippingTrackingNumberURL = strShippingTrackingNumberURL;
                        stInfoClickPostShipping.ShippingTrackingNumber = strShippingTrackingNumber;
                        stInfoClickPostShipping.DestinationName = strDestinationName_Shaping;
                        stInfoClickPostShipping.ArticleProduct = strArticleProduct_Title;

                        // PDFファイルが保存済みなら印刷済みとする
                        if (strShippingTrackingNumber.Length > 0 && ExistPdfFile(strShippingTrackingNumber))
                        {
                            // ファイルとして存在する
                            // 印刷済み
                            stInfoClickPostShipping.ClickPost_LabelPrint = val_opt.stClickPost_LabelPrintData.strClickPost_LabelPrint_Printed;
                            stInfoClickPostShipping.ClickPost_LabelPrintTag = PublicValue.enumClickPost_LabelPrint.Printed;
                        }
                        else
                        {
                            // The page text is compared with the Print and NotPrint strings. If it
                            // matches neither, both label print fields keep their base values.
                            if (strClickPost_LabelPrint_Print == this.val_opt.stClickPost_LabelPrintData.strClickPost_LabelPrint_Print)
                            {
                                stInfoClickPostShipping.ClickPost_LabelPrint = val_opt.stClickPost_LabelPrintData.strClickPost_LabelPrint_Print;
                                stInfoClickPostShipping.ClickPost_LabelPrintTag = PublicValue.enumClickPost_LabelPrint.Print;
                            }

                            if (strClickPost_LabelPrint_Print == this.val_opt.stClickPost_LabelPrintData.strClickPost_LabelPrint_NotPrint)
                            {
                                stInfoClickPostShipping.ClickPost_LabelPrint = val_opt.stClickPost_LabelPrintData.strClickPost_LabelPrint_NotPrint;
                                stInfoClickPostShipping.ClickPost_LabelPrintTag = PublicValue.enumClickPost_LabelPrint.NotPrint;
                            }
                        }


                        // 状態
                        if (val_opt.stShippingStatusData.strDelivered == strShippingStatusInfo)
                        {
                            stInfoClickPostShipping.ShippingStatus = val_opt.stShippingStatusData.strDelivered;
                            stInfoClickPostShipping.ShippingStatusTag = PublicValue.enumShippingStatus.Delivered;
                        }
                        else
                        {
                            stInfoClickPostShipping.ShippingStatus = val_opt.stShippingStatusData.strNotShipping;
                            stInfoClickPostShipping.ShippingStatusTag = PublicValue.enumShippingStatus.NotShipping;
                        }
                        // Detail-page and label-page values are applied last, so the
                        // DestinationName set here replaces the list-page receiver text set above.
                        // For rows without links, these values come from the empty structs reset
                        // earlier.
                        stInfoClickPostShipping.DestinationZipCode = val_opt.ClickPostShowHistoryInfo.strDestinationZipCode;
                        stInfoClickPostShipping.DestinationAddress = val_opt.ClickPostShowHistoryInfo.strDestinationAddress;
                        stInfoClickPostShipping.DestinationName = val_opt.ClickPostShowHistoryInfo.strDestinationName;
                        stInfoClickPostShipping.DestinationHonorific = val_opt.ClickPostShowHistoryInfo.strDestinationHonorific;
                        stInfoClickPostShipping.ShippingExpenses = val_opt.ClickPostUseRefrainInfo.ShippingExpenses;
                        stInfoClickPostShipping.LabelExpirationDate = val_opt.ClickPostUseRefrainInfo.LabelExpirationDate;
                        stInfoClickPostShipping.Note = val_opt.ClickPostUseRefrainInfo.Note;

                        // The merged entry goes back to slot s, or is appended to the end when s
                        // is negative.
                        if (s >= 0)
                        {
                            val_opt.stInfoClickPostShippingList[s] = stInfoClickPostShipping;
                        }
                        else
                        {
                            val_opt.stInfoClickPostShippingList.Add(stInfoClickPostShipping);
                        }
                    }
                } while (!getFirstDataFlg);

                // This is reached only if every row was handled without an exception.
                blnRet = true;
            }
            catch (Exception ex)
            {
                // Any exception ends the scan with false, and rows merged before it stay in the
                // list. A message box with the failing row's date and number appears only when
                // HTML source output is on.
                if (val_opt.Option.HTMLSourceOutput)
                {
                    System.Windows.Forms.MessageBox.Show(this, "発送履歴一覧取得でエラーが発生しました。" +
                    "申込日時:" + dt +
                    "\nお問い合わせ番号:" + strShippingTrackingNumber +
                    "\nex.Message:" + ex.Message,
                    Resources.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            finally
            {
                if (val_opt.Option.HTMLSourceOutput && sw != null)
                {
                    sw.Close();
                }
            }
            return blnRet;
        }

        // 取得済み追跡番号を新規申込み一覧で探す。見つからなければ-1戻し
        private int ExistInfoClickPostNewShippingList(int nShippingInternalNumber)
        {
            int nRet = -1;

            // Returns the index of the first entry whose ShippingInternalNumber, passed through
            // sc.ConvertToInt32, equals the argument. If none matches, it stays -1.
            for (int r = 0; r < this.val_opt.stInfoClickPostShippingList.Count; r++)
            {
                if (sc.ConvertToInt32(this.val_opt.stInfoClickPostShippingList[r].ShippingInternalNumber) == nShippingInternalNumber)
                {
                    nRet = r;
                    break;
                }
            }
            return nRet;
        }

        // 技Post新規申込一覧　を画面に表示(1件)
        private void AddInfoClickPostMyPageList(int s)
        {
            int nNextRow = 0;
            // The new row always goes to the top of the grid at index 0, so every existing row
            // shifts down by one.
            this.dataGridView_ClickPostMyPageList.Rows.Insert(nNextRow, 1);
            // The whole row is read-only except the check cell, so the user can tick rows but not
            // edit their data.
            this.dataGridView_ClickPostMyPageList.Rows[nNextRow].ReadOnly = true;
            this.dataGridView_ClickPostMyPageList.Rows[nNextRow].Cells[(int)enumClickPostMyPageList.Check].ReadOnly = false;

            // The row's cells are filled from list entry s.
            this.ViewOneClickPostMyPageList(s, nNextRow);

            // 行タグが一致する行を削除する
            for (int r = 0; r < this.dataGridView_ClickPostMyPageList.RowCount; r++)
            {
                string strRowTag = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.ShippingInternalNumber].Tag);

                if (strRowTag == val_opt.stInfoClickPostShippingList[s].RowTag)
                {
                    this.dataGridView_ClickPostMyPageList.Rows.RemoveAt(r);

                    break;
                }
            }
        }

        // 技Post新規申込一覧　を取得
        private PublicValue.stInfoClickPostShipping GetInfoClickPostNewShippingData(int r)
        {
            // Rebuilds a list entry from grid row r, so r must be a valid row index.
            PublicValue.stInfoClickPostShipping ClickPostMyPageList_Get = new PublicValue.stInfoClickPostShipping();

            // 項目番号
            ClickPostMyPageList_Get.Check = Convert.ToBoolean(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.Check].Value);
            ClickPostMyPageList_Get.RegistDateTime = sc.ConvertToDateTime(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.RegistDateTime].Value);
            ClickPostMyPageList_Get.ShippingInternalNumber = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.ShippingInternalNumber].Value);
            // The tracking URL is kept in the Tag of the tracking-number cell rather than in a
            // column of its own.
            ClickPostMyPageList_Get.ShippingTrackingNumberURL = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.ShippingTrackingNumber].Tag);
            ClickPostMyPageList_Get.ShippingTrackingNumber = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.ShippingTrackingNumber].Value);
            ClickPostMyPageList_Get.ShippingTrackingNumberMultiPrint = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.ShippingTrackingNumberMultiPrint].Value);
            ClickPostMyPageList_Get.DestinationZipCode = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.DestinationZipCode].Value);
            ClickPostMyPageList_Get.DestinationAddress = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.DestinationAddress].Value);
            ClickPostMyPageList_Get.DestinationName = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.DestinationName].Value);
            ClickPostMyPageList_Get.DestinationHonorific = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.DestinationHonorific].Value);
            ClickPostMyPageList_Get.ArticleProduct = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.ArticleProduct].Value);
            ClickPostMyPageList_Get.ClickPost_LabelPrint = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.ClickPost_LabelPrint].Value);

            // The stored tag is compared as an int with each label-print enum value. A tag
            // matching none leaves the default of the freshly built entry.
            int nClickPost_LabelPrintTag = sc.ConvertToInt32(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.ClickPost_LabelPrint].Tag);
            if (nClickPost_LabelPrintTag == sc.ConvertToInt32(enumClickPost_LabelPrint.Print))
            {
                ClickPostMyPageList_Get.ClickPost_LabelPrintTag = enumClickPost_LabelPrint.Print;
            }
            if (nClickPost_LabelPrintTag == sc.ConvertToInt32(enumClickPost_LabelPrint.Printed))
            {
                ClickPostMyPageList_Get.ClickPost_LabelPrintTag = enumClickPost_LabelPrint.Printed;
            }
            if (nClickPost_LabelPrintTag == sc.ConvertToInt32(enumClickPost_LabelPrint.NotPrint))
            {
                ClickPostMyPageList_Get.ClickPost_LabelPrintTag = enumClickPost_LabelPrint.NotPrint;
            }

            ClickPostMyPageList_Get.ShippingStatus = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.ShippingStatus].Value);
            // The status tag is handled the same way across the four status values. An unknown tag
            // keeps the default.
            int nShippingStatusTag = sc.ConvertToInt32(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.ShippingStatus].Tag);
            if (nShippingStatusTag == sc.ConvertToInt32(enumShippingStatus.NotShipping))
            {
                ClickPostMyPageList_Get.ShippingStatusTag = enumShippingStatus.NotShipping;
            }
            if (nShippingStatusTag == sc.ConvertToInt32(enumShippingStatus.ShipPreparation))
            {
                ClickPostMyPageList_Get.ShippingStatusTag = enumShippingStatus.ShipPreparation;
            }
            if (nShippingStatusTag == sc.ConvertToInt32(enumShippingStatus.Shipping))
            {
                ClickPostMyPageList_Get.ShippingStatusTag = enumShippingStatus.Shipping;
            }
            if (nShippingStatusTag == sc.ConvertToInt32(enumShippingStatus.Delivered))
            {
                ClickPostMyPageList_Get.ShippingStatusTag = enumShippingStatus.Delivered;
            }
            ClickPostMyPageList_Get.ShippingExpenses = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.ShippingExpenses].Value);
            ClickPostMyPageList_Get.LabelExpirationDate = sc.ConvertToDateTime(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.LabelExpirationDate].Value);
            ClickPostMyPageList_Get.Note = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.Note].Value);

            return ClickPostMyPageList_Get;
        }

        // 送付先情報表示を取得
        private PublicValue.stClickPostShowHistoryInfo GetClickPostShowHistoryInfo(string strHref)
        {
            // An empty struct is returned when the detail page could not be loaded.
            PublicValue.stClickPostShowHistoryInfo ClickPostShowHistoryInfo_Get = new PublicValue.stClickPostShowHistoryInfo();

            Boolean blnRet = false;
            // There are up to five attempts. A failed browser init moves on to the next attempt, a
            // navigation result of 0 stops retrying, a result of 1 is success, and any other
            // result tries again.
            for (int n = 0; n < 5; n++)
            {
                if (!InitializeNavigateWebViewSubClickpostMypage())
                {
                    // ブラウザ初期化失敗
                    continue;
                }
                // ProcessWait(1) runs between the sub-view init and the navigation on every
                // attempt.
                ProcessWait(1);
                int nDownLoadTimeout = NavigateSubInfoOnWebViewSub(strHref);
                if (nDownLoadTimeout == 0)
                {
                    // 再度トライしても失敗
                    break;
                }
                else if (nDownLoadTimeout == 1)
                {
                    Application.DoEvents();
                    blnRet = true;
                    break;
                }
            }

            // A fixed one-second message pump runs after the attempts whatever their outcome,
            // before the sub view's markup is read.
            int nWaitTime = System.Environment.TickCount + 1000;
            do
            {
                Application.DoEvents();
            } while (nWaitTime >= System.Environment.TickCount);

            if (blnRet)
            {
                string strSource = string.Empty;
                strSource = GetWebViewSubDocumentAllOuterHTML();

                int nPos = 0;
                int nPosEnd = 0;

                // 郵便番号
                string strDestinationZipCode = sc.StringIndexOf2(strSource, "<td class=\"edit_form_input confirm_output\"", "\">", "</td>", ref nPos, ref nPosEnd);
                strDestinationZipCode = sc.DeleteTag(strDestinationZipCode).Replace("\n", "");
                ClickPostShowHistoryInfo_Get.strDestinationZipCode = strDestinationZipCode;

                // 住所
                nPos = nPosEnd;
                // Starting from the zip read's nPosEnd makes this read take the next cell of that
                // class rather than the zip cell again.
                string strDestinationAddress = sc.StringIndexOf2(strSource, "<td class=\"edit_form_input confirm_output\"", "\">", "</td>", ref nPos, ref nPosEnd);
                strDestinationAddress = sc.DeleteTag(strDestinationAddress).Replace("\n", "");
                ClickPostShowHistoryInfo_Get.strDestinationAddress = strDestinationAddress;

                // 氏名
                nPos = 0;
                nPosEnd = 0;
                // The name and honorific reads reset their cursors to 0, so each is found from the
                // page start by its own span class, independent of the address position.
                string strDestinationName = sc.StringIndexOf2(strSource, "<span class=\"receiver_name\"", ">", "</span>", ref nPos, ref nPosEnd);
                strDestinationName = sc.DeleteTag(strDestinationName).Replace("\n", "");
                ClickPostShowHistoryInfo_Get.strDestinationName = strDestinationName;

                // 尊称（氏名）
                nPos = 0;
                nPosEnd = 0;
                string strDestinationHonorific = sc.StringIndexOf2(strSource, "<span class=\"receiver_honorific\"", ">", "</span>", ref nPos, ref nPosEnd);
                strDestinationHonorific = sc.DeleteTag(strDestinationHonorific).Replace("\n", "");
                ClickPostShowHistoryInfo_Get.strDestinationHonorific = strDestinationHonorific;
            }


            return ClickPostShowHistoryInfo_Get;
        }

        // 技Postラベル情報取得
        private PublicValue.stClickPostUseRefrainInfo GetClickPostUseRefrainInfo(string strHref)
        {
            PublicValue.stClickPostUseRefrainInfo ClickPostUseRefrainInfo_Get = new PublicValue.stClickPostUseRefrainInfo();

            // javascript: and '#' links are not followed. An empty struct comes back without
            // touching the sub view.
            if (strHref.IndexOf("javascript:") >= 0)
            {
                return ClickPostUseRefrainInfo_Get;
            }
            if (strHref.IndexOf("#") >= 0)
            {
                return ClickPostUseRefrainInfo_Get;
            }

            Boolean blnRet = false;
            // The retry rule matches GetClickPostShowHistoryInfo: five attempts, where 0 stops, 1
            // is success and other results retry.
            for (int n = 0; n < 5; n++)
            {
                if (!InitializeNavigateWebViewSubClickpostMypage())
                {
                    // ブラウザ初期化失敗
                    continue;
                }
                ProcessWait(1);
                int nDownLoadTimeout = NavigateSubInfoOnWebViewSub(strHref);
                if (nDownLoadTimeout == 0)
                {
                    // 再度トライしても失敗
                    break;
                }
                else if (nDownLoadTimeout == 1)
                {
                    Application.DoEvents();
                    blnRet = true;
                    break;
                }
            }

            int nWaitTime = System.Environment.TickCount + 1000;
            do
            {
                Application.DoEvents();
            } while (nWaitTime >= System.Environment.TickCount);

            if (blnRet)
            {
                // In test mode the label page is written to a file beside the executable.
                if (val_opt.nTestMode)
                {
                    // Webファイルテスト出力
                    string strFileName = System.Windows.Forms.Application.StartupPath + "\\_Source_01_NavigateClickPostUseRefrainInfoPage.txt";
                    this.OutFileWebViewSubDocumentAll(strFileName);
                }

                string strSource = string.Empty;
                strSource = GetWebViewSubDocumentAllOuterHTML();
                
                // An empty page leaves every field of the struct at its default.
                if (strSource.Length > 0)
                {
                    int nPos = 0;
                    int nPosEnd = 0;
                    while (true)
                    {
                        // Table rows are taken one after another until an empty one ends the loop.
                        // Each row is classified by the label text it contains rather than by its
                        // position.
                        string strTr = this.sc.StringIndexOf(strSource, "<tr", "/tr>", ref nPos, ref nPosEnd).Trim();
                        if (strTr.Length < 1)
                        {
                            break;
                        }

                        // The span cursors are reset for each row but shared by the label checks
                        // within it.
                        int nSpanPos = 0;
                        int nSpanPosEnd = 0;
                        if (strTr.IndexOf("お問い合わせ番号") >= 0)
                        {
                            string strShippingTrackingNumber = this.sc.StringIndexOf2(strTr, "<span", ">", "</span", ref nSpanPos, ref nSpanPosEnd).Trim();
                            ClickPostUseRefrainInfo_Get.ShippingTrackingNumber = strShippingTrackingNumber;
                        }
                        if (strTr.IndexOf("運賃") >= 0)
                        {
                            // The yen sign is stripped, so "230円" is stored as "230".
                            string strShippingExpenses = this.sc.StringIndexOf2(strTr, "<span", ">", "</span", ref nSpanPos, ref nSpanPosEnd).Replace("円", "").Trim();
                            ClickPostUseRefrainInfo_Get.ShippingExpenses = strShippingExpenses;
                        }
                        if (strTr.IndexOf("ラベル有効期限") >= 0)
                        {
                            string strLabelExpirationDate = this.sc.StringIndexOf2(strTr, "<span", ">", "</span", ref nSpanPos, ref nSpanPosEnd).Trim();
                            // A date that fails to convert leaves LabelExpirationDate null instead
                            // of failing the whole label read.
                            try
                            {
                                ClickPostUseRefrainInfo_Get.LabelExpirationDate = sc.ConvertToDateTime(strLabelExpirationDate);
                            }
                            catch
                            {
                                ClickPostUseRefrainInfo_Get.LabelExpirationDate = null;
                            }
                        }
                        if (strTr.IndexOf("備考") >= 0)
                        {
                            string strNote = this.sc.StringIndexOf2(strTr, "<span", ">", "</span", ref nSpanPos, ref nSpanPosEnd).Trim();
                            ClickPostUseRefrainInfo_Get.Note = strNote;
                        }
                        nPosEnd = nPos;
                    }
                }
            }
            return ClickPostUseRefrainInfo_Get;
        }

        // マイページ
        // 技Postトップページチェック
        private bool CheckMainClickPostTopPage()
        {
            Boolean blnRet = false;
            // This keeps re-reading the main page until a page title containing "マイページ" is found,
            // for at most 60 seconds like the other page waits; callers read false as no My Page.
            int nTickTime = System.Environment.TickCount + 60000;
            while (nTickTime >= System.Environment.TickCount)
            {
                string strSource = string.Empty;
                strSource = GetWebViewMainDocumentAllOuterHTML();
                // An empty markup read is simply tried again until the 60-second deadline.
                if (strSource.Length > 0)
                {
                    int nPos = 0;
                    int nPosEnd = 0;
                    while (true)
                    {
                        // Each div piece is searched in turn. An empty piece means no more divs,
                        // which ends this pass over the markup.
                        string strDiv = this.sc.StringIndexOf(strSource, "<div", "/div>", ref nPos, ref nPosEnd);

                        if (strDiv.Length > 0)
                        {
                            int nPosDiv = 0;
                            int nPosDivEnd = 0;
                            // The piece keyed on "page_title" and "<" is tested for the My Page
                            // text.
                            string strDivPage = this.sc.StringIndexOf(strDiv, "page_title", "<", ref nPosDiv, ref nPosDivEnd);

                            if (strDivPage.Length > 0)
                            {
                                if (strDivPage.IndexOf("マイページ") >= 0)
                                {
                                    blnRet = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            break;
                        }
                        // Moving nPos past nPosEnd advances the search to the next div.
                        nPos = nPosEnd + 1;
                    }
                    if (blnRet)
                    {
                        break;
                    }
                }
            }

            return blnRet;
        }

        // マイページ
        // 技Postトップページチェック
        private bool CheckSubClickPostTopPage()
        {
            // The sub-view version reads the markup once with no retry. Empty markup or a missing
            // title gives false immediately.
            Boolean blnRet = false;

            string strSource = string.Empty;
            strSource = GetWebViewSubDocumentAllOuterHTML();
            if (strSource.Length > 0)
            {
                int nPos = 0;
                int nPosEnd = 0;
                while (true)
                {
                    string strDiv = this.sc.StringIndexOf(strSource, "<div", "/div>", ref nPos, ref nPosEnd);

                    if (strDiv.Length > 0)
                    {
                        int nPosDiv = 0;
                        int nPosDivEnd = 0;
                        string strDivPage = this.sc.StringIndexOf(strDiv, "page_title", "<", ref nPosDiv, ref nPosDivEnd);

                        if (strDivPage.Length > 0)
                        {
                            if (strDivPage.IndexOf("マイページ") >= 0)
                            {
                                blnRet = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                    nPos = nPosEnd + 1;
                }
            }

            return blnRet;
        }

        // 新規申込一覧ページへ遷移させる
        // true  = 成功
        // false = 失敗
        private Boolean ReturnClickPostTopPage(bool nCheckClickPostTopPage)
        {
            Boolean blnRet = false;
            // With the flag set, nothing is clicked if the main view already shows My Page. That
            // check can wait up to 60 seconds.
            if(nCheckClickPostTopPage)
            {
                if (this.CheckMainClickPostTopPage())
                {
                    return true;
                }
            }
            StringBuilder sb = new StringBuilder();
            // The script clicks the first link whose href attribute is exactly '/mypage/index'. If
            // there is none, nothing is clicked and the script still completes.
            sb.AppendLine("for (let i = 0; i < document.links.length; i++)");
            sb.AppendLine("{");
            sb.AppendLine("    var href = document.links[i].getAttribute(\"href\")");
            sb.AppendLine("    if(href == '/mypage/index')");
            sb.AppendLine("    {");
            sb.AppendLine("        document.links[i].click();");
            sb.AppendLine("        break;");
            sb.AppendLine("    }");
            sb.AppendLine("}");

            

            Task taskTopPage = null;
            // ExecuteScriptAsync is called again, with ProcessWait(1) between tries, until a Task
            // object comes back.
            do
            {
                taskTopPage = null;

                taskTopPage = this.webViewMain.ExecuteScriptAsync(sb.ToString());

                this.ProcessWait(1);
            } while (taskTopPage == null);

            // This waits up to 60 seconds for the script task. Completion means the script ran,
            // not that the next page has finished loading.
            int nWaitTime = System.Environment.TickCount + 60000;
            do
            {
                Application.DoEvents();

            } while (nWaitTime >= System.Environment.TickCount && !taskTopPage.IsCompleted);

            // A positive taskCompletedMaxCount also counts as success, even if the task has not
            // completed.
            if(this.val_opt.taskCompletedMaxCount > 0)
            {
                blnRet = true;
            }

            if (taskTopPage.IsCompleted)
            {
                blnRet = true;
            }

            return blnRet;
        }

        // メンテナンス中画面か
        // true  = メンテナンス中
        // false = 稼働中
        private Boolean CheckClickPostMaintenancing()
        {
            Boolean blnRet = false;
            // With HTML source output on, the page is first written to a file beside the
            // executable.
            if (this.val_opt.Option.HTMLSourceOutput )
            {
                // Webファイルテスト出力
                string strFileName = System.Windows.Forms.Application.StartupPath + "\\CheckClickPostMaintenancing.txt";
                this.OutFileWebViewMainDocumentAll(strFileName);
            }

            string strSource = string.Empty;
            strSource = GetWebViewMainDocumentAllOuterHTML();
          
            if (strSource.Length > 0)
            {
                int nPos = 0;
                int nPosEnd = 0;
                while (true)
                {
                    string strDiv = this.sc.StringIndexOf(strSource, "<div", "/div>", ref nPos, ref nPosEnd);

                    if (strDiv.Length > 0)
                    {
                        int nPosDiv = 0;
                        int nPosDivEnd = 0;
                        string strDivPage = this.sc.StringIndexOf(strDiv, "page_title", "<", ref nPosDiv, ref nPosDivEnd);

                        if (strDivPage.Length > 0)
                        {
                            // Both a maintenance title and an error title give true, so an error
                            // page is reported the same way as maintenance.
                            if (strDivPage.IndexOf("メンテナンス中") >= 0)
                            {
                                blnRet = true;
                                break;
                            }
                            if (strDivPage.IndexOf("エラー") >= 0)
                            {
                                blnRet = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        break;
                    }

                    nPos = nPosEnd + 1;
                }
            }
            return blnRet;
        }

        // 技Postメンテナンス中画面
        private void SetCheckClickPostMaintenancingMode()
        {
            // Seven control groups are disabled and the maintenance flag is set. This method never
            // enables them again.
            this.toolStrip1.Enabled = false;
            this.grpBox_GetInfo.Enabled = false;
            this.grpBox_ClickPostMyPageListControlAction.Enabled = false;
            this.grpBox_RegistAndPrint.Enabled = false;
            this.grpBox_Extraction.Enabled = false;
            this.grpBox_Search.Enabled = false;
            this.group_MemoPad.Enabled = false;

            CheckClickPostMaintenancingFlg = true;
        }

        // 申込指定のファイルが　pdf フォルダに存在しているか
        private bool ExistPdfFile(string strShippingTrackingNumber)
        {
            // Existence is checked on FileInfo.Directory, the parent of the configured path,
            // before the configured path itself is listed.
            FileInfo fi = new FileInfo(val_opt.strPrintFileSaveFolderMain);
            if(fi.Directory.Exists)
            {
                // おおまかに検索でどうせ少ない件数なので　ここの処理が遅くても問題なかろう
                // 追跡番号でファイル照会をしなければならない
                string[] Files = Directory.GetFiles(val_opt.strPrintFileSaveFolderMain, "*" + strShippingTrackingNumber + "*.pdf*");
                for(int nfi = 0; nfi < Files.Length; nfi ++)
                {
                    // The first listed file that still exists returns true.
                    if (new FileInfo(Files[nfi]).Exists)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        // 技Post - データリスト内行取得(内部管理番号から)
        // -1 = 取得失敗
        private int GetShippingInternalNumberRowFromDataList(string strShippingInternalNumber)
        {
            // An empty number returns -1 at once rather than matching a row whose internal-number
            // cell is empty.
            if (strShippingInternalNumber.Length < 1)
            {
                return -1;
            }

            for (int r = 0; r < this.dataGridView_ClickPostMyPageList.RowCount; r++)
            {
                // Returns the first row whose internal-number cell text equals the argument
                // exactly. A padded and an unpadded form of the same number do not match.
                if (strShippingInternalNumber == sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[r].Cells[(int)enumClickPostMyPageList.ShippingInternalNumber].Value))
                {
                    return r;
                }
            }
            return -1;
        }


    }
}
