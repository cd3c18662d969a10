/*
 * Loads shipment rows from a database table into the list grid, writes edited grid rows back,
 * drives two embedded WebView2 browsers, and handles the version and license dialogs. Loading and
 * saving follow one sequence on the shared DBAccess object: connect, open, set the table name,
 * flag the fields, fetch all rows, move values row by row through DBAccess's value fields, and
 * close the database in finally. Long loops and waits pump Application.DoEvents and test nStop, so
 * a cancel click is seen between rows or polls. Browser waits spin until a load flag in val_opt
 * turns true or a tick-count deadline passes. When the HTMLSourceOutput option is on, each step
 * writes trace lines to text files under the log folder.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using SolleDor;

namespace Evnovex
{
    public partial class frm_Main : Form
    {
        //"【Private メソッド】
        #region "【データ関係メソッド】"

        /// <summary>
        /// データ読込         
        /// </summary>
        /// <returns></returns>
        private bool LoadDataClickPostMyPageList()
        {
            // Starts as null so the finally block can tell whether the trace file was ever opened
            // before closing it.
            StreamWriter wr = null;

            // Every exit from this try, including the early returns for no data and for a stop
            // request, runs the finally block, which closes the database, sorts the grid, selects
            // the first row and shows the grid again.
            try
            {
                //"【グリッド表示切替】
                this.dataGridView_ClickPostMyPageList.Visible = false;

                //"【画面初期化共通 処理】
                InitializeClickPostMyPageList();

                //"【各種共有項目編集 処理】
                StartProcessSetting();

                //"【メッセージクリア】
                toolStripStatusLabelSet("取得中");

                //"【進捗バー】
                ToolStripProgressBarInitial(this.dataGridView_ClickPostMyPageList.RowCount);

                //"【データベース接続】
                DBAccess.ConnectDataBase();

                //"【データベースオープン】
                DBAccess.OpenDataBase();

                //"【テーブル名 指定】
                DBAccess.SetTableName("TABLE01");

                //"【データ項目 指定】
                DBAccess.nFeildUse_N01 = true;
                // These flags, with the one on the line above, are set for every field the row
                // loop below reads back from DBAccess, and the save method sets the same set of
                // flags.
                DBAccess.nFeildUse_ID = true;
                DBAccess.nFeildUse_D01 = true;
                DBAccess.nFeildUse_T01 = true;
                DBAccess.nFeildUse_T02 = true;
                DBAccess.nFeildUse_T03 = true;
                DBAccess.nFeildUse_T04 = true;
                DBAccess.nFeildUse_T05 = true;
                DBAccess.nFeildUse_T06 = true;
                DBAccess.nFeildUse_N02 = true;
                DBAccess.nFeildUse_C01 = true;
                DBAccess.nFeildUse_D02 = true;
                DBAccess.nFeildUse_N03 = true;
                DBAccess.nFeildUse_T08 = true;
                DBAccess.nFeildUse_T09 = true;
                DBAccess.nFeildUse_T10 = true;
                DBAccess.nFeildUse_T11 = true;
                DBAccess.nFeildUse_T12 = true;

                //"【データ取得 共通－全データ取得】
                if (DBAccess.GetDataAllSet() <= 0)
                {
                    // A fetch result of zero or less counts as success with nothing to show, so
                    // the grid stays as it was after initialization.
                    return true;
                }

                //"【進捗バー】
                ToolStripProgressBarInitial(DBAccess.m_dsProduct.Tables[0].Rows.Count);

                //[出力確認]
                if (val_opt.Option.HTMLSourceOutput)
                {
                    //[出力ファイル新規作成]
                    wr = new StreamWriter(val_opt.strOutputLogFolder + "\\torbetix\\evnovex\\LoadDataClickPostMyPageList.txt", false);
                }

                //"【データセット内の データテーブル分 処理の繰り返し】
                foreach (DataTable dt in DBAccess.m_dsProduct.Tables)
                {
                    // Counts only the rows this loop adds, and it is used as the grid row index.
                    // That index matches Rows.Add only when the grid holds no rows before the loop
                    // starts.
                    int nRow = 0;

                    //"【指定データテーブル内の データ行分 処理の繰り返し】
                    foreach (DataRow dr in dt.Rows)
                    {
                        //"【強制処理終了】
                        Application.DoEvents();

                        //"【指定の キャンセル ボタンがクリックされるのを待つ】
                        if (nStop)
                        {
                            //"【メッセージクリア】
                            strStopMessage = "データ読込の中止";
                            // Rows added before the stop stay in the grid, and the finally block
                            // still sorts and shows them. The caller gets false.
                            return false;
                        }

                        //"【選択データ の値格納】
                        DBAccess.SetDataField(dr);

                        //" IDのデータがNullでない時 
                        if (DBAccess.strValue_ID.Length >= 1)
                        {
                            //"【対象行 追加】
                            this.dataGridView_ClickPostMyPageList.Rows.Add();

                            //"チェックボックスがON 
                            if (DBAccess.decValue_N01 == 1)
                            {
                                //"【チェック】ON
                                this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.Check].Value = true;
                            }
                            else
                            {
                                //"【チェック】OFF
                                this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.Check].Value = false;
                            }

                            //"【内部番号】12桁ゼロ埋め編集入出力
                            string strInternalNumber;
                            // The converted ID is formatted to 12 digits, so 42 becomes
                            // "000000000042". Because the cell holds this padded string, the
                            // descending sort on this column in finally follows numeric order.
                            int nInternalNumber = sc.ConvertToInt32Plus(DBAccess.strValue_ID);
                            strInternalNumber = nInternalNumber.ToString("000000000000");
                            // Save reads this cell back as the row key, and any row whose cell is
                            // empty is skipped there.
                            this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.ShippingInternalNumber].Value = strInternalNumber;

                            //"【申込日時】文字列編集入出力
                            this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.RegistDateTime].Value = DBAccess.dtValue_D01;

                            //"【お問い合わせ番号】文字列編集入出力
                            this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.ShippingTrackingNumber].Value = DBAccess.strValue_T01;
                            // The Tag carries strValue_T10 with the visible T01 text. The save
                            // method reads this Tag back into strValue_T10, so the value survives
                            // a load and save round trip without being shown.
                            this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.ShippingTrackingNumber].Tag = DBAccess.strValue_T10;

                            //"【お問い合わせ番号 複数印刷】文字列編集入出力
                            this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.ShippingTrackingNumberMultiPrint].Value = DBAccess.strValue_T12;

                            //"【物品】コンボボックス選択
                            SetComboBoxCellArticleProduct(nRow, DBAccess.strValue_T02, true);

                            //"【宛先郵便番号】文字列編集入出力
                            this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.DestinationZipCode].Value = DBAccess.strValue_T03;

                            //"【宛先住所】文字列編集入出力
                            this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.DestinationAddress].Value = DBAccess.strValue_T04;

                            //"【宛先名前】文字列編集入出力
                            this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.DestinationName].Value = DBAccess.strValue_T05;

                            //"【敬称】文字列編集入出力
                            this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.DestinationHonorific].Value = DBAccess.strValue_T06;

                            //"【印刷備考】文字列編集入出力
                            if (sc.ConvertToInt32(DBAccess.decValue_N02) == (int)PublicValue.enumClickPost_LabelPrint.Print)
                            {
                                // The print state is kept in the Tag as an enum value, not as the
                                // cell's Value. Save converts the Tag back to an int. A stored
                                // value that matches none of the three members leaves the Tag
                                // untouched.
                                this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.ClickPost_LabelPrint].Tag = PublicValue.enumClickPost_LabelPrint.Print;
                            }
                            if (sc.ConvertToInt32(DBAccess.decValue_N02) == (int)PublicValue.enumClickPost_LabelPrint.Printed)
                            {
                                this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.ClickPost_LabelPrint].Tag = PublicValue.enumClickPost_LabelPrint.Printed;
                            }
                            if (sc.ConvertToInt32(DBAccess.decValue_N02) == (int)PublicValue.enumClickPost_LabelPrint.NotPrint)
                            {
                                this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.ClickPost_LabelPrint].Tag = PublicValue.enumClickPost_LabelPrint.NotPrint;
                            }

                            //"【送料】文字列編集入出力
                            if (DBAccess.decValue_C01 > 0)
                            {
                                // Only a positive amount is shown. An amount of 0 or less leaves
                                // the cell empty.
                                this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.ShippingExpenses].Value = DBAccess.decValue_C01;
                            }
                            else
                            {
                                this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.ShippingExpenses].Value = null;    // <<0 表示空欄>>
                            }
                            // strValue_T11 rides along in the Tag of the same cell and is written
                            // back from that Tag on save.
                            this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.ShippingExpenses].Tag = DBAccess.strValue_T11;

                            //"【ラベル有効期限】文字列編集入出力
                            if (DBAccess.dtValue_D02.Year > 1970)
                            {
                                // For example, a stored date in 1970 or earlier fails the Year
                                // check and the cell is left empty, so only later dates are shown.
                                this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.LabelExpirationDate].Value = DBAccess.dtValue_D02;
                            }
                            else
                            {
                                this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.LabelExpirationDate].Value = null;    // <<NULL 日付データ有効期限なし>>
                            }

                            //"【発送状況】文字列編集入出力
                            if (sc.ConvertToInt32(DBAccess.decValue_N03) == (int)PublicValue.enumShippingStatus.NotShipping)
                            {
                                // Like the print state, the shipping status lives in the Tag as an
                                // enum value. These checks are independent ifs, and a value
                                // outside the four members leaves the Tag unset.
                                this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.ShippingStatus].Tag = (PublicValue.enumShippingStatus.NotShipping);
                            }
                            if (sc.ConvertToInt32(DBAccess.decValue_N03) == (int)PublicValue.enumShippingStatus.ShipPreparation)
                            {
                                this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.ShippingStatus].Tag = (PublicValue.enumShippingStatus.ShipPreparation);
                            }
                            if (sc.ConvertToInt32(DBAccess.decValue_N03) == (int)PublicValue.enumShippingStatus.Shipping)
                            {
                                this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.ShippingStatus].Tag = (PublicValue.enumShippingStatus.Shipping);
                            }
                            if (sc.ConvertToInt32(DBAccess.decValue_N03) == (int)PublicValue.enumShippingStatus.Delivered)
                            {
                                this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.ShippingStatus].Tag = (PublicValue.enumShippingStatus.Delivered);
                            }

                            //"【配送会社】文字列編集入出力
                            this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.ShippingCompany].Value = DBAccess.strValue_T08;

                            //"【備考】文字列編集入出力
                            this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.Note].Value = DBAccess.strValue_T09;

                            //[出力確認]
                            if (val_opt.Option.HTMLSourceOutput)
                            {
                                //[出力ファイル新規作成]
                                string strLine = "Select/内部番号:" + DBAccess.strValue_ID +
                                                 "/申込日時:" + DBAccess.dtValue_D01.ToString("yyyy/MM/dd HH:mm:ss") +
                                                 "/お問い合わせ番号:" + DBAccess.strValue_T01 +
                                                 "/お届け先氏名:" + DBAccess.strValue_T05;

                                // wr is non-null here because it was opened above under the same
                                // option check. Each added row writes one "Select/" line.
                                wr.WriteLine(strLine);
                            }

                            //"【内部番号 項目】未入力 判定
                            if (sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[nRow].Cells[(int)enumClickPostMyPageList.ShippingInternalNumber].Value).Length > 0)
                            {
                                // Rows that have an internal number are locked by passing true.
                                // The other call leaves the second argument at its default.
                                SetLockClickPostMyPageListRow(nRow, true);
                            }
                            else
                            {
                                SetLockClickPostMyPageListRow(nRow);
                            }

                            //"【行 Cell スタイル変更】
                            SetStatusAndStyleAtClickPostMyPageList(nRow);

                            //"【読込行 +1】
                            nRow++;

                            //"【進捗バー】
                            ToolStripProgressBarCount(nRow);
                        }
                    }
                }

                // Reached after every table and row has been read. The progress count equals the
                // number of grid rows added.
                return true;
            }
            catch
            {
                // Any exception here is swallowed without a message, unlike the save path. The
                // finally block still closes the database and restores the grid.
                return false;
            }
            finally
            {
                //"【データベース切断】
                DBAccess.CloseDataBase();

                //"【進捗バー】
                ToolStripProgressBarEnd();

                //"【メッセージクリア】
                toolStripStatusLabelSet("");

                //"【ソート機能】
                this.dataGridView_ClickPostMyPageList.Sort(dataGridView_ClickPostMyPageList.Columns[(int)enumClickPostMyPageList.ShippingInternalNumber], ListSortDirection.Descending);

                //"【先頭行 選択】
                if (dataGridView_ClickPostMyPageList.RowCount > 0)
                {
                    // All rows are deselected first, so after the sort the only selected row is
                    // the top one, which holds the highest internal number.
                    for (int i = 0; i < dataGridView_ClickPostMyPageList.RowCount; i++)
                    {
                        dataGridView_ClickPostMyPageList.Rows[i].Selected = false;
                    }
                    // The RowCount check above protects this index when the load added no rows.
                    dataGridView_ClickPostMyPageList.Rows[0].Selected = true;
                }

                //"【グリッド表示切替】
                this.dataGridView_ClickPostMyPageList.Visible = true;

                //"【グリッド編集中Cell】
                nSelColumnIndex = -1;
                // -1 in both the column and the row index marks that no grid cell is being edited
                // after a reload.
                nSelRowIndex = -1;

                //[出力確認]
                if (val_opt.Option.HTMLSourceOutput == true && wr != null)
                {
                    //[出力ファイルのクローズ]
                    wr.Close();
                }
            }
        }

        /// <summary>
        ///  データ保存
        /// </summary>
        /// <returns></returns>
        private bool SaveDataClickPostMyPageList()
        {
            // Stays null unless the trace option opens the file, and the finally block tests it
            // before closing.
            StreamWriter wr = null;

            // The finally block closes the database and clears the progress bar and status text on
            // success, stop, and exception alike.
            try
            {
                //" 各種共有項目編集 処理 "
                StartProcessSetting();

                //"【メッセージクリア】"
                toolStripStatusLabelSet("保存中");

                //"【処理行数初期化】"
                int nRow = 0;

                //"【進捗バー】"
                ToolStripProgressBarInitial(this.dataGridView_ClickPostMyPageList.RowCount);

                //"【データベース接続】"
                DBAccess.ConnectDataBase();

                //"【データベースオープン】"
                DBAccess.OpenDataBase();

                //"【テーブル名 指定】"
                DBAccess.SetTableName("TABLE01");

                //"【データ項目 指定】"
                DBAccess.nFeildUse_N01 = true;
                // The same field flags as in loading, so every value put into DBAccess below is
                // included in the select, update and insert calls.
                DBAccess.nFeildUse_ID = true;
                DBAccess.nFeildUse_D01 = true;
                DBAccess.nFeildUse_T01 = true;
                DBAccess.nFeildUse_T02 = true;
                DBAccess.nFeildUse_T03 = true;
                DBAccess.nFeildUse_T04 = true;
                DBAccess.nFeildUse_T05 = true;
                DBAccess.nFeildUse_T06 = true;
                DBAccess.nFeildUse_N02 = true;
                DBAccess.nFeildUse_C01 = true;
                DBAccess.nFeildUse_D02 = true;
                DBAccess.nFeildUse_N03 = true;
                DBAccess.nFeildUse_T08 = true;
                DBAccess.nFeildUse_T09 = true;
                DBAccess.nFeildUse_T10 = true;
                DBAccess.nFeildUse_T11 = true;
                DBAccess.nFeildUse_T12 = true;

                //"【既存データ の値格納】"
                DBAccess.GetDataAllSet();

                //[出力確認]"
                if (val_opt.Option.HTMLSourceOutput)
                {
                    //[出力ファイル新規作成]"
                    wr = new StreamWriter((val_opt.strOutputLogFolder + "\\torbetix\\evnovex\\SaveDataClickPostMyPageList.txt"), false);
                }

                //"【指定グリッド内の 行 分 処理の繰り返し】"
                for (int i = 0; i < this.dataGridView_ClickPostMyPageList.RowCount; i++)
                {
                    //"【強制処理終了】"
                    Application.DoEvents();

                    //"【指定の キャンセル ボタンがクリックされるのを待つ】"
                    if (nStop)
                    {
                        //"【メッセージクリア】"
                        strStopMessage = "データ保存の中止";
                        // Rows saved before the stop stay in the database. nDataSavedFlg is not
                        // set, because that happens only after the whole loop.
                        return false;
                    }

                    // The padded internal number from the grid is the row key. Rows with an empty
                    // key are skipped without any write, and
                    // GetNullShippingInternalNumberClickPostMyPageList counts exactly those rows.
                    string strID = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.ShippingInternalNumber].Value);

                    //" 選択データ が 全て未入力でない時　"
                    if (strID.Length >= 1)
                    {
                        //" チェックボックスがON"
                        if (Convert.ToBoolean(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.Check].Value) == true)
                        {
                            //"【チェック】ON"
                            DBAccess.decValue_N01 = 1;
                        }
                        else
                        {
                            //"【チェック】OFF"
                            DBAccess.decValue_N01 = 0;
                        }

                        //"【内部番号】文字列編集入出力"
                        DBAccess.strValue_ID = strID;

                        //"【申込日時】文字列編集入出力"
                        DBAccess.dtValue_D01 = sc.ConvertToDateTime(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.RegistDateTime].Value);

                        //"【お問い合わせ番号】文字列編集入出力"
                        DBAccess.strValue_T01 = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.ShippingTrackingNumber].Value);
                        // Restores strValue_T10 from the Tag that loading placed on the
                        // tracking-number cell.
                        DBAccess.strValue_T10 = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.ShippingTrackingNumber].Tag);

                        //"【お問い合わせ番号 複数印刷】文字列編集入出力"
                        DBAccess.strValue_T12 = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.ShippingTrackingNumberMultiPrint].Value);

                        //"【物品】文字列編集入出力"
                        DBAccess.strValue_T02 = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.ArticleProduct].Value);

                        //"【宛先郵便番号】文字列編集入出力"
                        DBAccess.strValue_T03 = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.DestinationZipCode].Value);

                        //"【宛先住所】文字列編集入出力"
                        DBAccess.strValue_T04 = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.DestinationAddress].Value);

                        //"【宛先名前】文字列編集入出力"
                        DBAccess.strValue_T05 = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.DestinationName].Value);

                        //"【敬称】文字列編集入出力"
                        DBAccess.strValue_T06 = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.DestinationHonorific].Value);

                        //"【印刷備考】文字列編集入出力"
                        DBAccess.decValue_N02 = sc.ConvertToInt32(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.ClickPost_LabelPrint].Tag);

                        //"【送料】文字列編集入出力"
                        DBAccess.decValue_C01 = sc.ConvertToDecimal(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.ShippingExpenses].Value);
                        // Restores strValue_T11 from the Tag on the shipping-cost cell.
                        DBAccess.strValue_T11 = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.ShippingExpenses].Tag);

                        //"【ラベル有効期限】文字列編集入出力"
                        DBAccess.dtValue_D02 = sc.ConvertToDateTime(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.LabelExpirationDate].Value);

                        //"【発送状況】文字列編集入出力"
                        DBAccess.decValue_N03 = sc.ConvertToInt32(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.ShippingStatus].Tag);

                        //"【配送会社】文字列編集入出力"
                        DBAccess.strValue_T08 = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.ShippingCompany].Value);

                        //"【備考】文字列編集入出力"
                        DBAccess.strValue_T09 = sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.Note].Value);

                        // Holds the return of the database write and is used only in the trace
                        // lines.
                        int nResult = 0;

                        //"【データ存在確認】"
                        int nSelect = DBAccess.DataBaseOnSelect();

                        // The match count picks the write. More than one match is deleted and
                        // reinserted, so for example three stored copies become one row. Exactly
                        // one match is updated, and none is inserted. DoEvents between calls keeps
                        // the window responsive, and a stop click is acted on at the next row.
                        Application.DoEvents();

                        //" データが 2件 以上 存在する場合"
                        if (nSelect > 1)
                        {
                            //"【一旦 データ削除】"
                            DBAccess.DataBaseDelete();

                            // Pumps messages between the delete and the insert. The stop flag is
                            // checked only at the top of the next row, so the insert still runs.
                            Application.DoEvents();

                            //"【入力データ挿入】"
                            nResult = DBAccess.DataBaseInsert();

                            //[出力確認]"
                            if (val_opt.Option.HTMLSourceOutput)
                            {
                                //[出力ファイル新規作成]"
                                string strLine = "Delete,Insert(" + nResult.ToString() + ")" +
                                                 "/内部番号:" + DBAccess.strValue_ID +
                                                 "/申込日時:" + DBAccess.dtValue_D01.ToString("yyyy/MM/dd HH:mm:ss") +
                                                 "/お問い合わせ番号:" + DBAccess.strValue_T01 +
                                                 "/お届け先氏名:" + DBAccess.strValue_T05;

                                // The trace line names the branch taken, "Delete,Insert", with the
                                // insert's return value in brackets.
                                wr.WriteLine(strLine);
                            }
                        }
                        //" データが 1件 存在する場合"
                        else if (nSelect == 1)
                        {
                            //"【入力データ更新】"
                            nResult = DBAccess.DataBaseUpdate();

                            //[出力確認]"
                            if (val_opt.Option.HTMLSourceOutput)
                            {
                                //[出力ファイル新規作成]"
                                string strLine = "Update(" + nResult.ToString() + ")" +
                                                 "/内部番号:" + DBAccess.strValue_ID +
                                                 "/申込日時:" + DBAccess.dtValue_D01.ToString("yyyy/MM/dd HH:mm:ss") +
                                                 "/お問い合わせ番号:" + DBAccess.strValue_T01 +
                                                 "/お届け先氏名:" + DBAccess.strValue_T05;

                                // The trace line starts with "Update" and the update's return
                                // value.
                                wr.WriteLine(strLine);
                            }
                        }
                        //" データが 存在しない場合"
                        else
                        {
                            //"【入力データ挿入】"
                            nResult = DBAccess.DataBaseInsert();

                            //[出力確認]"
                            if (val_opt.Option.HTMLSourceOutput)
                            {
                                //[出力ファイル新規作成]"
                                string strLine = "Insert(" + nResult.ToString() + ")" +
                                                 "/内部番号:" + DBAccess.strValue_ID +
                                                 "/申込日時:" + DBAccess.dtValue_D01.ToString("yyyy/MM/dd HH:mm:ss") +
                                                 "/お問い合わせ番号:" + DBAccess.strValue_T01 +
                                                 "/お届け先氏名:" + DBAccess.strValue_T05;

                                // The trace line starts with "Insert" and the insert's return
                                // value.
                                wr.WriteLine(strLine);
                            }
                        }

                        // The pre-increment makes the progress count one-based and advances it
                        // only for rows that were written, so skipped rows do not move the bar.
                        Application.DoEvents();

                        //"【処理行 +1】"
                        ToolStripProgressBarCount(++nRow);
                    }
                }

                //"【データ保存 有効化】"
                nDataSavedFlg = true;
                // Set only after every grid row has been handled. A stop or an exception leaves
                // nDataSavedFlg as it was.
                return true;
            }
            catch (Exception ex)
            {
                // An exception stops the loop. Rows already written stay written, the reason is
                // shown, and the caller gets false.
                MessageBox.Show(this, ex.Message, Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The database is closed by the finally block before the caller sees false.
                return false;
            }
            finally
            {
                //"【データベース切断】"
                DBAccess.CloseDataBase();

                //"【進捗バー】"
                ToolStripProgressBarEnd();

                //"【メッセージクリア】"
                toolStripStatusLabelSet("");

                //[出力確認]"
                if (val_opt.Option.HTMLSourceOutput == true && wr != null)
                {
                    //[出力ファイルのクローズ]"
                    wr.Close();
                }
            }
        }

        /// <summary>
        /// マイページ一覧：内部番号 未入力データ件数 取得
        /// </summary>
        /// <returns></returns>
        private int GetNullShippingInternalNumberClickPostMyPageList()
        {
            // Counts grid rows whose internal-number cell converts to an empty string. These are
            // the rows the save loop skips.
            int nResult = 0;

            //"【指定グリッド内の 行 分 処理の繰り返し】"
            for (int i = 0; i < this.dataGridView_ClickPostMyPageList.RowCount; i++)
            {
                //" 内部番号 が 未入力の時　"
                if (sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[i].Cells[(int)enumClickPostMyPageList.ShippingInternalNumber].Value).Length < 1)
                {
                    // For example, a grid of five rows with two blank internal numbers returns 2.
                    // An empty grid returns 0.
                    nResult++;
                }
            }

            // A result of 0 means every row has a key and the save loop will write every row.
            return nResult;
        }

        #endregion




        /// <summary>
        /// テストボタン：クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Test01_Click(object sender, EventArgs e)
        {
        }






        //"【Private メソッド】
        #region "【webView2系】"
        /// <summary>
        /// 新規Web:ナビゲート開始前の処理 Main
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webViewMain_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            //"【出力確認】
            if (val_opt.Option.HTMLSourceOutput)
            {
                //[出力ファイル新規作成]
                StreamWriter wr = new StreamWriter(val_opt.strOutputLogFolder + "\\torbetix\\evnovex\\webViewAddNewWindow3Main_BeforeNavigate2.txt", true);
                // The file is opened in append mode, so each navigation adds one block: a
                // timestamp line followed by the Cancel flag, target frame name and URL of the
                // event.
                wr.WriteLine("-----" + System.DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss") + "------------------------");
                wr.WriteLine("e.cancel:" + e.Cancel);
                wr.WriteLine("e.targetFrameName:" + e.TargetFrameName);
                wr.WriteLine("e.uRL:" + e.Url);
                // The writer is closed on each event, so the file is not held open between
                // navigations.
                wr.Close();
            }
        }
        /// <summary>
        /// WebView アドレス読込処理 Main
        /// </summary>
        /// <returns></returns>
        private bool InitializeNavigateWebViewMain()
        {
            // Stays false unless the main view's load flag turns true before the deadline.
            bool nResult = false;

            //指定のURLに空白ページ読込
            string strURL = "about:blank";
            int tickCount = 0;
            // The flag is cleared before navigating, so only a load that completes after this call
            // can set it. This method only clears and reads it.
            val_opt.webViewMainDownLoadFlg = false;
            webViewMain.CoreWebView2.Navigate(strURL);
            // Waits one second first, then polls for up to 60000 ms, so the worst case is about 61
            // seconds.
            ProcessWait(1);

            // The deadline is 60000 ms, that is 60 seconds, past the current tick count. The loop
            // exits early as soon as the flag becomes true.
            tickCount = Environment.TickCount + 60000;
            do
            {
                //強制処理終了
                Application.DoEvents();
            }
            while (tickCount >= Environment.TickCount && val_opt.webViewMainDownLoadFlg == false);

            if (val_opt.webViewMainDownLoadFlg == true)
            {
                nResult = true;
            }

            // True means the blank page finished loading within the wait. False means the deadline
            // passed first.
            return nResult;
        }

        /// <summary>
        /// WebView アドレス読込処理 Sub
        /// </summary>
        /// <returns></returns>
        private bool InitializeNavigateWebViewSub()
        {
            // Same wait pattern as the main view, but it uses the sub view and the
            // webViewSubDownLoadFlg flag.
            bool nResult = false;

            //指定のURLに読込
            int nTickCount = 0;

            string strURL = "about:blank";
            // Cleared before Navigate so that a flag set by an earlier load cannot end this wait.
            val_opt.webViewSubDownLoadFlg = false;
            webViewSub.CoreWebView2.Navigate(strURL);

            // A one-second pause, followed by up to 60000 ms of polling below.
            ProcessWait(1);

            nTickCount = Environment.TickCount + 60000;
            //強制処理終了
            Application.DoEvents();
            do
            {
                //強制処理終了
                Application.DoEvents();
            }
            while (nTickCount >= Environment.TickCount && val_opt.webViewSubDownLoadFlg == false);

            if (val_opt.webViewSubDownLoadFlg == true)
            {
                nResult = true;
            }

            // True only if the sub view's flag was set before the deadline.
            return nResult;
        }
        /// <summary>
        /// WebView アドレス読込処理 :  Sub
        /// </summary>
        /// <returns></returns>
        private bool InitializeNavigateWebViewSubClickpostMypage()
        {
            // Same wait as InitializeNavigateWebViewSub, but it navigates the sub view to the
            // fixed list page address instead of a blank page.
            bool nResult = false;

            //指定のURLに読込
            int nTickCount = 0;

            string strURL = "https://clickpost.jp/mypage/index";

            // Shares the sub view flag with the blank-page method, so the two navigations must not
            // overlap.
            val_opt.webViewSubDownLoadFlg = false;
            webViewSub.CoreWebView2.Navigate(strURL);

            ProcessWait(1);

            nTickCount = Environment.TickCount + 60000;
            //強制処理終了
            Application.DoEvents();
            do
            {
                //強制処理終了
                Application.DoEvents();
            }
            while (nTickCount >= Environment.TickCount && val_opt.webViewSubDownLoadFlg == false);

            if (val_opt.webViewSubDownLoadFlg == true)
            {
                nResult = true;
            }

            // False means the list page did not report completion within about 61 seconds.
            return nResult;
        }
        /// <summary>
        /// マイページ一覧：次の最後のページ遷移
        /// </summary>
        /// <param name="strURL">対象リンクURL</param>
        /// <returns></returns>
        private int NavigateSubInfoOnWebViewSub(string strURL)
        {
            // Return values: -1 means the URL is not a target, the source came back empty, or the
            // user cancelled during the click; 0 means a script or anchor link treated as no link,
            // or a stop request during the page search, so the callers try no more; 1 means the
            // link click was run or its budget remains.
            int nResult = -1;

            // A URL counts as a target if it contains either of the two path words tested next.
            bool nFoundflg = false;

            if (strURL.IndexOf("use_refrain") >= 0)
            {
                nFoundflg = true;
            }
            if (strURL.IndexOf("show_history") >= 0)
            {
                nFoundflg = true;
            }
            // These checks run after the target checks and override them. For example, a history
            // URL that contains "#" returns 0, not a click.
            if (strURL.IndexOf("javascript:") >= 0)
            {
                nFoundflg = false;
                nResult = 0;    //なしの扱い
            }
            if (strURL.IndexOf("#") >= 0)
            {
                nFoundflg = false;
                nResult = 0;    //なしの扱い
            }

            if (nFoundflg == false)
            {
                // A URL with neither path word returns -1. A script or fragment URL returns 0.
                return nResult;
            }

            //HtmlDocumentが目的のページでなければまたクリック
            StringBuilder sb = new StringBuilder();

            // Page counter for the search loop. It starts the pages at 1 and goes up by one each
            // pass.
            int i = 0;

            Task ExecuteScriptRes;
            string strSrcDoc = "";
            // Keeps moving through list pages until the page source contains the link. An empty
            // source ends the search with -1, a stop request with 0.
            do
            {
                i++;
                // Each pass moves the sub view to list page i and then reads the whole page
                // source. The loop stops when the source contains the URL text.
                NavigateSubPageCountClickPostMyPageList(i);

                strSrcDoc = string.Empty;

                strSrcDoc = GetWebViewSubDocumentAllOuterHTML();
                if (strSrcDoc.Length < 1 || nStop)
                {
                    return nStop ? 0 : nResult;
                }
            }
            while (strSrcDoc.IndexOf(strURL) < 0);

            //スクリプト文字列用にエスケープ
            string strScriptURL = strURL.Replace("\\", "\\\\").Replace("'", "\\'");

            //リンクをクリック
            sb.Clear();
            // The script walks document.links and compares each raw href attribute with the
            // escaped URL, then clicks the first match and breaks. A quote or backslash in the
            // URL, as in O'Brien, becomes \' and \\ so the JavaScript string literal stays intact.
            sb.AppendLine("for (let i = 0; i < document.links.length; i++)");
            sb.AppendLine("{");
            sb.AppendLine("    var href = document.links[i].getAttribute(\"href\")");
            sb.AppendLine("    if(href == '" + strScriptURL + "')");
            sb.AppendLine("    {");
            sb.AppendLine("        document.links[i].click();");
            sb.AppendLine("        break;");
            sb.AppendLine("    }");
            sb.AppendLine("}");

            // Cleared so the retry loop below waits until ExecuteScriptAsync has handed back a
            // task.
            ExecuteScriptRes = null;

            do
            {
                ExecuteScriptRes = null;
                // Each attempt is followed by a one-second message-pumping wait before the null
                // test is repeated.
                ExecuteScriptRes = webViewSub.ExecuteScriptAsync(sb.ToString());
                ProcessWait(1);
            }
            while (ExecuteScriptRes == null);

            // Polls every 10 ms while pumping messages. Each poll decrements the shared
            // val_opt.taskCompletedMaxCount, and polling ends when the task completes or that
            // count reaches zero.
            while (!ExecuteScriptRes.IsCompleted && --val_opt.taskCompletedMaxCount > 0)
            {
                Application.DoEvents();

                Thread.Sleep(10);

                //"【操作を中止した場合】"
                if (nStop)
                {
                    //"【メッセージクリア】"
                    strStopMessage = "クリックポストお届け先情報ページの情報取得中止";
                    // A stop during the click wait returns -1, unlike the stop during the page
                    // search, which returns 0.
                    return -1;
                }
            }

            // Either a remaining poll budget or a completed task gives 1, so 1 does not always
            // mean the click finished.
            if (val_opt.taskCompletedMaxCount > 0)
            {
                nResult = 1;
            }

            if (ExecuteScriptRes.IsCompleted == true)
            {
                nResult = 1;
            }

            // -1 stays only if the budget ran out and the task never completed.
            return nResult;
        }
        /// <summary>
        /// webView ラベル印刷 :  処理
        /// PDFラベル ファイル保存対応
        /// </summary>
        /// <returns></returns>
        private bool PrintLabelWebViewSub(string strURL)
        {
            // Only addresses that contain "http" and the label path go on. Anything else returns
            // false without touching the tracking-number field.
            if (strURL.IndexOf("http") < 0)
            {
                return false;
            }
            if (strURL.IndexOf("labels/label/") < 0)
            {
                return false;
            }

            // Stays false unless a tracking number was extracted and the PDF save reported true.
            bool nResult = false;

            //お問い合わせ番号を抜き出す
            strAddressLabelShippingTrackingNumber = "";
            // The tracking number is the text after the last slash, so ".../labels/label/123"
            // gives "123". A URL that ends in "/" gives an empty string, and the PDF save below is
            // skipped.
            int nlen = strURL.LastIndexOf("/");
            if (nlen >= 0)
            {
                // Stored in strAddressLabelShippingTrackingNumber, which was cleared above, so a
                // failed extraction cannot leave the previous label's number behind.
                strAddressLabelShippingTrackingNumber = strURL.Substring(nlen + 1);
            }

            //[出力確認]'
            if (val_opt.Option.HTMLSourceOutput == true)
            {
                //[出力ファイル新規作成]
                StreamWriter wr = new StreamWriter((val_opt.strOutputLogFolder + "\\torbetix\\evnovex\\webBrowserExAddNewWindow3_1_NavigatewebBrowserExAddNewWindow3_1.txt"), true);
                // Appends a timestamp and the sub view's current Source, which can differ from the
                // strURL argument.
                wr.WriteLine("-----" + System.DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss") + "------------------------");
                wr.WriteLine("webBrowserExAddNewWindow3_1.LocationURL:" + webViewSub.CoreWebView2.Source);
                // Closed right away, so each call appends and releases the file.
                wr.Close();
            }

            //【宛名ラベルPDFの保存処理】
            // (引数[0]:宛名ラベルを印刷対象にするか:true=印刷対象にする false=印刷対象にしない)
            // (引数[1]:宛名ラベルPDF格納ファイル名(宛名ラベルのお問い合わせ番号))
            if (strAddressLabelShippingTrackingNumber.Length > 0 && SaveClickPostPDFFile(true, strAddressLabelShippingTrackingNumber) == true)
            {
                //PDF印刷の内容を最終確定
                nResult = true;
            }

            // True only when a non-empty tracking number was found and SaveClickPostPDFFile
            // returned true.
            return nResult;
        }

        /// <summary>
        ///  ウェイト処理 [標準 3秒 ウェイト]
        /// </summary>
        private void ProcessWait()
        {
            // A fixed 3000 ms busy wait. Application.DoEvents keeps the window painting and lets
            // event handlers, including the stop button and browser events, run during the wait.
            int nTickCount = Environment.TickCount + 3000;
            do
            {
                //強制処理終了
                Application.DoEvents();
            }
            while (nTickCount >= Environment.TickCount);
        }

        /// <summary>
        ///  ウェイト処理 [n秒 ウェイト]
        /// </summary>
        private void ProcessWait(int nTimeWait)
        {
            // The argument is in seconds, so ProcessWait(1) waits 1000 ms. Zero still makes one
            // pass through the loop.
            int nTickCount = Environment.TickCount + (nTimeWait * 1000);
            do
            {
                //強制処理終了
                Application.DoEvents();
            }
            while (nTickCount >= Environment.TickCount);
        }


        /// <summary>
        /// 宛先情報の個数カウンター用リストにアイテム登録
        /// </summary>
        /// <param name="strDestinationZipCode">宛先郵便番号</param>
        /// <param name="strDestinationAddress">宛先住所</param>
        /// <param name="strDestinationName">宛先名前</param>
        private void SetListDestination(string strDestinationZipCode, string strDestinationAddress, string strDestinationName)
        {
            //【郵便番号のリスト登録判定】
            if (listDestinationZipCode.Contains(strDestinationZipCode) == false)
            {
                //[リスト登録]
                listDestinationZipCode.Add(strDestinationZipCode);
            }

            //【郵便番号と住所のリスト登録判定】
            string strZipCodeAndAddress = strDestinationZipCode + ";" + strDestinationAddress;
            // Each list keeps distinct keys: zip code, then zip;address, then zip;address;name.
            // For example, ("100","A","X") followed by ("100","A","Y") leaves one zip code, one
            // address and two name entries.
            if (listDestinationAddress.Contains(strZipCodeAndAddress) == false)
            {
                //[リスト登録]
                listDestinationAddress.Add(strZipCodeAndAddress);
            }

            //【同一郵便番号の住所の一致確認】
            strZipCodeAndAddress = strDestinationZipCode + ";" + strDestinationAddress + ";" + strDestinationName;
            // The name key includes the zip code and address, so the same name at two addresses
            // counts twice.
            if (listDestinationName.Contains(strZipCodeAndAddress) == false)
            {
                //[リスト登録]
                listDestinationName.Add(strZipCodeAndAddress);
            }
        }
        #endregion


        //"【共通メニューバー】>【ボタン】Information>【情報】"

        #region "【処理表示中 チェック】"

        /// <summary>
        /// バージョン情報ボタン:クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripBtn_VersionInfo_Click(object sender, EventArgs e)
        {
            // Declared before the try so the finally block can dispose the dialog.
            frm_VersionInfo frm = null;

            // Controls are disabled for the dialog's lifetime, and the finally block turns them
            // back on after any kind of exit.
            try
            {
                //"【画面操作また中止可否設定】"
                ControlEnable(false);

                frm = new frm_VersionInfo();
                frm.ShowDialog(this);
            }
            finally
            {
                frm.Dispose();
                // Disposed after the modal dialog closes. ShowDialog does not dispose the form
                // itself.
                frm = null;


                //"【画面操作また中止可否設定】"
                ControlEnable(true);
            }
        }

        #endregion


        #region "【ライセンス】"

        /// <summary>
        ///  トライアル残回数価 に応じた、段落番号印刷のコントロールの利用可非処理
        /// </summary>
        private void SetRemainingZeroRestCount()
        {
            //"【製品版 起動時】"
            if (eSerialFlg == PublicValue.enumSerialFlg.Product)
            {
                // Product mode always enables the group. In trial mode the group is enabled only
                // when nProductFlg is true and nRestCount is 1 or more, and a count below 1 is
                // reset to 0. Other serial flags leave Enabled unchanged.
                grpBox_RegistAndPrint.Enabled = true;
            }

            //"【トライアル版 起動時】"
            if (eSerialFlg == PublicValue.enumSerialFlg.Trial)
            {
                //"【トライアル版 ライセンス認証後起動時】"
                if (nProductFlg)
                {
                    //" トライアル残回数 がゼロの時　"
                    if (nRestCount < 1)
                    {
                        //"【トライアル残回数】"
                        nRestCount = 0;

                        //"【段落番号印刷 グループ ボタン非活性化】"
                        grpBox_RegistAndPrint.Enabled = false;
                    }
                    //" トライアル残回数 がゼロでない時　"
                    else
                    {
                        //"【段落番号印刷 グループ ボタン活性化】"
                        grpBox_RegistAndPrint.Enabled = true;
                    }
                }
                else
                {
                    //"【トライアル残回数】"
                    nRestCount = 0;

                    //"【段落番号印刷 グループ ボタン非活性化】"
                    grpBox_RegistAndPrint.Enabled = false;
                }
            }
        }
        #endregion


        //"【共通メニューバー】>【ボタン】Information>【設定】"

        #region "【ユーザー情報登録ボタン】"

        /// <summary>
        /// ユーザー情報登録ボタン：クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripBtn_RegistUserInfo_Click(object sender, EventArgs e)
        {
            // Controls are disabled during registration and re-enabled in finally, even if the
            // dialog throws.
            try
            {
                //"【画面操作また中止可否設定】"
                ControlEnable(false);

                // Passing true makes ShowUserInfoReg recheck the license and the trial group
                // before the dialog is shown.
                ShowUserInfoReg(true);
            }
            finally
            {
                //"【画面操作また中止可否設定】"
                ControlEnable(true);
            }
        }

        /// <summary>
        /// ユーザー情報登録画面
        /// </summary>
        /// <param name="nFirstCheckLicense">ライセンスチェック:ユーザー情報登録画面展開前</param>
        /// <returns>ライセンス確認区分</returns>
        private PublicValue.enumSerialFlg ShowUserInfoReg(bool nFirstCheckLicense)
        {
            //製品版判定
            if (nFirstCheckLicense == true)
            {
                //起動時のライセンス確認
                CheckLicense();

                //[段落番号印刷コントロールのゼロ残回数 処理]
                SetRemainingZeroRestCount();
            }

            //"【トライアル版 の起動 ライセンス認証】"
            if (eSerialFlg == PublicValue.enumSerialFlg.Trial)
            {
                // The registration dialog opens only in trial mode. Product mode goes straight to
                // the title update.
                frm_RegistUserInfo frm = null;

                try
                {
                    //"【子画面描画前初期化】"
                    //"【トライアル残回数 引数登録】"
                    frm = new frm_RegistUserInfo(1, nRestCount);


                    //"【ライセンスキー 入力】"
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        //ライセンス確認
                        CheckLicense();

                        //[段落番号印刷コントロールのゼロ残回数 処理]
                        SetRemainingZeroRestCount();
                    }
                }
                finally
                {
                    frm.Dispose();
                    frm = null;
                }
            }

            // The title is refreshed on every path, after any license recheck that could change
            // eSerialFlg.
            SetFormTitle();
            // Returns eSerialFlg as it stands after the license checks above.
            return eSerialFlg;
        }


        /// <summary>
        /// ライセンス認証
        /// </summary>
        /// <returns></returns>
        private int LisenceActivation()
        {
            //"【製品版 起動時】"
            if (eSerialFlg == PublicValue.enumSerialFlg.Product)
            {
                // Activation runs only in product mode, with the fixed constructor arguments
                // shown, the stored serial and online licensing turned on.
                CheckLicense chl = new CheckLicense(2374, 8319)
                {
                    //"【シリアル情報格納】"
                    strSerial = tl.strSerialNo,

                    //"【オンラインライセンス 有効】"
                    nLicense = true
                };

                //"【シリアル認証】"
                return chl.LisenceActivation(SolleDor.CheckLicense.enumLisenceActivationMode.RegistLicense, false);
            }

            // Every serial flag other than Product returns 0 without contacting the activation
            // code.
            return 0;
        }
        #endregion
    }
}
