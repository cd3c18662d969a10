using System;
using System.Net;
using System.IO;
using System.Windows.Forms;

namespace SolleDor
{
    /// <summary>
    /// ＦＴＰアクセスクラス
    /// </summary>
    public class FTPAccess
    {
        /// <summary>
        /// nData1 and nData2 are the two values every public method checks before any network call;
        /// they are set once by the constructor and never changed.
        /// </summary>
        private int nData1 = 0;
        private int nData2 = 0;
        /// <summary>
        /// strPassword and strUser are the login pair sent as NetworkCredential with every request;
        /// all FTP operations share this one account.
        /// </summary>
        private string strPassword = "";
        private string strUser = "";

        /// <summary>
        /// Stores the two values the methods check and fills in the fixed login pair; no connection
        /// is opened here, since each method makes its own request.
        /// </summary>
        public FTPAccess(int nData1, int nData2)
        {
            this.nData1 = nData1;
            this.nData2 = nData2;

            strPassword = "";
            strPassword += "YOUR_FTP_PASSWORD";

            strUser = "";
            strUser += "ftpuser.example";

        }

        public void Dispose()
        {

        }
        /// <summary>
        /// ＦＴＰ：ファイル削除
        /// </summary>
        /// <param name="strFTPFileName">ＦＴＰファイル名</param>
        public bool FTPDeleteFile(string strFTPFileName)
        {
            // Returns false at once only when both values differ from the expected pair; if either
            // one matches, the delete goes ahead, and every other method uses the same condition.
            if (nData1 != 2374 && nData2 != 8319) return false;

            bool blnRtn = false;

            FtpWebRequest request = null;

            // Any failure, such as a bad URI, refused login or missing file, is swallowed by the
            // empty catch, so the caller sees only false.
            try
            {
                // FtpWebRequestの作成
                request = (FtpWebRequest)WebRequest.Create(strFTPFileName);
                // 認証情報を設定
                request.Credentials = new NetworkCredential(strUser, strPassword);
                // ファイルを削除する命令
                request.Method = System.Net.WebRequestMethods.Ftp.DeleteFile;

                // FtpWebRequest reports an error reply from the server as an exception, so
                // reaching the next line means the delete was accepted.
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                response.Close();
                request.Abort();
                blnRtn = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs on both paths; after a success Abort has already been called once, and this
                // covers the path where GetResponse threw.
                if (request != null)
                {
                    request.Abort();
                }
            }

            return (blnRtn);
        }
        /// <summary>
        /// ＦＴＰ：ファイル存在チェック
        /// </summary>
        /// <param name="strFTPFileName">ＦＴＰファイル名</param>
        public bool FTPExistFile(string strFTPFileName)
        {
            // Same gate as the delete method; when it fails the result is indistinguishable from a
            // file that does not exist.
            if (nData1 != 2374 && nData2 != 8319) return false;

            bool blnRtn = false;

            FtpWebRequest request = null;

            try
            {
                // FtpWebRequestの作成
                request = (FtpWebRequest)WebRequest.Create(strFTPFileName);
                // 認証情報を設定
                request.Credentials = new NetworkCredential(strUser, strPassword);
                //メソッドに日付を取得を指定
                request.Method = System.Net.WebRequestMethods.Ftp.GetDateTimestamp;

                // Asks for the file's timestamp (MDTM); an error reply throws, so true means the
                // server could report a date for that path.
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                response.Close();
                request.Abort();
                blnRtn = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                if (request != null)
                {
                    request.Abort();
                }
            }

            return (blnRtn);
        }
        /// <summary>
        /// ＦＴＰ：アップロード
        /// </summary>
        /// <param name="strFTPFileName">ＦＴＰファイル名</param>
        /// <param name="strUploadFileName">ローカルファイル名</param>
        public void FTPPutFile(string strFTPFileName, string strUploadFileName)
        {
            // Unlike the other methods this overload has no try/catch, so a bad URI, refused login
            // or missing local file reaches the caller as an exception.
            if(nData1 != 2374 && nData2 != 8319) return; //********** ADD 2014/09/09

            // The request is left at its defaults, so unlike the MemoryStream overload it keeps
            // the connection alive and uses binary, passive-mode transfer.
            WebRequest Req = WebRequest.Create(strFTPFileName);
            Req.Credentials = new System.Net.NetworkCredential(strUser, strPassword); 
            Req.Method = System.Net.WebRequestMethods.Ftp.UploadFile;
            //アップロードするファイルを開く
            using (System.IO.Stream reqStrm = Req.GetRequestStream())
            using (System.IO.FileStream fs = new System.IO.FileStream(
                strUploadFileName, System.IO.FileMode.Open))
            {
                //ファイルを送信ストリーム
                byte[] buffer = new byte[1024];//１KB毎に送信

                // Copies the local file in 1024-byte chunks; a 2500-byte file goes as 1024, 1024
                // and 452 bytes, then Read returns 0 and the loop ends.
                int len = 0;
                while (true)
                {
                    //ファイルデータを読み取る
                    len = fs.Read(buffer, 0, buffer.Length);
                    if (len == 0)
                        break;

                    //データを送信する
                    reqStrm.Write(buffer, 0, len);
                }
            }
        }
        /// <summary>
        /// ＦＴＰ：アップロード
        /// ＦＴＰファイル操作可能チェック時にも使用
        /// </summary>
        /// <param name="strFTPFileName">ＦＴＰファイル名</param>
        /// <param name="msUploadFileName">アップロードするデータ</param>
        public bool FTPPutFile(String strFTPFileName, MemoryStream msUploadFileName)
        {
            // Same gate as the other methods; returns false without touching the stream.
            if(nData1 != 2374 && nData2 != 8319) return false; //********** ADD 2014/09/09

            //*************************************************************
            //ＦＴＰファイル操作可能チェック
            //FTP通信が可能かをチェックする
            //*************************************************************
            bool blnRtn = false;

            FtpWebRequest request = null;

            try
            {
                // FtpWebRequestの作成
                request = (FtpWebRequest)WebRequest.Create(strFTPFileName);
                // 認証情報を設定
                request.Credentials = new NetworkCredential(strUser, strPassword);
                // STOR upload; success here is judged only by whether the request stream could be
                // opened and written without an exception.
                request.Method = System.Net.WebRequestMethods.Ftp.UploadFile;

                //通信終了後に接続を終了する
                request.KeepAlive = false;

                // UseBinary false makes the transfer ASCII mode, and UsePassive false makes the
                // server open the data connection back to this machine (active mode).
                request.UseBinary = false;

                //ＦＴＰ通信方式の切り替え(アクティブMODE)
                request.UsePassive = false;

                // The stream is read from its current Position, so a caller who just wrote into it
                // must reset Position to 0 first, or nothing is sent.
                using (Stream reqStrm = request.GetRequestStream())
                {
                    byte[] buffer = new byte[1024];//１KB毎に送信
                    int len = 0;
                    // Stops when Read returns 0; leaving the using block closes the request
                    // stream, which ends the upload data.
                    while (true)
                    {
                        //ファイルデータを読み取る
                        len = msUploadFileName.Read(buffer, 0, buffer.Length);
                        if (len == 0)
                            break;

                        //データを送信する
                        reqStrm.Write(buffer, 0, len);
                    }
                }

                // Set only after all bytes were written; any exception before this leaves the
                // result false.
                blnRtn = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                if (request != null)
                {
                    request.Abort();
                }
            }

            return (blnRtn);
        }
        /// <summary>
        /// ＦＴＰ：アップロード
        /// ＦＴＰ操作可能かをチェックにも使用
        /// </summary>
        /// <param name="strFTPFileName">ＦＴＰファイル名</param>
        public bool FTPPutFile(string strFTPFileName )
        {
            // Same gate; used as a check that an upload can be started with this account and path.
            if (nData1 != 2374 && nData2 != 8319) return false; //********** ADD 2014/09/09

            bool blnRtn = false;

            FtpWebRequest request = null;

            try
            {
                // FtpWebRequestの作成
                request = (FtpWebRequest)WebRequest.Create(strFTPFileName);
                // 認証情報を設定
                request.Credentials = new NetworkCredential(strUser,strPassword);
                // STOR with the same ASCII, active-mode settings as the MemoryStream overload, but
                // no data stream is opened or written.
                request.Method = System.Net.WebRequestMethods.Ftp.UploadFile;

                //通信終了後に接続を終了する("STOR"の後に実行しても意味が無い)
                request.KeepAlive = false;

                request.UseBinary = false;

                //ＦＴＰ通信方式の切り替え(アクティブMODE)
                request.UsePassive = false;

                // Sends the request and waits for the reply; an error reply throws and is caught
                // below, so blnRtn stays false.
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                response.Close();
                request.Abort();
                blnRtn = true;

            }
            catch (Exception)
            {
            }
            finally
            {
                if (request != null)
                {
                    request.Abort();
                }
            }

            return (blnRtn); //ADD 2014/09/09
        }
        /// <summary>
        /// ＦＴＰ：ダウンロード
        /// </summary>
        /// <param name="strFTPFileName">ＦＴＰファイル名</param>
        /// <param name="strDownloadFileName">ローカルファイル名(保管場所)</param>
        public bool FTPGetFile(string strFTPFileName, string strDownloadFileName)
        {
            // Same gate; returns false before any local file is created.
            if (nData1 != 2374 && nData2 != 8319) return false; //********** ADD 2014/09/09

            bool blnRtn = false;
            // The FileStream is opened only after the response arrives, so a failed request leaves
            // an existing local file untouched; FileMode.Create truncates it once the server
            // answers.
            try
            {
                // FTPサーバーのこの場所から入手
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(strFTPFileName);

                // ログインユーザー名とパスワードを設定
                request.Credentials = new NetworkCredential(strUser, strPassword);

                //メソッドにDownloadFileを指定
                request.Method = "RETR";

                // 通信終了後に接続を終了する
                request.KeepAlive = false;

                //応答を受け取る
                using (FtpWebResponse res = (FtpWebResponse)request.GetResponse())
                //応答ストリームを取得する
                using (Stream resStrm = res.GetResponseStream())
                using (FileStream fs = new FileStream(strDownloadFileName, FileMode.Create, FileAccess.Write))
                {
                    //応答ストリームから、ファイルに書き込む
                    byte[] buffer = new byte[1024];
                    int readSize = 0;
                    // Copies the response to disk 1024 bytes at a time; if a read fails part-way,
                    // the partial file remains and the method returns false.
                    while (true)
                    {
                        //ストリームからファイルデータを読み取る
                        readSize = resStrm.Read(buffer, 0, buffer.Length);
                        if (readSize == 0)
                            break;
                        //ファイルに書き込む
                        fs.Write(buffer, 0, readSize);
                    }
                }

                // Set only after the stream ended with a zero-length read, so true means the whole
                // response was copied.
                blnRtn = true;
            }
            catch (Exception)
            {
            }
            return (blnRtn);
        }
        /// <summary>
        /// ＦＴＰ：ダウンロード
        /// </summary>
        /// <param name="strFTPFileName">ＦＴＰファイル名</param>
        /// <param name="msDownloadFileName">ダウンロード先のメモリ</param>
        public bool FTPGetFile(string strFTPFileName, MemoryStream msDownloadFileName)
        {
            // Same gate; the MemoryStream is not touched when it fails.
            if (nData1 != 2374 && nData2 != 8319) return false; //********** ADD 2014/09/09

            bool blnRtn = false;
            try
            {
                // FTPサーバーのこの場所から入手
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(strFTPFileName);

                // ログインユーザー名とパスワードを設定
                request.Credentials = new NetworkCredential(strUser, strPassword);

                //メソッドにDownloadFileを指定
                request.Method = "RETR";

                // 通信終了後に接続を終了する
                request.KeepAlive = false;

                //応答を受け取る
                using (FtpWebResponse res = (FtpWebResponse)request.GetResponse())
                //応答ストリームを取得する
                using (Stream resStrm = res.GetResponseStream())
                {
                    //メモリに内容到着
                    byte[] buffer = new byte[1024];
                    // Bytes are written at the MemoryStream's current Position, so existing
                    // content there is overwritten or extended; to read the result afterwards the
                    // caller must reset Position.
                    int readSize = 0;
                    while (true)
                    {
                        //ストリームからファイルデータを読み取る
                        readSize = resStrm.Read(buffer, 0, buffer.Length);
                        if (readSize == 0)
                            break;
                        //メモリに書き込む
                        msDownloadFileName.Write(buffer, 0, readSize);
                    }
                }

                // A failure part-way leaves whatever was already written in the MemoryStream, yet
                // the method returns false.
                blnRtn = true;
            }
            catch (Exception)
            {
            }
            return (blnRtn);
        }
        /// <summary>
        /// ＦＴＰ：日付取得によるファイル確認
        /// </summary>
        /// <param name="strFTPFileName">ＦＴＰファイル名</param>
        public bool FTPGetFile(string strFTPFileName)
        {
            // Same gate; despite sharing the download name, this overload transfers no file data
            // and only checks for the file.
            if (nData1 != 2374 && nData2 != 8319) return false; //********** ADD 2014/09/09

            bool blnRtn = false;
            try
            {
                // FTPサーバーのこの場所から入手
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(strFTPFileName);

                // ログインユーザー名とパスワードを設定
                request.Credentials = new NetworkCredential(strUser, strPassword);

                //メソッドに日付を取得を指定
                request.Method = System.Net.WebRequestMethods.Ftp.GetDateTimestamp;

                //通信終了後に接続を終了する
                request.KeepAlive = false;

                // Error replies such as a missing file throw here and are caught, so blnRtn stays
                // false.
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                // Counts the file as present only when the server's status text is non-empty; the
                // response is closed afterwards either way.
                if(response.StatusDescription.Length > 0) blnRtn = true;
                response.Close();
            }
            catch (Exception)
            {
            }
            return (blnRtn);
        }
        /// <summary>
        /// ＦＴＰ：ディレクトリの表示
        /// </summary>
        /// <param name="strFTPAddress">ディレクトリのアドレス</param>
        public ListView FTPGetFileList(string strFTPAddress)
        {
            // Returns null when the gate fails, but an empty ListView when the request itself
            // fails, so callers must handle both.
            if (nData1 != 2374 && nData2 != 8319) return null; //********** ADD 2014/09/09

            // Created before the request so that names collected before an exception are still
            // returned.
            ListView lstView = new ListView();
            try
            {
                // FtpWebRequestの作成
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(strFTPAddress);
                // 認証情報を設定
                request.Credentials = new NetworkCredential(strUser, strPassword);
                // ディレクトリ内のファイル名を取得する命令
                request.Method = System.Net.WebRequestMethods.Ftp.ListDirectory;
                //通信終了後に接続を終了する
                request.KeepAlive = false;

                //サーバーからファイル(ディレクトリ)一覧を取得
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                {
                    // Reads the NLST reply one name per line until the stream runs out.
                    while (true)
                        {
                        string line = sr.ReadLine();
                        if (line == null)
                            break;

                        //***************************************************
                        //データが無規定な場合は処理停止
                        //***************************************************
                        if (line.Length < 1)
                            {
                            // An empty line ends the listing, so names after a blank line are
                            // never added.
                            break;
                            }

                        //***************************************************
                        //ファイル名を取得
                        //***************************************************
                        FileInfo file = new FileInfo(line);

                        //***************************************************
                        //拡張子が無い場合はディレクトリ
                        //***************************************************
                        if (file.Extension.Length < 1)
                            {
                            }
                        else
                            {
                            // Names with an extension count as files; those without are skipped as
                            // directories. For lines "data.csv", "logs", "" the list holds only
                            // "data.csv". A name with invalid path characters makes FileInfo
                            // throw, ending the list there.
                            lstView.Items.Add(line);

                            // Exits after the last line has been added, without waiting for the
                            // null from ReadLine.
                            if (sr.EndOfStream) break; //最終データ
                            }
                        }
                }
            }
            catch (Exception)
            {
            }

            // The ListView is only a container of name items; it is never shown here, so the
            // caller must place it in a form or read its Items.
            return (lstView);
        }
    }
}
