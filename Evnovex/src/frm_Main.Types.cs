namespace Evnovex
{
    public partial class frm_Main
    {
        // マイページ一覧の列番号（Initialize_dataGridView_ClickPostMyPageListの追加順）
        public enum enumClickPostMyPageList
        {
            Check = 0,
            ShippingInternalNumber,
            RegistDateTime,
            ShippingTrackingNumber,
            ShippingTrackingNumberMultiPrint,
            ArticleProduct,
            DestinationZipCode,
            DestinationAddress,
            DestinationName,
            DestinationHonorific,
            ClickPost_LabelPrint,
            ShippingExpenses,
            LabelExpirationDate,
            ShippingStatus,
            ShippingCompany,
            Note,
            _MaxColumn
        }
    }

    // 支払手続き結果
    public enum enumPaymentSettlement { NotSet, CompleteBtn }

    // 選択行を基に追加する行のデータ
    public struct stDataList01
    {
        public bool nCheck;
        public string strArticleProduct;
        public string strDestinationZipCode;
        public string strDestinationAddress;
        public string strDestinationName;
        public string strDestinationHonorific;
        public string strNote;
    }
}
