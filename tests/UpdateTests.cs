/*
 * Tests FTPAccess and the version-update flow against the FTP server described below. One test
 * takes uniquely named files through upload, existence check, download, listing and deletion,
 * using file, stream and empty uploads. The other two run cls_ApplicationUpdate and
 * FileDownLoader. Their download form is answered through MainFormHarness.AnswerDialogs, with a
 * callback that records what was shown and closes the form with OK. The second update run depends
 * on the VersionInfo.xml written by the first, so the two runs must stay in this order.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SolleDor;
using Xunit;

namespace Evnovex.Tests
{
    // The update check and FTPAccess against the FTP stand-in that .ci/run starts on loopback
    // (stubs/ftp/server.py serving a copy of stubs/ftp/root; ftp.updates.example is 127.0.0.1).
    public class UpdateTests
    {
        // The download form ends with its "ダウンロードが完了しました。" message.
        static bool IsMessageBox(Form form) => form.GetType().Name.Contains("MessageBox");

        /// <summary>
        /// Every remote path is this base plus "/" and a name. The version lists live under its
        /// Version subfolder.
        /// </summary>
        const string Server = "ftp://ftp.updates.example/homepage/product/Evnovex/kogaki";

        [Fact]
        public void FtpAccessPutsGetsListsAndDeletes()
        {
            FTPAccess ftp = new FTPAccess(2374, 8319);
            string folder = TestUtil.NewFolder();
            // GUID names keep this test's uploads apart from files left on the server by other
            // runs.
            string name = "test-" + Guid.NewGuid().ToString("N");
            string local = Path.Combine(folder, "up.txt");
            File.WriteAllText(local, "from a file");

            ftp.FTPPutFile(Server + "/" + name + ".txt", local);
            Assert.True(ftp.FTPExistFile(Server + "/" + name + ".txt"));
            Assert.True(ftp.FTPGetFile(Server + "/" + name + ".txt"));
            // Three download forms are used: with no target, to a local path, and to a stream.
            Assert.True(ftp.FTPGetFile(Server + "/" + name + ".txt", Path.Combine(folder, "down.txt")));
            Assert.Equal("from a file", File.ReadAllText(Path.Combine(folder, "down.txt")));

            Assert.True(ftp.FTPPutFile(Server + "/" + name + ".mem", new MemoryStream(Encoding.ASCII.GetBytes("from memory"))));
            MemoryStream memory = new MemoryStream();
            Assert.True(ftp.FTPGetFile(Server + "/" + name + ".mem", memory));
            Assert.Equal("from memory", Encoding.ASCII.GetString(memory.ToArray()));

            // The overload with only a URL uploads an empty file, which must still count as
            // existing.
            Assert.True(ftp.FTPPutFile(Server + "/" + name + ".empty"));
            Assert.True(ftp.FTPExistFile(Server + "/" + name + ".empty"));

            string[] listed = ftp.FTPGetFileList(Server + "/").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
            Assert.Contains(name + ".txt", listed);
            // KEN_ALL.CSV comes from the served root copy, so the listing shows existing server
            // files as well as uploads.
            Assert.Contains("KEN_ALL.CSV", listed);

            foreach (string ext in new[] { ".txt", ".mem", ".empty" })
            {
                Assert.True(ftp.FTPDeleteFile(Server + "/" + name + ext));
                Assert.False(ftp.FTPExistFile(Server + "/" + name + ext));
            }
            // Passes only if the download of a deleted file returns false or leaves no local file
            // behind.
            Assert.False(ftp.FTPGetFile(Server + "/" + name + ".txt", Path.Combine(folder, "missing.txt")) && File.Exists(Path.Combine(folder, "missing.txt")));
        }

        [Fact]
        public void VersionCheckDownloadsChangedFilesOnceAndDeliversTheZipData()
        {
            // This per-user folder is shared with the application. Old ZipData and VersionInfo.xml
            // are deleted first, so every listed file counts as new.
            string user = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "sumire", "evnovex");
            Directory.CreateDirectory(user);
            string zipData = Path.Combine(user, "ZipData", "KEN_ALL.CSV");
            if (File.Exists(zipData)) File.Delete(zipData);
            if (File.Exists(Path.Combine(user, "VersionInfo.xml"))) File.Delete(Path.Combine(user, "VersionInfo.xml"));

            string shown = null;
            MainFormHarness.AnswerDialogs(d => { shown = d.Text; d.DialogResult = DialogResult.OK; }, null, IsMessageBox);
            new cls_ApplicationUpdate().ApplicationUpdate();
            Assert.True(File.Exists(zipData));
            Assert.True(File.Exists(Path.Combine(user, "VersionInfo.xml")));
            // The server's list is fetched as Dest_VersionInfo.xml and must not remain after the
            // update.
            Assert.False(File.Exists(Path.Combine(user, "Dest_VersionInfo.xml")));
            Assert.Equal("はつかん ファイル更新", shown);
            using (MainFormHarness main = new MainFormHarness())
            {
                object zip = main.Get("Zip");
                // The downloaded CSV is loaded into the main form's Zip object. A zip code is then
                // entered into a new row, and the end-edit handler must fill in the matching
                // address.
                Assert.True((bool)zip.GetType().GetMethod("GetZipData").Invoke(zip, new object[] { zipData }));
                main.Click("btn_RowAdd_Click");
                main.Grid.Rows[0].Cells[(int)frm_Main.enumClickPostMyPageList.DestinationZipCode].Value = "1050011";
                main.Call("dataGridView_ClickPostMyPageList_CellEndEdit", main.Grid, new DataGridViewCellEventArgs((int)frm_Main.enumClickPostMyPageList.DestinationZipCode, 0));
                Assert.Equal("東京都港区芝公園", main.Cell(0, frm_Main.enumClickPostMyPageList.DestinationAddress));
            }

            // Nothing changed: no download form, nothing fetched again.
            File.Delete(zipData);
            // Only the CSV is deleted and VersionInfo.xml stays. Because the versions match, the
            // missing file is not fetched again and no form appears.
            shown = null;
            using (MainFormHarness.AnswerDialogs(d => { shown = d.Text; d.DialogResult = DialogResult.OK; }, null, IsMessageBox))
            {
                new cls_ApplicationUpdate().ApplicationUpdate();
            }
            Assert.False(File.Exists(zipData));
            Assert.Null(shown);
        }

        [Fact]
        public void FilesNewOnTheServerAreFetchedAndAFailedDownloadIsNotCounted()
        {
            string name = "test-" + Guid.NewGuid().ToString("N");
            string folder = TestUtil.NewFolder();
            // Builds a version list in which every file has version 1 and the target folder Data.
            Func<string[], string> list = files => "<?xml version=\"1.0\" encoding=\"utf-8\"?><TargetFile>"
                + string.Concat(files.Select(f => "<File><FileName>" + f + "</FileName><FileVersion>1</FileVersion><TargetFolder>Data</TargetFolder></File>")) + "</TargetFile>";
            // The local list knows one file; the server's adds one it serves and one it does not,
            // of which an older copy is already here.
            File.WriteAllText(Path.Combine(folder, "VersionInfo.xml"), list(new[] { "KEN_ALL.CSV" }));
            Directory.CreateDirectory(Path.Combine(folder, "Data"));
            File.WriteAllText(Path.Combine(folder, "Data", name + ".old"), "older copy");
            FTPAccess ftp = new FTPAccess(2374, 8319);
            // The server list adds name.txt, which is uploaded next, and name.old, which never is.
            ftp.FTPPutFile(Server + "/Version/" + name + ".xml", new MemoryStream(Encoding.UTF8.GetBytes(list(new[] { "KEN_ALL.CSV", name + ".txt", name + ".old" }))));
            ftp.FTPPutFile(Server + "/" + name + ".txt", new MemoryStream(Encoding.UTF8.GetBytes("new file")));

            string count = null;
            using (MainFormHarness.AnswerDialogs(d =>
            {
                // The count label is read inside the callback, while the download form is still
                // open.
                count = MainFormHarness.Find<Label>(Application.OpenForms.OfType<frmFileDownLoader>().First(), l => l.Name == "Lbl_DownLoadCount").Text;
                d.DialogResult = DialogResult.OK;
            }, null, IsMessageBox))
            {
                // strSpecialFolder makes the Data target folder resolve inside this test's folder.
                new FileDownLoader(Server, name + ".xml", Path.Combine(folder, "VersionInfo.xml"), Path.Combine(folder, "Dest.xml")) { strSpecialFolder = folder }.ExecuteVersionCheck();
            }
            Assert.Equal("new file", File.ReadAllText(Path.Combine(folder, "Data", name + ".txt")));
            // "1/2" means two files were new beyond the local list, and only the one the server
            // actually has was counted.
            Assert.Equal("1/2", count);
        }
    }
}
