using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Evnovex
{
    /// <summary>
    /// パブリック値（画面・設定・取得データの共通値）
    /// </summary>
    public class PublicValue
    {
        public enum enumSerialFlg { Trial, Product }

        // データベースのN03
        public enum enumShippingStatus { NotShipping, ShipPreparation, Shipping, Delivered }

        // データベースのN02
        public enum enumClickPost_LabelPrint { Print, Printed, NotPrint }

        public enum enumOperationTargetMode { NotInternalNumber_CheckOn, InternalNumber_CheckOn, ExistTrackingNumber_CheckOn, LabelPrint_CheckOn, LabelPrinted_CheckOn }

        // レジストリのClickPostLabelPrint
        public enum enumLabelPrintMode { OneLabelPrint, MultiLabelPrint }

        // CSVファイル取込の列番号
        public enum enumCsvFileImportField { ArticleProduct, DestinationZipCode, DestinationAddress1, DestinationAddress2, DestinationAddress3, DestinationAddress4, DestinationName, DestinationHonorific }

        // クリックポスト発送情報
        public struct stInfoClickPostShipping
        {
            public bool Check;
            public string ShippingInternalNumber;
            public DateTime? RegistDateTime;
            public string ShippingTrackingNumberURL;
            public string ShippingTrackingNumber;
            public string ShippingTrackingNumberMultiPrint;
            public string ArticleProduct;
            public string DestinationZipCode;
            public string DestinationAddress;
            public string DestinationName;
            public string DestinationHonorific;
            public string ClickPost_LabelPrint;
            /// <summary>
            /// Enum form of the ClickPost_LabelPrint text. Keep both set to the same state.
            /// </summary>
            public enumClickPost_LabelPrint ClickPost_LabelPrintTag;
            public string ShippingExpenses;
            /// <summary>
            /// Null when absent. Check HasValue before reading Value, which throws on null.
            /// </summary>
            public DateTime? LabelExpirationDate;
            public string ShippingStatus;
            public enumShippingStatus ShippingStatusTag;
            public string Note;
            public string RowTag;
        }

        // お届け先情報ページ
        public struct stClickPostShowHistoryInfo
        {
            public string strDestinationZipCode;
            public string strDestinationAddress;
            public string strDestinationName;
            public string strDestinationHonorific;
        }

        // ラベル情報ページ
        public struct stClickPostUseRefrainInfo
        {
            public string ShippingTrackingNumber;
            public string ShippingExpenses;
            public DateTime? LabelExpirationDate;
            public string Note;
        }

        // 設定（レジストリ保存）
        public class OptionData
        {
            public bool SaveDataBaseApplicationClose;
            public bool HTMLSourceOutput;
            public string PrinterName = "";
            public string CsvFileImport_FirstRowField = "0";
            public string DestinationHonorific = "0";
            public string DataBaseFolder = "";
            public string PrintFileSaveFolder = "";
            /// <summary>
            /// Holds the enumLabelPrintMode value as an int, with OneLabelPrint as 0. Reordering
            /// that enum changes what a stored setting means.
            /// </summary>
            public int ClickPostLabelPrint = (int)enumLabelPrintMode.OneLabelPrint;
        }

        public struct ClickPost_LabelPrintData
        {
            public string strClickPost_LabelPrint_NotPrint;
            public string strClickPost_LabelPrint_Print;
            public string strClickPost_LabelPrint_Printed;

            public void SetInitialData()
            {
                strClickPost_LabelPrint_NotPrint = "印刷不可";
                strClickPost_LabelPrint_Print = "印刷";
                strClickPost_LabelPrint_Printed = "印刷済";
            }
        }

        public struct DestinationHonorificData
        {
            public string strDestinationHonorific_Mr;
            public string strDestinationHonorific_Dear;

            public void SetInitialData()
            {
                strDestinationHonorific_Mr = "様";
                strDestinationHonorific_Dear = "御中";
            }
        }

        public struct ShippingStatusData
        {
            public string strNotShipping;
            public string strShipPreparation;
            public string strShipping;
            public string strDelivered;

            public void SetInitialData()
            {
                strNotShipping = "未発送";
                strShipPreparation = "発送準備中";
                strShipping = "配達中";
                strDelivered = "配達完了";
            }
        }

        /// <summary>
        /// Created with the object, so Option is not null unless it is reassigned.
        /// </summary>
        public OptionData Option = new OptionData();
        /// <summary>
        /// These are struct fields, so their strings stay null until SetInitialData is called on
        /// the field itself. Calling it on a copy leaves the field unchanged.
        /// </summary>
        public ClickPost_LabelPrintData stClickPost_LabelPrintData;
        public DestinationHonorificData stDestinationHonorificData;
        public ShippingStatusData stShippingStatusData;

        /// <summary>
        /// Items are structs, so indexing yields a copy. To change a field, read the item, modify
        /// it and write it back to the same index.
        /// </summary>
        public List<stInfoClickPostShipping> stInfoClickPostShippingList = new List<stInfoClickPostShipping>();
        public stClickPostShowHistoryInfo ClickPostShowHistoryInfo;
        public stClickPostUseRefrainInfo ClickPostUseRefrainInfo;

        public bool nTestMode = false;

        // フォルダ（%LOCALAPPDATA%\sumire\evnovex）
        public string strOutputLogFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        /// <summary>
        /// Computed once when the object is created. Changing Option.DataBaseFolder does not update
        /// it.
        /// </summary>
        public string strDataBaseFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\sumire\evnovex\DataBase";
        public string strPrintFileSaveFolderBase = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\sumire\evnovex\PrintFile";
        public string strPrintFileSaveFolderMain = "";
        public string ClickpostPrintLabelFullName = "";
        public string strPDFFileOpenApplication = "";

        // WebView2のキャッシュフォルダ（ラベルPDFの取得元）
        public string cacheFolderPath = Application.ExecutablePath + @".WebView2\EBWebView\Default\Cache\Cache_Data";

        public int nClickPostTopShippingListPageCount = 1;
        public int nClickPostTopShippingListPageMaxCount = 1;

        // スクリプト完了待ちの残回数（10ms毎）
        public int taskCompletedMaxCount = 60000;

        public bool webViewMainDownLoadFlg = false;
        public bool webViewSubDownLoadFlg = false;

        // 配達情報の色
        public Color clrShippingStatus_Delivered_BackColor = Color.LightGray;
        /// <summary>
        /// Each status has a back and a fore color. Change them in pairs so the text stays legible.
        /// </summary>
        public Color clrShippingStatus_Delivered_ForeColor = Color.Black;
        /// <summary>
        /// The dark background is paired with white text so LabelTimeOver rows stay readable.
        /// </summary>
        public Color clrShippingStatus_LabelTimeOver_BackColor = Color.DimGray;
        public Color clrShippingStatus_LabelTimeOver_ForeColor = Color.White;
        public Color clrShippingStatus_NotPrint_BackColor = Color.MistyRose;
        public Color clrShippingStatus_NotPrint_ForeColor = Color.Black;
        public Color clrShippingStatus_ShipPreparation_BackColor = Color.LightYellow;
        public Color clrShippingStatus_ShipPreparation_ForeColor = Color.Black;
        public Color clrShippingStatus_Shipped_BackColor = Color.LightCyan;
        public Color clrShippingStatus_Shipped_ForeColor = Color.Black;
    }
}
