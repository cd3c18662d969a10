/*
 * Decides whether the application runs as the product or the trial by combining the trial-limit
 * object tl with an activation result and a serial check from SolleDor's CheckLicense. It stores
 * the outcome in the shared fields eSerialFlg and nProductFlg and shows or hides the
 * user-registration toolbar button. The rest of the class wires the memo box's context menu to
 * clipboard copy, cut and paste, opens the compiled help file from F1 or a toolbar button, and
 * releases the designer components on dispose.
 */
using Evnovex.Properties;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using SolleDor;

namespace Evnovex
{
    public partial class frm_Main : Form
    {
        /// <summary> 
        /// ライセンス認証チェック 
        /// </summary> 
        /// <returns>enumLicense.Product:認証完了 enumLicense.Trial:未認証</returns>
        private PublicValue.enumSerialFlg CheckLicense()
        {

            // 試用モードの制限値チェック
            tl.LimitCheck();

            //ライセンス認証用クラスのインスタンス化
            //①ソフトコード（数値）
            //②ソフトバージョン（数値）
            CheckLicense objLic = new CheckLicense(2374, 8319);

            //トライアル制限値クラスのシリアル番号を参照
            objLic.strSerial = tl.strSerialNo;

            //CD-ROMドライブを割り出してレジストリから申し込み番号を返す
            int nChk = objLic.CheckLisenceActivation(SolleDor.CheckLicense.enumLisenceActivationMode.CDDrive);

            //画面表示フラグを表示にする（初期表示は非表示）
            toolStripBtn_RegistUserInfo.Visible = true;

            //ライセンス情報ファイルが存在するかを判断する
            if (File.Exists(tl.strInfoFile) == true)
            {
                // A negative activation result means the activation does not match this machine.
                // Only -1 and -2 get their own messages, and any other negative value falls to
                // trial without a message.
                if (nChk < 0)
                {
                    if (-1 == nChk)
                    {
                        DialogResult dialogRes = MessageBox.Show(
                            "ライセンス認証を行ったパソコンではありません。",
                            Resources.ApplicationName, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    else if (-2 == nChk)
                    {
                        DialogResult dialogRes = MessageBox.Show(
                            "ライセンス認証を行ったパソコンの申し込み番号が正しくありません。",
                            Resources.ApplicationName, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    //試用版を設定
                    eSerialFlg = PublicValue.enumSerialFlg.Trial;
                    nProductFlg = true;
                }
                else if (nChk == 0)
                {
                    //未認証の場合
                    try
                    {
                        //試用制限をチェック
                        if (tl.LimitCheck() == 2)
                        {
                            // Only a LimitCheck result of 2 leads on to the product path, which
                            // CheckSerial must then confirm below. An exception from LimitCheck
                            // falls back to trial.
                            eSerialFlg = PublicValue.enumSerialFlg.Product;
                        }
                        else
                        {
                            // When LimitCheck does not return 2, nProductFlg keeps whatever value
                            // it had before this call.
                            eSerialFlg = PublicValue.enumSerialFlg.Trial;
                        }
                    }
                    catch
                    {
                        //試用版に初期化
                        eSerialFlg = PublicValue.enumSerialFlg.Trial;
                    }

                    //正規版であるかチェック
                    if (eSerialFlg == PublicValue.enumSerialFlg.Product)
                    {
                        // A CheckSerial result of 2 is the only value treated as a confirmed
                        // serial. Anything else demotes the state to trial and shows the
                        // not-registered message.
                        if (objLic.CheckSerial() == 2)
                        {
                            //認証し、正規版にする
                            eSerialFlg = PublicValue.enumSerialFlg.Product;
                            nProductFlg = true;
                        }
                        else
                        {
                            //認証できないので試用版にする
                            eSerialFlg = PublicValue.enumSerialFlg.Trial;
                            nProductFlg = false;
                            DialogResult dialogRes = MessageBox.Show(
                                "ライセンス認証データに登録されておりません。",
                                Resources.ApplicationName, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    // A positive activation result still needs CheckSerial to return 2 and
                    // nLicense to be true. Only this path hides the registration button made
                    // visible earlier, so every other outcome leaves it showing.
                    if (2 == objLic.CheckSerial())
                    {
                        if (true == objLic.nLicense)
                        {
                            //正規版
                            eSerialFlg = PublicValue.enumSerialFlg.Product;
                            //画面表示フラグを非表示
                            toolStripBtn_RegistUserInfo.Visible = false;
                            nProductFlg = true;
                        }
                        else
                        {
                            //試用版
                            eSerialFlg = PublicValue.enumSerialFlg.Trial;
                            nProductFlg = false;
                        }
                    }
                    else
                    {
                        //認証OKは出さない
                        eSerialFlg = PublicValue.enumSerialFlg.Trial;
                        nProductFlg = false;
                        DialogResult dialogRes = MessageBox.Show(
                            "ライセンス認証データに登録されておりません。",
                            Resources.ApplicationName, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }
            // When the file at tl.strInfoFile is missing, no branch runs and the method returns
            // eSerialFlg unchanged from its previous value, with the registration button left
            // visible.
            return eSerialFlg;
        }

        /// <summary>
        /// Lets EnableContextMenuStripMemo set up the menu items each time the memo context menu
        /// opens, before the user can choose one.
        /// </summary>
        private void contextMenuStrip_Memo_Opening(object sender, CancelEventArgs e)
        {
            this.EnableContextMenuStripMemo();
        }


        /// <summary>
        /// Copying with nothing selected is skipped, so the clipboard keeps its current contents.
        /// </summary>
        private void ToolStripMenuItem_MemoCopy_Click(object sender, EventArgs e)
        {
            if (this.richTextBox_Memo.SelectionLength > 0)
            {
                this.richTextBox_Memo.Copy();
            }
        }

        /// <summary>
        /// Clipboard.GetText returns an empty string when the clipboard holds no text, so pasting
        /// is skipped for an empty clipboard or non-text data.
        /// </summary>
        private void ToolStripMenuItem_MemoPaste_Click(object sender, EventArgs e)
        {
            if (Clipboard.GetText().Length > 0)
            {
                this.richTextBox_Memo.Paste();
            }
        }

        /// <summary>
        /// Cut follows the same rule as copy and runs only on a non-empty selection.
        /// </summary>
        private void ToolStripMenuItem_MemoCut_Click(object sender, EventArgs e)
        {
            if (this.richTextBox_Memo.SelectionLength > 0)
            {
                this.richTextBox_Memo.Cut();
            }
        }

        /// <summary>
        /// Releasing F1 while the form receives the key opens the same help as the toolbar button.
        /// </summary>
        private void frm_Main_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                this.ShowHelp();
            }
        }

        private void toolStripBtn_Help_Click(object sender, EventArgs e)
        {
            this.ShowHelp();
        }

        /// <summary>
        /// Opens Evnovex.chm from the application's startup folder, passing a throwaway Control as
        /// the parent argument and disposing it right after the call returns.
        /// </summary>
        private void ShowHelp()
        {
            Control control = new Control();
            Help.ShowHelp(control, Application.StartupPath + "\\Evnovex.chm");
            control.Dispose();
        }

        /// <summary>
        /// The components container is disposed only when disposal is explicit, and then the base
        /// form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
