/*
 * Event handlers and helpers for the main form, which keeps a grid of mail-label entries in step
 * with the Click Post my-page list. Long jobs such as CSV import and export, page fetching and
 * login all share one pattern: disable the controls, show a status and a progress bar, and poll
 * the shared nStop flag, which the stop button sets. A finally block then resets the progress bar
 * and status and turns the controls back on. ChangeLoginID picks a per-account folder and database
 * file, copying the basic database when the account has none. It then logs in through the web
 * view, loads or initialises the list, and fills the page-count combo box that
 * GetInfosClickPostMyPageList later walks page by page. The grid is filled from the stored list by
 * ViewAllClickPostMyPageList and ViewOneClickPostMyPageList, and the progress helpers keep the bar
 * value within its maximum.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Text;

namespace Evnovex
{
    /// <summary>
    /// フォーム「frm_Main」のイベント
    /// </summary>
    public partial class frm_Main : Form
    {
        #region イベント
        /// <summary>
        /// 停止ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripBtn_Stop_Click(object sender, EventArgs e)
        {
            //停止
            this.nStop = true;
        }

        /// <summary>
        /// 保存ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripBtn_DataSave_Click(object sender, EventArgs e)
        {
            // The finally block turns the controls back on whichever way the handler exits,
            // including the early return when the user cancels the warning.
            try
            {
                //クリックポスト申込を行っていない入力情報が１件以上あるなら警告を表示
                if (GetNullShippingInternalNumberClickPostMyPageList() > 0)
                {
                    // The warning is only built when at least one entry has no internal number
                    // yet; the message says those unsubmitted inputs are lost by saving.
                    string Message = "クリックポスト申込を行っていない入力情報があります。\r\n";
                    Message += "クリックポスト申込を行わずに、保存を行うと入力情報は消えますが、よろしいですか？";

                    // Choosing Cancel leaves the method before anything is saved; choosing OK goes
                    // on to save even though those entries are lost.
                    if (MessageBox.Show(this, Message, Properties.Resources.ApplicationName
                        , MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // Controls stay disabled for the whole save so that no other toolbar action can
                // run while the list is being written.
                ControlEnable(false);

                //クリックポストマイページ一覧データ保存
                SaveDataClickPostMyPageList();
            }
            finally
            {
                ControlEnable(true);
            }
        }

        /// <summary>
        /// 設定ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripBtn_Setting_Click(object sender, EventArgs e)
        {
            try
            {
                ControlEnable(false);
                // Holding Shift while clicking opens the options dialog with the pass mode flag
                // set to true; otherwise the flag is false.
                bool nPassMode = false;
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    nPassMode = true;
                }

                // The current options are handed to the dialog before it is shown, and they are
                // only read back when it closes with OK.
                frmOption.SetPublicValue(val_opt, nPassMode);
                // Any result other than OK returns at once, so the log settings and the registry
                // stay as they were.
                if (frmOption.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                val_opt = frmOption.GetPublicValue();
                // The log flag follows the HTML source output option; the file name is only
                // rebuilt when logging is on, so turning it off leaves the earlier name in place.
                DBAccess.nOutputLog = val_opt.Option.HTMLSourceOutput;
                if (DBAccess.nOutputLog == true)
                {
                    // The log file is placed in fixed subfolders under the chosen output folder.
                    DBAccess.strOutputLogFileName = val_opt.strOutputLogFolder
                        + "\\torbetix\\evnovex\\EvnovexLog.txt";
                }

                // The registry is written only after the new options have been applied in memory.
                SaveRegistry();
            }
            finally
            {
                ControlEnable(true);
            }
        }

        /// <summary>
        /// CSVファイルインポートボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripBtn_CsvFileImport_Click(object sender, EventArgs e)
        {
            // A cancelled file dialog returns before the controls are disabled, so there is
            // nothing to restore.
            if (openFileDialog_CsvFile.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            //CSVファイル名を取得
            string FileName = openFileDialog_CsvFile.FileName;

            //CsvFileの起動設定と閉じる時のために猫(StreamReader)を用意
            StreamReader reader = null;

            //TextFieldParser(CsvFile)を用意
            Microsoft.VisualBasic.FileIO.TextFieldParser parser = null;

            // Count first holds the number of parsed records, which sets the progress maximum. It
            // is then reset and counts lines again in the second pass. RowCount is the grid row
            // index that each imported record is written to.
            int Count = 0;
            int RowCount = 0;
            try
            {
                ControlEnable(false);
                // The common start-up settings for a long job are applied before the status text
                // and the progress bar are set.
                StartProcessSetting();
                toolStripStatusLabelSet("CSVファイルインポート");

                //プログレスバー設定
                ToolStripProgressBarInitial(Count);

                //プログレスバー設定初期化
                ToolStripProgressBarCount(0);

                //ファイルをシフトJIS形式読み込み
                try
                {
                    // The reader only checks that the file can be opened as Shift_JIS. The inner
                    // finally closes it at once, and a failure shows the message and returns,
                    // which still runs the outer finally that resets the UI.
                    reader = new StreamReader(FileName, Encoding.GetEncoding("shift_jis"));
                }
                catch
                {
                    MessageBox.Show(this, "CSVファイルを他のアプリケーションで開いていませんか？"
                        , Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Question);
                    return;
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }

                //CSVファイルの起動設定
                parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(FileName, Encoding.GetEncoding("Shift_JIS"));
                // Both passes give the parser the same settings, so the count from the first pass
                // matches the records read in the second.
                parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;//区切形式
                parser.SetDelimiters(new string[] { "," });                             //区切り文字
                parser.HasFieldsEnclosedInQuotes = true;                                //フィールドを引用符で囲むかどうか
                parser.TrimWhiteSpace = true;                                           //各フィールドの前後からスペースを削除するかどうか

                //レコード数カウント
                while (!parser.EndOfData)
                {
                    // A stop request ends the counting pass early; the outer finally disposes the
                    // parser and restores the controls.
                    if (this.nStop)
                    {
                        reader.Close();
                        return;
                    }

                    // Fields are read only to move past each record, because the parser can only
                    // report EndOfData after reading.
                    parser.ReadFields();
                    Count++;
                }
                // The second item of the first-row combo box (先頭行は項目名) means the file has a
                // header row, so one record is taken off the total. For example, a file with 11
                // lines and a header gives a progress maximum of 10.
                if (this.toolStripCmbBox_FirstRowField.SelectedIndex > 0)
                {
                    Count--;
                }
                // The first parser is disposed because it cannot be rewound, and a new one is
                // opened on the same file for the import pass.
                parser.Dispose();

                //プログレスバー設定
                ToolStripProgressBarInitial(Count);

                //プログレスバー設定初期化
                ToolStripProgressBarCount(0);

                // 2回目読み込み
                parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(FileName, Encoding.GetEncoding("Shift_JIS"));
                // The second parser is set up exactly like the first one.
                parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;//区切形式
                parser.SetDelimiters(new string[] { "," });                             //区切り文字
                parser.HasFieldsEnclosedInQuotes = true;                                //フィールドを引用符で囲むかどうか
                parser.TrimWhiteSpace = true;                                           //各フィールドの前後からスペースを削除するかどうか

                // Count restarts at zero so that the value 1 marks the first line of the file in
                // the loop below.
                Count = 0;

                while (!parser.EndOfData)
                {
                    // Stopping during the import keeps the rows already added to the grid.
                    if (this.nStop)
                    {
                        reader.Close();
                        return;
                    }

                    // Each field is picked by its index in enumCsvFileImportField. A record with
                    // too few fields throws, which the outer catch reports, and rows added before
                    // that record stay in the grid.
                    string[] line = parser.ReadFields();

                    Count++;
                    // A header line is only skipped when the first-row combo box has an index
                    // above 0. In that case RowCount does not move, so the first data record still
                    // goes to grid row 0.
                    if (Count == 1 && this.toolStripCmbBox_FirstRowField.SelectedIndex > 0)
                    {
                        //1行目をフィールド名として取り込むなら、
                        //1行目をフィールド名に取り込み1行目のデータをスキップ
                    }
                    else
                    {
                        //行を追加(インポート)
                        if (this.AddRowClickPostMyPageList(RowCount))
                        {
                            //選択操作
                            dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[
                                (int)enumClickPostMyPageList.Check].Value = true;

                            //商品情報入力-内容品jコンボボックスセット
                            this.SetComboBoxCellArticleProduct(RowCount
                                , line[(int)PublicValue.enumCsvFileImportField.ArticleProduct], false);

                            //宛先情報入力-郵便番号
                            dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[
                                (int)enumClickPostMyPageList.DestinationZipCode].Value = line[(int)PublicValue.enumCsvFileImportField.DestinationZipCode];
                            // The four address fields are joined with carriage returns, and empty
                            // ones are skipped. For example, "A", "", "C", "" gives "A\rC", while
                            // "", "B", "", "" gives "\rB" because the separator is added before
                            // every later part.
                            string DestinationAddress = "";
                            //宛先情報入力-住所 1行目
                            if (line[(int)PublicValue.enumCsvFileImportField.DestinationAddress1].Length > 0)
                            {
                                DestinationAddress = line[(int)PublicValue.enumCsvFileImportField.DestinationAddress1];
                            }
                            //宛先情報入力-住所 2行目
                            if (line[(int)PublicValue.enumCsvFileImportField.DestinationAddress2].Length > 0)
                            {
                                // The second address part is added after a carriage return only
                                // when it is not empty.
                                DestinationAddress = DestinationAddress + "\r" + line[(int)PublicValue.enumCsvFileImportField.DestinationAddress2];
                            }
                            //宛先情報入力-住所 3行目
                            if (line[(int)PublicValue.enumCsvFileImportField.DestinationAddress3].Length > 0)
                            {
                                // The third address part follows the same rule as the second.
                                DestinationAddress = DestinationAddress + "\r" + line[(int)PublicValue.enumCsvFileImportField.DestinationAddress3];
                            }
                            //宛先情報入力-住所 4行目
                            if (line[(int)PublicValue.enumCsvFileImportField.DestinationAddress4].Length > 0)
                            {
                                // The fourth address part follows the same rule as the second.
                                DestinationAddress = DestinationAddress + "\r" + line[(int)PublicValue.enumCsvFileImportField.DestinationAddress4];
                            }
                            // The joined address is written as one multi-line cell value.
                            dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[
                                (int)enumClickPostMyPageList.DestinationAddress].Value = DestinationAddress;

                            //宛先情報入力-お届け先氏名
                            dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[
                                (int)enumClickPostMyPageList.DestinationName].Value = line[(int)PublicValue.enumCsvFileImportField.DestinationName];
                            //宛先情報入力-名前-敬称
                            if (line[(int)PublicValue.enumCsvFileImportField.DestinationHonorific].Length > 0)
                            {
                                // The honorific is only written when the CSV gives one; otherwise
                                // the cell keeps whatever value the new row already had.
                                dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[
                                    (int)enumClickPostMyPageList.DestinationHonorific].Value = line[(int)PublicValue.enumCsvFileImportField.DestinationHonorific];
                            }

                            //ロック(編集不可)
                            SetLockClickPostMyPageListRow(RowCount);
                        }

                        // RowCount moves on whether or not AddRowClickPostMyPageList succeeded, so
                        // it follows the number of data records handled and drives the progress
                        // bar.
                        RowCount++;
                        // Progress is measured against the record count from the first pass, which
                        // already leaves out the header.
                        ToolStripProgressBarCount(RowCount);
                    }
                }

                // Any line read, including a header-only file (Count 1), marks the grid as
                // unsaved.
                if (Count > 0)
                {
                    this.nDataSavedFlg = false;
                }

            }
            catch   //おそらくCSVファイルの読み込み時に問題がある時
            {
                // Parse errors and field index errors both end up here; rows imported before the
                // error are not removed.
                MessageBox.Show(this, "CSVファイルを正しくインポート出来ませんでした。"
                    , Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The parser is disposed here for every exit, including a stop request or an error
                // partway through.
                if (parser != null)
                {
                    parser.Dispose();
                }
                // The progress bar and status are reset after the controls' state is settled in
                // the lines that follow.
                ToolStripProgressBarEnd();
                toolStripStatusLabelSet("");
                ControlEnable(true);
            }

        }

        /// <summary>
        /// CSVファイルエクスポートボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripBtn_CsvFileExport_Click(object sender, EventArgs e)
        {
            //ファイル名を生成
            saveFileDialog_CsvFile.FileName = DateTime.Now.ToString("はつかんマイページ一覧エクスポートデータ_yyyyMMdd_HHmmss");

            // A cancelled save dialog returns before the controls are disabled.
            if (saveFileDialog_CsvFile.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            //CSVファイル名を取得
            string FileName = saveFileDialog_CsvFile.FileName;

            //CSVファイルを閉じる時のために猫(StreamWriter)を用意
            StreamWriter writer = null;

            try
            {
                ControlEnable(false);
                StartProcessSetting();
                toolStripStatusLabelSet("CSVファイルエクスポート");

                //ファイルをシフトJIS形式書き込み
                try
                {
                    // Opening the file without append creates or empties it, which checks that it
                    // can be written. The writer is then closed and opened again below.
                    writer = new StreamWriter(FileName, false, Encoding.GetEncoding("shift_jis"));
                }
                catch
                {
                    MessageBox.Show(this, "CSVファイルを他のアプリケーションで開いていませんか？"
                        , Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                writer.Close();

                //プログレスバーの最大値に[DataGridView]の行数を格納
                int Count = dataGridView_ClickPostMyPageList.RowCount;
                // The progress maximum is the grid's row count, so each exported row moves the bar
                // by one.
                toolStripProgressBar1.Maximum = Count;
                //プログレスバー初期化
                toolStripProgressBar1.Value = 0;
                //[TOOL_ProgressCount]に『0 / (Maximum値)』という状態表示を行う
                toolStripStatusLabelCount.Text = "0 / " + toolStripProgressBar1.Maximum.ToString("0件");

                try
                {
                    // The file is opened again for the real write. If this open fails, the empty
                    // catch leaves writer unchanged, and the first WriteLine then throws into the
                    // outer catch.
                    writer = new StreamWriter(FileName, false, Encoding.GetEncoding("shift_jis"));
                }
                catch
                {
                }

                // Count here counts exported data rows, for the "n / max件" label.
                Count = 0;
                int RowCount = 0;

                // The header row has 15 column names in a fixed order, and each data row below
                // appends its cells in that same order.
                StringBuilder line = new StringBuilder();
                line.Append("チェック,");                               //1 チェック
                line.Append("内部番号,");                               //2 内部番号
                line.Append("申込日時,");                               //3 申込日時
                line.Append("お問い合わせ番号,");                       //4 お問い合わせ番号
                line.Append("商品情報入力-内容品,");                    //5 商品情報入力-内容品
                line.Append("宛先情報入力-郵便番号,");                  //6 宛先情報入力-郵便番号
                line.Append("宛先情報入力-住所,");                      //7 宛先情報入力-住所
                line.Append("宛先情報入力-お届け先氏名,");              //8 宛先情報入力-お届け先氏名
                line.Append("宛先情報入力-名前-敬称,");                 //9 宛先情報入力-名前-敬称
                line.Append("ラベル印字,");                             //10 ラベル印字
                line.Append("運賃(税込み),");                           //11 運賃(税込み)
                line.Append("ラベル有効期限,");                         //12 ラベル有効期限
                line.Append("配達情報,");                               //13 配達情報
                line.Append("配達業者,");                               //14 配達業者
                line.Append("備考");                                    //15 備考
                // The header is written before the loop, so even an empty grid gives a file with
                // just this line.
                writer.WriteLine(line);                                 //ラベル行出力

                string sValue = string.Empty;
                string sReplaceValue = string.Empty;
                // Rows are written in grid order, one CSV line for each grid row.
                while (RowCount < dataGridView_ClickPostMyPageList.RowCount)
                {
                    // A stop request closes the file and returns, leaving a partial export; the
                    // finally block then resets the UI.
                    if (this.nStop)
                    {
                        //ファイルを閉じる
                        writer.Close();
                        return;
                    }

                    // Count starts at 1 for the first row, so the label shows how many rows have
                    // been written, such as "3 / 25件".
                    Count++;
                    line = new StringBuilder();
                    //[ラベル行]の1カラム目以降を作成
                    line.Append(dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value);                //チェック
                    // Values are joined with commas; only the contents, address and name columns
                    // have their line breaks replaced, and they and the note are quoted when they
                    // hold a comma or a quote.
                    line.Append(",");
                    // Internal number, date and tracking number cells are written as their raw
                    // values without quoting.
                    line.Append(dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)].Value);  //内部番号
                    line.Append(",");
                    line.Append(dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[sc.ConvertToInt32(enumClickPostMyPageList.RegistDateTime)].Value);          //申込日時
                    line.Append(",");
                    line.Append(dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingTrackingNumber)].Value);  //お問い合わせ番号
                    line.Append(",");

                    // The product cell value is turned into a string before line breaks are
                    // replaced, so that a null value gives text rather than failing.
                    sValue = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ArticleProduct)].Value);  //商品情報入力-内容品
                    sReplaceValue = Function.ReplaceEnterChar(sValue);
                    line.Append(Function.QuoteCsvField(sReplaceValue));//Sjis以外のエンターをHTMLの改行コードに置換(CSVサポートサイト様は暫定的な対応です。もしSjis以外の環境で弊社システムを使用されるなら問題かもしれません)
                    line.Append(",");

                    // The zip code is appended as a raw value, unlike the multi-line columns on
                    // either side of it.
                    line.Append(dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].Value);       //宛先情報入力-郵便番号
                    line.Append(",");

                    // The address may hold the carriage returns added on import; they are replaced
                    // before quoting so that one grid row stays one CSV line.
                    sValue = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationAddress)].Value);         //宛先情報入力-住所
                    sReplaceValue = Function.ReplaceEnterChar(sValue);
                    line.Append(Function.QuoteCsvField(sReplaceValue));
                    line.Append(",");

                    // The name gets the same line-break replacement and quoting as the address.
                    sValue = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationName)].Value);    //宛先情報入力-お届け先氏名
                    sReplaceValue = Function.ReplaceEnterChar(sValue);
                    line.Append(Function.QuoteCsvField(sReplaceValue));
                    line.Append(",");

                    // The remaining cells are appended as raw values in header order, up to the
                    // note.
                    line.Append(dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationHonorific)].Value);     //宛先情報入力-名前-敬称
                    line.Append(",");
                    line.Append(dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Value);    //ラベル印字
                    line.Append(",");
                    line.Append(dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingExpenses)].Value);        //運賃(税込み)
                    line.Append(",");
                    line.Append(dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[sc.ConvertToInt32(enumClickPostMyPageList.LabelExpirationDate)].Value);     //ラベル有効期限
                    line.Append(",");
                    line.Append(dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingStatus)].Value);          //配達情報
                    line.Append(",");
                    line.Append(dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingCompany)].Value);         //配達業者
                    line.Append(",");
                    // The note is quoted when needed, but its line breaks are not replaced.
                    line.Append(Function.QuoteCsvField(sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[RowCount].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Note)].Value)));                    //備考

                    // WriteLine ends each row with the writer's newline.
                    writer.WriteLine(line);    //[ラベル行]の行を出力

                    RowCount++;

                    //プログレスバーを進行状況に従って進める
                    toolStripProgressBar1.Value++;
                    //[TOOL_ProgressCount]に自身のカウントの表示を行う
                    toolStripStatusLabelCount.Text = Count.ToString() + " / " + toolStripProgressBar1.Maximum.ToString("0件");
                }
            }
            catch (Exception ex)   //おそらくCSVファイルの書き込み時に問題がある時(起動中のアプリが占有している時など)
            {
                // Write errors end the export with their message; the finally block still closes
                // the writer and resets the UI.
                MessageBox.Show(this, ex.Message, Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                //ファイルを閉じる
                if (writer != null)
                {
                    writer.Close();
                }

                ToolStripProgressBarEnd();
                toolStripStatusLabelSet("");
                ControlEnable(true);
            }
        }

        /// <summary>
        /// 選択行を追加ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_SelectRowAdd_Click(object sender, EventArgs e)
        {
            // A negative remembered row index means no row was chosen, so nothing is added.
            if (nSelRowIndex < 0)
            {
                return;
            }

            // At least one grid row must also be selected before SelectRowAdd runs.
            if (dataGridView_ClickPostMyPageList.SelectedRows.Count < 1)
            {
                return;
            }

            SelectRowAdd();
        }

        /// <summary>
        /// ペーストメニュークリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_Paste_Click(object sender, EventArgs e)
        {
            // Nothing is pasted unless EnablePasteData allows it.
            if (!EnablePasteData())
            {
                return;
            }

            // A paste is only allowed when the remembered column is one of four: product, zip
            // code, address or name.
            bool ExecutionRequest = false;

            //選択された項目より右側確認
            if (!ExecutionRequest && nSelColumnIndex == (int)enumClickPostMyPageList.ArticleProduct)
            {
                ExecutionRequest = true;
            }
            if (!ExecutionRequest && nSelColumnIndex == (int)enumClickPostMyPageList.DestinationZipCode)
            {
                ExecutionRequest = true;
            }
            if (!ExecutionRequest && nSelColumnIndex == (int)enumClickPostMyPageList.DestinationAddress)
            {
                ExecutionRequest = true;
            }
            if (!ExecutionRequest && nSelColumnIndex == (int)enumClickPostMyPageList.DestinationName)
            {
                ExecutionRequest = true;
            }

            //貼り付け実行
            if (ExecutionRequest)
            {
                // Only clipboard data that offers a text format is used; any other content is
                // ignored without a message.
                IDataObject ClipboardData = Clipboard.GetDataObject();
                if (ClipboardData != null)
                {
                    if (ClipboardData.GetDataPresent(DataFormats.Text))
                    {
                        String ClipboardString = Clipboard.GetText();
                        // The clipboard text goes through the same handler that drag and drop
                        // uses, starting at the remembered row and column.
                        this.SetDropDataGridViewClickPostMyPageList(nSelRowIndex, nSelColumnIndex, ClipboardString);
                    }
                }
            }

        }
        #endregion
        #region Mainメソッド
        /// <summary>
        /// IDを変更
        /// </summary>
        /// <returns></returns>
        private bool ChangeLoginID()
        {
            // Any exception makes the method return false. The finally block always closes the
            // database and resets the progress display, on success as well.
            try
            {
                // Work only starts when the login form exists and has a non-empty user ID;
                // otherwise the else branch shows the not-logged-in message.
                if (frmLogin != null && frmLogin.strUserID.Length > 0)
                {
                    //アカウント毎ファイル保存フォルダ確認作成
                    if (frmLogin.strWebSite == "Yahoo!JAPAN")
                    {
                        this.strUserID = frmLogin.strID.Replace("@yahoo.co.jp", "");
                        val_opt.strPrintFileSaveFolderMain = val_opt.strPrintFileSaveFolderBase + "\\" + this.strUserID;
                        // The card info group is only enabled for this site; the other branch
                        // disables it and shows a warning label instead.
                        this.grpBox_RegistAndPrint_CardInfo.Enabled = true;
                        this.labelAmazonMode_NewShippingRegistWarning.Visible = false;
                    }

                    if (frmLogin.strWebSite == "Amazon")
                    {
                        this.strUserID = frmLogin.strUserID;
                        // For the other site the folder name gets an "Amazon_" prefix, so the two
                        // sites' folders for the same ID stay apart.
                        val_opt.strPrintFileSaveFolderMain = val_opt.strPrintFileSaveFolderBase + "\\Amazon_" + this.strUserID;
                        this.grpBox_RegistAndPrint_CardInfo.Enabled = false;

                        labelAmazonMode_NewShippingRegistWarning.Visible = true;
                        labelAmazonMode_NewShippingRegistWarning.Text = "Amazonアカウントの場合、はつかんを必ず他の画面の裏にしないで下さい。";
                    }

                    //保存フォルダに存在しなかったら作成
                    if (!Directory.Exists(val_opt.strPrintFileSaveFolderMain))
                    {
                        // The per-account print file folder is created when it does not exist yet.
                        Directory.CreateDirectory(val_opt.strPrintFileSaveFolderMain);
                    }

                    //データベースファイル名をログインIDから設定
                    if (frmLogin.strWebSite == "Yahoo!JAPAN")
                    {
                        // The database file name uses the same per-site prefix rule as the folder.
                        this.strDataBase = "DataBase_Evnovex_" + this.strUserID + ".mdb";
                    }
                    if (frmLogin.strWebSite == "Amazon")
                    {
                        this.strDataBase = "DataBase_Evnovex_Amazon_" + this.strUserID + ".mdb";
                    }

                    //データベースファイル存在確認、無かったら基本データベースファイルを新規作成
                    this.DataBaseFileExistFlg = false;
                    //完全なファイル名の生成
                    this.strDataBaseFileName = val_opt.strDataBaseFolder + "\\" + strDataBase;
                    // In the first pass, an existing file ends the loop with the flag set. A
                    // missing file is copied from the basic database, and the next pass then finds
                    // it. The loop only ends without the flag when the basic database is missing.
                    while (true)
                    {
                        if (File.Exists(this.strDataBaseFileName))
                        {
                            this.DataBaseFileExistFlg = true;
                            break;
                        }
                        else
                        {
                            //基本ファイルが無かったらそこで終了
                            if (!File.Exists(Application.StartupPath + "\\" + this.strBasicDataBaseName))
                            {
                                // With no basic database the flag stays false, which leads to the
                                // reinstall message below.
                                break;
                            }

                            //基本ファイルから新規作成
                            File.Copy(Application.StartupPath + "\\" + this.strBasicDataBaseName, this.strDataBaseFileName);
                        }
                    }

                    //基本データベースがない
                    if (!this.DataBaseFileExistFlg)
                    {
                        // The message names the basic database file that could not be found.
                        string Message = "基本データベースファイル(" + this.strBasicDataBaseName + ")がありません。再インストールを行って下さい。";
                        MessageBox.Show(this, Message, Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    //既存のユーザーデータベースもしくは、完成した新規データベースの場合ここが実行される
                    //データベースFILEパスを再設定
                    this.DBAccess.SetDataBaseMDB(strDataBaseFileName);

                    //フォームタイトル
                    SetFormTitle();

                    //クリックポスト画面への移動
                    NavigateClickPost();

                    // During maintenance or an error on the service, the form switches to its
                    // maintenance mode, tells the user, and returns false without loading the
                    // list.
                    if (CheckClickPostMaintenancing())
                    {
                        SetCheckClickPostMaintenancingMode();
                        MessageBox.Show(this, "クリックポストはメンテナンス中、もしくはエラーが発生しています。使用出来ません。"
                            , Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    //クリックポストマイページ上部の取得と表示
                    if (NavigateClickPostTopPage())
                    {
                        this.webViewSub.CoreWebView2.Navigate("https://clickpost.jp/mypage/index");
                        LoadDataClickPostMyPageList();
                    }
                    else
                    {
                        InitializeClickPostMyPageList();
                    }

                    //ページ数取得状態に更新
                    int MaxPageCount = this.GetMaxPageCountClickPostMyPageList();
                    this.cmbBox_GetClickPostTopShippingListPageCount.Items.Clear();
                    for (int Index = 1; Index <= MaxPageCount; Index++)
                    {
                        this.cmbBox_GetClickPostTopShippingListPageCount.Items.Add(Index);
                    }
                    this.cmbBox_GetClickPostTopShippingListPageCount.Enabled = true;
                    if (cmbBox_GetClickPostTopShippingListPageCount.Items.Count > 0)
                    {
                        this.cmbBox_GetClickPostTopShippingListPageCount.SelectedIndex = 0;
                    }
                    else
                    {
                        this.cmbBox_GetClickPostTopShippingListPageCount.SelectedIndex = -1;
                    }

                    // A freshly loaded account counts as saved, so no unsaved warning comes from
                    // the load itself.
                    this.nDataSavedFlg = true;
                }
                else
                {
                    // When nobody is logged in, the method still reaches the final return and
                    // gives true after showing the message.
                    this.grpBox_RegistAndPrint_CardInfo.Enabled = false;
                    this.nDataSavedFlg = true;
                    string Message = "ログインしていません。\n必ずログインを行って下さい。";
                    MessageBox.Show(this, Message, Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                DBAccess.CloseDataBase();

                ToolStripProgressBarEnd();
                toolStripStatusLabelSet("");
            }

            return true;
        }

        /// <summary>
        /// 指定ページ範囲のクリックポストマイページ一覧情報取得
        /// </summary>
        /// <param name="nStartPage">開始ページ</param>
        /// <param name="nEndPage">終了ページ</param>
        private void GetInfosClickPostMyPageList(int nStartPage, int nEndPage)
        {
            //現在の進捗状態を規定
            int nCurrentProgressBar = 0;

            // プログレスバー初期化
            ToolStripProgressBarInitial(nEndPage - nStartPage + 1);
            // Pages are walked from the start page to the end page inclusive, and the bar's
            // maximum is their count; for example, pages 3 to 5 give 3.
            for (int Page = nStartPage; Page <= nEndPage; Page++)
            {
                // The stop flag is checked before navigating and again after it, so a stop during
                // a slow page load skips that page's fetch.
                if (this.nStop)
                {
                    return;
                }

                //現在の進捗状態設定
                ToolStripProgressBarCount(++nCurrentProgressBar);
                //ページ移動
                NavigateMainPageCountClickPostMyPageList(Page);
                if (this.nStop)
                {
                    return;
                }

                //一覧情報取得
                GetInfoClickPostMyPageList();

                //指定秒数待機
                int WaitTickCount = Environment.TickCount + cmbBox_GetClickPostTopShippingListTimeSpan.SelectedIndex * 1000;
                do
                {
                    // Messages are pumped while waiting, so the form, including the stop button,
                    // stays responsive.
                    Application.DoEvents();
                } while (WaitTickCount >= Environment.TickCount);
            }
        }

        /// <summary>
        /// 全行表示
        /// </summary>
        /// <returns>表示行数</returns>
        private int ViewAllClickPostMyPageList()
        {
            // Stored entries are matched to grid rows by internal number. Entries with an empty
            // number are skipped, so they never reach the grid from here.
            for (int Index = 0; Index < val_opt.stInfoClickPostShippingList.Count; Index++)
            {
                string ShippingInternalNumber = val_opt.stInfoClickPostShippingList[Index].ShippingInternalNumber;
                if (ShippingInternalNumber.Length >= 1)
                {
                    //同じ内部番号の行を検索
                    int RowIndex;
                    bool Found = false;
                    // A linear search finds the first grid row with the same internal number;
                    // RowIndex keeps that row's index when the loop breaks.
                    for (RowIndex = 0; RowIndex < dataGridView_ClickPostMyPageList.RowCount; RowIndex++)
                    {
                        if (sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[RowIndex].Cells[
                                (int)enumClickPostMyPageList.ShippingInternalNumber].Value) == ShippingInternalNumber)
                        {
                            Found = true;
                            break;
                        }
                    }

                    // A match is updated in place, so entries fetched again do not add duplicate
                    // rows.
                    if (Found)
                    {
                        //既存行を更新
                        ViewOneClickPostMyPageList(Index, RowIndex);
                    }
                    else
                    {
                        //行を追加して表示
                        dataGridView_ClickPostMyPageList.Rows.Add();
                        // A new row is added at the end and then filled through its index.
                        ViewOneClickPostMyPageList(Index, dataGridView_ClickPostMyPageList.RowCount - 1);
                    }
                }
            }

            // The return value is the total number of grid rows, which also counts rows that were
            // not touched by this call.
            return dataGridView_ClickPostMyPageList.RowCount;
        }

        /// <summary>
        /// 一行表示
        /// </summary>
        /// <param name="nArrayNumber">配列番号</param>
        /// <param name="nDrawNumber">表示番号</param>
        private void ViewOneClickPostMyPageList(int nArrayNumber, int nDrawNumber)
        {
            //クリックポストマイページ一覧
            dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                    (int)enumClickPostMyPageList.Check].Value
                    = val_opt.stInfoClickPostShippingList[nArrayNumber].Check;
            // Each of these columns is copied straight from the stored entry into the grid row.
            dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                    (int)enumClickPostMyPageList.RegistDateTime].Value
                    = val_opt.stInfoClickPostShippingList[nArrayNumber].RegistDateTime;
            dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                    (int)enumClickPostMyPageList.ShippingInternalNumber].Value
                    = val_opt.stInfoClickPostShippingList[nArrayNumber].ShippingInternalNumber;
            // The tracking number's URL goes into the cell's Tag, while the number itself is the
            // cell's Value.
            dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                    (int)enumClickPostMyPageList.ShippingTrackingNumber].Tag
                    = val_opt.stInfoClickPostShippingList[nArrayNumber].ShippingTrackingNumberURL;
            dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                    (int)enumClickPostMyPageList.ShippingTrackingNumber].Value
                    = val_opt.stInfoClickPostShippingList[nArrayNumber].ShippingTrackingNumber;
            dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                    (int)enumClickPostMyPageList.ShippingTrackingNumberMultiPrint].Value
                    = val_opt.stInfoClickPostShippingList[nArrayNumber].ShippingTrackingNumberMultiPrint;
            dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                    (int)enumClickPostMyPageList.DestinationZipCode].Value
                    = val_opt.stInfoClickPostShippingList[nArrayNumber].DestinationZipCode;
            dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                    (int)enumClickPostMyPageList.DestinationAddress].Value
                    = val_opt.stInfoClickPostShippingList[nArrayNumber].DestinationAddress;
            dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                    (int)enumClickPostMyPageList.DestinationName].Value
                    = val_opt.stInfoClickPostShippingList[nArrayNumber].DestinationName;
            dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                    (int)enumClickPostMyPageList.DestinationHonorific].Value
                    = val_opt.stInfoClickPostShippingList[nArrayNumber].DestinationHonorific;
            //商品情報入力-内容品jコンボボックスセット
            this.SetComboBoxCellArticleProduct(nDrawNumber
                , val_opt.stInfoClickPostShippingList[nArrayNumber].ArticleProduct, true);
            // Only the Tag of the label print cell is set; this method never writes its Value.
            dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                    (int)enumClickPostMyPageList.ClickPost_LabelPrint].Tag
                    = val_opt.stInfoClickPostShippingList[nArrayNumber].ClickPost_LabelPrintTag;
            dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                    (int)enumClickPostMyPageList.ShippingStatus].Value
                    = val_opt.stInfoClickPostShippingList[nArrayNumber].ShippingStatus;
            // The shipping status keeps a display value and a separate Tag.
            dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                    (int)enumClickPostMyPageList.ShippingStatus].Tag
                    = val_opt.stInfoClickPostShippingList[nArrayNumber].ShippingStatusTag;
            // Expenses are only shown when they convert to a positive integer; zero or text that
            // does not convert clears the cell.
            if (sc.ConvertToInt32(val_opt.stInfoClickPostShippingList[nArrayNumber].ShippingExpenses) > 0)
            {
                dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                        (int)enumClickPostMyPageList.ShippingExpenses].Value
                        = val_opt.stInfoClickPostShippingList[nArrayNumber].ShippingExpenses;
            }
            else
            {
                dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                        (int)enumClickPostMyPageList.ShippingExpenses].Value
                        = null;
            }
            // An expiry date is only shown when it converts to a year after 1900; otherwise the
            // cell is cleared.
            if (sc.ConvertToDateTime(val_opt.stInfoClickPostShippingList[nArrayNumber].LabelExpirationDate).Year > 1900)
            {
                dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                        (int)enumClickPostMyPageList.LabelExpirationDate].Value
                        = val_opt.stInfoClickPostShippingList[nArrayNumber].LabelExpirationDate;
            }
            else
            {
                dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                        (int)enumClickPostMyPageList.LabelExpirationDate].Value
                        = null;
            }
            // The note is copied as stored.
            dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                    (int)enumClickPostMyPageList.Note].Value
                    = val_opt.stInfoClickPostShippingList[nArrayNumber].Note;

            // 内部番号があるか確認
            if (sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[nDrawNumber].Cells[
                    (int)enumClickPostMyPageList.ShippingInternalNumber].Value).Length > 0)
            {
                //内部番号があるなら一覧表示でロック(編集不可)
                SetLockClickPostMyPageListRow(nDrawNumber, true);
            }
            else
            {
                //内部番号がないなら一覧表示でロックしない(編集可)
                SetLockClickPostMyPageListRow(nDrawNumber);
            }
            // The status and style are applied after the lock, for both locked and unlocked rows.
            SetStatusAndStyleAtClickPostMyPageList(nDrawNumber);

        }

        /// <summary>
        /// クリックポストトップページへ移動
        /// </summary>
        /// <returns></returns>
        private bool NavigateClickPostTopPage()
        {
            // Every failure returns false, and the finally block always resets the progress bar
            // and status.
            try
            {
                // スタートアップ設定
                StartProcessSetting();
                //ログイン中
                toolStripStatusLabelSet("ログイン中");

                //現在の進捗状態を規定
                int nCurrentProgressBar = 0;

                // プログレスバー初期化
                ToolStripProgressBarInitial(4);
                //現在の進捗状態設定
                ToolStripProgressBarCount(++nCurrentProgressBar);
                //クリックポスト
                if (!NavigateClickPost())
                {
                    // The login steps are only tried once the service page has been reached.
                    return false;
                }

                //ログイン
                if (frmLogin.strWebSite == "Yahoo!JAPAN")
                {
                    //現在の進捗状態設定
                    ToolStripProgressBarCount(++nCurrentProgressBar);
                    //クリックポスト
                    if (!NavigateClickPostYahooLoginPage())
                    {
                        // A failed login page step ends the login with false.
                        return false;
                    }
                    //現在の進捗状態設定
                    ToolStripProgressBarCount(++nCurrentProgressBar);
                }

                if (frmLogin.strWebSite == "Amazon")
                {
                    //現在の進捗状態設定
                    ToolStripProgressBarCount(++nCurrentProgressBar);
                    //クリックポスト
                    if (!NavigateClickPostAmazonLoginPage())
                    {
                        // This site's login has two navigation steps, and each can end it with
                        // false.
                        return false;
                    }
                    //現在の進捗状態設定
                    ToolStripProgressBarCount(++nCurrentProgressBar);
                    //ログイン画面に進む
                    if (!NavigateClickPostAmazonLogin())
                    {
                        return false;
                    }
                }

                //現在の進捗状態設定
                ToolStripProgressBarCount(++nCurrentProgressBar);
                //メインページ移動
                if (!CheckMainClickPostTopPage())
                {
                    return false;
                }
                //PageURL取得
                if (!GetPageUrlClickPostMyPageList())
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                // プログレスバー設定終了
                ToolStripProgressBarEnd();
                //ステータス解除
                toolStripStatusLabelSet("");
            }

            return true;
        }

        /// <summary>
        /// CheckBoxのチェック数取得
        /// </summary>
        /// <returns></returns>
        private int GetCheckCountClickPostMyPageList()
        {
            //CheckBoxのカウント確認のみ行う
            return GetCheckCountClickPostMyPageList(false);
        }

        /// <summary>
        /// CheckBoxのチェック数取得
        /// </summary>
        /// <param name="nRegistOnly">内部番号の番号が作られているかどうか</param>
        /// <returns></returns>
        private int GetCheckCountClickPostMyPageList(bool nRegistOnly)
        {
            // Convert.ToBoolean treats a null check cell as false, so new rows without a value are
            // not counted.
            int Count = 0;

            //内部番号ありの行のみカウント
            if (nRegistOnly)
            {
                // In registered-only mode a row counts only when it has an internal number and its
                // check box is on; selection is ignored.
                for (int Index = 0; Index < this.dataGridView_ClickPostMyPageList.RowCount; Index++)
                {
                    if (this.sc.ConvertToString(this.dataGridView_ClickPostMyPageList.Rows[Index].Cells[
                            (int)frm_Main.enumClickPostMyPageList.ShippingInternalNumber].Value).Length >= 1)
                    {
                        if (Convert.ToBoolean(
                            this.dataGridView_ClickPostMyPageList.Rows[Index].Cells[
                                (int)frm_Main.enumClickPostMyPageList.Check].Value) == true)
                        {
                            Count++;
                        }
                    }
                }
            }
            //全ての行カウント
            else
            {
                // In this mode a row counts when it is checked or selected, but only once. For
                // example, three rows (checked with a number, checked without one, unchecked but
                // selected) give 3 here and 1 in registered-only mode.
                for (int Index = 0; Index < this.dataGridView_ClickPostMyPageList.RowCount; Index++)
                {
                    if (Convert.ToBoolean(
                        this.dataGridView_ClickPostMyPageList.Rows[Index].Cells[
                            (int)frm_Main.enumClickPostMyPageList.Check].Value) == true)
                    {
                        Count++;
                    }
                    else if (this.dataGridView_ClickPostMyPageList.Rows[Index].Selected == true)
                    {
                        Count++;
                    }
                }
            }
            return Count;
        }

        /// <summary>
        /// ステータスラベルを変更
        /// </summary>
        /// <param name="strStatus"></param>
        private void toolStripStatusLabelSet(string strStatus)
        {
            // While the stop flag is set, every status text is replaced by 中止, including the empty
            // text that the finally blocks use to clear it.
            if (this.nStop)
            {
                toolStripStatusLabel1.Text = "中止";
            }
            else
            {
                toolStripStatusLabel1.Text = strStatus;
            }
        }

        /// <summary>
        /// 進行状況プログレスバーの初期化
        /// </summary>
        /// <param name="nMaxValue">最大値</param>
        private void ToolStripProgressBarInitial(int nMaxValue)
        {
            // The maximum is set before the value is reset, so that the following progress updates
            // are checked against it.
            toolStripProgressBar1.Maximum = nMaxValue;
            toolStripProgressBar1.Value = 0;
        }

        /// <summary>
        /// 進行状況により[toolStripProgressBar1]を操作
        /// </summary>
        /// <param name="nValue"></param>
        private void ToolStripProgressBarCount(int nValue)
        {
            // Values above the maximum are ignored, because the progress bar's Value does not
            // accept numbers outside its range.
            if (toolStripProgressBar1.Maximum < nValue)
            {
                return;
            }

            //進捗状況値設定
            toolStripProgressBar1.Value = nValue;
            //[toolStripStatusLabelCount]に『進捗状態値 / Maximum値』の表示を更新
            toolStripStatusLabelCount.Text = toolStripProgressBar1.Value.ToString() + "/" + toolStripProgressBar1.Maximum.ToString();
        }

        /// <summary>
        /// 終わった時のためにToolStripProgressBarを終わってる状態にする
        /// </summary>
        private void ToolStripProgressBarEnd()
        {
            // Any error while finishing the bar is ignored, so the finally blocks that call this
            // method can still run their remaining cleanup.
            try
            {
                //プログレスバー進行状態解除
                toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                //プログレスバー状態表示解除
                toolStripStatusLabelCount.Text = toolStripProgressBar1.Value.ToString() + "/" + toolStripProgressBar1.Maximum.ToString();

                // Pumping messages paints the full bar before the short pause.
                Application.DoEvents();

                //わずかに遅延させる(メソッド実行速度が早過ぎる故の措置)
                Thread.Sleep(500);

                //プログレスバー初期化
                toolStripProgressBar1.Value = 0;
                // The count label is cleared and the bar set back to 0 so that the next job starts
                // from an empty display.
                toolStripStatusLabelCount.Text = "";
                Application.DoEvents();
            }
            catch
            {
            }
        }
        #endregion
    }
}
