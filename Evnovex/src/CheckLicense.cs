namespace SolleDor
{
    /// <summary>
    /// ライセンス認証クラス
    /// STAND-IN: the activation record (written by the CD-drive activation) and the online licence
    /// server are not on this machine. It refuses: no activation record means the trial, the online
    /// activation always fails and the serial is never confirmed.
    /// </summary>
    public class CheckLicense
    {
        public enum enumLisenceActivationMode { CDDrive, RegistLicense }

        public string strSerial = "";
        public bool nLicense = false;

        public CheckLicense(int nData1, int nData2)
        {
        }

        // 申し込み番号の確認（0:未認証、負:不一致、正:認証済み）。認証記録が無いので未認証。
        public int CheckLisenceActivation(enumLisenceActivationMode mode)
        {
            return 0;
        }

        // シリアル認証（2:認証済み）。ライセンスサーバーに届かないので認証しない。
        public int CheckSerial()
        {
            return -1;
        }

        // オンラインライセンス認証。ライセンスサーバーに届かないので失敗。
        public int LisenceActivation(enumLisenceActivationMode mode, bool nShowMessage)
        {
            return -1;
        }
    }
}
