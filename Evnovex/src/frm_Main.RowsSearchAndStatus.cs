/*
 * Event handlers and helpers on the main form that act on the rows of
 * dataGridView_ClickPostMyPageList: printing labels, copying rows to the top of the grid,
 * searching, filtering by shipping status or label state, toggling ship preparation, and redrawing
 * a row's status texts and colours. Most bulk actions pick their rows the same way: the rows whose
 * Check cell is true if any row is checked, otherwise the rows the user has selected. Row state
 * lives in the grid itself, with display text in a cell's Value and the status code in its Tag, so
 * SetStatusAndStyleAtClickPostMyPageList reads Tags to redraw a row after ChangeShippingStatus or
 * other code changes them. The filter methods only ever make rows visible, so callers hide rows
 * first or reset them through AllDisplayClickPostMyPageList. Copying rows and changing a shipping
 * status clear nDataSavedFlg.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evnovex
{
    public partial class frm_Main : Form
    {

        /// <summary>
        /// Returns the result of the last PrintClickPostMyPageList call, or false if none ran or an
        /// exception occurred. With nSelectOnly true, the loop overwrites r and handles every
        /// checked row, or every selected row if none is checked. With nSelectOnly false, only row
        /// r is handled. A row whose tracking number cell is empty is not printed, but
        /// ReturnClickPostTopPage still runs for it. The finally block ends the progress bar and
        /// clears the status text on every exit path.
        /// </summary>
        bool LabelPrint(bool nSelectOnly,int r)
        {
            bool nResult = false;
            try
            {
                // Runs before the status text is set, and the finally block clears that text again
                // however the method exits.
                StartProcessSetting();
                toolStripStatusLabelSet("ラベル印字");

                if (nSelectOnly)
                {
                    // This is decided once, before the loop. If even one row is checked, the
                    // selection is ignored for every row, so a selected but unchecked row is
                    // skipped.
                    bool nCheckOn = false;

                    if (GetCheckCountClickPostMyPageList() > 0)
                    {
                        nCheckOn = true;
                    }
                    else
                    {
                        nCheckOn = false;
                    }

                    //一括チェック画面
                    for (r = 0; r < dataGridView_ClickPostMyPageList.RowCount; r++)
                    {
                        if (nCheckOn)
                        {
                            if (Convert.ToBoolean(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value))
                            {
                                //OK
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (dataGridView_ClickPostMyPageList.Rows[r].Selected)
                            {
                                //OK
                            }
                            else
                            {
                                continue;
                            }
                        }

                        // Both numbers are read from the row's own cells. When the multi-print
                        // cell is non-empty, its value replaces the single number, so a row with
                        // both filled prints the multi-print value.
                        string strTrackingNumber = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingTrackingNumber)].Value);
                        string strTrackingNumberMultiPrint = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingTrackingNumberMultiPrint)].Value);

                        if (strTrackingNumber.Length > 0)
                        {
                            if(strTrackingNumberMultiPrint.Length > 0)
                            {
                                strTrackingNumber = strTrackingNumberMultiPrint;
                            }

                            // This is overwritten for each printed row, so after the loop nResult
                            // holds only the last printed row's result.
                            nResult = PrintClickPostMyPageList(strTrackingNumber);

                        }

                        //トップページへ戻る
                        ReturnClickPostTopPage(false);
                    }

                }
                else
                {
                    // Single-row mode uses the caller's r directly. An r outside the grid makes
                    // Rows[r] throw, and the catch turns that into a false result.
                    string strTrackingNumber = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingTrackingNumber)].Value);
                    string strTrackingNumberMultiPrint = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingTrackingNumberMultiPrint)].Value);

                    if (strTrackingNumber.Length > 0)
                    {
                        if (strTrackingNumberMultiPrint.Length > 0)
                        {
                            strTrackingNumber = strTrackingNumberMultiPrint;
                        }

                        nResult = PrintClickPostMyPageList(strTrackingNumber);

                    }

                    //トップページへ戻る
                    ReturnClickPostTopPage(true);
                }
            }
            catch
            {
                // Returns false without rethrowing. The finally block still runs before the return
                // completes.
                return false;
            }
            finally
            {
                ToolStripProgressBarEnd();
                toolStripStatusLabelSet("");
            }
            return nResult;
        }

        /// <summary>
        /// Inserts one row at index 0, sets its Check cell to true and locks it with
        /// SetLockClickPostMyPageListRow. Because the row is now checked, it is included in the
        /// next checked-row action. Controls stay disabled during the insert and are re-enabled in
        /// finally, and any exception is swallowed.
        /// </summary>
        private void btn_RowAdd_Click(object sender, EventArgs e)
        {
            try
            {
                ControlEnable(false);

                //一つ目の行を挿入する
                if (AddRowClickPostMyPageList(0))
                {
                    //チェックを入れる
                    dataGridView_ClickPostMyPageList.Rows[0].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value = true;

                    SetLockClickPostMyPageListRow(0); 
                }

                return;
            }
            catch
            {
                return;
            }
            finally
            {
                ControlEnable(true);
            }
        }

        //選択した行を挿入する
        void SelectRowAdd()
        {
            //フォームのコントロールを使用不可にする
            ControlEnable(false);

            try
            {
                // DataList is shared with DataCopy and DataPaste. Clearing it first keeps rows
                // from an earlier copy from being pasted again.
                DataList.Clear();

                // The check count picks the mode: with any checked row, only checked rows are
                // copied; otherwise the selected rows are.
                int nCheckCount = GetCheckCountClickPostMyPageList(true);

                //チェックがある場合はチェックのある行だけをコピーする
                if (0 < nCheckCount)
                {

                    for (int r = 0; r < dataGridView_ClickPostMyPageList.RowCount; r++)
                    {
                        // In checked mode a row needs a non-empty ShippingInternalNumber as well
                        // as a true Check cell. The selected-row branch below copies rows without
                        // this test.
                        if (sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)].Value).Length >= 1)
                        {
                            if (Convert.ToBoolean(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value))
                            {
                                //リストにコピーする
                                DataCopy(r);
                            }
                        }
                    }
                }
                else //チェックがない場合は選択している行だけをコピーする
                {
                    if (dataGridView_ClickPostMyPageList.SelectedRows.Count < 1)
                    {
                        // With no check and no selection there is nothing to copy. This return
                        // still passes through finally, so controls are re-enabled and
                        // nDataSavedFlg is left untouched.
                        return;
                    }

                    // Each selected row is copied by its grid index. DataCopy reads the cells
                    // straight away, and all copying ends before DataPaste inserts anything, so
                    // the later inserts at the top cannot shift which rows were read.
                    for (int i = 0; i < dataGridView_ClickPostMyPageList.SelectedRows.Count; i++)
                    {
                        //リストにコピーする
                        DataCopy(dataGridView_ClickPostMyPageList.SelectedRows[i].Index);
                    }
                }

                //リストからDataGridViewに貼り付ける
                DataPaste();



                // This is reached only after the paste finishes. An exception before this point
                // leaves the flag unchanged and, with no catch in this method, propagates to the
                // caller after finally runs.
                nDataSavedFlg = false;
            }
            finally
            {
                //フォームのコントロールを使用可能にする
                ControlEnable(true);
            }
        }
        private void btn_SelectRowAdd_Click(object sender, EventArgs e)
        {
            SelectRowAdd();
        }

        private void btn_AllCheckOff_Click_1(object sender, EventArgs e)
        {
            AllCheckOffClickPostMyPageList();
        }

        /// <summary>
        /// Sets the Check cell of every row to false, including hidden rows, because the loop walks
        /// RowCount rather than only the visible rows.
        /// </summary>
        void AllCheckOffClickPostMyPageList()
        {

            for (int r = 0; r < dataGridView_ClickPostMyPageList.RowCount; r++)
            {
                dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value = false;
            }
        }


        /// <summary>
        /// Copies seven values from row r into a new stDataList01 and appends it to DataList: the
        /// check state, the article and the five destination and note texts. Tracking numbers,
        /// shipping status and other columns are not copied, so a pasted row starts without them.
        /// </summary>
        void DataCopy(int r)
        {
            stDataList01 stGetData = new stDataList01();

            stGetData.nCheck = Convert.ToBoolean(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value);
            stGetData.strArticleProduct = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ArticleProduct)].Value);
            stGetData.strDestinationZipCode = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].Value);
            stGetData.strDestinationAddress = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationAddress)].Value);
            stGetData.strDestinationName = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationName)].Value);
            stGetData.strDestinationHonorific = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationHonorific)].Value);
            stGetData.strNote = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Note)].Value);
            
            DataList.Add(stGetData);
        }

        /// <summary>
        /// Asks AddRowClickPostMyPageList for a row at index r = 0, 1, 2 and so on, once per
        /// DataList entry, so the copies land at the top in DataList order. For example, three
        /// entries fill rows 0 to 2. r only advances when the add succeeds, so after a failed add
        /// the next entry targets the same index. Each pasted row is marked checked, has its six
        /// text cells filled, and is locked.
        /// </summary>
        void DataPaste()
        {
            int r = 0;

            foreach (stDataList01 item in DataList)
            {
                //行を挿入する
                if (AddRowClickPostMyPageList(r))
                {
                    //チェックを入れる
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value = true;
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ArticleProduct)].Value = item.strArticleProduct;
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].Value = item.strDestinationZipCode;
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationAddress)].Value = item.strDestinationAddress;
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationName)].Value = item.strDestinationName;
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationHonorific)].Value = item.strDestinationHonorific;
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Note)].Value = item.strNote;

                    // The row is locked after its cells are written. The DoEvents call that
                    // follows lets the grid repaint between rows during a long paste.
                    SetLockClickPostMyPageListRow(r);
                    //画面の表示を更新する
                    Application.DoEvents();

                    r++;
                }
            }
        }

        /// <summary>
        /// Non-empty text runs Search and enables btn_AllDisplay so the filter can be undone. Empty
        /// text just shows every row. The return value of Search is ignored, so a search with no
        /// match leaves every row hidden.
        /// </summary>
        private void btn_Search_Click(object sender, EventArgs e)
        {
            try
            {
                ControlEnable(false);

                //検索テキストが空白じゃなかったら検索を呼び出します
                if (text_Search.Text.Length > 0)
                {
                    Search(text_Search.Text);
                    btn_AllDisplay.Enabled = true;
                }
                else //空白だったら全件表示に変更する
                {
                    AllDisplayClickPostMyPageList();
                }

            }
            finally
            {
                ControlEnable(true);
            }
        }

        /// <summary>
        /// Keeps btn_Search enabled only while the search box holds text.
        /// </summary>
        private void text_Search_TextChanged(object sender, EventArgs e)
        {
            //検索テキストが空白じゃなかったら検索するボタンを有効化します
            if (text_Search.Text.Length > 0)
            {
                btn_Search.Enabled = true;
            }
            else //空白だったら検索するボタンを無効化します
            {
                btn_Search.Enabled = false;
            }
        }

        /// <summary>
        /// Filters the grid to rows where any searched cell contains strSearchWord. The match uses
        /// String.IndexOf(string), which is case-sensitive and culture-sensitive. Returns true if
        /// at least one cell matched. An empty word returns true without touching the grid, and an
        /// empty grid returns false. Exceptions are swallowed and the result so far is returned.
        /// </summary>
        bool Search(string strSearchWord)
        {
            //検索テキストが空白なら何もしない
            if (strSearchWord.Length < 1)
            {
                return true;
            }

            if (dataGridView_ClickPostMyPageList.RowCount < 1)
            {
                return false;
            }

            bool nResult = false;

            // Resetting first clears the red text and hidden rows left by an earlier search or
            // status filter, so each search starts from the full grid.
            try
            {
                //まずは全件表示にする
                AllDisplayClickPostMyPageList();

                //dataGridViewを走査する
                for (int r = 0; r < dataGridView_ClickPostMyPageList.RowCount; r++)
                {
                    // Each row starts hidden and is shown again on a matching cell. Every matching
                    // cell is turned red, not just the first, so searching "abc" in a row that has
                    // "xabc" in two columns shows the row and colours both cells.
                    dataGridView_ClickPostMyPageList.Rows[r].Visible = false;

                    // Only columns with an index below _MaxColumn minus one are searched.
                    // AllDisplayClickPostMyPageList resets the same column range.
                    for (int c = 0; c < sc.ConvertToInt32(enumClickPostMyPageList._MaxColumn) - 1; c++)
                    {
                        if (sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[r].Cells[c].Value).IndexOf(strSearchWord) >= 0)
                        {
                            dataGridView_ClickPostMyPageList.Rows[r].Visible = true;

                            //明示的に文字の色を赤に変更
                            dataGridView_ClickPostMyPageList.Rows[r].Cells[c].Style.ForeColor = Color.Red;

                            nResult = true;
                        }
                    }
                }
            }
            catch
            {
            }

            return nResult;
        }

        private void chkBox_BrowserDisplay_CheckedChanged(object sender, EventArgs e)
        {
            // Panel2 is collapsed while the box is unchecked and shown while it is checked.
            splitContainerMain.Panel2Collapsed = !chkBox_BrowserDisplay.Checked;
        }


        
        /// <summary>
        /// Shows all rows again, with form controls disabled during the reset and re-enabled in
        /// finally.
        /// </summary>
        private void btn_AllDisplay_Click(object sender, EventArgs e)
        {
            try
            {
                ControlEnable(false);
                AllDisplayClickPostMyPageList();
            }
            finally
            {
                ControlEnable(true);
            }
        }

        /// <summary>
        /// Undoes both Search and the status filters. Every row becomes visible, and the searched
        /// column range gets black text. The status filter check boxes keep whatever state they are
        /// in.
        /// </summary>
        void AllDisplayClickPostMyPageList()
        {
            if (dataGridView_ClickPostMyPageList.RowCount < 1)
            {
                return;
            }

            //dataGridViewを走査する
            for (int r = 0; r < dataGridView_ClickPostMyPageList.RowCount; r++)
            {
                dataGridView_ClickPostMyPageList.Rows[r].Visible = true;

                //色を元に戻します
                for (int c = 0; c < sc.ConvertToInt32(enumClickPostMyPageList._MaxColumn) - 1; c++)
                {
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[c].Style.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Reads all four status check boxes. If any box is checked, every row is hidden first and
        /// then the rows for each checked status are shown, giving their union; for example,
        /// checking NotShipping and Delivered shows rows with either status. If no box is checked,
        /// every row is shown again.
        /// </summary>
        private void chkBox_Extraction_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBox_Extraction_NotShipping.Checked ||
                        chkBox_Extraction_ShipPreparation.Checked ||
                        chkBox_Extraction_Shipping.Checked ||
                        chkBox_Extraction_Delivered.Checked)
            {
                ExtractionClearShippingStatus(false);
            }
            else
            {
                ExtractionClearShippingStatus(true);
            }

            if (chkBox_Extraction_NotShipping.Checked)
            {
                ExtractionShippingStatus(PublicValue.enumShippingStatus.NotShipping);
            }

            if (chkBox_Extraction_ShipPreparation.Checked)
            {
                ExtractionShippingStatus(PublicValue.enumShippingStatus.ShipPreparation);
            }

            if (chkBox_Extraction_Shipping.Checked)
            {
                ExtractionShippingStatus(PublicValue.enumShippingStatus.Shipping);
            }

            if (chkBox_Extraction_Delivered.Checked)
            {
                ExtractionShippingStatus(PublicValue.enumShippingStatus.Delivered);
            }

        }

        /// <summary>
        /// Sets Visible on every row. Passing false prepares for the ExtractionShippingStatus
        /// calls, which only add rows; passing true shows everything.
        /// </summary>
        void ExtractionClearShippingStatus(bool nVisible)
        {
            for (int r = 0; r < dataGridView_ClickPostMyPageList.RowCount; r++)
            {
                dataGridView_ClickPostMyPageList.Rows[r].Visible = nVisible;
            }
        }
        /// <summary>
        /// Shows the rows whose label print Tag equals Print and whose RegistDateTime is no more
        /// than seven days ago, and returns how many there are. For example, a row registered three
        /// days ago passes, because now is still before registration plus seven days; a row
        /// registered eight days ago does not. If conversion of the date throws, that row is left
        /// out. Rows that fail the test are not hidden, so the caller must hide them first.
        /// </summary>
        private int LabelPrintActive()
        {
            int nCount = 0;
            for (int r = 0; r < dataGridView_ClickPostMyPageList.RowCount; r++)
            {
                bool nDateTime = false;
                try
                {
                    DateTime dt = Convert.ToDateTime(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.RegistDateTime)].Value);
                    if (DateTime.Now <= dt.AddDays(7))
                    {
                        nDateTime = true;
                    }
                }
                catch
                {
                }

                bool nLabelPrint = false;

                if (sc.ConvertToInt32(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Tag) == sc.ConvertToInt32(PublicValue.enumClickPost_LabelPrint.Print))
                {
                    nLabelPrint = true;
                }

                if (nDateTime & nLabelPrint)
                {
                    dataGridView_ClickPostMyPageList.Rows[r].Visible = true;
                    nCount++;
                }
            }
            return nCount;
        }

        /// <summary>
        /// Shows the rows whose LabelExpirationDate Tag is not 1 and returns the count.
        /// SetStatusAndStyleAtClickPostMyPageList sets that Tag to 1 when it finds a label expired,
        /// so this keeps the rows not marked as expired. Like the other filters, it never hides a
        /// row.
        /// </summary>
        private int ExtractionLabelActive()
        {
            int nCount = 0;
            for (int r = 0; r < dataGridView_ClickPostMyPageList.RowCount; r++)
            {
                if (sc.ConvertToInt32(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.LabelExpirationDate)].Tag) != 1)
                {
                    dataGridView_ClickPostMyPageList.Rows[r].Visible = true;
                    nCount++;
                }
            }
            return nCount;
        }
        /// <summary>
        /// Shows each row whose ShippingStatus Tag equals eShippingStatus and returns how many.
        /// Rows that differ are left as they were, which is why calls for several statuses add up.
        /// </summary>
        private int ExtractionShippingStatus(PublicValue.enumShippingStatus eShippingStatus)
        {
            int nCount = 0;
            for (int r = 0; r < dataGridView_ClickPostMyPageList.RowCount; r++)
            {
                if (sc.ConvertToInt32(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingStatus)].Tag) == sc.ConvertToInt32(eShippingStatus))
                {
                    dataGridView_ClickPostMyPageList.Rows[r].Visible = true;
                    nCount++;
                }
            }
            return nCount;
        }



        /// <summary>
        /// Toggles ship preparation on the checked or selected rows, then calls
        /// ActionButtonEnable(true). The returned row count is not used.
        /// </summary>
        private void btn_SetShipPreparation_Click(object sender, EventArgs e)
        {
            SetShipPreparation(true);

            // 出荷ステータス
            ActionButtonEnable(true);
        }

        /// <summary>
        /// Bulk form of the method. The 0 passed on is overwritten by the loop in the two-argument
        /// overload.
        /// </summary>
        int SetShipPreparation(bool nSelectOnly)
        {
            return SetShipPreparation(nSelectOnly, 0);
        }

        /// <summary>
        /// Toggles ship preparation for the chosen rows, redraws each one, and returns how many
        /// rows were visited. Rows are chosen as in LabelPrint: checked rows if any is checked,
        /// otherwise selected rows, or only row r when nSelectOnly is false. Rows already Shipping
        /// or Delivered are counted even though ChangeShippingStatus leaves them unchanged. An
        /// exception stops the loop and returns the count so far.
        /// </summary>
        int SetShipPreparation(bool nSelectOnly,int r)
        {
            int nCount = 0;

            try
            {
                if (nSelectOnly)
                {
                    bool nCheckOn = false;

                    if (GetCheckCountClickPostMyPageList() > 0)
                    {
                        nCheckOn = true;
                    }
                    else
                    {
                        nCheckOn = false;
                    }

                    //一括チェック画面
                    for (r = 0; r < dataGridView_ClickPostMyPageList.RowCount; r++)
                    {
                        if (nCheckOn)
                        {
                            if (Convert.ToBoolean(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value))
                            {
                                //OK
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (dataGridView_ClickPostMyPageList.Rows[r].Selected)
                            {
                                //OK
                            }
                            else
                            {
                                continue;
                            }
                        }

                        ChangeShippingStatus(r);
                        SetStatusAndStyleAtClickPostMyPageList(r);

                        nCount++;
                    }
                }
                else
                {
                    ChangeShippingStatus(r);
                    SetStatusAndStyleAtClickPostMyPageList(r);

                    nCount++;
                }
            }
            catch
            {
            }

            return nCount;
        }

        /// <summary>
        /// Switches the ShippingStatus Tag between ShipPreparation and NotShipping and writes the
        /// matching display text to the cell's Value. Shipping and Delivered rows are left alone,
        /// and any other Tag value becomes ShipPreparation. For example, NotShipping becomes
        /// ShipPreparation, and a second call turns it back. Row colours are not changed here, so
        /// callers follow with SetStatusAndStyleAtClickPostMyPageList.
        /// </summary>
        void ChangeShippingStatus(int r)
        {
            int nStatus = sc.ConvertToInt32(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingStatus)].Tag);

            //発送済は変更しない
            if (nStatus == sc.ConvertToInt32(PublicValue.enumShippingStatus.Shipping))
            {
                return;
            }

            //配達完了済も変更しない
            if (nStatus == sc.ConvertToInt32(PublicValue.enumShippingStatus.Delivered))
            {
                return;
            }

            if (nStatus == sc.ConvertToInt32(PublicValue.enumShippingStatus.ShipPreparation))
            {
                dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingStatus)].Value = val_opt.stShippingStatusData.strNotShipping;
                dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingStatus)].Tag = PublicValue.enumShippingStatus.NotShipping;

                nDataSavedFlg = false;
            }
            else
            {
                dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingStatus)].Value = val_opt.stShippingStatusData.strShipPreparation;
                dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingStatus)].Tag = PublicValue.enumShippingStatus.ShipPreparation;

                nDataSavedFlg = false;
            }
        }


        #region SetStatusAndStyleAtClickPostMyPageList

        /// <summary>
        /// Redraws row r from its cells and Tags in a fixed order, where later steps overwrite
        /// earlier colours: the alternating background, then the label print state, then the
        /// shipping status, then label expiry. For example, a NotShipping row with Tag Print that
        /// was registered eight days ago first gets the not-printed colours and then the time-over
        /// colours, which win. Shipping and Delivered rows return before the expiry step, so they
        /// keep their status colours.
        /// </summary>
        void SetStatusAndStyleAtClickPostMyPageList(int r)
        {
            // Even indexes take the grid's normal row background and odd indexes the alternating
            // one, so r = 3 gets AlternatingRowsDefaultCellStyle.BackColor. This also replaces any
            // background left from an earlier redraw.
            if (r % 2 == 0)
            {
                dataGridView_ClickPostMyPageList.Rows[r].DefaultCellStyle.BackColor = dataGridView_ClickPostMyPageList.RowsDefaultCellStyle.BackColor;
            }
            else
            {
                dataGridView_ClickPostMyPageList.Rows[r].DefaultCellStyle.BackColor = dataGridView_ClickPostMyPageList.AlternatingRowsDefaultCellStyle.BackColor;
            }




            //送り状番号がなければ印字前
            string strTrackingNumber = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingTrackingNumber)].Value);
            string strTrackingNumberMultiPrint = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingTrackingNumberMultiPrint)].Value);

            // Without a tracking number, the label column text comes from the existing Tag, which
            // is not changed. With a tracking number, the Tag is recomputed from whether a PDF
            // file exists.
            if (strTrackingNumber.Length < 1)
            {
                int nStatus = sc.ConvertToInt32(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Tag);

                // Only the Print state also recolours the whole row, using the not-printed back
                // and fore colours.
                if(nStatus == sc.ConvertToInt32(PublicValue.enumClickPost_LabelPrint.Print))
                {
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Value = val_opt.stClickPost_LabelPrintData.strClickPost_LabelPrint_Print;
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Style.ForeColor = Color.LightGray;
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].InheritedStyle.ForeColor = Color.LightGray;
                    dataGridView_ClickPostMyPageList.Rows[r].DefaultCellStyle.BackColor = val_opt.clrShippingStatus_NotPrint_BackColor;
                    dataGridView_ClickPostMyPageList.Rows[r].DefaultCellStyle.ForeColor = val_opt.clrShippingStatus_NotPrint_ForeColor;
                }
                
                if (nStatus == sc.ConvertToInt32(PublicValue.enumClickPost_LabelPrint.Printed))
                {
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Value = val_opt.stClickPost_LabelPrintData.strClickPost_LabelPrint_Printed;
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Style.ForeColor = Color.LightGray;
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].InheritedStyle.ForeColor = Color.LightGray;
                }

                if (nStatus == sc.ConvertToInt32(PublicValue.enumClickPost_LabelPrint.NotPrint))
                {
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Value = val_opt.stClickPost_LabelPrintData.strClickPost_LabelPrint_NotPrint;
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Style.ForeColor = Color.Black;
                }
            }
            else
            {
                // As in LabelPrint, a non-empty multi-print number replaces the single number,
                // here for the PDF lookup.
                if(strTrackingNumberMultiPrint.Length > 0)
                {
                    strTrackingNumber = strTrackingNumberMultiPrint;
                }

                //送り状番号がある場合は送り状PDFファイルがあるか無いか調べる
                if (ExistPdfFile(strTrackingNumber))
                {
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Value = val_opt.stClickPost_LabelPrintData.strClickPost_LabelPrint_Printed;
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Tag = PublicValue.enumClickPost_LabelPrint.Printed;

                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Style.ForeColor = Color.LightGray;
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].InheritedStyle.ForeColor = Color.LightGray;

                }
                else
                {
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Value = val_opt.stClickPost_LabelPrintData.strClickPost_LabelPrint_NotPrint;
                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Tag = PublicValue.enumClickPost_LabelPrint.NotPrint;

                    dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Style.ForeColor = Color.Black;
                }
            }

            //出荷ステータス
            int nShippingStatus = sc.ConvertToInt32(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingStatus)].Tag);
            // The status text is rewritten from the Tag. NotShipping changes no colours, so the
            // row keeps the colours the earlier steps set.
            if (nShippingStatus == sc.ConvertToInt32(PublicValue.enumShippingStatus.NotShipping))
            {
                dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingStatus)].Value = val_opt.stShippingStatusData.strNotShipping;
            }
            if (nShippingStatus == sc.ConvertToInt32(PublicValue.enumShippingStatus.ShipPreparation))
            {
                dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingStatus)].Value = val_opt.stShippingStatusData.strShipPreparation;

                dataGridView_ClickPostMyPageList.Rows[r].DefaultCellStyle.BackColor = val_opt.clrShippingStatus_ShipPreparation_BackColor;
                dataGridView_ClickPostMyPageList.Rows[r].DefaultCellStyle.ForeColor = val_opt.clrShippingStatus_ShipPreparation_ForeColor;
            }
            // Shipping and Delivered rows stop inside their branches, so the expiry test below
            // never marks them and their LabelExpirationDate Tag stays as it was.
            if (nShippingStatus == sc.ConvertToInt32(PublicValue.enumShippingStatus.Shipping))
            {
                dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingStatus)].Value = val_opt.stShippingStatusData.strShipping;

                dataGridView_ClickPostMyPageList.Rows[r].DefaultCellStyle.BackColor = val_opt.clrShippingStatus_Shipped_BackColor;
                dataGridView_ClickPostMyPageList.Rows[r].DefaultCellStyle.ForeColor = val_opt.clrShippingStatus_Shipped_ForeColor;

                return; //発送済みは色を付けないでおく
            }
            if (nShippingStatus == sc.ConvertToInt32(PublicValue.enumShippingStatus.Delivered))
            {
                dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingStatus)].Value = val_opt.stShippingStatusData.strDelivered;

                dataGridView_ClickPostMyPageList.Rows[r].DefaultCellStyle.BackColor = val_opt.clrShippingStatus_Delivered_BackColor;
                dataGridView_ClickPostMyPageList.Rows[r].DefaultCellStyle.ForeColor = val_opt.clrShippingStatus_Delivered_ForeColor;

                return; //発送済みは色を付けないでおく
            }


            //リンク表示の有効期限の表示
            if (sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.LabelExpirationDate)].Value).Length > 0)
            {
                // When the cell holds an expiry date, the label counts as expired once the current
                // time reaches that date. A value that fails conversion is ignored.
                try
                {
                    DateTime dt = Convert.ToDateTime(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.LabelExpirationDate)].Value);
                    if (DateTime.Now >= dt)
                    {
                        dataGridView_ClickPostMyPageList.Rows[r].DefaultCellStyle.BackColor = val_opt.clrShippingStatus_LabelTimeOver_BackColor;
                        dataGridView_ClickPostMyPageList.Rows[r].DefaultCellStyle.ForeColor = val_opt.clrShippingStatus_LabelTimeOver_ForeColor;
                        dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.LabelExpirationDate)].Tag = 1;
                    }
                }
                catch
                {
                }
            }
            else
            {
                // Without an expiry date, the test falls back to RegistDateTime plus seven days: a
                // row registered at noon on one day is treated as expired from noon seven days
                // later. Either way, an expired row gets Tag 1, which ExtractionLabelActive reads.
                try
                {
                    DateTime dt = Convert.ToDateTime(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.RegistDateTime)].Value);
                    if (DateTime.Now >= dt.AddDays(7))
                    {
                        dataGridView_ClickPostMyPageList.Rows[r].DefaultCellStyle.BackColor = val_opt.clrShippingStatus_LabelTimeOver_BackColor;
                        dataGridView_ClickPostMyPageList.Rows[r].DefaultCellStyle.ForeColor = val_opt.clrShippingStatus_LabelTimeOver_ForeColor;
                        dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.LabelExpirationDate)].Tag = 1;
                    }
                }
                catch
                {
                }
            }
        }
        #endregion




        /// <summary>
        /// Shows frmLogin as a modal dialog with a taskbar entry, then calls ChangeLoginID once the
        /// dialog closes, whatever the dialog returned. Form controls are disabled in the meantime
        /// and re-enabled in finally.
        /// </summary>
        private void toolStripBtn_Login_Click(object sender, EventArgs e)
        {
            try
            {
                ControlEnable(false);

                frmLogin.ShowInTaskbar = true;
                frmLogin.ShowDialog();

                ChangeLoginID();
            }
            finally
            {
                ControlEnable(true);
            }

        }

    }
}
