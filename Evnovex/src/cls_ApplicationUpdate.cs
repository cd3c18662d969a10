/*
 * Builds a SolleDor.FileDownLoader that points at a remote FTP folder and version file and at
 * local files under the user's local application data folder, runs its version check, then
 * disposes it.
 */
using System;

namespace Evnovex
{
    public class cls_ApplicationUpdate
    {
        public void ApplicationUpdate()
        {
            // Three of the local paths share one folder, built by appending a backslash-separated
            // subpath to the local application data path. The source and destination version files
            // sit inside strSpecialFolder.
            SolleDor.FileDownLoader cfDL = new SolleDor.FileDownLoader
            {
                //---------------------------------------------
                // リモート側のバージョンファイルの場所
                //---------------------------------------------
                strFTPAddress = "ftp://ftp.updates.example/homepage/product/Evnovex/kogaki",
                strFTPFileName = "VersionInfo.xml",
                strSourceVersionInfoFileName = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\sumire\evnovex\VersionInfo.xml",
                strDestinationVersionInfoFileName = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\sumire\evnovex\Dest_VersionInfo.xml",
                strDownLoadFormTitle = "はつかん ファイル更新",
                strSpecialFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\sumire\evnovex"
            };

            // 手動 バージョンチェック
            cfDL.ExecuteVersionCheck();
            cfDL.Dispose();
        }
    }
}
