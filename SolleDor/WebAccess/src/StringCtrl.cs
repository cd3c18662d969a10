using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SolleDor
{
    /// <summary>
    /// 文字列制御共通クラス
    /// </summary>
    public class StringCtrl
    {
        public StringCtrl()
        {
        }

        // 数値変換（変換できない値は0）
        public int ConvertToInt32(object obj)
        {
            if (obj == null || obj is DBNull) return 0;
            if (obj is Enum || obj is bool) return Convert.ToInt32(obj);
            decimal dec;
            // The cast truncates toward zero (12.9 → 12, -1.5 → -1). A value outside the int range
            // throws OverflowException instead of giving 0.
            if (obj is IConvertible && !(obj is string) && !(obj is DateTime)) return (int)Convert.ToDecimal(obj);
            // NumberStyles.Any with the invariant culture accepts thousands separators, exponents
            // and parentheses: "1,234.5" → 1234, "(5)" → -5.
            if (decimal.TryParse(obj.ToString().Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out dec)) return (int)dec;
            return 0;
        }

        // 数値以外の文字を除いて数値変換（"000000000123" → 123）
        public int ConvertToInt32Plus(object obj)
        {
            // Truncates like ConvertToInt32, e.g. "０１２３円" → 123.
            return (int)ConvertToDecimalPlus(obj);
        }

        public string ConvertToString(object obj)
        {
            if (obj == null || obj is DBNull) return "";
            return obj.ToString();
        }

        // 日付変換（変換できない値はDateTime.MinValue）
        public DateTime ConvertToDateTime(object obj)
        {
            if (obj == null || obj is DBNull) return DateTime.MinValue;
            if (obj is DateTime) return (DateTime)obj;
            DateTime dt;
            // Parsed with Japanese culture rules. Callers detect failure by comparing the result
            // with DateTime.MinValue.
            if (DateTime.TryParse(obj.ToString().Trim(), CultureInfo.GetCultureInfo("ja-JP"), DateTimeStyles.None, out dt)) return dt;
            return DateTime.MinValue;
        }

        public decimal ConvertToDecimal(object obj)
        {
            if (obj == null || obj is DBNull) return 0;
            if (obj is IConvertible && !(obj is string) && !(obj is DateTime)) return Convert.ToDecimal(obj);
            decimal dec;
            if (decimal.TryParse(obj.ToString().Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out dec)) return dec;
            return 0;
        }

        // 数字以外の文字（￥、円、カンマ等）を除いて数値変換
        public decimal ConvertToDecimalPlus(object obj)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in ConvertNumericZenkakuToHankaku(ConvertToString(obj)))
            {
                // A minus is kept only while nothing has been kept yet: "￥-1,234" → "-1234", "1-2"
                // → "12". Two dots, as in "1.2.3", fail to parse and give 0.
                if ((c >= '0' && c <= '9') || c == '.' || (c == '-' && sb.Length == 0)) sb.Append(c);
            }
            return ConvertToDecimal(sb.ToString());
        }

        // 全角数字を半角数字に変換
        public string ConvertNumericZenkakuToHankaku(string strSrc)
        {
            StringBuilder sb = new StringBuilder(strSrc);
            for (int i = 0; i < sb.Length; i++)
            {
                // Only full-width digits are mapped. A full-width minus or period is dropped
                // later, so "－１" gives 1.
                if (sb[i] >= '０' && sb[i] <= '９') sb[i] = (char)('0' + (sb[i] - '０'));
            }
            return sb.ToString();
        }

        // HTMLタグの削除
        public string DeleteTag(string strSrc)
        {
            // Removes everything from "<" to the next ">". A "<" with no ">" after it stays.
            return Regex.Replace(strSrc, "<[^>]*>", "");
        }

        // nPos以降のstrStartとstrEndの間の文字列を返す（見つからなければ""）。
        // nPosEndはstrEndの位置、nPosはstrEndの次の位置になる。
        public string StringIndexOf(string strSrc, string strStart, string strEnd, ref int nPos, ref int nPosEnd)
        {
            return StringIndexOf(strSrc, strStart, strEnd, ref nPos, ref nPosEnd, true, false);
        }

        // nExcludeStartEnd=falseはstrStartとstrEndを含めて返す、nTrim=trueは前後の空白を除く
        public string StringIndexOf(string strSrc, string strStart, string strEnd, ref int nPos, ref int nPosEnd, bool nExcludeStartEnd, bool nTrim)
        {
            // On any miss, nPos and nPosEnd are left unchanged. This is how a caller tells "not
            // found" from an empty match.
            if (strSrc == null || nPos < 0 || nPos >= strSrc.Length) return "";
            int nStart = strSrc.IndexOf(strStart, nPos, StringComparison.Ordinal);
            if (nStart < 0) return "";
            // strEnd is searched only after strStart ends. For "a<b>c</b>" with "<b>" and "</b>"
            // from 0, the result is "c", nPosEnd is 5 and nPos is 9, which equals the length, so
            // the next call returns "".
            int nEnd = strSrc.IndexOf(strEnd, nStart + strStart.Length, StringComparison.Ordinal);
            if (nEnd < 0) return "";

            string strRet = nExcludeStartEnd
                ? strSrc.Substring(nStart + strStart.Length, nEnd - nStart - strStart.Length)
                : strSrc.Substring(nStart, nEnd + strEnd.Length - nStart);
            nPosEnd = nEnd;
            nPos = nEnd + strEnd.Length;
            return nTrim ? strRet.Trim() : strRet;
        }

        // nPos以降のstrStartを探し、そこからstrMidとstrEndの間の文字列を返す（見つからなければ""）
        public string StringIndexOf2(string strSrc, string strStart, string strMid, string strEnd, ref int nPos, ref int nPosEnd)
        {
            if (strSrc == null || nPos < 0 || nPos >= strSrc.Length) return "";
            int nStart = strSrc.IndexOf(strStart, nPos, StringComparison.Ordinal);
            if (nStart < 0) return "";
            // strMid is searched from the start of strStart, so it may match inside strStart
            // itself. The text of strStart is never returned.
            int nMid = strSrc.IndexOf(strMid, nStart, StringComparison.Ordinal);
            if (nMid < 0) return "";
            int nEnd = strSrc.IndexOf(strEnd, nMid + strMid.Length, StringComparison.Ordinal);
            if (nEnd < 0) return "";

            nPosEnd = nEnd;
            nPos = nEnd + strEnd.Length;
            return strSrc.Substring(nMid + strMid.Length, nEnd - nMid - strMid.Length);
        }
    }
}
