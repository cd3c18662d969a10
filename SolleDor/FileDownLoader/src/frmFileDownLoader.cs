/*
 * Downloads each flagged entry of the owner's DestinationVersionInfoList while showing progress,
 * then reports the outcome and closes. The work starts from the Shown event and runs on the UI
 * thread. Application.DoEvents calls are what let the bar and labels repaint between files. Each
 * file gets up to five attempts, and the final message compares successful downloads against the
 * flagged count.
 */
using System;
using System.Windows.Forms;

namespace SolleDor
{
    public partial class frmFileDownLoader : Form
    {
        /// <summary>
        /// Owner that supplies the list, the flags, the FTP address and the base folder; set by the
        /// constructor and read during FileDownLoad.
        /// </summary>
        FileDownLoader fileDownLoader = null;

        public frmFileDownLoader(string strDownLoadFormTitle,  FileDownLoader fileDownLoader)
        {
            InitializeComponent();
            this.fileDownLoader = fileDownLoader;
            this.Text = strDownLoadFormTitle; 
        }
        
        private void frmFileDownLoader_Load(object sender, EventArgs e)
        {
            progressBar_FileDownLoadCount.Value = 0;
            // The maximum stays zero until FileDownLoad knows the flagged count.
            progressBar_FileDownLoadCount.Maximum = 0;
            Lbl_DownLoadCount.Text = "0/0";
            Lbl_ProgressFileName.Text = "";
        }

        /// <summary>
        /// フォームが表示されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmFileDownLoader_Shown(object sender, EventArgs e)
        {
            //初期化時間確保
            System.Threading.Thread.Sleep(500);

            //ファイルのダウンロード
            FileDownLoad();
        }

        /// <summary>
        /// ファイルのダウンロード
        /// </summary>
        private void FileDownLoad()
        {
            //FTP
            FTPAccess ftpAccess = null;

            // Declared outside the try so the finally block can still report the count after an
            // exception.
            int intFileCount = 0;

            //FTPAccess設定
            ftpAccess = new FTPAccess(2374, 8319);

            // Any exception inside ends the loop; the finally block still reports progress, shows
            // a message and closes the form.
            try
            {
                //ダウンロードバーの設定
                intFileCount = this.fileDownLoader.GetDownLoadCount();
                this.progressBar_FileDownLoadCount.Value = 0;
                // Each success adds one, so with three flagged files the label goes 0/3, then 1/3,
                // and so on.
                this.progressBar_FileDownLoadCount.Maximum = intFileCount;
                this.Lbl_DownLoadCount.Text = "0/" + intFileCount.ToString();
                this.Lbl_ProgressFileName.Text = "";
                //これ大事
                System.Threading.Thread.Sleep(100);
                // Lets the reset bar and labels paint before the blocking downloads start.
                System.Windows.Forms.Application.DoEvents();                

                //ダウンロードファイル一つづつループ
                foreach (DownLoadFileVersion.VersionInfo downLoadFileVersionInfo in this.fileDownLoader.DestinationVersionInfoList)
                {
                    if (downLoadFileVersionInfo.DownLoadFlg)
                    {
                        //FTPURL取得 
                        string strFTPURL = this.fileDownLoader.strFTPAddress + "/" + downLoadFileVersionInfo.FileName;
                        // With base B, target folder T and name N the file is saved as B\T\N; the
                        // FTP path uses only N, so T only decides where it is stored.
                        string strDownLoadFolder = this.fileDownLoader.strSpecialFolder + "\\" + downLoadFileVersionInfo.TargetFolder;
                        string strSaveFilePath = strDownLoadFolder + "\\" + downLoadFileVersionInfo.FileName;

                        //保存先がユーザーフォルダ外になる場合は対象外
                        if (!IsInsideFolder(this.fileDownLoader.strSpecialFolder, strDownLoadFolder) ||
                            !IsInsideFolder(this.fileDownLoader.strSpecialFolder, strSaveFilePath))
                        {
                            // A skipped entry is never counted as downloaded, so the final count
                            // falls short and the warning message is shown.
                            continue;
                        }

                        this.Lbl_ProgressFileName.Text = downLoadFileVersionInfo.FileName;

                        //これ大事
                        System.Threading.Thread.Sleep(100);
                        
                        //指定ダウンロードフォルダなかったら作る
                        if (System.IO.Directory.Exists(strDownLoadFolder) != true)
                        {
                            System.IO.Directory.CreateDirectory(strDownLoadFolder);
                        }

                        //5回ループ　ダウンロードできるようになるまでのループ
                        for (int intRetry = 0; intRetry < 5; intRetry++)
                        {
                            //ダウンロード
                            bool bolDownLoaded = ftpAccess.FTPGetFile(strFTPURL, strSaveFilePath);

                            //これ大事
                            System.Windows.Forms.Application.DoEvents();

                            // Only a successful attempt moves the bar; after five failed attempts
                            // the entry is left behind and the loop goes on.
                            if (bolDownLoaded == true)
                            {
                                //プログレスバーのインクリメント
                                this.progressBar_FileDownLoadCount.Value++;
                                this.Lbl_DownLoadCount.Text = this.progressBar_FileDownLoadCount.Value + "/" + intFileCount.ToString();
                                //ループ出る
                                break;
                            }
                        }

                        //これ大事
                        System.Threading.Thread.Sleep(100);
                    }
                }
            }
            catch { }
            finally
            {
                //Progressバーの終了
                this.Lbl_DownLoadCount.Text = this.progressBar_FileDownLoadCount.Value + "/" + intFileCount.ToString();

                //これ大事
                System.Threading.Thread.Sleep(100);
                // Three flagged and two saved gives 2/3 and the warning; zero flagged gives 0/0
                // and the completion message.
                if (this.progressBar_FileDownLoadCount.Value == intFileCount)
                {
                    MessageBox.Show(this, "ダウンロードが完了しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(this, "ダウンロードできなかったファイルがあります。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                
                //リソース解放
                if (ftpAccess != null)
                {
                    ftpAccess.Dispose();
                    ftpAccess = null;
                }

                // Closing lets ShowDialog in ShowFileDownLoaderForm return.
                this.Close();
            }
        }

        /// <summary>
        /// パスが指定フォルダ内にあるか
        /// </summary>
        private static bool IsInsideFolder(string strBaseFolder, string strPath)
        {
            // GetFullPath resolves . and .. segments, so a target folder of ..\X ends up outside
            // the base. The trailing separator keeps a sibling such as DataX from matching a base
            // ending in Data.
            string strBaseFullPath = System.IO.Path.GetFullPath(strBaseFolder + "\\");
            if (!strBaseFullPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                strBaseFullPath += System.IO.Path.DirectorySeparatorChar;
            }
            string strFullPath = System.IO.Path.GetFullPath(strPath);
            // The comparison ignores case, matching how Windows treats paths.
            return strFullPath.StartsWith(strBaseFullPath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
