/*
 * Checks the account's shipment database from two sides: through the main window's save and load
 * handlers driven by MainFormHarness, and directly through DataBasseAccess calls. AccountDataBase
 * gives each test its own copy of the base database, so saves never reach the base file. FillRow
 * sets every column the save writes, so the reload can be compared field by field. Order matters
 * in the first test: a save, an edit and a second save all happen before the grid is cleared and
 * reloaded, so one reload proves both the insert and the update.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Col = Evnovex.frm_Main.enumClickPostMyPageList;

namespace Evnovex.Tests
{
    // The shipment list kept in an account's copy of the base database (SQLite stand-in for Jet).
    public class DataBaseTests
    {
        /// <summary>
        /// Copies the base database that sits beside the test assembly into a new folder under a
        /// per-account file name. File.Copy throws if the base file was not copied to the output
        /// folder.
        /// </summary>
        static string AccountDataBase()
        {
            string file = Path.Combine(TestUtil.NewFolder(), "DataBase_Evnovex_taro.mdb");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(DataBaseTests).Assembly.Location), "DataBase_Evnovex_Base.mdb"), file);
            return file;
        }

        /// <summary>
        /// Gives row r the same values as every other test row except the internal number,
        /// destination name and fare. Several columns keep their meaning in Tag rather than Value
        /// (tracking link, label print state, fare text, shipping status), and the asserts below
        /// expect both to come back after a reload.
        /// </summary>
        static void FillRow(MainFormHarness main, int r, string id, string name, decimal fare)
        {
            DataGridViewRow row = main.Grid.Rows[r];
            row.Cells[(int)Col.Check].Value = true;
            row.Cells[(int)Col.ShippingInternalNumber].Value = id;
            row.Cells[(int)Col.RegistDateTime].Value = new DateTime(2024, 1, 15, 10, 30, 0);
            row.Cells[(int)Col.ShippingTrackingNumber].Value = "123456789012";
            row.Cells[(int)Col.ShippingTrackingNumber].Tag = "https://track.example/123456789012";
            row.Cells[(int)Col.ShippingTrackingNumberMultiPrint].Value = "M1";
            row.Cells[(int)Col.DestinationZipCode].Value = "1000001";
            row.Cells[(int)Col.DestinationAddress].Value = "東京都千代田区千代田1-1";
            row.Cells[(int)Col.DestinationName].Value = name;
            row.Cells[(int)Col.DestinationHonorific].Value = "様";
            row.Cells[(int)Col.ClickPost_LabelPrint].Tag = PublicValue.enumClickPost_LabelPrint.Printed;
            row.Cells[(int)Col.ShippingExpenses].Value = fare;
            row.Cells[(int)Col.ShippingExpenses].Tag = "185円";
            row.Cells[(int)Col.LabelExpirationDate].Value = new DateTime(2024, 1, 22);
            row.Cells[(int)Col.ShippingStatus].Tag = PublicValue.enumShippingStatus.Shipping;
            row.Cells[(int)Col.Note].Value = "note";
        }

        [Fact]
        public void SavedRowsComeBackWithEveryFieldAndAChangedRowIsUpdated()
        {
            string file = AccountDataBase();
            using (MainFormHarness main = new MainFormHarness())
            {
                ((DataBasseAccess)main.Get("DBAccess")).SetDataBaseMDB(file);
                // The label state shows Printed while the label PDF is in the account's print folder.
                File.WriteAllText(Path.Combine(((PublicValue)main.Get("val_opt")).strPrintFileSaveFolderMain, "M1.pdf"), "%PDF");
                // Two rows let one be unchecked; the reload still returns it with its check off,
                // so the check state is stored per row rather than choosing which rows are saved.
                main.Grid.Rows.Add(2);
                FillRow(main, 0, "000000000007", "山田太郎", 185);
                FillRow(main, 1, "000000000008", "佐藤花子", 185);
                main.Grid.Rows[1].Cells[(int)Col.Check].Value = false;

                // The first save runs before any load (the slip at Save's start).
                Assert.True((bool)main.Call("SaveDataClickPostMyPageList"));
                // Only the name of an already saved row changes before the second save; the reload
                // still finds exactly two rows, so the save replaced that record instead of adding
                // a new one.
                main.Grid.Rows[0].Cells[(int)Col.DestinationName].Value = "山田一郎";
                Assert.True((bool)main.Call("SaveDataClickPostMyPageList"));

                // Clearing the grid makes the reload the only source of rows. In the asserts the
                // rows come back with the larger internal number first, the reverse of the order
                // they had in the grid.
                main.Grid.Rows.Clear();
                Assert.True((bool)main.Call("LoadDataClickPostMyPageList"));
                Assert.Equal(2, main.Grid.RowCount);
                Assert.Equal("000000000008", main.Cell(0, Col.ShippingInternalNumber));
                Assert.Equal(false, main.Cell(0, Col.Check));
                Assert.Equal("000000000007", main.Cell(1, Col.ShippingInternalNumber));
                Assert.Equal(true, main.Cell(1, Col.Check));
                Assert.Equal("山田一郎", main.Cell(1, Col.DestinationName));
                Assert.Equal(new DateTime(2024, 1, 15, 10, 30, 0), main.Cell(1, Col.RegistDateTime));
                Assert.Equal("123456789012", main.Cell(1, Col.ShippingTrackingNumber));
                Assert.Equal("https://track.example/123456789012", main.Grid.Rows[1].Cells[(int)Col.ShippingTrackingNumber].Tag);
                Assert.Equal("M1", main.Cell(1, Col.ShippingTrackingNumberMultiPrint));
                Assert.Equal("1000001", main.Cell(1, Col.DestinationZipCode));
                Assert.Equal("東京都千代田区千代田1-1", main.Cell(1, Col.DestinationAddress));
                Assert.Equal("様", main.Cell(1, Col.DestinationHonorific));
                Assert.Equal(PublicValue.enumClickPost_LabelPrint.Printed, main.Grid.Rows[1].Cells[(int)Col.ClickPost_LabelPrint].Tag);
                // Convert.ToDecimal compares the fare by value whatever numeric type the cell
                // holds after loading.
                Assert.Equal(185m, Convert.ToDecimal(main.Cell(1, Col.ShippingExpenses)));
                Assert.Equal("185円", main.Grid.Rows[1].Cells[(int)Col.ShippingExpenses].Tag);
                Assert.Equal(new DateTime(2024, 1, 22), main.Cell(1, Col.LabelExpirationDate));
                Assert.Equal(PublicValue.enumShippingStatus.Shipping, main.Grid.Rows[1].Cells[(int)Col.ShippingStatus].Tag);
                Assert.Equal("note", main.Cell(1, Col.Note));

                // A saved row's contents cell is read-only and stays so when the user leaves it.
                DataGridViewCell article = main.Grid.Rows[1].Cells[(int)Col.ArticleProduct];
                Assert.True(article.ReadOnly);
                main.Grid.CurrentCell = article;
                // DataGridViewCellValidatingEventArgs has no public constructor, so it is built
                // through reflection from column index, row index 1 and the cell's formatted
                // value, then passed to the form's handler.
                main.Call("dataGridView_ClickPostMyPageList_CellValidating", main.Grid, Activator.CreateInstance(typeof(DataGridViewCellValidatingEventArgs),
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { article.ColumnIndex, 1, article.FormattedValue }, null));
                Assert.True(article.ReadOnly);
            }
        }

        [Fact]
        public void RowsReadWithoutTheIDFieldKeepTheirColumnsAndAllRowsAreDeletedAtOnce()
        {
            // Drives DataBasseAccess without the window: connect, open, choose the table and
            // enable the T05 field, then call GetDataAllSet, which fills m_dsProduct before any
            // insert.
            DataBasseAccess db = new DataBasseAccess();
            db.SetDataBaseMDB(AccountDataBase());
            db.ConnectDataBase();
            db.OpenDataBase();
            db.SetTableName("TABLE01");
            db.nFeildUse_T05 = true;
            db.GetDataAllSet();
            foreach (string id in new[] { "000000000007", "000000000008" })
            {
                db.strValue_ID = id;
                db.strValue_T05 = "name" + id;
                // Each insert reports one affected row.
                Assert.Equal(1, db.DataBaseInsert());
            }

            // A new read finds both inserted rows; SetDataField copies the first row's T05 value
            // back into strValue_T05.
            Assert.Equal(2, db.GetDataAllSet());
            db.SetDataField(db.m_dsProduct.Tables[0].Rows[0]);
            Assert.StartsWith("name", db.strValue_T05);

            // Marks every row of the loaded set for deletion. The table changes only when
            // UpDateOleDbDataAdapter runs, which reports the two deleted rows; a new read then
            // finds none.
            db.Selling_DataBaseAllDeleteDataSet();
            Assert.Equal(2, db.UpDateOleDbDataAdapter());
            Assert.Equal(0, db.GetDataAllSet());
            db.CloseDataBase();
        }
    }
}
