using System;
using System.Diagnostics;

namespace SolleDor
{
    /// <summary>
    /// プロセス実行クラス
    /// </summary>
    public class ProcessObj
    {
        // コマンドライン（"<プログラム>" 引数…）を実行する。nWait=trueで最大nTimeOut秒終了を待つ。
        public bool ProcessStart(string strCommandLine, int nTimeOut, bool nWait)
        {
            string strFile = strCommandLine.Trim();
            string strArguments = "";
            // A quoted program ends at its closing quote, otherwise at the first space. "\"C:\a
            // b.exe\" /x" gives file C:\a b.exe and arguments /x.
            int nEnd = strFile.StartsWith("\"") ? strFile.IndexOf('"', 1) : strFile.IndexOf(' ');
            if (nEnd > 0)
            {
                strArguments = strFile.Substring(nEnd + 1).Trim();
                strFile = strFile.Substring(0, nEnd);
            }
            strFile = strFile.Trim('"');

            try
            {
                Process process = Process.Start(new ProcessStartInfo(strFile, strArguments) { UseShellExecute = false });
                if (nWait)
                {
                    process.WaitForExit(nTimeOut * 1000);
                }
                // Returns true once the process has started, even if the wait timed out.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
