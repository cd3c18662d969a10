namespace Evnovex
{
    /// <summary>
    /// 共通関数
    /// </summary>
    public class cls_Function
    {
        // 改行をHTMLの改行コードに置換（CSVの1行を保つ）
        public string ReplaceEnterChar(string strSrc)
        {
            // CRLF is replaced first so that the pair becomes one <br>, not two.
            return strSrc.Replace("\r\n", "<br>").Replace("\r", "<br>").Replace("\n", "<br>");
        }

        // カンマや引用符を含む値は引用符で囲む（CSVの列を保つ）
        public string QuoteCsvField(string strSrc)
        {
            return strSrc.IndexOfAny(new[] { ',', '"' }) < 0 ? strSrc : "\"" + strSrc.Replace("\"", "\"\"") + "\"";
        }
    }
}
