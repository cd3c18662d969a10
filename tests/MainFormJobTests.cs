/*
 * Drives the main window's jobs through MainFormHarness by calling the form's handlers by name
 * with the arguments its controls would pass. The jobs cover adding and copying rows, zip lookup,
 * drop and paste, status toggles, filtering, CSV import and export, stop, options, registration,
 * help, saving on close, input checks and registration batches. Answer is always set before the
 * click that opens a dialog, because the click blocks until the dialog closes and the timer closes
 * it. AddSavedRow builds rows as if already registered, and several handlers treat those rows
 * differently from new ones. Some tests touch shared state: the current user's registry, the
 * clipboard and the user's trial file.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using Col = Evnovex.frm_Main.enumClickPostMyPageList;

namespace Evnovex.Tests
{
    // The program's own jobs, run from frm_Main's handlers as its window runs them.
    public class MainFormJobTests
    {
        /// <summary>
        /// CSV files here are written and read in Shift_JIS, the encoding the export is expected to
        /// produce.
        /// </summary>
        static readonly Encoding ShiftJis = Encoding.GetEncoding("shift_jis");

        // A registered row (internal number, label expiry), as Load or the history fetch leaves it.
        static void AddSavedRow(MainFormHarness main, string id, string name, PublicValue.enumShippingStatus status)
        {
            // The check is off and an internal number is set, which is what marks the row as
            // registered. The contents cell goes in through the form's own method, and the status
            // style runs last, after the status Tag is set, since the shown status text follows
            // from that Tag.
            int r = main.Grid.Rows.Add();
            DataGridViewRow row = main.Grid.Rows[r];
            row.Cells[(int)Col.Check].Value = false;
            row.Cells[(int)Col.ShippingInternalNumber].Value = id;
            main.Call("SetComboBoxCellArticleProduct", r, "本", true);
            row.Cells[(int)Col.DestinationZipCode].Value = "1000001";
            row.Cells[(int)Col.DestinationAddress].Value = "東京都千代田区千代田";
            row.Cells[(int)Col.DestinationName].Value = name;
            row.Cells[(int)Col.DestinationHonorific].Value = "様";
            row.Cells[(int)Col.LabelExpirationDate].Value = DateTime.Today.AddDays(7);
            row.Cells[(int)Col.ShippingStatus].Tag = status;
            main.Call("SetStatusAndStyleAtClickPostMyPageList", r);
        }

        [Fact]
        public void BlankRowAndRowsFromExistingRowsAreAddedOnTop()
        {
            using (MainFormHarness main = new MainFormHarness())
            {
                AddSavedRow(main, "000000000007", "山田太郎", PublicValue.enumShippingStatus.Shipping);
                // The blank row goes on top, checked and editable, with no internal number.
                main.Click("btn_RowAdd_Click");
                Assert.Equal(2, main.Grid.RowCount);
                Assert.Equal(true, main.Cell(0, Col.Check));
                Assert.Equal("", Convert.ToString(main.Cell(0, Col.ShippingInternalNumber)));
                Assert.False(main.Grid.Rows[0].Cells[(int)Col.DestinationName].ReadOnly);

                // Button: the checked registered rows are copied.
                main.Grid.Rows[1].Cells[(int)Col.Check].Value = true;
                // Copying takes name and address from the checked registered row but leaves the
                // internal number blank, so the copy is a new shipment at the top, making three
                // rows.
                main.Click("btn_SelectRowAdd_Click");
                Assert.Equal(3, main.Grid.RowCount);
                Assert.Equal("山田太郎", main.Cell(0, Col.DestinationName));
                Assert.Equal("東京都千代田区千代田", main.Cell(0, Col.DestinationAddress));
                Assert.Equal("", Convert.ToString(main.Cell(0, Col.ShippingInternalNumber)));

                // Context menu: the selected row is copied when nothing is checked.
                main.Call("ControlEnable", true);
                // After ControlEnable(true) the clear-checks button is enabled; clicking it
                // unchecks every row.
                Assert.True(main.Control<Button>("btn_AllCheckOff").Enabled);
                main.Click("btn_AllCheckOff_Click_1");
                Assert.All(main.Grid.Rows.Cast<DataGridViewRow>(), r => Assert.False(Convert.ToBoolean(r.Cells[(int)Col.Check].Value)));
                // With nothing checked, both the grid selection and nSelRowIndex point to row 2.
                // The menu copy then puts that row's name on top, making four rows.
                main.Grid.ClearSelection();
                main.Grid.Rows[2].Selected = true;
                main.Set("nSelRowIndex", 2);
                main.Click("ToolStripMenuItem_SelectRowAdd_Click");
                Assert.Equal(4, main.Grid.RowCount);
                Assert.Equal("山田太郎", main.Cell(0, Col.DestinationName));
            }
        }

        [Fact]
        public void ZipCodeTypedFillsTheAddressFromTheZipData()
        {
            // A one-record zip file in the CSV layout GetZipData reads, written in Shift_JIS: code
            // 1000001 with its prefecture, city and town columns.
            string file = Path.Combine(TestUtil.NewFolder(), "KEN_ALL.CSV");
            File.WriteAllText(file, "13101,\"100  \",\"1000001\",\"ﾄｳｷｮｳﾄ\",\"ﾁﾖﾀﾞｸ\",\"ﾁﾖﾀﾞ\",\"東京都\",\"千代田区\",\"千代田\",0,0,0,0,0,0\r\n", ShiftJis);
            using (MainFormHarness main = new MainFormHarness())
            {
                object zip = main.Get("Zip");
                Assert.True((bool)zip.GetType().GetMethod("GetZipData").Invoke(zip, new object[] { file }));
                main.Click("btn_RowAdd_Click");
                // Full-width digits and dash are typed. Ending the edit turns them into 100-0001
                // and fills the address with the prefecture, city and town joined together.
                main.Grid.Rows[0].Cells[(int)Col.DestinationZipCode].Value = "１００－０００１";
                main.Call("dataGridView_ClickPostMyPageList_CellEndEdit", main.Grid, new DataGridViewCellEventArgs((int)Col.DestinationZipCode, 0));
                Assert.Equal("100-0001", main.Cell(0, Col.DestinationZipCode));
                Assert.Equal("東京都千代田区千代田", main.Cell(0, Col.DestinationAddress));

                // A code that is not in the data leaves the address as it was.
                main.Grid.Rows[0].Cells[(int)Col.DestinationZipCode].Value = "9999999";
                main.Call("dataGridView_ClickPostMyPageList_CellEndEdit", main.Grid, new DataGridViewCellEventArgs((int)Col.DestinationZipCode, 0));
                Assert.Equal("東京都千代田区千代田", main.Cell(0, Col.DestinationAddress));
            }
        }

        [Fact]
        public void TextDroppedOrPastedGoesIntoAnUnregisteredRowOnly()
        {
            using (MainFormHarness main = new MainFormHarness())
            {
                AddSavedRow(main, "000000000007", "山田太郎", PublicValue.enumShippingStatus.Shipping);
                main.Click("btn_RowAdd_Click");
                Application.DoEvents();

                // Drop points are screen coordinates taken from the cell's display rectangle,
                // since DragEventArgs carries screen coordinates; the offset of 5 keeps the point
                // inside the cell.
                System.Drawing.Rectangle cell = main.Grid.GetCellDisplayRectangle((int)Col.DestinationName, 0, false);
                System.Drawing.Point screen = main.Grid.PointToScreen(new System.Drawing.Point(cell.X + 5, cell.Y + 5));
                DataObject data = new DataObject(DataFormats.Text, "佐藤花子");
                main.Call("dataGridView_ClickPostMyPageList_DragDrop", main.Grid, new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.Equal("佐藤花子", main.Cell(0, Col.DestinationName));

                // Dropping on the registered row leaves its name unchanged.
                cell = main.Grid.GetCellDisplayRectangle((int)Col.DestinationName, 1, false);
                screen = main.Grid.PointToScreen(new System.Drawing.Point(cell.X + 5, cell.Y + 5));
                main.Call("dataGridView_ClickPostMyPageList_DragDrop", main.Grid, new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.Equal("山田太郎", main.Cell(1, Col.DestinationName));

                // Pasting into the unregistered row's address turns the full-width digits and dash
                // into ASCII ones. The current cell and the form's selected row and column fields
                // are all set before the menu handler runs.
                Clipboard.SetText("東京都港区芝公園４－２－８");
                main.Grid.CurrentCell = main.Grid.Rows[0].Cells[(int)Col.DestinationAddress];
                main.Set("nSelRowIndex", 0);
                main.Set("nSelColumnIndex", (int)Col.DestinationAddress);
                main.Click("toolStripMenuItem_Paste_Click");
                Assert.Equal("東京都港区芝公園4-2-8", main.Cell(0, Col.DestinationAddress));
            }
        }

        [Fact]
        public void DoubleClickOnDeliveryInfoTogglesShipPreparation()
        {
            using (MainFormHarness main = new MainFormHarness())
            {
                AddSavedRow(main, "000000000007", "山田太郎", PublicValue.enumShippingStatus.NotShipping);
                // On a row not yet shipped, a double-click on the status cell sets it to in
                // preparation, and a second double-click sets it back. The Tag holds the enum and
                // the Value holds the shown text.
                main.Grid.CurrentCell = main.Grid.Rows[0].Cells[(int)Col.ShippingStatus];
                DataGridViewCellEventArgs click = new DataGridViewCellEventArgs((int)Col.ShippingStatus, 0);
                main.Call("dataGridView_ClickPostMyPageList_CellDoubleClick", main.Grid, click);
                Assert.Equal(PublicValue.enumShippingStatus.ShipPreparation, main.Grid.Rows[0].Cells[(int)Col.ShippingStatus].Tag);
                Assert.Equal("発送準備中", main.Cell(0, Col.ShippingStatus));
                main.Call("dataGridView_ClickPostMyPageList_CellDoubleClick", main.Grid, click);
                Assert.Equal(PublicValue.enumShippingStatus.NotShipping, main.Grid.Rows[0].Cells[(int)Col.ShippingStatus].Tag);
                Assert.Equal("未発送", main.Cell(0, Col.ShippingStatus));
            }
        }

        [Fact]
        public void SearchShowAllAndTheDeliveryStatusFilterHideOtherRows()
        {
            using (MainFormHarness main = new MainFormHarness())
            {
                AddSavedRow(main, "000000000007", "山田太郎", PublicValue.enumShippingStatus.Shipping);
                AddSavedRow(main, "000000000008", "佐藤花子", PublicValue.enumShippingStatus.Delivered);
                // Search hides rows that do not contain the text, and show-all makes every row
                // visible again.
                main.Control<TextBox>("text_Search").Text = "佐藤";
                main.Click("btn_Search_Click");
                Assert.Equal(new[] { false, true }, main.Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Visible));
                main.Click("btn_AllDisplay_Click");
                Assert.Equal(new[] { true, true }, main.Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Visible));

                // Checking the shipping filter hides the delivered row; unchecking it shows both
                // rows again.
                main.Control<CheckBox>("chkBox_Extraction_Shipping").Checked = true;
                main.Click("chkBox_Extraction_CheckedChanged");
                Assert.Equal(new[] { true, false }, main.Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Visible));
                main.Control<CheckBox>("chkBox_Extraction_Shipping").Checked = false;
                main.Click("chkBox_Extraction_CheckedChanged");
                Assert.Equal(new[] { true, true }, main.Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Visible));
            }
        }

        /// <summary>
        /// Writes a Shift_JIS import file: the given first line, then one record in the order
        /// contents, zip, four address parts, name, honorific.
        /// </summary>
        static string ImportFile(string firstLine)
        {
            string file = Path.Combine(TestUtil.NewFolder(), "import.csv");
            File.WriteAllText(file, firstLine + "\r\n本,1000001,東京都,千代田区,千代田,1-1,山田太郎,御中\r\n", ShiftJis);
            return file;
        }

        /// <summary>
        /// Choice 0 means the first line is data and 1 means it holds column names. The open dialog
        /// is pointed at the file, and the timer presses its OK button while the import click waits
        /// on the dialog.
        /// </summary>
        void Import(MainFormHarness main, string file, int firstRowChoice)
        {
            ToolStripComboBox firstRow = main.Control<ToolStripComboBox>("toolStripCmbBox_FirstRowField");
            firstRow.Items.Clear();
            firstRow.Items.Add("先頭行からデータあり");
            firstRow.Items.Add("先頭行は項目名");
            firstRow.SelectedIndex = firstRowChoice;
            OpenFileDialog dialog = main.Control<OpenFileDialog>("openFileDialog_CsvFile");
            dialog.InitialDirectory = Path.GetDirectoryName(file);
            dialog.FileName = file;
            main.Answer(d => ((IButtonControl)d.AcceptButton).PerformClick());
            main.Click("toolStripBtn_CsvFileImport_Click");
        }

        [Fact]
        public void CsvImportKeepsOrDropsTheFirstRecordAsChosen()
        {
            using (MainFormHarness main = new MainFormHarness())
            {
                // With the header line dropped, one row results, and the four address parts are
                // joined into one cell with carriage returns.
                Import(main, ImportFile("内容品,郵便番号,住所1,住所2,住所3,住所4,氏名,敬称"), 1);
                Assert.Equal(1, main.Grid.RowCount);
                Assert.Equal("本", main.Cell(0, Col.ArticleProduct));
                Assert.Equal("1000001", main.Cell(0, Col.DestinationZipCode));
                Assert.Equal("東京都\r千代田区\r千代田\r1-1", main.Cell(0, Col.DestinationAddress));
                Assert.Equal("山田太郎", main.Cell(0, Col.DestinationName));
                Assert.Equal("御中", main.Cell(0, Col.DestinationHonorific));
            }
            using (MainFormHarness main = new MainFormHarness())
            {
                // Read as data, the first line becomes a second row, found in row 0. Its two empty
                // address parts are left out of the join.
                Import(main, ImportFile("CD,1500001,東京都,渋谷区,,,佐藤花子,"), 0);
                Assert.Equal(2, main.Grid.RowCount);
                Assert.Equal("佐藤花子", main.Cell(0, Col.DestinationName));
                Assert.Equal("東京都\r渋谷区", main.Cell(0, Col.DestinationAddress));
            }
        }

        [Fact]
        public void CsvExportWritesTheHeaderAndEveryRowInShiftJis()
        {
            using (MainFormHarness main = new MainFormHarness())
            {
                AddSavedRow(main, "000000000007", "山田太郎", PublicValue.enumShippingStatus.Shipping);
                // A carriage return in the address and a comma in the note show how the export
                // escapes each of them.
                main.Grid.Rows[0].Cells[(int)Col.DestinationAddress].Value = "東京都\r千代田区";
                main.Grid.Rows[0].Cells[(int)Col.Note].Value = "割れ物,天地無用";
                string file = Path.Combine(TestUtil.NewFolder(), "export.csv");
                SaveFileDialog dialog = main.Control<SaveFileDialog>("saveFileDialog_CsvFile");
                dialog.InitialDirectory = Path.GetDirectoryName(file);
                // The save dialog's file name box is found by its default text, which starts with
                // the name the version dialog shows; it is set to export.csv before OK is pressed.
                main.Answer(d =>
                {
                    MainFormHarness.Find<ComboBox>(d, c => c.Text.StartsWith("はつかん")).Text = "export.csv";
                    ((IButtonControl)d.AcceptButton).PerformClick();
                });
                main.Click("toolStripBtn_CsvFileExport_Click");
                // Export writes a header line and one line per row. The carriage return in the
                // address is written as <br>, so each record stays on one line.
                string[] lines = File.ReadAllLines(file, ShiftJis);
                Assert.Equal(2, lines.Length);
                Assert.StartsWith("チェック,内部番号,申込日時", lines[0]);
                Assert.Contains("000000000007", lines[1]);
                Assert.Contains("東京都<br>千代田区", lines[1]);
                Assert.Contains("山田太郎", lines[1]);
                // A value holding a comma is quoted, so it stays one column.
                Assert.EndsWith(",\"割れ物,天地無用\"", lines[1]);
            }
        }

        [Fact]
        public void StopCanBePressedWhileAnOperationRuns()
        {
            using (MainFormHarness main = new MainFormHarness())
            {
                ToolStripButton stop = main.Control<ToolStripButton>("toolStripBtn_Stop");
                // While controls are disabled for a running operation, the stop button stays
                // enabled. Pressing it sets nStop, and enabling the controls again disables stop.
                main.Call("ControlEnable", false);
                Assert.True(stop.Enabled);
                main.Call("StartProcessSetting");
                stop.PerformClick();
                Assert.True((bool)main.Get("nStop"));
                main.Call("ControlEnable", true);
                Assert.False(stop.Enabled);
            }
        }

        [Fact]
        public void OptionsChosenAreKeptAndSavedToTheRegistry()
        {
            using (MainFormHarness main = new MainFormHarness())
            {
                main.Call("GetRegistryKey");
                main.Answer(d =>
                {
                    MainFormHarness.Find<CheckBox>(d, c => c.Text == "終了時にデータを保存する").Checked = true;
                    MainFormHarness.Find<CheckBox>(d, c => c.Text == "ログ・HTMLソースを出力する").Checked = true;
                    ((IButtonControl)d.AcceptButton).PerformClick();
                });
                // Pressing OK in the settings dialog copies both boxes into val_opt's options,
                // turns on logging in DBAccess and writes the save-on-close value as "1" to the
                // current user's option key.
                main.Click("toolStripBtn_Setting_Click");
                PublicValue valOpt = (PublicValue)main.Get("val_opt");
                Assert.True(valOpt.Option.SaveDataBaseApplicationClose);
                Assert.True(valOpt.Option.HTMLSourceOutput);
                Assert.True(((DataBasseAccess)main.Get("DBAccess")).nOutputLog);
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\TORBETIX\Evnovex\Option"))
                {
                    Assert.Equal("1", key.GetValue("DataBaseSaveOnAppClose"));
                }
            }
        }

        [Fact]
        public void UserRegistrationKeepsTheTrialAndItsCount()
        {
            using (MainFormHarness main = new MainFormHarness())
            {
                // Start-up has made the user's folders before the trial check.
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
                // The check reads the user's trial file named here, which other tests'
                // registrations also use. restCount is taken so the test can show that registering
                // leaves the count unchanged.
                SolleDor.TrialLimit tl = (SolleDor.TrialLimit)main.Get("tl");
                tl.SetInfoFile("Evnovex_Trial.sys");
                tl.strProduct = "EVNOVEX";
                main.Call("CheckLicense");
                int restCount = tl.GetLastCount();
                main.Set("nRestCount", restCount);
                string title = null;
                // The registration dialog's first three text boxes take name, serial and key. With
                // an arbitrary key the program stays in trial mode, keeps the serial and still
                // shows trial in the title.
                main.Answer(d =>
                {
                    title = d.Text;
                    TextBox[] boxes = d.Controls.OfType<TextBox>().ToArray();
                    boxes[0].Text = "山田太郎";
                    boxes[1].Text = "SERIAL-0001";
                    boxes[2].Text = "ANY-LICENCE-KEY-0001";
                    MainFormHarness.Find<Button>(d, c => c.Text == "登録").PerformClick();
                });
                main.Click("toolStripBtn_RegistUserInfo_Click");
                Assert.Contains("ユーザー登録", title);
                Assert.Equal(PublicValue.enumSerialFlg.Trial, main.Get("eSerialFlg"));
                Assert.Equal("SERIAL-0001", tl.strSerialNo.Trim());
                // The trial file is the user's, shared with the other tests' registrations.
                Assert.Equal(restCount, new Func<int>(() => { SolleDor.TrialLimit again = new SolleDor.TrialLimit(2374, 8319) { strProduct = tl.strProduct, strInfoFile = tl.strInfoFile }; again.LimitCheck(); return again.GetLastCount(); })());
                Assert.Contains("試用版", main.Form.Text);
            }
        }

        [Fact]
        public void VersionInformationShowsNameAndVersion()
        {
            using (MainFormHarness main = new MainFormHarness())
            {
                string text = null;
                main.Answer(d =>
                {
                    // All texts in the version dialog are joined, so name and version are found
                    // whichever label holds them.
                    text = string.Join("\n", d.Controls.Cast<Control>().Select(c => c.Text));
                    ((IButtonControl)d.AcceptButton).PerformClick();
                });
                main.Click("toolStripBtn_VersionInfo_Click");
                Assert.Contains("はつかん", text);
                Assert.Contains("Ver1.0.0", text);
            }
        }

        [Fact]
        public void MemoCopyCutPasteAndBrowserPane()
        {
            using (MainFormHarness main = new MainFormHarness())
            {
                RichTextBox memo = main.Control<RichTextBox>("richTextBox_Memo");
                // Copy puts the selection on the clipboard, cut removes it, and paste with an
                // empty selection at 0 inserts at the start. TrimEnd allows for a trailing newline
                // in the box's text.
                memo.Text = "追跡番号 1234";
                memo.Select(0, 4);
                main.Click("ToolStripMenuItem_MemoCopy_Click");
                Assert.Equal("追跡番号", Clipboard.GetText());
                memo.Select(4, 5);
                main.Click("ToolStripMenuItem_MemoCut_Click");
                Assert.Equal("追跡番号", memo.Text);
                Assert.Equal(" 1234", Clipboard.GetText());
                memo.Select(0, 0);
                main.Click("ToolStripMenuItem_MemoPaste_Click");
                Assert.Equal(" 1234追跡番号", memo.Text.TrimEnd('\n'));

                CheckBox browser = main.Control<CheckBox>("chkBox_BrowserDisplay");
                // Unchecking the browser box collapses the split container's second panel.
                browser.Checked = false;
                main.Click("chkBox_BrowserDisplay_CheckedChanged");
                Assert.True(main.Control<SplitContainer>("splitContainerMain").Panel2Collapsed);
            }
        }

        [Fact]
        public void ToolbarSaveAndCloseWithUnsavedDataSaveTheList()
        {
            // Each run saves into its own per-account copy of the base database.
            string file = Path.Combine(TestUtil.NewFolder(), "DataBase_Evnovex_taro.mdb");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(MainFormJobTests).Assembly.Location), "DataBase_Evnovex_Base.mdb"), file);
            using (MainFormHarness main = new MainFormHarness())
            {
                ((DataBasseAccess)main.Get("DBAccess")).SetDataBaseMDB(file);
                main.Call("GetRegistryKey");
                AddSavedRow(main, "000000000007", "山田太郎", PublicValue.enumShippingStatus.Shipping);
                main.Click("btn_RowAdd_Click");

                // 保存 warns that the unregistered row is dropped; OK saves.
                main.Answer(d => d.DialogResult = DialogResult.OK);
                // Saving shows one warning that the unregistered row is dropped; answering OK
                // saves and sets nDataSavedFlg.
                main.Click("toolStripBtn_DataSave_Click");
                Assert.True((bool)main.Get("nDataSavedFlg"));

                main.Grid.Rows[1].Cells[(int)Col.DestinationName].Value = "山田一郎";
                // Marking the data unsaved and the database present makes closing ask whether to
                // save. Yes saves, and the message that follows is answered OK by a second timer
                // started inside the first answer.
                main.Set("nDataSavedFlg", false);
                main.Set("DataBaseFileExistFlg", true);
                int asked = 0;
                main.Answer(d => { asked++; d.DialogResult = DialogResult.Yes; main.Answer(d2 => d2.DialogResult = DialogResult.OK); });
                FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                // Closing is not cancelled and the question is asked once. The reload then holds
                // only the registered row with its edited name, so the blank row was never saved.
                main.Call("frm_Main_FormClosing", main.Form, closing);
                Assert.False(closing.Cancel);
                Assert.Equal(1, asked);

                main.Grid.Rows.Clear();
                Assert.True((bool)main.Call("LoadDataClickPostMyPageList"));
                Assert.Equal(1, main.Grid.RowCount);
                Assert.Equal("山田一郎", main.Cell(0, Col.DestinationName));
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\TORBETIX\Evnovex\Option"))
                {
                    // Saving also wrote the label print option to the registry.
                    Assert.NotNull(key.GetValue("ClickPostLabelPrint"));
                }
            }
        }
        [Fact]
        public void NewRowsAreCheckedForContentsZipAddressAndName()
        {
            using (MainFormHarness main = new MainFormHarness())
            {
                // A new checked row with short values and a seven-digit zip passes the check.
                main.Click("btn_RowAdd_Click");
                main.Grid.Rows[0].Cells[(int)Col.ArticleProduct].Value = "Book";
                main.Grid.Rows[0].Cells[(int)Col.DestinationZipCode].Value = "100-0001";
                main.Grid.Rows[0].Cells[(int)Col.DestinationAddress].Value = "Tokyo Chiyoda 1-1";
                main.Grid.Rows[0].Cells[(int)Col.DestinationName].Value = "Taro Yamada";
                Assert.True((bool)main.Call("CheckInputClickPostNewShipping"));

                // Contents of 31, an address of 161 and a name of 41 characters, with a six-digit
                // zip, all fail, and each failing cell gets a tooltip.
                main.Grid.Rows[0].Cells[(int)Col.ArticleProduct].Value = new string('B', 31);
                main.Grid.Rows[0].Cells[(int)Col.DestinationZipCode].Value = "100-001";
                main.Grid.Rows[0].Cells[(int)Col.DestinationAddress].Value = new string('A', 161);
                main.Grid.Rows[0].Cells[(int)Col.DestinationName].Value = new string('N', 41);
                Assert.False((bool)main.Call("CheckInputClickPostNewShipping"));
                foreach (Col column in new[] { Col.ArticleProduct, Col.DestinationZipCode, Col.DestinationAddress, Col.DestinationName })
                {
                    Assert.NotEqual("", main.Grid.Rows[0].Cells[(int)column].ToolTipText);
                }

                // Rows already registered or not checked are not new shipments.
                main.Grid.Rows[0].Cells[(int)Col.Check].Value = false;
                // Once unchecked, the row is no longer a new-shipment target: the check returns
                // false and the count of checked rows without an internal number is 0.
                Assert.False((bool)main.Call("CheckInputClickPostNewShipping"));
                Assert.Equal(0, main.Call("GetCheckCountOperationTarget", PublicValue.enumOperationTargetMode.NotInternalNumber_CheckOn));
            }
        }
        [Fact]
        public void HelpButtonAndF1OpenTheHelpFileInTheViewer()
        {
            string folder = TestUtil.NewFolder();
            // A shell script set as MONO_HELP_VIEWER appends each path it is asked to open to
            // opened.txt, one line per call.
            string viewer = Path.Combine(folder, "viewer.sh");
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" >> " + folder + "/opened.txt\n");
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            using (MainFormHarness main = new MainFormHarness())
            {
                main.Click("toolStripBtn_Help_Click");
                main.Call("frm_Main_KeyUp", main.Form, new KeyEventArgs(Keys.F1));
                string opened = Path.Combine(folder, "opened.txt");
                // The viewer runs as a separate process, so the test polls for up to ten seconds
                // until both lines exist. Distinct then shows that both the button and F1 opened
                // the same help file beside the program.
                DateTime end = DateTime.Now.AddSeconds(10);
                while ((!File.Exists(opened) || File.ReadAllLines(opened).Length < 2) && DateTime.Now < end) System.Threading.Thread.Sleep(100);
                Assert.Equal(new[] { Path.Combine(Application.StartupPath, "Evnovex.chm") }, File.ReadAllLines(opened).Distinct());
            }
            // The help file ships beside the program.
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(typeof(frm_Main).Assembly.Location), "Evnovex.chm")));
        }
        [Fact]
        public void RegistrationRunsInBatchesOfTwentyThatNeverPassTheLastRow()
        {
            using (MainFormHarness main = new MainFormHarness())
            {
                // Each call sets the start and end rows of the next batch. With first set to true
                // it starts at row 0; later calls continue after the previous end.
                Func<bool, int, string> batch = (first, total) =>
                {
                    main.Call("SetNewShippingRow", first, total);
                    return main.Get("newShippingStartRow") + ".." + main.Get("newShippingEndRow");
                };
                // Batches hold twenty rows and stop at total - 1. For example, 45 rows give 0..19,
                // 20..39 and 40..44, while 39 rows give 0..19 and then 20..38.
                Assert.Equal("0..18", batch(true, 19));
                Assert.Equal("0..19", batch(true, 20));
                Assert.Equal("0..19", batch(true, 45));
                Assert.Equal("20..39", batch(false, 45));
                Assert.Equal("40..44", batch(false, 45));
                Assert.Equal("0..19", batch(true, 39));
                Assert.Equal("20..38", batch(false, 39));
            }
        }

        [Fact]
        public void InternalNumbersAreReadFromTheSitesLinksAndPadded()
        {
            using (MainFormHarness main = new MainFormHarness())
            {
                // The number between packages/ and /show_history is padded to twelve digits,
                // whether the link is relative or absolute.
                Assert.Equal("000000000123", main.Call("GetShippingInternalNumberFromUrl", "/packages/123/show_history"));
                Assert.Equal("000000000007", main.Call("GetShippingInternalNumberFromUrl", "https://clickpost.jp/packages/7/show_history"));
            }
        }
    }
}
