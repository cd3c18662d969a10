using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SplashScreen
{
    /// <summary>
    /// 起動画面（アプリケーション名・バージョン・著作権・進捗）
    /// </summary>
    public class frm_SplachScreen : Form
    {
        readonly Label lblApplicationName = new Label { Font = new Font(Control.DefaultFont.FontFamily, 20, FontStyle.Bold), AutoSize = true, Location = new Point(20, 20), BackColor = Color.Transparent };
        readonly Label lblVersion = new Label { AutoSize = true, Location = new Point(24, 70), BackColor = Color.Transparent };
        readonly Label lblCopyRight = new Label { AutoSize = true, Location = new Point(24, 95), BackColor = Color.Transparent };
        readonly Label lblProgress = new Label { AutoSize = true, Location = new Point(24, 150), BackColor = Color.Transparent };

        public frm_SplachScreen()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 190);
            BackColor = Color.White;
            Controls.AddRange(new Control[] { lblApplicationName, lblVersion, lblCopyRight, lblProgress });
        }

        public string ApplicationName { get { return lblApplicationName.Text; } set { lblApplicationName.Text = value; Text = value; } }
        public string Version { get { return lblVersion.Text; } set { lblVersion.Text = value; } }
        public string CopyRight { get { return lblCopyRight.Text; } set { lblCopyRight.Text = value; } }

        // 表示中に設定される進捗メッセージ（呼び出し側はDoEventsのみ行う）
        public string ProgressMessage { get { return lblProgress.Text; } set { lblProgress.Text = value; lblProgress.Refresh(); } }

        string strSplashScreenImage = "";
        public string SplashScreenImage
        {
            get { return strSplashScreenImage; }
            set
            {
                strSplashScreenImage = value;
                if (File.Exists(value))
                {
                    BackgroundImage = Image.FromFile(value);
                    BackgroundImageLayout = ImageLayout.Stretch;
                }
            }
        }
    }
}
