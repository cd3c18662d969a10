/*
 * Drives the main form's shipping-list grid and a browser session against the shipping site. It
 * fills destination cells from a context menu, numbers row headers, fetches the shipping history,
 * registers new shipments in batches of 20 and prints their labels, and checks, deletes, adds and
 * locks grid rows. The grid and val_opt.stInfoClickPostShippingList are shared state. The
 * SetTargetInfo methods rebuild that list from grid rows and record each row's index in RowTag,
 * and later steps use RowTag to find the grid row for an entry. Registration moves a window held
 * in newShippingStartRow/newShippingEndRow across the list and adds to newShippingCount and
 * labelPrintCount after each batch. Most button handlers call ControlEnable(false) first and
 * ControlEnable(true) in finally, so the controls come back even when a step throws.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Evnovex
{
	/// <summary>
	/// フォーム定義
	/// </summary>
	public partial class frm_Main : Form
	{
        /// <summary>
        /// Writes the clicked menu item's text into the cell at nSelRowIndex/nSelColumnIndex, which
        /// must already hold the row and column the menu was opened on. For the address and name
        /// columns the text is split on ';' as zip;address;name. Example: item "A;B;C" clicked on
        /// the name column of an empty row sets zip A, address B and name C. If the earlier columns
        /// already hold text, only the clicked column is written. Any other column leaves the grid
        /// unchanged.
        /// </summary>
        private void ctxtMenuStrip_InputSelect_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Casting the column index to the enum only works while the grid's column order
            // matches the enum values.
            enumClickPostMyPageList eClickPostMyPageList = (enumClickPostMyPageList)nSelColumnIndex;
            switch(eClickPostMyPageList)
            {
                case enumClickPostMyPageList.DestinationZipCode:
                    // For the zip column the whole item text is stored, with no split.
                    dataGridView_ClickPostMyPageList.Rows[nSelRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].Value = e.ClickedItem.Text;
                    break;

                case enumClickPostMyPageList.DestinationAddress:
                    // When the zip is already filled, it is kept and only the address part (index
                    // 1) is written. Otherwise the zip is overwritten too.
                    if (sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[nSelRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].Value).Trim().Length > 0)
                    {
                        string[]  strDestinationZipCode_Address = e.ClickedItem.Text.Split(';');
                        dataGridView_ClickPostMyPageList.Rows[nSelRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationAddress)].Value = strDestinationZipCode_Address[1];
                    }
                    else
                    {
                        string[] strDestinationZipCode_Address = e.ClickedItem.Text.Split(';');
                        dataGridView_ClickPostMyPageList.Rows[nSelRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].Value = strDestinationZipCode_Address[0];
                        dataGridView_ClickPostMyPageList.Rows[nSelRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationAddress)].Value = strDestinationZipCode_Address[1];
                    }
                    break;

                case enumClickPostMyPageList.DestinationName:
                    // The name alone is written only when both zip and address hold non-blank
                    // text. If either is blank, all three cells are taken from the item.
                    if (sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[nSelRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].Value).Trim().Length > 0 &&
                        sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[nSelRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationAddress)].Value).Trim().Length > 0)
                    {
                        string[] strDestinationZipCode_Address_Name = e.ClickedItem.Text.Split(';');
                        dataGridView_ClickPostMyPageList.Rows[nSelRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationName)].Value = strDestinationZipCode_Address_Name[2];
                    }
                    else
                    {
                        string[] strDestinationZipCode_Address_Name = e.ClickedItem.Text.Split(';');
                        dataGridView_ClickPostMyPageList.Rows[nSelRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].Value = strDestinationZipCode_Address_Name[0];
                        dataGridView_ClickPostMyPageList.Rows[nSelRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationAddress)].Value = strDestinationZipCode_Address_Name[1];
                        dataGridView_ClickPostMyPageList.Rows[nSelRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationName)].Value = strDestinationZipCode_Address_Name[2];
                    }
                    break;
            }
        }

        /// <summary>
        /// Draws a 1-based row number in each row header after the row is painted, so row index 0
        /// shows "1". Because it runs on every paint, the numbers follow the current display order
        /// after sorting or deleting. The rectangle spans the header width, is inset by 2 pixels on
        /// each side, and the text is right-aligned and vertically centred. The row's inherited
        /// font is used, falling back to the grid font when it is null.
        /// </summary>
        private void dataGridView_ClickPostMyPageList_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			DataGridView dataGridView = (DataGridView)sender;
			if (dataGridView.RowHeadersVisible)
			{
				Rectangle rectangle = new Rectangle
					(
					e.RowBounds.Left, 
                    e.RowBounds.Top, 
					dataGridView.RowHeadersWidth, 
					e.RowBounds.Height
					);
				rectangle.Inflate(-2, -2);
				TextRenderer.DrawText(e.Graphics, 
                    (e.RowIndex + 1).ToString(), 
                    e.InheritedRowStyle.Font ?? dataGridView.Font, 
                    rectangle, 
                    e.InheritedRowStyle.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Right
                    );
			}
		}

        /// <summary>
        /// Disables the controls while navigating to the top page. The finally block turns them
        /// back on even if navigation throws.
        /// </summary>
        private void btn_Login_Click(object sender, EventArgs e)
        {
            try
            {
                ControlEnable(false);
                NavigateClickPostTopPage();
            }
            finally
            {
                ControlEnable(true);
            }
       }

        /// <summary>
        /// Fetches the shipping history. It checks for maintenance, saves the page count chosen in
        /// the combo box to val_opt, returns to the top page, reads pages 1 to that count into the
        /// grid, redraws the grid and marks the data as unsaved. Any exception becomes one generic
        /// error message.
        /// </summary>
        private void btn_GetClickPostTopShippingList_Click(object sender, EventArgs e)
        {
            try
            {
                ControlEnable(false);

                StartProcessSetting();

                toolStripStatusLabelSet("発送履歴一覧取得");

                // When the site is in maintenance, the return still runs the finally block, so the
                // grid is sorted and the controls are re-enabled. The return also skips the dump
                // that follows the try block.
                if (CheckClickPostMaintenancing() == true)
                {
                    SetCheckClickPostMaintenancingMode();
                    MessageBox.Show(this, "クリックポストはメンテナンス中、もしくはエラーが発生しています。使用出来ません。",
                                    Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The chosen count is kept in val_opt.nClickPostTopShippingListPageMaxCount as
                // well as being passed on, so it stays available after this call.
                val_opt.nClickPostTopShippingListPageMaxCount = sc.ConvertToInt32(cmbBox_GetClickPostTopShippingListPageCount.SelectedItem);

                ReturnClickPostTopPage(true);

                GetInfosClickPostMyPageList(1, val_opt.nClickPostTopShippingListPageMaxCount);

                ViewAllClickPostMyPageList();

                nDataSavedFlg = false;
            }
            catch
            {
                MessageBox.Show(this, "発送履歴一覧取得でエラーが発生しました。",
                                Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                ToolStripProgressBarEnd();
                toolStripStatusLabelSet(string.Empty);
                ControlEnable(true);
                // Sorting in finally keeps the grid in descending internal-number order after a
                // failed or aborted fetch as well.
                dataGridView_ClickPostMyPageList.Sort(dataGridView_ClickPostMyPageList.Columns[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)], ListSortDirection.Descending);
            }

            //start *******
            if (val_opt.Option.HTMLSourceOutput == true)
            {
                // When HTMLSourceOutput is on, every grid row is dumped to a fixed file under
                // strOutputLogFolder, encoded in code page 932. The false argument overwrites the
                // file on each run. For each row it writes a separator line with the row index and
                // then, for each column, its header, value and Tag. The format " ##0 " prints row
                // 5 as " 5 ".
                StreamWriter sw = new StreamWriter(val_opt.strOutputLogFolder + "\\torbetix\\evnovex\\ClickPostTopShippingList.csv", false, Encoding.GetEncoding(932));
                for (int i = 0; i < dataGridView_ClickPostMyPageList.RowCount; i++)
                {
                    sw.WriteLine("--" + i.ToString(" ##0 ") + "-------------------------------------------------------------------------------------------");
                    // The dump reads columns 0 to _MaxColumn - 1, so it relies on _MaxColumn
                    // equalling the number of enum-ordered columns in the grid.
                    for (int ii = 0; ii < sc.ConvertToInt32(enumClickPostMyPageList._MaxColumn); ii++)
                    {
                        sw.WriteLine("*****" + sc.ConvertToString(dataGridView_ClickPostMyPageList.Columns[ii].HeaderText) + "*****");
                        sw.WriteLine(sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[i].Cells[ii].Value));
                        sw.WriteLine(sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[i].Cells[ii].Tag));
                    }
                }
                sw.Close();
            }
            //end *******
        }

        /// <summary>
        /// Replaces full-width digits with half-width ones when focus leaves the field.
        /// </summary>
        private void text_WalletCreditCardUnder4_Leave(object sender, EventArgs e)
        {
            text_WalletCreditCardUnder4.Text = sc.ConvertNumericZenkakuToHankaku(text_WalletCreditCardUnder4.Text);
        }

        /// <summary>
        /// Applies the same full-width to half-width digit conversion to the password field when it
        /// loses focus.
        /// </summary>
        private void text_Password_Leave(object sender, EventArgs e)
        {
            text_Password.Text = sc.ConvertNumericZenkakuToHankaku(text_Password.Text);
        }

        /// <summary>
        /// Registers the checked destinations and prints their labels. Before any browser work it
        /// checks the row count, applies the trial limit, validates the input and asks for
        /// confirmation. It then processes the target list in batches of 20 rows. Each batch logs
        /// in again, registers the rows in its window, prints labels one at a time or in bulk, and
        /// moves the window on. A summary is shown only if every batch completes. Any early return
        /// inside the try block skips the summary, but the finally block still runs.
        /// </summary>
        private void btn_ClickPostNewShippingRegist_Click(object sender, EventArgs e)
        {
            int nNewShippingCount = 0;
            int nTotalProcessCount = 0;
            // These fields are reset on every click because they carry the batch window and
            // running totals across loop passes and helper calls.
            newShippingCount = 0;
            labelPrintCount = 0;
            newShippingStartRow = 0;
            newShippingEndRow = 0;

            // A negative count stops the run here without a message from this method. A count of 0
            // is not rejected: it gives 0 batches, the loop never runs, and the run ends with the
            // failure message.
            nNewShippingCount = StartCheckClickPostNewShippingRegist();
            if (nNewShippingCount < 0)
            {
                return;
            }

            string strWork = string.Empty;

            //試用版制限チェック開始 ********
            if (val_opt.nTestMode == false && eSerialFlg == PublicValue.enumSerialFlg.Trial)
            {
                // The trial limit is more than 4 per run, so exactly 4 rows are still accepted.
                if (nNewShippingCount > 4)
                {
                    strWork = "[試用版の制限]" + "\r\n" + "1回辺りのクリックポスト申込みの件数は、最大" + 4.ToString() + "です。";
                    strWork += "\r\n" + "最大" + 4.ToString() + "件を超えていますので、" + 4.ToString() + "件以下として下さい。";
                    strWork += "\r\n" + "申込み件数： [" + nNewShippingCount.ToString() + "件]";
                    MessageBox.Show(this, strWork, Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            //試用版制限チェック終了 ********

            //入力チェック開始 ********
            if (CheckInputClickPostNewShipping() == false)
            {
                MessageBox.Show(this, "正しくない入力データがあります。",
                                Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            //入力チェック終了 ********

            strWork = "[クリックポスト申込み+ラベル印字・保存]を行います。よろしいですか？";
            strWork += "\r\n" + "※処理の途中で中止することは出来ません。";
            strWork += "\r\n" + "申込み件数： [" + nNewShippingCount.ToString() + "件]";
            // The two radio buttons pick the label mode shown in the dialog and used below. If
            // neither is checked, no mode line is added.
            if (rdoBtn_OneLabelPrint.Checked == true)
            {
                strWork += "\r\n" + "ラベル印字の選択： [1枚毎ラベル印字]";
            }
            if (rdoBtn_MultiLabelPrint.Checked == true)
            {
                strWork += "\r\n" + "ラベル印字の選択： [まとめラベル印字]";
            }

            //残り回数(制限付なら出す)
            if (val_opt.nTestMode == false && eSerialFlg == PublicValue.enumSerialFlg.Trial)
            {
                strWork += "\r\n" + "\r\n" + "残り回数:" + nRestCount.ToString() + "回";
            }

            // Answering anything but Yes cancels. At that point only the counters have been reset
            // and nothing has been sent.
            if (MessageBox.Show(this, strWork, Properties.Resources.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            //クリックポスト申込み＋ラベル印字・保存 開始 *******
            try
            {
                StartProcessSetting();

                toolStripStatusLabelSet("クリックポスト新規発送登録");

                ControlEnable(false);

                // Builds val_opt.stInfoClickPostShippingList from the rows passing
                // CheckOperationTarget(i, true), so the batch windows below index into this list.
                SetTargetInfoClickPostNewShippingList();

                // Works out the number of batches as the row count divided by 20, rounded up. 45
                // rows give 45/20 = 2 with remainder 5, so 3 batches; 40 rows give exactly 2.
                int i = nNewShippingCount / 20;
                if (nNewShippingCount % 20 > 0)
                {
                    i++;
                }

                // Opens the first window at rows 0 to 19, clamped to the last row when there are
                // fewer than 20 rows.
                SetNewShippingRow(true, nNewShippingCount);

                nTotalProcessCount = nNewShippingCount;

                if (rdoBtn_MultiLabelPrint.Checked == true)
                {
                    // Bulk printing adds one progress step per batch on top of one per row, so 45
                    // rows give 45 + 3 = 48 steps. The extra step is advanced after each bulk
                    // print.
                    nTotalProcessCount += i;
                }

                ToolStripProgressBarInitial(nTotalProcessCount);

                // The web view is set up once before the loop. Each batch then navigates to the
                // site and logs in again.
                InitializeWebView();
                InitializeNavigateWebViewMain();

                // Every navigation or login failure inside the loop returns from the method.
                // Batches already registered keep their counts in the fields, but no summary is
                // shown and the data is not saved.
                for (int j = 0; j < i; j++)
                {
                    //クリックポストへ遷移　開始 ********
                    if (NavigateClickPost() == false)
                    {
                        return;
                    }

                    //"Yahoo!JAPAN"なら、クリックポストトップ画面をスキップする
                    if (frmLogin.strWebSite == "Yahoo!JAPAN")
                    {
                        if (NavigateClickPostYahooLoginPage() == false)
                        {
                            return;
                        }
                    }

                    //Amazon(JSC)
                    if (frmLogin.strWebSite == "Amazon")
                    {
                        if (NavigateClickPostAmazonLoginPage() == false)
                        {
                            return;
                        }

                        if (NavigateClickPostAmazonLogin() == false)
                        {
                            return;
                        }
                    }

                    //クリックポストトップ画面以外なら、処理しない
                    if (CheckMainClickPostTopPage() == false)
                    {
                        return;
                    }

                    //クリックポスト新規発送登録 →　クリックポスト申込み実行
                    int nRegistNewClickPostShippingCount = RegistNewClickPostShipping(newShippingStartRow, newShippingEndRow);
                    if (nRegistNewClickPostShippingCount > 0)
                    {
                        newShippingCount += nRegistNewClickPostShippingCount;
                    }
                    else
                    {
                        //クリックポスト申込み失敗（処理終了）
                        return;
                    }

                    //1件ラベル印字：新規発送登録したものはラベル印字されているので処理しない
                    if (rdoBtn_OneLabelPrint.Checked == true)
                    {
                        // In one-by-one mode each registered row counts as one printed label,
                        // because registration already printed it.
                        labelPrintCount += nRegistNewClickPostShippingCount;
                    }

                    //まとめラベル印字：ラベル印字する
                    if (rdoBtn_MultiLabelPrint.Checked == true)
                    {
                        int nMultiLabelPrintCount = 0;
                        // Bulk printing reports how many list entries it updated, and that count
                        // is added to the printed total.
                        nMultiLabelPrintCount = MultiLabelPrintClickPostMyPageList();
                        labelPrintCount += nMultiLabelPrintCount;

                        // Moves the progress bar by the one extra step reserved for this batch's
                        // bulk print.
                        int n1 = toolStripProgressBar1.Value + 1;
                        ToolStripProgressBarCount(n1);
                    }

                    // Moves the window 20 rows on for the next batch, clamped to the last row.
                    // After the final batch the window passes the end but is no longer read.
                    SetNewShippingRow(false, nNewShippingCount);

                    //メモリ解放
                    GC.Collect();
                }

                // Success needs at least one registration and at least one printed label. Anything
                // else shows the abnormal-end message.
                if ((newShippingCount > 0) && (labelPrintCount > 0))
                {
                    strWork = "[クリックポスト申込み+ラベル印字・保存]が完了しました。";
                    strWork += "\r\n" + "ラベル印字件数 / 申込み件数： [" + labelPrintCount.ToString() + "/" + newShippingCount.ToString() + "件]";

                    MessageBox.Show(this, strWork, Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Clearing the checks, saving and setting nDataSavedFlg happen only on
                    // success, so a failed run leaves the rows checked and the data unsaved.
                    AllCheckOffClickPostMyPageList();
                    SaveDataClickPostMyPageList();
                    nDataSavedFlg = true;
                }
                else
                {
                    strWork = "[クリックポスト申込み+ラベル印字]が異常終了しました。";

                    MessageBox.Show(this, strWork, Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                ControlEnable(true);
                ToolStripProgressBarEnd();
                toolStripStatusLabelSet(string.Empty);

                //新規登録したものをチェックONにして表示上を上にする
                try
                {
                    // Sort errors are swallowed so the trial bookkeeping below still runs.
                    dataGridView_ClickPostMyPageList.Sort(dataGridView_ClickPostMyPageList.Columns[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)], ListSortDirection.Descending);
                }
                catch
                {
                }

                //試用版処理 ********
                //試用版制限をuserファイルへ保存し、今回の実行分の差し引いた残数を取得しておく
                if (val_opt.nTestMode == false && eSerialFlg == PublicValue.enumSerialFlg.Trial)
                {
                    // This sits in finally, so in trial mode it runs for every run that got past
                    // the confirmation, whether it succeeded, failed or returned early. nRestCount
                    // is then re-read from tl, and SetRemainingZeroRestCount is applied.
                    tl.UserInfoFileCreate();
                    nRestCount = tl.GetLastCount();
                    SetRemainingZeroRestCount();

                    //最後に今回の分の差し引かれた残数を出力（err利用して見や技とわかるように）
                    strWork = "[クリックポスト申込み+ラベル印字・保存]";
                    strWork += "\r\n" + "\r\n" + "残り回数:" + nRestCount.ToString() + "回";

                    MessageBox.Show(this, strWork, Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                //試用版処理 ********
            }

            //クリックポスト申込み＋ラベル印字・保存 終了 *******
        }

        /// <summary>
        /// Sets the inclusive batch window of 20 rows. The first call sets 0 to 19, and each later
        /// call shifts both ends by 20. With totalCount 45 the windows are 0 to 19, 20 to 39, then
        /// 40 to 59, which is clamped to 40 to 44.
        /// </summary>
        private void SetNewShippingRow(bool firstFLg, int totalCount)
        {
            if (firstFLg == true)
            {
                newShippingStartRow = 0;
                newShippingEndRow = 19;
            }
            else
            {
                newShippingStartRow += 20;
                newShippingEndRow += 20;
            }

            // The clamp applies when totalCount does not pass the end index, so the window never
            // runs past the last row: with totalCount 19 the end becomes 18, with 20 it stays 19.
            if (totalCount <= newShippingEndRow)
            {
                newShippingEndRow = totalCount - 1;
            }
        }

        /// <summary>
        /// Rebuilds the shared list from every grid row, clearing it first. Each row's index is
        /// written as a string into the internal-number cell's Tag and into the entry's RowTag, so
        /// list position and grid row can be matched later. Returns the list count, which equals
        /// the grid row count.
        /// </summary>
        private int SetTargetInfoClickPostShippingList()
        {
            val_opt.stInfoClickPostShippingList.Clear();

            for (int i = 0; i < dataGridView_ClickPostMyPageList.RowCount; i++)
            {
                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)].Tag = i.ToString();

                PublicValue.stInfoClickPostShipping stInfo = new PublicValue.stInfoClickPostShipping();
                stInfo = GetInfoClickPostNewShippingData(i);
                stInfo.RowTag = i.ToString();

                val_opt.stInfoClickPostShippingList.Add(stInfo);
            }

            return val_opt.stInfoClickPostShippingList.Count;
        }

        /// <summary>
        /// Works like SetTargetInfoClickPostShippingList but adds only rows for which
        /// CheckOperationTarget(i, true) holds. List positions can therefore differ from grid
        /// indexes, and RowTag is what links them. Returns how many rows were selected.
        /// </summary>
        private int SetTargetInfoClickPostNewShippingList()
        {
            val_opt.stInfoClickPostShippingList.Clear();

            for (int i = 0; i < dataGridView_ClickPostMyPageList.RowCount; i++)
            {
                if (CheckOperationTarget(i, true) == true)
                {
                    dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)].Tag = i.ToString();

                    PublicValue.stInfoClickPostShipping stInfo = new PublicValue.stInfoClickPostShipping();
                    stInfo = GetInfoClickPostNewShippingData(i);
                    stInfo.RowTag = i.ToString();

                    val_opt.stInfoClickPostShippingList.Add(stInfo);
                }
            }

            return val_opt.stInfoClickPostShippingList.Count;
        }

        /// <summary>
        /// Rebuilds the shared list from grid rows nNewShippingStartRow to nNewShippingEndRow
        /// inclusive. A row is added only if it passes CheckOperationTarget(i, false) and its
        /// label-print cell Tag converts to the Print value. The end index must be below the grid
        /// row count, or the row lookup throws. Returns how many rows matched.
        /// </summary>
        private int SetTargetInfoClickPostLabelPrint(int nNewShippingStartRow, int nNewShippingEndRow)
        {
            val_opt.stInfoClickPostShippingList.Clear();

            for (int i = nNewShippingStartRow; i <= nNewShippingEndRow; i++)
            {
                if ((CheckOperationTarget(i, false) == true) && (sc.ConvertToInt32(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Tag) == sc.ConvertToInt32(PublicValue.enumClickPost_LabelPrint.Print)))
                {
                    dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)].Tag = i;

                    PublicValue.stInfoClickPostShipping stInfo = new PublicValue.stInfoClickPostShipping();
                    stInfo = GetInfoClickPostNewShippingData(i);
                    stInfo.RowTag = i.ToString();

                    val_opt.stInfoClickPostShippingList.Add(stInfo);
                }
            }

            return val_opt.stInfoClickPostShippingList.Count;
        }

        //ひとつのラベル印字
        private bool LabelPrintClickPostMyPageList()
        {
            // Returns true only when the PDF label output succeeds and the browser is then
            // confirmed back on the top page. Setting nStop during either wait returns false.
            bool bRtn = false;

            //PDFファイルラベル印刷準備を開始
            InitializeNavigateWebViewSub();

            if (OutputPDFFileAddressLabel() == true)
            {
                //focusをセット
                webViewMain.Focus();
                // Pumps pending window messages so the focus change and web view events are
                // handled before polling starts.
                Application.DoEvents();

                // Waits without a timeout until the browser is back on the top page or the user
                // stops it.
                while (true)
                { 
                    if (ReturnClickPostTopPage(false) == true)
                    {
                        break;
                    }
                    if (nStop) return bRtn;
                    Application.DoEvents();
                }

                Application.DoEvents();

                // Returning to the top page is not enough: this second loop waits until
                // CheckMainClickPostTopPage also confirms the page.
                while (true)
                {
                    if (CheckMainClickPostTopPage() == true)
                    {
                        break;
                    }
                    if (nStop) return bRtn;
                    Application.DoEvents();
                }

                Application.DoEvents();

                bRtn = true;
            }

            return bRtn;
        }

        //まとめラベル印字
        private int MultiLabelPrintClickPostMyPageList()
        { 
            // Reloads the shipping list in the hidden view, opens the bulk print page and, if the
            // bulk PDF step succeeds, processes every entry in the shared list. Each entry gets a
            // tracking number through SetTrackingNumber. Entries that gain a bulk tracking number
            // are refreshed from the site and marked printed. Returns how many entries were
            // refreshed, or 0 when the PDF step fails.
            int nRtn = 0;

            //mypage再度取り直し：非表示で再度発送一覧を取得する
            InitializeNavigateWebViewSub();

            ReturnClickPostTopPage(true);

            //まとめラベル印字
            NavigateMultiPrintPageClickPost();

            if (NavigateMultiPrintAddressLabelCheckAndOutputPDFFile() == true)
            {
                for (int i = 0; i < val_opt.stInfoClickPostShippingList.Count ; i++)
                {
                    // The entry's internal number is the key used to find its grid row and to
                    // build the detail URL.
                    int nShippingInternalNumberMaster = sc.ConvertToInt32(val_opt.stInfoClickPostShippingList[i].ShippingInternalNumber);

                    SetTrackingNumber(i, nShippingInternalNumberMaster, strAddressLabelShippingTrackingNumber);

                    //まとめラベル印刷したものがあるなら（新規発送のものなら印刷しない）、ここで内容を更新
                    if (sc.ConvertToString(val_opt.stInfoClickPostShippingList[i].ShippingTrackingNumberMultiPrint).Length > 0)
                    {
                        bool bFindActionFlg = false;
                        int ii = 0;
                        // Searches the grid linearly for a row whose internal number converts to
                        // the same non-negative value. The first match wins.
                        for (ii = 0; ii < dataGridView_ClickPostMyPageList.RowCount; ii++)
                        {
                            int nShippingInternalNumberWork = -1;
                            nShippingInternalNumberWork = sc.ConvertToInt32(dataGridView_ClickPostMyPageList.Rows[ii].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)].Value);

                            if ((nShippingInternalNumberWork >= 0) && (nShippingInternalNumberWork == nShippingInternalNumberMaster))
                            {
                                bFindActionFlg = true;
                                break;
                            }
                        }

                        if (bFindActionFlg == true)
                        {
                            //ラベル印字すると有効期限が延長されるので、再度ラベル詳細情報を取得して対応
                            string strUrl = @"/labels/%ShippingInternalNumber%/use_refrain".Replace("%ShippingInternalNumber%", nShippingInternalNumberMaster.ToString());

                            val_opt.ClickPostUseRefrainInfo = GetClickPostUseRefrainInfo(strUrl);

                            //有効期限を取得
                            string strShippingTrackingNumber = val_opt.ClickPostUseRefrainInfo.ShippingTrackingNumber;

                            // The updated fields are set on a local and then written back at index
                            // i, so later reads of the list see them.
                            PublicValue.stInfoClickPostShipping stInfo = new PublicValue.stInfoClickPostShipping();
                            stInfo = val_opt.stInfoClickPostShippingList[i];
                            stInfo.ShippingTrackingNumber = strShippingTrackingNumber;
                            stInfo.ShippingExpenses = val_opt.ClickPostUseRefrainInfo.ShippingExpenses;
                            stInfo.LabelExpirationDate = val_opt.ClickPostUseRefrainInfo.LabelExpirationDate;
                            stInfo.Note = val_opt.ClickPostUseRefrainInfo.Note;
                            stInfo.ClickPost_LabelPrint = val_opt.stClickPost_LabelPrintData.strClickPost_LabelPrint_Printed;
                            stInfo.ClickPost_LabelPrintTag = PublicValue.enumClickPost_LabelPrint.Printed;
                            val_opt.stInfoClickPostShippingList[i] = stInfo;

                            nRtn++;
                        }

                        // The row view is refreshed for every entry with a bulk tracking number,
                        // including entries whose grid row was not found.
                        SetViewOneClickPostMyPageList(i);
                    }
                }

                //ここでまとめラベル印字する
                PrintClickPostMyPageList(strAddressLabelShippingTrackingNumber);

                // Brings the browser back to the top page after bulk printing. Its result is not
                // checked.
                ReturnClickPostTopPage(false);
            }

            return nRtn;
        }

        /// <summary>
        /// Loads the shipping list in the hidden view and returns false without reading anything if
        /// that fails. Otherwise it returns the result of reading the list for entry s with
        /// getFirstDataFlg.
        /// </summary>
        private bool GetTopInfoClickPostMyPageList(int s, bool getFirstDataFlg)
        {
            bool bRtn = false;

            //mypage再取得：非表示で再度発送一覧を取得する
            if (InitializeNavigateWebViewSubClickpostMypage() == false)
            {
                return bRtn;
            }

            bRtn = GetInfoClickPostMyPageList(s, getFirstDataFlg);

            return bRtn;
        }

        /// <summary>
        /// Prints a single label only when strAddressLabelShippingTrackingNumber is non-empty, and
        /// returns false when it is empty. On a successful print the tracking number is stored on
        /// list entry s. The grid row is refreshed whether or not printing succeeded.
        /// </summary>
        private bool PrintTopClickPostMyPageList(int s)
        { 
            bool bRtn = false;

            //1件印刷
            if (strAddressLabelShippingTrackingNumber.Length > 0)
            {
                bRtn = PrintClickPostMyPageList(strAddressLabelShippingTrackingNumber);
                if (bRtn == true)
                {
                    int nShippingInternalNumber = sc.ConvertToInt32(val_opt.stInfoClickPostShippingList[s].ShippingInternalNumber);
                    SetTrackingNumber(s, nShippingInternalNumber, strAddressLabelShippingTrackingNumber);
                }

                SetViewOneClickPostMyPageList(s);
            }

            return bRtn;
        }

        /// <summary>
        /// Converts RowTag, the row index recorded when the list was built, with ConvertToInt32Plus
        /// and shows entry s on the grid row now at that index.
        /// </summary>
        private void SetViewOneClickPostMyPageList(int s)
        {
            int nRowIndex = sc.ConvertToInt32Plus(val_opt.stInfoClickPostShippingList[s].RowTag);
            ViewOneClickPostMyPageList(s, nRowIndex);
        }

        /// <summary>
        /// Checks only the rows currently selected in the grid. Unselected rows keep their check
        /// state.
        /// </summary>
        private void btn_CheckOn_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView_ClickPostMyPageList.RowCount; i++)
            {
                if (dataGridView_ClickPostMyPageList.Rows[i].Selected == true)
                {
                    dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value = true;
                }
            }
        }

        /// <summary>
        /// Unchecks only the currently selected rows.
        /// </summary>
        private void btn_CheckOff_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView_ClickPostMyPageList.RowCount; i++)
            {
                if (dataGridView_ClickPostMyPageList.Rows[i].Selected == true)
                {
                    dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value = false;
                }
            }
        }

        /// <summary>
        /// Unchecks every row, whether or not it is selected.
        /// </summary>
        private void btn_AllCheckOff_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView_ClickPostMyPageList.RowCount; i++)
            {
                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value = false;
            }
        }

        /// <summary>
        /// Rebuilds the article-name choices from the grid as distinct, non-empty values in sorted
        /// order. For example, values "B", "", "A", "B" give the list A, B.
        /// </summary>
        private void CreateArticleProductList()
        {
            ArticleProductList.Clear();

            //バラのとりもの名称の選択肢を作成
            for (int i = 0; i < dataGridView_ClickPostMyPageList.RowCount; i++)
            {
                string strWork = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ArticleProduct)].Value);
                if ((strWork.Length > 0) && (ArticleProductList.Contains(strWork) == false))
                {
                    ArticleProductList.Add(strWork);
                }
            }

            ArticleProductList.Sort();
        }

        /// <summary>
        /// Inserts one empty row at nRowIndex. It fills the article cell through
        /// SetComboBoxCellArticleProduct and, if the toolbar honorific combo has a selection,
        /// copies it into the new row. Returns false on any exception. In that case a row that was
        /// already inserted stays in the grid.
        /// </summary>
        private bool AddRowClickPostMyPageList(int nRowIndex)
        {
            bool bRtn = false;

            try
            {
                //テキスト欄等は標準設定、新規登録日時は空白、ただし、確定した項目は読取専用
                dataGridView_ClickPostMyPageList.Rows.Insert(nRowIndex, 1);

                //バラのとりもの名称は０番目
                SetComboBoxCellArticleProduct(nRowIndex, null, false, true);

                //敬称
                string strWork = sc.ConvertToString(toolStripCmbBox_DestinationHonorific.SelectedItem);
                if (strWork.Length > 0)
                {
                    dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationHonorific)].Value = strWork;
                }

                bRtn = true;
            }
            catch
            {
                //何もしない
            }

            return bRtn;
        }

        //nEditReadOnly => true:ReadOnly有効、false:ReadOnly解除(編集可能)
        private void SetLockClickPostMyPageListRow(int nRowIndex)
        {
            // The one-argument overload always leaves the destination fields editable.
            SetLockClickPostMyPageListRow(nRowIndex, false);
        }

        //nEditReadOnly => true:ReadOnly有効、false:ReadOnly解除(編集可能)
        private void SetLockClickPostMyPageListRow(int nRowIndex, bool nEditReadOnly)
        {
            // Only the destination fields (article, zip, address, name, honorific) follow
            // nEditReadOnly. The check and note cells are always editable, and every other listed
            // column is always read-only.
            dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].ReadOnly = false;
            dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)].ReadOnly = true;
            dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.RegistDateTime)].ReadOnly = true;
            dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingTrackingNumber)].ReadOnly = true;
            dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingTrackingNumberMultiPrint)].ReadOnly = true;

            dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ArticleProduct)].ReadOnly = nEditReadOnly;
            dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].ReadOnly = nEditReadOnly;
            dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationAddress)].ReadOnly = nEditReadOnly;
            dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationName)].ReadOnly = nEditReadOnly;
            dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationHonorific)].ReadOnly = nEditReadOnly;
            dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].ReadOnly = true;
            dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingExpenses)].ReadOnly = true;
            dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.LabelExpirationDate)].ReadOnly = true;
            dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingStatus)].ReadOnly = true;
            dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingCompany)].ReadOnly = true;
            dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Note)].ReadOnly = false;
        }

        /// <summary>
        /// Deletes checked rows that have no internal number, meaning rows not yet registered. If
        /// no such row is checked, it shows an error and does nothing. It then asks for OK before
        /// deleting. Exceptions are swallowed, so a failure part-way leaves the earlier deletions
        /// in place.
        /// </summary>
        private void btn_SelectRowDelete_Click(object sender, EventArgs e)
        {
            try
            {
                ControlEnable(false);

                //チェックON削除
                if (GetCheckCountOperationTarget(PublicValue.enumOperationTargetMode.NotInternalNumber_CheckOn) < 1)
                {
                    //データ未選択
                    MessageBox.Show(this, "削除する[お届け先]にチェックが入っていない、" + "\n" + "もしくは、削除できない申込み済みの[お届け先]をチェックしています。",
                                    Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //削除確認
                if (MessageBox.Show(this, "チェックONの[お届け先]を削除します。よろしいですか？",
                                    Properties.Resources.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                //削除実行
                for (int i = dataGridView_ClickPostMyPageList.RowCount - 1; 0 <= i; i--)
                {
                    // Convert.ToBoolean returns false for a null cell value, so rows that were
                    // never checked are skipped.
                    if ((Convert.ToBoolean(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value) == true)
                            && (sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)].Value).Length < 1)) //申込み済み以外に限定
                    {
                        dataGridView_ClickPostMyPageList.Rows.RemoveAt(i);
                    }
                }
            }
            catch
            {
                //なにもしない
            }
            finally
            {
                ControlEnable(true);
            }
        }

        /// <summary>
        /// Runs label printing for the selected rows only, with the controls disabled until it
        /// returns or throws.
        /// </summary>
        private void btn_ClickPostLabelPrint_Click(object sender, EventArgs e)
        {
            try
            {
                ControlEnable(false);
                LabelPrint(true);
            }
            finally
            {
                ControlEnable(true);
            }
        }

        //ラベル印刷
        private bool LabelPrint(bool nSelectOnly)
        {
            // Forwards to the two-argument overload with 0 as its second argument.
            return LabelPrint(nSelectOnly, 0);
        }
    }
}
