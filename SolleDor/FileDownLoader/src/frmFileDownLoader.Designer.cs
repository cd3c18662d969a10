namespace SolleDor
{
    partial class frmFileDownLoader
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を、
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar_FileDownLoadCount = new System.Windows.Forms.ProgressBar();
            this.Lbl_ProgressFileName = new System.Windows.Forms.Label();
            this.Lbl_DownLoadCount = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar_FileDownLoadCount
            // 
            this.progressBar_FileDownLoadCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar_FileDownLoadCount.Location = new System.Drawing.Point(12, 12);
            this.progressBar_FileDownLoadCount.Name = "progressBar_FileDownLoadCount";
            this.progressBar_FileDownLoadCount.Size = new System.Drawing.Size(357, 23);
            this.progressBar_FileDownLoadCount.TabIndex = 0;
            // 
            // Lbl_ProgressFileName
            // 
            this.Lbl_ProgressFileName.AutoSize = true;
            this.Lbl_ProgressFileName.Location = new System.Drawing.Point(52, 48);
            this.Lbl_ProgressFileName.Name = "Lbl_ProgressFileName";
            this.Lbl_ProgressFileName.Size = new System.Drawing.Size(53, 12);
            this.Lbl_ProgressFileName.TabIndex = 2;
            this.Lbl_ProgressFileName.Text = "FileName";
            // 
            // Lbl_DownLoadCount
            // 
            this.Lbl_DownLoadCount.AutoSize = true;
            this.Lbl_DownLoadCount.Location = new System.Drawing.Point(10, 47);
            this.Lbl_DownLoadCount.Name = "Lbl_DownLoadCount";
            this.Lbl_DownLoadCount.Size = new System.Drawing.Size(26, 12);
            this.Lbl_DownLoadCount.TabIndex = 1;
            this.Lbl_DownLoadCount.Text = "n/m";
            // 
            // frmFileDownLoader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(383, 69);
            this.Controls.Add(this.Lbl_DownLoadCount);
            this.Controls.Add(this.Lbl_ProgressFileName);
            this.Controls.Add(this.progressBar_FileDownLoadCount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFileDownLoader";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmFileDownLoader";
            this.Load += new System.EventHandler(this.frmFileDownLoader_Load);
            this.Shown += new System.EventHandler(this.frmFileDownLoader_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar_FileDownLoadCount;
        private System.Windows.Forms.Label Lbl_ProgressFileName;
        private System.Windows.Forms.Label Lbl_DownLoadCount;
    }
}
