/*
 * Decides which files to fetch by comparing a server's version list with a locally kept copy, then
 * shows the download form. ExecuteVersionCheck runs the steps in order. It fetches the server list
 * to a local file and parses it and the local list into VersionInfo entries. It then flags entries
 * whose version differs or that the local list lacks, shows the form if any were flagged, and
 * finally replaces the local list file with the fetched one. The form reads
 * DestinationVersionInfoList, the FTP address and the base folder from this object, so the flags
 * must be set before ShowFileDownLoaderForm runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace SolleDor
{
    public class FileDownLoader
    {
        /// <summary>
        /// FTPAccessオブジェクト
        /// </summary>
        FTPAccess libFTPAccess = null;                                          //FTP通信用変数

        /// <summary>
        /// FTPACCessに渡す変数のプロパティー
        /// </summary>
        public string strFTPAddress = string.Empty;                                             //FTP通信先
        public string strFTPFileName = string.Empty;                                            //FTPに存在するファイル名
        /// <summary>
        /// Local path of the list kept from the previous check; when it is absent, every server
        /// entry becomes a download.
        /// </summary>
        public string strSourceVersionInfoFileName = string.Empty;                              //ダウンロード元フルバージョン情報ファイル名
        /// <summary>
        /// Local path where the server list is saved; after the check it is copied onto the source
        /// path and deleted.
        /// </summary>
        public string strDestinationVersionInfoFileName = string.Empty;                         //ダウンロード先フルバージョン情報ファイル名

        /// <summary>
        /// Filled from the local list by GetSourceVersionInfoList and left empty when that file
        /// does not exist.
        /// </summary>
        List<DownLoadFileVersion.VersionInfo> SourceVersionInfoList = new List<DownLoadFileVersion.VersionInfo>();              //ダウンロード先情報リスト
        /// <summary>
        /// Entries from the server list, each carrying DownLoadFlg; public because the form walks
        /// it.
        /// </summary>
        public List<DownLoadFileVersion.VersionInfo> DestinationVersionInfoList = new List<DownLoadFileVersion.VersionInfo>(); //新しいダウンロード元情報リスト

        public string strDownLoadFormTitle = string.Empty;                                      //FileDownLoadFormのタイトル名
        /// <summary>
        /// Base folder for every saved file; the form skips entries whose resolved path lands
        /// outside it.
        /// </summary>
        public string strSpecialFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);    //ユーザーフォルダ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FileDownLoader()
        {
            //FTPアクセスインスタンス生成
            this.libFTPAccess = new FTPAccess(2374, 8319);

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="strFTPAddress"></param>
        /// <param name="strFTPFileName"></param>
        /// <param name="strSourceVersionInfoFileName">ダウンロード元フルバージョン情報ファイル名</param>
        /// <param name="strDestinationVersionInfoFileName"> ダウンロード先フルバージョン情報ファイル名</param>
        public FileDownLoader(string strFTPAddress, string strFTPFileName, string strSourceVersionInfoFileName, string strDestinationVersionInfoFileName)
        {
            //FTPアクセスインスタンス生成
            this.libFTPAccess = new FTPAccess(2374, 8319);
            
            this.strFTPAddress = strFTPAddress;
            this.strFTPFileName = strFTPFileName;                                                                           
	        this.strSourceVersionInfoFileName = strSourceVersionInfoFileName;
            this.strDestinationVersionInfoFileName = strDestinationVersionInfoFileName;
        }

        /// <summary>
        /// リソース解放
        /// </summary>
        public void Dispose()
        {
            //FTPAccessリソース解放
            if (libFTPAccess != null)
            {
                // Set to null after disposing so a repeated call does nothing.
                libFTPAccess.Dispose();
                libFTPAccess = null;
            }
        }

        /// <summary>
        /// ダウンロード先フルバージョン情報ファイルダウンロード
        /// </summary>
        /// <returns></returns>
        private bool DownloadDestinationVersionInfoFile()
        {
            // For address A and name N the list comes from A/Version/N, while the listed files
            // themselves are fetched from A/ plus their file name.
            string strFTPURL = this.strFTPAddress + "/Version/" + this.strFTPFileName;

            //サーバーにフルバージョン情報ファイルがあるか？
            bool bolExistDestinationVersionInfoFile = this.libFTPAccess.FTPExistFile(strFTPURL);
            if (!bolExistDestinationVersionInfoFile) return false;             //フルバージョン情報ファイル存在しなかったら終了

            //ダウンロード
            this.libFTPAccess.FTPGetFile(strFTPURL, strDestinationVersionInfoFileName);
            // Success is judged by the file being on disk, not by the return value of FTPGetFile.
            if (!File.Exists(strDestinationVersionInfoFileName)) return false; //ダウンロードしたフルバージョン情報ファイルなかったら終了


            return true;
        }

        /// <summary>
        /// ダウンロード先バージョン情報リスト取得
        /// </summary>
        private void GetDestinationVersionInfoList()
        {
            // Cleared first so a repeated check does not append the same entries twice.
            this.DestinationVersionInfoList.Clear();

            //フルバージョン情報ファイル読み込み
            FileStream fileStream = new FileStream(strDestinationVersionInfoFileName, FileMode.Open);

            //XMLデシリアライザーインスタンス生成
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(DownLoadFileVersion.TargetFile));

            //XMLをParseしてVersionInfoクラスに格納。
            DownLoadFileVersion.TargetFile targetFile;
            // The finally closes the stream even when the XML does not parse; the exception then
            // leaves ExecuteVersionCheck uncaught.
            try
            {
                targetFile = (DownLoadFileVersion.TargetFile)xmlSerializer.Deserialize(fileStream);
            }
            finally
            {
                fileStream.Close();
            }

            foreach (DownLoadFileVersion.XmlElementFile xmlElementFile in targetFile.File)
            {
                DownLoadFileVersion.VersionInfo downLoadFileVersionInfo = new DownLoadFileVersion.VersionInfo();

                downLoadFileVersionInfo.FileName = xmlElementFile.FileName;
                downLoadFileVersionInfo.FileVersion = xmlElementFile.FileVersion;
                downLoadFileVersionInfo.TargetFolder = xmlElementFile.TargetFolder;
                // Every entry starts unflagged; only CheckDownLoadVersion sets flags.
                downLoadFileVersionInfo.DownLoadFlg = false;

                this.DestinationVersionInfoList.Add(downLoadFileVersionInfo);
            }
        }

        /// <summary>
        /// ダウンロード元バージョン情報リスト取得
        /// </summary>
        private void GetSourceVersionInfoList()
        {
            // Cleared before the existence check, so a missing local file leaves the list empty
            // rather than stale.
            this.SourceVersionInfoList.Clear();

            //フルバージョン情報ファイル存在しなかったら終了
            if (!File.Exists(strSourceVersionInfoFileName)) return;

            //フルバージョン情報ファイル読み込み
            FileStream fileStream = new FileStream(strSourceVersionInfoFileName, FileMode.Open);

            //XMLデシリアライザーインスタンス生成
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(DownLoadFileVersion.TargetFile));

            //XMLをParseしてVersionInfoクラスに格納。
            DownLoadFileVersion.TargetFile targetFile;
            try
            {
                targetFile = (DownLoadFileVersion.TargetFile)xmlSerializer.Deserialize(fileStream);
            }
            finally
            {
                fileStream.Close();
            }

            foreach (DownLoadFileVersion.XmlElementFile xmlElementFile in targetFile.File)
            {
                DownLoadFileVersion.VersionInfo sourceFileVersionInfo = new DownLoadFileVersion.VersionInfo();
                sourceFileVersionInfo.FileName = xmlElementFile.FileName;
                sourceFileVersionInfo.FileVersion = xmlElementFile.FileVersion;
                sourceFileVersionInfo.TargetFolder = xmlElementFile.TargetFolder;
                SourceVersionInfoList.Add(sourceFileVersionInfo);
            }
        }

        /// <summary>
        /// ファイルバージョンチェック
        /// </summary>
        /// <returns></returns>
        private bool CheckDownLoadVersion()
        {
            // Works in two passes over the lists: first it flags changed versions, then it flags
            // entries the local list lacks.
            bool bolExecDownLoad = false;

            //ファイルのないとき全ファイル
            if (this.SourceVersionInfoList.Count <= 0)
            {
                // With no local entries every server entry is flagged and true is returned, even
                // when the server list is also empty, so the form can open with zero files.
                foreach (DownLoadFileVersion.VersionInfo destinationFileVersionInfo in this.DestinationVersionInfoList)
                {
                    destinationFileVersionInfo.DownLoadFlg = true;
                }
                return true;
            }
            
            //ファイルループ DL元ファイル
            foreach (DownLoadFileVersion.VersionInfo sourceFileVersionInfo in this.SourceVersionInfoList)
            {
                //ファイルループ DL先 ファイル
                foreach (DownLoadFileVersion.VersionInfo destinationFileVersionInfo in this.DestinationVersionInfoList)
                {
                    //同じファイル名があってファイルバージョンが異なる場合ダウンロード対象とする
                    if (destinationFileVersionInfo.FileName == sourceFileVersionInfo.FileName &&
                        destinationFileVersionInfo.TargetFolder == sourceFileVersionInfo.TargetFolder)
                    {
                        // Versions are compared as plain strings, so any difference counts, older
                        // or newer: 1.10 against 1.9 is flagged, and so is 1.0 against 1.0.0.
                        if (destinationFileVersionInfo.FileVersion != sourceFileVersionInfo.FileVersion)
                        {
                            destinationFileVersionInfo.DownLoadFlg = true;
                            bolExecDownLoad = true;
                            // This break leaves the inner loop at the first differing match, so a
                            // later destination entry with the same name and folder is not flagged
                            // by this source entry.
                            break;
                        }
                    }
                }

                
            }

            //DL元にないファイルもダウンロード対象とする
            foreach (DownLoadFileVersion.VersionInfo destinationFileVersionInfo in this.DestinationVersionInfoList)
            {
                // An entry with no local counterpart by both name and folder is flagged, which
                // covers files added to the server list.
                if (!this.SourceVersionInfoList.Exists(s => s.FileName == destinationFileVersionInfo.FileName && s.TargetFolder == destinationFileVersionInfo.TargetFolder))
                {
                    destinationFileVersionInfo.DownLoadFlg = true;
                    bolExecDownLoad = true;
                }
            }

            // True when either pass flagged at least one entry.
            return bolExecDownLoad;
        }
        
        /// <summary>
        /// フルバージョン情報ファイル入れ替え
        /// </summary>
        private void ChangeDestinationToSourceVersionInfoFile()
        {
            //DL先フルバージョン情報ファイルがあったら
            if (File.Exists(strDestinationVersionInfoFileName))
            {
                //DL先フルバージョン情報ファイルをDL元にコピー
                FileInfo destinationFileVersionInfoFile = new FileInfo(strDestinationVersionInfoFileName);
                // Overwrite is allowed so the local list is replaced on every completed check; the
                // fetched copy is deleted afterwards.
                destinationFileVersionInfoFile.CopyTo(strSourceVersionInfoFileName, true);

                //DL先フルバージョン情報ファイル削除
                destinationFileVersionInfoFile.Delete();
            }
        }

        /// <summary>
        /// ファイルバージョンチェック実行
        /// </summary>
        public void ExecuteVersionCheck()
        {
            //フルバージョンファイルのダウンロード
            bool bolExistDestinationVersionInfoFile = false;
            bool bolExecDownLoad = false;
            
            //サーバーにフルバージョン情報ファイルがあるか？
            bolExistDestinationVersionInfoFile = DownloadDestinationVersionInfoFile();
            // If the server list cannot be fetched nothing else runs, and the local list file
            // stays as it was.
            if (!bolExistDestinationVersionInfoFile) return;     //ダウンロード失敗

                   
            //ダウンロード先のバージョン情報取得
            this.GetDestinationVersionInfoList();
            
            //ローカルのバージョン情報取得
            this.GetSourceVersionInfoList();

            //ダウンロード判定
            bolExecDownLoad = CheckDownLoadVersion();

            //ファイルダウンロード実行
            if (bolExecDownLoad)
            {
                // Blocks until the form closes, because the form downloads inside its Shown event
                // and then closes itself.
                ShowFileDownLoaderForm();
            }

            //フルバージョン情報ファイル入れ替え(DestinationVersionInfoFileをSourceVersionInfoFileにコピーして
            //DestinationVersionInfoFileを削除
            ChangeDestinationToSourceVersionInfoFile();
        }

        /// <summary>
        /// フォーム表示
        /// </summary>
        public void ShowFileDownLoaderForm()
        {
            frmFileDownLoader frmFileDownLoader = new frmFileDownLoader(strDownLoadFormTitle, this);
            frmFileDownLoader.ShowDialog();
            // ShowDialog has returned by this point because the form called Close after its
            // downloads.
            frmFileDownLoader.Dispose();
        }

        /// <summary>
        /// ダウンロードファイルカウント
        /// </summary>
        public int GetDownLoadCount()
        {
            // Counts flagged entries; the form uses this as its progress maximum, and the count
            // includes entries it later skips.
            int iCount = 0;
            foreach (DownLoadFileVersion.VersionInfo downLoadFileVersionInfo in this.DestinationVersionInfoList)
            {
                if (downLoadFileVersionInfo.DownLoadFlg)
                {
                    iCount++;
                }
            }
            return iCount;
        }
    } 
}
