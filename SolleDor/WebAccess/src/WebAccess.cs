/*
 * Downloads web pages over HTTP in two ways. WebOpen opens a stream through the shared WebClient
 * and wraps it in a reader held in fields. WebRead or WebReadLine then pull text from that reader,
 * and WebClose closes it, so calls must run in that order. GetAllHTMLWithHeader does one complete
 * request on its own: it collects the headers, detects EUC-JP and Last-Modified, and returns the
 * whole body lower-cased. Each method reports 1 for success and a negative code that names the
 * failing step.
 */
namespace SolleDor
{
    using System.IO;
    using System.Net;
    using System;
    using System.Threading;

    public class WebAccess
    {
        /// <summary>
        /// These are assigned only by GetAllHTMLWithHeader, and each call replaces the previous
        /// request and response.
        /// </summary>
        HttpWebRequest wReq = null;
        HttpWebResponse wRsp = null;
        WebClient wc = null;

        /// <summary>
        /// Both access paths share these fields. WebOpen and GetAllHTMLWithHeader assign them, and
        /// WebRead, WebReadLine and WebClose use whatever was assigned last.
        /// </summary>
        Stream st = null;
        StreamReader sr = null;

        public WebAccess()
        {
            // One client is created per instance and reused by every WebOpen until Dispose.
            wc = new WebClient();
        }

        public void Dispose()
        {
            wc.Dispose();
        }

        /// <summary>
        /// Returns -1 for an empty URL, -2 if the download fails, -3 for a null stream, -4 for a
        /// null reader, and 1 on success. Neither argument may be null, since Length is read.
        /// </summary>
        public int WebOpen(string strURL, string strEncode)
        {

            if (strURL.Length < 1)
            {
                return -1;
            }

            try
            {
                st = wc.OpenRead(strURL);
            }
            catch (WebException)
            {
                return -2;
            }

            if (st == null)
            {
                return -3;
            }


            // An empty encoding name falls back to EUC-JP. An unknown name makes GetEncoding
            // throw, and that exception is not caught here.
            if (strEncode.Length < 1)
            {
                strEncode = "EUC-JP";
            }

            sr = new System.IO.StreamReader(st, System.Text.Encoding.GetEncoding(strEncode));

            if (sr == null)
            {
                return -4;
            }

            return 1;
        }

        public void WebClose()
        {
            if (sr != null) sr.Close();

            if (st != null) st.Close();
        }

        /// <summary>
        /// Reads everything left in the reader opened by WebOpen, which must have returned 1 first.
        /// strHTML is only written on success.
        /// </summary>
        public int WebRead(ref string strHTML, bool nLowerMode)
        {
            string strString = "";

            try
            {
                strString = sr.ReadToEnd();
            }
            catch (IOException)
            {
                return -1;
            }

            if (strString == null)
            {
                return -2;
            }

            if (nLowerMode)
            {
                strHTML = strString.ToLower();
            }
            else
            {
                strHTML = strString;
            }

            return 1;
        }

        /// <summary>
        /// ReadLine yields null at the end of the stream, which gives -2. A loop can therefore read
        /// until the result is not 1; for example, a body "a\nb" yields "a", then "b", then -2.
        /// </summary>
        public int WebReadLine(ref string strHTML, bool nLowerMode)
        {
            string strString = "";

            try
            {
                strString = sr.ReadLine();
            }
            catch (IOException)
            {
                return -1;
            }

            if (strString == null)
            {
                return -2;
            }

            if (nLowerMode)
            {
                strHTML = strString.ToLower();
            }
            else
            {
                strHTML = strString;
            }

            return 1;
        }

        /// <summary>
        /// Return codes: -1 for an empty or unusable URL, -2 when GetResponse throws, -3 for a
        /// non-200 status, -4 and -5 for stream or reader setup, -6 for a read failure, and 1 on
        /// success.
        /// </summary>
        public int GetAllHTMLWithHeader(string strURL, ref string[] strHeader, ref string[] strHeaderRes, ref string strHTML, ref bool nContentType_EUCJP, ref string strLastModifiedDateTime)
        {

            if (strURL.Length < 1)
            {
                return -1;
            }

            // HTTP Protocol Request
            try
            {
                wReq = (HttpWebRequest)HttpWebRequest.Create(strURL);
                Thread.Sleep(20);
            }
            catch (NotSupportedException)
            {
                return -1;
            }
            catch (UriFormatException)
            {
                return -1;
            }

            // HTTP Protocol Response from Server
            try
            {
                wRsp = (HttpWebResponse)wReq.GetResponse();
                Thread.Sleep(20);
            }
            catch (WebException)
            {
                return -2;
            }

            // Any status other than 200 returns -3 before the headers or body are read; wRsp is
            // closed on this path.
            if (wRsp.StatusCode != HttpStatusCode.OK)
            {
                wRsp.Close();
                return -3;
            }

            // get header from server
            strHeader = wRsp.Headers.AllKeys;

            // strHeader and strHeaderRes share index i, so strHeaderRes[i] is the value of header
            // strHeader[i].
            int nMax = wRsp.Headers.Count;
            strHeaderRes = new string[nMax];

            // Both sides of the comparison are lower-cased, so header names match regardless of
            // case.
            string strContentType = "Content-Type".ToLower();
            nContentType_EUCJP = false;

            string strLastModified = "Last-Modified".ToLower();
            strLastModifiedDateTime = "";

            for (int i = 0; i < nMax; i++)
            {
                strHeaderRes[i] = wRsp.Headers.Get(i);
                string strHeaderCmp = strHeader[i].ToLower();

                // Content-Type Encode Check
                if (strHeaderCmp.CompareTo(strContentType) == 0)
                {
                    // IndexOf must be greater than zero, so a header value that begins with
                    // "euc-jp" is not flagged; the value is lower-cased first, so "EUC-JP" in
                    // upper case is found too.
                    if (strHeaderRes[i].ToLower().IndexOf("euc-jp") > 0)
                        nContentType_EUCJP = true;
                }

                // Last-Modified
                if (strHeaderCmp.CompareTo(strLastModified) == 0)
                {
                    if (strHeaderRes[i].Length > 0)
                    {
                        // The stored date is the lower-cased header text.
                        strLastModifiedDateTime = wRsp.Headers.Get(i).ToLower();
                    }
                }
            }

            // http data 
            try
            {
                st = wRsp.GetResponseStream();
                Thread.Sleep(20);
            }
            catch (ProtocolViolationException)
            {
                return -4;
            }

            try
            {
                // Without the flag, the body is decoded with the platform default encoding rather
                // than any charset named in the header.
                if (nContentType_EUCJP)
                    sr = new System.IO.StreamReader(st, System.Text.Encoding.GetEncoding("EUC-JP"));
                else
                    sr = new System.IO.StreamReader(st, System.Text.Encoding.Default);

                Thread.Sleep(20);
            }
            catch (ArgumentException)
            {
                return -5;
            }

            try
            {
                strHTML = sr.ReadToEnd();
                Thread.Sleep(20);
            }
            catch (IOException)
            {
                sr.Close();
                wRsp.Close();
                return -6;
            }

            // Unlike WebRead, this path always lower-cases the body.
            strHTML = strHTML.ToLower();

            // The reader, stream and response are closed in that order.
            sr.Close();
            Thread.Sleep(20);

            st.Close();
            wRsp.Close();

            return 1;
        }
    }
}
