/*
 * Keeps a trial licence record in a per-user binary file and decides from it whether the program
 * is in trial, licensed or out of its limit. A caller sets the file name, product code and mode,
 * then calls LimitCheck. LimitCheck either writes a fresh record through UserInfoFileCreate or
 * reads the existing one through ReadDate, which leaves its verdicts in private flags that
 * LimitCheck and GetTrialMode read. The record holds 512 bytes with the product code and the key
 * and serial characters at fixed positions among random filler, then six Int16 date parts and an
 * Int64 checksum, 532 bytes in all. The remaining-use count lives in memory and reaches the file
 * only when a record is written.
 */
using System;
using System.IO;

namespace SolleDor
{
	/// <summary>
	/// 調整トライアルライブラリクラス
	/// </summary>
	public class TrialLimit
	{
		#region 公開クラス
		/// <summary>
		/// Start and end dates are kept as separate Int16 parts, in the same order they are written
		/// to and read from the file.
		/// </summary>
		public struct DateRegStruct
		{
			public short nYearS;	//年
			public short nMonthS;	//月
			public short nDayS;		//日

			public short nYearE;	//年
			public short nMonthE;	//月
			public short nDayE;		//日

			/// <summary>
			/// Each part goes through ToString and back with base 10, which gives the same value as
			/// the DateTime property itself.
			/// </summary>
			public DateRegStruct(DateTime dtS, DateTime dtE)
			{
				int  tmpRad =10;
				nYearS = Convert.ToInt16(dtS.Year.ToString(),tmpRad);
				nMonthS = Convert.ToInt16(dtS.Month.ToString(),tmpRad);
				nDayS = Convert.ToInt16(dtS.Day.ToString(),tmpRad);
					
				nYearE = Convert.ToInt16(dtE.Year.ToString(),tmpRad);
				nMonthE = Convert.ToInt16(dtE.Month.ToString(),tmpRad);
				nDayE = Convert.ToInt16(dtE.Day.ToString(),tmpRad);
			}
		}
		#endregion

		#region 非公開クラス
		//起動認証には日数制限(nTrialMode == true)と回数制限(nTrialMode == false)のどちらか。
		private int nData1 = 0;
		private int nData2 = 0;
		//情報ファイル名
		public string strInfoFile = "";
		//ファイル名
		private string strInfoFileName = "";
		//今日
		private DateTime TodayDateTime = new DateTime();
		//パリティ
		private bool nParity = true;
		//シリアル・ライセンスキーのOK・NG
		private bool nLicenceKey = false;
		//日付のOK・NG
		private bool nDateTime = true;
		//残回数のOK・NG
		private bool nRestCount = true;
		//トライアルフラグ
		private bool nTrialFlg = true;

		//日数制限モード
		public bool nTrialMode = false;
		//開始日
		private DateTime dtS = new DateTime();
		//終了日
		private DateTime dtE = new DateTime();
		/// <summary>
		/// Filled by ReadDate from the file, or by UserInfoFileCreate when nYearS is below 2; a
		/// default struct holds zeros, so the first write computes fresh dates.
		/// </summary>
		public DateRegStruct drs = new DateRegStruct();
		public bool dtFlg = false;

		/// <summary>
		/// 製品コード
		/// </summary>
		public string strProduct = "";
		#region ユーザー情報
		//ユーザ名
		private string strUserName = "Trialv";
		private char[] szUserName = new char[128];
		//シリアル番号
		private string strSerialNo_Internal = "hogehogohake_o?";
		/// <summary>
		/// ReadDate sets this to the 11 characters found at the serial positions of the record.
		/// </summary>
		public string strSerialNo = "";
		//ライセンスキー
		private string strLicenceKey_Internal = "haraherihorehare?!?";
		private string strLicenceKey_Input = "";
		/// <summary>
		/// ReadDate compares the 19 key characters of the record with this value; on a match it
		/// keeps the value and marks the licence valid, otherwise it clears the value.
		/// </summary>
		public string strLicenceKey = "";
		#endregion
		//格納用配列
		private byte[] szDateReg = new byte[512];

		//PATCH2003_08_21 トライアル制限期間を「１ヶ月」をから「２０日」に強制する。
		//制限日数
		private int nLimitDay = 20;

		//制限回数
		private int nLastCount = 50;

		/// <summary>
		/// -1 marks that no count is held yet; ReadDate copies the stored byte 450 only while this
		/// is negative, so a count set earlier takes precedence over the file.
		/// </summary>
		private int nNowLastCount = -1;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// nData1 and nData2 gate the guarded methods: each returns early only when nData1 differs
		/// from 2374 and nData2 differs from 8319 at the same time. TodayDateTime is captured once
		/// here, so ReadDate's date check compares against construction time, not call time.
		/// </summary>
		public TrialLimit(int nData1, int nData2)
		{
			this.nData1 = nData1;
			this.nData2 = nData2;
			TodayDateTime = DateTime.Now;
		}
		#endregion

		#region 公開メソッド
		/// <summary>
		/// 情報ファイル名を設定してください。
		/// </summary>
		/// <param name="strInfoFileName">情報ファイル名</param>
		public void SetInfoFile(string strInfoFileName)
		{
			if( nData1 != 2374 && nData2 != 8319 ) return;

			// The full path joins the per-user LocalApplicationData folder and this name with a
			// backslash; strInfoFile stays empty until this call passes the guard.
			this.strInfoFileName = strInfoFileName;
			//PATCH2003_03_06 管理者権限がなくてもトライアル版生成できるように仕様変更。ローカル->ログオンユーザ向けにデータを格納する。
			strInfoFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\" + strInfoFileName;
		}


		/// <summary>
		/// プロダクトコードを設定してください。
		/// </summary>
		/// <param name="strProduct">プロダクトコード</param>
		public void SetProduct(string strProduct)
		{
			if( nData1 != 2374 && nData2 != 8319 ) return;
			this.strProduct = strProduct;
		}

		/// <summary>
		/// ライセンスキーを設定してください。
		/// </summary>
		/// <param name="strLicenceKeyInput">ライセンスキー</param>
		public void SetLicenceKey(string strLicenceKeyInput)
		{
			if( nData1 != 2374 && nData2 != 8319 ) return;

			this.strLicenceKey_Input = strLicenceKeyInput;
		}

		/// <summary>
		/// 残回数のセット。
		/// </summary>
		/// <param name="nCount"></param>
		public void SetLastCount(int nCount)
		{
			nNowLastCount = nCount;
		}
		/// <summary>
		/// 残回数のゲット。
		/// </summary>
		/// <returns></returns>
		public int GetLastCount()
		{
			return nNowLastCount;
		}

		/// <summary>
		/// 残回数のカウントダウン。
		/// </summary>
		public int SetLastCountOneDown(int nDownCnt)
		{
			// No lower bound is applied, and the change stays in memory until UserInfoFileCreate
			// writes byte 450; for example 50 down by 3 gives 47.
			nNowLastCount = nNowLastCount - nDownCnt;
			return GetLastCount();
		}
				
		/// <summary>
		/// ユーザー情報ファイルに登録する情報を設定してください。
		/// </summary>
		/// <param name="UserName">ユーザー名</param>
		/// <param name="SerialNo">シリアル番号</param>
		/// <param name="LicenceKey">ライセンスキー</param>
		public void SetUserInfo(string UserName,string SerialNo,string LicenceKey)
		{
			if( nData1 != 2374 && nData2 != 8319 ) return;
		
			this.strUserName = UserName;
			// An empty serial keeps the previous value. Padding with 14 spaces gives even a
			// one-character serial 15 characters, so indices 0 to 10, which UserInfoFileCreate
			// reads, all exist.
			if( SerialNo.Length > 0 )
			{
				this.strSerialNo_Internal = SerialNo;
				this.strSerialNo_Internal += "              ";
			}
			// An empty key is replaced by the default just before writing in UserInfoFileCreate.
			this.strLicenceKey_Internal = LicenceKey;
		}

		/// <summary>
		/// ユーザー情報ファイルを作成またはアップデートします。
		/// </summary>
		/// <returns>OKでtrue</returns>
		public bool UserInfoFileCreate()
		{
			if( nData1 != 2374 && nData2 != 8319 ) return false;

			FileStream fs = null;
			try
			{
				//ファイルが存在すれば、直前の制限値を引継ぐ
				if(File.Exists(this.strInfoFile)==true)
				{
					//ファイルの属性を標準にしておく
					File.SetAttributes(this.strInfoFile,FileAttributes.Normal);
					// The attribute is reset first because the record is left hidden, and
					// FileMode.Create refuses a hidden file on Windows. Reading the old record
					// loads its dates into drs and, if none is held yet, its count. The nYearS
					// check below then skips recalculation, so existing limits carry over.
					ReadDate();
				}

				//書込み用のファイルストリーム
				fs = new FileStream(this.strInfoFile,FileMode.Create);
			}
			catch( UnauthorizedAccessException )
			{
			}
			
			BinaryWriter writer = new BinaryWriter(fs);
			
			//シリアル・ライセンスキーが空なら既定値をセット
			if(strSerialNo_Internal.Length<1) strSerialNo_Internal = "hogehogohake_o?";
			if(strLicenceKey_Internal.Length<1) strLicenceKey_Internal = "haraherihorehare?!?";

			//利用の日付が設定されていなければ計算する

			if(this.drs.nYearS<2)
			{
				// Dates are computed only when none came from the file: the start is now and the
				// end is nLimitDay (20) days later.
				dtS = DateTime.Now;
				dtE = DateTime.Now;
				dtE = dtE.AddDays(nLimitDay);

				int tmpRad =10;
				//返却期限をセットする
				drs.nDayE = Convert.ToInt16(dtE.Day.ToString(),tmpRad);
				drs.nMonthE = Convert.ToInt16(dtE.Month.ToString(),tmpRad);
				drs.nYearE = Convert.ToInt16(dtE.Year.ToString(),tmpRad);

				//貸し出し日をセットする
				drs.nDayS = Convert.ToInt16(dtS.Day.ToString(),tmpRad);
				drs.nMonthS = Convert.ToInt16(dtS.Month.ToString(),tmpRad);
				drs.nYearS = Convert.ToInt16(dtS.Year.ToString(),tmpRad);
			}

			Random r = new Random();
			int nMax;
			int i = 0;
			int nLen;
			char c;
			byte b = 0;
			nMax = this.szDateReg.GetLength(0);
			i=0;
			nLen = strProduct.Length;
			//製品シリアル
			for(int j=0; j<nLen; j++)
			{
				c = strProduct[j];
				// Product code characters fill the first bytes; Convert.ToByte needs each
				// character to be below 256.
				this.szDateReg[j] = Convert.ToByte(c);
			}
			i += nLen;

			//データのセット
			for(int j=i; j<nMax; j++)
			{
				// Filling starts right after the product code, so a key or serial position is
				// written only if it lies past it. The product code must be shorter than 20
				// characters for position 20 to receive the first key character. Key character 2
				// goes to position 40 and character 3 to position 35, and ReadDate reads them back
				// in that same order.
				switch(j)
				{
					case 20:	b = Convert.ToByte(this.strLicenceKey_Internal[0]);		break;
					case 25:	b = Convert.ToByte(this.strLicenceKey_Internal[1]);		break;
					case 40:	b = Convert.ToByte(this.strLicenceKey_Internal[2]);		break;
					case 35:	b = Convert.ToByte(this.strLicenceKey_Internal[3]);		break;
					case 50:	b = Convert.ToByte(this.strLicenceKey_Internal[4]);		break;
					case 65:	b = Convert.ToByte(this.strLicenceKey_Internal[5]);		break;
					case 80:	b = Convert.ToByte(this.strLicenceKey_Internal[6]);		break;
					case 95:	b = Convert.ToByte(this.strLicenceKey_Internal[7]);		break;
					case 110:	b = Convert.ToByte(this.strLicenceKey_Internal[8]);		break;
					case 125:	b = Convert.ToByte(this.strLicenceKey_Internal[9]);		break;
					case 127:	b = Convert.ToByte(this.strLicenceKey_Internal[10]);	break;
					case 130:	b = Convert.ToByte(this.strLicenceKey_Internal[11]);	break;
					case 135:	b = Convert.ToByte(this.strLicenceKey_Internal[12]);	break;
					case 145:	b = Convert.ToByte(this.strLicenceKey_Internal[13]);	break;
					case 150:	b = Convert.ToByte(this.strLicenceKey_Internal[14]);	break;
					case 160:	b = Convert.ToByte(this.strLicenceKey_Internal[15]);	break;
					case 167:	b = Convert.ToByte(this.strLicenceKey_Internal[16]);	break;
					case 169:	b = Convert.ToByte(this.strLicenceKey_Internal[17]);	break;
					case 170:	b = Convert.ToByte(this.strLicenceKey_Internal[18]);	break;
					
					case 210:	b = Convert.ToByte(this.strSerialNo_Internal[0]);		break;
					case 213:	b = Convert.ToByte(this.strSerialNo_Internal[1]);		break;
					case 218:	b = Convert.ToByte(this.strSerialNo_Internal[2]);		break;
					case 220:	b = Convert.ToByte(this.strSerialNo_Internal[3]);		break;
					case 250:	b = Convert.ToByte(this.strSerialNo_Internal[4]);		break;
					case 275:	b = Convert.ToByte(this.strSerialNo_Internal[5]);		break;
					case 300:	b = Convert.ToByte(this.strSerialNo_Internal[6]);		break;
					case 325:	b = Convert.ToByte(this.strSerialNo_Internal[7]);		break;
					case 330:	b = Convert.ToByte(this.strSerialNo_Internal[8]);		break;
					case 340:	b = Convert.ToByte(this.strSerialNo_Internal[9]);		break;
					case 345:	b = Convert.ToByte(this.strSerialNo_Internal[10]);		break;
					// Every other position gets random filler; Next(0,255) yields 0 to 254.
					default:	b = Convert.ToByte(r.Next(0,255).ToString(),10);					break;
				}
				this.szDateReg[j] = b;

			}

			//nNowLastCountにデフォルト値を代入、保持データ有無をnNowLastCountで
			//判断するように処理変更
			this.szDateReg[450] = Convert.ToByte(nNowLastCount);

			//パリティ値計算
			long l = 0;
			// The checksum is taken after byte 450 receives the count, which Convert.ToByte
			// accepts only from 0 to 255. It sums all 512 bytes plus the six date parts, and
			// ReadDate repeats the same sum and compares it with the stored Int64.
			for(int j=0; j<nMax; j++)
			{
				l += this.szDateReg[j];
			}
			l += this.drs.nYearS;
			l += this.drs.nMonthS;
			l += this.drs.nDayS;
			l += this.drs.nYearE;
			l += this.drs.nMonthE;
			l += this.drs.nDayE;

			// This write order fixes the layout ReadDate expects: 512 bytes, six Int16 values,
			// then the Int64 checksum.
			writer.Write(szDateReg);
			writer.Write(this.drs.nYearS);
			writer.Write(this.drs.nMonthS);
			writer.Write(this.drs.nDayS);
			writer.Write(this.drs.nYearE);
			writer.Write(this.drs.nMonthE);
			writer.Write(this.drs.nDayE);

			writer.Write(l);

			writer.Close();
			fs.Close();

			try
			{
				//ファイルの日付を書き換える
				FileInfo fi = new FileInfo(this.strInfoFile);
				// Both timestamps are set to a fixed value and the file is hidden; an IOException
				// here is ignored because the record is already written.
				fi.LastWriteTime = new DateTime(2004,4,24);
				fi.CreationTime = new DateTime(2004,4,24);
				fi.Refresh();

				//ファイルの属性を隠しにしておく
				File.SetAttributes(this.strInfoFile,FileAttributes.Hidden);
			}
			catch(IOException)
			{

			}

			//ライセンスキーチェックのために、初期化する。
			nTrialFlg = true;

			// nTrialFlg is reset to true, so trial is reported until ReadDate finds a matching
			// key.
			return true;
		}

		/// <summary>
		/// ユーザー情報ファイルから、利用可能残日数を取得します。
		/// </summary>
		/// <returns>利用可能残日数</returns>
		public int GetRestDay()
		{
			if( nData1 != 2374 && nData2 != 8319 ) return -1;

			System.DateTime today = DateTime.Now;

			int nCnt = 0;
			// Only a plausible end date is turned into a DateTime; otherwise the count stays 0.
			if(drs.nYearE>1 && (drs.nMonthE>0 && drs.nMonthE<13) && (drs.nDayE>0 && drs.nDayE<32)){
				DateTime et = new DateTime((int)drs.nYearE,(int)drs.nMonthE,(int)drs.nDayE); 
				// ToOADate gives days as a double, and Convert.ToInt32 rounds to nearest, so a
				// current time past midday counts as the next day. For an end date 3 days ahead
				// checked in the morning, 3 - 0 + 1 gives 4.
				nCnt = System.Convert.ToInt32(et.ToOADate()) - System.Convert.ToInt32(today.ToOADate())+1;
			}
			if(nCnt<1)nCnt=0;
			// The result is clamped to the range 0 to nLimitDay, so 21 or more reports 20.
			if(nCnt>=nLimitDay+1)nCnt = nLimitDay;
			return nCnt;
		}

		/// <summary>
		/// ユーザー情報ファイルをチェックしてください。
		/// </summary>
		/// <returns>トライアル中で1、認証済みで2、エラーで負の値</returns>
		public int LimitCheck()
		{
			// Returns 1 for trial and 2 for licensed. It returns -1 when the guard fails or the
			// record cannot be written, -2 when the record cannot be read, -3 for a passed end
			// date, -4 for no remaining uses and -6 for a checksum mismatch.
			if( nData1 != 2374 && nData2 != 8319 ) return -1;

			bool bExist = true;
			FileStream fs = null;
			//主体となるファイルの有無のsチェック
			if(File.Exists(this.strInfoFile)==true)
			{
				// The file is opened here only to test that it opens; it is closed again before
				// ReadDate opens it itself.
				try
				{
					//ファイルストリームの展開
					fs = new FileStream(this.strInfoFile,FileMode.Open);
				}
				catch( FileNotFoundException )
				{
					bExist = false;
				}
			}
			else
			{
				bExist = false;
			}

			try
			{
				//ファイルが存在しない場合は、主ファイル・同名ファイルを作成する
				if(!bExist)
				{
					//ファイルを新規作成する
					SetLastCount(nLastCount);
					// A missing file gets a fresh record with 50 uses. Empty user info keeps the
					// old serial and lets UserInfoFileCreate substitute the default key.
					SetUserInfo("","","");
					if(!UserInfoFileCreate()) 
					{
						return -1;
					}
				}
				else
				{
					fs.Close();
					//ファイルが存在している場合
					if(!ReadDate()) return -2;
					//日数ベースの場合
					if(nTrialMode)
					{
						// The check for the selected mode comes before the checksum test, so a
						// record past its limit reports -3 or -4 even if its checksum is also
						// wrong.
						if(!nDateTime) return -3;
					}
					else
					{
						//回数ベースの場合
						if(!nRestCount) return -4;
					}
					if(!nParity) return -6;
				}

			}
			catch
			{
				// Any exception during creating or reading deletes the record and reports trial
				// (1), so the next call writes a fresh one. This includes a stored date that
				// DateTime cannot represent.
				if(fs != null) fs.Close();

				//ファイルの削除
				try
				{
					if(File.Exists(this.strInfoFile)==true)
					{
						File.SetAttributes(this.strInfoFile,FileAttributes.Normal);
						System.Threading.Thread.Sleep(1);
						File.Delete(this.strInfoFile);
						System.Threading.Thread.Sleep(1);
					}
				}	
				catch
				{
					return 1;
				}

				return 1;
			}

			// A freshly created record also reaches here with nTrialFlg still true.
			if(nTrialFlg) return 1;
			else return 2;

		}

		/// <summary>
		/// トライアル状態を取得します。
		/// </summary>
		/// <returns>トライアル中でtrue</returns>
		public bool GetTrialMode()
		{
			// Reflects the last ReadDate; before any read it holds the initial true.
			return nTrialFlg;
		}
		#endregion
		#region 非公開メソッド
		/// <summary>
		/// ユーザー情報ファイルを読み込み、各チェック結果をセットする。
		/// </summary>
		private bool ReadDate()
		{
			if( nData1 != 2374 && nData2 != 8319 ) return false;

			//ファイルストリーム
			FileStream fs;
			
			try
			{
				//ファイルストリームの展開
				fs = new FileStream(this.strInfoFile,FileMode.Open);
			}
			catch( FileNotFoundException )
			{
				return false;
			}

			//バイナリリーダー
			BinaryReader reader = new BinaryReader(fs);

			//データの読み込み

			int nMax;
			nMax = this.szDateReg.GetLength(0);
			// Reads up to 512 bytes; bytes not filled by a short read keep their earlier contents.
			reader.Read(szDateReg,0,nMax);

			//製品コード
			string strTmp = "";
			int nPrdMax = this.strProduct.Length;
			strTmp = "";
			for(int j=0; j<nPrdMax; j++)
			{
				strTmp += Convert.ToChar(szDateReg[j]).ToString();
			}

			// The 19 key characters are gathered in the same position order UserInfoFileCreate
			// used.
			strTmp = "";
			strTmp += Convert.ToChar(szDateReg[20]).ToString();
			strTmp += Convert.ToChar(szDateReg[25]).ToString();
			strTmp += Convert.ToChar(szDateReg[40]).ToString();
			strTmp += Convert.ToChar(szDateReg[35]).ToString();
			strTmp += Convert.ToChar(szDateReg[50]).ToString();
			strTmp += Convert.ToChar(szDateReg[65]).ToString();
			strTmp += Convert.ToChar(szDateReg[80]).ToString();
			strTmp += Convert.ToChar(szDateReg[95]).ToString();
			strTmp += Convert.ToChar(szDateReg[110]).ToString();
			strTmp += Convert.ToChar(szDateReg[125]).ToString();
			strTmp += Convert.ToChar(szDateReg[127]).ToString();
			strTmp += Convert.ToChar(szDateReg[130]).ToString();
			strTmp += Convert.ToChar(szDateReg[135]).ToString();
			strTmp += Convert.ToChar(szDateReg[145]).ToString();
			strTmp += Convert.ToChar(szDateReg[150]).ToString();
			strTmp += Convert.ToChar(szDateReg[160]).ToString();
			strTmp += Convert.ToChar(szDateReg[167]).ToString();
			strTmp += Convert.ToChar(szDateReg[169]).ToString();
			strTmp += Convert.ToChar(szDateReg[170]).ToString();
			if( strTmp.CompareTo(strLicenceKey) == 0 )
			{
				strLicenceKey = strTmp;
				nLicenceKey = true;
			}
			else
			{
				strLicenceKey = "";
				nLicenceKey = false;
			}

			strTmp = "";
			strTmp += Convert.ToChar(szDateReg[210]).ToString();
			strTmp += Convert.ToChar(szDateReg[213]).ToString();
			strTmp += Convert.ToChar(szDateReg[218]).ToString();
			strTmp += Convert.ToChar(szDateReg[220]).ToString();
			strTmp += Convert.ToChar(szDateReg[250]).ToString();
			strTmp += Convert.ToChar(szDateReg[275]).ToString();
			strTmp += Convert.ToChar(szDateReg[300]).ToString();
			strTmp += Convert.ToChar(szDateReg[325]).ToString();
			strTmp += Convert.ToChar(szDateReg[330]).ToString();
			strTmp += Convert.ToChar(szDateReg[340]).ToString();
			strTmp += Convert.ToChar(szDateReg[345]).ToString();
			strSerialNo = strTmp ;


			//trialMode ： 
			//	起動時に日数制限（true）か回数制限（false）で設定する。


			//一般トライアル起動（日数制限）

			//		if			nLicenceKey  = OK 
			//			nTrialFlg = false
			//		else 
			//			nTrialFlg = true
			//		end

			//		if			nTrialFlg = true
			//			if	dateTime ok　制限日の形式値と、現在日時比較　
			//				 ok
			//			else
			//				ng
			//		end

			//一般トライアル起動（個数制限）
			//		if			nLicenceKey  = OK
			//			nTrialFlg = false
			//		else
			//			nTrialFlg = true
			//		end

			//		if			nTrialFlg = true
			//			if			残り利用回数の値が0より大きければ
			//				ｏｋ
			//			else
			//				ｎｇ
			//		end


			if(nLicenceKey)	nTrialFlg = false;
			else			nTrialFlg = true;

			// Byte 450 yields 0 to 255, so a count loaded from the file is never negative.
			if(nNowLastCount<0)	nNowLastCount = szDateReg[450];


			this.drs.nYearS = 1;
			this.drs.nMonthS = 1;
			this.drs.nDayS = 1;
			this.drs.nYearE = 1;
			this.drs.nMonthE = 1;
			this.drs.nDayE = 1;
			// The placeholder 1s are replaced at once by the six values that follow the 512-byte
			// block.
			this.drs.nYearS = reader.ReadInt16();
			this.drs.nMonthS = reader.ReadInt16();
			this.drs.nDayS = reader.ReadInt16();
			this.drs.nYearE = reader.ReadInt16();
			this.drs.nMonthE = reader.ReadInt16();
			this.drs.nDayE = reader.ReadInt16();
			// An out-of-range part makes this throw, which LimitCheck catches by deleting the
			// file.
			DateTime et = new DateTime((int)drs.nYearE,(int)drs.nMonthE,(int)drs.nDayE); 
			if(this.nTrialFlg)
			{
				if(this.nTrialMode)
				{
					// et is midnight of the end date, so in date mode the check fails once the
					// construction time passes that midnight.
					if(et>=TodayDateTime)	nDateTime = true;
					else					nDateTime = false;
				}
				else
				{
					// Count mode passes while uses remain above zero; a licensed record sets both
					// flags to true regardless of dates or uses.
					if(this.nNowLastCount>0)nRestCount = true;
					else					nRestCount = false;
				}
			}
			else
			{//OKの場合はこちら側
				nDateTime = true;
				nRestCount = true;
			}

			//パリティ値計算
			long l=0;
			for(int j=0; j<nMax; j++)
			{
				l += this.szDateReg[j];
			}
			l += this.drs.nYearS;
			l += this.drs.nMonthS;
			l += this.drs.nDayS;
			l += this.drs.nYearE;
			l += this.drs.nMonthE;
			l += this.drs.nDayE;

			// The stored sum must equal the recomputed one; a change to a single byte or date part
			// changes the sum.
			if(l == reader.ReadInt64())nParity = true;
			else nParity = false;

			//終わり
			reader.Close();
			fs.Close();

			return true;
		}

		#endregion
	}
}
