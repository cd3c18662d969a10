/*
 * Validates rows of dataGridView_ClickPostMyPageList and registers them as new ClickPost shipments
 * by driving the embedded webViewMain browser, with helpers that read page HTML from webViewMain
 * or webViewSub and open the service's start and login pages. The row-selection rules are shared
 * by several counters: a row counts as new when its Check cell is true and its
 * ShippingInternalNumber cell is empty, while other modes look at the tracking-number cell or the
 * label-print cell's Tag. RegistNewClickPostShipping logs in and takes each row in a range through
 * navigate, fill, confirm, payment and print steps. Every wait polls on the UI thread with
 * Application.DoEvents, and the waits share the stop flag nStop, the poll budget
 * val_opt.taskCompletedMaxCount and the load flag val_opt.webViewMainDownLoadFlg.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;

namespace Evnovex
{
    public partial class frm_Main : Form
    {

        /// <summary>
        /// Checks the form before a registration run and returns the number of checked rows with no
        /// internal number, or -1 after showing an error box. When the site is Yahoo!JAPAN, the
        /// card-digits box and the security-code box must both be non-empty, and after
        /// sc.ConvertNumericZenkakuToHankaku each must parse as an int. Other sites skip those four
        /// checks.
        /// </summary>
        private int StartCheckClickPostNewShippingRegist()
        {
            int e = 0;

            if (frmLogin.strWebSite == "Yahoo!JAPAN")
            {
                if (text_WalletCreditCardUnder4.Text.Length < 1)
                {
                    System.Windows.Forms.MessageBox.Show(this, "登録カード(下4桁)が入力されていません。", Evnovex.Properties.Resources.ApplicationName
                        , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return -1;
                }

                int nVal = 0;
                // Only the numeric form is checked here, and the parsed value in nVal is never
                // used afterwards.
                if (!int.TryParse(sc.ConvertNumericZenkakuToHankaku(text_WalletCreditCardUnder4.Text), out nVal))
                {
                    System.Windows.Forms.MessageBox.Show(this, "登録カード(下4桁)に数値が入力されていません。", Evnovex.Properties.Resources.ApplicationName
                        , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return -1;
                }

                if (text_Password.Text.Length < 1)
                {
                    System.Windows.Forms.MessageBox.Show(this, "セキュリティーコードが入力されていません。", Evnovex.Properties.Resources.ApplicationName
                        , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return -1;
                }

                if (!int.TryParse(sc.ConvertNumericZenkakuToHankaku(text_Password.Text), out nVal))
                {
                    System.Windows.Forms.MessageBox.Show(this, "セキュリティーコードに数値が入力されていません。", Evnovex.Properties.Resources.ApplicationName
                        , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return -1;
                }
            }

            // The count is taken in NotInternalNumber_CheckOn mode, so only checked rows without
            // an internal number count toward the run.
            e = GetCheckCountOperationTarget(PublicValue.enumOperationTargetMode.NotInternalNumber_CheckOn);
            // A count of 0 means no new row is selected, and it is reported as an error with -1,
            // so a positive return both means the checks passed and gives the number of rows.
            if (e < 1)
            {
                System.Windows.Forms.MessageBox.Show(this, "クリックポスト申込みを行う[お届け先]にチェックが入っていません。", Evnovex.Properties.Resources.ApplicationName
                    , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return -1;
            }

            return e;
        }

        /// <summary>
        /// Counts the rows whose Check cell converts to true and that also meet the mode's
        /// condition. Depending on the mode, that condition is an empty ShippingInternalNumber, a
        /// non-empty ShippingInternalNumber, a non-empty ShippingTrackingNumber, or a
        /// ClickPost_LabelPrint Tag equal to Print or to Printed. All five blocks compare the same
        /// argument, so only one of them applies per call, and a mode not listed returns 0.
        /// Example: with three checked rows, two of which have an internal number,
        /// NotInternalNumber_CheckOn gives 1 and InternalNumber_CheckOn gives 2.
        /// </summary>
        private int GetCheckCountOperationTarget(PublicValue.enumOperationTargetMode eOperationTargetMode)
        {
            int e = 0;

            for (int i = 0; i < dataGridView_ClickPostMyPageList.RowCount; i++)
            {
                if (eOperationTargetMode == PublicValue.enumOperationTargetMode.NotInternalNumber_CheckOn)
                {
                    if (
                        (sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)].Value).Length < 1) &&
                        (Convert.ToBoolean(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value) == true)
                        )
                    {
                        e++;
                    }
                }
                if (eOperationTargetMode == PublicValue.enumOperationTargetMode.InternalNumber_CheckOn)
                {
                    if (
                        (sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)].Value).Length > 0) &&
                        (Convert.ToBoolean(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value) == true)
                        )
                    {
                        e++;
                    }
                }
                if (eOperationTargetMode == PublicValue.enumOperationTargetMode.ExistTrackingNumber_CheckOn)
                {
                    if (
                        (sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingTrackingNumber)].Value).Length > 0) &&
                        (Convert.ToBoolean(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value) == true)
                        )
                    {
                        e++;
                    }
                }
                if (eOperationTargetMode == PublicValue.enumOperationTargetMode.LabelPrint_CheckOn)
                {
                    // The label-print state is read from the cell's Tag, not its Value, and is
                    // compared as an int with the enum value.
                    if (
                        (sc.ConvertToInt32(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Tag) == sc.ConvertToInt32(PublicValue.enumClickPost_LabelPrint.Print)) &&
                        (Convert.ToBoolean(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value) == true)
                        )
                    {
                        e++;
                    }
                }
                if (eOperationTargetMode == PublicValue.enumOperationTargetMode.LabelPrinted_CheckOn)
                {
                    if (
                        (sc.ConvertToInt32(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Tag) == sc.ConvertToInt32(PublicValue.enumClickPost_LabelPrint.Printed)) &&
                        (Convert.ToBoolean(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value) == true)
                        )
                    {
                        e++;
                    }
                }
            }

            return e;
        }

        /// <summary>
        /// Tells whether row r is an operation target. With nRegistOnly true, the row must be
        /// checked and must have an empty internal-number cell; otherwise being checked is enough.
        /// r is not range-checked here, so an index outside the grid makes the Rows indexer throw.
        /// </summary>
        private bool CheckOperationTarget(int r, bool nRegistOnly)
        {
            bool e = false;

            if (nRegistOnly) { 
                if (
                    (sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)].Value).Length < 1) &&
                    (Convert.ToBoolean(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value) == true)
                    ){
                    e = true;
                }
            }
            else
            {
                // Without the regist-only flag, rows that already have an internal number also
                // count as targets.
                if (Convert.ToBoolean(dataGridView_ClickPostMyPageList.Rows[r].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value) == true)
                {
                    e = true;
                }
            }

            return e;
        }

        /// <summary>
        /// Gives the same count as GetCheckCountOperationTarget in NotInternalNumber_CheckOn mode:
        /// checked rows whose internal-number cell is empty.
        /// </summary>
        private int GetNewShippingCount()
        {
            int e = 0;

            for (int i = 0; i < dataGridView_ClickPostMyPageList.RowCount; i++)
            {
                if (
                    (Convert.ToBoolean(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value) == true) &&
                    (sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)].Value).Length < 1) 
                    )
                {
                    e++;
                }
            }

            return e;
        }

        /// <summary>
        /// Gives the same count as GetCheckCountOperationTarget in LabelPrint_CheckOn mode: checked
        /// rows whose ClickPost_LabelPrint Tag equals Print.
        /// </summary>
        private int GetMultiPrintCount()
        {
            int e = 0;

            for (int i = 0; i < dataGridView_ClickPostMyPageList.RowCount; i++)
            {
                int nClickPost_LabelPrint = sc.ConvertToInt32(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ClickPost_LabelPrint)].Tag);
                if (
                    (Convert.ToBoolean(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value) == true) && 
                    (nClickPost_LabelPrint == sc.ConvertToInt32(PublicValue.enumClickPost_LabelPrint.Print))
                    )
                {
                    e++;
                }
            }

            return e;
        }

        /// <summary>
        /// Validates ArticleProduct, DestinationZipCode, DestinationAddress and DestinationName on
        /// every checked row without an internal number. Each failing cell is painted red and given
        /// a tooltip, and the method returns true only if every check passes. It returns false when
        /// there is no such row or when any exception is thrown. The finally block ends the
        /// progress bar and clears the status text on every exit path, including the early return.
        /// </summary>
        private bool CheckInputClickPostNewShipping()
        {
            bool e = true;
            int nNewCount = 0;

            try
            {
                StartProcessSetting();

                toolStripStatusLabelSet("クリックポスト新規発送登録の入力チェック");

                //進捗ます数設定
                nNewCount = 0;
                // This first pass only counts the target rows, so that ToolStripProgressBarInitial
                // gets its maximum before the second pass starts advancing the bar.
                for (int i = 0; i < dataGridView_ClickPostMyPageList.RowCount; i++)
                {
                    if (sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)].Value).Length <= 0)
                    {
                        if (Convert.ToBoolean(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value) == true)
                        {
                            nNewCount++;
                        }
                    }
                }
                if (nNewCount < 1)
                {
                    return false;
                }
                // This line is reached only with at least one row, so the progress bar never gets
                // a maximum of 0.
                ToolStripProgressBarInitial(nNewCount);

                //入力チェック;
                nNewCount = 0;
                // The second pass keeps going after a failure instead of returning, so every bad
                // cell in every row is marked in a single run.
                for (int i = 0; i < dataGridView_ClickPostMyPageList.RowCount; i++)
                {
                    if (sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ShippingInternalNumber)].Value).Length <= 0)
                    {
                        if (Convert.ToBoolean(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.Check)].Value) == true)
                        {
                            string strWk = "";

                            //内容品チェック
                            dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ArticleProduct)].ToolTipText = "";
                            strWk = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ArticleProduct)].Value);
                            if (strWk.Length < 1)
                            {
                                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ArticleProduct)].Style.BackColor = System.Drawing.Color.Red;
                                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ArticleProduct)].ToolTipText = "[内容品]を入力して下さい。";
                                e = false;
                            }
                            // Length is measured in Encoding.Default bytes. The limit of 30
                            // matches the 15 full-width characters named in the message only where
                            // that encoding uses two bytes for each such character. An empty value
                            // passes this check at 0 bytes, so for an empty field only the
                            // empty-field message applies.
                            if (System.Text.Encoding.Default.GetByteCount(strWk) > 30)
                            {
                                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ArticleProduct)].Style.BackColor = System.Drawing.Color.Red;
                                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.ArticleProduct)].ToolTipText = "[内容品]が全角15文字を超えています。";
                                e = false;
                            }

                            //お届け先郵便番号チェック
                            dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].ToolTipText = "";
                            strWk = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].Value);
                            // The empty check only sets the message; the length and numeric checks
                            // below still run and may replace it.
                            if (strWk.Length < 1)
                            {
                                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].Style.BackColor = System.Drawing.Color.Red;
                                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].ToolTipText = "[郵便番号]を入力して下さい。";
                                e = false;
                            }
                            // Hyphens are removed before counting, so "123-4567" becomes
                            // "1234567", which is 7 bytes and passes. An empty value also fails
                            // here, and this message replaces the one set by the empty check.
                            if (System.Text.Encoding.Default.GetByteCount(strWk.Replace("-","")) != 7)
                            {
                                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].Style.BackColor = System.Drawing.Color.Red;
                                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].ToolTipText = "[郵便番号]の文字数が正しくありません。";
                                e = false;
                            }
                            int nVal = 0;
                            // Example: "123-45a7" passes the 7-byte check but fails here. For an
                            // empty code all three checks fail, and this message is the one left
                            // in the tooltip.
                            if (!int.TryParse(strWk.Replace("-", ""), out nVal))
                            {
                                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].Style.BackColor = System.Drawing.Color.Red;
                                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationZipCode)].ToolTipText = "[郵便番号]に数値を入力して下さい。";
                                e = false;
                            }

                            //お届け先住所チェック
                            dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationAddress)].ToolTipText = "";
                            strWk = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationAddress)].Value);
                            // An empty address fails only this check, since 0 bytes is within the
                            // 160-byte limit below.
                            if (strWk.Length < 1)
                            {
                                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationAddress)].Style.BackColor = System.Drawing.Color.Red;
                                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationAddress)].ToolTipText = "[住所]を入力して下さい。";
                                e = false;
                            }
                            // 160 bytes matches the 80 full-width characters named in the message
                            // under a two-byte-per-character encoding.
                            if (System.Text.Encoding.Default.GetByteCount(strWk) > 160)
                            {
                                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationAddress)].Style.BackColor = System.Drawing.Color.Red;
                                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationAddress)].ToolTipText = "[住所]が全角80文字を超えています。";
                                e = false;
                            }

                            //お届け先名前チェック
                            dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationName)].ToolTipText = "";
                            strWk = sc.ConvertToString(dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationName)].Value);
                            if (strWk.Length < 1)
                            {
                                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationName)].Style.BackColor = System.Drawing.Color.Red;
                                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationName)].ToolTipText = "[名前]を入力して下さい。";
                                e = false;
                            }
                            // 40 bytes matches the 20 full-width characters named in the message,
                            // under the same encoding assumption as the other limits.
                            if (System.Text.Encoding.Default.GetByteCount(strWk) > 40)
                            {
                                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationName)].Style.BackColor = System.Drawing.Color.Red;
                                dataGridView_ClickPostMyPageList.Rows[i].Cells[sc.ConvertToInt32(enumClickPostMyPageList.DestinationName)].ToolTipText = "[名前]が全角20文字を超えています。";
                                e = false;
                            }

                            // Progress counts validated rows, whether or not they passed.
                            nNewCount++;
                            ToolStripProgressBarCount(nNewCount);
                        }
                    }
                }
                // e only ever moves from true to false, so one failing cell in any row makes the
                // whole result false.
                return e;
            }
            catch
            {
                // Any exception ends validation as a failure, for example Convert.ToBoolean
                // meeting a Check value it cannot convert.
                return false;
            }
            finally
            { 
                ToolStripProgressBarEnd();
                toolStripStatusLabelSet("");
            }
        }

        /// <summary>
        /// Registers rows nNewShippingStartRow through nNewShippingEndRow inclusive, one at a time,
        /// and returns how many finished, or -1 when an exception escapes. When any step fails, the
        /// method shows a message, calls ReturnClickPostTopPage(false) and returns 0. So a failure
        /// on a later row reports 0 even when earlier rows were already registered. A start above
        /// the end runs no row and returns 0 after the login.
        /// </summary>
        private int RegistNewClickPostShipping(int nNewShippingStartRow, int nNewShippingEndRow)
        {
            int e = 0;

            try
            {
                //ログイン
                if (!CheckLoginClickPost())
                {
                    System.Windows.Forms.MessageBox.Show(this, "ログインに失敗しました。", Evnovex.Properties.Resources.ApplicationName
                        , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    ReturnClickPostTopPage(false);
                    // Returning 0 here means no row was attempted.
                    return 0;
                }

                for (int i = nNewShippingStartRow; i <= nNewShippingEndRow; i++)
                {
                    // This is cleared for each row, so a tracking number left from the previous
                    // row is not taken as this row's.
                    strAddressLabelShippingTrackingNumber = "";

                    // クリックポスト新規発送ページ取得
                    if (!NavigateTopPageRegistClickPostNewShipping())
                    {
                        System.Windows.Forms.MessageBox.Show(this, "クリックポスト新規発送ページへ移動に失敗しました。。", Evnovex.Properties.Resources.ApplicationName
                            , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        ReturnClickPostTopPage(false);
                        return 0;
                    }
                    // DoEvents between steps lets the browser control and the form handle pending
                    // messages before the next step reads the page.
                    Application.DoEvents();

                    // 情報入力
                    if (!SetInfoRegistClickPostNewShipping(i))
                    {
                        System.Windows.Forms.MessageBox.Show(this, "クリックポスト新規発送ページへ情報入力に失敗しました。。", Evnovex.Properties.Resources.ApplicationName
                            , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        ReturnClickPostTopPage(false);
                        return 0;
                    }
                    Application.DoEvents();

                    // クリックポスト内容確認
                    if (!CheckInfoRegistClickPostNewShipping(frmLogin.strWebSite))
                    {
                        System.Windows.Forms.MessageBox.Show(this, "クリックポスト内容確認に失敗しました。。", Evnovex.Properties.Resources.ApplicationName
                            , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        ReturnClickPostTopPage(false);
                        return 0;
                    }
                    Application.DoEvents();

                    // For Yahoo!JAPAN, the payment method is set with the card digits and security
                    // code first, and the payment is finalized afterwards.
                    if(frmLogin.strWebSite == "Yahoo!JAPAN")
                    {
                        //支払いの設定
                        string strWalletCreditCardUnder4 = text_WalletCreditCardUnder4.Text;
                        string strPassword = text_Password.Text;
                        // The box text is passed as typed, not in the converted form used by the
                        // checks in StartCheckClickPostNewShippingRegist.
                        if (PaymentSettlement(frmLogin.strWebSite, strWalletCreditCardUnder4, strPassword) != enumPaymentSettlement.CompleteBtn)
                        {
                            System.Windows.Forms.MessageBox.Show(this, "お支払い情報のクレジットカードが登録されていません。", Evnovex.Properties.Resources.ApplicationName
                                , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            ReturnClickPostTopPage(false);
                            return 0;
                        }
                        Application.DoEvents();

                        if (!PaymentFinalized(frmLogin.strWebSite))
                        {
                            System.Windows.Forms.MessageBox.Show(this, "クリックポスト決済確定に失敗しました。", Evnovex.Properties.Resources.ApplicationName
                                , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            ReturnClickPostTopPage(false);
                            return 0;
                        }
                        Application.DoEvents();
                    }

                    // For Amazon the order is reversed: PaymentFinalized runs first, then
                    // PaymentSettlement with an empty security code. Site values other than these
                    // two skip both payment steps.
                    if (frmLogin.strWebSite == "Amazon")
                    {
                        if (!PaymentFinalized(frmLogin.strWebSite))
                        {
                            System.Windows.Forms.MessageBox.Show(this, "クリックポスト決済確定に失敗しました。", Evnovex.Properties.Resources.ApplicationName
                                , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            ReturnClickPostTopPage(false);
                            return 0;
                        }
                        Application.DoEvents();

                        //支払いの設定
                        string strWalletCreditCardUnder4 = text_WalletCreditCardUnder4.Text;
                        string strPassword = string.Empty;
                        if (PaymentSettlement(frmLogin.strWebSite, strWalletCreditCardUnder4, strPassword) != enumPaymentSettlement.CompleteBtn)
                        {
                            System.Windows.Forms.MessageBox.Show(this, "お支払い情報のクレジットカードが登録されていません。", Evnovex.Properties.Resources.ApplicationName
                                , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            ReturnClickPostTopPage(false);
                            return 0;
                        }
                        Application.DoEvents();
                    }

                    //印刷処理
                    if (rdoBtn_OneLabelPrint.Checked == true)
                    {
                        // With the single-label option, LabelPrintClickPostMyPageList runs, and
                        // then row i is read back and printed as soon as it is registered. With
                        // the multi-label option below, the loop only returns to the top page and
                        // refreshes row i.
                        LabelPrintClickPostMyPageList();
                        GetTopInfoClickPostMyPageList(i, true);
                        PrintTopClickPostMyPageList(i);
                    }

                    if (rdoBtn_MultiLabelPrint.Checked == true)
                    {
                        Application.DoEvents();
                        // These loops have no timeout, so the UI stays busy until the top page is
                        // reached and its main content is detected, or the user stops it.
                        while (true)
                        {
                            if (ReturnClickPostTopPage(false)) break;
                            if (nStop) break;
                            Application.DoEvents();
                        }
                        Application.DoEvents();
                        while (true)
                        {
                            // A successful ReturnClickPostTopPage is not taken as enough here;
                            // CheckMainClickPostTopPage is polled separately before
                            // GetTopInfoClickPostMyPageList reads row i.
                            if (CheckMainClickPostTopPage()) break;
                            if (nStop) break;
                            Application.DoEvents();
                        }
                        Application.DoEvents();

                        GetTopInfoClickPostMyPageList(i, true);
                        SetViewOneClickPostMyPageList(i);
                    }

                    webViewMain.Refresh();
                    Application.DoEvents();
                    // e is counted only after every step for the row has succeeded, so the
                    // progress bar shows finished rows.
                    e++;
                    ToolStripProgressBarCount(e);

                    Application.DoEvents();
                    GC.Collect();
                    Application.DoEvents();

                    // In trial serial mode outside test mode, each registered row calls
                    // tl.UserInfoFileCreate and tl.SetLastCountOneDown(1). A result below 1 stops
                    // the loop, and the rows done so far are returned.
                    if ((!val_opt.nTestMode) && (eSerialFlg == PublicValue.enumSerialFlg.Trial))
                    {
                        tl.UserInfoFileCreate();
                        if (tl.SetLastCountOneDown(1) < 1)
                        {
                            break;
                        }
                    }
                }
                return e;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns true when the main browser's current address contains strNextLocationURL
        /// anywhere, as a plain substring. DoEvents runs first so that a pending navigation can
        /// update Source before it is read.
        /// </summary>
        private bool CheckNextLocationOnWebViewMain(string strNextLocationURL)
        {
            bool e = false;

            Application.DoEvents();
            if (webViewMain.CoreWebView2.Source.IndexOf(strNextLocationURL) >= 0)
            {
                e = true;
            }

            return e;
        }

        /// <summary>
        /// Same substring test as the main-browser version, applied to webViewSub.
        /// </summary>
        private bool CheckNextLocationOnWebViewSub(string strNextLocationURL)
        {
            bool e = false;

            Application.DoEvents();
            if (webViewSub.CoreWebView2.Source.IndexOf(strNextLocationURL) >= 0)
            {
                e = true;
            }

            return e;
        }

        /// <summary>
        /// Opens the service's start page in webViewMain and waits up to 60000 ms for
        /// val_opt.webViewMainDownLoadFlg to turn true. The flag is cleared here and set outside
        /// this method. The method returns true only if the flag is set, false on timeout, and
        /// false with strStopMessage set when nStop is raised.
        /// </summary>
        private bool NavigateClickPost()
        {
            bool e = false;
            int nTickTime = 0;

            // クリックポストホームページOpen
            val_opt.webViewMainDownLoadFlg = false;
            // Navigate only starts the load; completion is learned from the flag in the loop
            // below.
            webViewMain.CoreWebView2.Navigate("https://clickpost.jp/");
            // TickCount is in milliseconds, so the deadline is 60 seconds from now.
            nTickTime = System.Environment.TickCount + 60000;
            while (true)
            {
                Application.DoEvents();
                if (nTickTime < System.Environment.TickCount)
                {
                    break;
                }
                if (val_opt.webViewMainDownLoadFlg)
                {
                    break;
                }
                if (nStop)
                {
                    strStopMessage = "クリックポスト開始ページへ移動の中止";
                    return false;
                }
            }

            // The flag is read once more after a timeout, so a flag set right at the deadline
            // still counts as success.
            if (val_opt.webViewMainDownLoadFlg)
            {
                e = true;
            }

            return e;
        }

        /// <summary>
        /// Returns the main page's full HTML by running a script and deserializing its result. It
        /// polls with DoEvents instead of blocking on the task, which keeps the UI message loop
        /// running while the browser control delivers the result.
        /// </summary>
        private string GetWebViewMainDocumentAllOuterHTML()
        {
            string r_strOutput = string.Empty;

            System.Text.StringBuilder sbJavaScript = new System.Text.StringBuilder();
            // The script's last expression becomes its result, so ExecuteScriptAsync returns the
            // outerHTML string.
            sbJavaScript.AppendLine("document.documentElement.outerHTML;");

            Task<string> task;
            do
            {
                task = webViewMain.ExecuteScriptAsync(sbJavaScript.ToString());
                Application.DoEvents();

            } while ((task == null));

            Application.DoEvents();
            System.Threading.Thread.Sleep(10);

            // Each 10 ms poll uses one unit of val_opt.taskCompletedMaxCount. This method only
            // ever decrements that shared budget, so earlier waits leave less of it for later
            // ones.
            while (!task.IsCompleted && (--val_opt.taskCompletedMaxCount > 0))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }

            // A task still running after the loop always has a budget of 0 or less, so task.Result
            // is read only for a completed task.
            if (task.IsCompleted == true || val_opt.taskCompletedMaxCount > 0)
            {
                // ExecuteScriptAsync returns JSON text, so a result like "\"<html>…</html>\""
                // deserializes to the bare markup, and a JSON null gives an empty string.
                object obj = Newtonsoft.Json.JsonConvert.DeserializeObject(task.Result);
                r_strOutput = obj?.ToString() ?? "";
            }

            return r_strOutput;
        }

        /// <summary>
        /// Same as the main-page version but for webViewSub. It waits with ProcessWait(1) around
        /// each script call in place of the plain DoEvents and the initial sleep.
        /// </summary>
        private string GetWebViewSubDocumentAllOuterHTML()
        {
            string r_strOutput = string.Empty;

            System.Text.StringBuilder sbJavaScript = new System.Text.StringBuilder();
            sbJavaScript.AppendLine("document.documentElement.outerHTML;");

            Task<string> task;
            // The do loop repeats only while ExecuteScriptAsync returns null; a real task ends it
            // after one pass.
            do {
                ProcessWait(1);
                task = webViewSub.ExecuteScriptAsync(sbJavaScript.ToString());
                ProcessWait(1);

            } while ((task == null));

            while (!task.IsCompleted && (--val_opt.taskCompletedMaxCount > 0))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }

            if (task.IsCompleted == true || val_opt.taskCompletedMaxCount > 0)
            {
                object obj = Newtonsoft.Json.JsonConvert.DeserializeObject(task.Result);
                r_strOutput = obj?.ToString() ?? "";
            }

            return r_strOutput;
        }

        /// <summary>
        /// Writes the main page's HTML to outputFileName in Shift_JIS and returns whether the write
        /// succeeded. Any file error is swallowed and gives false, but the HTML is fetched outside
        /// the try, so errors there are not caught.
        /// </summary>
        private bool OutFileWebViewMainDocumentAll(string outputFileName)
        {
            bool r_bReturn = false;
            string htmlResult = string.Empty;

            htmlResult = GetWebViewMainDocumentAllOuterHTML();

            try
            {
                // The old file is deleted first because the writer below opens in append mode;
                // otherwise the new snapshot would be added after the old one.
                if (File.Exists(outputFileName))
                {
                    File.Delete(outputFileName);
                }
                System.IO.StreamWriter sw = new System.IO.StreamWriter(outputFileName, true, Encoding.GetEncoding("Shift_JIS"));
                sw.WriteLine(htmlResult);
                sw.Close();
                r_bReturn = true;
            }
            catch
            { 
            }

            return r_bReturn;
        }

        /// <summary>
        /// Same as the main-page writer, but the HTML comes from webViewSub.
        /// </summary>
        private bool OutFileWebViewSubDocumentAll(string outputFileName)
        {
            bool r_bReturn = false;
            string htmlResult = string.Empty;

            htmlResult = GetWebViewSubDocumentAllOuterHTML();

            try
            {
                if (File.Exists(outputFileName))
                {
                    File.Delete(outputFileName);
                }
                System.IO.StreamWriter sw = new System.IO.StreamWriter(outputFileName, true, Encoding.GetEncoding("Shift_JIS"));
                sw.WriteLine(htmlResult);
                sw.Close();
                r_bReturn = true;
            }
            catch
            {
            }

            return r_bReturn;
        }

        /// <summary>
        /// Clicks the first link on the main page whose href attribute equals the login-authorizing
        /// path, then waits 6 seconds. It returns true when the script call completed or the budget
        /// was not used up. The result does not show whether a link was found or a page loaded. A
        /// stop request gives false with strStopMessage set.
        /// </summary>
        private bool NavigateClickPostYahooLoginPage()
        {
            bool e = false;
            int nTickTime = 0;
            Task taskLink;

            // 開始ログイン画面の待機
            if (val_opt.nTestMode)
            {
                // Test mode saves the page's HTML to a text file in the startup folder before the
                // click.
                string strClickPostYahooLoginPageFilePath = Application.StartupPath + @"\_Source_01_NavigateClickPostYahooLoginPage.txt";
                OutFileWebViewMainDocumentAll(strClickPostYahooLoginPageFilePath);
            }

            System.Text.StringBuilder sbJavaScript = new System.Text.StringBuilder();
            sbJavaScript.AppendLine("for (let i = 0; i < document.links.length; i++)");
            sbJavaScript.AppendLine("{");
            sbJavaScript.AppendLine("    var href = document.links[i].getAttribute(\"href\")");
            // getAttribute returns the href as written in the markup, so an absolute address with
            // the same path does not match.
            sbJavaScript.AppendLine("    if(href == '/yahoo_logins/authorizing')");
            sbJavaScript.AppendLine("    {");
            sbJavaScript.AppendLine("        document.links[i].click();");
            sbJavaScript.AppendLine("        break;");
            sbJavaScript.AppendLine("    }");
            sbJavaScript.AppendLine("}");

            taskLink = null;
            do
            {
                taskLink = null;
                // taskLink is reset to null before each call, so the loop condition sees only this
                // call's task.
                taskLink = webViewMain.ExecuteScriptAsync(sbJavaScript.ToString());
                ProcessWait(1);

            } while ((taskLink == null));

            // This wait consumes the shared val_opt.taskCompletedMaxCount budget at one unit per
            // 10 ms poll.
            while (!taskLink.IsCompleted && (--val_opt.taskCompletedMaxCount > 0))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
                if (nStop)
                {
                    strStopMessage = "クリックポスト開始ページのYahooログイン処理の中止";
                    return false;
                }
            }

            // The budget can stay above zero only if the task completed before the budget ran out,
            // so either test means the script call finished.
            if (val_opt.taskCompletedMaxCount > 0)
            {
                e = true;
            }
            if (taskLink.IsCompleted == true)
            {
                e = true;
            }

            // This fixed 6000 ms wait runs whatever the outcome and does not check nStop, so a
            // stop request is not seen until it ends.
            nTickTime = System.Environment.TickCount + 6000;
            while (true)
            {
                Application.DoEvents();
                if (nTickTime < System.Environment.TickCount)
                {
                    break;
                }
            }

            return e;
        }

        /// <summary>
        /// Clicks the first image on the main page whose src contains 'login-amazon', then waits up
        /// to 60 seconds for the script call and pauses 7 seconds. After that it waits with no time
        /// limit until the address shows either the auth-checkout path or the service's my-page
        /// index. In test mode the page HTML is saved to a file first. A stop request returns false
        /// with strStopMessage set.
        /// </summary>
        private bool NavigateClickPostAmazonLoginPage()
        {
            bool e = false;
            int nTickTime = 0;
            Task taskLink;

            // 開始ログイン画面の待機
            if (val_opt.nTestMode)
            {
                string strClickPostYahooLoginPageFilePath = Application.StartupPath + @"\_Source_01_NavigateClickPostAmazonLoginPage.txt";
                OutFileWebViewMainDocumentAll(strClickPostYahooLoginPageFilePath);
            }

            System.Text.StringBuilder sbJavaScript = new System.Text.StringBuilder();
            sbJavaScript.AppendLine("for (let i = 0; i < document.images.length; i++)");
            sbJavaScript.AppendLine("{");
            sbJavaScript.AppendLine("    var src = document.images[i].getAttribute(\"src\")");
            // indexOf greater than 0 skips a src that starts with the text; an image with no src
            // attribute is passed over.
            sbJavaScript.AppendLine("    if(src && src.indexOf('login-amazon')>0)");
            sbJavaScript.AppendLine("    {");
            sbJavaScript.AppendLine("        document.images[i].click();");
            sbJavaScript.AppendLine("        break;");
            sbJavaScript.AppendLine("    }");
            sbJavaScript.AppendLine("}");

            taskLink = null;
            do
            {
                taskLink = null;
                taskLink = webViewMain.ExecuteScriptAsync(sbJavaScript.ToString());
                ProcessWait(1);

            } while ((taskLink == null));

            // This wait uses a 60000 ms deadline instead of the shared budget. The budget is read
            // below but not decremented here, so e is true whenever it was positive on entry, even
            // if the script had not finished.
            nTickTime = System.Environment.TickCount + 60000;
            do
            {
                Application.DoEvents();
                if (nTickTime < System.Environment.TickCount)
                {
                    break;
                }
                if (nStop)
                {
                    strStopMessage = "クリックポスト開始ページのAmazonログイン処理の中止";
                    return false;
                }
            } while (!taskLink.IsCompleted);

            if (val_opt.taskCompletedMaxCount > 0)
            {
                e = true;
            }
            if (taskLink.IsCompleted == true)
            {
                e = true;
            }

            // This is a fixed 7000 ms pause with DoEvents and no nStop check.
            nTickTime = System.Environment.TickCount + 7000;
            while (true)
            {
                Application.DoEvents();
                if (nTickTime < System.Environment.TickCount)
                {
                    break;
                }
            }

            while (true)
            {
                Application.DoEvents();
                // Source is read fresh on each pass. Only one of the two addresses, matched as a
                // substring, or a stop request ends this loop.
                string strSource = webViewMain.CoreWebView2.Source;
                if (strSource.IndexOf("checkout/initiate_auth") >= 0)
                {
                    Application.DoEvents();
                    break;
                }
                if (strSource.IndexOf("https://clickpost.jp/mypage/index") >= 0)
                {
                    Application.DoEvents();
                    break;
                }
                if (nStop)
                {
                    strStopMessage = "クリックポスト開始ページのAmazonログイン処理の中止";
                    return false;
                }
            };

            return e;
        }


    }
}
