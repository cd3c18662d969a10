/*
 * Reads a comma-delimited Shift_JIS postal code file row by row and takes Zip5, Zip7, prefecture,
 * city and town by column position. Those positions come from the order of enumImportColumn. Each
 * row is stored in ZipDataList keyed by its Zip7 value. GetZipData returns false only when the
 * file does not exist, and true after the whole file is read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Microsoft.VisualBasic.FileIO;

namespace Evnovex
{
    /// <summary>全国一括データ取込用クラス</summary>
    internal class cls_ZipCode
    {
        public string strZipDataFileName = string.Empty;
        /// <summary>
        /// Entries persist across calls, so a second GetZipData merges into existing data and keeps
        /// earlier entries. Keys sort numerically and leading zeros are lost, so "0600000" is
        /// stored as 600000.
        /// </summary>
        public SortedList<int, stZipData> ZipDataList = new SortedList<int, stZipData>();

        //--------------------------------------
        // CSVファイルの取り込む項目番号
        //--------------------------------------
        private enum enumImportColumn
        {
            /// <summary>
            /// Member order gives each CSV column index, so Zip5 reads column 1, Zip7 column 2 and
            /// Prefecture column 6; reordering shifts every field read.
            /// </summary>
            Code,

            Zip5,
            Zip7,

            Prefecture_Kana,
            City_Kana,
            Town_Kana,

            Prefecture,
            City,
            Town,

            Data1,
            Data2,
            Data3,
            Data4,
            Data5,
            Data6,
        }

        public struct stZipData
        {
            public int nZip5;
            public int nZip7;
            public string strPrefecture;
            public string strCity;
            public string strTown;
        }

        /// <summary>指定した郵便番号データファイルを取り込む</summary>
        public bool GetZipData(string strZipDataFileName)
        {
            // ファイルチェック
            if (!File.Exists(strZipDataFileName))
            {
                return false;
            }

            using (TextFieldParser tfpZipDataFile = new TextFieldParser(strZipDataFileName, Encoding.GetEncoding("Shift_JIS"))
            {
                TextFieldType = FieldType.Delimited
            })
            {
                // 郵便番号データファイルデリミタ
                tfpZipDataFile.SetDelimiters(",");

                while (!tfpZipDataFile.EndOfData)
                {
                    string[] strFields = tfpZipDataFile.ReadFields();

                    stZipData stZip;
                    // A non-numeric code field throws FormatException. A row with fewer than nine
                    // fields throws IndexOutOfRangeException, because Town reads index 8. Either
                    // exception ends the read with earlier rows already added.
                    stZip.nZip5 = Convert.ToInt32(strFields[Convert.ToInt32(enumImportColumn.Zip5)]);
                    stZip.nZip7 = Convert.ToInt32(strFields[Convert.ToInt32(enumImportColumn.Zip7)]);
                    stZip.strPrefecture = strFields[Convert.ToInt32(enumImportColumn.Prefecture)];
                    stZip.strCity = strFields[Convert.ToInt32(enumImportColumn.City)];
                    stZip.strTown = strFields[Convert.ToInt32(enumImportColumn.Town)];

                    // Duplicate Zip7 values keep the first row read, and later rows are dropped.
                    if (!ZipDataList.ContainsKey(stZip.nZip7))
                    {
                        ZipDataList.Add(stZip.nZip7, stZip);
                    }
                }
            }

            return true;
        }
    }
}
