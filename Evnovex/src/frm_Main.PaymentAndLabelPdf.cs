/*
 * Drives the ClickPost label-purchase flow inside the webViewMain WebView2 control by injecting
 * JavaScript that fills form fields and clicks buttons, then polling the page address until the
 * expected next page appears. Each step builds a script in a StringBuilder, sends it with
 * ExecuteScriptAsync, and waits in loops that call DoEvents so the UI thread keeps pumping
 * messages; where nStop is checked, a stop sets strStopMessage and returns false. The
 * completion-wait loops share val_opt.taskCompletedMaxCount and decrement it, so waiting done in
 * an earlier step shortens the budget of later ones. The Yahoo!JAPAN and Amazon paths split in the
 * confirmation and settlement steps, after which the label PDF is produced, copied out of the
 * browser cache folder under the tracking number and can be printed. When
 * val_opt.Option.HTMLSourceOutput is on, most steps first pass a fixed log file path to
 * OutFileWebViewMainDocumentAll.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json;

namespace Evnovex
{
    public partial class frm_Main : System.Windows.Forms.Form
    {
        /// <summary>
        /// Gets the browser to the ClickPost mypage/index page after an Amazon Pay login. It
        /// returns true at once when the address already contains that page. On a checkout address
        /// it clicks the first submit input, waits for the script task for up to 60 s, then pauses
        /// a further 7 s. After that it polls the address until mypage/index appears. The only
        /// false result comes from nStop, which also sets strStopMessage.
        /// </summary>
        private bool NavigateClickPostAmazonLogin()
        {
            //AmazonPayにログインできている場合は「クリックポスト」の「Amazonログインページ」が自動表示されるページです

            //現在アクセス中のページ
            string strNowPage = webViewMain.CoreWebView2.Source;

            // IndexOf matches the joined URL anywhere in the address, so a query string after
            // mypage/index, such as ?page=2, still counts as being logged in.
            if (strNowPage.IndexOf("https://clickpost.jp" + "/mypage/index") >= 0)
            {
                //既にログインしているようです
                return true;
            }

            // In test mode the dump path is built from Application.StartupPath, not from
            // strOutputLogFolder as in the HTMLSourceOutput dumps used by the other steps.
            if (val_opt.nTestMode == true)
            {
                string filepath = System.Windows.Forms.Application.StartupPath + "\\" + "_Source_02_NavigateClickPostAmazonLogin.txt";
                OutFileWebViewMainDocumentAll(filepath);
            }

            // Any address containing the substring checkout takes this branch. Other addresses
            // skip straight to the final polling loop.
            if (strNowPage.IndexOf("checkout") >= 0)
            {
                //Amazon支払い側のページというようで、このページの「支払い手段」を選択してすすめないと、
                //「クリックポスト」の注文手続き画面へ行けない。

                StringBuilder sb = new StringBuilder();
                // The script clicks only the first input whose type is submit, in document order,
                // then stops. If the page has none, nothing is clicked and the script still
                // completes.
                sb.AppendLine("for (let i = 0; i < document.querySelectorAll('input').length; i++)");
                sb.AppendLine("{");
                sb.AppendLine("    if(document.querySelectorAll('input')[i].type == 'submit')");
                sb.AppendLine("    {");
                sb.AppendLine("        document.querySelectorAll('input')[i].click();");
                sb.AppendLine("        break;");
                sb.AppendLine("    }");
                sb.AppendLine("};");

                Task<string> nRes = null;

                // ExecuteScriptAsync hands back a task, so this loop leaves after its first pass,
                // with ProcessWait(1) called once between sending the script and the null test.
                while (true)
                {
                    nRes = null;

                    nRes = this.webViewMain.ExecuteScriptAsync(sb.ToString());
                    ProcessWait(1);

                    if (nRes != null)
                    {
                        break;
                    }
                }

                //1分経過したら処理を抜けます。
                int LE60sec = Environment.TickCount + 60000;
                // Busy-waits on the UI thread without sleeping, with DoEvents keeping the form and
                // WebView responsive. It ends after 60000 ms, on script completion, or on nStop.
                // Only nStop returns early; a timeout falls through to the fixed pause.
                while (true)
                {
                    System.Windows.Forms.Application.DoEvents();
                    if (LE60sec < Environment.TickCount)
                    {
                        break;
                    }

                    // Stop is checked on every spin and sets strStopMessage before returning
                    // false.
                    if (nStop == true)
                    {
                        strStopMessage = "クリックポスト開始ページのAmazonログイン処理の中止";
                        return false;
                    }

                    if (nRes.IsCompleted == true)
                    {
                        break;
                    }
                }

                // A fixed 7000 ms pause with no early exit and no nStop check runs after the
                // click, before the address polling below starts.
                int LE7sec = Environment.TickCount + 7000;
                while (true)
                {
                    System.Windows.Forms.Application.DoEvents();
                    if (LE7sec < Environment.TickCount)
                    {
                        break;
                    }
                }
            }

            // This loop has no time limit: it ends only when the address reaches mypage/index
            // (true) or when nStop is set (false). Between reads of CoreWebView2.Source it calls
            // only DoEvents.
            while (true)
            {
                System.Windows.Forms.Application.DoEvents();

                //次のページに遷移していたら
                strNowPage = webViewMain.CoreWebView2.Source;

                if (strNowPage.IndexOf("https://clickpost.jp" + "/mypage/index") >= 0)
                {
                    break;
                }

                if (nStop == true)
                {
                    strStopMessage = "クリックポスト開始ページのAmazonログイン処理の中止";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Clicks the input whose value is 1件申込 on the ClickPost top page to open the new-shipment
        /// form. rtBool is set from the shared wait counter inside the loop, but the method returns
        /// true whenever the /packages/new address is reached and false only when nStop is seen.
        /// </summary>
        private bool NavigateTopPageRegistClickPostNewShipping()
        {
            bool rtBool = false;

            // Each step passes its own file name (01A, 01B, 02A and so on), so the dumps from
            // different steps use separate paths under the log folder.
            if (val_opt.Option.HTMLSourceOutput == true)
            {
                string strOutputPath = val_opt.strOutputLogFolder + "\\" + "torbetix" + "\\" + "evnovex" + "\\" + "ClickPostNewShipping_01A.txt";
                OutFileWebViewMainDocumentAll(strOutputPath);
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("for (let i = 0; i < document.querySelectorAll('input').length; i++)");
            sb.AppendLine("{");
            // The button is found by its value text, so if that text differs on the page, the
            // script clicks nothing and the loop keeps resending it.
            sb.AppendLine("    if(document.querySelectorAll('input')[i].value == '1件申込')");
            sb.AppendLine("    {");
            sb.AppendLine("        document.querySelectorAll('input')[i].click();");
            sb.AppendLine("        break;");
            sb.AppendLine("    }");
            sb.AppendLine("};");

            // The script is resent until the page reaches /packages/new or the user stops it.
            while (true)
            {
                Task<string> nRes = null;

                while (true)
                {
                    nRes = null;

                    nRes = this.webViewMain.ExecuteScriptAsync(sb.ToString());
                    ProcessWait(1);

                    if (nRes != null)
                    {
                        break;
                    }
                }

                //タイムアウトを回避します
                while (nRes.IsCompleted == false)
                {
                    // The pre-decrement means a counter of N allows N−1 polls of about 10 ms each:
                    // with N = 3 it polls at 2 and 1, then breaks at 0. This file only decrements
                    // the counter, so once it reaches zero every later wait here gives up at once.
                    // Each further wait keeps pushing it lower.
                    if (--val_opt.taskCompletedMaxCount > 0)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        Thread.Sleep(10);
                        continue;
                    }
                    break;
                }

                // The assignment after the loop sets rtBool to true, so this test does not decide
                // the returned value.
                if (val_opt.taskCompletedMaxCount > 0)
                {
                    rtBool = true;
                }

                ProcessWait();

                // Reaching /packages/new ends the loop. Otherwise the same click script is sent
                // again on the next pass, after the nStop check.
                if (CheckNextLocationOnWebViewMain("https://clickpost.jp/packages/new") == true)
                {
                    break;
                }

                // nStop is read only after a pass fails to reach /packages/new, so a stop request
                // waits for the current click and wait to finish.
                if (nStop == true)
                {
                    strStopMessage = "クリックポスト新規発送ページへ移動の中止";
                    return false;
                }
            }

            rtBool = true;
            return rtBool;
        }

        /// <summary>
        /// Clicks the input whose value is まとめ印字 and repeats until the address reaches
        /// /labels/multiple_print. This loop reads no nStop flag, so it returns only after that
        /// page appears, and then it returns true.
        /// </summary>
        private bool NavigateMultiPrintPageClickPost()
        {
            bool rtBool = false;

            ProcessWait();

            if (val_opt.Option.HTMLSourceOutput == true)
            {
                string strOutputPath = val_opt.strOutputLogFolder + "\\" + "torbetix" + "\\" + "evnovex" + "\\" + "ClickPostNewShipping_04A_Multi.txt";
                OutFileWebViewMainDocumentAll(strOutputPath);
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("for (let i = 0; i < document.querySelectorAll('input').length; i++)");
            sb.AppendLine("{");
            sb.AppendLine("    if(document.querySelectorAll('input')[i].value == '" + "まとめ印字" + "')");
            sb.AppendLine("    {");
            sb.AppendLine("        document.querySelectorAll('input')[i].click();");
            sb.AppendLine("        break;");
            sb.AppendLine("    }");
            sb.AppendLine("};");

            // Each pass resends the まとめ印字 click and waits on the shared counter before testing the
            // address.
            while (true)
            {
                Task<string> nRes = null;

                while (true)
                {
                    nRes = null;

                    nRes = this.webViewMain.ExecuteScriptAsync(sb.ToString());
                    ProcessWait(3);

                    if (nRes != null)
                    {
                        break;
                    }
                }

                //タイムアウトを回避します
                while (nRes.IsCompleted == false)
                {
                    if (--val_opt.taskCompletedMaxCount > 0)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        Thread.Sleep(10);
                        continue;
                    }
                    break;
                }

                ProcessWait();

                // The loop ends only when CheckNextLocationOnWebViewMain reports the
                // multiple-print address. ProcessWait here is given 3, against 1 in most other
                // steps.
                if (CheckNextLocationOnWebViewMain("https://clickpost.jp" + "/labels/multiple_print") == true)
                {
                    break;
                }
            }

            rtBool = true;
            return rtBool;
        }

        //PDF出力の際は作成確認ページでまとめ印字ボタンを押すまでだから
        //まとめ印字の対象チェックボックスはまとめ印字を選択する前にやるしかない。
        private bool NavigateMultiPrintAddressLabelCheckAndOutputPDFFile()
        {
            // Builds one script that ticks an input for every entry in
            // val_opt.stInfoClickPostShippingList, then clicks print_agree and the input named
            // pdf, and sends it once. It returns true after a fixed 10 s pause unless an exception
            // is thrown. On false it calls ReturnClickPostTopPage(false).
            bool rtBool = false;

            try
            {
                if (val_opt.Option.HTMLSourceOutput == true)
                {
                    string strOutputPath = val_opt.strOutputLogFolder + "\\" + "torbetix" + "\\" + "evnovex" + "\\" + "ClickPostNewShipping_04B_Multi.txt";
                    OutFileWebViewMainDocumentAll(strOutputPath);
                }

                StringBuilder sb = new StringBuilder();

                // Each entry adds its own loop, which clicks the first input whose value equals
                // the entry's ShippingInternalNumber after sc.ConvertToInt32 and ToString. An
                // entry with no matching input clicks nothing, and with an empty list only the
                // agree and pdf clicks are sent. A checkbox's click() toggles it, so a number
                // listed twice ends up unticked.
                for (int i = 0; i < val_opt.stInfoClickPostShippingList.Count; i++)
                {
                    string id = sc.ConvertToInt32(val_opt.stInfoClickPostShippingList[i].ShippingInternalNumber).ToString();
                    sb.AppendLine("for (let i = 0; i < document.querySelectorAll('input').length; i++)");
                    sb.AppendLine("{");
                    sb.AppendLine("    if(document.querySelectorAll('input')[i].value == '" + id + "')");
                    sb.AppendLine("    {");
                    sb.AppendLine("        document.querySelectorAll('input')[i].click();");
                    sb.AppendLine("        break;");
                    sb.AppendLine("    }");
                    sb.AppendLine("};");
                }
                // If no element has the id print_agree, getElementById returns null and the script
                // throws at this statement, so the pdf click after it does not run.
                sb.AppendLine("document.getElementById('" + "print_agree" + "').click();");
                sb.AppendLine("for (let i = 0; i < document.querySelectorAll('input').length; i++)");
                sb.AppendLine("{");
                sb.AppendLine("    if(document.querySelectorAll('input')[i].name == 'pdf')");
                sb.AppendLine("    {");
                sb.AppendLine("        document.querySelectorAll('input')[i].click();");
                sb.AppendLine("        break;");
                sb.AppendLine("    }");
                sb.AppendLine("};");

                Task<string> nRes = null;

                while (true)
                {
                    nRes = null;

                    // The task is sent once and its completion is not read, so the result depends
                    // only on no exception being thrown.
                    nRes = this.webViewMain.ExecuteScriptAsync(sb.ToString());
                    ProcessWait(6);

                    if (nRes != null)
                    {
                        break;
                    }
                }

                // This is a fixed 10 s (10000 ms) pause while the PDF is produced. The loop has no
                // early exit.
                int TE10sec = Environment.TickCount + 10000;
                while (true)
                {
                    System.Windows.Forms.Application.DoEvents();
                    if (TE10sec < Environment.TickCount)
                    {
                        break;
                    }
                }

                rtBool = true;
            }
            catch
            {
                rtBool = false;
            }

            // Only the exception path reaches this, since the try block sets true on success.
            if (rtBool == false)
            {
                //処理を戻しておきます
                ReturnClickPostTopPage(false);
            }

            return rtBool;
        }

        //クリックポスト情報については実行時に読み込むことにしています。
        private bool SetInfoRegistClickPostNewShipping(int s)
        {
            // Fills the new-shipment form from entry s of val_opt.stInfoClickPostShippingList and
            // clicks 次へ, resending until the address contains /packages/new. s must be a valid
            // index into that list: an out-of-range s throws inside the try and the method returns
            // false. Otherwise it returns true, whatever the shared wait budget shows.
            bool rtBool = false;

            try
            {
                if (val_opt.Option.HTMLSourceOutput == true)
                {
                    string strOutputPath = val_opt.strOutputLogFolder + "\\" + "torbetix" + "\\" + "evnovex" + "\\" + "ClickPostNewShipping_01B.txt";
                    OutFileWebViewMainDocumentAll(strOutputPath);
                }

                StringBuilder sb = new StringBuilder();

                // selectedIndex 1 picks the second option of the package_saved_address select
                // before the typed fields below are set.
                sb.AppendLine("document.getElementById(" + "'package_saved_address'" + ").selectedIndex = 1;");

                string PostCode = val_opt.stInfoClickPostShippingList[s].DestinationZipCode;
                // JsonConvert.ToString with a single-quote delimiter emits a quoted JavaScript
                // string literal with quotes, backslashes and line breaks escaped, so a value with
                // an apostrophe cannot break the script: O'Hara becomes 'O\'Hara'.
                sb.AppendLine("document.getElementById(" + "'zip'" + ").value = " + JsonConvert.ToString(PostCode, '\'') + ";");
                // DestinationAddress is held as object; stData?.ToString() converts it to text and
                // passes null on when the field is null.
                object stData = val_opt.stInfoClickPostShippingList[s].DestinationAddress;
                sb.AppendLine("document.getElementById(" + "'package_receiver_address'" + ").value = " + JsonConvert.ToString(stData?.ToString(), '\'') + ";");
                string DestinationName = val_opt.stInfoClickPostShippingList[s].DestinationName;
                sb.AppendLine("document.getElementById(" + "'package_receiver_name'" + ").value = " + JsonConvert.ToString(DestinationName, '\'') + ";");

                //お届け先の敬称行
                string strHonorific = val_opt.stInfoClickPostShippingList[s].DestinationHonorific;

                // Honorifics other than these two leave the select on whatever option the page
                // already has.
                if (strHonorific == "様")
                {
                    //[0]は" "なので[1]が"様"
                    sb.AppendLine("document.getElementById(" + "'package_receiver_honorific'" + ").selectedIndex = 1;");
                }
                if (strHonorific == "御中")
                {
                    //[0]は" "なので[2]が"御中"
                    sb.AppendLine("document.getElementById(" + "'package_receiver_honorific'" + ").selectedIndex = 2;");
                }

                //お届け先情報は保存しない
                sb.AppendLine("document.getElementById(" + "'package_save_address'" + ").checked = 0;");

                // Before this, package_save_address was given checked = 0, which the browser
                // coerces to false, so that box is cleared rather than toggled. ArticleProduct
                // then fills package_print_title as an escaped literal.
                string strArticleProduct = val_opt.stInfoClickPostShippingList[s].ArticleProduct;
                sb.AppendLine("document.getElementById(" + "'package_print_title'" + ").value = " + JsonConvert.ToString(strArticleProduct, '\'') + ";");

                // The 次へ click is the last statement, so every field above is set before the form
                // moves on.
                sb.AppendLine("for (let i = 0; i < document.querySelectorAll('input').length; i++)");
                sb.AppendLine("{");
                sb.AppendLine("    if(document.querySelectorAll('input')[i].value == '" + "次へ" + "')");
                sb.AppendLine("    {");
                sb.AppendLine("        document.querySelectorAll('input')[i].click();");
                sb.AppendLine("        break;");
                sb.AppendLine("    }");
                sb.AppendLine("};");

                // Each pass resends the whole fill-and-click script, so the fields are rewritten
                // from entry s before every click.
                while (true)
                {
                    Task<string> nRes = null;

                    while (true)
                    {
                        nRes = null;

                        nRes = this.webViewMain.ExecuteScriptAsync(sb.ToString());
                        ProcessWait(1);

                        if (nRes != null)
                        {
                            break;
                        }
                    }

                    //タイムアウトを回避します
                    while (nRes.IsCompleted == false)
                    {
                        if (--val_opt.taskCompletedMaxCount > 0)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            Thread.Sleep(10);
                            continue;
                        }
                        break;
                    }

                    if (val_opt.taskCompletedMaxCount > 0)
                    {
                        rtBool = true;
                    }

                    ProcessWait();

                    // NavigateTopPageRegistClickPostNewShipping stops on /packages/new, so when
                    // this method runs after it, this test can hold on the first pass. This loop
                    // has no nStop check.
                    if (CheckNextLocationOnWebViewMain("https://clickpost.jp" + "/packages/new") == true)
                    {
                        break;
                    }
                }

                rtBool = true;
            }
            catch
            {
                rtBool = false;
            }

            return rtBool;
        }

        /// <summary>
        /// Presses the confirm button for the service named in strWebSite. For Yahoo!JAPAN it
        /// clicks the input named create until the address shows the Yahoo login config page or the
        /// wallet-link order page. For Amazon it clicks the div with id AmazonPayCV2Button until
        /// the checkout address appears, then the first submit input until clickpost.jp/amazon_pay
        /// appears, checking nStop only in that second loop. Any other value returns false without
        /// touching the page.
        /// </summary>
        private bool CheckInfoRegistClickPostNewShipping(string strWebSite)
        {
            bool rtBool = false;

            try
            {
                if (val_opt.Option.HTMLSourceOutput == true)
                {
                    string filepath = val_opt.strOutputLogFolder + "\\" + "torbetix" + "\\" + "evnovex" + "\\" + "ClickPostNewShipping_01C.txt";
                    OutFileWebViewMainDocumentAll(filepath);
                }
                
                // The comparison is exact and case-sensitive, so strWebSite must be exactly
                // Yahoo!JAPAN or Amazon for either branch to run.
                if (strWebSite == "Yahoo!JAPAN")
                {
                    //Yahoo!JAPANの場合は入力操作不要で"内容を確認する"ボタンがあるのでこれを押下する。

                    //OKボタン類
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("for (let i = 0; i < document.querySelectorAll('input').length; i++)");
                    sb.AppendLine("{");
                    sb.AppendLine("    if(document.querySelectorAll('input')[i].name == 'create')");
                    sb.AppendLine("    {");
                    sb.AppendLine("        document.querySelectorAll('input')[i].click();");
                    sb.AppendLine("        break;");
                    sb.AppendLine("    }");
                    sb.AppendLine("};");

                    // Each pass resends the create click and waits on the shared counter before
                    // testing the two addresses.
                    while (true)
                    {
                        Task<string> nRes = null;

                        while (true)
                        {
                            nRes = null;

                            nRes = this.webViewMain.ExecuteScriptAsync(sb.ToString());
                            ProcessWait(1);

                            if (nRes != null)
                            {
                                break;
                            }
                        }

                        //タイムアウトを回避します
                        while (nRes.IsCompleted == false)
                        {
                            if (--val_opt.taskCompletedMaxCount > 0)
                            {
                                System.Windows.Forms.Application.DoEvents();
                                Thread.Sleep(10);
                                continue;
                            }
                            break;
                        }

                        // Either address below counts as success: the Yahoo login page or the
                        // wallet-link order page. Neither loop checks nStop.
                        if (val_opt.taskCompletedMaxCount > 0)
                        {
                            rtBool = true;
                        }

                        ProcessWait();

                        //画面遷移できているか確認
                        if (CheckNextLocationOnWebViewMain("https://login.yahoo.co.jp/config/") == true)
                        {
                            rtBool = true;
                            break;
                        }

                        //画面遷移できているか確認
                        if (CheckNextLocationOnWebViewMain("https://wallet-link.fep.sbps.jp/order") == true)
                        {
                            rtBool = true;
                            break;
                        }
                    }
                }

                if (strWebSite == "Amazon")
                {
                    //Amazon支払い側のページというようで、このページの「支払い手段」を選択してすすめないと、
                    //「クリックポスト」の注文手続き画面へ行けない。

                    StringBuilder sb = new StringBuilder();

                    // The Amazon Pay button is matched as a div by id rather than as an input, and
                    // the loop after it waits for the payments.amazon.co.jp checkout address.
                    sb.AppendLine("for (let i = 0; i < document.querySelectorAll('div').length; i++)");
                    sb.AppendLine("{");
                    sb.AppendLine("    if(document.querySelectorAll('div')[i].id == '" + "AmazonPayCV2Button" + "')");
                    sb.AppendLine("    {");
                    sb.AppendLine("        document.querySelectorAll('div')[i].click();");
                    sb.AppendLine("        break;");
                    sb.AppendLine("    }");
                    sb.AppendLine("};");

                    while (true)
                    {
                        Task<string> nRes = null;

                        while (true)
                        {
                            nRes = null;

                            nRes = this.webViewMain.ExecuteScriptAsync(sb.ToString());
                            ProcessWait(1);

                            if (nRes != null)
                            {
                                break;
                            }
                        }

                        //タイムアウトを回避します
                        while (nRes.IsCompleted == false)
                        {
                            if (--val_opt.taskCompletedMaxCount > 0)
                            {
                                System.Windows.Forms.Application.DoEvents();
                                Thread.Sleep(10);
                                continue;
                            }
                            break;
                        }

                        if (val_opt.taskCompletedMaxCount > 0)
                        {
                            rtBool = true;
                        }

                        ProcessWait();

                        //画面遷移できているか確認
                        if (CheckNextLocationOnWebViewMain("https://payments.amazon.co.jp/checkout" + "") == true)
                        {
                            rtBool = true;
                            break;
                        }
                    }

                    // sb is cleared and reused for the second script, which clicks the first
                    // submit input just as NavigateClickPostAmazonLogin does on a checkout page.
                    sb.Clear();
                    sb.AppendLine("for (let i = 0; i < document.querySelectorAll('input').length; i++)");
                    sb.AppendLine("{");
                    sb.AppendLine("    if(document.querySelectorAll('input')[i].type == 'submit')");
                    sb.AppendLine("    {");
                    sb.AppendLine("        document.querySelectorAll('input')[i].click();");
                    sb.AppendLine("        break;");
                    sb.AppendLine("    }");
                    sb.AppendLine("};");

                    while (true)
                    {
                        Task<string> nRes = null;

                        while (true)
                        {
                            nRes = null;
                            nRes = this.webViewMain.ExecuteScriptAsync(sb.ToString());
                            ProcessWait(1);

                            if (nRes != null)
                            {
                                break;
                            }
                        }

                        //タイムアウトを回避します
                        while (nRes.IsCompleted == false)
                        {
                            if (--val_opt.taskCompletedMaxCount > 0)
                            {
                                System.Windows.Forms.Application.DoEvents();
                                Thread.Sleep(10);
                                continue;
                            }
                            break;
                        }

                        if (val_opt.taskCompletedMaxCount > 0)
                        {
                            rtBool = true;
                        }

                        ProcessWait();

                        //画面遷移できているか確認
                        if (CheckNextLocationOnWebViewMain("https://clickpost.jp/amazon_pay") == true)
                        {
                            rtBool = true;
                            break;
                        }

                        // Stop is checked only after the address test, so a pass that reaches
                        // amazon_pay returns true even if nStop was set meanwhile.
                        if (nStop == true)
                        {
                            strStopMessage = "Amazon Pay クリックポスト 支払い方法の中止";
                            return false;
                        }
                    }
                }
            }
            catch
            {
                rtBool = false;
            }

            return rtBool;
        }

        /// <summary>
        /// SendKeys.Send delivers a space to the focused control of the active window, so the
        /// Amazon Pay button must already hold focus for this to press it.
        /// </summary>
        private void ClickAmazonPayButton()
        {
            SendKeys.Send("{SPACE}");
        }

        //Top画面であればtrueで返す
        private bool CheckLoginClickPost()
        {
            // The result defaults to false, so the method returns true only on the top page. Being
            // on the login page also triggers the HTML dump.
            bool rtBool = false;

            try
            {
                // CheckMainClickPostTopPage decides the true case. An exception from it, or from
                // reading Source, falls into the catch and yields false.
                if (CheckMainClickPostTopPage() == true)
                {
                    return true;
                }

                // On the Yahoo login address the method only dumps the page when HTMLSourceOutput
                // is on, and it still returns false.
                if (webViewMain.CoreWebView2.Source.IndexOf("https://login.yahoo.co.jp/config/") >= 0)
                {
                    if (val_opt.Option.HTMLSourceOutput == true)
                    {
                        string filepath = val_opt.strOutputLogFolder + "\\" + "torbetix" + "\\" + "evnovex" + "\\" + "ClickPostNewShipping_01D.txt";
                        OutFileWebViewMainDocumentAll(filepath);
                    }
                }
            }
            catch
            {
                rtBool = false;
            }

            return rtBool;
        }

        /// <summary>
        /// Completes card settlement and reports the outcome as an enumPaymentSettlement. For
        /// Yahoo!JAPAN it reads the wallet card list, finds the card whose last-four text contains
        /// strWalletCreditCardUnder4, and ticks it. It then types strPassword into the cvv field,
        /// selects the first pay-plan option, clicks the agreement, and clicks 次へ until
        /// clickpost.jp/yahoo_wallet/confirm appears. For Amazon it returns CompleteBtn without
        /// touching the page. Exceptions give NotSet.
        /// </summary>
        private enumPaymentSettlement PaymentSettlement(string strWebSite, string strWalletCreditCardUnder4, string strPassword)
        {
            //初期化
            enumPaymentSettlement rtResult = enumPaymentSettlement.NotSet;

            string tagCardID = "";

            //時刻かラグがあるので
            ProcessWait();

            try
            {
                if (val_opt.Option.HTMLSourceOutput == true)
                {
                    string filepath = val_opt.strOutputLogFolder + "\\" + "torbetix" + "\\" + "evnovex" + "\\" + "ClickPostNewShipping_01E.txt";
                    OutFileWebViewMainDocumentAll(filepath);
                }

                // The branch is chosen by frmLogin.strWebSite; a value other than Yahoo!JAPAN or
                // Amazon leaves the result NotSet.
                if (frmLogin.strWebSite == "Yahoo!JAPAN")
                {
                    StringBuilder sb = new StringBuilder();

                    //ヤフーウォレットのカード情報取得
                    sb.AppendLine("document.getElementById(" + "'wallet-credit-card'" + ").outerHTML;");

                    // The script's last expression is the outerHTML of the wallet-credit-card
                    // element, and ExecuteScriptAsync returns it JSON-encoded.
                    string strHTML = "";

                    Task<string> nRes = null;

                    while (true)
                    {
                        nRes = null;

                        nRes = this.webViewMain.ExecuteScriptAsync(sb.ToString());
                        ProcessWait(1);

                        if (nRes != null)
                        {
                            break;
                        }
                    }

                    // Waits up to 60000 ms for the script task while pumping messages. Reaching
                    // the timeout does not end the method; the code goes on to the parse.
                    int LE60sec = Environment.TickCount + 60000;
                    while (true)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        if (LE60sec < Environment.TickCount)
                        {
                            break;
                        }

                        if (nRes.IsCompleted == true)
                        {
                            break;
                        }
                    }

                    // The parse runs only while the shared wait budget is above zero; otherwise
                    // tagCardID keeps its initial empty value.
                    if (val_opt.taskCompletedMaxCount > 0)
                    {
                        // DeserializeObject turns the JSON string literal back into raw HTML with
                        // its quotes unescaped, so the markers searched below can match. A JSON
                        // null becomes an empty string.
                        strHTML = JsonConvert.DeserializeObject(nRes.Result)?.ToString() ?? "";

                        int nRead1 = 0;
                        int nRead2 = 0;
                        string strWork = "";
                        // The loop walks each <label> element in turn. tagCardID keeps the for
                        // attribute of the last label read, which is the matching card when the
                        // loop breaks; when no label matches, the method returns NotSet.
                        while (true)
                        {
                            // The caller treats nRead2 as the end of the label just read, and the
                            // loop restarts the next search one past it. An empty return ends the
                            // method with NotSet, as the comment inside the loop says.
                            strWork = sc.StringIndexOf(strHTML, "<label", "</label>", ref nRead1, ref nRead2, false, false);
                            // No label matched the given card: nothing is chosen and nothing paid.
                            if (strWork.Length <= 0)
                            {
                                return rtResult;
                            }

                            int nRead3 = 0;
                            int nRead4 = 0;

                            tagCardID = sc.StringIndexOf(strWork, "for=\"", "\"", ref nRead3, ref nRead4, true, false);

                            //Yahooウォレット内の値で指定しているカードなら
                            nRead3 = nRead4 + 1;
                            // nRead3 is moved past the end of the for attribute, so the last-four
                            // search runs after the card id within the same label text.
                            string tagCard = sc.StringIndexOf(strWork, "下4桁 ", "）", ref nRead3, ref nRead4, true, false);
                            // IndexOf matches anywhere in the extracted text, so the digits need
                            // only appear in it. An empty strWalletCreditCardUnder4 matches the
                            // first label that has a for attribute, and a null one throws, ending
                            // in NotSet.
                            if (tagCardID.Length > 0 && tagCard.IndexOf(strWalletCreditCardUnder4) >= 0)
                            {
                                break;
                            }

                            nRead1 = nRead2 + 1;
                        }
                    }

                    sb.Clear();
                    // The card is ticked through the id taken from its label's for attribute,
                    // emitted as an escaped quoted literal.
                    sb.AppendLine("document.getElementById(" + JsonConvert.ToString(tagCardID, '\'') + ").checked = 1;");

                    //セキュリティコード
                    string strCVVValue = strPassword;
                    // strPassword goes into the cvv field as an escaped string literal.
                    sb.AppendLine("document.getElementById('" + "cvv" + "').value = " + JsonConvert.ToString(strCVVValue, '\'') + ";");

                    //お支払い方法は「１回払い」
                    string strPayPlanIndex = "0";
                    // Index 0 is the first pay-plan option, and the value is fixed.
                    sb.AppendLine("document.getElementById(" + "'pay-plan'" + ").selectedIndex = " + strPayPlanIndex + ";");

                    // The agreement checkbox is clicked rather than assigned. Each pass of the
                    // loop below resends the whole script, so a second pass clicks it again.
                    sb.AppendLine("document.getElementById(" + "'consent-matters-agree'" + ").click();");

                    // Here 次へ is a button matched by innerText, whereas the other steps match
                    // input values.
                    sb.AppendLine("for (let i = 0; i < document.querySelectorAll('button').length; i++)");
                    sb.AppendLine("{");
                    sb.AppendLine("    if(document.querySelectorAll('button')[i].innerText == '" + "次へ" + "')");
                    sb.AppendLine("    {");
                    sb.AppendLine("        document.querySelectorAll('button')[i].click();");
                    sb.AppendLine("        break;");
                    sb.AppendLine("    }");
                    sb.AppendLine("};");

                    // nRes is reused from the card-list read. Each pass resends the card, cvv,
                    // plan, agreement and click script together.
                    while (true)
                    {
                        nRes = null;

                        while (true)
                        {
                            nRes = null;

                            nRes = this.webViewMain.ExecuteScriptAsync(sb.ToString());
                            ProcessWait(1);

                            if (nRes != null)
                            {
                                break;
                            }
                        }

                        //タイムアウトを回避します
                        while (nRes.IsCompleted == false)
                        {
                            if (--val_opt.taskCompletedMaxCount > 0)
                            {
                                System.Windows.Forms.Application.DoEvents();
                                Thread.Sleep(10);
                                continue;
                            }
                            break;
                        }

                        // CompleteBtn is set only while the wait budget lasts. If the budget is
                        // spent, rtResult stays NotSet even when the confirm page is reached.
                        if (val_opt.taskCompletedMaxCount > 0)
                        {
                            rtResult = enumPaymentSettlement.CompleteBtn;
                        }

                        ProcessWait();

                        //画面遷移できているか確認
                        if (CheckNextLocationOnWebViewMain("https://clickpost.jp/yahoo_wallet/confirm") == true)
                        {
                            // Reaching yahoo_wallet/confirm is the only way out of this loop apart
                            // from an exception; there is no nStop check.
                            break;
                        }
                    }
                }

                // For Amazon nothing happens on the page here. The Amazon branch of
                // CheckInfoRegistClickPostNewShipping is the step that clicks through the checkout
                // page.
                if (frmLogin.strWebSite == "Amazon")
                {
                    rtResult = enumPaymentSettlement.CompleteBtn;
                }
            }
            catch
            {
                rtResult = enumPaymentSettlement.NotSet;
            }

            return rtResult;
        }

        /// <summary>
        /// Clicks the input named continue to confirm payment, and repeats until one of two
        /// results. If the page HTML contains 支払手続きの確定に失敗, it returns false. If the address
        /// contains clickpost.jp/labels/, it returns true. Exceptions also give false.
        /// </summary>
        private bool PaymentFinalized(string strWebSite)
        {
            bool rtBool = false;

            try
            {
                if (val_opt.Option.HTMLSourceOutput == true)
                {
                    string filepath = val_opt.strOutputLogFolder + "\\" + "torbetix" + "\\" + "evnovex" + "\\" + "ClickPostNewShipping_01F.txt";
                    OutFileWebViewMainDocumentAll(filepath);
                }

                //支払手続きの確認
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("for (let i = 0; i < document.querySelectorAll('input').length; i++)");
                sb.AppendLine("{");
                sb.AppendLine("    if(document.querySelectorAll('input')[i].name == '" + "continue" + "')");
                sb.AppendLine("    {");
                sb.AppendLine("        document.querySelectorAll('input')[i].click();");
                sb.AppendLine("        break;");
                sb.AppendLine("    }");
                sb.AppendLine("};");

                // Each pass clicks continue again, then inspects the page for the failure text
                // before testing the address.
                while (true)
                {
                    Task<string> nRes = null;

                    while (true)
                    {
                        nRes = null;

                        nRes = this.webViewMain.ExecuteScriptAsync(sb.ToString());
                        ProcessWait(1);

                        if (nRes != null)
                        {
                            break;
                        }
                    }

                    //タイムアウトを回避します
                    while (nRes.IsCompleted == false)
                    {
                        if (--val_opt.taskCompletedMaxCount > 0)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            Thread.Sleep(10);
                            continue;
                        }
                        break;
                    }

                    // Both exits of the loop overwrite this value, so the wait budget does not
                    // decide the result here.
                    if (val_opt.taskCompletedMaxCount > 0)
                    {
                        rtBool = true;
                    }

                    ProcessWait();

                    // The failure text is checked before the address, so a failure message on a
                    // page under /labels/ still returns false. An empty HTML read skips the text
                    // check.
                    string strWork = "";
                    strWork = GetWebViewMainDocumentAllOuterHTML();
                    if (strWork.Length > 0)
                    {
                        if (strWork.IndexOf("支払手続きの確定に失敗") >= 0)
                        {
                            //例えば「支払手続きの確定に失敗しました。決済代行会社からエラーが返却されました。」など
                            rtBool = false;
                            break;
                        }
                    }

                    //画面遷移できているか確認
                    if (CheckNextLocationOnWebViewMain("https://clickpost.jp" + "/labels/") == true)
                    {
                        rtBool = true;
                        break;
                    }
                }
            }
            catch
            {
                rtBool = false;
            }
            return rtBool;
        }

        /// <summary>
        /// Clicks print_agree and the input named pdf, pauses 10 s and returns true. Exceptions
        /// give false and call ReturnClickPostTopPage(false).
        /// </summary>
        private bool OutputPDFFileAddressLabel()
        {
            bool rtBool = false;
            try
            {
                if (val_opt.Option.HTMLSourceOutput == true)
                {
                    string filepath = val_opt.strOutputLogFolder + "\\" + "torbetix" + "\\" + "evnovex" + "\\" + "ClickPostNewShipping_02A.txt";
                    OutFileWebViewMainDocumentAll(filepath);
                }

                StringBuilder sb = new StringBuilder();

                sb.AppendLine("document.getElementById(" + "'print_agree'" + ").click();");

                sb.AppendLine("for (let i = 0; i < document.querySelectorAll('input').length; i++)");
                sb.AppendLine("{");
                sb.AppendLine("    if(document.querySelectorAll('input')[i].name == '" + "pdf" + "')");
                sb.AppendLine("    {");
                sb.AppendLine("        document.querySelectorAll('input')[i].click();");
                sb.AppendLine("        break;");
                sb.AppendLine("    }");
                sb.AppendLine("};");

                // The loop body ends with break on every path, so the script is sent once.
                while (true)
                {
                    Task<string> nRes = null;

                    while (true)
                    {
                        nRes = null;

                        nRes = this.webViewMain.ExecuteScriptAsync(sb.ToString());
                        ProcessWait(6);

                        if (nRes != null)
                        {
                            break;
                        }
                    }

                    //よく途中で処理を打ち切られるので待機用の時間と抜け処理を入れます
                    int LE10sec = Environment.TickCount + 10000;
                    // A fixed 10000 ms spin with DoEvents and no nStop check, so a stop request
                    // waits out the full pause.
                    while (true)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        if (LE10sec < Environment.TickCount)
                        {
                            break;
                        }
                    }

                    //クリックポストはマルチプリント機能を使用するので、
                    //これで終わり

                    rtBool = true;
                    break;
                }
            }
            catch
            {
                rtBool = false;
            }

            if (rtBool == false)
            {
                //処理を戻しておきます
                ReturnClickPostTopPage(false);
            }

            return rtBool;
        }

        /// <summary>
        /// Records that the label for entry s was printed: it stores the tracking number, the
        /// printed text from stClickPost_LabelPrintData and the Printed tag. It needs a non-empty
        /// tracking number, a true result from ExistPdfFile, and a lookup index of 0 or above for
        /// nShippingInternalNumber. Any failed check returns false and leaves the list unchanged.
        /// </summary>
        private bool SetTrackingNumber(int s, int nShippingInternalNumber, string strShippingTrackingNumber)
        {
            bool rtBool = false;

            // There is no try block here, so a null strShippingTrackingNumber throws from Length
            // to the caller.
            if (strShippingTrackingNumber.Length > 0)
            {
                if (ExistPdfFile(strShippingTrackingNumber) == true)
                {
                    //注文内部IDをキーにデータ配列から配列番号を調査
                    int nRead = ExistInfoClickPostNewShippingList(nShippingInternalNumber);
                    if (0 <= nRead)
                    {
                        // The lookup result only decides whether the update happens; the entry
                        // written is the one at s, so the caller must pass a matching s and
                        // internal number. The entry is copied out, changed and stored back at s,
                        // which keeps the change whether the element is a struct or a class.
                        PublicValue.stInfoClickPostShipping stWork = new PublicValue.stInfoClickPostShipping();
                        stWork = val_opt.stInfoClickPostShippingList[s];
                        stWork.ShippingTrackingNumberMultiPrint = strShippingTrackingNumber;
                        stWork.ClickPost_LabelPrint = val_opt.stClickPost_LabelPrintData.strClickPost_LabelPrint_Printed;
                        stWork.ClickPost_LabelPrintTag = PublicValue.enumClickPost_LabelPrint.Printed;
                        val_opt.stInfoClickPostShippingList[s] = stWork;

                        rtBool = true;
                    }
                }
            }

            return rtBool;
        }

        /// <summary>
        /// Prints the first PDF in strPrintFileSaveFolderMain whose file name contains the tracking
        /// number, by starting strPDFFileOpenApplication with /t, the file path and
        /// val_opt.Option.PrinterName. It returns the PrcObj.ProcessStart result, or false when no
        /// file matches or an exception is thrown.
        /// </summary>
        private bool PrintClickPostMyPageList(string strShippingTrackingNumber)
        {
            bool rtBool = false;

            try
            {
                //ドライブが生きているかを確認
                FileInfo fi = new FileInfo(val_opt.strPrintFileSaveFolderMain);
                // FileInfo treats the folder path as a file name, so fi.Directory is the folder's
                // parent, and this test passes when that parent exists.
                if (fi.Directory.Exists == true)
                {
                    //フォルダのPDFの一覧を作成
                    string[] strArray = Directory.GetFiles(val_opt.strPrintFileSaveFolderMain, "*.pdf*");
                    // The pattern *.pdf* also matches names with text after .pdf. GetFiles returns
                    // names in no guaranteed order, so with two matching files either may be
                    // printed. An empty tracking number matches every name.
                    foreach (string filepath in strArray)
                    {
                        FileInfo fiPdf = new FileInfo(filepath);
                        if (fiPdf.Exists == true)
                        {
                            // Each part is wrapped in double quotes so that spaces in the
                            // application path, file path or printer name stay within single
                            // arguments, as in "<app>" /t "<folder>\<number>.pdf" "<printer>".
                            if (fiPdf.Name.IndexOf(strShippingTrackingNumber) >= 0)
                            {
                                //印刷
                                rtBool = PrcObj.ProcessStart("\"" + val_opt.strPDFFileOpenApplication + "\"" + " /t " + "\"" + fiPdf.DirectoryName + "\\" + fiPdf.Name + "\"" + " \"" + val_opt.Option.PrinterName + "\"", 3, true);

                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                rtBool = false;
            }

            return rtBool;
        }

        /// <summary>
        /// Passes false and an empty number, so the empty-number guard of the full overload does
        /// not apply.
        /// </summary>
        private bool SaveClickPostPDFFile()
        {
            return SaveClickPostPDFFile(false, "");
        }

        /// <summary>
        /// Copies the browser's cached PDF into strPrintFileSaveFolderMain as &lt;tracking
        /// number&gt;.pdf and records that path in val_opt.ClickpostPrintLabelFullName. It lists
        /// files starting with f_ in val_opt.cacheFolderPath and sorts their paths in descending
        /// order through a hidden DataGridView. It then reads each file as code-page 932 text and
        /// takes the first one containing %PDF. With HTMLSourceOutput on, progress and exceptions
        /// go to INetCache.txt under the log folder.
        /// </summary>
        private bool SaveClickPostPDFFile(bool nShippingTrackingNumberOnly, string strShippingTrackingNumber)
        {
            // With nShippingTrackingNumberOnly set, an empty number returns false before any file
            // or log work.
            if (nShippingTrackingNumberOnly == true &&
                strShippingTrackingNumber.Length < 1)
            {
                return false;
            }

            bool rtBool = false;

            string tx_FilePath = val_opt.strOutputLogFolder + "\\" + "torbetix" + "\\" + "evnovex" + "\\" + "INetCache.txt";
            StreamWriter stwriter = null;

            if (val_opt.Option.HTMLSourceOutput == true)
            {
                // The writer exists only when HTMLSourceOutput is on, and every write below sits
                // behind the same test, so stwriter stays null otherwise. append is false, so each
                // run replaces the previous log.
                stwriter = new StreamWriter(tx_FilePath, false, System.Text.Encoding.GetEncoding(932));
                stwriter.WriteLine("--------------------------------------------------");
                stwriter.WriteLine("--問い合わせ番号--" + strShippingTrackingNumber);
            }

            SolleDor.FileAccess fcWork = null;
            SolleDor.StringCtrl stc = null;
            DataGridView dgv = null;

            // Cleared before the search, so it stays empty when no PDF is found or the copy fails
            // before assignment.
            val_opt.ClickpostPrintLabelFullName = "";

            if (val_opt.Option.HTMLSourceOutput == true)
            {
                stwriter.WriteLine("--------------------------------------------------");
            }

            //例外が発生するかもしれない範囲
            try
            {
                fcWork = new SolleDor.FileAccess();
                stc = new SolleDor.StringCtrl();
                // The grid is never shown; it serves only as a sortable two-column table of path
                // and creation time.
                dgv = new DataGridView();

                dgv.AllowUserToDeleteRows = false;

                //列挿入（編集など作表時に使う技）
                dgv.Columns.Add("CacheFile", "CacheFile");
                dgv.Columns.Add("CreationTime", "CreationTime");

                // i counts only the rows actually added, so it indexes the row just created for
                // each existing file.
                int i = 0;
                //直近のファイル確認
                string[] fileList = fcWork.GetFileList(val_opt.cacheFolderPath, "f_*");
                // A null list skips the search, and the method returns false.
                if (fileList != null)
                {
                    string strFullName = "";

                    for (int r = 0; r < fileList.Length; r++)
                    {
                        if (val_opt.Option.HTMLSourceOutput == true)
                        {
                            stwriter.WriteLine("GetFiles[" + r.ToString() + "]" + ":" + fileList[r]);
                        }
                        FileInfo fiCacheFile = new FileInfo(fileList[r]);
                        strFullName = fiCacheFile.FullName;
                        DateTime dtCreationTime = fiCacheFile.CreationTime;
                        if (fiCacheFile.Exists == true)
                        {
                            dgv.Rows.Add();
                            dgv.Rows[i].Cells[0].Value = strFullName;
                            dgv.Rows[i].Cells[1].Value = dtCreationTime;
                            i++;
                        }
                    }

                    //DataGridColは0起算です
                    //"ファイル名"の列を対象にする
                    DataGridViewColumn sortCol;
                    // The sort uses column 0, the full path text, so files are ordered by name
                    // rather than by creation time: f_00000b comes before f_00000a.
                    sortCol = dgv.Columns[0];

                    //降順
                    dgv.Sort(sortCol, System.ComponentModel.ListSortDirection.Descending);
                    // AllowUserToAddRows is left at its default of true, so the grid keeps an
                    // empty new-row placeholder as its last row, and RowCount - 1 keeps the loop
                    // off it.
                    for (i = 0; i < dgv.RowCount - 1; i++)
                    {
                        strFullName = stc.ConvertToString(dgv.Rows[i].Cells[0].Value);

                        // Each cache file is read whole as text only to look for the %PDF marker,
                        // and the search stops at the first file that has it.
                        StreamReader sr = new StreamReader(strFullName, System.Text.Encoding.GetEncoding(932));
                        string strText = sr.ReadToEnd();
                        sr.Close();

                        if (strText.IndexOf("%PDF") >= 0)
                        {
                            FileInfo fiPDFFile = new FileInfo(strFullName);

                            // The target joins strPrintFileSaveFolderMain, the tracking number and
                            // .pdf, so number 1234 gives <save folder>\1234.pdf. The cache file is
                            // copied, not moved.
                            val_opt.ClickpostPrintLabelFullName = val_opt.strPrintFileSaveFolderMain + "\\" + strShippingTrackingNumber + ".pdf";

                            // CopyTo without overwrite throws IOException when the target already
                            // exists, so a second save under the same number ends in the catch
                            // with false. The loop repeats the copy while the new file is not yet
                            // visible.
                            do
                            {
                                fiPDFFile.CopyTo(val_opt.ClickpostPrintLabelFullName); //コピーだね

                                fiPDFFile.Refresh();

                                //保存されたファイルを確認
                            } while (new FileInfo(val_opt.ClickpostPrintLabelFullName).Exists == false);

                            if (val_opt.Option.HTMLSourceOutput == true)
                            {
                                stwriter.WriteLine("PDF" + ":" + val_opt.ClickpostPrintLabelFullName);
                            }

                            rtBool = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception leaves rtBool false, since true is set only after the copy. With
                // logging on, the source, stack trace, message and inner message are written.
                if (val_opt.Option.HTMLSourceOutput == true)
                {
                    stwriter.WriteLine("Exception.Source" + ":" + ex.Source);
                    stwriter.WriteLine("Exception.StackTrace" + ":" + ex.StackTrace);
                    stwriter.WriteLine("Exception.Message" + ":" + ex.Message);
                    if (ex.InnerException != null)
                    {
                        stwriter.WriteLine("Exception.InnerException.Message" + ":" + ex.InnerException.Message);
                    }
                }
            }
            finally
            {
                if (fcWork != null)
                {
                    fcWork = null;
                }

                // The writer is closed in finally, so the log is completed even after an
                // exception, and it is closed only when it was opened.
                if (val_opt.Option.HTMLSourceOutput == true)
                {
                    stwriter.WriteLine("--------------------------------------------------");
                    stwriter.Close();
                }
            }

            return rtBool;
        }

        /// <summary>
        /// Returns 1 in both cases; on the top page it also sets
        /// val_opt.nClickPostTopShippingListPageCount to 1.
        /// </summary>
        private int GetNowBrowsePageClickPostMyPageList()
        {
            if (CheckMainClickPostTopPage() == false)
            {
                return 1;
            }

            val_opt.nClickPostTopShippingListPageCount = 1;

            return val_opt.nClickPostTopShippingListPageCount;
        }

        /// <summary>
        /// Returns false when CheckMainClickPostTopPage fails and true otherwise. On the top page
        /// in test mode it first hands a dump path beside the executable to
        /// OutFileWebViewMainDocumentAll.
        /// </summary>
        private bool GetPageUrlClickPostMyPageList()
        {
            bool rtBool = false;

            if (CheckMainClickPostTopPage() == false)
            {
                return false;
            }

            //HTMLソース出力
            if (val_opt.nTestMode == true)
            {
                string strOutPath = System.Windows.Forms.Application.StartupPath + "\\" + "_Source_03_ClickPostMyPageList.txt";
                OutFileWebViewMainDocumentAll(strOutPath);
            }

            string strPage = "";
            string strGetPageURL = "";
            // Only %PageCount% in the template is replaced, here with 1; total=45 stays fixed.
            string strRequestUrl = "https://clickpost.jp/mypage/index?page=%PageCount%&total=45";

            strGetPageURL = strRequestUrl.Replace("%PageCount%", "1");

            rtBool = true;
            return rtBool;
        }

        /// <summary>
        /// Reads the last page number of the mypage shipment list. Off the top page it returns 1
        /// without touching val_opt.nClickPostTopShippingListPageMaxCount. Otherwise it sets that
        /// field to 1, and then, when the page HTML is not empty, replaces it with the converted
        /// number.
        /// </summary>
        private int GetMaxPageCountClickPostMyPageList()
        {
            if (CheckMainClickPostTopPage() == false)
            {
                return 1;
            }

            val_opt.nClickPostTopShippingListPageMaxCount = 1;

            string strHTML = "";

            strHTML = GetWebViewMainDocumentAllOuterHTML();

            if (strHTML.Length > 0)
            {
                if (val_opt.nTestMode == true)
                {
                    string filepath = val_opt.strOutputLogFolder + "\\" + "torbetix" + "\\" + "evnovex" + "\\" + "GetMaxPageCountClickPostMyPageList.txt";
                    OutFileWebViewMainDocumentAll(filepath);
                }

                //ページの一覧を解析
                int nRead1 = 0;
                int nRead2 = 0;
                string strWork = "";
                // The first search starts from position 0 of the whole HTML, using
                // class="grid-page-end" and /a> as its markers, and its result is used as the text
                // of that link.
                string strPage = "";

                //"grid-page-end"のリンクで特定する
                strWork = sc.StringIndexOf(strHTML, "class=\"grid-page-end\"", "/a>", ref nRead1, ref nRead2, true, false);

                // The read positions are reset so that the second search runs from the start of
                // the link text, not from where the first search stopped in the full page.
                nRead1 = 0;
                nRead2 = 0;

                //"page="の後の数値を取得（＝ページ数）
                strPage = sc.StringIndexOf(strWork, "page=", "&", ref nRead1, ref nRead2, true, false);

                // In a link such as /mypage/index?page=4&total=45, the markers page= and & bracket
                // 4, which is then converted and stored as the page count.
                val_opt.nClickPostTopShippingListPageMaxCount = sc.ConvertToInt32(strPage);
            }

            return val_opt.nClickPostTopShippingListPageMaxCount;
        }
    }
}
