/*
 * Keeps a few user options in the current user's registry, and builds and drives the shipment list
 * grid on the main form. LoadRegistry fills val_opt.Option from the Option subkey.
 * SetOptionDefaultPrinterName supplies the system default printer only when no name is set, so it
 * must run after LoadRegistry for a stored printer to win. SaveRegistry writes the options back
 * and takes the label print mode from the radio buttons at save time.
 * Initialize_dataGridView_ClickPostMyPageList adds the columns in a fixed order, and the
 * enumClickPostMyPageList values used as cell indexes everywhere else depend on that order. The
 * grid handlers share form fields: CellValidating leaves the typed product name in
 * strArticleProduct for CellEndEdit, edits and drops clear nDataSavedFlg, and mouse and selection
 * events recompute which action buttons are enabled.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SolleDor;
using System.Drawing.Printing;

namespace Evnovex
{
    public partial class frm_Main : Form
    {
        private StringCtrl sc = new StringCtrl();
        /// <summary>
        /// Reads the Option subkey under HKEY_CURRENT_USER into val_opt.Option and returns true;
        /// when the subkey does not exist it returns false and leaves every option as it was.
        /// </summary>
        private bool LoadRegistry()
        {
            bool rtn = false;

            // OpenSubKey opens the key read-only and returns null instead of creating it, and that
            // null is what produces the false return.
            var reg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(strRegistryKey + @"\Option");
            if(reg != null)
            {
                object obj;

                obj = reg.GetValue("DataBaseSaveOnAppClose");
                // Only the exact string "1" turns the flag on; a missing value, "0" or any other
                // text turns it off, matching the "1" and "0" strings that SaveRegistry writes.
                if (sc.ConvertToString(obj) == "1")
                {
                    val_opt.Option.SaveDataBaseApplicationClose = true;
                }
                else
                {
                    val_opt.Option.SaveDataBaseApplicationClose = false;
                }

                obj = reg.GetValue("PrintSet_Printer");
                val_opt.Option.PrinterName = sc.ConvertToString(obj);

                obj = reg.GetValue("CsvFileImport_FirstRow");
                val_opt.Option.CsvFileImport_FirstRowField = sc.ConvertToString(obj);

                obj = reg.GetValue("CsvFileImport_Honorific");
                val_opt.Option.DestinationHonorific = sc.ConvertToString(obj);

                obj = reg.GetValue("ClickPostLabelPrint");
                // The label print mode comes back as the integer SaveRegistry derived from
                // enumLabelPrintMode.
                val_opt.Option.ClickPostLabelPrint = sc.ConvertToInt32(obj);

                reg.Close();

                rtn = true;
            }

            return rtn;
        }

        /// <summary>
        /// Writes the options into the Option subkey, creating the subkey on first use, and returns
        /// true once the key is open and all values are set.
        /// </summary>
        private bool SaveRegistry()
        {
            bool rtn = false;

            // CreateSubKey opens the key for writing when it exists and creates it otherwise, so
            // the first save for a new user also succeeds.
            var reg = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(strRegistryKey + @"\Option");
            if(reg != null)
            {
                object obj;

                if (val_opt.Option.SaveDataBaseApplicationClose)
                {
                    // The flag is stored as string text rather than as a number, because
                    // LoadRegistry compares it against the string "1".
                    reg.SetValue("DataBaseSaveOnAppClose", "1");
                }
                else
                {
                    reg.SetValue("DataBaseSaveOnAppClose", "0");
                }

                obj = val_opt.Option.PrinterName;
                reg.SetValue("PrintSet_Printer", obj);

                obj = val_opt.Option.CsvFileImport_FirstRowField;
                reg.SetValue("CsvFileImport_FirstRow", obj);

                obj = val_opt.Option.DestinationHonorific;
                reg.SetValue("CsvFileImport_Honorific", obj);

                // The radio button decides the stored mode.
                if (rdoBtn_OneLabelPrint.Checked)
                {
                    // This also changes val_opt.Option in memory, so after a save the option
                    // object matches the choice on screen and the value written below.
                    val_opt.Option.ClickPostLabelPrint = sc.ConvertToInt32(PublicValue.enumLabelPrintMode.OneLabelPrint);
                }
                else
                {
                    val_opt.Option.ClickPostLabelPrint = sc.ConvertToInt32(PublicValue.enumLabelPrintMode.MultiLabelPrint);
                }

                obj = val_opt.Option.ClickPostLabelPrint;
                // A boxed int makes SetValue store a DWORD value, which LoadRegistry turns back
                // into an Int32.
                reg.SetValue("ClickPostLabelPrint", obj);

                reg.Close();

                rtn = true;
            }

            return rtn;
        }
        /// <summary>
        /// Fills PrinterName with the system default printer only when no name is set yet. A
        /// printer loaded from the registry is therefore kept.
        /// </summary>
        private void SetOptionDefaultPrinterName()
        {
            // 設定が保存されてたらスルー
            if (val_opt.Option.PrinterName.Length > 0)
            {
                return;
            }

            // A new PrintDocument starts with PrinterSettings pointing at the default printer, so
            // its PrinterName is that printer's name.
            PrintDocument pd = new PrintDocument();
            string strDefaultPrinterName = pd.PrinterSettings.PrinterName;

            // 既定のプリンターを設定
            val_opt.Option.PrinterName = strDefaultPrinterName;
        }
        /// <summary>
        /// Rebuilds the shipment grid from nothing. It clears every column and row, then adds
        /// sixteen columns; the add order fixes each column's index, and the
        /// enumClickPostMyPageList values read cells by those indexes. Calling it again discards
        /// all rows already in the grid.
        /// </summary>
        private void Initialize_dataGridView_ClickPostMyPageList()
        {
            dataGridView_ClickPostMyPageList.ReadOnly = false;
            dataGridView_ClickPostMyPageList.ColumnHeadersHeight = 10;
            dataGridView_ClickPostMyPageList.RowHeadersVisible = true;
            dataGridView_ClickPostMyPageList.AllowUserToAddRows = false;
            dataGridView_ClickPostMyPageList.AllowUserToDeleteRows = false;
            dataGridView_ClickPostMyPageList.AllowUserToResizeRows = true;
            dataGridView_ClickPostMyPageList.AllowUserToResizeColumns = true;
            // AllCells row sizing lets each row grow to fit the wrapped address text of the
            // address column set further down.
            dataGridView_ClickPostMyPageList.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            // Only the size changes to 10; the grid keeps its current font family.
            dataGridView_ClickPostMyPageList.Font = new Font(dataGridView_ClickPostMyPageList.Font.Name, 10);
            // AllowDrop is what lets DragEnter and DragDrop fire when text is dragged onto the
            // grid.
            dataGridView_ClickPostMyPageList.AllowDrop = true;
            dataGridView_ClickPostMyPageList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView_ClickPostMyPageList.MultiSelect = true;       // 複数行の選択を有効

            // 全カラム、全行を削除
            dataGridView_ClickPostMyPageList.Columns.Clear();
            // Clearing both first means the columns below are never added on top of an earlier
            // set.
            dataGridView_ClickPostMyPageList.Rows.Clear();

            // The check column comes first, at index 0. A row's value stays null until the user
            // ticks it, and ActionButtonEnable reads null as unchecked.
            DataGridViewCheckBoxColumn chkBox = new DataGridViewCheckBoxColumn();
            chkBox.Width = 20;
            chkBox.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView_ClickPostMyPageList.Columns.Add(chkBox);
            DataGridViewTextBoxColumn col_ShippingInternalNumber = new DataGridViewTextBoxColumn();
            col_ShippingInternalNumber.HeaderText = "内容品(内部番号)";
            col_ShippingInternalNumber.Width = 60;
            col_ShippingInternalNumber.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col_ShippingInternalNumber.Visible = true;
            col_ShippingInternalNumber.ReadOnly = false;
            col_ShippingInternalNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView_ClickPostMyPageList.Columns.Add(col_ShippingInternalNumber);
            DataGridViewTextBoxColumn col_ShippingDate = new DataGridViewTextBoxColumn();
            col_ShippingDate.HeaderText = "申込日時";
            col_ShippingDate.Width = 120;
            col_ShippingDate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col_ShippingDate.ReadOnly = false;
            // The date format applies only when the cell holds a DateTime; a string value is shown
            // unchanged.
            col_ShippingDate.DefaultCellStyle.Format = "yyyy/MM/dd HH:mm";
            col_ShippingDate.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridView_ClickPostMyPageList.Columns.Add(col_ShippingDate);
            DataGridViewTextBoxColumn col_ShippingTrackingNumber = new DataGridViewTextBoxColumn();
            col_ShippingTrackingNumber.HeaderText = "お問い合わせ番号";
            col_ShippingTrackingNumber.Width = 100;
            col_ShippingTrackingNumber.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col_ShippingTrackingNumber.ReadOnly = false;
            col_ShippingTrackingNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView_ClickPostMyPageList.Columns.Add(col_ShippingTrackingNumber);
            DataGridViewTextBoxColumn col_ShippingTrackingNumber_MultiPrint = new DataGridViewTextBoxColumn();
            col_ShippingTrackingNumber_MultiPrint.HeaderText = "お問い合わせ番号(まとめ印字用)";
            col_ShippingTrackingNumber_MultiPrint.Width = 90;
            col_ShippingTrackingNumber_MultiPrint.Visible = true; // 表示状態は下で指定
            col_ShippingTrackingNumber_MultiPrint.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col_ShippingTrackingNumber_MultiPrint.ReadOnly = false;
            col_ShippingTrackingNumber_MultiPrint.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView_ClickPostMyPageList.Columns.Add(col_ShippingTrackingNumber_MultiPrint);
            DataGridViewComboBoxColumn col_ArticleProduct = new DataGridViewComboBoxColumn();
            // The "\r" splits the header text over two lines.
            col_ArticleProduct.HeaderText = "内容品(*)\r[～全角15文字]";
            col_ArticleProduct.Width = 160;
            col_ArticleProduct.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col_ArticleProduct.ReadOnly = false;
            // With DisplayStyle Nothing and DisplayStyleForCurrentCellOnly, cells look like plain
            // text and only the current cell shows the drop-down button.
            col_ArticleProduct.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            col_ArticleProduct.SortMode = DataGridViewColumnSortMode.NotSortable;
            col_ArticleProduct.DisplayStyleForCurrentCellOnly = true;   // 編集中のセルのみコンボボックス表示
            dataGridView_ClickPostMyPageList.Columns.Add(col_ArticleProduct);
            DataGridViewTextBoxColumn col_DestinationZipCode = new DataGridViewTextBoxColumn();
            col_DestinationZipCode.HeaderText = "郵便番号(*)\r[3桁+4桁]";
            col_DestinationZipCode.Width = 85;
            col_DestinationZipCode.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col_DestinationZipCode.ReadOnly = false;
            col_DestinationZipCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView_ClickPostMyPageList.Columns.Add(col_DestinationZipCode);
            DataGridViewTextBoxColumn col_DestinationAddress = new DataGridViewTextBoxColumn();
            col_DestinationAddress.HeaderText = "住所(*)";
            col_DestinationAddress.Width = 270;
            col_DestinationAddress.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // Wrapping together with AllCells row sizing lets a long address take several lines
            // instead of being cut off.
            col_DestinationAddress.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            col_DestinationAddress.ReadOnly = false;
            col_DestinationAddress.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView_ClickPostMyPageList.Columns.Add(col_DestinationAddress);
            DataGridViewTextBoxColumn col_DestinationName = new DataGridViewTextBoxColumn();
            col_DestinationName.HeaderText = "お届け先氏名";
            col_DestinationName.Width = 100;
            col_DestinationName.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col_DestinationName.ReadOnly = false;
            col_DestinationName.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView_ClickPostMyPageList.Columns.Add(col_DestinationName);
            DataGridViewComboBoxColumn col_DestinationHonorific = new DataGridViewComboBoxColumn();
            col_DestinationHonorific.HeaderText = "敬称(*)";
            col_DestinationHonorific.Width = 60;
            col_DestinationHonorific.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // The item table starts with a blank entry so a row can have no honorific, followed by
            // the two honorific strings from val_opt; display text and stored value are the same
            // string.
            DataTable dtbl = new DataTable();
            dtbl.Columns.Add("Display", typeof(string));
            dtbl.Columns.Add("Value", typeof(string));
            dtbl.Rows.Add("", "");
            dtbl.Rows.Add(val_opt.stDestinationHonorificData.strDestinationHonorific_Mr, val_opt.stDestinationHonorificData.strDestinationHonorific_Mr);
            dtbl.Rows.Add(val_opt.stDestinationHonorificData.strDestinationHonorific_Dear, val_opt.stDestinationHonorificData.strDestinationHonorific_Dear);
            col_DestinationHonorific.DisplayMember = "Display";
            col_DestinationHonorific.ValueMember = "Value";
            col_DestinationHonorific.DataSource = dtbl;
            col_DestinationHonorific.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView_ClickPostMyPageList.Columns.Add(col_DestinationHonorific);
            // Clicks on this button column are handled in CellMouseUp, which compares the clicked
            // column with the ClickPost_LabelPrint index.
            DataGridViewButtonColumn btn = new DataGridViewButtonColumn();
            btn.HeaderText = "ラベル印字";
            btn.Width = 75;
            btn.ReadOnly = false;
            btn.FlatStyle = FlatStyle.Standard;
            btn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView_ClickPostMyPageList.Columns.Add(btn);
            DataGridViewTextBoxColumn col_ShippingAmount = new DataGridViewTextBoxColumn();
            col_ShippingAmount.HeaderText = "運賃";
            col_ShippingAmount.Width = 40;
            col_ShippingAmount.ReadOnly = false;
            col_ShippingAmount.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Example: 1234 shows as "1,234" and 0 shows as "0", because the last placeholder is a
            // 0. As with the date columns, only numeric values are formatted.
            col_ShippingAmount.DefaultCellStyle.Format = "###,###,##0";
            col_ShippingAmount.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView_ClickPostMyPageList.Columns.Add(col_ShippingAmount);
            DataGridViewTextBoxColumn col_LabelExpirationDate = new DataGridViewTextBoxColumn();
            col_LabelExpirationDate.HeaderText = "ラベル有効期限";
            col_LabelExpirationDate.Width = 105;
            col_LabelExpirationDate.ReadOnly = false;
            col_LabelExpirationDate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col_LabelExpirationDate.DefaultCellStyle.Format = "yyyy/MM/dd";
            col_LabelExpirationDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView_ClickPostMyPageList.Columns.Add(col_LabelExpirationDate);
            DataGridViewTextBoxColumn col_ShippingStatus = new DataGridViewTextBoxColumn();
            col_ShippingStatus.HeaderText = "配達情報";
            col_ShippingStatus.Width = 70;
            col_ShippingStatus.ReadOnly = false;
            col_ShippingStatus.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col_ShippingStatus.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView_ClickPostMyPageList.Columns.Add(col_ShippingStatus);
            DataGridViewComboBoxColumn col_ShippingDelivery = new DataGridViewComboBoxColumn();
            col_ShippingDelivery.HeaderText = "配達業者";
            col_ShippingDelivery.Width = 100;
            // The delivery and note columns are hidden but still take an index and can hold
            // values.
            col_ShippingDelivery.Visible = false;
            col_ShippingDelivery.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView_ClickPostMyPageList.Columns.Add(col_ShippingDelivery);
            DataGridViewTextBoxColumn col_NoteOfShipping = new DataGridViewTextBoxColumn();
            col_NoteOfShipping.HeaderText = "備考";
            col_NoteOfShipping.Width = 160;
            col_NoteOfShipping.ReadOnly = false;
            col_NoteOfShipping.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col_NoteOfShipping.Visible = false;
            col_NoteOfShipping.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView_ClickPostMyPageList.Columns.Add(col_NoteOfShipping);

            // 先頭2列をロック
            dataGridView_ClickPostMyPageList.Columns[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)].Frozen = true;
            // Freezing the internal number column above also freezes every column to its left, so
            // the checkbox and internal number stay in view when scrolling sideways. That only
            // holds while the internal number column sits at index 1. In test mode the internal
            // number and multi-print tracking columns stay visible.
            if (val_opt.nTestMode == false)
            {
                // 通常、内部番号とまとめ印字用の列は表示させない
                dataGridView_ClickPostMyPageList.Columns[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)].Visible = false;
                dataGridView_ClickPostMyPageList.Columns[sc.ConvertToInt32(enumClickPostMyPageList.ShippingTrackingNumberMultiPrint)].Visible = false;
            }
        }
        /// <summary>
        /// Double-clicking the status cell of a row that has a label expiration date calls
        /// SetShipPreparation for that row. Rows without a date and all other columns are ignored.
        /// </summary>
        private void dataGridView_ClickPostMyPageList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView_ClickPostMyPageList.CurrentRow == null)
            {
                return;
            }
            if (dataGridView_ClickPostMyPageList.CurrentRow.Index < 0)
            {
                return;
            }

            // A double-click on a header gives RowIndex -1. Indexing Rows with it throws, and the
            // catch ends the handler silently, as it does for any exception from
            // SetShipPreparation.
            try
            {
                if (sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[e.RowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.LabelExpirationDate)].Value).Length > 0)
                {
                    if (e.ColumnIndex == sc.ConvertToInt32(enumClickPostMyPageList.ShippingStatus))
                    {
                        // 発送準備状態
                        SetShipPreparation(false, e.RowIndex);
                    }
                }
            }
            catch
            {
                return;
            }
        }
        /// <summary>
        /// Runs after an edit is committed, and what it does depends on the column that was edited.
        /// </summary>
        private void dataGridView_ClickPostMyPageList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            // チェックボックスの編集が確定したら各ボタン状態更新
            if (e.ColumnIndex == sc.ConvertToInt32(enumClickPostMyPageList.Check))
            {
                EnableClickPostNewShippingRegist();
                EnableClickPostNewShippingMultiPrint();
            }
            // 内容品名の編集が確定したら開いていたgridを閉じた後value書き換え
            else if (e.ColumnIndex == sc.ConvertToInt32(enumClickPostMyPageList.ArticleProduct))
            {
                // CellValidating fires first for the same edit and leaves the typed text in
                // strArticleProduct. Writing it back keeps a name that is not in the list as the
                // cell value.
                dataGridView_ClickPostMyPageList.Rows[e.RowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ArticleProduct)].Value = strArticleProduct;
                // データベース保存フラグ更新
                nDataSavedFlg = false;
            }
            // 宛先郵便番号の編集が確定したら住所検索
            else if (e.ColumnIndex == sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode))
            {
                // strDestinationZipCodeSrc holds the earlier value to compare against. When the
                // code is unchanged, the handler returns before any lookup, so an address the user
                // corrected by hand is left alone.
                string strZipCode = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[e.RowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].Value);
                // 郵便番号が更新されていない場合は処理スルー
                if (strDestinationZipCodeSrc.CompareTo(strZipCode) == 0)
                {
                    return;
                }
                // 半角へ変換
                strZipCode = Microsoft.VisualBasic.Strings.StrConv(strZipCode, VbStrConv.Narrow, 1041);
                // 変換した郵便番号をセルに反映
                dataGridView_ClickPostMyPageList.Rows[e.RowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].Value = strZipCode;
                // ハイフンを取って検索する
                strZipCode = strZipCode.Replace("-", "");

                // The narrow conversion turns full-width digits and hyphen into ASCII, e.g.
                // "１２３－４５６７" becomes "123-4567". That text goes back into the cell, and the lookup
                // then uses "1234567" without the hyphen.
                cls_ZipCode.stZipData strZipData;
                // The dictionary key is the code parsed as an integer, so leading zeros drop:
                // "0600000" looks up 600000. A code missing from Zip.ZipDataList leaves the
                // address and nDataSavedFlg unchanged.
                if (Zip.ZipDataList.ContainsKey(sc.ConvertToInt32(strZipCode)))
                {
                    // 検索した郵便番号をキーに住所を検索
                    if (Zip.ZipDataList.TryGetValue(sc.ConvertToInt32(strZipCode), out strZipData))
                    {
                        // The whole address cell is replaced by prefecture, city and town joined
                        // with no separator, so anything the user typed after the town is lost.
                        dataGridView_ClickPostMyPageList.Rows[e.RowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationAddress)].Value = (strZipData.strPrefecture + strZipData.strCity + strZipData.strTown);
                        // データベース保存フラグ更新
                        nDataSavedFlg = false;
                    }
                }
            }
        }
        /// <summary>
        /// Only the product name column switches its combo editor to DropDown, which accepts free
        /// text. The honorific combo keeps the default list-only style.
        /// </summary>
        private void dataGridView_ClickPostMyPageList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // 内容品名カラム選択時はコンボボックスのDropdwon開始
            if ((e.Control as DataGridViewComboBoxEditingControl) != null)
            {
                if (dataGridView_ClickPostMyPageList.CurrentCell.OwningColumn.Index == sc.ConvertToInt32(enumClickPostMyPageList.ArticleProduct))
                {
                    // 編集可能なコンボボックスに変更
                    ((DataGridViewComboBoxEditingControl)e.Control).DropDownStyle = ComboBoxStyle.DropDown;
                }
            }
        }
        /// <summary>
        /// Short form for the cases where no new row is being added.
        /// </summary>
        private void SetComboBoxCellArticleProduct(int nRowIndex, string strArticleProduct, bool nReadOnly)
        {
            SetComboBoxCellArticleProduct(nRowIndex, strArticleProduct, nReadOnly, false);            
        }
        /// <summary>
        /// Sets the product combo cell of one row in one of three modes. nRowAdd takes priority
        /// over nReadOnly; when both are false the cell is editable and holds the given name.
        /// </summary>
        private void SetComboBoxCellArticleProduct(int nRowIndex, string strArticleProduct, bool nReadOnly, bool nRowAdd)
        {
            int nColumnIndex = sc.ConvertToInt32(enumClickPostMyPageList.ArticleProduct);
            DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)this.dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[nColumnIndex];

            if (nRowAdd)
            {
                // A new row gets a fresh list with a blank first entry and a null value, so it
                // starts with no product chosen.
                CreateArticleProductList();

                cb.ReadOnly = false;
                cb.Items.Add("");
                foreach(string strName in ArticleProductList)
                {
                    cb.Items.Add(strName);
                }
                cb.Value = null;
            }
            else if (nReadOnly)
            {
                // A read-only cell gets only the one item it shows, so it offers no list to choose
                // from.
                cb.ReadOnly = true;
                cb.Items.Add(strArticleProduct);
                cb.Value = strArticleProduct;
            }
            else
            {
                CreateArticleProductList();
                cb.ReadOnly = false;
                // ArticleProductList がクリアされている場合にreadonly属性でのClickPostIDがitemに無いため追加
                if (!cb.Items.Contains(strArticleProduct))
                {
                    // A combo cell's value must be among its Items to display without a grid data
                    // error, so a typed or dropped name missing from the items is added first.
                    cb.Items.Add(strArticleProduct);
                }
                cb.Value = strArticleProduct;
            }
        }
        /// <summary>
        /// Captures the product text the user typed before the grid checks it against the combo
        /// items, and leaves it in strArticleProduct for CellEndEdit.
        /// </summary>
        private void dataGridView_ClickPostMyPageList_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int nRowIndex = e.RowIndex;
            int nColumnIndex = sc.ConvertToInt32(enumClickPostMyPageList.ArticleProduct);

            // Reset on every validation, so CellEndEdit never writes a stale name left over from
            // an earlier cell.
            strArticleProduct = string.Empty;
            if (e.ColumnIndex == nColumnIndex)
            {
                // A read-only cell (a registered row) takes no typed text and stays read-only.
                if (dataGridView_ClickPostMyPageList.Columns[nColumnIndex] is DataGridViewComboBoxColumn && !dataGridView_ClickPostMyPageList.Rows[nRowIndex].Cells[nColumnIndex].ReadOnly)
                {
                    // FormattedValue is the editor's text, which in DropDown style can be a new
                    // name. For example, a name typed but not in the list is added to the cell's
                    // items and set as its value before validation ends.
                    strArticleProduct = sc.ConvertToString(e.FormattedValue);
                    SetComboBoxCellArticleProduct(nRowIndex, strArticleProduct, false);
                }
            }
        }
        /// <summary>
        /// Handles mouse releases on grid cells. After a checkbox click it refreshes the button
        /// state. For a row that has a label expiration date, a click on the print button prints
        /// that row's label. Header clicks and a missing current row end the handler at once.
        /// </summary>
        private void dataGridView_ClickPostMyPageList_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dataGridView_ClickPostMyPageList.CurrentRow == null)
            {
                return;
            }
            if (dataGridView_ClickPostMyPageList.CurrentRow.Index < 0)
            {
                return;
            }
            if (e.RowIndex < 0)
            {
                return;
            }

            // The clicked cell is kept in form fields and stays there after this handler returns.
            nSelColumnIndex = e.ColumnIndex;
            nSelRowIndex = e.RowIndex;

            try{
                // チェックボックスクリック時のみボタンアクティブを切り替え
                if (nSelColumnIndex == sc.ConvertToInt32(enumClickPostMyPageList.Check))
                {
                    // ControlEnable(false) locks the controls while buttons are recomputed or a
                    // label prints. The finally block turns them back on for every path out of the
                    // try, including the return and the catch.
                    ControlEnable(false);
                    EnableClickPostNewShippingRegist();
                    EnableClickPostNewShippingMultiPrint();
                }

                // Rows without a label expiration date ignore print clicks and skip the button
                // refresh below.
                if (sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[e.RowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.LabelExpirationDate)].Value).Length > 0)
                {
                    // ラベル印字クリック
                    if (nSelColumnIndex == sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint))
                    {
                        ControlEnable(false);
                        LabelPrint(false, nSelRowIndex);
                    }

                    // 行選択or 選択行へチェック切替時のボタンの有効状態を切り替える
                    ActionButtonEnable(false, nSelRowIndex);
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
        /// <summary>
        /// Every selection change recomputes the button state across all rows.
        /// </summary>
        private void dataGridView_ClickPostMyPageList_SelectionChanged(object sender, EventArgs e)
        {
            ActionButtonEnable(true);
        }
        /// <summary>
        /// Only text data gets the Copy effect. Any other data keeps its default effect, so the
        /// grid does not accept the drop.
        /// </summary>
        private void dataGridView_ClickPostMyPageList_DragEnter(object sender, DragEventArgs e)
        {
            if(e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }
        private void dataGridView_ClickPostMyPageList_DragDrop(object sender, DragEventArgs e)
        {
            // e.X and e.Y are screen coordinates, so they are converted to the grid's client area
            // before HitTest.
            Point pos = dataGridView_ClickPostMyPageList.PointToClient(new Point(e.X, e.Y));

            // HitTest returns -1 for a drop on a header or outside the cells, and that ends the
            // handler.
            nDropRowIndex = dataGridView_ClickPostMyPageList.HitTest(pos.X, pos.Y).RowIndex;
            if (nDropRowIndex < 0)
            {
                return;
            }

            nDropColumnIndex = dataGridView_ClickPostMyPageList.HitTest(pos.X, pos.Y).ColumnIndex;
            if (nDropColumnIndex < 0)
            {
                return;
            }

            // 登録済のクリックポストマイページリストは編集してはいけない
            if(sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[nDropRowIndex].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)].Value).Length > 0)
            {
                // A non-empty internal number is what marks a row as registered, so drops onto
                // such rows change nothing.
                return;
            }

            // ドロップOKの列かチェック
            bool nSetFlg = false;
            // Only the product, zip code, address and name columns accept drops. Once one column
            // matches, the remaining checks are skipped.
            if (nSetFlg == false && nDropColumnIndex == sc.ConvertToInt32(enumClickPostMyPageList.ArticleProduct))
            {
                nSetFlg = true;
            }
            if (nSetFlg == false && nDropColumnIndex == sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode))
            {
                nSetFlg = true;
            }
            if (nSetFlg == false && nDropColumnIndex == sc.ConvertToInt32(enumClickPostMyPageList.DestinationAddress))
            {
                nSetFlg = true;
            }
            if (nSetFlg == false && nDropColumnIndex == sc.ConvertToInt32(enumClickPostMyPageList.DestinationName))
            {
                nSetFlg = true;
            }
            if (nSetFlg)
            {
                if (e.Data.GetDataPresent(DataFormats.Text))
                {
                    string strDropData = sc.ConvertToString(e.Data.GetData(DataFormats.Text));
                    SetDropDataGridViewClickPostMyPageList(nDropRowIndex, nDropColumnIndex, strDropData);
                }
            }
        }
        /// <summary>
        /// Writes dropped text into one of the four accepted columns and clears nDataSavedFlg so
        /// the change counts as unsaved.
        /// </summary>
        private void SetDropDataGridViewClickPostMyPageList(int nDropRowIndex, int nDropColumnIndex, string strDropData)
        {
            if (nDropColumnIndex == sc.ConvertToInt32(enumClickPostMyPageList.ArticleProduct))
            {
                // Goes through the combo helper, so a dropped name not yet in the list is added to
                // the cell's items before it becomes the value.
                SetComboBoxCellArticleProduct(nDropRowIndex, strDropData, false);
                nDataSavedFlg = false;
            }

            if (nDropColumnIndex == sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode))
            {
                // 半角へ変換
                strDropData = Microsoft.VisualBasic.Strings.StrConv(strDropData, VbStrConv.Narrow, 1041);
                // Unlike a typed zip code, a dropped one is only narrowed. The hyphen stays and no
                // address lookup runs.
                dataGridView_ClickPostMyPageList.Rows[nDropRowIndex].Cells[nDropColumnIndex].Value = strDropData;
                // データベース保存フラグ更新
                nDataSavedFlg = false;
            }
            if (nDropColumnIndex == sc.ConvertToInt32(enumClickPostMyPageList.DestinationAddress))
            {
                // 半角へ変換
                strDropData = Microsoft.VisualBasic.Strings.StrConv(strDropData, VbStrConv.Narrow, 1041);
                dataGridView_ClickPostMyPageList.Rows[nDropRowIndex].Cells[nDropColumnIndex].Value = strDropData;
                // データベース保存フラグ更新
                nDataSavedFlg = false;
            }
            // The name is stored exactly as dropped, with no width conversion.
            if (nDropColumnIndex == sc.ConvertToInt32(enumClickPostMyPageList.DestinationName))
            {
                dataGridView_ClickPostMyPageList.Rows[nDropRowIndex].Cells[nDropColumnIndex].Value = strDropData;
                // データベース保存フラグ更新
                nDataSavedFlg = false;
            }

        }
        /**********************************************************************
        ////機能説明：配送管理一覧タブユーザ操作可能状態更新
        //引数１　：nSelectOnly
        //          False:行選択orチェックボックスクリックイベントで呼び出す
        //          True:セレクト変更イベントで呼び出す
        //引数２　：r 対象行(nSelectOnly が False のとき)
        //戻り値　：なし
        ***********************************************************************/
        private void ActionButtonEnable(bool nSelectOnly)
        {
            // Passes 0 as the row; with nSelectOnly true that argument is replaced by the loop
            // counter anyway.
            ActionButtonEnable(nSelectOnly, 0);
        }
        /// <summary>
        /// Recomputes action button state. When nSelectOnly is true, r is ignored on entry and
        /// reused as the loop counter over every row.
        /// </summary>
        private void ActionButtonEnable(bool nSelectOnly, int r)
        {
            bool nEnable;
            bool nPrint1Enable;
            bool nPrint2Enable;
            bool nInfoCommunicateEnable;

            if (nSelectOnly)
            {
                // ブランク行挿入はいずれかのチェックが入っていたら有効
                nEnable = false;
                // btn_SelectRowAdd is enabled once at least one row is checked and disabled when
                // none is.
                if (GetCheckCountClickPostMyPageList() > 0)
                {
                    nEnable = true;
                }
                else
                {
                    nEnable = false;
                }
                btn_SelectRowAdd.Enabled = nEnable;

                nPrint1Enable = false;
                nPrint2Enable = false;
                for (r = 0; r < dataGridView_ClickPostMyPageList.RowCount; r++)
                {
                    nInfoCommunicateEnable = false;
                    // Convert.ToBoolean of a null cell value is false, so rows never ticked count
                    // as unchecked. A row is counted if it is either checked or selected.
                    if (Convert.ToBoolean(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value))
                    {
                        nInfoCommunicateEnable = true;
                    }
                    else if (dataGridView_ClickPostMyPageList.Rows[r].Selected)
                    {
                        nInfoCommunicateEnable = true;
                    }

                    if (nInfoCommunicateEnable)
                    {
                        // ラベル印刷
                        int nClickPost_LabelPrint = sc.ConvertToInt32(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Tag);
                        // The state codes are read from each cell's Tag, not its Value.
                        // nPrint1Enable is set when any counted row's print tag is Print or
                        // Printed, and nPrint2Enable when any counted row's status tag is
                        // NotShipping.
                        if (nClickPost_LabelPrint == sc.ConvertToInt32(PublicValue.enumClickPost_LabelPrint.Print)
                            || nClickPost_LabelPrint == sc.ConvertToInt32(PublicValue.enumClickPost_LabelPrint.Printed))
                        {
                            nPrint1Enable = true;
                        }

                        // 配送情報
                        int nShippingStatus = sc.ConvertToInt32(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingStatus)].Tag);
                        if (nShippingStatus == sc.ConvertToInt32(PublicValue.enumShippingStatus.NotShipping))
                        {
                            nPrint2Enable = true;
                        }
                    }

                    // Once both flags are true no later row can clear them, so the scan stops
                    // early.
                    if (nPrint1Enable && nPrint2Enable)
                    {
                        break;
                    }
                }
            }
            else
            {
                int nClickPost_LabelPrint = sc.ConvertToInt32(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Tag);
                if (nClickPost_LabelPrint == sc.ConvertToInt32(PublicValue.enumClickPost_LabelPrint.Print)
                    || nClickPost_LabelPrint == sc.ConvertToInt32(PublicValue.enumClickPost_LabelPrint.Printed))
                {
                }

                int nShippingStatus = sc.ConvertToInt32(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingStatus)].Tag);
                if (nShippingStatus == sc.ConvertToInt32(PublicValue.enumShippingStatus.Shipping)
                    || nShippingStatus == sc.ConvertToInt32(PublicValue.enumShippingStatus.Delivered))
                {
                }
            }
        }
        /// <summary>
        /// A checkbox cell commits its value only when its edit ends, so this handler and
        /// CellEndEdit both run the same button refresh for the check column.
        /// </summary>
        private void dataGridView_ClickPostMyPageList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // チェックボックスの編集が確定したら各ボタン状態更新
            if(e.ColumnIndex == sc.ConvertToInt32(enumClickPostMyPageList.Check))
            {
                EnableClickPostNewShippingRegist();
                EnableClickPostNewShippingMultiPrint();
            }
        }
    }
}
