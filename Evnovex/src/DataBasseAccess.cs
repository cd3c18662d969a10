/*
 * Reads and writes one table of a Jet database file through a single OleDbConnection and a single
 * OleDbDataAdapter. The table's columns are named ID, T01–T20, N01–N20, D01–D20, M01–M20, C01–C20
 * and OLE01–OLE10. Callers set the file and table names, switch columns on with the nFeildUse
 * flags and stage values in the public value fields. GetDataAllSet creates the adapter and fills
 * m_dsProduct. GetDataSet, DataBaseOnSelect and the insert, update and delete builders reuse that
 * adapter, so GetDataAllSet must run first. The builders change m_dsProduct and attach commands
 * that UpDateOleDbDataAdapter runs, and SetDataField copies a fetched row into the value fields by
 * position.
 */
using System;
using System.Text;
using System.Data;
using SolleDor;
using System.Data.OleDb;

namespace Evnovex
{
    /// <summary>
    /// An instance holds a single record in its public fields. SetDataField overwrites those fields
    /// when reading, and the write builders read the same fields. Reading and writing share the
    /// flags, so the flags in force at a fill decide which columns exist in m_dsProduct, and the
    /// builders must then use the same flags or fewer. For example, fill with only T01 enabled,
    /// then enable T02 and build an insert: assigning T02 into the new row throws ArgumentException
    /// because the filled table has no T02 column.
    /// </summary>
    public class DataBasseAccess
    {
		#region	データベース初期ワーク
		/// <summary>
		/// ログ出力有無
		/// </summary>
		public bool nOutputLog;
		/// <summary>
		/// 接続DataBaseMDBファイル名
		/// </summary>
		private string strDatabase;
		/// <summary>
		/// テーブル名
		/// </summary>
		private string strDBTableName;
		/// <summary>
		/// 実行SQL文
		/// </summary>
		private string strExecuteSQL;
		/// <summary>
		/// OLEデータベース接続	
		/// </summary>
		private System.Data.OleDb.OleDbConnection m_Connection;
		/// <summary>
		/// データセットクラス
		/// </summary>
		public DataSet m_dsProduct;
		/// <summary>
		/// データセットクラス
		/// </summary>
		public DataSet m_dsSelectData;


		/// <summary>
		/// テーブルクラス
		/// </summary>
		public DataTable m_tblProduct;

		/// <summary>
		/// OLEテーブルアダプタ
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter m_adptProduct;

		/// <summary>
		/// 数値型Value01
		/// </summary>
		public decimal decValue_N01 = 0;
		/// <summary>
		/// 数値型Value02
		/// </summary>
		public decimal decValue_N02 = 0;
		/// <summary>
		/// 数値型Value03
		/// </summary>
		public decimal decValue_N03 = 0;
		/// <summary>
		/// 数値型Value04
		/// </summary>
		public decimal decValue_N04 = 0;
		/// <summary>
		/// 数値型Value05
		/// </summary>
		public decimal decValue_N05 = 0;
		/// <summary>
		/// 数値型Value06
		/// </summary>
		public decimal decValue_N06 = 0;
		/// <summary>
		/// 数値型Value07
		/// </summary>
		public decimal decValue_N07 = 0;
		/// <summary>
		/// 数値型Value08
		/// </summary>
		public decimal decValue_N08 = 0;
		/// <summary>
		/// 数値型Value09
		/// </summary>
		public decimal decValue_N09 = 0;
		/// <summary>
		/// 数値型Value10
		/// </summary>
		public decimal decValue_N10 = 0;
		/// <summary>
		/// 数値型Value11
		/// </summary>
		public decimal decValue_N11 = 0;
		/// <summary>
		/// 数値型Value12
		/// </summary>
		public decimal decValue_N12 = 0;
		/// <summary>
		/// 数値型Value13
		/// </summary>
		public decimal decValue_N13 = 0;
		/// <summary>
		/// 数値型Value14
		/// </summary>
		public decimal decValue_N14 = 0;
		/// <summary>
		/// 数値型Value15
		/// </summary>
		public decimal decValue_N15 = 0;
		/// <summary>
		/// 数値型Value16
		/// </summary>
		public decimal decValue_N16 = 0;
		/// <summary>
		/// 数値型Value17
		/// </summary>
		public decimal decValue_N17 = 0;
		/// <summary>
		/// 数値型Value18
		/// </summary>
		public decimal decValue_N18 = 0;
		/// <summary>
		/// 数値型Value19
		/// </summary>
		public decimal decValue_N19 = 0;
		/// <summary>
		/// 数値型Value20
		/// </summary>
		public decimal decValue_N20 = 0;

		/// <summary>
		/// 日付型Value01
		/// </summary>
		public DateTime dtValue_D01;
		/// <summary>
		/// 日付型Value02
		/// </summary>
		public DateTime dtValue_D02;
		/// <summary>
		/// 日付型Value03
		/// </summary>
		public DateTime dtValue_D03;
		/// <summary>
		/// 日付型Value04
		/// </summary>
		public DateTime dtValue_D04;
		/// <summary>
		/// 日付型Value05
		/// </summary>
		public DateTime dtValue_D05;
		/// <summary>
		/// 日付型Value06
		/// </summary>
		public DateTime dtValue_D06;
		/// <summary>
		/// 日付型Value07
		/// </summary>
		public DateTime dtValue_D07;
		/// <summary>
		/// 日付型Value08
		/// </summary>
		public DateTime dtValue_D08;
		/// <summary>
		/// 日付型Value09
		/// </summary>
		public DateTime dtValue_D09;
		/// <summary>
		/// 日付型Value10
		/// </summary>
		public DateTime dtValue_D10;
		/// <summary>
		/// 日付型Value11
		/// </summary>
		public DateTime dtValue_D11;
		/// <summary>
		/// 日付型Value12
		/// </summary>
		public DateTime dtValue_D12;
		/// <summary>
		/// 日付型Value13
		/// </summary>
		public DateTime dtValue_D13;
		/// <summary>
		/// 日付型Value14
		/// </summary>
		public DateTime dtValue_D14;
		/// <summary>
		/// 日付型Value15
		/// </summary>
		public DateTime dtValue_D15;
		/// <summary>
		/// 日付型Value16
		/// </summary>
		public DateTime dtValue_D16;
		/// <summary>
		/// 日付型Value17
		/// </summary>
		public DateTime dtValue_D17;
		/// <summary>
		/// 日付型Value18
		/// </summary>
		public DateTime dtValue_D18;
		/// <summary>
		/// 日付型Value19
		/// </summary>
		public DateTime dtValue_D19;
		/// <summary>
		/// 日付型Value20
		/// </summary>
		public DateTime dtValue_D20;

		/// <summary>
		/// 通貨型Value01
		/// </summary>
		public decimal decValue_C01 = 0;
		/// <summary>
		/// 通貨型Value02
		/// </summary>
		public decimal decValue_C02 = 0;
		/// <summary>
		/// 通貨型Value03
		/// </summary>
		public decimal decValue_C03 = 0;
		/// <summary>
		/// 通貨型Value04
		/// </summary>
		public decimal decValue_C04 = 0;
		/// <summary>
		/// 通貨型Value05
		/// </summary>
		public decimal decValue_C05 = 0;
		/// <summary>
		/// 通貨型Value06
		/// </summary>
		public decimal decValue_C06 = 0;
		/// <summary>
		/// 通貨型Value07
		/// </summary>
		public decimal decValue_C07 = 0;
		/// <summary>
		/// 通貨型Value08
		/// </summary>
		public decimal decValue_C08 = 0;
		/// <summary>
		/// 通貨型Value09
		/// </summary>
		public decimal decValue_C09 = 0;
		/// <summary>
		/// 通貨型Value10
		/// </summary>
		public decimal decValue_C10 = 0;
		/// <summary>
		/// 通貨型Value11
		/// </summary>
		public decimal decValue_C11 = 0;
		/// <summary>
		/// 通貨型Value12
		/// </summary>
		public decimal decValue_C12 = 0;
		/// <summary>
		/// 通貨型Value13
		/// </summary>
		public decimal decValue_C13 = 0;
		/// <summary>
		/// 通貨型Value14
		/// </summary>
		public decimal decValue_C14 = 0;
		/// <summary>
		/// 通貨型Value15
		/// </summary>
		public decimal decValue_C15 = 0;
		/// <summary>
		/// 通貨型Value16
		/// </summary>
		public decimal decValue_C16 = 0;
		/// <summary>
		/// 通貨型Value17
		/// </summary>
		public decimal decValue_C17 = 0;
		/// <summary>
		/// 通貨型Value18
		/// </summary>
		public decimal decValue_C18 = 0;
		/// <summary>
		/// 通貨型Value19
		/// </summary>
		public decimal decValue_C19 = 0;
		/// <summary>
		/// 通貨型Value20
		/// </summary>
		public decimal decValue_C20 = 0;

		/// <summary>
		/// フィールド有効フラグID
		/// </summary>
		public bool nFeildUse_ID = false;
		/// <summary>
		/// フィールド有効フラグT01
		/// </summary>
		public bool nFeildUse_T01 = false;
		/// <summary>
		/// フィールド有効フラグT02
		/// </summary>
		public bool nFeildUse_T02 = false;
		/// <summary>
		/// フィールド有効フラグT03
		/// </summary>
		public bool nFeildUse_T03 = false;
		/// <summary>
		/// フィールド有効フラグT04
		/// </summary>
		public bool nFeildUse_T04 = false;
		/// <summary>
		/// フィールド有効フラグT05
		/// </summary>
		public bool nFeildUse_T05 = false;
		/// <summary>
		/// フィールド有効フラグT06
		/// </summary>
		public bool nFeildUse_T06 = false;
		/// <summary>
		/// フィールド有効フラグT07
		/// </summary>
		public bool nFeildUse_T07 = false;
		/// <summary>
		/// フィールド有効フラグT08
		/// </summary>
		public bool nFeildUse_T08 = false;
		/// <summary>
		/// フィールド有効フラグT09
		/// </summary>
		public bool nFeildUse_T09 = false;
		/// <summary>
		/// フィールド有効フラグT10
		/// </summary>
		public bool nFeildUse_T10 = false;
		/// <summary>
		/// フィールド有効フラグT11
		/// </summary>
		public bool nFeildUse_T11 = false;
		/// <summary>
		/// フィールド有効フラグT12
		/// </summary>
		public bool nFeildUse_T12 = false;
		/// <summary>
		/// フィールド有効フラグT13
		/// </summary>
		public bool nFeildUse_T13 = false;
		/// <summary>
		/// フィールド有効フラグT14
		/// </summary>
		public bool nFeildUse_T14 = false;
		/// <summary>
		/// フィールド有効フラグT15
		/// </summary>
		public bool nFeildUse_T15 = false;
		/// <summary>
		/// フィールド有効フラグT16
		/// </summary>
		public bool nFeildUse_T16 = false;
		/// <summary>
		/// フィールド有効フラグT17
		/// </summary>
		public bool nFeildUse_T17 = false;
		/// <summary>
		/// フィールド有効フラグT18
		/// </summary>
		public bool nFeildUse_T18 = false;
		/// <summary>
		/// フィールド有効フラグT19
		/// </summary>
		public bool nFeildUse_T19 = false;
		/// <summary>
		/// フィールド有効フラグT20
		/// </summary>
		public bool nFeildUse_T20 = false;
		/// <summary>
		/// フィールド有効フラグN01
		/// </summary>
		public bool nFeildUse_N01 = false;
		/// <summary>
		/// フィールド有効フラグN02
		/// </summary>
		public bool nFeildUse_N02 = false;
		/// <summary>
		/// フィールド有効フラグN03
		/// </summary>
		public bool nFeildUse_N03 = false;
		/// <summary>
		/// フィールド有効フラグN04
		/// </summary>
		public bool nFeildUse_N04 = false;
		/// <summary>
		/// フィールド有効フラグN05
		/// </summary>
		public bool nFeildUse_N05 = false;
		/// <summary>
		/// フィールド有効フラグN06
		/// </summary>
		public bool nFeildUse_N06 = false;
		/// <summary>
		/// フィールド有効フラグN07
		/// </summary>
		public bool nFeildUse_N07 = false;
		/// <summary>
		/// フィールド有効フラグN08
		/// </summary>
		public bool nFeildUse_N08 = false;
		/// <summary>
		/// フィールド有効フラグN09
		/// </summary>
		public bool nFeildUse_N09 = false;
		/// <summary>
		/// フィールド有効フラグN10
		/// </summary>
		public bool nFeildUse_N10 = false;
		/// <summary>
		/// フィールド有効フラグN11
		/// </summary>
		public bool nFeildUse_N11 = false;
		/// <summary>
		/// フィールド有効フラグN12
		/// </summary>
		public bool nFeildUse_N12 = false;
		/// <summary>
		/// フィールド有効フラグN13
		/// </summary>
		public bool nFeildUse_N13 = false;
		/// <summary>
		/// フィールド有効フラグN14
		/// </summary>
		public bool nFeildUse_N14 = false;
		/// <summary>
		/// フィールド有効フラグN15
		/// </summary>
		public bool nFeildUse_N15 = false;
		/// <summary>
		/// フィールド有効フラグN16
		/// </summary>
		public bool nFeildUse_N16 = false;
		/// <summary>
		/// フィールド有効フラグN17
		/// </summary>
		public bool nFeildUse_N17 = false;
		/// <summary>
		/// フィールド有効フラグN18
		/// </summary>
		public bool nFeildUse_N18 = false;
		/// <summary>
		/// フィールド有効フラグN19
		/// </summary>
		public bool nFeildUse_N19 = false;
		/// <summary>
		/// フィールド有効フラグN20
		/// </summary>
		public bool nFeildUse_N20 = false;
		/// <summary>
		/// フィールド有効フラグD01
		/// </summary>
		public bool nFeildUse_D01 = false;
		/// <summary>
		/// フィールド有効フラグD02
		/// </summary>
		public bool nFeildUse_D02 = false;
		/// <summary>
		/// フィールド有効フラグD03
		/// </summary>
		public bool nFeildUse_D03 = false;
		/// <summary>
		/// フィールド有効フラグD04
		/// </summary>
		public bool nFeildUse_D04 = false;
		/// <summary>
		/// フィールド有効フラグD05
		/// </summary>
		public bool nFeildUse_D05 = false;
		/// <summary>
		/// フィールド有効フラグD06
		/// </summary>
		public bool nFeildUse_D06 = false;
		/// <summary>
		/// フィールド有効フラグD07
		/// </summary>
		public bool nFeildUse_D07 = false;
		/// <summary>
		/// フィールド有効フラグD08
		/// </summary>
		public bool nFeildUse_D08 = false;
		/// <summary>
		/// フィールド有効フラグD09
		/// </summary>
		public bool nFeildUse_D09 = false;
		/// <summary>
		/// フィールド有効フラグD10
		/// </summary>
		public bool nFeildUse_D10 = false;
		/// <summary>
		/// フィールド有効フラグD11
		/// </summary>
		public bool nFeildUse_D11 = false;
		/// <summary>
		/// フィールド有効フラグD12
		/// </summary>
		public bool nFeildUse_D12 = false;
		/// <summary>
		/// フィールド有効フラグD13
		/// </summary>
		public bool nFeildUse_D13 = false;
		/// <summary>
		/// フィールド有効フラグD14
		/// </summary>
		public bool nFeildUse_D14 = false;
		/// <summary>
		/// フィールド有効フラグD15
		/// </summary>
		public bool nFeildUse_D15 = false;
		/// <summary>
		/// フィールド有効フラグD16
		/// </summary>
		public bool nFeildUse_D16 = false;
		/// <summary>
		/// フィールド有効フラグD17
		/// </summary>
		public bool nFeildUse_D17 = false;
		/// <summary>
		/// フィールド有効フラグD18
		/// </summary>
		public bool nFeildUse_D18 = false;
		/// <summary>
		/// フィールド有効フラグD19
		/// </summary>
		public bool nFeildUse_D19 = false;
		/// <summary>
		/// フィールド有効フラグD20
		/// </summary>
		public bool nFeildUse_D20 = false;
		/// <summary>
		/// フィールド有効フラグM01
		/// </summary>
		public bool nFeildUse_M01 = false;
		/// <summary>
		/// フィールド有効フラグM02
		/// </summary>
		public bool nFeildUse_M02 = false;
		/// <summary>
		/// フィールド有効フラグM03
		/// </summary>
		public bool nFeildUse_M03 = false;
		/// <summary>
		/// フィールド有効フラグM04
		/// </summary>
		public bool nFeildUse_M04 = false;
		/// <summary>
		/// フィールド有効フラグM05
		/// </summary>
		public bool nFeildUse_M05 = false;
		/// <summary>
		/// フィールド有効フラグM06
		/// </summary>
		public bool nFeildUse_M06 = false;
		/// <summary>
		/// フィールド有効フラグM07
		/// </summary>
		public bool nFeildUse_M07 = false;
		/// <summary>
		/// フィールド有効フラグM08
		/// </summary>
		public bool nFeildUse_M08 = false;
		/// <summary>
		/// フィールド有効フラグM09
		/// </summary>
		public bool nFeildUse_M09 = false;
		/// <summary>
		/// フィールド有効フラグM10
		/// </summary>
		public bool nFeildUse_M10 = false;
		/// <summary>
		/// フィールド有効フラグM11
		/// </summary>
		public bool nFeildUse_M11 = false;
		/// <summary>
		/// フィールド有効フラグM12
		/// </summary>
		public bool nFeildUse_M12 = false;
		/// <summary>
		/// フィールド有効フラグM13
		/// </summary>
		public bool nFeildUse_M13 = false;
		/// <summary>
		/// フィールド有効フラグM14
		/// </summary>
		public bool nFeildUse_M14 = false;
		/// <summary>
		/// フィールド有効フラグM15
		/// </summary>
		public bool nFeildUse_M15 = false;
		/// <summary>
		/// フィールド有効フラグM16
		/// </summary>
		public bool nFeildUse_M16 = false;
		/// <summary>
		/// フィールド有効フラグM17
		/// </summary>
		public bool nFeildUse_M17 = false;
		/// <summary>
		/// フィールド有効フラグM18
		/// </summary>
		public bool nFeildUse_M18 = false;
		/// <summary>
		/// フィールド有効フラグM19
		/// </summary>
		public bool nFeildUse_M19 = false;
		/// <summary>
		/// フィールド有効フラグM20
		/// </summary>
		public bool nFeildUse_M20 = false;
		/// <summary>
		/// フィールド有効フラグC01
		/// </summary>
		public bool nFeildUse_C01 = false;
		/// <summary>
		/// フィールド有効フラグC02
		/// </summary>
		public bool nFeildUse_C02 = false;
		/// <summary>
		/// フィールド有効フラグC03
		/// </summary>
		public bool nFeildUse_C03 = false;
		/// <summary>
		/// フィールド有効フラグC04
		/// </summary>
		public bool nFeildUse_C04 = false;
		/// <summary>
		/// フィールド有効フラグC05
		/// </summary>
		public bool nFeildUse_C05 = false;
		/// <summary>
		/// フィールド有効フラグC06
		/// </summary>
		public bool nFeildUse_C06 = false;
		/// <summary>
		/// フィールド有効フラグC07
		/// </summary>
		public bool nFeildUse_C07 = false;
		/// <summary>
		/// フィールド有効フラグC08
		/// </summary>
		public bool nFeildUse_C08 = false;
		/// <summary>
		/// フィールド有効フラグC09
		/// </summary>
		public bool nFeildUse_C09 = false;
		/// <summary>
		/// フィールド有効フラグC10
		/// </summary>
		public bool nFeildUse_C10 = false;
		/// <summary>
		/// フィールド有効フラグC11
		/// </summary>
		public bool nFeildUse_C11 = false;
		/// <summary>
		/// フィールド有効フラグC12
		/// </summary>
		public bool nFeildUse_C12 = false;
		/// <summary>
		/// フィールド有効フラグC13
		/// </summary>
		public bool nFeildUse_C13 = false;
		/// <summary>
		/// フィールド有効フラグC14
		/// </summary>
		public bool nFeildUse_C14 = false;
		/// <summary>
		/// フィールド有効フラグC15
		/// </summary>
		public bool nFeildUse_C15 = false;
		/// <summary>
		/// フィールド有効フラグC16
		/// </summary>
		public bool nFeildUse_C16 = false;
		/// <summary>
		/// フィールド有効フラグC17
		/// </summary>
		public bool nFeildUse_C17 = false;
		/// <summary>
		/// フィールド有効フラグC18
		/// </summary>
		public bool nFeildUse_C18 = false;
		/// <summary>
		/// フィールド有効フラグC19
		/// </summary>
		public bool nFeildUse_C19 = false;
		/// <summary>
		/// フィールド有効フラグC20
		/// </summary>
		public bool nFeildUse_C20 = false;
		/// <summary>
		/// フィールド有効フラグOLE01
		/// </summary>
		public bool nFeildUse_OLE01 = false;
		/// <summary>
		/// フィールド有効フラグOLE02
		/// </summary>
		public bool nFeildUse_OLE02 = false;
		/// <summary>
		/// フィールド有効フラグOLE03
		/// </summary>
		public bool nFeildUse_OLE03 = false;
		/// <summary>
		/// フィールド有効フラグOLE04
		/// </summary>
		public bool nFeildUse_OLE04 = false;
		/// <summary>
		/// フィールド有効フラグOLE05
		/// </summary>
		public bool nFeildUse_OLE05 = false;
		/// <summary>
		/// フィールド有効フラグOLE06
		/// </summary>
		public bool nFeildUse_OLE06 = false;
		/// <summary>
		/// フィールド有効フラグOLE07
		/// </summary>
		public bool nFeildUse_OLE07 = false;
		/// <summary>
		/// フィールド有効フラグOLE08
		/// </summary>
		public bool nFeildUse_OLE08 = false;
		/// <summary>
		/// フィールド有効フラグOLE09
		/// </summary>
		public bool nFeildUse_OLE09 = false;
		/// <summary>
		/// フィールド有効フラグOLE10
		/// </summary>
		public bool nFeildUse_OLE10 = false;

		/// <summary>
		/// ログフアイル名
		/// </summary>
		public string strOutputLogFileName = "";
		/// <summary>
		/// ID値
		/// </summary>
		public string strValue_ID = "";
		/// <summary>
		/// 文字列型Value01
		/// </summary>
		public string strValue_T01 = "";
		/// <summary>
		/// 文字列型Value02
		/// </summary>
		public string strValue_T02 = "";
		/// <summary>
		/// 文字列型Value03
		/// </summary>
		public string strValue_T03 = "";
		/// <summary>
		/// 文字列型Value04
		/// </summary>
		public string strValue_T04 = "";
		/// <summary>
		/// 文字列型Value05
		/// </summary>
		public string strValue_T05 = "";
		/// <summary>
		/// 文字列型Value06
		/// </summary>
		public string strValue_T06 = "";
		/// <summary>
		/// 文字列型Value07
		/// </summary>
		public string strValue_T07 = "";
		/// <summary>
		/// 文字列型Value08
		/// </summary>
		public string strValue_T08 = "";
		/// <summary>
		/// 文字列型Value09
		/// </summary>
		public string strValue_T09 = "";
		/// <summary>
		/// 文字列型Value10
		/// </summary>
		public string strValue_T10 = "";
		/// <summary>
		/// 文字列型Value11
		/// </summary>
		public string strValue_T11 = "";
		/// <summary>
		/// 文字列型Value12
		/// </summary>
		public string strValue_T12 = "";
		/// <summary>
		/// 文字列型Value13
		/// </summary>
		public string strValue_T13 = "";
		/// <summary>
		/// 文字列型Value1４
		/// </summary>
		public string strValue_T14 = "";
		/// <summary>
		/// 文字列型Value15
		/// </summary>
		public string strValue_T15 = "";
		/// <summary>
		/// 文字列型Value16
		/// </summary>
		public string strValue_T16 = "";
		/// <summary>
		/// 文字列型Value17
		/// </summary>
		public string strValue_T17 = "";
		/// <summary>
		/// 文字列型Value18
		/// </summary>
		public string strValue_T18 = "";
		/// <summary>
		/// 文字列型Value19
		/// </summary>
		public string strValue_T19 = "";
		/// <summary>
		/// 文字列型Value20
		/// </summary>
		public string strValue_T20 = "";

		/// <summary>
		/// 覚書型Value01
		/// </summary>
		public string strValue_M01 = "";
		/// <summary>
		/// 覚書型Value02
		/// </summary>
		public string strValue_M02 = "";
		/// <summary>
		/// 覚書型Value03
		/// </summary>
		public string strValue_M03 = "";
		/// <summary>
		/// 覚書型Value04
		/// </summary>
		public string strValue_M04 = "";
		/// <summary>
		/// 覚書型Value05
		/// </summary>
		public string strValue_M05 = "";
		/// <summary>
		/// 覚書型Value06
		/// </summary>
		public string strValue_M06 = "";
		/// <summary>
		/// 覚書型Value07
		/// </summary>
		public string strValue_M07 = "";
		/// <summary>
		/// 覚書型Value08
		/// </summary>
		public string strValue_M08 = "";
		/// <summary>
		/// 覚書型Value09
		/// </summary>
		public string strValue_M09 = "";
		/// <summary>
		/// 覚書型Value10
		/// </summary>
		public string strValue_M10 = "";
		/// <summary>
		/// 覚書型Value11
		/// </summary>
		public string strValue_M11 = "";
		/// <summary>
		/// 覚書型Value12
		/// </summary>
		public string strValue_M12 = "";
		/// <summary>
		/// 覚書型Value13
		/// </summary>
		public string strValue_M13 = "";
		/// <summary>
		/// 覚書型Value1４
		/// </summary>
		public string strValue_M14 = "";
		/// <summary>
		/// 覚書型Value15
		/// </summary>
		public string strValue_M15 = "";
		/// <summary>
		/// 覚書型Value16
		/// </summary>
		public string strValue_M16 = "";
		/// <summary>
		/// 覚書型Value17
		/// </summary>
		public string strValue_M17 = "";
		/// <summary>
		/// 覚書型Value18
		/// </summary>
		public string strValue_M18 = "";
		/// <summary>
		/// 覚書型Value19
		/// </summary>
		public string strValue_M19 = "";
		/// <summary>
		/// 覚書型Value20
		/// </summary>
		public string strValue_M20 = "";

		/// <summary>
		/// OLEオブジェクト型Value01
		/// </summary>
		public object objValue_OLE01 = "";
		/// <summary>
		/// OLEオブジェクト型Value02
		/// </summary>
		public object objValue_OLE02 = "";
		/// <summary>
		/// OLEオブジェクト型Value03
		/// </summary>
		public object objValue_OLE03 = "";
		/// <summary>
		/// OLEオブジェクト型Value04
		/// </summary>
		public object objValue_OLE04 = "";
		/// <summary>
		/// OLEオブジェクト型Value05
		/// </summary>
		public object objValue_OLE05 = "";
		/// <summary>
		/// OLEオブジェクト型Value06
		/// </summary>
		public object objValue_OLE06 = "";
		/// <summary>
		/// OLEオブジェクト型Value07
		/// </summary>
		public object objValue_OLE07 = "";
		/// <summary>
		/// OLEオブジェクト型Value08
		/// </summary>
		public object objValue_OLE08 = "";
		/// <summary>
		/// OLEオブジェクト型Value09
		/// </summary>
		public object objValue_OLE09 = "";
		/// <summary>
		/// OLEオブジェクト型Value10
		/// </summary>
		public object objValue_OLE10 = "";

		/// <summary>
		/// Field名 Value_ID
		/// </summary>
		public string strField_ID = "ID";
		/// <summary>
		/// Field名 Value_T01
		/// </summary>
		public string strField_T01 = "T01";
		/// <summary>
		/// Field名 Value_T02
		/// </summary>
		public string strField_T02 = "T02";
		/// <summary>
		/// Field名 Value_T03
		/// </summary>
		public string strField_T03 = "T03";
		/// <summary>
		/// Field名 Value_T04
		/// </summary>
		public string strField_T04 = "T04";
		/// <summary>
		/// Field名 Value_T05
		/// </summary>
		public string strField_T05 = "T05";
		/// <summary>
		/// Field名 Value_T06
		/// </summary>
		public string strField_T06 = "T06";
		/// <summary>
		/// Field名 Value_T07
		/// </summary>
		public string strField_T07 = "T07";
		/// <summary>
		/// Field名 Value_T08
		/// </summary>
		public string strField_T08 = "T08";
		/// <summary>
		/// Field名 Value_T09
		/// </summary>
		public string strField_T09 = "T09";
		/// <summary>
		/// Field名 Value_T10
		/// </summary>
		public string strField_T10 = "T10";
		/// <summary>
		/// Field名 Value_T11
		/// </summary>
		public string strField_T11 = "T11";
		/// <summary>
		/// Field名 Value_T12
		/// </summary>
		public string strField_T12 = "T12";
		/// <summary>
		/// Field名 Value_T13
		/// </summary>
		public string strField_T13 = "T13";
		/// <summary>
		/// Field名 Value_T14
		/// </summary>
		public string strField_T14 = "T14";
		/// <summary>
		/// Field名 Value_T15
		/// </summary>
		public string strField_T15 = "T15";
		/// <summary>
		/// Field名 Value_T16
		/// </summary>
		public string strField_T16 = "T16";
		/// <summary>
		/// Field名 Value_T17
		/// </summary>
		public string strField_T17 = "T17";
		/// <summary>
		/// Field名 Value_T18
		/// </summary>
		public string strField_T18 = "T18";
		/// <summary>
		/// Field名 Value_T19
		/// </summary>
		public string strField_T19 = "T19";
		/// <summary>
		/// Field名 Value_T20
		/// </summary>
		public string strField_T20 = "T20";

		/// <summary>
		/// Field名 数値Value_N01
		/// </summary>
		public string strField_N01 = "N01";
		/// <summary>
		/// Field名 数値Value_N02
		/// </summary>
		public string strField_N02 = "N02";
		/// <summary>
		/// Field名 数値Value_N03
		/// </summary>
		public string strField_N03 = "N03";
		/// <summary>
		/// Field名 数値Value_N04
		/// </summary>
		public string strField_N04 = "N04";
		/// <summary>
		/// Field名 数値Value_N05
		/// </summary>
		public string strField_N05 = "N05";
		/// <summary>
		/// Field名 数値Value_N06
		/// </summary>
		public string strField_N06 = "N06";
		/// <summary>
		/// Field名 数値Value_N07
		/// </summary>
		public string strField_N07 = "N07";
		/// <summary>
		/// Field名 数値Value_N08
		/// </summary>
		public string strField_N08 = "N08";
		/// <summary>
		/// Field名 数値Value_N09
		/// </summary>
		public string strField_N09 = "N09";
		/// <summary>
		/// Field名 数値Value_N10
		/// </summary>
		public string strField_N10 = "N10";
		/// <summary>
		/// Field名 数値Value_N11
		/// </summary>
		public string strField_N11 = "N11";
		/// <summary>
		/// Field名 数値Value_N12
		/// </summary>
		public string strField_N12 = "N12";
		/// <summary>
		/// Field名 数値Value_N13
		/// </summary>
		public string strField_N13 = "N13";
		/// <summary>
		/// Field名 数値Value_N14
		/// </summary>
		public string strField_N14 = "N14";
		/// <summary>
		/// Field名 数値Value_N15
		/// </summary>
		public string strField_N15 = "N15";
		/// <summary>
		/// Field名 数値Value_N16
		/// </summary>
		public string strField_N16 = "N16";
		/// <summary>
		/// Field名 数値Value_N17
		/// </summary>
		public string strField_N17 = "N17";
		/// <summary>
		/// Field名 数値Value_N18
		/// </summary>
		public string strField_N18 = "N18";
		/// <summary>
		/// Field名 数値Value_N19
		/// </summary>
		public string strField_N19 = "N19";
		/// <summary>
		/// Field名 数値Value_N20
		/// </summary>
		public string strField_N20 = "N20";

		/// <summary>
		/// Field名 日付Value_D01
		/// </summary>
		public string strField_D01 = "D01";
		/// <summary>
		/// Field名 日付Value_D02
		/// </summary>
		public string strField_D02 = "D02";
		/// <summary>
		/// Field名 日付Value_D03
		/// </summary>
		public string strField_D03 = "D03";
		/// <summary>
		/// Field名 日付Value_D04
		/// </summary>
		public string strField_D04 = "D04";
		/// <summary>
		/// Field名 日付Value_D05
		/// </summary>
		public string strField_D05 = "D05";
		/// <summary>
		/// Field名 日付Value_D06
		/// </summary>
		public string strField_D06 = "D06";
		/// <summary>
		/// Field名 日付Value_D07
		/// </summary>
		public string strField_D07 = "D07";
		/// <summary>
		/// Field名 日付Value_D08
		/// </summary>
		public string strField_D08 = "D08";
		/// <summary>
		/// Field名 日付Value_D09
		/// </summary>
		public string strField_D09 = "D09";
		/// <summary>
		/// Field名 日付Value_D10
		/// </summary>
		public string strField_D10 = "D10";
		/// <summary>
		/// Field名 日付Value_D11
		/// </summary>
		public string strField_D11 = "D11";
		/// <summary>
		/// Field名 日付Value_D12
		/// </summary>
		public string strField_D12 = "D12";
		/// <summary>
		/// Field名 日付Value_D13
		/// </summary>
		public string strField_D13 = "D13";
		/// <summary>
		/// Field名 日付Value_D14
		/// </summary>
		public string strField_D14 = "D14";
		/// <summary>
		/// Field名 日付Value_D15
		/// </summary>
		public string strField_D15 = "D15";
		/// <summary>
		/// Field名 日付Value_D16
		/// </summary>
		public string strField_D16 = "D16";
		/// <summary>
		/// Field名 日付Value_D17
		/// </summary>
		public string strField_D17 = "D17";
		/// <summary>
		/// Field名 日付Value_D18
		/// </summary>
		public string strField_D18 = "D18";
		/// <summary>
		/// Field名 日付Value_D19
		/// </summary>
		public string strField_D19 = "D19";
		/// <summary>
		/// Field名 日付Value_D20
		/// </summary>
		public string strField_D20 = "D20";

		/// <summary>
		/// Field名 覚書Value_M01
		/// </summary>
		public string strField_M01 = "M01";
		/// <summary>
		/// Field名 覚書Value_M02
		/// </summary>
		public string strField_M02 = "M02";
		/// <summary>
		/// Field名 覚書Value_M03
		/// </summary>
		public string strField_M03 = "M03";
		/// <summary>
		/// Field名 覚書Value_M04
		/// </summary>
		public string strField_M04 = "M04";
		/// <summary>
		/// Field名 覚書Value_M05
		/// </summary>
		public string strField_M05 = "M05";
		/// <summary>
		/// Field名 覚書Value_M06
		/// </summary>
		public string strField_M06 = "M06";
		/// <summary>
		/// Field名 覚書Value_M07
		/// </summary>
		public string strField_M07 = "M07";
		/// <summary>
		/// Field名 覚書Value_M08
		/// </summary>
		public string strField_M08 = "M08";
		/// <summary>
		/// Field名 覚書Value_M09
		/// </summary>
		public string strField_M09 = "M09";
		/// <summary>
		/// Field名 覚書Value_M10
		/// </summary>
		public string strField_M10 = "M10";
		/// <summary>
		/// Field名 覚書Value_M11
		/// </summary>
		public string strField_M11 = "M11";
		/// <summary>
		/// Field名 覚書Value_M12
		/// </summary>
		public string strField_M12 = "M12";
		/// <summary>
		/// Field名 覚書Value_M13
		/// </summary>
		public string strField_M13 = "M13";
		/// <summary>
		/// Field名 覚書Value_M14
		/// </summary>
		public string strField_M14 = "M14";
		/// <summary>
		/// Field名 覚書Value_M15
		/// </summary>
		public string strField_M15 = "M15";
		/// <summary>
		/// Field名 覚書Value_M16
		/// </summary>
		public string strField_M16 = "M16";
		/// <summary>
		/// Field名 覚書Value_M17
		/// </summary>
		public string strField_M17 = "M17";
		/// <summary>
		/// Field名 覚書Value_M18
		/// </summary>
		public string strField_M18 = "M18";
		/// <summary>
		/// Field名 覚書Value_M19
		/// </summary>
		public string strField_M19 = "M19";
		/// <summary>
		/// Field名 覚書Value_M20
		/// </summary>
		public string strField_M20 = "M20";

		/// <summary>
		/// Field名 通貨建Value_C01
		/// </summary>
		public string strField_C01 = "C01";
		/// <summary>
		/// Field名 通貨建Value_C02
		/// </summary>
		public string strField_C02 = "C02";
		/// <summary>
		/// Field名 通貨建Value_C03
		/// </summary>
		public string strField_C03 = "C03";
		/// <summary>
		/// Field名 通貨建Value_C04
		/// </summary>
		public string strField_C04 = "C04";
		/// <summary>
		/// Field名 通貨建Value_C05
		/// </summary>
		public string strField_C05 = "C05";
		/// <summary>
		/// Field名 通貨建Value_C06
		/// </summary>
		public string strField_C06 = "C06";
		/// <summary>
		/// Field名 通貨建Value_C07
		/// </summary>
		public string strField_C07 = "C07";
		/// <summary>
		/// Field名 通貨建Value_C08
		/// </summary>
		public string strField_C08 = "C08";
		/// <summary>
		/// Field名 通貨建Value_C09
		/// </summary>
		public string strField_C09 = "C09";
		/// <summary>
		/// Field名 通貨建Value_C10
		/// </summary>
		public string strField_C10 = "C10";
		/// <summary>
		/// Field名 通貨建Value_C11
		/// </summary>
		public string strField_C11 = "C11";
		/// <summary>
		/// Field名 通貨建Value_C12
		/// </summary>
		public string strField_C12 = "C12";
		/// <summary>
		/// Field名 通貨建Value_C13
		/// </summary>
		public string strField_C13 = "C13";
		/// <summary>
		/// Field名 通貨建Value_C14
		/// </summary>
		public string strField_C14 = "C14";
		/// <summary>
		/// Field名 通貨建Value_C15
		/// </summary>
		public string strField_C15 = "C15";
		/// <summary>
		/// Field名 通貨建Value_C16
		/// </summary>
		public string strField_C16 = "C16";
		/// <summary>
		/// Field名 通貨建Value_C17
		/// </summary>
		public string strField_C17 = "C17";
		/// <summary>
		/// Field名 通貨建Value_C18
		/// </summary>
		public string strField_C18 = "C18";
		/// <summary>
		/// Field名 通貨建Value_C19
		/// </summary>
		public string strField_C19 = "C19";
		/// <summary>
		/// Field名 通貨建Value_C20
		/// </summary>
		public string strField_C20 = "C20";

		/// <summary>
		/// Field名 OLEオブジェクトValue_OLE01
		/// </summary>
		public string strField_OLE01 = "OLE01";
		/// <summary>
		/// Field名 OLEオブジェクトValue_OLE02
		/// </summary>
		public string strField_OLE02 = "OLE02";
		/// <summary>
		/// Field名 OLEオブジェクトValue_OLE03
		/// </summary>
		public string strField_OLE03 = "OLE03";
		/// <summary>
		/// Field名 OLEオブジェクトValue_OLE04
		/// </summary>
		public string strField_OLE04 = "OLE04";
		/// <summary>
		/// Field名 OLEオブジェクトValue_OLE05
		/// </summary>
		public string strField_OLE05 = "OLE05";
		/// <summary>
		/// Field名 OLEオブジェクトValue_OLE06
		/// </summary>
		public string strField_OLE06 = "OLE06";
		/// <summary>
		/// Field名 OLEオブジェクトValue_OLE07
		/// </summary>
		public string strField_OLE07 = "OLE07";
		/// <summary>
		/// Field名 OLEオブジェクトValue_OLE08
		/// </summary>
		public string strField_OLE08 = "OLE08";
		/// <summary>
		/// Field名 OLEオブジェクトValue_OLE09
		/// </summary>
		public string strField_OLE09 = "OLE09";
		/// <summary>
		/// Field名 OLEオブジェクトValue_OLE10
		/// </summary>
		public string strField_OLE10 = "OLE10";


		/// <summary>
		/// 共通文字列ハンドラ
		/// </summary>
		StringCtrl sc = new StringCtrl();
		#endregion


		#region	データベースアクセス定義・構築
		/// <summary>
		/// データベースアクセス定義・構築
		/// </summary>
		public DataBasseAccess()
        {
			//無理にハンドルを取らずにWorkSpaceを取っておこう
			CreateDataBaseObject();
		}
		/// <summary>
		/// データベースアクセス終了時の閉じ込み処理
		/// </summary>
		public void Dispose()
		{
			//姑息になるから・・・
			m_Connection.Dispose();
		}
		/// <summary>
		/// データベースアクセスの構築（ACSリリース時の追随構築含）
		/// </summary>
		private void CreateDataBaseObject()
		{
			// The connection object exists from construction onward, so Dispose and CloseDataBase
			// can call it without a null check.
			m_Connection = new OleDbConnection();
		}


		/// <summary>
		/// 接続DataBaseMDBファイル名設定
		/// </summary>
		/// <param name="strDataBaseMDBName"></param>
		public void SetDataBaseMDB(string strDataBaseMDBName)
		{
			// This only stores the path. Nothing is opened or reconnected here, so a new path
			// takes effect at the next ConnectDataBase, which can only apply it while the
			// connection is closed. The path is placed unchanged after "data source=" in the
			// connection string.
			strDatabase = strDataBaseMDBName;
		}

		/// <summary>
		/// 接続DataBaseMDBファイル名取得
		/// </summary>
		/// <returns></returns>
		public string GetDataBaseMDB()
		{
			// Returns null until SetDataBaseMDB has been called, because strDatabase has no
			// initializer.
			return strDatabase;
		}

		/// <summary>
		/// テーブル名設定
		/// </summary>
		/// <param name="strTableName"></param>
		public void SetTableName(string strTableName)
		{
			// The name is placed unquoted in every SQL text and is also the DataTable name inside
			// m_dsProduct. The builders look the table up by the name in force when they run. If
			// the name changes between a fill and a builder call, Tables returns null and the
			// first use of the table throws.
			strDBTableName = strTableName;
		}

		/// <summary>
		/// テーブル名取得
		/// </summary>
		/// <returns></returns>
		public string GetTableName()
		{
			// Returns null until SetTableName has been called. UpDateOleDbDataAdapter reads its
			// Length, so a name must be set before that method runs.
			return strDBTableName;
		}

		/// <summary>
		/// SQL文設定
		/// </summary>
		/// <param name="strSQL"></param>
		private void SetSQL(string strSQL)
		{
			//繋ぐ込み
			strExecuteSQL = strSQL;
			// The text is only stored in strExecuteSQL. Nothing in this method runs it.
			return;
		}

        #endregion


        #region データベース基本処理

        /// <summary>
        /// データベースアクセス実行関数
        /// </summary>
        /// <returns></returns>
        public bool ConnectDataBase()
        {
            // strDatabase is null until SetDataBaseMDB is called, so this check throws rather than
            // returning false in that case.
            if (strDatabase.Length < 1)
            {
                // An empty path is refused before the connection is touched, so the previous
                // connection string stays in place and nothing is logged for this case.
                return false;
            }
            // Only the assignment is guarded. Setting the string does not check that the database
            // file exists; a missing file surfaces only when OpenDataBase or a Fill opens the
            // connection.
            try
            {
                // Setting the connection string is allowed only while the connection is closed. On
                // an open connection the setter throws and this returns false.
                m_Connection.ConnectionString = "Provider=Microsoft.JET.OLEDB.4.0;" + "data source=" + strDatabase;
            }
            catch (Exception ex)
            {
                OutputLog("データベース接続本体処理[ConnectDataBase]エラー(" + ex.Message + ")");
                // The exception is logged and not rethrown, so the caller sees only false and must
                // look in the log for the reason.
                return false;
            }
            // The logged text includes the full connection string, including the database path.
            OutputLog("データベース接続本体処理[ConnectDataBase]結果(" + m_Connection.ConnectionString + ")");
            // true means the connection string was accepted, not that the database can be reached.
            // Opening happens later, in OpenDataBase or inside a Fill or Update.
            return true;
        }

        /// <summary>
        /// データベースオープン
        /// </summary>
        /// <returns></returns>
        public bool OpenDataBase()
        {
            // Nothing checks State first. Opening here keeps the connection open across several
            // Fill and Update calls; otherwise each of those opens and closes it on its own. An
            // open connection also blocks ConnectDataBase until CloseDataBase runs.
            try
            {
                // Open fails if the connection string is empty or the connection is already open.
                // Either case is logged and returns false.
                m_Connection.Open();
                // This line is written only after Open returns, so a success entry in the log
                // means the connection reached the open state.
                OutputLog("データベースオープン[OpenDataBase]結果(成功)");
            }
            catch (Exception ex)
            {
                OutputLog("データベースオープン[OpenDataBase]エラー(" + ex.Message + ")");
                // false tells the caller the connection is not open. Later Fill and Update calls
                // still work, because they open a closed connection themselves.
                return false;
            }
            // Reached only when Open did not throw.
            return true;
        }


        /// <summary>
        /// データベースクローズ
        /// </summary>
        /// <returns></returns>
        public bool CloseDataBase()
        {
            try
            {
                // Close on an already closed connection does not throw, so this can be called more
                // than once.
                m_Connection.Close();
                // The success line is also written when the connection was already closed, because
                // Close reports no difference between the two cases.
                OutputLog("データベースクローズ[CloseDataBase]結果(成功)");
            }
            catch (Exception ex)
            {
                OutputLog("データベースクローズ[CloseDataBase]エラー(" + ex.Message + ")");
                // UpDateOleDbDataAdapter ignores this return value when it calls CloseDataBase
                // during its recovery.
                return false;
            }
            // true after a close means the connection is closed and ConnectDataBase can set a new
            // connection string.
            return true;
        }
        #endregion


        #region　データベース個別処理

        /// <summary>
        /// 有効フィールド文字列作成
        /// </summary>
        /// <returns></returns>
        public string GetSelectField()
        {
            // ID always comes first and each enabled field is appended with a leading comma, so
            // the list never starts or ends with a comma. For example, with only T01 and N03
            // enabled the result is "ID,T01,N03".
            StringBuilder strBuild = new StringBuilder();
            strBuild.Append("ID");
            // Text columns come right after ID. A column takes a position only when its flag is
            // set. Example: with T01 and T03 enabled and T02 disabled, T01 is index 1 and T03 is
            // index 2 in the result set.
            if (nFeildUse_T01) { strBuild.Append(",T01"); }
            if (nFeildUse_T02) { strBuild.Append(",T02"); }
            if (nFeildUse_T03) { strBuild.Append(",T03"); }
            if (nFeildUse_T04) { strBuild.Append(",T04"); }
            if (nFeildUse_T05) { strBuild.Append(",T05"); }
            if (nFeildUse_T06) { strBuild.Append(",T06"); }
            if (nFeildUse_T07) { strBuild.Append(",T07"); }
            if (nFeildUse_T08) { strBuild.Append(",T08"); }
            if (nFeildUse_T09) { strBuild.Append(",T09"); }
            if (nFeildUse_T10) { strBuild.Append(",T10"); }
            if (nFeildUse_T11) { strBuild.Append(",T11"); }
            if (nFeildUse_T12) { strBuild.Append(",T12"); }
            if (nFeildUse_T13) { strBuild.Append(",T13"); }
            if (nFeildUse_T14) { strBuild.Append(",T14"); }
            if (nFeildUse_T15) { strBuild.Append(",T15"); }
            if (nFeildUse_T16) { strBuild.Append(",T16"); }
            if (nFeildUse_T17) { strBuild.Append(",T17"); }
            if (nFeildUse_T18) { strBuild.Append(",T18"); }
            if (nFeildUse_T19) { strBuild.Append(",T19"); }
            if (nFeildUse_T20) { strBuild.Append(",T20"); }

            // Numeric columns follow all the text columns. With all twenty text flags on, ID takes
            // index 0 and T01–T20 take 1–20, so N01 lands at index 21.
            if (nFeildUse_N01) { strBuild.Append(",N01"); }
            if (nFeildUse_N02) { strBuild.Append(",N02"); }
            if (nFeildUse_N03) { strBuild.Append(",N03"); }
            if (nFeildUse_N04) { strBuild.Append(",N04"); }
            if (nFeildUse_N05) { strBuild.Append(",N05"); }
            if (nFeildUse_N06) { strBuild.Append(",N06"); }
            if (nFeildUse_N07) { strBuild.Append(",N07"); }
            if (nFeildUse_N08) { strBuild.Append(",N08"); }
            if (nFeildUse_N09) { strBuild.Append(",N09"); }
            if (nFeildUse_N10) { strBuild.Append(",N10"); }
            if (nFeildUse_N11) { strBuild.Append(",N11"); }
            if (nFeildUse_N12) { strBuild.Append(",N12"); }
            if (nFeildUse_N13) { strBuild.Append(",N13"); }
            if (nFeildUse_N14) { strBuild.Append(",N14"); }
            if (nFeildUse_N15) { strBuild.Append(",N15"); }
            if (nFeildUse_N16) { strBuild.Append(",N16"); }
            if (nFeildUse_N17) { strBuild.Append(",N17"); }
            if (nFeildUse_N18) { strBuild.Append(",N18"); }
            if (nFeildUse_N19) { strBuild.Append(",N19"); }
            if (nFeildUse_N20) { strBuild.Append(",N20"); }

            // Date columns come next. With every T and N flag on, 1 + 20 + 20 = 41 columns come
            // before D01, so D01 is index 41.
            if (nFeildUse_D01) { strBuild.Append(",D01"); }
            if (nFeildUse_D02) { strBuild.Append(",D02"); }
            if (nFeildUse_D03) { strBuild.Append(",D03"); }
            if (nFeildUse_D04) { strBuild.Append(",D04"); }
            if (nFeildUse_D05) { strBuild.Append(",D05"); }
            if (nFeildUse_D06) { strBuild.Append(",D06"); }
            if (nFeildUse_D07) { strBuild.Append(",D07"); }
            if (nFeildUse_D08) { strBuild.Append(",D08"); }
            if (nFeildUse_D09) { strBuild.Append(",D09"); }
            if (nFeildUse_D10) { strBuild.Append(",D10"); }
            if (nFeildUse_D11) { strBuild.Append(",D11"); }
            if (nFeildUse_D12) { strBuild.Append(",D12"); }
            if (nFeildUse_D13) { strBuild.Append(",D13"); }
            if (nFeildUse_D14) { strBuild.Append(",D14"); }
            if (nFeildUse_D15) { strBuild.Append(",D15"); }
            if (nFeildUse_D16) { strBuild.Append(",D16"); }
            if (nFeildUse_D17) { strBuild.Append(",D17"); }
            if (nFeildUse_D18) { strBuild.Append(",D18"); }
            if (nFeildUse_D19) { strBuild.Append(",D19"); }
            if (nFeildUse_D20) { strBuild.Append(",D20"); }

            // Memo columns follow the dates. With every T, N and D flag on, M01 is index 61.
            if (nFeildUse_M01) { strBuild.Append(",M01"); }
            if (nFeildUse_M02) { strBuild.Append(",M02"); }
            if (nFeildUse_M03) { strBuild.Append(",M03"); }
            if (nFeildUse_M04) { strBuild.Append(",M04"); }
            if (nFeildUse_M05) { strBuild.Append(",M05"); }
            if (nFeildUse_M06) { strBuild.Append(",M06"); }
            if (nFeildUse_M07) { strBuild.Append(",M07"); }
            if (nFeildUse_M08) { strBuild.Append(",M08"); }
            if (nFeildUse_M09) { strBuild.Append(",M09"); }
            if (nFeildUse_M10) { strBuild.Append(",M10"); }
            if (nFeildUse_M11) { strBuild.Append(",M11"); }
            if (nFeildUse_M12) { strBuild.Append(",M12"); }
            if (nFeildUse_M13) { strBuild.Append(",M13"); }
            if (nFeildUse_M14) { strBuild.Append(",M14"); }
            if (nFeildUse_M15) { strBuild.Append(",M15"); }
            if (nFeildUse_M16) { strBuild.Append(",M16"); }
            if (nFeildUse_M17) { strBuild.Append(",M17"); }
            if (nFeildUse_M18) { strBuild.Append(",M18"); }
            if (nFeildUse_M19) { strBuild.Append(",M19"); }
            if (nFeildUse_M20) { strBuild.Append(",M20"); }

            // Currency columns follow the memos. With every earlier flag on, C01 is index 81.
            if (nFeildUse_C01) { strBuild.Append(",C01"); }
            if (nFeildUse_C02) { strBuild.Append(",C02"); }
            if (nFeildUse_C03) { strBuild.Append(",C03"); }
            if (nFeildUse_C04) { strBuild.Append(",C04"); }
            if (nFeildUse_C05) { strBuild.Append(",C05"); }
            if (nFeildUse_C06) { strBuild.Append(",C06"); }
            if (nFeildUse_C07) { strBuild.Append(",C07"); }
            if (nFeildUse_C08) { strBuild.Append(",C08"); }
            if (nFeildUse_C09) { strBuild.Append(",C09"); }
            if (nFeildUse_C10) { strBuild.Append(",C10"); }
            if (nFeildUse_C11) { strBuild.Append(",C11"); }
            if (nFeildUse_C12) { strBuild.Append(",C12"); }
            if (nFeildUse_C13) { strBuild.Append(",C13"); }
            if (nFeildUse_C14) { strBuild.Append(",C14"); }
            if (nFeildUse_C15) { strBuild.Append(",C15"); }
            if (nFeildUse_C16) { strBuild.Append(",C16"); }
            if (nFeildUse_C17) { strBuild.Append(",C17"); }
            if (nFeildUse_C18) { strBuild.Append(",C18"); }
            if (nFeildUse_C19) { strBuild.Append(",C19"); }
            if (nFeildUse_C20) { strBuild.Append(",C20"); }

            // OLE columns come last. With every flag on, OLE01 is index 101 and OLE10 is index
            // 110, so the full list has 111 columns.
            if (nFeildUse_OLE01) { strBuild.Append(",OLE01"); }
            if (nFeildUse_OLE02) { strBuild.Append(",OLE02"); }
            if (nFeildUse_OLE03) { strBuild.Append(",OLE03"); }
            if (nFeildUse_OLE04) { strBuild.Append(",OLE04"); }
            if (nFeildUse_OLE05) { strBuild.Append(",OLE05"); }
            if (nFeildUse_OLE06) { strBuild.Append(",OLE06"); }
            if (nFeildUse_OLE07) { strBuild.Append(",OLE07"); }
            if (nFeildUse_OLE08) { strBuild.Append(",OLE08"); }
            if (nFeildUse_OLE09) { strBuild.Append(",OLE09"); }
            if (nFeildUse_OLE10) { strBuild.Append(",OLE10"); }

            // When no flag is set the result is just "ID", and a fill then loads only the key
            // column. nFeildUse_ID plays no part here, because ID is appended unconditionally.
            return strBuild.ToString();
        }

		/// <summary>
		/// MDBデータ、Dataset読込時データセット処理
		/// </summary>
		/// <param name="dtRow"></param>
		public void SetDataField(DataRow dtRow)
		{
			// Columns are read by position, not by name, so the order of these blocks must match
			// the order GetSelectField appends columns: ID, T, N, D, M, C, OLE. If a flag changes
			// between the select and this call, every later column shifts by one.
			int nRowCount = 0;
			// GetSelectField always puts ID in column 0, so column 0 is always passed over; it is
			// read into strValue_ID only when nFeildUse_ID is set.
			if (nFeildUse_ID)
			{
				// When nFeildUse_ID is false, strValue_ID keeps whatever it held before this call.
				// The write builders and the ID lookups then use that earlier value.
				strValue_ID = Convert.ToString(dtRow[nRowCount]);
			}
			// After this step nRowCount is 1, the index of the first optional column that
			// GetSelectField may have listed.
			nRowCount++;
			//
			//文字列型Data取込
			//
			if (nFeildUse_T01)
			{
				// Convert.ToString turns a DBNull cell into an empty string.
				strValue_T01 = Convert.ToString(dtRow[nRowCount]);
				// nRowCount advances only inside the if, so a disabled column takes no index. With
				// T01 enabled, T01 is read at index 1 and the counter moves to 2.
				nRowCount++;
			}
			// With T01 off and T02 on, T02 is read at index 1. This is the same position
			// GetSelectField gave it directly after ID.
			if (nFeildUse_T02)
			{
				strValue_T02 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			// With T01, T02 and T03 all on, T03 is read at index 3. If T02 is switched off, T03
			// moves down to index 2.
			if (nFeildUse_T03)
			{
				strValue_T03 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_T04)
			{
				strValue_T04 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_T05)
			{
				strValue_T05 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_T06)
			{
				strValue_T06 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_T07)
			{
				strValue_T07 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_T08)
			{
				strValue_T08 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_T09)
			{
				strValue_T09 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_T10)
			{
				strValue_T10 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			// T11 sits at index 11 only when T01 through T10 are all enabled. Each disabled text
			// column before it lowers its index by one.
			if (nFeildUse_T11)
			{
				strValue_T11 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_T12)
			{
				strValue_T12 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_T13)
			{
				strValue_T13 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_T14)
			{
				strValue_T14 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_T15)
			{
				strValue_T15 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_T16)
			{
				strValue_T16 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_T17)
			{
				strValue_T17 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_T18)
			{
				strValue_T18 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_T19)
			{
				strValue_T19 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			// After this block nRowCount is 1 plus the number of enabled text columns, for example
			// 21 when all twenty are on. The numeric block starts reading at that index.
			if (nFeildUse_T20)
			{
				strValue_T20 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			//
			//数値型Data取込
			//
			if (nFeildUse_N01)
			{
				// Convert.ToDecimal throws on a DBNull cell, so an enabled numeric column with an
				// empty value stops the rest of the row from loading.
				decValue_N01 = Convert.ToDecimal(dtRow[nRowCount]);
				// A Double cell goes through Convert.ToDecimal(double), which keeps at most 15
				// significant digits. Integer cells convert exactly.
				nRowCount++;
			}
			// With no text columns enabled and both N01 and N02 on, N02 is read at index 2.
			if (nFeildUse_N02)
			{
				decValue_N02 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_N03)
			{
				decValue_N03 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_N04)
			{
				decValue_N04 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_N05)
			{
				decValue_N05 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_N06)
			{
				decValue_N06 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_N07)
			{
				decValue_N07 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_N08)
			{
				decValue_N08 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_N09)
			{
				decValue_N09 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			// A text cell that does not parse as a number makes Convert.ToDecimal throw
			// FormatException here. Fields read before this point already hold their new values,
			// and fields after it keep their old ones.
			if (nFeildUse_N10)
			{
				decValue_N10 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_N11)
			{
				decValue_N11 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_N12)
			{
				decValue_N12 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_N13)
			{
				decValue_N13 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_N14)
			{
				decValue_N14 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_N15)
			{
				decValue_N15 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_N16)
			{
				decValue_N16 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_N17)
			{
				decValue_N17 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_N18)
			{
				decValue_N18 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_N19)
			{
				decValue_N19 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_N20)
			{
				// When all twenty text and all twenty numeric columns are on, N20 is read at index
				// 40 and the counter leaves the block at 41.
				decValue_N20 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			//
			//日付型Data取込
			//
			if (nFeildUse_D01)
			{
				// The value stored in dtValue_D01 later decides the D01 flag.
				// DataBaseInsertDataSet and DataBaseUpDateDataSet both reset nFeildUse_D01 from
				// it, turning the column on only when the date differs from DateTime.MinValue.
				dtValue_D01 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D02)
			{
				// With only D02 enabled among all the flags, D02 is read at index 1, right after
				// ID.
				dtValue_D02 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D03)
			{
				dtValue_D03 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D04)
			{
				dtValue_D04 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D05)
			{
				dtValue_D05 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D06)
			{
				dtValue_D06 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D07)
			{
				dtValue_D07 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D08)
			{
				dtValue_D08 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D09)
			{
				dtValue_D09 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D10)
			{
				dtValue_D10 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D11)
			{
				dtValue_D11 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D12)
			{
				dtValue_D12 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D13)
			{
				dtValue_D13 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D14)
			{
				dtValue_D14 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D15)
			{
				dtValue_D15 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D16)
			{
				dtValue_D16 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D17)
			{
				dtValue_D17 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D18)
			{
				dtValue_D18 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D19)
			{
				dtValue_D19 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_D20)
			{
				// With every T, N and D column on, D20 is index 60 and the memo block starts
				// reading at 61.
				dtValue_D20 = sc.ConvertToDateTime(dtRow[nRowCount]);
				nRowCount++;
			}
			//
			//覚書型Data取込
			//
			if (nFeildUse_M01)
			{
				// A null memo read here becomes an empty string. The insert or update builders
				// would then write that empty string back rather than a database null.
				strValue_M01 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M02)
			{
				strValue_M02 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M03)
			{
				strValue_M03 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M04)
			{
				strValue_M04 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M05)
			{
				strValue_M05 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M06)
			{
				strValue_M06 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M07)
			{
				strValue_M07 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M08)
			{
				strValue_M08 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M09)
			{
				strValue_M09 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M10)
			{
				strValue_M10 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M11)
			{
				strValue_M11 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M12)
			{
				strValue_M12 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M13)
			{
				strValue_M13 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M14)
			{
				strValue_M14 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M15)
			{
				strValue_M15 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M16)
			{
				strValue_M16 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M17)
			{
				strValue_M17 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M18)
			{
				strValue_M18 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M19)
			{
				strValue_M19 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_M20)
			{
				// With every earlier column on, M20 is index 80 and the currency block starts at
				// 81.
				strValue_M20 = Convert.ToString(dtRow[nRowCount]);
				nRowCount++;
			}
			//
			//通貨型Data取込
			//
			if (nFeildUse_C01)
			{
				// Same DBNull behaviour as the numeric columns.
				decValue_C01 = Convert.ToDecimal(dtRow[nRowCount]);
				// Jet currency cells come back as decimal, so the value reaches decValue_C01
				// without rounding.
				nRowCount++;
			}
			if (nFeildUse_C02)
			{
				decValue_C02 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_C03)
			{
				decValue_C03 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_C04)
			{
				decValue_C04 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_C05)
			{
				decValue_C05 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_C06)
			{
				decValue_C06 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_C07)
			{
				decValue_C07 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_C08)
			{
				decValue_C08 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_C09)
			{
				decValue_C09 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_C10)
			{
				decValue_C10 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_C11)
			{
				decValue_C11 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_C12)
			{
				decValue_C12 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_C13)
			{
				decValue_C13 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_C14)
			{
				decValue_C14 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_C15)
			{
				decValue_C15 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_C16)
			{
				decValue_C16 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_C17)
			{
				decValue_C17 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_C18)
			{
				decValue_C18 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_C19)
			{
				decValue_C19 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			if (nFeildUse_C20)
			{
				// C20 is index 100 when every earlier column is on, and the OLE block then starts
				// at 101.
				decValue_C20 = Convert.ToDecimal(dtRow[nRowCount]);
				nRowCount++;
			}
			//
			//OLEオブジェクト型Data取込
			//
			if (nFeildUse_OLE01)
			{
				// The cell is stored as returned, so a database null stays DBNull.Value rather
				// than becoming null.
				objValue_OLE01 = dtRow[nRowCount];
				nRowCount++;
			}
			if (nFeildUse_OLE02)
			{
				// An OLE Object column arrives as a byte array. The builders later write that same
				// array back into the row and the command parameters.
				objValue_OLE02 = dtRow[nRowCount];
				nRowCount++;
			}
			if (nFeildUse_OLE03)
			{
				objValue_OLE03 = dtRow[nRowCount];
				nRowCount++;
			}
			if (nFeildUse_OLE04)
			{
				objValue_OLE04 = dtRow[nRowCount];
				nRowCount++;
			}
			if (nFeildUse_OLE05)
			{
				objValue_OLE05 = dtRow[nRowCount];
				nRowCount++;
			}
			if (nFeildUse_OLE06)
			{
				objValue_OLE06 = dtRow[nRowCount];
				nRowCount++;
			}
			if (nFeildUse_OLE07)
			{
				objValue_OLE07 = dtRow[nRowCount];
				nRowCount++;
			}
			if (nFeildUse_OLE08)
			{
				objValue_OLE08 = dtRow[nRowCount];
				nRowCount++;
			}
			if (nFeildUse_OLE09)
			{
				objValue_OLE09 = dtRow[nRowCount];
				nRowCount++;
			}
			if (nFeildUse_OLE10)
			{
				// With all 110 optional columns enabled, OLE10 is read at index 110, the last of
				// the 111 columns GetSelectField can list.
				objValue_OLE10 = dtRow[nRowCount];
				// nRowCount is not returned and not compared with the row's column count. Extra
				// trailing columns in dtRow are ignored, while too few columns make the indexer
				// throw IndexOutOfRangeException.
				nRowCount++;
			}
		}

		/// <summary>
		/// 全件取得
		/// </summary>
		/// <returns>取得件数</returns>
		public int GetDataAllSet()
		{

			// Table and field names are concatenated into the SQL text, not bound as parameters.
			string strSelectSQL = "Select " + GetSelectField() + " from " + strDBTableName;

			//Adapterにタスクを渡し　m_dsProductに渡す　（メモリ上のデータセット）
			m_adptProduct = new OleDbDataAdapter(strSelectSQL, m_Connection);

			//データセットにadapterを渡す
			m_dsProduct = new System.Data.DataSet();

			// Stays 0 if Fill throws. A failed read and an empty table then return the same value,
			// though only a failure shows the message box.
			int nSelectData = 0;
			// Fill opens a closed connection itself and closes it again afterwards. A connection
			// already opened by OpenDataBase stays open.
			try
			{
				// The table is named strDBTableName here. The insert, update and delete builders
				// later look the table up by that name.
				nSelectData = m_adptProduct.Fill(m_dsProduct, strDBTableName);
			}
			catch (SystemException ex)
			{
				OutputLog("レコードデータセット取得[GetDataAllSet]エラー(" + ex.Message + ")");
				// Of the read methods, only this one shows a message box; GetDataSet and
				// DataBaseOnSelect only log. The box is modal, so the calling thread waits until
				// the user dismisses it.
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
			// The result line is logged on both paths, so a failure produces an error line
			// followed by a result of 0.
			OutputLog("レコードデータセット取得[GetDataAllSet]結果(OleDbDataAdapter.Fill:" + nSelectData.ToString() + ")");
			// The value is the number of rows Fill added to the DataSet.
			return nSelectData;
		}

		/// <summary>
		/// 指定されたレコードを取得する
		/// </summary>
		/// <returns>取得件数</returns>
		public int GetDataSet()
		{
			// ==監査用記録情報呼出==
			// 注意：監査用記録情報事態は呼出時にDataset化されている
			string strSelectSQL = "Select " + GetSelectField() + " from " + strDBTableName + " WHERE ID=@ID";
			// m_adptProduct is created only in GetDataAllSet. That method must have run on this
			// instance before this call, or this line throws.
			m_adptProduct.SelectCommand = new OleDbCommand(strSelectSQL, m_Connection);

			//パラメータの追加
			OleDbParameter paramItem = m_adptProduct.SelectCommand.Parameters.Add(new OleDbParameter("@ID", OleDbType.WChar));
			// The ID is bound as a parameter, so its text is never spliced into the SQL.
			paramItem.Value = strValue_ID;

			// Returns -1 when Fill throws, or the number of rows loaded, which is 0 when no row
			// has this ID.
			int nSelectData = -1;
			// A fresh DataSet replaces the previous one, so later insert, update and delete work
			// only on this ID's rows.
			m_dsProduct = new System.Data.DataSet();
			// The WHERE clause above names the column ID literally, while the update, delete and
			// DataBaseOnSelect texts use strField_ID, so changing strField_ID does not affect this
			// query. Only SelectCommand is replaced; InsertCommand, UpdateCommand and
			// DeleteCommand from earlier builder calls stay on the adapter.
			try
			{
				//レコード査索実行
				nSelectData = m_adptProduct.Fill(m_dsProduct, strDBTableName);
			}
			catch (SystemException ex)
			{
				// No message box is shown here. m_dsProduct is already a new, empty DataSet and
				// may lack the named table, in which case a later builder's Tables lookup returns
				// null.
				OutputLog("レコードデータセット取得[GetDataSet]エラー(" + ex.Message + ")");
			}
			// The result line is written after both success and failure, so -1 in the log marks a
			// failed read.
			OutputLog("レコードデータセット取得[GetDataSet]結果(OleDbDataAdapter.Fill:" + nSelectData.ToString() + ")");
			// The count is the number of rows matching strValue_ID. GetDataSet's own callers in
			// this class do not check it.
			return nSelectData;
		}

		/// <summary>
		/// OleDbDataAdapter変更データ反映
		/// </summary>
		/// <returns></returns>
		public int UpDateOleDbDataAdapter()
		{
			// Stays -2 when Update throws. -1 means there was no dataset or no table name, and any
			// other value is the number of rows the adapter changed.
			int nSelectData = -2;
			//処理は大幅な非同期で遅延発生の為排他
			if (m_dsProduct == null)
			{
				// m_dsProduct is null when neither GetDataAllSet nor GetDataSet has run, unless a
				// caller assigned the public field directly.
				return -1;
			}
			//処理は大幅な非同期で遅延発生の為排他
			if (strDBTableName.Length < 1)
			{
				// If SetTableName was never called, reading Length here throws
				// NullReferenceException instead of returning -1.
				return -1;
			}
			// Update walks the named table and runs InsertCommand for Added rows, UpdateCommand
			// for Modified rows and DeleteCommand for Deleted rows, skipping rows marked
			// Unchanged. A row whose state needs a command that was never set makes Update throw.
			// After a successful run each row's changes are accepted, so a second call sends
			// nothing and returns 0.
			try
			{
				//Datatableのテーブル名を追加
				nSelectData=m_adptProduct.Update(m_dsProduct, strDBTableName);	//ADOスクロールUpdate関数
			}
			catch (Exception ex)
			{
				// An UPDATE or DELETE that affects no database row raises DBConcurrencyException.
				// That exception arrives here too, so the method returns -2.
				OutputLog("OleDbDataAdapter.Update実行エラー(" + ex.Message + ")");
				// After a failed update the connection is closed and reopened, so the next call
				// starts with an open connection.
				CloseDataBase();
				// If OpenDataBase fails here, the failure is only logged and the method still
				// returns -2.
				OpenDataBase();
			}
			// A value of 0 in this line means Update ran but found no changed rows in the table.
			OutputLog("OleDbDataAdapter.Update実行結果(OleDbDataAdapter.Update:" + nSelectData.ToString() +")");
			// Callers such as DataBaseInsert_1Record treat exactly 1 as success.
			return nSelectData;
		}


		/// <summary>
		/// データベースに１レコード登録するひとからげ処理
		/// </summary>
		/// <returns>登録件数</returns>
		public int DataBaseInsert_1Record()
        {

			// ConnectDataBase only sets the connection string and does not open the connection.
			// The connection has to be opened elsewhere before Fill or Update can use it.
			if (!ConnectDataBase())
			{
				// Returns -1 before any read or write when the path is empty or the connection
				// string cannot be set. ConnectDataBase logs the second case but not the first.
				return -1;
			}

			//一回指定レコードを引く
			GetDataSet();
			// When the insert does not report exactly one row, the connection is closed before
			// returning, as on success.
			if (DataBaseInsert() != 1)
			{
				// DataBaseInsert returns the adapter's count, so success with the one staged Added
				// row gives 1, while -1 or -2 from UpDateOleDbDataAdapter end here. GetDataSet's
				// count above is not checked, so an existing row with the same ID is not detected
				// before the insert.
				CloseDataBase();
				// The failure result is -1 whatever the underlying cause, and the log holds the
				// detail.
				return -1;
			}
			//ACSの閉じ込み
			CloseDataBase();

			// Returns 1 only when the adapter reported exactly one affected row.
			return 1;
		}

		/// <summary>
		/// SetDataをデータセットに落とす
		/// </summary>
		public void DataBaseInsertDataSet()
		{
			//ADODataSetの挿入テーブル
			m_tblProduct = m_dsProduct.Tables[strDBTableName];
			//テーブルクラスに入力Value1(製品コード名前)：string strProductValue
			DataRow drow = m_tblProduct.NewRow();
			// ID is written whatever nFeildUse_ID says. Every insert therefore carries an ID.
			drow[strField_ID] = strValue_ID;
			//
			//文字列型Data取込
			//
			if (nFeildUse_T01) { drow[strField_T01] = strValue_T01; }
			// Each value goes into the new row under its configured column name. If a flag is on
			// for a column that the last fill did not load, the DataRow indexer throws
			// ArgumentException, so the flags here must match the flags used for that fill.
			if (nFeildUse_T02) { drow[strField_T02] = strValue_T02; }
			// Text fields default to an empty string. An enabled text column the caller never
			// assigned is therefore stored as "" rather than as a database null.
			if (nFeildUse_T03) { drow[strField_T03] = strValue_T03; }
			if (nFeildUse_T04) { drow[strField_T04] = strValue_T04; }
			if (nFeildUse_T05) { drow[strField_T05] = strValue_T05; }
			if (nFeildUse_T06) { drow[strField_T06] = strValue_T06; }
			if (nFeildUse_T07) { drow[strField_T07] = strValue_T07; }
			if (nFeildUse_T08) { drow[strField_T08] = strValue_T08; }
			if (nFeildUse_T09) { drow[strField_T09] = strValue_T09; }
			if (nFeildUse_T10) { drow[strField_T10] = strValue_T10; }
			if (nFeildUse_T11) { drow[strField_T11] = strValue_T11; }
			if (nFeildUse_T12) { drow[strField_T12] = strValue_T12; }
			if (nFeildUse_T13) { drow[strField_T13] = strValue_T13; }
			if (nFeildUse_T14) { drow[strField_T14] = strValue_T14; }
			if (nFeildUse_T15) { drow[strField_T15] = strValue_T15; }
			if (nFeildUse_T16) { drow[strField_T16] = strValue_T16; }
			if (nFeildUse_T17) { drow[strField_T17] = strValue_T17; }
			if (nFeildUse_T18) { drow[strField_T18] = strValue_T18; }
			if (nFeildUse_T19) { drow[strField_T19] = strValue_T19; }
			if (nFeildUse_T20) { drow[strField_T20] = strValue_T20; }
			//
			//数値型Data取込
			//
			if (nFeildUse_N01) { drow[strField_N01] = decValue_N01; }
			// Numeric fields start at 0, so an enabled numeric column the caller never assigned
			// inserts 0 rather than a null.
			if (nFeildUse_N02) { drow[strField_N02] = decValue_N02; }
			if (nFeildUse_N03) { drow[strField_N03] = decValue_N03; }
			if (nFeildUse_N04) { drow[strField_N04] = decValue_N04; }
			if (nFeildUse_N05) { drow[strField_N05] = decValue_N05; }
			if (nFeildUse_N06) { drow[strField_N06] = decValue_N06; }
			if (nFeildUse_N07) { drow[strField_N07] = decValue_N07; }
			if (nFeildUse_N08) { drow[strField_N08] = decValue_N08; }
			if (nFeildUse_N09) { drow[strField_N09] = decValue_N09; }
			if (nFeildUse_N10) { drow[strField_N10] = decValue_N10; }
			if (nFeildUse_N11) { drow[strField_N11] = decValue_N11; }
			if (nFeildUse_N12) { drow[strField_N12] = decValue_N12; }
			if (nFeildUse_N13) { drow[strField_N13] = decValue_N13; }
			if (nFeildUse_N14) { drow[strField_N14] = decValue_N14; }
			if (nFeildUse_N15) { drow[strField_N15] = decValue_N15; }
			if (nFeildUse_N16) { drow[strField_N16] = decValue_N16; }
			if (nFeildUse_N17) { drow[strField_N17] = decValue_N17; }
			if (nFeildUse_N18) { drow[strField_N18] = decValue_N18; }
			if (nFeildUse_N19) { drow[strField_N19] = decValue_N19; }
			if (nFeildUse_N20) { drow[strField_N20] = decValue_N20; }
			//
			//日付型Data取込
			//
			if (dtValue_D01 != DateTime.MinValue) { nFeildUse_D01=true; }else{ nFeildUse_D01 = false; }
            if (nFeildUse_D01) { drow[strField_D01] = dtValue_D01; }
			// The flag is recomputed from the value, overriding anything the caller set. Example:
			// a fresh instance with dtValue_D02 never assigned holds DateTime.MinValue, so D02 is
			// switched off and left out of the row, the column list and the parameters.
			if (dtValue_D02 != DateTime.MinValue) { nFeildUse_D02=true; }else{ nFeildUse_D02 = false; } 
			if (nFeildUse_D02) { drow[strField_D02] = dtValue_D02; }
			// Setting nFeildUse_D03 to true before this call has no effect while dtValue_D03 is
			// still DateTime.MinValue. Only the date value decides.
			if (dtValue_D03 != DateTime.MinValue) { nFeildUse_D03=true; }else{ nFeildUse_D03 = false; }
			if (nFeildUse_D03) { drow[strField_D03] = dtValue_D03; }
			if (dtValue_D04 != DateTime.MinValue) { nFeildUse_D04=true; }else{ nFeildUse_D04 = false; }
			if (nFeildUse_D04) { drow[strField_D04] = dtValue_D04; }
			if (dtValue_D05 != DateTime.MinValue) { nFeildUse_D05=true; }else{ nFeildUse_D05 = false; }
			if (nFeildUse_D05) { drow[strField_D05] = dtValue_D05; }
			if (dtValue_D06 != DateTime.MinValue) { nFeildUse_D06=true; }else{ nFeildUse_D06 = false; }
			if (nFeildUse_D06) { drow[strField_D06] = dtValue_D06; }
			if (dtValue_D07 != DateTime.MinValue) { nFeildUse_D07=true; }else{ nFeildUse_D07 = false; }
			if (nFeildUse_D07) { drow[strField_D07] = dtValue_D07; }
			if (dtValue_D08 != DateTime.MinValue) { nFeildUse_D08=true; }else{ nFeildUse_D08 = false; }
			if (nFeildUse_D08) { drow[strField_D08] = dtValue_D08; }
			if (dtValue_D09 != DateTime.MinValue) { nFeildUse_D09=true; }else{ nFeildUse_D09 = false; }
			if (nFeildUse_D09) { drow[strField_D09] = dtValue_D09; }
			if (dtValue_D10 != DateTime.MinValue) { nFeildUse_D10=true; }else{ nFeildUse_D10 = false; }
			if (nFeildUse_D10) { drow[strField_D10] = dtValue_D10; }
			// A date loaded by SetDataField keeps D11 enabled here. A field still at its default
			// turns D11 off even if it was on during the fill.
			if (dtValue_D11 != DateTime.MinValue) { nFeildUse_D11=true; }else{ nFeildUse_D11 = false; }
			if (nFeildUse_D11) { drow[strField_D11] = dtValue_D11; }
			if (dtValue_D12 != DateTime.MinValue) { nFeildUse_D12=true; }else{ nFeildUse_D12 = false; }
			if (nFeildUse_D12) { drow[strField_D12] = dtValue_D12; }
			if (dtValue_D13 != DateTime.MinValue) { nFeildUse_D13=true; }else{ nFeildUse_D13 = false; }
			if (nFeildUse_D13) { drow[strField_D13] = dtValue_D13; }
			if (dtValue_D14 != DateTime.MinValue) { nFeildUse_D14=true; }else{ nFeildUse_D14 = false; }
			if (nFeildUse_D14) { drow[strField_D14] = dtValue_D14; }
			if (dtValue_D15 != DateTime.MinValue) { nFeildUse_D15=true; }else{ nFeildUse_D15 = false; }
			if (nFeildUse_D15) { drow[strField_D15] = dtValue_D15; }
			if (dtValue_D16 != DateTime.MinValue) { nFeildUse_D16=true; }else{ nFeildUse_D16 = false; }
			if (nFeildUse_D16) { drow[strField_D16] = dtValue_D16; }
			if (dtValue_D17 != DateTime.MinValue) { nFeildUse_D17=true; }else{ nFeildUse_D17 = false; }
			if (nFeildUse_D17) { drow[strField_D17] = dtValue_D17; }
			if (dtValue_D18 != DateTime.MinValue) { nFeildUse_D18=true; }else{ nFeildUse_D18 = false; }
			if (nFeildUse_D18) { drow[strField_D18] = dtValue_D18; }
			if (dtValue_D19 != DateTime.MinValue) { nFeildUse_D19=true; }else{ nFeildUse_D19 = false; }
			if (nFeildUse_D19) { drow[strField_D19] = dtValue_D19; }
			if (dtValue_D20 != DateTime.MinValue) { nFeildUse_D20=true; }else{ nFeildUse_D20 = false; }
			// After this block the D flags reflect which dates are set, and they stay that way
			// after the method returns. This changes what GetSelectField lists and what
			// SetDataField reads on the next fill.
			if (nFeildUse_D20) { drow[strField_D20] = dtValue_D20; }
			//
			//覚書型Data取込
			//
			if (nFeildUse_M01) { drow[strField_M01] = strValue_M01; }
			// Memo fields default to an empty string. An enabled memo column the caller never
			// assigned therefore inserts an empty value.
			if (nFeildUse_M02) { drow[strField_M02] = strValue_M02; }
			if (nFeildUse_M03) { drow[strField_M03] = strValue_M03; }
			if (nFeildUse_M04) { drow[strField_M04] = strValue_M04; }
			if (nFeildUse_M05) { drow[strField_M05] = strValue_M05; }
			if (nFeildUse_M06) { drow[strField_M06] = strValue_M06; }
			if (nFeildUse_M07) { drow[strField_M07] = strValue_M07; }
			if (nFeildUse_M08) { drow[strField_M08] = strValue_M08; }
			if (nFeildUse_M09) { drow[strField_M09] = strValue_M09; }
			if (nFeildUse_M10) { drow[strField_M10] = strValue_M10; }
			if (nFeildUse_M11) { drow[strField_M11] = strValue_M11; }
			if (nFeildUse_M12) { drow[strField_M12] = strValue_M12; }
			if (nFeildUse_M13) { drow[strField_M13] = strValue_M13; }
			if (nFeildUse_M14) { drow[strField_M14] = strValue_M14; }
			if (nFeildUse_M15) { drow[strField_M15] = strValue_M15; }
			if (nFeildUse_M16) { drow[strField_M16] = strValue_M16; }
			if (nFeildUse_M17) { drow[strField_M17] = strValue_M17; }
			if (nFeildUse_M18) { drow[strField_M18] = strValue_M18; }
			if (nFeildUse_M19) { drow[strField_M19] = strValue_M19; }
			if (nFeildUse_M20) { drow[strField_M20] = strValue_M20; }
			//
			//通貨型Data取込
			//
			if (nFeildUse_C01) { drow[strField_C01] = decValue_C01; }
			// Currency fields default to 0, so an enabled currency column the caller never
			// assigned stores 0.
			if (nFeildUse_C02) { drow[strField_C02] = decValue_C02; }
			if (nFeildUse_C03) { drow[strField_C03] = decValue_C03; }
			if (nFeildUse_C04) { drow[strField_C04] = decValue_C04; }
			if (nFeildUse_C05) { drow[strField_C05] = decValue_C05; }
			if (nFeildUse_C06) { drow[strField_C06] = decValue_C06; }
			if (nFeildUse_C07) { drow[strField_C07] = decValue_C07; }
			if (nFeildUse_C08) { drow[strField_C08] = decValue_C08; }
			if (nFeildUse_C09) { drow[strField_C09] = decValue_C09; }
			if (nFeildUse_C10) { drow[strField_C10] = decValue_C10; }
			if (nFeildUse_C11) { drow[strField_C11] = decValue_C11; }
			if (nFeildUse_C12) { drow[strField_C12] = decValue_C12; }
			if (nFeildUse_C13) { drow[strField_C13] = decValue_C13; }
			if (nFeildUse_C14) { drow[strField_C14] = decValue_C14; }
			if (nFeildUse_C15) { drow[strField_C15] = decValue_C15; }
			if (nFeildUse_C16) { drow[strField_C16] = decValue_C16; }
			if (nFeildUse_C17) { drow[strField_C17] = decValue_C17; }
			if (nFeildUse_C18) { drow[strField_C18] = decValue_C18; }
			if (nFeildUse_C19) { drow[strField_C19] = decValue_C19; }
			if (nFeildUse_C20) { drow[strField_C20] = decValue_C20; }
			//
			//OLEオブジェクト型Data取込
			//
			if (nFeildUse_OLE01) { drow[strField_OLE01] = objValue_OLE01; }
			// OLE fields default to an empty string, not a byte array. An enabled OLE column the
			// caller never assigned puts that string into the row.
			if (nFeildUse_OLE02) { drow[strField_OLE02] = objValue_OLE02; }
			if (nFeildUse_OLE03) { drow[strField_OLE03] = objValue_OLE03; }
			if (nFeildUse_OLE04) { drow[strField_OLE04] = objValue_OLE04; }
			if (nFeildUse_OLE05) { drow[strField_OLE05] = objValue_OLE05; }
			if (nFeildUse_OLE06) { drow[strField_OLE06] = objValue_OLE06; }
			if (nFeildUse_OLE07) { drow[strField_OLE07] = objValue_OLE07; }
			if (nFeildUse_OLE08) { drow[strField_OLE08] = objValue_OLE08; }
			if (nFeildUse_OLE09) { drow[strField_OLE09] = objValue_OLE09; }
			// The row is added to the table just after this block, which gives it the Added state
			// that makes Update run InsertCommand.
			if (nFeildUse_OLE10) { drow[strField_OLE10] = objValue_OLE10; }

			//まとめて行加え(メモリー上の事）
			m_dsProduct.Tables[strDBTableName].Rows.Add(drow);

			//コマンド実行本体
			//パラメタライズド
			//パラメタライズドクエリ
			StringBuilder strProductInsert = new StringBuilder();
			// OLE DB binds parameters by position, not by name. The columns here, the placeholders
			// after "Values (" and the parameter list below must all follow the same order, with
			// ID last in each.
			strProductInsert.AppendLine("Insert into " + strDBTableName + " (");
			// Each enabled column adds one line ending in a comma, and the ID line added last has
			// none, so the list stays valid however many flags are set. Example with T01 and N01
			// enabled: `T01`, `N01`, `ID`.
			if (nFeildUse_T01) { strProductInsert.AppendLine("`" + strField_T01 + "`, "); }
			if (nFeildUse_T02) { strProductInsert.AppendLine("`" + strField_T02 + "`, "); }
			if (nFeildUse_T03) { strProductInsert.AppendLine("`" + strField_T03 + "`, "); }
			if (nFeildUse_T04) { strProductInsert.AppendLine("`" + strField_T04 + "`, "); }
			if (nFeildUse_T05) { strProductInsert.AppendLine("`" + strField_T05 + "`, "); }
			if (nFeildUse_T06) { strProductInsert.AppendLine("`" + strField_T06 + "`, "); }
			if (nFeildUse_T07) { strProductInsert.AppendLine("`" + strField_T07 + "`, "); }
			if (nFeildUse_T08) { strProductInsert.AppendLine("`" + strField_T08 + "`, "); }
			if (nFeildUse_T09) { strProductInsert.AppendLine("`" + strField_T09 + "`, "); }
			if (nFeildUse_T10) { strProductInsert.AppendLine("`" + strField_T10 + "`, "); }
			if (nFeildUse_T11) { strProductInsert.AppendLine("`" + strField_T11 + "`, "); }
			if (nFeildUse_T12) { strProductInsert.AppendLine("`" + strField_T12 + "`, "); }
			if (nFeildUse_T13) { strProductInsert.AppendLine("`" + strField_T13 + "`, "); }
			if (nFeildUse_T14) { strProductInsert.AppendLine("`" + strField_T14 + "`, "); }
			if (nFeildUse_T15) { strProductInsert.AppendLine("`" + strField_T15 + "`, "); }
			if (nFeildUse_T16) { strProductInsert.AppendLine("`" + strField_T16 + "`, "); }
			if (nFeildUse_T17) { strProductInsert.AppendLine("`" + strField_T17 + "`, "); }
			if (nFeildUse_T18) { strProductInsert.AppendLine("`" + strField_T18 + "`, "); }
			if (nFeildUse_T19) { strProductInsert.AppendLine("`" + strField_T19 + "`, "); }
			if (nFeildUse_T20) { strProductInsert.AppendLine("`" + strField_T20 + "`, "); }
			// Numeric columns follow the text columns here, in the same place they take in the
			// Values list and the parameter list below.
			if (nFeildUse_N01) { strProductInsert.AppendLine("`" + strField_N01 + "`, "); }
			if (nFeildUse_N02) { strProductInsert.AppendLine("`" + strField_N02 + "`, "); }
			if (nFeildUse_N03) { strProductInsert.AppendLine("`" + strField_N03 + "`, "); }
			if (nFeildUse_N04) { strProductInsert.AppendLine("`" + strField_N04 + "`, "); }
			if (nFeildUse_N05) { strProductInsert.AppendLine("`" + strField_N05 + "`, "); }
			if (nFeildUse_N06) { strProductInsert.AppendLine("`" + strField_N06 + "`, "); }
			if (nFeildUse_N07) { strProductInsert.AppendLine("`" + strField_N07 + "`, "); }
			if (nFeildUse_N08) { strProductInsert.AppendLine("`" + strField_N08 + "`, "); }
			if (nFeildUse_N09) { strProductInsert.AppendLine("`" + strField_N09 + "`, "); }
			if (nFeildUse_N10) { strProductInsert.AppendLine("`" + strField_N10 + "`, "); }
			if (nFeildUse_N11) { strProductInsert.AppendLine("`" + strField_N11 + "`, "); }
			if (nFeildUse_N12) { strProductInsert.AppendLine("`" + strField_N12 + "`, "); }
			if (nFeildUse_N13) { strProductInsert.AppendLine("`" + strField_N13 + "`, "); }
			if (nFeildUse_N14) { strProductInsert.AppendLine("`" + strField_N14 + "`, "); }
			if (nFeildUse_N15) { strProductInsert.AppendLine("`" + strField_N15 + "`, "); }
			if (nFeildUse_N16) { strProductInsert.AppendLine("`" + strField_N16 + "`, "); }
			if (nFeildUse_N17) { strProductInsert.AppendLine("`" + strField_N17 + "`, "); }
			if (nFeildUse_N18) { strProductInsert.AppendLine("`" + strField_N18 + "`, "); }
			if (nFeildUse_N19) { strProductInsert.AppendLine("`" + strField_N19 + "`, "); }
			if (nFeildUse_N20) { strProductInsert.AppendLine("`" + strField_N20 + "`, "); }
			// These lines read the D flags just rewritten from the date values, so an unset date
			// is absent from the column list.
			if (nFeildUse_D01) { strProductInsert.AppendLine("`" + strField_D01 + "`, "); }
			if (nFeildUse_D02) { strProductInsert.AppendLine("`" + strField_D02 + "`, "); }
			if (nFeildUse_D03) { strProductInsert.AppendLine("`" + strField_D03 + "`, "); }
			if (nFeildUse_D04) { strProductInsert.AppendLine("`" + strField_D04 + "`, "); }
			if (nFeildUse_D05) { strProductInsert.AppendLine("`" + strField_D05 + "`, "); }
			if (nFeildUse_D06) { strProductInsert.AppendLine("`" + strField_D06 + "`, "); }
			if (nFeildUse_D07) { strProductInsert.AppendLine("`" + strField_D07 + "`, "); }
			if (nFeildUse_D08) { strProductInsert.AppendLine("`" + strField_D08 + "`, "); }
			if (nFeildUse_D09) { strProductInsert.AppendLine("`" + strField_D09 + "`, "); }
			if (nFeildUse_D10) { strProductInsert.AppendLine("`" + strField_D10 + "`, "); }
			if (nFeildUse_D11) { strProductInsert.AppendLine("`" + strField_D11 + "`, "); }
			if (nFeildUse_D12) { strProductInsert.AppendLine("`" + strField_D12 + "`, "); }
			if (nFeildUse_D13) { strProductInsert.AppendLine("`" + strField_D13 + "`, "); }
			if (nFeildUse_D14) { strProductInsert.AppendLine("`" + strField_D14 + "`, "); }
			if (nFeildUse_D15) { strProductInsert.AppendLine("`" + strField_D15 + "`, "); }
			if (nFeildUse_D16) { strProductInsert.AppendLine("`" + strField_D16 + "`, "); }
			if (nFeildUse_D17) { strProductInsert.AppendLine("`" + strField_D17 + "`, "); }
			if (nFeildUse_D18) { strProductInsert.AppendLine("`" + strField_D18 + "`, "); }
			if (nFeildUse_D19) { strProductInsert.AppendLine("`" + strField_D19 + "`, "); }
			if (nFeildUse_D20) { strProductInsert.AppendLine("`" + strField_D20 + "`, "); }
			// Memo columns come after the dates, following the same group order as every other
			// list in this method.
			if (nFeildUse_M01) { strProductInsert.AppendLine("`" + strField_M01 + "`, "); }
			if (nFeildUse_M02) { strProductInsert.AppendLine("`" + strField_M02 + "`, "); }
			if (nFeildUse_M03) { strProductInsert.AppendLine("`" + strField_M03 + "`, "); }
			if (nFeildUse_M04) { strProductInsert.AppendLine("`" + strField_M04 + "`, "); }
			if (nFeildUse_M05) { strProductInsert.AppendLine("`" + strField_M05 + "`, "); }
			if (nFeildUse_M06) { strProductInsert.AppendLine("`" + strField_M06 + "`, "); }
			if (nFeildUse_M07) { strProductInsert.AppendLine("`" + strField_M07 + "`, "); }
			if (nFeildUse_M08) { strProductInsert.AppendLine("`" + strField_M08 + "`, "); }
			if (nFeildUse_M09) { strProductInsert.AppendLine("`" + strField_M09 + "`, "); }
			if (nFeildUse_M10) { strProductInsert.AppendLine("`" + strField_M10 + "`, "); }
			if (nFeildUse_M11) { strProductInsert.AppendLine("`" + strField_M11 + "`, "); }
			if (nFeildUse_M12) { strProductInsert.AppendLine("`" + strField_M12 + "`, "); }
			if (nFeildUse_M13) { strProductInsert.AppendLine("`" + strField_M13 + "`, "); }
			if (nFeildUse_M14) { strProductInsert.AppendLine("`" + strField_M14 + "`, "); }
			if (nFeildUse_M15) { strProductInsert.AppendLine("`" + strField_M15 + "`, "); }
			if (nFeildUse_M16) { strProductInsert.AppendLine("`" + strField_M16 + "`, "); }
			if (nFeildUse_M17) { strProductInsert.AppendLine("`" + strField_M17 + "`, "); }
			if (nFeildUse_M18) { strProductInsert.AppendLine("`" + strField_M18 + "`, "); }
			if (nFeildUse_M19) { strProductInsert.AppendLine("`" + strField_M19 + "`, "); }
			if (nFeildUse_M20) { strProductInsert.AppendLine("`" + strField_M20 + "`, "); }
			// Currency columns follow the memos. Their parameters below use the Currency type
			// rather than Char.
			if (nFeildUse_C01) { strProductInsert.AppendLine("`" + strField_C01 + "`, "); }
			if (nFeildUse_C02) { strProductInsert.AppendLine("`" + strField_C02 + "`, "); }
			if (nFeildUse_C03) { strProductInsert.AppendLine("`" + strField_C03 + "`, "); }
			if (nFeildUse_C04) { strProductInsert.AppendLine("`" + strField_C04 + "`, "); }
			if (nFeildUse_C05) { strProductInsert.AppendLine("`" + strField_C05 + "`, "); }
			if (nFeildUse_C06) { strProductInsert.AppendLine("`" + strField_C06 + "`, "); }
			if (nFeildUse_C07) { strProductInsert.AppendLine("`" + strField_C07 + "`, "); }
			if (nFeildUse_C08) { strProductInsert.AppendLine("`" + strField_C08 + "`, "); }
			if (nFeildUse_C09) { strProductInsert.AppendLine("`" + strField_C09 + "`, "); }
			if (nFeildUse_C10) { strProductInsert.AppendLine("`" + strField_C10 + "`, "); }
			if (nFeildUse_C11) { strProductInsert.AppendLine("`" + strField_C11 + "`, "); }
			if (nFeildUse_C12) { strProductInsert.AppendLine("`" + strField_C12 + "`, "); }
			if (nFeildUse_C13) { strProductInsert.AppendLine("`" + strField_C13 + "`, "); }
			if (nFeildUse_C14) { strProductInsert.AppendLine("`" + strField_C14 + "`, "); }
			if (nFeildUse_C15) { strProductInsert.AppendLine("`" + strField_C15 + "`, "); }
			if (nFeildUse_C16) { strProductInsert.AppendLine("`" + strField_C16 + "`, "); }
			if (nFeildUse_C17) { strProductInsert.AppendLine("`" + strField_C17 + "`, "); }
			if (nFeildUse_C18) { strProductInsert.AppendLine("`" + strField_C18 + "`, "); }
			if (nFeildUse_C19) { strProductInsert.AppendLine("`" + strField_C19 + "`, "); }
			if (nFeildUse_C20) { strProductInsert.AppendLine("`" + strField_C20 + "`, "); }
			// OLE columns are the last optional group, just before ID.
			if (nFeildUse_OLE01) { strProductInsert.AppendLine("`" + strField_OLE01 + "`, "); }
			if (nFeildUse_OLE02) { strProductInsert.AppendLine("`" + strField_OLE02 + "`, "); }
			if (nFeildUse_OLE03) { strProductInsert.AppendLine("`" + strField_OLE03 + "`, "); }
			if (nFeildUse_OLE04) { strProductInsert.AppendLine("`" + strField_OLE04 + "`, "); }
			if (nFeildUse_OLE05) { strProductInsert.AppendLine("`" + strField_OLE05 + "`, "); }
			if (nFeildUse_OLE06) { strProductInsert.AppendLine("`" + strField_OLE06 + "`, "); }
			if (nFeildUse_OLE07) { strProductInsert.AppendLine("`" + strField_OLE07 + "`, "); }
			if (nFeildUse_OLE08) { strProductInsert.AppendLine("`" + strField_OLE08 + "`, "); }
			if (nFeildUse_OLE09) { strProductInsert.AppendLine("`" + strField_OLE09 + "`, "); }
			if (nFeildUse_OLE10) { strProductInsert.AppendLine("`" + strField_OLE10 + "`, "); }
			// ID closes the column list and carries no trailing comma.
			strProductInsert.AppendLine("`" + strField_ID + "` ");
			// Example full text with T01 and N01 on: Insert into the table ( `T01`, `N01`, `ID` )
			// Values ( @T01, @N01, @ID ), with each piece on its own line.
			strProductInsert.AppendLine(") Values (");
			// The placeholders repeat the column order one for one. The names after @ only label
			// them; their position is what pairs them with the parameters added below.
			if (nFeildUse_T01) { strProductInsert.AppendLine("@" + strField_T01 + ", "); }
			if (nFeildUse_T02) { strProductInsert.AppendLine("@" + strField_T02 + ", "); }
			if (nFeildUse_T03) { strProductInsert.AppendLine("@" + strField_T03 + ", "); }
			if (nFeildUse_T04) { strProductInsert.AppendLine("@" + strField_T04 + ", "); }
			if (nFeildUse_T05) { strProductInsert.AppendLine("@" + strField_T05 + ", "); }
			if (nFeildUse_T06) { strProductInsert.AppendLine("@" + strField_T06 + ", "); }
			if (nFeildUse_T07) { strProductInsert.AppendLine("@" + strField_T07 + ", "); }
			if (nFeildUse_T08) { strProductInsert.AppendLine("@" + strField_T08 + ", "); }
			if (nFeildUse_T09) { strProductInsert.AppendLine("@" + strField_T09 + ", "); }
			if (nFeildUse_T10) { strProductInsert.AppendLine("@" + strField_T10 + ", "); }
			if (nFeildUse_T11) { strProductInsert.AppendLine("@" + strField_T11 + ", "); }
			if (nFeildUse_T12) { strProductInsert.AppendLine("@" + strField_T12 + ", "); }
			if (nFeildUse_T13) { strProductInsert.AppendLine("@" + strField_T13 + ", "); }
			if (nFeildUse_T14) { strProductInsert.AppendLine("@" + strField_T14 + ", "); }
			if (nFeildUse_T15) { strProductInsert.AppendLine("@" + strField_T15 + ", "); }
			if (nFeildUse_T16) { strProductInsert.AppendLine("@" + strField_T16 + ", "); }
			if (nFeildUse_T17) { strProductInsert.AppendLine("@" + strField_T17 + ", "); }
			if (nFeildUse_T18) { strProductInsert.AppendLine("@" + strField_T18 + ", "); }
			if (nFeildUse_T19) { strProductInsert.AppendLine("@" + strField_T19 + ", "); }
			if (nFeildUse_T20) { strProductInsert.AppendLine("@" + strField_T20 + ", "); }
			if (nFeildUse_N01) { strProductInsert.AppendLine("@" + strField_N01 + ", "); }
			if (nFeildUse_N02) { strProductInsert.AppendLine("@" + strField_N02 + ", "); }
			if (nFeildUse_N03) { strProductInsert.AppendLine("@" + strField_N03 + ", "); }
			if (nFeildUse_N04) { strProductInsert.AppendLine("@" + strField_N04 + ", "); }
			if (nFeildUse_N05) { strProductInsert.AppendLine("@" + strField_N05 + ", "); }
			if (nFeildUse_N06) { strProductInsert.AppendLine("@" + strField_N06 + ", "); }
			if (nFeildUse_N07) { strProductInsert.AppendLine("@" + strField_N07 + ", "); }
			if (nFeildUse_N08) { strProductInsert.AppendLine("@" + strField_N08 + ", "); }
			if (nFeildUse_N09) { strProductInsert.AppendLine("@" + strField_N09 + ", "); }
			if (nFeildUse_N10) { strProductInsert.AppendLine("@" + strField_N10 + ", "); }
			if (nFeildUse_N11) { strProductInsert.AppendLine("@" + strField_N11 + ", "); }
			if (nFeildUse_N12) { strProductInsert.AppendLine("@" + strField_N12 + ", "); }
			if (nFeildUse_N13) { strProductInsert.AppendLine("@" + strField_N13 + ", "); }
			if (nFeildUse_N14) { strProductInsert.AppendLine("@" + strField_N14 + ", "); }
			if (nFeildUse_N15) { strProductInsert.AppendLine("@" + strField_N15 + ", "); }
			if (nFeildUse_N16) { strProductInsert.AppendLine("@" + strField_N16 + ", "); }
			if (nFeildUse_N17) { strProductInsert.AppendLine("@" + strField_N17 + ", "); }
			if (nFeildUse_N18) { strProductInsert.AppendLine("@" + strField_N18 + ", "); }
			if (nFeildUse_N19) { strProductInsert.AppendLine("@" + strField_N19 + ", "); }
			if (nFeildUse_N20) { strProductInsert.AppendLine("@" + strField_N20 + ", "); }
			// Date placeholders depend on the same recomputed D flags as the column list, so the
			// two lists always agree for dates.
			if (nFeildUse_D01) { strProductInsert.AppendLine("@" + strField_D01 + ", "); }
			if (nFeildUse_D02) { strProductInsert.AppendLine("@" + strField_D02 + ", "); }
			if (nFeildUse_D03) { strProductInsert.AppendLine("@" + strField_D03 + ", "); }
			if (nFeildUse_D04) { strProductInsert.AppendLine("@" + strField_D04 + ", "); }
			if (nFeildUse_D05) { strProductInsert.AppendLine("@" + strField_D05 + ", "); }
			if (nFeildUse_D06) { strProductInsert.AppendLine("@" + strField_D06 + ", "); }
			if (nFeildUse_D07) { strProductInsert.AppendLine("@" + strField_D07 + ", "); }
			if (nFeildUse_D08) { strProductInsert.AppendLine("@" + strField_D08 + ", "); }
			if (nFeildUse_D09) { strProductInsert.AppendLine("@" + strField_D09 + ", "); }
			if (nFeildUse_D10) { strProductInsert.AppendLine("@" + strField_D10 + ", "); }
			if (nFeildUse_D11) { strProductInsert.AppendLine("@" + strField_D11 + ", "); }
			if (nFeildUse_D12) { strProductInsert.AppendLine("@" + strField_D12 + ", "); }
			if (nFeildUse_D13) { strProductInsert.AppendLine("@" + strField_D13 + ", "); }
			if (nFeildUse_D14) { strProductInsert.AppendLine("@" + strField_D14 + ", "); }
			if (nFeildUse_D15) { strProductInsert.AppendLine("@" + strField_D15 + ", "); }
			if (nFeildUse_D16) { strProductInsert.AppendLine("@" + strField_D16 + ", "); }
			if (nFeildUse_D17) { strProductInsert.AppendLine("@" + strField_D17 + ", "); }
			if (nFeildUse_D18) { strProductInsert.AppendLine("@" + strField_D18 + ", "); }
			if (nFeildUse_D19) { strProductInsert.AppendLine("@" + strField_D19 + ", "); }
			if (nFeildUse_D20) { strProductInsert.AppendLine("@" + strField_D20 + ", "); }
			if (nFeildUse_M01) { strProductInsert.AppendLine("@" + strField_M01 + ", "); }
			if (nFeildUse_M02) { strProductInsert.AppendLine("@" + strField_M02 + ", "); }
			if (nFeildUse_M03) { strProductInsert.AppendLine("@" + strField_M03 + ", "); }
			if (nFeildUse_M04) { strProductInsert.AppendLine("@" + strField_M04 + ", "); }
			if (nFeildUse_M05) { strProductInsert.AppendLine("@" + strField_M05 + ", "); }
			if (nFeildUse_M06) { strProductInsert.AppendLine("@" + strField_M06 + ", "); }
			if (nFeildUse_M07) { strProductInsert.AppendLine("@" + strField_M07 + ", "); }
			if (nFeildUse_M08) { strProductInsert.AppendLine("@" + strField_M08 + ", "); }
			if (nFeildUse_M09) { strProductInsert.AppendLine("@" + strField_M09 + ", "); }
			if (nFeildUse_M10) { strProductInsert.AppendLine("@" + strField_M10 + ", "); }
			if (nFeildUse_M11) { strProductInsert.AppendLine("@" + strField_M11 + ", "); }
			if (nFeildUse_M12) { strProductInsert.AppendLine("@" + strField_M12 + ", "); }
			if (nFeildUse_M13) { strProductInsert.AppendLine("@" + strField_M13 + ", "); }
			if (nFeildUse_M14) { strProductInsert.AppendLine("@" + strField_M14 + ", "); }
			if (nFeildUse_M15) { strProductInsert.AppendLine("@" + strField_M15 + ", "); }
			if (nFeildUse_M16) { strProductInsert.AppendLine("@" + strField_M16 + ", "); }
			if (nFeildUse_M17) { strProductInsert.AppendLine("@" + strField_M17 + ", "); }
			if (nFeildUse_M18) { strProductInsert.AppendLine("@" + strField_M18 + ", "); }
			if (nFeildUse_M19) { strProductInsert.AppendLine("@" + strField_M19 + ", "); }
			if (nFeildUse_M20) { strProductInsert.AppendLine("@" + strField_M20 + ", "); }
			if (nFeildUse_C01) { strProductInsert.AppendLine("@" + strField_C01 + ", "); }
			if (nFeildUse_C02) { strProductInsert.AppendLine("@" + strField_C02 + ", "); }
			if (nFeildUse_C03) { strProductInsert.AppendLine("@" + strField_C03 + ", "); }
			if (nFeildUse_C04) { strProductInsert.AppendLine("@" + strField_C04 + ", "); }
			if (nFeildUse_C05) { strProductInsert.AppendLine("@" + strField_C05 + ", "); }
			if (nFeildUse_C06) { strProductInsert.AppendLine("@" + strField_C06 + ", "); }
			if (nFeildUse_C07) { strProductInsert.AppendLine("@" + strField_C07 + ", "); }
			if (nFeildUse_C08) { strProductInsert.AppendLine("@" + strField_C08 + ", "); }
			if (nFeildUse_C09) { strProductInsert.AppendLine("@" + strField_C09 + ", "); }
			if (nFeildUse_C10) { strProductInsert.AppendLine("@" + strField_C10 + ", "); }
			if (nFeildUse_C11) { strProductInsert.AppendLine("@" + strField_C11 + ", "); }
			if (nFeildUse_C12) { strProductInsert.AppendLine("@" + strField_C12 + ", "); }
			if (nFeildUse_C13) { strProductInsert.AppendLine("@" + strField_C13 + ", "); }
			if (nFeildUse_C14) { strProductInsert.AppendLine("@" + strField_C14 + ", "); }
			if (nFeildUse_C15) { strProductInsert.AppendLine("@" + strField_C15 + ", "); }
			if (nFeildUse_C16) { strProductInsert.AppendLine("@" + strField_C16 + ", "); }
			if (nFeildUse_C17) { strProductInsert.AppendLine("@" + strField_C17 + ", "); }
			if (nFeildUse_C18) { strProductInsert.AppendLine("@" + strField_C18 + ", "); }
			if (nFeildUse_C19) { strProductInsert.AppendLine("@" + strField_C19 + ", "); }
			if (nFeildUse_C20) { strProductInsert.AppendLine("@" + strField_C20 + ", "); }
			if (nFeildUse_OLE01) { strProductInsert.AppendLine("@" + strField_OLE01 + ", "); }
			if (nFeildUse_OLE02) { strProductInsert.AppendLine("@" + strField_OLE02 + ", "); }
			if (nFeildUse_OLE03) { strProductInsert.AppendLine("@" + strField_OLE03 + ", "); }
			if (nFeildUse_OLE04) { strProductInsert.AppendLine("@" + strField_OLE04 + ", "); }
			if (nFeildUse_OLE05) { strProductInsert.AppendLine("@" + strField_OLE05 + ", "); }
			if (nFeildUse_OLE06) { strProductInsert.AppendLine("@" + strField_OLE06 + ", "); }
			if (nFeildUse_OLE07) { strProductInsert.AppendLine("@" + strField_OLE07 + ", "); }
			if (nFeildUse_OLE08) { strProductInsert.AppendLine("@" + strField_OLE08 + ", "); }
			if (nFeildUse_OLE09) { strProductInsert.AppendLine("@" + strField_OLE09 + ", "); }
			if (nFeildUse_OLE10) { strProductInsert.AppendLine("@" + strField_OLE10 + ", "); }

			// The ID placeholder closes the Values list, matching the ID column that closes the
			// column list.
			strProductInsert.AppendLine("@" + strField_ID + ") ");

			//命令発行
			m_adptProduct.InsertCommand = new OleDbCommand(strProductInsert.ToString(), m_Connection);

			//パラメータの追加・入力VALUE　T
			if (nFeildUse_T01) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T01, OleDbType.Char)).Value = strValue_T01; }
			// The parameters carry fixed values rather than SourceColumn bindings, so Update sends
			// these field values for every Added row. With the single row staged above, the row
			// and the parameters agree. Text is bound as OleDbType.Char with no Size set, so the
			// length comes from each string.
			if (nFeildUse_T02) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T02, OleDbType.Char)).Value = strValue_T02; }
			if (nFeildUse_T03) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T03, OleDbType.Char)).Value = strValue_T03; }
			if (nFeildUse_T04) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T04, OleDbType.Char)).Value = strValue_T04; }
			if (nFeildUse_T05) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T05, OleDbType.Char)).Value = strValue_T05; }
			if (nFeildUse_T06) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T06, OleDbType.Char)).Value = strValue_T06; }
			if (nFeildUse_T07) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T07, OleDbType.Char)).Value = strValue_T07; }
			if (nFeildUse_T08) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T08, OleDbType.Char)).Value = strValue_T08; }
			if (nFeildUse_T09) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T09, OleDbType.Char)).Value = strValue_T09; }
			if (nFeildUse_T10) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T10, OleDbType.Char)).Value = strValue_T10; }
			if (nFeildUse_T11) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T11, OleDbType.Char)).Value = strValue_T11; }
			if (nFeildUse_T12) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T12, OleDbType.Char)).Value = strValue_T12; }
			if (nFeildUse_T13) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T13, OleDbType.Char)).Value = strValue_T13; }
			if (nFeildUse_T14) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T14, OleDbType.Char)).Value = strValue_T14; }
			if (nFeildUse_T15) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T15, OleDbType.Char)).Value = strValue_T15; }
			if (nFeildUse_T16) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T16, OleDbType.Char)).Value = strValue_T16; }
			if (nFeildUse_T17) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T17, OleDbType.Char)).Value = strValue_T17; }
			if (nFeildUse_T18) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T18, OleDbType.Char)).Value = strValue_T18; }
			if (nFeildUse_T19) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T19, OleDbType.Char)).Value = strValue_T19; }
			if (nFeildUse_T20) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_T20, OleDbType.Char)).Value = strValue_T20; }
			//パラメータの追加・入力VALUE　N
			if (nFeildUse_N01) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N01, OleDbType.Char)).Value = decValue_N01; }
			// Numeric values are declared with OleDbType.Char, like the text values. Only the
			// currency and OLE groups use a type that matches their data.
			if (nFeildUse_N02) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N02, OleDbType.Char)).Value = decValue_N02; }
			if (nFeildUse_N03) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N03, OleDbType.Char)).Value = decValue_N03; }
			if (nFeildUse_N04) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N04, OleDbType.Char)).Value = decValue_N04; }
			if (nFeildUse_N05) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N05, OleDbType.Char)).Value = decValue_N05; }
			if (nFeildUse_N06) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N06, OleDbType.Char)).Value = decValue_N06; }
			if (nFeildUse_N07) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N07, OleDbType.Char)).Value = decValue_N07; }
			if (nFeildUse_N08) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N08, OleDbType.Char)).Value = decValue_N08; }
			if (nFeildUse_N09) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N09, OleDbType.Char)).Value = decValue_N09; }
			if (nFeildUse_N10) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N10, OleDbType.Char)).Value = decValue_N10; }
			if (nFeildUse_N11) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N11, OleDbType.Char)).Value = decValue_N11; }
			if (nFeildUse_N12) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N12, OleDbType.Char)).Value = decValue_N12; }
			if (nFeildUse_N13) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N13, OleDbType.Char)).Value = decValue_N13; }
			if (nFeildUse_N14) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N14, OleDbType.Char)).Value = decValue_N14; }
			if (nFeildUse_N15) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N15, OleDbType.Char)).Value = decValue_N15; }
			if (nFeildUse_N16) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N16, OleDbType.Char)).Value = decValue_N16; }
			if (nFeildUse_N17) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N17, OleDbType.Char)).Value = decValue_N17; }
			if (nFeildUse_N18) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N18, OleDbType.Char)).Value = decValue_N18; }
			if (nFeildUse_N19) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N19, OleDbType.Char)).Value = decValue_N19; }
			if (nFeildUse_N20) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_N20, OleDbType.Char)).Value = decValue_N20; }
			//パラメータの追加・入力VALUE　D
			if (nFeildUse_D01) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D01, OleDbType.Char)).Value = dtValue_D01; }
			// Date values are also declared as OleDbType.Char. Only the dates that passed the
			// MinValue test above get a parameter.
			if (nFeildUse_D02) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D02, OleDbType.Char)).Value = dtValue_D02; }
			if (nFeildUse_D03) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D03, OleDbType.Char)).Value = dtValue_D03; }
			if (nFeildUse_D04) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D04, OleDbType.Char)).Value = dtValue_D04; }
			if (nFeildUse_D05) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D05, OleDbType.Char)).Value = dtValue_D05; }
			if (nFeildUse_D06) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D06, OleDbType.Char)).Value = dtValue_D06; }
			if (nFeildUse_D07) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D07, OleDbType.Char)).Value = dtValue_D07; }
			if (nFeildUse_D08) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D08, OleDbType.Char)).Value = dtValue_D08; }
			if (nFeildUse_D09) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D09, OleDbType.Char)).Value = dtValue_D09; }
			if (nFeildUse_D10) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D10, OleDbType.Char)).Value = dtValue_D10; }
			if (nFeildUse_D11) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D11, OleDbType.Char)).Value = dtValue_D11; }
			if (nFeildUse_D12) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D12, OleDbType.Char)).Value = dtValue_D12; }
			if (nFeildUse_D13) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D13, OleDbType.Char)).Value = dtValue_D13; }
			if (nFeildUse_D14) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D14, OleDbType.Char)).Value = dtValue_D14; }
			if (nFeildUse_D15) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D15, OleDbType.Char)).Value = dtValue_D15; }
			if (nFeildUse_D16) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D16, OleDbType.Char)).Value = dtValue_D16; }
			if (nFeildUse_D17) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D17, OleDbType.Char)).Value = dtValue_D17; }
			if (nFeildUse_D18) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D18, OleDbType.Char)).Value = dtValue_D18; }
			if (nFeildUse_D19) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D19, OleDbType.Char)).Value = dtValue_D19; }
			if (nFeildUse_D20) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_D20, OleDbType.Char)).Value = dtValue_D20; }
			//パラメータの追加・入力VALUE　M
			if (nFeildUse_M01) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M01, OleDbType.Char)).Value = strValue_M01; }
			// Memo text is bound as Char as well, with its size taken from the string.
			if (nFeildUse_M02) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M02, OleDbType.Char)).Value = strValue_M02; }
			if (nFeildUse_M03) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M03, OleDbType.Char)).Value = strValue_M03; }
			if (nFeildUse_M04) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M04, OleDbType.Char)).Value = strValue_M04; }
			if (nFeildUse_M05) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M05, OleDbType.Char)).Value = strValue_M05; }
			if (nFeildUse_M06) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M06, OleDbType.Char)).Value = strValue_M06; }
			if (nFeildUse_M07) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M07, OleDbType.Char)).Value = strValue_M07; }
			if (nFeildUse_M08) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M08, OleDbType.Char)).Value = strValue_M08; }
			if (nFeildUse_M09) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M09, OleDbType.Char)).Value = strValue_M09; }
			if (nFeildUse_M10) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M10, OleDbType.Char)).Value = strValue_M10; }
			if (nFeildUse_M11) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M11, OleDbType.Char)).Value = strValue_M11; }
			if (nFeildUse_M12) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M12, OleDbType.Char)).Value = strValue_M12; }
			if (nFeildUse_M13) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M13, OleDbType.Char)).Value = strValue_M13; }
			if (nFeildUse_M14) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M14, OleDbType.Char)).Value = strValue_M14; }
			if (nFeildUse_M15) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M15, OleDbType.Char)).Value = strValue_M15; }
			if (nFeildUse_M16) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M16, OleDbType.Char)).Value = strValue_M16; }
			if (nFeildUse_M17) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M17, OleDbType.Char)).Value = strValue_M17; }
			if (nFeildUse_M18) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M18, OleDbType.Char)).Value = strValue_M18; }
			if (nFeildUse_M19) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M19, OleDbType.Char)).Value = strValue_M19; }
			if (nFeildUse_M20) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_M20, OleDbType.Char)).Value = strValue_M20; }
			//パラメータの追加・入力VALUE　C
			if (nFeildUse_C01) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C01, OleDbType.Currency)).Value = decValue_C01; }
			// Currency values use OleDbType.Currency and carry the decimal field unchanged.
			if (nFeildUse_C02) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C02, OleDbType.Currency)).Value = decValue_C02; }
			if (nFeildUse_C03) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C03, OleDbType.Currency)).Value = decValue_C03; }
			if (nFeildUse_C04) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C04, OleDbType.Currency)).Value = decValue_C04; }
			if (nFeildUse_C05) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C05, OleDbType.Currency)).Value = decValue_C05; }
			if (nFeildUse_C06) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C06, OleDbType.Currency)).Value = decValue_C06; }
			if (nFeildUse_C07) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C07, OleDbType.Currency)).Value = decValue_C07; }
			if (nFeildUse_C08) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C08, OleDbType.Currency)).Value = decValue_C08; }
			if (nFeildUse_C09) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C09, OleDbType.Currency)).Value = decValue_C09; }
			if (nFeildUse_C10) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C10, OleDbType.Currency)).Value = decValue_C10; }
			if (nFeildUse_C11) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C11, OleDbType.Currency)).Value = decValue_C11; }
			if (nFeildUse_C12) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C12, OleDbType.Currency)).Value = decValue_C12; }
			if (nFeildUse_C13) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C13, OleDbType.Currency)).Value = decValue_C13; }
			if (nFeildUse_C14) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C14, OleDbType.Currency)).Value = decValue_C14; }
			if (nFeildUse_C15) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C15, OleDbType.Currency)).Value = decValue_C15; }
			if (nFeildUse_C16) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C16, OleDbType.Currency)).Value = decValue_C16; }
			if (nFeildUse_C17) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C17, OleDbType.Currency)).Value = decValue_C17; }
			if (nFeildUse_C18) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C18, OleDbType.Currency)).Value = decValue_C18; }
			if (nFeildUse_C19) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C19, OleDbType.Currency)).Value = decValue_C19; }
			if (nFeildUse_C20) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_C20, OleDbType.Currency)).Value = decValue_C20; }
			//パラメータの追加・入力VALUE　OLE
			if (nFeildUse_OLE01) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE01, OleDbType.Binary)).Value = objValue_OLE01; }
			// OLE values use OleDbType.Binary and pass the stored object as given, so a byte array
			// is sent as its bytes.
			if (nFeildUse_OLE02) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE02, OleDbType.Binary)).Value = objValue_OLE02; }
			if (nFeildUse_OLE03) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE03, OleDbType.Binary)).Value = objValue_OLE03; }
			if (nFeildUse_OLE04) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE04, OleDbType.Binary)).Value = objValue_OLE04; }
			if (nFeildUse_OLE05) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE05, OleDbType.Binary)).Value = objValue_OLE05; }
			if (nFeildUse_OLE06) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE06, OleDbType.Binary)).Value = objValue_OLE06; }
			if (nFeildUse_OLE07) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE07, OleDbType.Binary)).Value = objValue_OLE07; }
			if (nFeildUse_OLE08) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE08, OleDbType.Binary)).Value = objValue_OLE08; }
			if (nFeildUse_OLE09) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE09, OleDbType.Binary)).Value = objValue_OLE09; }
			// The ID parameter is added after this, last, matching the final @ID placeholder.
			if (nFeildUse_OLE10) { m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE10, OleDbType.Binary)).Value = objValue_OLE10; }
			//パラメータの追加・入力VALUE　ID
			m_adptProduct.InsertCommand.Parameters.Add(new OleDbParameter("@" + strField_ID, OleDbType.Char)).Value = strValue_ID;

		}

		/// <summary>
		/// SetDataをデータセットに落とす
		/// </summary>
		public void DataBaseUpDateDataSet()
		{
			//ADODataSetの挿入テーブル
			m_tblProduct = m_dsProduct.Tables[strDBTableName];
			//テーブルクラスに入力Value1(製品コード名前)：string strProductValue
			DataRow drow = m_tblProduct.Rows[0];
			// Row 0 of the filled table is the row being edited. After GetDataSet that is the row
			// whose ID matched; with no match, Rows[0] throws IndexOutOfRangeException. The column
			// assignments are what turn the row Modified, the state for which Update runs
			// UpdateCommand.
			drow[strField_ID] = strValue_ID;
			//
			//文字列型Data取込
			//
			if (nFeildUse_T01) { drow[strField_T01] = strValue_T01; }
			// Only enabled columns are copied. Other columns keep the values the fill loaded.
			if (nFeildUse_T02) { drow[strField_T02] = strValue_T02; }
			if (nFeildUse_T03) { drow[strField_T03] = strValue_T03; }
			if (nFeildUse_T04) { drow[strField_T04] = strValue_T04; }
			if (nFeildUse_T05) { drow[strField_T05] = strValue_T05; }
			if (nFeildUse_T06) { drow[strField_T06] = strValue_T06; }
			if (nFeildUse_T07) { drow[strField_T07] = strValue_T07; }
			if (nFeildUse_T08) { drow[strField_T08] = strValue_T08; }
			if (nFeildUse_T09) { drow[strField_T09] = strValue_T09; }
			if (nFeildUse_T10) { drow[strField_T10] = strValue_T10; }
			if (nFeildUse_T11) { drow[strField_T11] = strValue_T11; }
			if (nFeildUse_T12) { drow[strField_T12] = strValue_T12; }
			if (nFeildUse_T13) { drow[strField_T13] = strValue_T13; }
			if (nFeildUse_T14) { drow[strField_T14] = strValue_T14; }
			if (nFeildUse_T15) { drow[strField_T15] = strValue_T15; }
			if (nFeildUse_T16) { drow[strField_T16] = strValue_T16; }
			if (nFeildUse_T17) { drow[strField_T17] = strValue_T17; }
			if (nFeildUse_T18) { drow[strField_T18] = strValue_T18; }
			if (nFeildUse_T19) { drow[strField_T19] = strValue_T19; }
			if (nFeildUse_T20) { drow[strField_T20] = strValue_T20; }
			//
			//数値型Data取込
			//
			if (nFeildUse_N01) { drow[strField_N01] = decValue_N01; }
			// An enabled numeric column overwrites the loaded value with decValue_N02 even if the
			// caller never changed it, so values read by SetDataField should still be in the
			// fields.
			if (nFeildUse_N02) { drow[strField_N02] = decValue_N02; }
			if (nFeildUse_N03) { drow[strField_N03] = decValue_N03; }
			if (nFeildUse_N04) { drow[strField_N04] = decValue_N04; }
			if (nFeildUse_N05) { drow[strField_N05] = decValue_N05; }
			if (nFeildUse_N06) { drow[strField_N06] = decValue_N06; }
			if (nFeildUse_N07) { drow[strField_N07] = decValue_N07; }
			if (nFeildUse_N08) { drow[strField_N08] = decValue_N08; }
			if (nFeildUse_N09) { drow[strField_N09] = decValue_N09; }
			if (nFeildUse_N10) { drow[strField_N10] = decValue_N10; }
			if (nFeildUse_N11) { drow[strField_N11] = decValue_N11; }
			if (nFeildUse_N12) { drow[strField_N12] = decValue_N12; }
			if (nFeildUse_N13) { drow[strField_N13] = decValue_N13; }
			if (nFeildUse_N14) { drow[strField_N14] = decValue_N14; }
			if (nFeildUse_N15) { drow[strField_N15] = decValue_N15; }
			if (nFeildUse_N16) { drow[strField_N16] = decValue_N16; }
			if (nFeildUse_N17) { drow[strField_N17] = decValue_N17; }
			if (nFeildUse_N18) { drow[strField_N18] = decValue_N18; }
			if (nFeildUse_N19) { drow[strField_N19] = decValue_N19; }
			if (nFeildUse_N20) { drow[strField_N20] = decValue_N20; }
			//
			//日付型Data取込
			//
			if (dtValue_D01 != DateTime.MinValue) { nFeildUse_D01 = true; } else { nFeildUse_D01 = false; }
            // This is the same recompute as in the insert builder. A date that was never loaded or
            // set (MinValue) leaves its column out of the SET list, so the stored date in the
            // database is kept.
            if (nFeildUse_D01) { drow[strField_D01] = dtValue_D01; }
			// Example: after SetDataField loaded a real date into dtValue_D02, D02 stays enabled
			// and is written back. If the fill did not include D02, the field holds MinValue or an
			// older value, and the flag follows that.
			if (dtValue_D02 != DateTime.MinValue) { nFeildUse_D02 = true; } else { nFeildUse_D02 = false; }
            if (nFeildUse_D02) { drow[strField_D02] = dtValue_D02; }
			if (dtValue_D03 != DateTime.MinValue) { nFeildUse_D03 = true; } else { nFeildUse_D03 = false; }
            if (nFeildUse_D03) { drow[strField_D03] = dtValue_D03; }
			if (dtValue_D04 != DateTime.MinValue) { nFeildUse_D04 = true; } else { nFeildUse_D04 = false; }
            if (nFeildUse_D04) { drow[strField_D04] = dtValue_D04; }
			if (dtValue_D05 != DateTime.MinValue) { nFeildUse_D05 = true; } else { nFeildUse_D05 = false; }
            if (nFeildUse_D05) { drow[strField_D05] = dtValue_D05; }
			if (dtValue_D06 != DateTime.MinValue) { nFeildUse_D06 = true; } else { nFeildUse_D06 = false; }
            if (nFeildUse_D06) { drow[strField_D06] = dtValue_D06; }
			if (dtValue_D07 != DateTime.MinValue) { nFeildUse_D07 = true; } else { nFeildUse_D07 = false; }
            if (nFeildUse_D07) { drow[strField_D07] = dtValue_D07; }
			if (dtValue_D08 != DateTime.MinValue) { nFeildUse_D08 = true; } else { nFeildUse_D08 = false; }
            if (nFeildUse_D08) { drow[strField_D08] = dtValue_D08; }
			if (dtValue_D09 != DateTime.MinValue) { nFeildUse_D09 = true; } else { nFeildUse_D09 = false; }
            if (nFeildUse_D09) { drow[strField_D09] = dtValue_D09; }
			if (dtValue_D10 != DateTime.MinValue) { nFeildUse_D10 = true; } else { nFeildUse_D10 = false; }
            if (nFeildUse_D10) { drow[strField_D10] = dtValue_D10; }
			if (dtValue_D11 != DateTime.MinValue) { nFeildUse_D11 = true; } else { nFeildUse_D11 = false; }
            if (nFeildUse_D11) { drow[strField_D11] = dtValue_D11; }
			if (dtValue_D12 != DateTime.MinValue) { nFeildUse_D12 = true; } else { nFeildUse_D12 = false; }
            if (nFeildUse_D12) { drow[strField_D12] = dtValue_D12; }
			if (dtValue_D13 != DateTime.MinValue) { nFeildUse_D13 = true; } else { nFeildUse_D13 = false; }
            if (nFeildUse_D13) { drow[strField_D13] = dtValue_D13; }
			if (dtValue_D14 != DateTime.MinValue) { nFeildUse_D14 = true; } else { nFeildUse_D14 = false; }
            if (nFeildUse_D14) { drow[strField_D14] = dtValue_D14; }
			if (dtValue_D15 != DateTime.MinValue) { nFeildUse_D15 = true; } else { nFeildUse_D15 = false; }
            if (nFeildUse_D15) { drow[strField_D15] = dtValue_D15; }
			if (dtValue_D16 != DateTime.MinValue) { nFeildUse_D16 = true; } else { nFeildUse_D16 = false; }
            if (nFeildUse_D16) { drow[strField_D16] = dtValue_D16; }
			if (dtValue_D17 != DateTime.MinValue) { nFeildUse_D17 = true; } else { nFeildUse_D17 = false; }
            if (nFeildUse_D17) { drow[strField_D17] = dtValue_D17; }
			if (dtValue_D18 != DateTime.MinValue) { nFeildUse_D18 = true; } else { nFeildUse_D18 = false; }
            if (nFeildUse_D18) { drow[strField_D18] = dtValue_D18; }
			if (dtValue_D19 != DateTime.MinValue) { nFeildUse_D19 = true; } else { nFeildUse_D19 = false; }
            if (nFeildUse_D19) { drow[strField_D19] = dtValue_D19; }
			if (dtValue_D20 != DateTime.MinValue) { nFeildUse_D20 = true; } else { nFeildUse_D20 = false; }
            // As in the insert builder, the D flags set here remain after the call and shape the
            // next GetSelectField and SetDataField.
            if (nFeildUse_D20) { drow[strField_D20] = dtValue_D20; }
			//
			//覚書型Data取込
			//
			if (nFeildUse_M01) { drow[strField_M01] = strValue_M01; }
			// Memo values replace the loaded ones for enabled columns only.
			if (nFeildUse_M02) { drow[strField_M02] = strValue_M02; }
			if (nFeildUse_M03) { drow[strField_M03] = strValue_M03; }
			if (nFeildUse_M04) { drow[strField_M04] = strValue_M04; }
			if (nFeildUse_M05) { drow[strField_M05] = strValue_M05; }
			if (nFeildUse_M06) { drow[strField_M06] = strValue_M06; }
			if (nFeildUse_M07) { drow[strField_M07] = strValue_M07; }
			if (nFeildUse_M08) { drow[strField_M08] = strValue_M08; }
			if (nFeildUse_M09) { drow[strField_M09] = strValue_M09; }
			if (nFeildUse_M10) { drow[strField_M10] = strValue_M10; }
			if (nFeildUse_M11) { drow[strField_M11] = strValue_M11; }
			if (nFeildUse_M12) { drow[strField_M12] = strValue_M12; }
			if (nFeildUse_M13) { drow[strField_M13] = strValue_M13; }
			if (nFeildUse_M14) { drow[strField_M14] = strValue_M14; }
			if (nFeildUse_M15) { drow[strField_M15] = strValue_M15; }
			if (nFeildUse_M16) { drow[strField_M16] = strValue_M16; }
			if (nFeildUse_M17) { drow[strField_M17] = strValue_M17; }
			if (nFeildUse_M18) { drow[strField_M18] = strValue_M18; }
			if (nFeildUse_M19) { drow[strField_M19] = strValue_M19; }
			if (nFeildUse_M20) { drow[strField_M20] = strValue_M20; }
			//
			//通貨型Data取込
			//
			if (nFeildUse_C01) { drow[strField_C01] = decValue_C01; }
			// Currency values replace the loaded ones for enabled columns only.
			if (nFeildUse_C02) { drow[strField_C02] = decValue_C02; }
			if (nFeildUse_C03) { drow[strField_C03] = decValue_C03; }
			if (nFeildUse_C04) { drow[strField_C04] = decValue_C04; }
			if (nFeildUse_C05) { drow[strField_C05] = decValue_C05; }
			if (nFeildUse_C06) { drow[strField_C06] = decValue_C06; }
			if (nFeildUse_C07) { drow[strField_C07] = decValue_C07; }
			if (nFeildUse_C08) { drow[strField_C08] = decValue_C08; }
			if (nFeildUse_C09) { drow[strField_C09] = decValue_C09; }
			if (nFeildUse_C10) { drow[strField_C10] = decValue_C10; }
			if (nFeildUse_C11) { drow[strField_C11] = decValue_C11; }
			if (nFeildUse_C12) { drow[strField_C12] = decValue_C12; }
			if (nFeildUse_C13) { drow[strField_C13] = decValue_C13; }
			if (nFeildUse_C14) { drow[strField_C14] = decValue_C14; }
			if (nFeildUse_C15) { drow[strField_C15] = decValue_C15; }
			if (nFeildUse_C16) { drow[strField_C16] = decValue_C16; }
			if (nFeildUse_C17) { drow[strField_C17] = decValue_C17; }
			if (nFeildUse_C18) { drow[strField_C18] = decValue_C18; }
			if (nFeildUse_C19) { drow[strField_C19] = decValue_C19; }
			if (nFeildUse_C20) { drow[strField_C20] = decValue_C20; }
			//
			//OLEオブジェクト型Data取込
			//
			if (nFeildUse_OLE01) { drow[strField_OLE01] = objValue_OLE01; }
			// OLE values replace the loaded ones for enabled columns only, using the objects held
			// in the fields.
			if (nFeildUse_OLE02) { drow[strField_OLE02] = objValue_OLE02; }
			if (nFeildUse_OLE03) { drow[strField_OLE03] = objValue_OLE03; }
			if (nFeildUse_OLE04) { drow[strField_OLE04] = objValue_OLE04; }
			if (nFeildUse_OLE05) { drow[strField_OLE05] = objValue_OLE05; }
			if (nFeildUse_OLE06) { drow[strField_OLE06] = objValue_OLE06; }
			if (nFeildUse_OLE07) { drow[strField_OLE07] = objValue_OLE07; }
			if (nFeildUse_OLE08) { drow[strField_OLE08] = objValue_OLE08; }
			if (nFeildUse_OLE09) { drow[strField_OLE09] = objValue_OLE09; }
			// The row stays Modified in the table until Update accepts the change.
			if (nFeildUse_OLE10) { drow[strField_OLE10] = objValue_OLE10; }




			//クエリー（アダプタ）生成
			//パラメタライズド
			//パラメタライズドクエリ
			StringBuilder strProductUpdate = new StringBuilder();
			// Parameters are bound by position, so the parameter list below must follow this SET
			// order. ID's parameter is added last to match its place at the end.
			strProductUpdate.AppendLine("Update " + strDBTableName + " Set ");
			// Example text with T01 and C01 enabled: Update the table Set `T01` = @T01, `C01` =
			// @C01, `ID` = @ID where ID = @ID, one piece per line. Every SET entry ends in a comma
			// except the ID entry.
			if (nFeildUse_T01) { strProductUpdate.AppendLine("`" + strField_T01 + "` = @" + strField_T01 + ", "); }
			if (nFeildUse_T02) { strProductUpdate.AppendLine("`" + strField_T02 + "` = @" + strField_T02 + ", "); }
			if (nFeildUse_T03) { strProductUpdate.AppendLine("`" + strField_T03 + "` = @" + strField_T03 + ", "); }
			if (nFeildUse_T04) { strProductUpdate.AppendLine("`" + strField_T04 + "` = @" + strField_T04 + ", "); }
			if (nFeildUse_T05) { strProductUpdate.AppendLine("`" + strField_T05 + "` = @" + strField_T05 + ", "); }
			if (nFeildUse_T06) { strProductUpdate.AppendLine("`" + strField_T06 + "` = @" + strField_T06 + ", "); }
			if (nFeildUse_T07) { strProductUpdate.AppendLine("`" + strField_T07 + "` = @" + strField_T07 + ", "); }
			if (nFeildUse_T08) { strProductUpdate.AppendLine("`" + strField_T08 + "` = @" + strField_T08 + ", "); }
			if (nFeildUse_T09) { strProductUpdate.AppendLine("`" + strField_T09 + "` = @" + strField_T09 + ", "); }
			if (nFeildUse_T10) { strProductUpdate.AppendLine("`" + strField_T10 + "` = @" + strField_T10 + ", "); }
			if (nFeildUse_T11) { strProductUpdate.AppendLine("`" + strField_T11 + "` = @" + strField_T11 + ", "); }
			if (nFeildUse_T12) { strProductUpdate.AppendLine("`" + strField_T12 + "` = @" + strField_T12 + ", "); }
			if (nFeildUse_T13) { strProductUpdate.AppendLine("`" + strField_T13 + "` = @" + strField_T13 + ", "); }
			if (nFeildUse_T14) { strProductUpdate.AppendLine("`" + strField_T14 + "` = @" + strField_T14 + ", "); }
			if (nFeildUse_T15) { strProductUpdate.AppendLine("`" + strField_T15 + "` = @" + strField_T15 + ", "); }
			if (nFeildUse_T16) { strProductUpdate.AppendLine("`" + strField_T16 + "` = @" + strField_T16 + ", "); }
			if (nFeildUse_T17) { strProductUpdate.AppendLine("`" + strField_T17 + "` = @" + strField_T17 + ", "); }
			if (nFeildUse_T18) { strProductUpdate.AppendLine("`" + strField_T18 + "` = @" + strField_T18 + ", "); }
			if (nFeildUse_T19) { strProductUpdate.AppendLine("`" + strField_T19 + "` = @" + strField_T19 + ", "); }
			if (nFeildUse_T20) { strProductUpdate.AppendLine("`" + strField_T20 + "` = @" + strField_T20 + ", "); }
			// Numeric SET entries follow the text entries, matching the order of the parameters
			// added below.
			if (nFeildUse_N01) { strProductUpdate.AppendLine("`" + strField_N01 + "` = @" + strField_N01 + ", "); }
			if (nFeildUse_N02) { strProductUpdate.AppendLine("`" + strField_N02 + "` = @" + strField_N02 + ", "); }
			if (nFeildUse_N03) { strProductUpdate.AppendLine("`" + strField_N03 + "` = @" + strField_N03 + ", "); }
			if (nFeildUse_N04) { strProductUpdate.AppendLine("`" + strField_N04 + "` = @" + strField_N04 + ", "); }
			if (nFeildUse_N05) { strProductUpdate.AppendLine("`" + strField_N05 + "` = @" + strField_N05 + ", "); }
			if (nFeildUse_N06) { strProductUpdate.AppendLine("`" + strField_N06 + "` = @" + strField_N06 + ", "); }
			if (nFeildUse_N07) { strProductUpdate.AppendLine("`" + strField_N07 + "` = @" + strField_N07 + ", "); }
			if (nFeildUse_N08) { strProductUpdate.AppendLine("`" + strField_N08 + "` = @" + strField_N08 + ", "); }
			if (nFeildUse_N09) { strProductUpdate.AppendLine("`" + strField_N09 + "` = @" + strField_N09 + ", "); }
			if (nFeildUse_N10) { strProductUpdate.AppendLine("`" + strField_N10 + "` = @" + strField_N10 + ", "); }
			if (nFeildUse_N11) { strProductUpdate.AppendLine("`" + strField_N11 + "` = @" + strField_N11 + ", "); }
			if (nFeildUse_N12) { strProductUpdate.AppendLine("`" + strField_N12 + "` = @" + strField_N12 + ", "); }
			if (nFeildUse_N13) { strProductUpdate.AppendLine("`" + strField_N13 + "` = @" + strField_N13 + ", "); }
			if (nFeildUse_N14) { strProductUpdate.AppendLine("`" + strField_N14 + "` = @" + strField_N14 + ", "); }
			if (nFeildUse_N15) { strProductUpdate.AppendLine("`" + strField_N15 + "` = @" + strField_N15 + ", "); }
			if (nFeildUse_N16) { strProductUpdate.AppendLine("`" + strField_N16 + "` = @" + strField_N16 + ", "); }
			if (nFeildUse_N17) { strProductUpdate.AppendLine("`" + strField_N17 + "` = @" + strField_N17 + ", "); }
			if (nFeildUse_N18) { strProductUpdate.AppendLine("`" + strField_N18 + "` = @" + strField_N18 + ", "); }
			if (nFeildUse_N19) { strProductUpdate.AppendLine("`" + strField_N19 + "` = @" + strField_N19 + ", "); }
			if (nFeildUse_N20) { strProductUpdate.AppendLine("`" + strField_N20 + "` = @" + strField_N20 + ", "); }
			// Date SET entries exist only for dates not equal to MinValue, because the flags were
			// recomputed above.
			if (nFeildUse_D01) { strProductUpdate.AppendLine("`" + strField_D01 + "` = @" + strField_D01 + ", "); }
			if (nFeildUse_D02) { strProductUpdate.AppendLine("`" + strField_D02 + "` = @" + strField_D02 + ", "); }
			if (nFeildUse_D03) { strProductUpdate.AppendLine("`" + strField_D03 + "` = @" + strField_D03 + ", "); }
			if (nFeildUse_D04) { strProductUpdate.AppendLine("`" + strField_D04 + "` = @" + strField_D04 + ", "); }
			if (nFeildUse_D05) { strProductUpdate.AppendLine("`" + strField_D05 + "` = @" + strField_D05 + ", "); }
			if (nFeildUse_D06) { strProductUpdate.AppendLine("`" + strField_D06 + "` = @" + strField_D06 + ", "); }
			if (nFeildUse_D07) { strProductUpdate.AppendLine("`" + strField_D07 + "` = @" + strField_D07 + ", "); }
			if (nFeildUse_D08) { strProductUpdate.AppendLine("`" + strField_D08 + "` = @" + strField_D08 + ", "); }
			if (nFeildUse_D09) { strProductUpdate.AppendLine("`" + strField_D09 + "` = @" + strField_D09 + ", "); }
			if (nFeildUse_D10) { strProductUpdate.AppendLine("`" + strField_D10 + "` = @" + strField_D10 + ", "); }
			if (nFeildUse_D11) { strProductUpdate.AppendLine("`" + strField_D11 + "` = @" + strField_D11 + ", "); }
			if (nFeildUse_D12) { strProductUpdate.AppendLine("`" + strField_D12 + "` = @" + strField_D12 + ", "); }
			if (nFeildUse_D13) { strProductUpdate.AppendLine("`" + strField_D13 + "` = @" + strField_D13 + ", "); }
			if (nFeildUse_D14) { strProductUpdate.AppendLine("`" + strField_D14 + "` = @" + strField_D14 + ", "); }
			if (nFeildUse_D15) { strProductUpdate.AppendLine("`" + strField_D15 + "` = @" + strField_D15 + ", "); }
			if (nFeildUse_D16) { strProductUpdate.AppendLine("`" + strField_D16 + "` = @" + strField_D16 + ", "); }
			if (nFeildUse_D17) { strProductUpdate.AppendLine("`" + strField_D17 + "` = @" + strField_D17 + ", "); }
			if (nFeildUse_D18) { strProductUpdate.AppendLine("`" + strField_D18 + "` = @" + strField_D18 + ", "); }
			if (nFeildUse_D19) { strProductUpdate.AppendLine("`" + strField_D19 + "` = @" + strField_D19 + ", "); }
			if (nFeildUse_D20) { strProductUpdate.AppendLine("`" + strField_D20 + "` = @" + strField_D20 + ", "); }
			// Memo SET entries come after the dates.
			if (nFeildUse_M01) { strProductUpdate.AppendLine("`" + strField_M01 + "` = @" + strField_M01 + ", "); }
			if (nFeildUse_M02) { strProductUpdate.AppendLine("`" + strField_M02 + "` = @" + strField_M02 + ", "); }
			if (nFeildUse_M03) { strProductUpdate.AppendLine("`" + strField_M03 + "` = @" + strField_M03 + ", "); }
			if (nFeildUse_M04) { strProductUpdate.AppendLine("`" + strField_M04 + "` = @" + strField_M04 + ", "); }
			if (nFeildUse_M05) { strProductUpdate.AppendLine("`" + strField_M05 + "` = @" + strField_M05 + ", "); }
			if (nFeildUse_M06) { strProductUpdate.AppendLine("`" + strField_M06 + "` = @" + strField_M06 + ", "); }
			if (nFeildUse_M07) { strProductUpdate.AppendLine("`" + strField_M07 + "` = @" + strField_M07 + ", "); }
			if (nFeildUse_M08) { strProductUpdate.AppendLine("`" + strField_M08 + "` = @" + strField_M08 + ", "); }
			if (nFeildUse_M09) { strProductUpdate.AppendLine("`" + strField_M09 + "` = @" + strField_M09 + ", "); }
			if (nFeildUse_M10) { strProductUpdate.AppendLine("`" + strField_M10 + "` = @" + strField_M10 + ", "); }
			if (nFeildUse_M11) { strProductUpdate.AppendLine("`" + strField_M11 + "` = @" + strField_M11 + ", "); }
			if (nFeildUse_M12) { strProductUpdate.AppendLine("`" + strField_M12 + "` = @" + strField_M12 + ", "); }
			if (nFeildUse_M13) { strProductUpdate.AppendLine("`" + strField_M13 + "` = @" + strField_M13 + ", "); }
			if (nFeildUse_M14) { strProductUpdate.AppendLine("`" + strField_M14 + "` = @" + strField_M14 + ", "); }
			if (nFeildUse_M15) { strProductUpdate.AppendLine("`" + strField_M15 + "` = @" + strField_M15 + ", "); }
			if (nFeildUse_M16) { strProductUpdate.AppendLine("`" + strField_M16 + "` = @" + strField_M16 + ", "); }
			if (nFeildUse_M17) { strProductUpdate.AppendLine("`" + strField_M17 + "` = @" + strField_M17 + ", "); }
			if (nFeildUse_M18) { strProductUpdate.AppendLine("`" + strField_M18 + "` = @" + strField_M18 + ", "); }
			if (nFeildUse_M19) { strProductUpdate.AppendLine("`" + strField_M19 + "` = @" + strField_M19 + ", "); }
			if (nFeildUse_M20) { strProductUpdate.AppendLine("`" + strField_M20 + "` = @" + strField_M20 + ", "); }
			// Currency SET entries come after the memos.
			if (nFeildUse_C01) { strProductUpdate.AppendLine("`" + strField_C01 + "` = @" + strField_C01 + ", "); }
			if (nFeildUse_C02) { strProductUpdate.AppendLine("`" + strField_C02 + "` = @" + strField_C02 + ", "); }
			if (nFeildUse_C03) { strProductUpdate.AppendLine("`" + strField_C03 + "` = @" + strField_C03 + ", "); }
			if (nFeildUse_C04) { strProductUpdate.AppendLine("`" + strField_C04 + "` = @" + strField_C04 + ", "); }
			if (nFeildUse_C05) { strProductUpdate.AppendLine("`" + strField_C05 + "` = @" + strField_C05 + ", "); }
			if (nFeildUse_C06) { strProductUpdate.AppendLine("`" + strField_C06 + "` = @" + strField_C06 + ", "); }
			if (nFeildUse_C07) { strProductUpdate.AppendLine("`" + strField_C07 + "` = @" + strField_C07 + ", "); }
			if (nFeildUse_C08) { strProductUpdate.AppendLine("`" + strField_C08 + "` = @" + strField_C08 + ", "); }
			if (nFeildUse_C09) { strProductUpdate.AppendLine("`" + strField_C09 + "` = @" + strField_C09 + ", "); }
			if (nFeildUse_C10) { strProductUpdate.AppendLine("`" + strField_C10 + "` = @" + strField_C10 + ", "); }
			if (nFeildUse_C11) { strProductUpdate.AppendLine("`" + strField_C11 + "` = @" + strField_C11 + ", "); }
			if (nFeildUse_C12) { strProductUpdate.AppendLine("`" + strField_C12 + "` = @" + strField_C12 + ", "); }
			if (nFeildUse_C13) { strProductUpdate.AppendLine("`" + strField_C13 + "` = @" + strField_C13 + ", "); }
			if (nFeildUse_C14) { strProductUpdate.AppendLine("`" + strField_C14 + "` = @" + strField_C14 + ", "); }
			if (nFeildUse_C15) { strProductUpdate.AppendLine("`" + strField_C15 + "` = @" + strField_C15 + ", "); }
			if (nFeildUse_C16) { strProductUpdate.AppendLine("`" + strField_C16 + "` = @" + strField_C16 + ", "); }
			if (nFeildUse_C17) { strProductUpdate.AppendLine("`" + strField_C17 + "` = @" + strField_C17 + ", "); }
			if (nFeildUse_C18) { strProductUpdate.AppendLine("`" + strField_C18 + "` = @" + strField_C18 + ", "); }
			if (nFeildUse_C19) { strProductUpdate.AppendLine("`" + strField_C19 + "` = @" + strField_C19 + ", "); }
			if (nFeildUse_C20) { strProductUpdate.AppendLine("`" + strField_C20 + "` = @" + strField_C20 + ", "); }
			// OLE SET entries are the last optional group, just before the ID entry.
			if (nFeildUse_OLE01) { strProductUpdate.AppendLine("`" + strField_OLE01 + "` = @" + strField_OLE01 + ", "); }
			if (nFeildUse_OLE02) { strProductUpdate.AppendLine("`" + strField_OLE02 + "` = @" + strField_OLE02 + ", "); }
			if (nFeildUse_OLE03) { strProductUpdate.AppendLine("`" + strField_OLE03 + "` = @" + strField_OLE03 + ", "); }
			if (nFeildUse_OLE04) { strProductUpdate.AppendLine("`" + strField_OLE04 + "` = @" + strField_OLE04 + ", "); }
			if (nFeildUse_OLE05) { strProductUpdate.AppendLine("`" + strField_OLE05 + "` = @" + strField_OLE05 + ", "); }
			if (nFeildUse_OLE06) { strProductUpdate.AppendLine("`" + strField_OLE06 + "` = @" + strField_OLE06 + ", "); }
			if (nFeildUse_OLE07) { strProductUpdate.AppendLine("`" + strField_OLE07 + "` = @" + strField_OLE07 + ", "); }
			if (nFeildUse_OLE08) { strProductUpdate.AppendLine("`" + strField_OLE08 + "` = @" + strField_OLE08 + ", "); }
			if (nFeildUse_OLE09) { strProductUpdate.AppendLine("`" + strField_OLE09 + "` = @" + strField_OLE09 + ", "); }
			if (nFeildUse_OLE10) { strProductUpdate.AppendLine("`" + strField_OLE10 + "` = @" + strField_OLE10 + ", "); }
			// ID is set to its own value. This entry carries no comma, which closes the SET list.
			strProductUpdate.AppendLine("`" + strField_ID + "` = @" + strField_ID + " ");
			// The row is located by strField_ID with the same parameter name as the SET entry.
			// Unlike the SET list, the column name here is not wrapped in backticks.
			strProductUpdate.AppendLine("where " + strField_ID + " = @" + strField_ID);

			//命令発行
			m_adptProduct.UpdateCommand = new OleDbCommand(strProductUpdate.ToString(), m_Connection);
			//パラメータの追加・入力VALUE　T
			if (nFeildUse_T01) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T01, OleDbType.Char)).Value = strValue_T01; }
			// Values are fixed on the parameters, so Update applies them to every Modified row in
			// the table. Only Rows[0] was changed above.
			if (nFeildUse_T02) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T02, OleDbType.Char)).Value = strValue_T02; }
			if (nFeildUse_T03) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T03, OleDbType.Char)).Value = strValue_T03; }
			if (nFeildUse_T04) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T04, OleDbType.Char)).Value = strValue_T04; }
			if (nFeildUse_T05) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T05, OleDbType.Char)).Value = strValue_T05; }
			if (nFeildUse_T06) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T06, OleDbType.Char)).Value = strValue_T06; }
			if (nFeildUse_T07) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T07, OleDbType.Char)).Value = strValue_T07; }
			if (nFeildUse_T08) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T08, OleDbType.Char)).Value = strValue_T08; }
			if (nFeildUse_T09) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T09, OleDbType.Char)).Value = strValue_T09; }
			if (nFeildUse_T10) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T10, OleDbType.Char)).Value = strValue_T10; }
			if (nFeildUse_T11) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T11, OleDbType.Char)).Value = strValue_T11; }
			if (nFeildUse_T12) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T12, OleDbType.Char)).Value = strValue_T12; }
			if (nFeildUse_T13) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T13, OleDbType.Char)).Value = strValue_T13; }
			if (nFeildUse_T14) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T14, OleDbType.Char)).Value = strValue_T14; }
			if (nFeildUse_T15) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T15, OleDbType.Char)).Value = strValue_T15; }
			if (nFeildUse_T16) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T16, OleDbType.Char)).Value = strValue_T16; }
			if (nFeildUse_T17) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T17, OleDbType.Char)).Value = strValue_T17; }
			if (nFeildUse_T18) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T18, OleDbType.Char)).Value = strValue_T18; }
			if (nFeildUse_T19) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T19, OleDbType.Char)).Value = strValue_T19; }
			if (nFeildUse_T20) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_T20, OleDbType.Char)).Value = strValue_T20; }
			//パラメータの追加・入力VALUE　N
			if (nFeildUse_N01) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N01, OleDbType.Char)).Value = decValue_N01; }
			// Numeric values are declared as OleDbType.Char, as in the insert builder.
			if (nFeildUse_N02) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N02, OleDbType.Char)).Value = decValue_N02; }
			if (nFeildUse_N03) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N03, OleDbType.Char)).Value = decValue_N03; }
			if (nFeildUse_N04) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N04, OleDbType.Char)).Value = decValue_N04; }
			if (nFeildUse_N05) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N05, OleDbType.Char)).Value = decValue_N05; }
			if (nFeildUse_N06) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N06, OleDbType.Char)).Value = decValue_N06; }
			if (nFeildUse_N07) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N07, OleDbType.Char)).Value = decValue_N07; }
			if (nFeildUse_N08) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N08, OleDbType.Char)).Value = decValue_N08; }
			if (nFeildUse_N09) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N09, OleDbType.Char)).Value = decValue_N09; }
			if (nFeildUse_N10) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N10, OleDbType.Char)).Value = decValue_N10; }
			if (nFeildUse_N11) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N11, OleDbType.Char)).Value = decValue_N11; }
			if (nFeildUse_N12) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N12, OleDbType.Char)).Value = decValue_N12; }
			if (nFeildUse_N13) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N13, OleDbType.Char)).Value = decValue_N13; }
			if (nFeildUse_N14) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N14, OleDbType.Char)).Value = decValue_N14; }
			if (nFeildUse_N15) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N15, OleDbType.Char)).Value = decValue_N15; }
			if (nFeildUse_N16) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N16, OleDbType.Char)).Value = decValue_N16; }
			if (nFeildUse_N17) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N17, OleDbType.Char)).Value = decValue_N17; }
			if (nFeildUse_N18) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N18, OleDbType.Char)).Value = decValue_N18; }
			if (nFeildUse_N19) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N19, OleDbType.Char)).Value = decValue_N19; }
			if (nFeildUse_N20) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_N20, OleDbType.Char)).Value = decValue_N20; }
			//パラメータの追加・入力VALUE　D
			if (nFeildUse_D01) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D01, OleDbType.Char)).Value = dtValue_D01; }
			// Only this date line also tests dtValue_D02 against DateTime.MinValue. nFeildUse_D02
			// was just recomputed from that same value, so the extra test passes exactly when the
			// flag is true, and D02 still gets one parameter matching its SET entry.
			if (nFeildUse_D02 && dtValue_D02 != DateTime.MinValue) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D02, OleDbType.Char)).Value = dtValue_D02; }
			if (nFeildUse_D03) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D03, OleDbType.Char)).Value = dtValue_D03; }
			if (nFeildUse_D04) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D04, OleDbType.Char)).Value = dtValue_D04; }
			if (nFeildUse_D05) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D05, OleDbType.Char)).Value = dtValue_D05; }
			if (nFeildUse_D06) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D06, OleDbType.Char)).Value = dtValue_D06; }
			if (nFeildUse_D07) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D07, OleDbType.Char)).Value = dtValue_D07; }
			if (nFeildUse_D08) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D08, OleDbType.Char)).Value = dtValue_D08; }
			if (nFeildUse_D09) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D09, OleDbType.Char)).Value = dtValue_D09; }
			if (nFeildUse_D10) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D10, OleDbType.Char)).Value = dtValue_D10; }
			if (nFeildUse_D11) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D11, OleDbType.Char)).Value = dtValue_D11; }
			if (nFeildUse_D12) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D12, OleDbType.Char)).Value = dtValue_D12; }
			if (nFeildUse_D13) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D13, OleDbType.Char)).Value = dtValue_D13; }
			if (nFeildUse_D14) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D14, OleDbType.Char)).Value = dtValue_D14; }
			if (nFeildUse_D15) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D15, OleDbType.Char)).Value = dtValue_D15; }
			if (nFeildUse_D16) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D16, OleDbType.Char)).Value = dtValue_D16; }
			if (nFeildUse_D17) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D17, OleDbType.Char)).Value = dtValue_D17; }
			if (nFeildUse_D18) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D18, OleDbType.Char)).Value = dtValue_D18; }
			if (nFeildUse_D19) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D19, OleDbType.Char)).Value = dtValue_D19; }
			if (nFeildUse_D20) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_D20, OleDbType.Char)).Value = dtValue_D20; }
			//パラメータの追加・入力VALUE　M
			if (nFeildUse_M01) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M01, OleDbType.Char)).Value = strValue_M01; }
			// Memo text is bound as Char, with its size taken from the string.
			if (nFeildUse_M02) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M02, OleDbType.Char)).Value = strValue_M02; }
			if (nFeildUse_M03) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M03, OleDbType.Char)).Value = strValue_M03; }
			if (nFeildUse_M04) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M04, OleDbType.Char)).Value = strValue_M04; }
			if (nFeildUse_M05) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M05, OleDbType.Char)).Value = strValue_M05; }
			if (nFeildUse_M06) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M06, OleDbType.Char)).Value = strValue_M06; }
			if (nFeildUse_M07) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M07, OleDbType.Char)).Value = strValue_M07; }
			if (nFeildUse_M08) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M08, OleDbType.Char)).Value = strValue_M08; }
			if (nFeildUse_M09) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M09, OleDbType.Char)).Value = strValue_M09; }
			if (nFeildUse_M10) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M10, OleDbType.Char)).Value = strValue_M10; }
			if (nFeildUse_M11) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M11, OleDbType.Char)).Value = strValue_M11; }
			if (nFeildUse_M12) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M12, OleDbType.Char)).Value = strValue_M12; }
			if (nFeildUse_M13) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M13, OleDbType.Char)).Value = strValue_M13; }
			if (nFeildUse_M14) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M14, OleDbType.Char)).Value = strValue_M14; }
			if (nFeildUse_M15) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M15, OleDbType.Char)).Value = strValue_M15; }
			if (nFeildUse_M16) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M16, OleDbType.Char)).Value = strValue_M16; }
			if (nFeildUse_M17) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M17, OleDbType.Char)).Value = strValue_M17; }
			if (nFeildUse_M18) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M18, OleDbType.Char)).Value = strValue_M18; }
			if (nFeildUse_M19) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M19, OleDbType.Char)).Value = strValue_M19; }
			if (nFeildUse_M20) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_M20, OleDbType.Char)).Value = strValue_M20; }
			//パラメータの追加・入力VALUE　C
			if (nFeildUse_C01) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C01, OleDbType.Currency)).Value = decValue_C01; }
			// Currency parameters use OleDbType.Currency with the decimal field.
			if (nFeildUse_C02) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C02, OleDbType.Currency)).Value = decValue_C02; }
			if (nFeildUse_C03) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C03, OleDbType.Currency)).Value = decValue_C03; }
			if (nFeildUse_C04) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C04, OleDbType.Currency)).Value = decValue_C04; }
			if (nFeildUse_C05) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C05, OleDbType.Currency)).Value = decValue_C05; }
			if (nFeildUse_C06) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C06, OleDbType.Currency)).Value = decValue_C06; }
			if (nFeildUse_C07) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C07, OleDbType.Currency)).Value = decValue_C07; }
			if (nFeildUse_C08) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C08, OleDbType.Currency)).Value = decValue_C08; }
			if (nFeildUse_C09) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C09, OleDbType.Currency)).Value = decValue_C09; }
			if (nFeildUse_C10) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C10, OleDbType.Currency)).Value = decValue_C10; }
			if (nFeildUse_C11) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C11, OleDbType.Currency)).Value = decValue_C11; }
			if (nFeildUse_C12) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C12, OleDbType.Currency)).Value = decValue_C12; }
			if (nFeildUse_C13) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C13, OleDbType.Currency)).Value = decValue_C13; }
			if (nFeildUse_C14) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C14, OleDbType.Currency)).Value = decValue_C14; }
			if (nFeildUse_C15) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C15, OleDbType.Currency)).Value = decValue_C15; }
			if (nFeildUse_C16) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C16, OleDbType.Currency)).Value = decValue_C16; }
			if (nFeildUse_C17) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C17, OleDbType.Currency)).Value = decValue_C17; }
			if (nFeildUse_C18) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C18, OleDbType.Currency)).Value = decValue_C18; }
			if (nFeildUse_C19) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C19, OleDbType.Currency)).Value = decValue_C19; }
			if (nFeildUse_C20) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_C20, OleDbType.Currency)).Value = decValue_C20; }
			//パラメータの追加・入力VALUE　OLE
			if (nFeildUse_OLE01) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE01, OleDbType.Binary)).Value = objValue_OLE01; }
			// OLE parameters use OleDbType.Binary with the stored object.
			if (nFeildUse_OLE02) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE02, OleDbType.Binary)).Value = objValue_OLE02; }
			if (nFeildUse_OLE03) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE03, OleDbType.Binary)).Value = objValue_OLE03; }
			if (nFeildUse_OLE04) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE04, OleDbType.Binary)).Value = objValue_OLE04; }
			if (nFeildUse_OLE05) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE05, OleDbType.Binary)).Value = objValue_OLE05; }
			if (nFeildUse_OLE06) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE06, OleDbType.Binary)).Value = objValue_OLE06; }
			if (nFeildUse_OLE07) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE07, OleDbType.Binary)).Value = objValue_OLE07; }
			if (nFeildUse_OLE08) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE08, OleDbType.Binary)).Value = objValue_OLE08; }
			if (nFeildUse_OLE09) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE09, OleDbType.Binary)).Value = objValue_OLE09; }
			// The ID parameter is added after this, last, matching the ID entry at the end of the
			// SET list.
			if (nFeildUse_OLE10) { m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_OLE10, OleDbType.Binary)).Value = objValue_OLE10; }
			//パラメータの追加・入力VALUE　ID
			m_adptProduct.UpdateCommand.Parameters.Add(new OleDbParameter("@" + strField_ID, OleDbType.Char)).Value = strValue_ID;

		}

		/// <summary>
		/// SetDataをデータセットに落とす
		/// </summary>
		public void DataBaseDeleteDataSet()
		{
			//ADODataSetの挿入テーブル
			m_tblProduct = m_dsProduct.Tables[strDBTableName];

			// Only the SQL and one fixed-value parameter are prepared here. Marking the row as
			// deleted happens in the loop below.
			string strProductDelete;
			//コマンド実行本体
			//パラメタライズド
			//パラメタライズドクエリ
			strProductDelete = "DELETE FROM " + strDBTableName + " WHERE " + strField_ID + "= @" + strField_ID;

			//命令発行
			m_adptProduct.DeleteCommand = new OleDbCommand(strProductDelete, m_Connection);
			//パラメータの追加・入力VALUE　ID
			m_adptProduct.DeleteCommand.Parameters.Add(new OleDbParameter("@" + strField_ID, OleDbType.WChar)).Value = strValue_ID;

			//テーブルの行をスキャンする
			DataRowCollection drows = m_tblProduct.Rows;
			// The count is taken before the loop. Delete on a row loaded from the database only
			// marks it, so the count does not change during the scan.
			int nRow = m_tblProduct.Rows.Count;
			// The cast requires the ID cell to hold a string; a numeric key column or a null ID
			// cell throws InvalidCastException. If no row matches, nothing is marked, and the
			// later Update returns 0.
			for (int i = 0; i < nRow; i++)
			{
				//指定IDの行があったら削除する
				if ((string)drows[i][strField_ID] == strValue_ID)
				{
					// Delete marks a row that came from the database as Deleted, and the adapter
					// then runs DeleteCommand for it. A row added in memory and never saved would
					// be removed outright instead.
					drows[i].Delete();
					// The loop stops at the first match, so at most one row is marked even if
					// several rows share the ID.
					break;
				}
			}
		}

		/// <summary>
		/// SetDataをデータセットに落とす
		/// </summary>
		public void Selling_DataBaseAllDeleteDataSet()
		{
			//ADODataSetの挿入テーブル
			m_tblProduct = m_dsProduct.Tables[strDBTableName];

			// This works on every row the last fill loaded. After GetDataAllSet that is the whole
			// table; after GetDataSet it is only the rows with the chosen ID.
			string strProductDelete;
			//コマンド実行本体
			// The adapter runs the command once for each deleted row, so each run deletes that
			// row by its own ID.
			strProductDelete = "DELETE FROM " + strDBTableName + " WHERE " + strField_ID + "= @" + strField_ID;

			//命令発行
			m_adptProduct.DeleteCommand = new OleDbCommand(strProductDelete, m_Connection);
			// The parameter here is bound to strField_ID through SourceColumn, with size 0,
			// instead of a fixed value. Each execution therefore takes its ID from the deleted row
			// being processed.
			m_adptProduct.DeleteCommand.Parameters.Add(new OleDbParameter("@" + strField_ID, OleDbType.WChar, 0, strField_ID));

			//テーブルの行をスキャンする
			DataRowCollection drows = m_tblProduct.Rows;
			// The count is read once. Rows loaded by a fill stay in the collection when marked
			// Deleted, so the indexes stay valid while the loop runs.
			int nRow = m_tblProduct.Rows.Count;
			// Every row is marked, so the following Update runs one DELETE per loaded row.
			for (int i = 0; i < nRow; i++)
			{
				//全行削除する
				drows[i].Delete();
			}
		}

		/// <summary>
		/// データベース参照
		/// </summary>
		/// <returns></returns>
		public int DataBaseInsert()
		{
			//事前初期化
			DataBaseInsertDataSet();

			//実行本体
			return UpDateOleDbDataAdapter();
		}
		/// <summary>
		/// データベース参照
		/// </summary>
		/// <returns></returns>
		public int DataBaseUpdate()
		{
			//事前初期化
			DataBaseUpDateDataSet();

			//実行本体
			return UpDateOleDbDataAdapter();
		}
		/// <summary>
		/// データベース参照
		/// </summary>
		/// <returns></returns>
		public int DataBaseDelete()
		{
			//事前初期化
			DataBaseDeleteDataSet();

			//実行本体
			return UpDateOleDbDataAdapter();
		}

		/// <summary>
		/// キーフィールドのレコードが存在するか確認する
		/// </summary>
		/// <returns>取得件数</returns>
		public int DataBaseOnSelect()
		{
			// Same lookup as GetDataSet, but it fills a local DataSet. The rows kept for insert,
			// update and delete are therefore left untouched.
			string strSelectSQL = "Select * From " + strDBTableName + " WHERE " + strField_ID + "= @" + strField_ID;

			// This replaces the adapter's SelectCommand, so a later Fill through m_adptProduct
			// runs this query.
			m_adptProduct.SelectCommand = new OleDbCommand(strSelectSQL, m_Connection);

			//パラメータの追加
			OleDbParameter paramItem = m_adptProduct.SelectCommand.Parameters.Add(new OleDbParameter("@" + strField_ID, OleDbType.WChar));
			// strValue_ID must hold the key to look for before this call.
			paramItem.Value = strValue_ID;

			// Returns -1 when Fill throws, otherwise the number of rows with this ID. 0 means no
			// such record exists.
			int nSelectData = -1;
			// Only the count leaves this method. The DataSet and its rows are dropped on return.
			System.Data.DataSet ds = new System.Data.DataSet();
			// Select * brings back every column whatever the nFeildUse flags say, because only the
			// row count is used.
			try
			{
				//レコード査索実行
				nSelectData = m_adptProduct.Fill(ds, strDBTableName);
			}
			catch (SystemException ex)
			{
				// No message box is shown. A failure and an absent record differ only in the
				// result, -1 versus 0.
				OutputLog("レコード有無確認[DataBaseOnSelect]エラー(" + ex.Message + ")");
			}
			// The result line is logged on both paths.
			OutputLog("レコード有無確認[DataBaseOnSelect]結果(OleDbDataAdapter.Fill:" + nSelectData.ToString() + ")");
			// A value of 1 or more means at least one row with this ID exists.
			return nSelectData;
		}


        #endregion


        #region ログ処理関連

        /// <summary>
        /// ログ書き出し
        /// </summary>
        /// <param name="strOutputLogMessage"></param>
        /// <returns></returns>
        private bool OutputLog(string strOutputLogMessage)
        {
            //ログを保存しない時はすぐに終了する
            if (!nOutputLog) { return true; }
            //常にOKで終了させる
            bool nReturn = false;
            //フアイル情報収得
            System.IO.FileInfo fi = new System.IO.FileInfo(strOutputLogFileName);
            //存在しないとき
            if (!fi.Directory.Exists)
            {
                // Creating the directory happens outside the try block, so an error here
                // propagates to the caller of the database method.
                fi.Directory.Create();
            }
            //日付付出力ファイル設定
            System.IO.StreamWriter objStreamWriter = null;
            // The FileInfo and directory steps before this run outside the try, so with logging
            // on, an empty or invalid strOutputLogFileName throws and the database method that was
            // logging fails with it. Creating the writer inside the try means a locked or
            // unwritable file only skips this log line.
            try
            {
                // true opens the file for appending, so each call adds one line and earlier lines
                // are kept.
                objStreamWriter = new System.IO.StreamWriter(strOutputLogFileName, true);
                //ログの一行を作成する
                string strFunctionLog = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                // Each line is the local time in yyyy/MM/dd HH:mm:ss form, then a tab, then the
                // message.
                strFunctionLog += "\t" + strOutputLogMessage;
                // The writer uses its default UTF-8 encoding, which keeps the Japanese message
                // text intact. WriteLine ends the entry with the platform newline.
                objStreamWriter.WriteLine(strFunctionLog);
            }
            catch 
            {
                //書込失敗は無視する
            }
            finally
            {
                // Write errors are swallowed above and nReturn is set in finally, so this method
                // returns true on every path that reaches the end.
                if (objStreamWriter != null)
                {
                    //リソース解放漏れ防止
                    objStreamWriter.Close();
                }
                //正常終了
                nReturn = true;
            }//finallyの終わり
            // Every caller in this class ignores this value.
            return nReturn;
        }
        #endregion
    }
}
