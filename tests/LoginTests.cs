/*
 * Runs clsLogin against its AuthData on a new folder and a random registry key. Accounts are added
 * to the login grid, written out, read into a second clsLogin and then updated by their ID. Adding
 * returns the row count; repeating a site and ID changes that row instead of adding one. The
 * registry key is removed at the end.
 */
using System;
using Login;
using Microsoft.Win32;
using Xunit;

namespace Evnovex.Tests
{
    public class clsLoginTests
    {
        [Fact]
        public void AccountsSavedThroughAuthDataLoadBackAndUpdateByID()
        {
            clsLogin login = new clsLogin();
            login.AuthorityData.SetDataFolder(TestUtil.NewFolder());
            login.AuthorityData.SetRegistryKey(@"SOFTWARE\EvnovexTest\" + Guid.NewGuid().ToString("N"));

            login.strWebSite = "Yahoo!JAPAN"; login.strID = "taro@yahoo.co.jp"; login.strUserID = "taro"; login.strPassword = "pw";
            Assert.Equal(1, login.GetAllAuthDataFromID("Yahoo!JAPAN", "taro@yahoo.co.jp", "taro", "pw"));
            login.strWebSite = "Amazon"; login.strID = "hana"; login.strUserID = "hana"; login.strPassword = "pw2";
            Assert.Equal(2, login.GetAllAuthDataFromID("Amazon", "hana", "hana", "pw2"));
            // A Tag of "1" on the use status marks the second account as the one in use. After the
            // reload, GetAuthData picks that account, as the user ID shows.
            login.dataGridView_Login.Rows[1].Cells[(int)clsLogin.enumLoginList.UseIDStatus].Tag = "1";
            Assert.Equal(2, login.SetAllAuthDataToFile());

            clsLogin reloaded = new clsLogin();
            reloaded.AuthorityData.SetDataFolder(login.AuthorityData.strAuthDataFolder);
            reloaded.AuthorityData.SetRegistryKey(login.AuthorityData.strRegistryKey);
            Assert.Equal(2, reloaded.GetAllAuthDataFromFile());
            Assert.Equal("hana", reloaded.dataGridView_Login.Rows[1].Cells[(int)clsLogin.enumLoginList.UserID].Value);
            Assert.Equal("1", reloaded.dataGridView_Login.Rows[1].Cells[(int)clsLogin.enumLoginList.UseIDStatus].Tag);
            Assert.True(reloaded.GetAuthData());
            Assert.Equal("hana", reloaded.strUserID);

            // The same site and ID with a new password updates row 0 and leaves the count at two.
            Assert.Equal(2, reloaded.GetAllAuthDataFromID("Yahoo!JAPAN", "taro@yahoo.co.jp", "taro", "newpw"));
            Assert.Equal("newpw", reloaded.dataGridView_Login.Rows[0].Cells[(int)clsLogin.enumLoginList.Password].Value);
            Assert.Equal("taro", reloaded.GetUserIDFromID("taro@yahoo.co.jp"));
            Registry.CurrentUser.DeleteSubKeyTree(login.AuthorityData.strRegistryKey);
        }
    }
}
