/*
 * Stores login credentials (user ID, password, website name and a further ID) as fixed 1792-byte
 * records in a binary file, and keeps the number of the record in use in the current user's
 * registry. Callers set the public string fields and call AddAuthData with a record number to
 * write them, or call GetAuthData to fill those fields back from a record. GetAuthDataCount
 * reports how many whole records the file holds. Each field is hidden in a block of random filler
 * bytes as a length byte followed by its characters on every second byte. Before a read, a write
 * or a delete, the file's attributes are cleared; a successful read or write sets them back to
 * read-only and hidden. Every public method first checks the two values given to the constructor
 * and returns a default unless at least one of them matches its expected constant.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;

namespace SolleDor
{
	/// <summary>
	/// 認証データの記録・編集のためのクラス
	/// </summary>
	public class AuthData
	{
		// 認証データクラスを使用する上でのパスワード記録
		private int nData1 = 0;
		/// <summary>
		/// Both values are only compared in each method's guard; a method goes on when either one
		/// equals its constant.
		/// </summary>
		private int nData2 = 0;

		// データファイル
		public string strInfoFile = "";
        /// <summary>
        /// The bare file name, built in the constructor; SetDataFolder joins it to a folder to make
        /// strInfoFile, the only path used for file access.
        /// </summary>
        private string strInfoFileName = "";

		public string strUserID = "";                                   // ユーザーＩＤ
		public string strPassword = "";                                 // パスワード
        public string strWebSite = "";                                  // 接続先ＷｅｂサイトＩＤ
        public string strID = "";                                       // ＩＤ
        /// <summary>
        /// Record number of the login in use, with -1 for none. GetUseLoginIDIndex and
        /// SetUseLoginIDIndex load and save this field rather than taking a parameter.
        /// </summary>
        public int  nUseIDIndex = -1;

		// バイト列のデータブロック
		private byte[] btUserIDBlock = new byte[256];
		/// <summary>
		/// The five blocks add up to 1792 bytes, matching nBlockSize. AddAuthData fills and writes
		/// these fields, while GetAuthData reads into local arrays of the same sizes.
		/// </summary>
		private byte[] btHeaderBlock = new byte[512];
		private byte[] btPasswordBlock = new byte[256];
		private byte[] btWebSiteBlock = new byte[512];
		private byte[] btIDBlock = new byte[256];

		// ブロックサイズ
		private int nBlockSize = 1792;

		// インデックスデータの各項目の開始位置
		private int nIndex_Login_UserID = 0;
		/// <summary>
		/// Offset of each field's length byte inside its own block; the characters follow at
		/// offset+1, offset+3 and so on. With these offsets the longest values that fit are 128
		/// characters for the user ID, 64 for the password, 96 for the ID and 220 for the website.
		/// </summary>
		private int nIndex_Login_Password = 127;
		private int nIndex_Login_WebSite = 72;
		private int nIndex_Login_ID = 63;

		// 認証データファイルを保存するフォルダ
        public string strAuthDataFolder = Application.StartupPath;
        /// <summary>
        /// Subkey path under HKEY_CURRENT_USER whose Option subkey holds the login index; it stays
        /// empty until SetRegistryKey is called.
        /// </summary>
        public string strRegistryKey = "";
        public const string cstrNewWebSiteYahoo = "Yahoo!JAPAN";
        public const string cstrNewWebSiteAmazon = "Amazon";

        /// <summary>
        /// Assembles the data file name from character codes, then joins it to the startup folder
        /// through SetDataFolder; if the guard there stops the call, strInfoFile stays the bare
        /// name.
        /// </summary>
        public AuthData(int nData1, int nData2)
        {
            this.nData1 = nData1;
            this.nData2 = nData2;
            // データファイル名の生成
            this.strInfoFileName = "";
            this.strInfoFileName += System.Convert.ToChar(73).ToString();
            this.strInfoFileName += System.Convert.ToChar(110).ToString();
            this.strInfoFileName += System.Convert.ToChar(102).ToString();
            this.strInfoFileName += System.Convert.ToChar(111).ToString();
            this.strInfoFileName += System.Convert.ToChar(68).ToString();
            this.strInfoFileName += System.Convert.ToChar(97).ToString();
            this.strInfoFileName += System.Convert.ToChar(116).ToString();
            this.strInfoFileName += System.Convert.ToChar(97).ToString();
            this.strInfoFileName += System.Convert.ToChar(46).ToString();
            this.strInfoFileName += System.Convert.ToChar(116).ToString();
            this.strInfoFileName += System.Convert.ToChar(120).ToString();
            this.strInfoFileName += System.Convert.ToChar(116).ToString();
            this.strInfoFile = strInfoFileName;

            this.SetDataFolder(strAuthDataFolder);
        }

        public void SetDataFolder(string strAuthDataFolder)
        {

            // Guard shared by every public method: it returns early only when both values differ
            // from their constants, so one matching value is enough.
            if (nData1 != 2374 && nData2 != 8319) return;

            this.strAuthDataFolder = strAuthDataFolder;
            this.strInfoFile = strAuthDataFolder + "\\" + strInfoFileName;
        }

        public void SetRegistryKey(string strRegistryKey)
        {
            if (nData1 != 2374 && nData2 != 8319) return;

            this.strRegistryKey = strRegistryKey;
        }

        // 使用ログインIDの番号の取得
        public int GetUseLoginIDIndex()
        {
            if (nData1 != 2374 && nData2 != 8319) return -1;

            // OpenSubKey returns null when the Option key is absent; nUseIDIndex then keeps its
            // current value instead of being reset.
            RegistryKey keyRegUseLogin = Registry.CurrentUser.OpenSubKey(strRegistryKey + "\\Option"); 
            if (keyRegUseLogin != null)
            {
                try
                {
                    // A missing LoginIndex value comes back as null, which Convert.ToInt32 turns
                    // into 0; a value that cannot be converted goes to the catch and gives -1.
                    this.nUseIDIndex = Convert.ToInt32(keyRegUseLogin.GetValue("LoginIndex"));
                }
                catch 
                {
                    this.nUseIDIndex = -1;
                }

                keyRegUseLogin.Close();
            }

            return this.nUseIDIndex;
        }

        // 使用ログインIDの番号の保存
        public void SetUseLoginIDIndex()
        {
            if (nData1 != 2374 && nData2 != 8319) return;

            // CreateSubKey opens the key or creates it if absent, so the first save works before
            // the key exists; the int is stored as a DWORD value.
            RegistryKey keyRegUseLogin = Registry.CurrentUser.CreateSubKey(strRegistryKey + "\\Option");
            if (keyRegUseLogin != null)
            {
                keyRegUseLogin.SetValue("LoginIndex", this.nUseIDIndex);

                keyRegUseLogin.Close();
            }
        }

        // データ数の取得
		public long GetAuthDataCount()
		{
            if (nData1 != 2374 && nData2 != 8319) return 0;

            FileInfo finInfoFile;

			// データファイルの存在を確認
            try
            {
                // A missing file, or a SecurityException while checking it, counts as zero
                // records.
                if (File.Exists(strInfoFile))
                {
                    finInfoFile = new FileInfo(strInfoFile);
                    // Integer division counts whole records only: a 3584-byte file gives 2, and a
                    // 4000-byte file also gives 2.
                    return finInfoFile.Length / nBlockSize;
                }
            }
            catch (System.Security.SecurityException)
            {
            }

			return 0;
		}

		// データファイルを削除
		public bool DelAuthData()
		{
			// データファイルの存在を確認
            if (nData1 != 2374 && nData2 != 8319) return false;

            try
            {
                if (File.Exists(strInfoFile))
                {
                    // ファイルのアクセス制限用の属性を解除
                    File.SetAttributes(strInfoFile, FileAttributes.Normal);

                    // Attributes are reset first because File.Delete fails on a read-only file.
                    // Only SecurityException is caught, so other I/O errors reach the caller; a
                    // missing file still returns true.
                    File.Delete(strInfoFile);
                }
            }
            catch (System.Security.SecurityException e)
            {
                MessageBox.Show(e.Message);
                return false;
            }

            return true;
		}

		// データ ファイルに書き込み
		public bool AddAuthData(int nIndex) // nIndex : データを書き込む場所を示す値
		{
            if (nData1 != 2374 && nData2 != 8319) return false;

            // nByte1 is the first position after each block's length byte.
            int nByte1 = 1;
			int i;
			int nSetbyte = 0;

			// バイト列に入る最大の長さ
			int nMaxLength1 = btUserIDBlock.GetLength(0);
			int nMaxLength2 = btHeaderBlock.GetLength(0);

			// バイト列の生成＆初期化
			Random rndValue = new Random();
			// Fills every block with random bytes from 0 to 254 so that unused positions look like
			// data. The loop runs to 512, and the 256-byte blocks are filled only while i is below
			// 256.
			for (i = 0; i < nMaxLength2; i++)
			{
				btHeaderBlock[i] = Convert.ToByte(rndValue.Next(0, 255));
				btWebSiteBlock[i] = Convert.ToByte(rndValue.Next(0, 255));

				if (i < nMaxLength1)
				{
					btUserIDBlock[i] = Convert.ToByte(rndValue.Next(0, 255));
					btPasswordBlock[i] = Convert.ToByte(rndValue.Next(0, 255));
					btIDBlock[i] = Convert.ToByte(rndValue.Next(0, 255));

				}
			}

			//
			int nDataUserID = strUserID.Length;
			int nDataPassword = strPassword.Length;
			int nDataWebSite = strWebSite.Length;
			int nDataID = strID.Length;

			//
			btHeaderBlock[0] = Convert.ToByte(nByte1);

			// The header repeats field lengths at scattered positions (password at 92, 128, 256
			// and 425, user ID at 113 and 500, ID at 328) plus fixed bytes at 0 and 384.
			// GetAuthData never decodes the header.
			btHeaderBlock[128] = Convert.ToByte(nDataPassword);
			btHeaderBlock[256] = Convert.ToByte(nDataPassword);

			btHeaderBlock[384] = Convert.ToByte(6);

			btHeaderBlock[92] = Convert.ToByte(nDataPassword);
			btHeaderBlock[113] = Convert.ToByte(nDataUserID);
            btHeaderBlock[328] = Convert.ToByte(nDataID);
            btHeaderBlock[425] = Convert.ToByte(nDataPassword);
            btHeaderBlock[500] = Convert.ToByte(nDataUserID);

			// ユーザ ID
			btUserIDBlock[0] = Convert.ToByte(nDataUserID);
			// Writes the length at position 0, then distinct random bytes at positions 1 to
			// length+1, each drawn from length to 254. For example, a 3-character ID gives
			// positions 1 to 4 four different values between 3 and 254; the odd ones are later
			// overwritten by the characters, so only the even ones stay as filler.
			for (i = nByte1; i <= nDataUserID + nByte1; ++i)
			{
				int x;
				bool fUnique;
				while (true)
				{
					fUnique = true;
					x = rndValue.Next(nDataUserID, 255);
					int j;
					for (j = nByte1; j < i; ++j)
					{
						if (x == btUserIDBlock[j])
						{
							fUnique = false;
							break;
						}
					}
					if (fUnique == true)
					{
						break;
					}
				}
				btUserIDBlock[i] = Convert.ToByte(x);
			}

			// パスワード
			btPasswordBlock[0] = Convert.ToByte(nDataPassword);
			// Same scheme for the password. Its characters start at 128, so these values near the
			// start of the block all stay as filler.
			for (i = nByte1; i <= nDataPassword + nByte1; ++i)
			{
				int x;
				bool fUnique;
				while (true)
				{
					fUnique = true;
					x = rndValue.Next(nDataPassword, 255);
					int j;
					for (j = nByte1; j < i; ++j)
					{
						if (x == btPasswordBlock[j])
						{
							fUnique = false;
							break;
						}
					}
					if (fUnique == true)
					{
						break;
					}
				}
				btPasswordBlock[i] = Convert.ToByte(x);
			}

            // 接続先Ｗｅｂサイト
            btWebSiteBlock[0] = Convert.ToByte(nDataWebSite);
            for (i = nByte1; i <= nDataWebSite + nByte1; ++i)
            {
                int x;
                bool fUnique;
                while (true)
                {
                    fUnique = true;
                    x = rndValue.Next(nDataWebSite, 255);
                    int j;
                    for (j = nByte1; j < i; ++j)
                    {
                        if (x == btWebSiteBlock[j])
                        {
                            fUnique = false;
                            break;
                        }
                    }
                    if (fUnique == true)
                    {
                        break;
                    }
                }
                btWebSiteBlock[i] = Convert.ToByte(x);
            }

            // ＩＤ
            btIDBlock[0] = Convert.ToByte(nDataID);
            for (i = nByte1; i <= nDataID + nByte1; ++i)
            {
                int x;
                bool fUnique;
                while (true)
                {
                    fUnique = true;
                    x = rndValue.Next(nDataID, 255);
                    int j;
                    for (j = nByte1; j < i; ++j)
                    {
                        if (x == btIDBlock[j])
                        {
                            fUnique = false;
                            break;
                        }
                    }
                    if (fUnique == true)
                    {
                        break;
                    }
                }
                btIDBlock[i] = Convert.ToByte(x);
            }

            // 1文字1バイトで記録するため、1バイトに収まらない文字やブロックに収まらない長さは記録しない
            try
            {
                // ユーザーＩＤの組み込み
                // --------------------------------
                i = nIndex_Login_UserID;
				// Each character becomes one byte. Convert.ToByte throws OverflowException for a
				// char above 255, and a value too long for its block runs past the array end; both
				// are caught below, and the method returns false before opening the file.
				nSetbyte = 0;
				int nLength = strUserID.Length;

				btUserIDBlock[i] = Convert.ToByte(nLength);
				i++;

				while (nSetbyte < nLength)
				{
					// Characters go on every second byte: "ab" gives [0]=2, [1]=97, [3]=98,
					// leaving filler at [2].
					btUserIDBlock[i] = Convert.ToByte(strUserID[nSetbyte]);
					i = i + 2;
					nSetbyte++;
				}

				// パスワードの組み込み
				i = nIndex_Login_Password;
				// The password length byte sits at 127 and its characters at 128, 130 and so on,
				// so a 64-character password ends at 254.
				nSetbyte = 0;
				int nPassword = strPassword.Length;
				btPasswordBlock[i] = Convert.ToByte(nPassword);
				i++;

				while (nSetbyte < nPassword)
				{
					btPasswordBlock[i] = Convert.ToByte(strPassword[nSetbyte]);
					i = i + 2;
					nSetbyte++;
				}

                // 接続先Ｗｅｂサイトの組み込み
                i = nIndex_Login_WebSite;
                // The website length byte is at 72 and its characters start at 73 in the 512-byte
                // block.
                nSetbyte = 0;
                int nWebSite = strWebSite.Length;
                btWebSiteBlock[i] = Convert.ToByte(nWebSite);
                i++;

                while (nSetbyte < nWebSite)
                {
                    btWebSiteBlock[i] = Convert.ToByte(strWebSite[nSetbyte]);
                    i = i + 2;
                    nSetbyte++;
                }

                // ＩＤの組み込み
                i = nIndex_Login_ID;
                // The ID length byte is at 63 and its characters start at 64.
                nSetbyte = 0;
                int nID = strID.Length;
                btIDBlock[i] = Convert.ToByte(nID);
                i++;

                while (nSetbyte < nID)
                {
                    btIDBlock[i] = Convert.ToByte(strID[nSetbyte]);
                    i = i + 2;
                    nSetbyte++;
                }
            }
            catch (Exception e) when (e is OverflowException || e is IndexOutOfRangeException)
            {
                MessageBox.Show(e.Message);
                return false;
            }

			FileStream fs;

            try
            {
                // ファイルのアクセス制限用の属性を解除
                if (File.Exists(strInfoFile)) File.SetAttributes(strInfoFile, FileAttributes.Normal);

                // Attributes are cleared first because opening a read-only file for writing fails.
                // OpenOrCreate keeps the existing contents, so other records are left as they
                // were.
                fs = new FileStream(strInfoFile, FileMode.OpenOrCreate);
            }
            catch (System.Security.SecurityException e)
            {
                MessageBox.Show(e.Message);
                return false;
            }

			BinaryWriter binWriter = new BinaryWriter(fs);

			// バイナリ ファイルに保存
			try
			{
				// Seeking past the current end grows the file to reach record nIndex, which
				// GetAuthDataCount then counts.
				binWriter.Seek(nBlockSize * nIndex, SeekOrigin.Begin); //1792にnIndexを掛けて、現在のファイルのポジションを求め、その位置から書き込む

				// The write order (header, password, user ID, website, ID) must match the read
				// order in GetAuthData; together the blocks fill exactly one 1792-byte record.
				binWriter.Write(btHeaderBlock);
				binWriter.Write(btPasswordBlock);
				binWriter.Write(btUserIDBlock);
				binWriter.Write(btWebSiteBlock);
				binWriter.Write(btIDBlock);

				// ファイルのアクセス制限用の属性を付加
                File.SetAttributes(strInfoFile, FileAttributes.ReadOnly | FileAttributes.Hidden);
                binWriter.Close();
				fs.Close();
			}
			catch (System.IO.IOException e)
			{
				fs.Close();
				MessageBox.Show(e.Message);
				return false;
			}

			return true;
		}

		// 認証情報を取得する
		/// <summary>
		/// 認証情報の取得を行うメソッド
		/// </summary>
		/// <returns></returns>
		public bool GetAuthData(int nIndex) //nIndexは番号が配列の何番目にあるのかを調べる
		{
            // Reads record nIndex into local blocks that shadow the fields of the same names, then
            // decodes the four strings into the public fields. The header is read only to move the
            // stream past it.
            if (nData1 != 2374 && nData2 != 8319) return false;

			// カウント変数
			int i;

			// ブロックデータリスト
			byte[] btUserIDBlock = new byte[256];
			byte[] btHeaderBlock = new byte[512];
			byte[] btPasswordBlock = new byte[256];
			byte[] btWebSiteBlock = new byte[512];
			byte[] btIDBlock = new byte[256];

			// バイト列に入る最大の長さ
			int nMaxLength1 = btUserIDBlock.GetLength(0);
			int nMaxLength2 = btHeaderBlock.GetLength(0);

			// 認証データファイルへのアクセス♪
			FileStream fs;

            try
            {
                // ファイルのアクセス制限用の属性を解除
                if (File.Exists(strInfoFile)) File.SetAttributes(strInfoFile, FileAttributes.Normal);

                // Only FileNotFoundException is handled, returning false with the fields
                // unchanged; other open errors reach the caller.
                fs = new FileStream(strInfoFile,
                    FileMode.Open);
            }
            catch (FileNotFoundException)
            {
                return false;
            }

            BinaryReader binReader = new BinaryReader(fs);

			// 認証データファイルからのデータ読み込み
			try
			{
                // Skips the earlier records. Near or past the end of the file, ReadBytes and Read
                // return fewer bytes and leave the new arrays zero-filled, so every length byte is
                // 0. The strings then come back empty, the website gets its default and the method
                // still returns true.
                binReader.ReadBytes(nBlockSize * nIndex);   //とりあえずnIndex個数分のデータを読み込む

				binReader.Read(btHeaderBlock, 0, nMaxLength2);
				binReader.Read(btPasswordBlock, 0, nMaxLength1);
				binReader.Read(btUserIDBlock, 0, nMaxLength1);
				binReader.Read(btWebSiteBlock, 0, nMaxLength2);
                binReader.Read(btIDBlock, 0, nMaxLength1);

				// ファイルのアクセス制限用の属性を付加
                File.SetAttributes(strInfoFile, FileAttributes.ReadOnly | FileAttributes.Hidden);

				binReader.Close();
				fs.Close();
			}
			catch (System.IO.IOException e)
			{
				fs.Close();
				// Attributes are restored here too, so a failed read leaves the file hidden and
				// read-only again.
				File.SetAttributes(strInfoFile, FileAttributes.ReadOnly | FileAttributes.Hidden);
				MessageBox.Show(e.Message);
				return false;
			}

            try
            {
                int nGetbyte = 0;

                // ユーザ ID
                // -----------------------
                strUserID = "";

                i = nIndex_Login_UserID;
                // A length byte too large for its block makes the loop run past the array end. The
                // resulting IndexOutOfRangeException returns false, leaving any fields decoded so
                // far set.
                int nLoginIDDatalength = btUserIDBlock[i];

                i++;
                while (nGetbyte < nLoginIDDatalength)
                {
                    // Convert.ToChar maps each byte to the character with the same code, which
                    // reverses the one-byte-per-character encoding in AddAuthData.
                    strUserID = strUserID + Convert.ToChar(btUserIDBlock[i]);
                    i = i + 2;
                    nGetbyte++;
                }

                nGetbyte = 0;

                // パスワード
                // -----------------------
                strPassword = "";

                i = nIndex_Login_Password;

                int nLoginPasswordDatalength = btPasswordBlock[i];

                i++;
                while (nGetbyte < nLoginPasswordDatalength)
                {
                    strPassword = strPassword + Convert.ToChar(btPasswordBlock[i]);
                    i = i + 2;
                    nGetbyte++;
                }

                nGetbyte = 0;

                // 接続先ＷｅｂサイトＩＤ
                // -----------------------
                strWebSite = "";

                i = nIndex_Login_WebSite;

                int nLoginWebSiteDatalength = btWebSiteBlock[i];

                i++;
                while (nGetbyte < nLoginWebSiteDatalength)
                {
                    strWebSite = strWebSite + Convert.ToChar(btWebSiteBlock[i]);
                    i = i + 2;
                    nGetbyte++;
                }

                // Any website other than the two known names, including an empty one, is replaced
                // by the Yahoo name.
                if (strWebSite != cstrNewWebSiteYahoo && strWebSite != cstrNewWebSiteAmazon)
                {
                    strWebSite = cstrNewWebSiteYahoo;
                }

                nGetbyte = 0;

                // ＩＤ
                // -----------------------
                strID = "";

                i = nIndex_Login_ID;

                int nIDDatalength = btIDBlock[i];

                i++;
                while (nGetbyte < nIDDatalength)
                {
                    strID = strID + Convert.ToChar(btIDBlock[i]);
                    i = i + 2;
                    nGetbyte++;
                }
            }
            catch ( System.IndexOutOfRangeException)
            {
                return false;
            }

            return true;
		}
	}
}
