/*
 * Tests the login dialog and several program parts by calling their code directly. Private
 * handlers and fields are reached through reflection, and protected OnLoad is called without
 * showing any window. The login test runs two dialogs against one registry key and data folder, so
 * the second dialog sees what the first stored. The other tests check that licensing is refused
 * and the main form stays a trial, that line breaks are replaced, and how ProcessStart reports
 * success and failure.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Login;
using SolleDor;
using Xunit;

namespace Evnovex.Tests
{
    public class LoginDialogTests
    {
        /// <summary>
        /// Calls a non-public handler by name, with the dialog as sender and EventArgs.Empty. If
        /// the name is misspelled, GetMethod returns null and the call throws.
        /// </summary>
        static void Click(frm_Login dialog, string handler)
        {
            typeof(frm_Login).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { dialog, EventArgs.Empty });
        }

        /// <summary>
        /// Sets the Text of a non-public control field directly, instead of typing into it.
        /// </summary>
        static void Type(frm_Login dialog, string field, string text)
        {
            ((Control)typeof(frm_Login).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = text;
        }

        [Fact]
        public void AnAccountEnteredIsKeptChosenAndHandedBack()
        {
            string folder = TestUtil.NewFolder();
            // The GUID suffix gives each run its own registry key, so accounts stored by earlier
            // runs cannot leak in.
            string key = @"SOFTWARE\EvnovexTest\" + Guid.NewGuid().ToString("N");
            using (frm_Login dialog = new frm_Login())
            {
                // The key and folder are set before OnLoad is invoked, so loading runs against
                // this test's storage.
                dialog.SetAuthDataRegistryKey(key);
                dialog.SetAuthDataDataFolder(folder);
                dialog.SetTestMode(false);
                typeof(Form).GetMethod("OnLoad", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { EventArgs.Empty });
                Type(dialog, "txtID", "taro@yahoo.co.jp");
                Type(dialog, "txtPassword", "pw");
                Click(dialog, "btnRegist_Click");
                Click(dialog, "btnLogin_Click");
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(new[] { "Yahoo!JAPAN", "taro@yahoo.co.jp", "taro" }, new[] { dialog.strWebSite, dialog.strID, dialog.strUserID });
            }

            // The next start shows the same account as the one in use.
            using (frm_Login again = new frm_Login())
            {
                again.SetAuthDataRegistryKey(key);
                again.SetAuthDataDataFolder(folder);
                typeof(Form).GetMethod("OnLoad", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(again, new object[] { EventArgs.Empty });
                // No ID or password is typed here, so a successful login must come from the
                // account the first dialog stored.
                Click(again, "btnLogin_Click");
                Assert.Equal("taro", again.strUserID);
                Assert.Equal(0, again.login.AuthorityData.GetUseLoginIDIndex());
            }
        }
    }

    public class ProgramPartsTests
    {
        [Fact]
        public void LicenceCheckRefusesAndTheProgramStaysATrial()
        {
            // The asserts expect CD-drive activation to return 0, CheckSerial not to return 2, and
            // RegistLicense to return a negative value.
            CheckLicense license = new CheckLicense(2374, 8319) { strSerial = "SERIAL", nLicense = true };
            Assert.Equal(0, license.CheckLisenceActivation(CheckLicense.enumLisenceActivationMode.CDDrive));
            Assert.NotEqual(2, license.CheckSerial());
            Assert.True(license.LisenceActivation(CheckLicense.enumLisenceActivationMode.RegistLicense, false) < 0);

            using (MainFormHarness main = new MainFormHarness())
            {
                TrialLimit tl = (TrialLimit)main.Get("tl");
                // Pointing the trial file at a fresh folder means the asserted count of 50 does
                // not depend on earlier runs.
                tl.strInfoFile = Path.Combine(TestUtil.NewFolder(), "trial.sys");
                Assert.Equal(PublicValue.enumSerialFlg.Trial, main.Call("CheckLicense"));
                Assert.Equal(50, tl.GetLastCount());
            }
        }

        [Fact]
        public void ReplaceEnterCharKeepsOneRowOnOneCsvLine()
        {
            // CRLF, LF and CR each become one "<br>". CRLF is not counted as two breaks.
            Assert.Equal("a<br>b<br>c<br>d", new cls_Function().ReplaceEnterChar("a\r\nb\nc\rd"));
        }

        [Fact]
        public void ProcessStartRunsTheQuotedCommandLineAndWaits()
        {
            string file = Path.Combine(TestUtil.NewFolder(), "out.txt");
            // The output file is read right after the call returns, so the test relies on
            // ProcessStart waiting for the command to finish.
            Assert.True(new ProcessObj().ProcessStart("\"/bin/sh\" -c \"echo printed > " + file + "\"", 3, true));
            Assert.Equal("printed", File.ReadAllText(file).Trim());
            // A program that does not exist gives false rather than an exception.
            Assert.False(new ProcessObj().ProcessStart("\"/no/such/program\" /t \"a.pdf\"", 3, true));
        }
    }
}
