using System.Windows.Forms;

namespace Evnovex
{
    public partial class frm_Main : Form
    {
        /// <summary>
        /// Layout is suspended and ISupportInitialize begun on the grid, split containers and
        /// WebView2 controls before setting properties, then resumed at the end, so anchors and
        /// sizes apply once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Main));
            this.tabControl_Main = new System.Windows.Forms.TabControl();
            this.tabPage_PortalSite = new System.Windows.Forms.TabPage();
            this.webBrowserPortalSite = new System.Windows.Forms.WebBrowser();
            this.tabPage_DataList01 = new System.Windows.Forms.TabPage();
            this.dataGridView_ClickPostMyPageList = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip_Main = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_SelectRowAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.grpBox_Search = new System.Windows.Forms.GroupBox();
            this.text_Search = new System.Windows.Forms.TextBox();
            this.btn_Search = new System.Windows.Forms.Button();
            this.btn_AllDisplay = new System.Windows.Forms.Button();
            this.grpBox_Extraction = new System.Windows.Forms.GroupBox();
            this.chkBox_Extraction_NotShipping = new System.Windows.Forms.CheckBox();
            this.chkBox_Extraction_ShipPreparation = new System.Windows.Forms.CheckBox();
            this.chkBox_Extraction_Delivered = new System.Windows.Forms.CheckBox();
            this.chkBox_Extraction_Shipping = new System.Windows.Forms.CheckBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabelCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.grpBox_Main = new System.Windows.Forms.GroupBox();
            this.group_MemoPad = new System.Windows.Forms.GroupBox();
            this.richTextBox_Memo = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip_Memo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_MemoCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_MemoPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_MemoCut = new System.Windows.Forms.ToolStripMenuItem();
            this.chkBox_BrowserDisplay = new System.Windows.Forms.CheckBox();
            this.grpBox_ClickPostMyPageListControlAction = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_AllCheckOff = new System.Windows.Forms.Button();
            this.btn_RowAdd = new System.Windows.Forms.Button();
            this.btn_SelectRowAdd = new System.Windows.Forms.Button();
            this.grpBox_RegistAndPrint = new System.Windows.Forms.GroupBox();
            this.labelAmazonMode_NewShippingRegistWarning = new System.Windows.Forms.Label();
            this.grpBox_RegistAndPrint_LabelPrint = new System.Windows.Forms.GroupBox();
            this.rdoBtn_MultiLabelPrint = new System.Windows.Forms.RadioButton();
            this.rdoBtn_OneLabelPrint = new System.Windows.Forms.RadioButton();
            this.grpBox_RegistAndPrint_CardInfo = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.text_WalletCreditCardUnder4 = new System.Windows.Forms.TextBox();
            this.text_Password = new System.Windows.Forms.TextBox();
            this.label_Password = new System.Windows.Forms.Label();
            this.btn_ClickPostNewShippingRegist = new System.Windows.Forms.Button();
            this.grpBox_GetInfo = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbBox_GetClickPostTopShippingListPageCount = new System.Windows.Forms.ComboBox();
            this.label_TimeSpan = new System.Windows.Forms.Label();
            this.btn_GetClickPostTopShippingList = new System.Windows.Forms.Button();
            this.cmbBox_GetClickPostTopShippingListTimeSpan = new System.Windows.Forms.ComboBox();
            this.btn_Login = new System.Windows.Forms.Button();
            this.btn_Test01 = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripBtn_Login = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtn_Stop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtn_DataSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtn_CsvFileImport = new System.Windows.Forms.ToolStripButton();
            this.toolStripCmbBox_FirstRowField = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripCmbBox_DestinationHonorific = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtn_CsvFileExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtn_Setting = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtn_VersionInfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtn_RegistUserInfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtn_Help = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.openFileDialog_CsvFile = new System.Windows.Forms.OpenFileDialog();
            this.splitContainerWebBrowser = new System.Windows.Forms.SplitContainer();
            this.webViewMain = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.webViewSub = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.saveFileDialog_CsvFile = new System.Windows.Forms.SaveFileDialog();
            this.tabControl_Main.SuspendLayout();
            this.tabPage_PortalSite.SuspendLayout();
            this.tabPage_DataList01.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ClickPostMyPageList)).BeginInit();
            this.contextMenuStrip_Main.SuspendLayout();
            this.grpBox_Search.SuspendLayout();
            this.grpBox_Extraction.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.grpBox_Main.SuspendLayout();
            this.group_MemoPad.SuspendLayout();
            this.contextMenuStrip_Memo.SuspendLayout();
            this.grpBox_ClickPostMyPageListControlAction.SuspendLayout();
            this.grpBox_RegistAndPrint.SuspendLayout();
            this.grpBox_RegistAndPrint_LabelPrint.SuspendLayout();
            this.grpBox_RegistAndPrint_CardInfo.SuspendLayout();
            this.grpBox_GetInfo.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerWebBrowser)).BeginInit();
            this.splitContainerWebBrowser.Panel1.SuspendLayout();
            this.splitContainerWebBrowser.Panel2.SuspendLayout();
            this.splitContainerWebBrowser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webViewMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.webViewSub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_Main
            // 
            this.tabControl_Main.Controls.Add(this.tabPage_PortalSite);
            this.tabControl_Main.Controls.Add(this.tabPage_DataList01);
            this.tabControl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_Main.Location = new System.Drawing.Point(0, 0);
            this.tabControl_Main.Name = "tabControl_Main";
            this.tabControl_Main.SelectedIndex = 0;
            this.tabControl_Main.Size = new System.Drawing.Size(1100, 383);
            this.tabControl_Main.TabIndex = 2;
            // 
            // tabPage_PortalSite
            // 
            this.tabPage_PortalSite.Controls.Add(this.webBrowserPortalSite);
            this.tabPage_PortalSite.Location = new System.Drawing.Point(4, 22);
            this.tabPage_PortalSite.Name = "tabPage_PortalSite";
            this.tabPage_PortalSite.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_PortalSite.Size = new System.Drawing.Size(1092, 357);
            this.tabPage_PortalSite.TabIndex = 0;
            this.tabPage_PortalSite.Text = "はつかん ポータルサイト";
            this.tabPage_PortalSite.UseVisualStyleBackColor = true;
            // 
            // webBrowserPortalSite
            // 
            this.webBrowserPortalSite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserPortalSite.Location = new System.Drawing.Point(3, 3);
            this.webBrowserPortalSite.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserPortalSite.Name = "webBrowserPortalSite";
            this.webBrowserPortalSite.Size = new System.Drawing.Size(1086, 351);
            this.webBrowserPortalSite.TabIndex = 0;
            // 
            // tabPage_DataList01
            // 
            this.tabPage_DataList01.Controls.Add(this.dataGridView_ClickPostMyPageList);
            this.tabPage_DataList01.Location = new System.Drawing.Point(4, 22);
            this.tabPage_DataList01.Name = "tabPage_DataList01";
            this.tabPage_DataList01.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_DataList01.Size = new System.Drawing.Size(1092, 357);
            this.tabPage_DataList01.TabIndex = 1;
            this.tabPage_DataList01.Text = "クリックポスト マイページ一覧";
            this.tabPage_DataList01.UseVisualStyleBackColor = true;
            // 
            // dataGridView_ClickPostMyPageList
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LemonChiffon;
            this.dataGridView_ClickPostMyPageList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_ClickPostMyPageList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_ClickPostMyPageList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_ClickPostMyPageList.ContextMenuStrip = this.contextMenuStrip_Main;
            this.dataGridView_ClickPostMyPageList.Location = new System.Drawing.Point(6, 6);
            this.dataGridView_ClickPostMyPageList.Name = "dataGridView_ClickPostMyPageList";
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            this.dataGridView_ClickPostMyPageList.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_ClickPostMyPageList.RowTemplate.Height = 21;
            this.dataGridView_ClickPostMyPageList.Size = new System.Drawing.Size(1080, 345);
            this.dataGridView_ClickPostMyPageList.TabIndex = 0;
            this.dataGridView_ClickPostMyPageList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_ClickPostMyPageList_CellDoubleClick);
            this.dataGridView_ClickPostMyPageList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_ClickPostMyPageList_CellEndEdit);
            this.dataGridView_ClickPostMyPageList.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_ClickPostMyPageList_CellMouseUp);
            this.dataGridView_ClickPostMyPageList.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView_ClickPostMyPageList_CellValidating);
            this.dataGridView_ClickPostMyPageList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_ClickPostMyPageList_CellValueChanged);
            this.dataGridView_ClickPostMyPageList.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView_ClickPostMyPageList_EditingControlShowing);
            this.dataGridView_ClickPostMyPageList.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_ClickPostMyPageList_RowPostPaint);
            this.dataGridView_ClickPostMyPageList.SelectionChanged += new System.EventHandler(this.dataGridView_ClickPostMyPageList_SelectionChanged);
            this.dataGridView_ClickPostMyPageList.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridView_ClickPostMyPageList_DragDrop);
            this.dataGridView_ClickPostMyPageList.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridView_ClickPostMyPageList_DragEnter);
            // 
            // contextMenuStrip_Main
            // 
            this.contextMenuStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_SelectRowAdd,
            this.toolStripSeparator6,
            this.toolStripMenuItem_Paste});
            this.contextMenuStrip_Main.Name = "contextMenuStrip1";
            this.contextMenuStrip_Main.Size = new System.Drawing.Size(177, 54);
            // 
            // ToolStripMenuItem_SelectRowAdd
            // 
            this.ToolStripMenuItem_SelectRowAdd.Name = "ToolStripMenuItem_SelectRowAdd";
            this.ToolStripMenuItem_SelectRowAdd.Size = new System.Drawing.Size(176, 22);
            this.ToolStripMenuItem_SelectRowAdd.Text = "選択行を基に行追加";
            this.ToolStripMenuItem_SelectRowAdd.Click += new System.EventHandler(this.ToolStripMenuItem_SelectRowAdd_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(173, 6);
            // 
            // toolStripMenuItem_Paste
            // 
            this.toolStripMenuItem_Paste.Name = "toolStripMenuItem_Paste";
            this.toolStripMenuItem_Paste.Size = new System.Drawing.Size(176, 22);
            this.toolStripMenuItem_Paste.Text = "貼り付け";
            this.toolStripMenuItem_Paste.Click += new System.EventHandler(this.toolStripMenuItem_Paste_Click);
            // 
            // grpBox_Search
            // 
            this.grpBox_Search.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grpBox_Search.Controls.Add(this.text_Search);
            this.grpBox_Search.Controls.Add(this.btn_Search);
            this.grpBox_Search.Controls.Add(this.btn_AllDisplay);
            this.grpBox_Search.Location = new System.Drawing.Point(914, 12);
            this.grpBox_Search.Name = "grpBox_Search";
            this.grpBox_Search.Size = new System.Drawing.Size(140, 107);
            this.grpBox_Search.TabIndex = 4;
            this.grpBox_Search.TabStop = false;
            this.grpBox_Search.Text = "検索";
            // 
            // text_Search
            // 
            this.text_Search.Location = new System.Drawing.Point(6, 18);
            this.text_Search.Name = "text_Search";
            this.text_Search.Size = new System.Drawing.Size(128, 19);
            this.text_Search.TabIndex = 0;
            this.text_Search.TextChanged += new System.EventHandler(this.text_Search_TextChanged);
            // 
            // btn_Search
            // 
            this.btn_Search.Location = new System.Drawing.Point(48, 43);
            this.btn_Search.Name = "btn_Search";
            this.btn_Search.Size = new System.Drawing.Size(86, 23);
            this.btn_Search.TabIndex = 1;
            this.btn_Search.Text = "検索・抽出";
            this.btn_Search.UseVisualStyleBackColor = true;
            this.btn_Search.Click += new System.EventHandler(this.btn_Search_Click);
            // 
            // btn_AllDisplay
            // 
            this.btn_AllDisplay.Location = new System.Drawing.Point(48, 72);
            this.btn_AllDisplay.Name = "btn_AllDisplay";
            this.btn_AllDisplay.Size = new System.Drawing.Size(86, 23);
            this.btn_AllDisplay.TabIndex = 2;
            this.btn_AllDisplay.Text = "全表示に戻す";
            this.btn_AllDisplay.UseVisualStyleBackColor = true;
            this.btn_AllDisplay.Click += new System.EventHandler(this.btn_AllDisplay_Click);
            // 
            // grpBox_Extraction
            // 
            this.grpBox_Extraction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grpBox_Extraction.Controls.Add(this.chkBox_Extraction_NotShipping);
            this.grpBox_Extraction.Controls.Add(this.chkBox_Extraction_ShipPreparation);
            this.grpBox_Extraction.Controls.Add(this.chkBox_Extraction_Delivered);
            this.grpBox_Extraction.Controls.Add(this.chkBox_Extraction_Shipping);
            this.grpBox_Extraction.Location = new System.Drawing.Point(802, 12);
            this.grpBox_Extraction.Name = "grpBox_Extraction";
            this.grpBox_Extraction.Size = new System.Drawing.Size(106, 107);
            this.grpBox_Extraction.TabIndex = 3;
            this.grpBox_Extraction.TabStop = false;
            this.grpBox_Extraction.Text = "配達状況の抽出";
            // 
            // chkBox_Extraction_NotShipping
            // 
            this.chkBox_Extraction_NotShipping.AutoSize = true;
            this.chkBox_Extraction_NotShipping.Location = new System.Drawing.Point(6, 18);
            this.chkBox_Extraction_NotShipping.Name = "chkBox_Extraction_NotShipping";
            this.chkBox_Extraction_NotShipping.Size = new System.Drawing.Size(60, 16);
            this.chkBox_Extraction_NotShipping.TabIndex = 0;
            this.chkBox_Extraction_NotShipping.Text = "未発送";
            this.chkBox_Extraction_NotShipping.UseVisualStyleBackColor = true;
            this.chkBox_Extraction_NotShipping.CheckedChanged += new System.EventHandler(this.chkBox_Extraction_CheckedChanged);
            // 
            // chkBox_Extraction_ShipPreparation
            // 
            this.chkBox_Extraction_ShipPreparation.AutoSize = true;
            this.chkBox_Extraction_ShipPreparation.Location = new System.Drawing.Point(6, 62);
            this.chkBox_Extraction_ShipPreparation.Name = "chkBox_Extraction_ShipPreparation";
            this.chkBox_Extraction_ShipPreparation.Size = new System.Drawing.Size(84, 16);
            this.chkBox_Extraction_ShipPreparation.TabIndex = 1;
            this.chkBox_Extraction_ShipPreparation.Text = "発送準備中";
            this.chkBox_Extraction_ShipPreparation.UseVisualStyleBackColor = true;
            this.chkBox_Extraction_ShipPreparation.CheckedChanged += new System.EventHandler(this.chkBox_Extraction_CheckedChanged);
            // 
            // chkBox_Extraction_Delivered
            // 
            this.chkBox_Extraction_Delivered.AutoSize = true;
            this.chkBox_Extraction_Delivered.Location = new System.Drawing.Point(6, 84);
            this.chkBox_Extraction_Delivered.Name = "chkBox_Extraction_Delivered";
            this.chkBox_Extraction_Delivered.Size = new System.Drawing.Size(72, 16);
            this.chkBox_Extraction_Delivered.TabIndex = 3;
            this.chkBox_Extraction_Delivered.Text = "配達完了";
            this.chkBox_Extraction_Delivered.UseVisualStyleBackColor = true;
            this.chkBox_Extraction_Delivered.CheckedChanged += new System.EventHandler(this.chkBox_Extraction_CheckedChanged);
            // 
            // chkBox_Extraction_Shipping
            // 
            this.chkBox_Extraction_Shipping.AutoSize = true;
            this.chkBox_Extraction_Shipping.Location = new System.Drawing.Point(6, 40);
            this.chkBox_Extraction_Shipping.Name = "chkBox_Extraction_Shipping";
            this.chkBox_Extraction_Shipping.Size = new System.Drawing.Size(60, 16);
            this.chkBox_Extraction_Shipping.TabIndex = 2;
            this.chkBox_Extraction_Shipping.Text = "配達中";
            this.chkBox_Extraction_Shipping.UseVisualStyleBackColor = true;
            this.chkBox_Extraction_Shipping.CheckedChanged += new System.EventHandler(this.chkBox_Extraction_CheckedChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1,
            this.toolStripStatusLabelCount});
            this.statusStrip1.Location = new System.Drawing.Point(0, 562);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1564, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.AutoSize = false;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(140, 17);
            this.toolStripStatusLabel1.Text = "Ready";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(300, 16);
            // 
            // toolStripStatusLabelCount
            // 
            this.toolStripStatusLabelCount.ActiveLinkColor = System.Drawing.Color.Red;
            this.toolStripStatusLabelCount.AutoSize = false;
            this.toolStripStatusLabelCount.Name = "toolStripStatusLabelCount";
            this.toolStripStatusLabelCount.Size = new System.Drawing.Size(80, 17);
            this.toolStripStatusLabelCount.Text = "9999/9999";
            // 
            // grpBox_Main
            // 
            this.grpBox_Main.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBox_Main.Controls.Add(this.group_MemoPad);
            this.grpBox_Main.Controls.Add(this.chkBox_BrowserDisplay);
            this.grpBox_Main.Controls.Add(this.grpBox_Search);
            this.grpBox_Main.Controls.Add(this.grpBox_ClickPostMyPageListControlAction);
            this.grpBox_Main.Controls.Add(this.grpBox_Extraction);
            this.grpBox_Main.Controls.Add(this.grpBox_RegistAndPrint);
            this.grpBox_Main.Controls.Add(this.grpBox_GetInfo);
            this.grpBox_Main.Controls.Add(this.btn_Login);
            this.grpBox_Main.Controls.Add(this.btn_Test01);
            this.grpBox_Main.Location = new System.Drawing.Point(4, 42);
            this.grpBox_Main.Name = "grpBox_Main";
            this.grpBox_Main.Size = new System.Drawing.Size(1548, 128);
            this.grpBox_Main.TabIndex = 0;
            this.grpBox_Main.TabStop = false;
            // 
            // group_MemoPad
            // 
            this.group_MemoPad.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.group_MemoPad.Controls.Add(this.richTextBox_Memo);
            this.group_MemoPad.Location = new System.Drawing.Point(1197, 12);
            this.group_MemoPad.Name = "group_MemoPad";
            this.group_MemoPad.Size = new System.Drawing.Size(345, 107);
            this.group_MemoPad.TabIndex = 8;
            this.group_MemoPad.TabStop = false;
            this.group_MemoPad.Text = "メモ";
            // 
            // richTextBox_Memo
            // 
            this.richTextBox_Memo.ContextMenuStrip = this.contextMenuStrip_Memo;
            this.richTextBox_Memo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox_Memo.EnableAutoDragDrop = true;
            this.richTextBox_Memo.Location = new System.Drawing.Point(3, 15);
            this.richTextBox_Memo.Name = "richTextBox_Memo";
            this.richTextBox_Memo.Size = new System.Drawing.Size(339, 89);
            this.richTextBox_Memo.TabIndex = 1;
            this.richTextBox_Memo.Text = "";
            // 
            // contextMenuStrip_Memo
            // 
            this.contextMenuStrip_Memo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_MemoCopy,
            this.ToolStripMenuItem_MemoPaste,
            this.ToolStripMenuItem_MemoCut});
            this.contextMenuStrip_Memo.Name = "contextMenuStrip_Memo";
            this.contextMenuStrip_Memo.Size = new System.Drawing.Size(116, 70);
            this.contextMenuStrip_Memo.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Memo_Opening);
            // 
            // ToolStripMenuItem_MemoCopy
            // 
            this.ToolStripMenuItem_MemoCopy.Name = "ToolStripMenuItem_MemoCopy";
            this.ToolStripMenuItem_MemoCopy.Size = new System.Drawing.Size(115, 22);
            this.ToolStripMenuItem_MemoCopy.Text = "コピー";
            this.ToolStripMenuItem_MemoCopy.Click += new System.EventHandler(this.ToolStripMenuItem_MemoCopy_Click);
            // 
            // ToolStripMenuItem_MemoPaste
            // 
            this.ToolStripMenuItem_MemoPaste.Name = "ToolStripMenuItem_MemoPaste";
            this.ToolStripMenuItem_MemoPaste.Size = new System.Drawing.Size(115, 22);
            this.ToolStripMenuItem_MemoPaste.Text = "貼り付け";
            this.ToolStripMenuItem_MemoPaste.Click += new System.EventHandler(this.ToolStripMenuItem_MemoPaste_Click);
            // 
            // ToolStripMenuItem_MemoCut
            // 
            this.ToolStripMenuItem_MemoCut.Name = "ToolStripMenuItem_MemoCut";
            this.ToolStripMenuItem_MemoCut.Size = new System.Drawing.Size(115, 22);
            this.ToolStripMenuItem_MemoCut.Text = "切り取り";
            this.ToolStripMenuItem_MemoCut.Click += new System.EventHandler(this.ToolStripMenuItem_MemoCut_Click);
            // 
            // chkBox_BrowserDisplay
            // 
            this.chkBox_BrowserDisplay.AutoSize = true;
            this.chkBox_BrowserDisplay.Location = new System.Drawing.Point(1060, 63);
            this.chkBox_BrowserDisplay.Name = "chkBox_BrowserDisplay";
            this.chkBox_BrowserDisplay.Size = new System.Drawing.Size(94, 16);
            this.chkBox_BrowserDisplay.TabIndex = 6;
            this.chkBox_BrowserDisplay.Text = "ブラウザー表示";
            this.chkBox_BrowserDisplay.UseVisualStyleBackColor = true;
            this.chkBox_BrowserDisplay.CheckedChanged += new System.EventHandler(this.chkBox_BrowserDisplay_CheckedChanged);
            // 
            // grpBox_ClickPostMyPageListControlAction
            // 
            this.grpBox_ClickPostMyPageListControlAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grpBox_ClickPostMyPageListControlAction.Controls.Add(this.label1);
            this.grpBox_ClickPostMyPageListControlAction.Controls.Add(this.btn_AllCheckOff);
            this.grpBox_ClickPostMyPageListControlAction.Controls.Add(this.btn_RowAdd);
            this.grpBox_ClickPostMyPageListControlAction.Controls.Add(this.btn_SelectRowAdd);
            this.grpBox_ClickPostMyPageListControlAction.Location = new System.Drawing.Point(150, 12);
            this.grpBox_ClickPostMyPageListControlAction.Name = "grpBox_ClickPostMyPageListControlAction";
            this.grpBox_ClickPostMyPageListControlAction.Size = new System.Drawing.Size(227, 107);
            this.grpBox_ClickPostMyPageListControlAction.TabIndex = 1;
            this.grpBox_ClickPostMyPageListControlAction.TabStop = false;
            this.grpBox_ClickPostMyPageListControlAction.Text = "マイページ一覧操作";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(132, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "*:必須項目";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_AllCheckOff
            // 
            this.btn_AllCheckOff.Location = new System.Drawing.Point(132, 18);
            this.btn_AllCheckOff.Name = "btn_AllCheckOff";
            this.btn_AllCheckOff.Size = new System.Drawing.Size(91, 23);
            this.btn_AllCheckOff.TabIndex = 2;
            this.btn_AllCheckOff.Text = "全てチェックOFF";
            this.btn_AllCheckOff.UseVisualStyleBackColor = true;
            this.btn_AllCheckOff.Click += new System.EventHandler(this.btn_AllCheckOff_Click_1);
            // 
            // btn_RowAdd
            // 
            this.btn_RowAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btn_RowAdd.ForeColor = System.Drawing.Color.Black;
            this.btn_RowAdd.Location = new System.Drawing.Point(6, 18);
            this.btn_RowAdd.Name = "btn_RowAdd";
            this.btn_RowAdd.Size = new System.Drawing.Size(120, 23);
            this.btn_RowAdd.TabIndex = 0;
            this.btn_RowAdd.Text = "新規申込の行追加";
            this.btn_RowAdd.UseVisualStyleBackColor = true;
            this.btn_RowAdd.Click += new System.EventHandler(this.btn_RowAdd_Click);
            // 
            // btn_SelectRowAdd
            // 
            this.btn_SelectRowAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btn_SelectRowAdd.ForeColor = System.Drawing.Color.Black;
            this.btn_SelectRowAdd.Location = new System.Drawing.Point(6, 47);
            this.btn_SelectRowAdd.Name = "btn_SelectRowAdd";
            this.btn_SelectRowAdd.Size = new System.Drawing.Size(120, 23);
            this.btn_SelectRowAdd.TabIndex = 1;
            this.btn_SelectRowAdd.Text = "選択行を基に行追加";
            this.btn_SelectRowAdd.UseVisualStyleBackColor = true;
            this.btn_SelectRowAdd.Click += new System.EventHandler(this.btn_SelectRowAdd_Click);
            // 
            // grpBox_RegistAndPrint
            // 
            this.grpBox_RegistAndPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grpBox_RegistAndPrint.Controls.Add(this.labelAmazonMode_NewShippingRegistWarning);
            this.grpBox_RegistAndPrint.Controls.Add(this.grpBox_RegistAndPrint_LabelPrint);
            this.grpBox_RegistAndPrint.Controls.Add(this.grpBox_RegistAndPrint_CardInfo);
            this.grpBox_RegistAndPrint.Controls.Add(this.btn_ClickPostNewShippingRegist);
            this.grpBox_RegistAndPrint.Location = new System.Drawing.Point(383, 12);
            this.grpBox_RegistAndPrint.Name = "grpBox_RegistAndPrint";
            this.grpBox_RegistAndPrint.Size = new System.Drawing.Size(413, 107);
            this.grpBox_RegistAndPrint.TabIndex = 2;
            this.grpBox_RegistAndPrint.TabStop = false;
            this.grpBox_RegistAndPrint.Text = "申込み";
            // 
            // labelAmazonMode_NewShippingRegistWarning
            // 
            this.labelAmazonMode_NewShippingRegistWarning.AutoSize = true;
            this.labelAmazonMode_NewShippingRegistWarning.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelAmazonMode_NewShippingRegistWarning.ForeColor = System.Drawing.Color.Red;
            this.labelAmazonMode_NewShippingRegistWarning.Location = new System.Drawing.Point(12, 89);
            this.labelAmazonMode_NewShippingRegistWarning.Name = "labelAmazonMode_NewShippingRegistWarning";
            this.labelAmazonMode_NewShippingRegistWarning.Size = new System.Drawing.Size(205, 12);
            this.labelAmazonMode_NewShippingRegistWarning.TabIndex = 4;
            this.labelAmazonMode_NewShippingRegistWarning.Text = "Amazonクリックポスト申込み注意事項";
            this.labelAmazonMode_NewShippingRegistWarning.Visible = false;
            // 
            // grpBox_RegistAndPrint_LabelPrint
            // 
            this.grpBox_RegistAndPrint_LabelPrint.Controls.Add(this.rdoBtn_MultiLabelPrint);
            this.grpBox_RegistAndPrint_LabelPrint.Controls.Add(this.rdoBtn_OneLabelPrint);
            this.grpBox_RegistAndPrint_LabelPrint.Location = new System.Drawing.Point(155, 18);
            this.grpBox_RegistAndPrint_LabelPrint.Name = "grpBox_RegistAndPrint_LabelPrint";
            this.grpBox_RegistAndPrint_LabelPrint.Size = new System.Drawing.Size(119, 68);
            this.grpBox_RegistAndPrint_LabelPrint.TabIndex = 1;
            this.grpBox_RegistAndPrint_LabelPrint.TabStop = false;
            this.grpBox_RegistAndPrint_LabelPrint.Text = "ラベル印字の選択";
            // 
            // rdoBtn_MultiLabelPrint
            // 
            this.rdoBtn_MultiLabelPrint.AutoSize = true;
            this.rdoBtn_MultiLabelPrint.Location = new System.Drawing.Point(6, 43);
            this.rdoBtn_MultiLabelPrint.Name = "rdoBtn_MultiLabelPrint";
            this.rdoBtn_MultiLabelPrint.Size = new System.Drawing.Size(102, 16);
            this.rdoBtn_MultiLabelPrint.TabIndex = 1;
            this.rdoBtn_MultiLabelPrint.TabStop = true;
            this.rdoBtn_MultiLabelPrint.Text = "まとめラベル印字";
            this.rdoBtn_MultiLabelPrint.UseVisualStyleBackColor = true;
            // 
            // rdoBtn_OneLabelPrint
            // 
            this.rdoBtn_OneLabelPrint.AutoSize = true;
            this.rdoBtn_OneLabelPrint.Location = new System.Drawing.Point(6, 18);
            this.rdoBtn_OneLabelPrint.Name = "rdoBtn_OneLabelPrint";
            this.rdoBtn_OneLabelPrint.Size = new System.Drawing.Size(105, 16);
            this.rdoBtn_OneLabelPrint.TabIndex = 0;
            this.rdoBtn_OneLabelPrint.TabStop = true;
            this.rdoBtn_OneLabelPrint.Text = "1枚毎ラベル印字";
            this.rdoBtn_OneLabelPrint.UseVisualStyleBackColor = true;
            // 
            // grpBox_RegistAndPrint_CardInfo
            // 
            this.grpBox_RegistAndPrint_CardInfo.Controls.Add(this.label3);
            this.grpBox_RegistAndPrint_CardInfo.Controls.Add(this.text_WalletCreditCardUnder4);
            this.grpBox_RegistAndPrint_CardInfo.Controls.Add(this.text_Password);
            this.grpBox_RegistAndPrint_CardInfo.Controls.Add(this.label_Password);
            this.grpBox_RegistAndPrint_CardInfo.Location = new System.Drawing.Point(6, 18);
            this.grpBox_RegistAndPrint_CardInfo.Name = "grpBox_RegistAndPrint_CardInfo";
            this.grpBox_RegistAndPrint_CardInfo.Size = new System.Drawing.Size(143, 68);
            this.grpBox_RegistAndPrint_CardInfo.TabIndex = 0;
            this.grpBox_RegistAndPrint_CardInfo.TabStop = false;
            this.grpBox_RegistAndPrint_CardInfo.Text = "登録カードの設定";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "登録カード(下4桁)";
            // 
            // text_WalletCreditCardUnder4
            // 
            this.text_WalletCreditCardUnder4.Location = new System.Drawing.Point(103, 17);
            this.text_WalletCreditCardUnder4.Name = "text_WalletCreditCardUnder4";
            this.text_WalletCreditCardUnder4.PasswordChar = '*';
            this.text_WalletCreditCardUnder4.Size = new System.Drawing.Size(34, 19);
            this.text_WalletCreditCardUnder4.TabIndex = 1;
            this.text_WalletCreditCardUnder4.Leave += new System.EventHandler(this.text_WalletCreditCardUnder4_Leave);
            // 
            // text_Password
            // 
            this.text_Password.Location = new System.Drawing.Point(103, 42);
            this.text_Password.Name = "text_Password";
            this.text_Password.PasswordChar = '*';
            this.text_Password.Size = new System.Drawing.Size(34, 19);
            this.text_Password.TabIndex = 3;
            this.text_Password.Leave += new System.EventHandler(this.text_Password_Leave);
            // 
            // label_Password
            // 
            this.label_Password.AutoSize = true;
            this.label_Password.Location = new System.Drawing.Point(6, 45);
            this.label_Password.Name = "label_Password";
            this.label_Password.Size = new System.Drawing.Size(83, 12);
            this.label_Password.TabIndex = 2;
            this.label_Password.Text = "セキュリティコード";
            // 
            // btn_ClickPostNewShippingRegist
            // 
            this.btn_ClickPostNewShippingRegist.BackColor = System.Drawing.Color.DodgerBlue;
            this.btn_ClickPostNewShippingRegist.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_ClickPostNewShippingRegist.ForeColor = System.Drawing.Color.White;
            this.btn_ClickPostNewShippingRegist.Location = new System.Drawing.Point(281, 21);
            this.btn_ClickPostNewShippingRegist.Name = "btn_ClickPostNewShippingRegist";
            this.btn_ClickPostNewShippingRegist.Size = new System.Drawing.Size(107, 65);
            this.btn_ClickPostNewShippingRegist.TabIndex = 3;
            this.btn_ClickPostNewShippingRegist.Text = "クリックポスト申込み+ラベル印字";
            this.btn_ClickPostNewShippingRegist.UseVisualStyleBackColor = false;
            this.btn_ClickPostNewShippingRegist.Click += new System.EventHandler(this.btn_ClickPostNewShippingRegist_Click);
            // 
            // grpBox_GetInfo
            // 
            this.grpBox_GetInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grpBox_GetInfo.Controls.Add(this.label2);
            this.grpBox_GetInfo.Controls.Add(this.cmbBox_GetClickPostTopShippingListPageCount);
            this.grpBox_GetInfo.Controls.Add(this.label_TimeSpan);
            this.grpBox_GetInfo.Controls.Add(this.btn_GetClickPostTopShippingList);
            this.grpBox_GetInfo.Controls.Add(this.cmbBox_GetClickPostTopShippingListTimeSpan);
            this.grpBox_GetInfo.Location = new System.Drawing.Point(6, 12);
            this.grpBox_GetInfo.Name = "grpBox_GetInfo";
            this.grpBox_GetInfo.Size = new System.Drawing.Size(138, 107);
            this.grpBox_GetInfo.TabIndex = 0;
            this.grpBox_GetInfo.TabStop = false;
            this.grpBox_GetInfo.Text = "取得";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(66, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "ページまで";
            // 
            // cmbBox_GetClickPostTopShippingListPageCount
            // 
            this.cmbBox_GetClickPostTopShippingListPageCount.FormattingEnabled = true;
            this.cmbBox_GetClickPostTopShippingListPageCount.Location = new System.Drawing.Point(6, 47);
            this.cmbBox_GetClickPostTopShippingListPageCount.Name = "cmbBox_GetClickPostTopShippingListPageCount";
            this.cmbBox_GetClickPostTopShippingListPageCount.Size = new System.Drawing.Size(54, 20);
            this.cmbBox_GetClickPostTopShippingListPageCount.TabIndex = 1;
            // 
            // label_TimeSpan
            // 
            this.label_TimeSpan.AutoSize = true;
            this.label_TimeSpan.Location = new System.Drawing.Point(66, 77);
            this.label_TimeSpan.Name = "label_TimeSpan";
            this.label_TimeSpan.Size = new System.Drawing.Size(53, 12);
            this.label_TimeSpan.TabIndex = 4;
            this.label_TimeSpan.Text = "秒/ページ";
            // 
            // btn_GetClickPostTopShippingList
            // 
            this.btn_GetClickPostTopShippingList.BackColor = System.Drawing.Color.Gold;
            this.btn_GetClickPostTopShippingList.ForeColor = System.Drawing.Color.Black;
            this.btn_GetClickPostTopShippingList.Location = new System.Drawing.Point(6, 18);
            this.btn_GetClickPostTopShippingList.Name = "btn_GetClickPostTopShippingList";
            this.btn_GetClickPostTopShippingList.Size = new System.Drawing.Size(126, 23);
            this.btn_GetClickPostTopShippingList.TabIndex = 0;
            this.btn_GetClickPostTopShippingList.Text = "発送履歴一覧取得";
            this.btn_GetClickPostTopShippingList.UseVisualStyleBackColor = true;
            this.btn_GetClickPostTopShippingList.Click += new System.EventHandler(this.btn_GetClickPostTopShippingList_Click);
            // 
            // cmbBox_GetClickPostTopShippingListTimeSpan
            // 
            this.cmbBox_GetClickPostTopShippingListTimeSpan.FormattingEnabled = true;
            this.cmbBox_GetClickPostTopShippingListTimeSpan.Location = new System.Drawing.Point(6, 74);
            this.cmbBox_GetClickPostTopShippingListTimeSpan.Name = "cmbBox_GetClickPostTopShippingListTimeSpan";
            this.cmbBox_GetClickPostTopShippingListTimeSpan.Size = new System.Drawing.Size(54, 20);
            this.cmbBox_GetClickPostTopShippingListTimeSpan.TabIndex = 3;
            // 
            // btn_Login
            // 
            this.btn_Login.Location = new System.Drawing.Point(1060, 30);
            this.btn_Login.Name = "btn_Login";
            this.btn_Login.Size = new System.Drawing.Size(131, 23);
            this.btn_Login.TabIndex = 5;
            this.btn_Login.Text = "クリックポストＴＯＰページ";
            this.btn_Login.UseVisualStyleBackColor = true;
            this.btn_Login.Click += new System.EventHandler(this.btn_Login_Click);
            // 
            // btn_Test01
            // 
            this.btn_Test01.Location = new System.Drawing.Point(1160, 59);
            this.btn_Test01.Name = "btn_Test01";
            this.btn_Test01.Size = new System.Drawing.Size(31, 23);
            this.btn_Test01.TabIndex = 7;
            this.btn_Test01.Text = "TEST";
            this.btn_Test01.UseVisualStyleBackColor = true;
            this.btn_Test01.Click += new System.EventHandler(this.btn_Test01_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtn_Login,
            this.toolStripSeparator1,
            this.toolStripBtn_Stop,
            this.toolStripSeparator2,
            this.toolStripBtn_DataSave,
            this.toolStripSeparator3,
            this.toolStripBtn_CsvFileImport,
            this.toolStripCmbBox_FirstRowField,
            this.toolStripLabel1,
            this.toolStripCmbBox_DestinationHonorific,
            this.toolStripSeparator4,
            this.toolStripBtn_CsvFileExport,
            this.toolStripSeparator7,
            this.toolStripBtn_Setting,
            this.toolStripSeparator5,
            this.toolStripBtn_VersionInfo,
            this.toolStripBtn_RegistUserInfo,
            this.toolStripBtn_Help,
            this.toolStripSeparator});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1564, 39);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripBtn_Login
            // 
            this.toolStripBtn_Login.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtn_Login.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Login.Image")));
            this.toolStripBtn_Login.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Login.Name = "toolStripBtn_Login";
            this.toolStripBtn_Login.Size = new System.Drawing.Size(46, 36);
            this.toolStripBtn_Login.Text = "ログイン";
            this.toolStripBtn_Login.Click += new System.EventHandler(this.toolStripBtn_Login_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripBtn_Stop
            // 
            this.toolStripBtn_Stop.AutoSize = false;
            this.toolStripBtn_Stop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.toolStripBtn_Stop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtn_Stop.ForeColor = System.Drawing.Color.White;
            this.toolStripBtn_Stop.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Stop.Image")));
            this.toolStripBtn_Stop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Stop.Name = "toolStripBtn_Stop";
            this.toolStripBtn_Stop.Size = new System.Drawing.Size(50, 36);
            this.toolStripBtn_Stop.Text = "中止";
            this.toolStripBtn_Stop.Click += new System.EventHandler(this.toolStripBtn_Stop_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripBtn_DataSave
            // 
            this.toolStripBtn_DataSave.BackColor = System.Drawing.Color.PaleTurquoise;
            this.toolStripBtn_DataSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtn_DataSave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_DataSave.Image")));
            this.toolStripBtn_DataSave.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripBtn_DataSave.Name = "toolStripBtn_DataSave";
            this.toolStripBtn_DataSave.Size = new System.Drawing.Size(35, 36);
            this.toolStripBtn_DataSave.Text = "保存";
            this.toolStripBtn_DataSave.Click += new System.EventHandler(this.toolStripBtn_DataSave_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripBtn_CsvFileImport
            // 
            this.toolStripBtn_CsvFileImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtn_CsvFileImport.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_CsvFileImport.Image")));
            this.toolStripBtn_CsvFileImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_CsvFileImport.Name = "toolStripBtn_CsvFileImport";
            this.toolStripBtn_CsvFileImport.Size = new System.Drawing.Size(112, 36);
            this.toolStripBtn_CsvFileImport.Text = "CSVファイル インポート";
            this.toolStripBtn_CsvFileImport.Click += new System.EventHandler(this.toolStripBtn_CsvFileImport_Click);
            // 
            // toolStripCmbBox_FirstRowField
            // 
            this.toolStripCmbBox_FirstRowField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripCmbBox_FirstRowField.Name = "toolStripCmbBox_FirstRowField";
            this.toolStripCmbBox_FirstRowField.Size = new System.Drawing.Size(130, 39);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(31, 36);
            this.toolStripLabel1.Text = "敬称";
            this.toolStripLabel1.ToolTipText = "敬称";
            // 
            // toolStripCmbBox_DestinationHonorific
            // 
            this.toolStripCmbBox_DestinationHonorific.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripCmbBox_DestinationHonorific.DropDownWidth = 30;
            this.toolStripCmbBox_DestinationHonorific.Name = "toolStripCmbBox_DestinationHonorific";
            this.toolStripCmbBox_DestinationHonorific.Size = new System.Drawing.Size(75, 39);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripBtn_CsvFileExport
            // 
            this.toolStripBtn_CsvFileExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtn_CsvFileExport.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_CsvFileExport.Image")));
            this.toolStripBtn_CsvFileExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_CsvFileExport.Name = "toolStripBtn_CsvFileExport";
            this.toolStripBtn_CsvFileExport.Size = new System.Drawing.Size(121, 36);
            this.toolStripBtn_CsvFileExport.Text = "CSVファイル エクスポート";
            this.toolStripBtn_CsvFileExport.Click += new System.EventHandler(this.toolStripBtn_CsvFileExport_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripBtn_Setting
            // 
            this.toolStripBtn_Setting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtn_Setting.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Setting.Image")));
            this.toolStripBtn_Setting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Setting.Name = "toolStripBtn_Setting";
            this.toolStripBtn_Setting.Size = new System.Drawing.Size(35, 36);
            this.toolStripBtn_Setting.Text = "設定";
            this.toolStripBtn_Setting.Click += new System.EventHandler(this.toolStripBtn_Setting_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripBtn_VersionInfo
            // 
            this.toolStripBtn_VersionInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtn_VersionInfo.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_VersionInfo.Image")));
            this.toolStripBtn_VersionInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_VersionInfo.Name = "toolStripBtn_VersionInfo";
            this.toolStripBtn_VersionInfo.Size = new System.Drawing.Size(79, 36);
            this.toolStripBtn_VersionInfo.Text = "バージョン情報";
            this.toolStripBtn_VersionInfo.Click += new System.EventHandler(this.toolStripBtn_VersionInfo_Click);
            // 
            // toolStripBtn_RegistUserInfo
            // 
            this.toolStripBtn_RegistUserInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtn_RegistUserInfo.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_RegistUserInfo.Image")));
            this.toolStripBtn_RegistUserInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_RegistUserInfo.Name = "toolStripBtn_RegistUserInfo";
            this.toolStripBtn_RegistUserInfo.Size = new System.Drawing.Size(71, 36);
            this.toolStripBtn_RegistUserInfo.Text = "ユーザー登録";
            this.toolStripBtn_RegistUserInfo.Click += new System.EventHandler(this.toolStripBtn_RegistUserInfo_Click);
            // 
            // toolStripBtn_Help
            // 
            this.toolStripBtn_Help.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtn_Help.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Help.Image")));
            this.toolStripBtn_Help.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Help.Name = "toolStripBtn_Help";
            this.toolStripBtn_Help.Size = new System.Drawing.Size(40, 36);
            this.toolStripBtn_Help.Text = "ヘルプ";
            this.toolStripBtn_Help.Click += new System.EventHandler(this.toolStripBtn_Help_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 39);
            // 
            // splitContainerWebBrowser
            // 
            this.splitContainerWebBrowser.BackColor = System.Drawing.Color.Lime;
            this.splitContainerWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerWebBrowser.Location = new System.Drawing.Point(0, 0);
            this.splitContainerWebBrowser.Name = "splitContainerWebBrowser";
            this.splitContainerWebBrowser.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerWebBrowser.Panel1
            // 
            this.splitContainerWebBrowser.Panel1.Controls.Add(this.webViewMain);
            this.splitContainerWebBrowser.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitContainerWebBrowser.Panel2
            // 
            this.splitContainerWebBrowser.Panel2.Controls.Add(this.webViewSub);
            this.splitContainerWebBrowser.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainerWebBrowser.Size = new System.Drawing.Size(452, 383);
            this.splitContainerWebBrowser.SplitterDistance = 261;
            this.splitContainerWebBrowser.TabIndex = 22;
            // 
            // webViewMain
            // 
            this.webViewMain.AllowExternalDrop = true;
            this.webViewMain.CreationProperties = null;
            this.webViewMain.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webViewMain.Location = new System.Drawing.Point(0, 0);
            this.webViewMain.Name = "webViewMain";
            this.webViewMain.Size = new System.Drawing.Size(452, 261);
            this.webViewMain.TabIndex = 0;
            this.webViewMain.ZoomFactor = 1D;
            this.webViewMain.NavigationStarting += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs>(this.webViewMain_NavigationStarting);
            this.webViewMain.NavigationCompleted += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs>(this.webViewMain_NavigationCompleted);
            // 
            // webViewSub
            // 
            this.webViewSub.AllowExternalDrop = true;
            this.webViewSub.CreationProperties = null;
            this.webViewSub.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webViewSub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webViewSub.Location = new System.Drawing.Point(0, 0);
            this.webViewSub.Name = "webViewSub";
            this.webViewSub.Size = new System.Drawing.Size(452, 118);
            this.webViewSub.TabIndex = 0;
            this.webViewSub.ZoomFactor = 1D;
            this.webViewSub.NavigationStarting += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs>(this.webViewSub_NavigationStarting);
            this.webViewSub.NavigationCompleted += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs>(this.webViewSub_NavigationCompleted);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.splitContainerMain.Location = new System.Drawing.Point(0, 176);
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.tabControl_Main);
            this.splitContainerMain.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainerWebBrowser);
            this.splitContainerMain.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainerMain.Panel2MinSize = 0;
            this.splitContainerMain.Size = new System.Drawing.Size(1558, 383);
            this.splitContainerMain.SplitterDistance = 1100;
            this.splitContainerMain.SplitterWidth = 6;
            this.splitContainerMain.TabIndex = 23;
            // 
            // saveFileDialog_CsvFile
            // 
            this.saveFileDialog_CsvFile.DefaultExt = "csv";
            this.saveFileDialog_CsvFile.Filter = "CSVファイル|*.csv";
            // 
            // frm_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1564, 584);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.grpBox_Main);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "frm_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_Main_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frm_Main_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frm_Main_KeyUp);
            this.tabControl_Main.ResumeLayout(false);
            this.tabPage_PortalSite.ResumeLayout(false);
            this.tabPage_DataList01.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ClickPostMyPageList)).EndInit();
            this.contextMenuStrip_Main.ResumeLayout(false);
            this.grpBox_Search.ResumeLayout(false);
            this.grpBox_Search.PerformLayout();
            this.grpBox_Extraction.ResumeLayout(false);
            this.grpBox_Extraction.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.grpBox_Main.ResumeLayout(false);
            this.grpBox_Main.PerformLayout();
            this.group_MemoPad.ResumeLayout(false);
            this.contextMenuStrip_Memo.ResumeLayout(false);
            this.grpBox_ClickPostMyPageListControlAction.ResumeLayout(false);
            this.grpBox_ClickPostMyPageListControlAction.PerformLayout();
            this.grpBox_RegistAndPrint.ResumeLayout(false);
            this.grpBox_RegistAndPrint.PerformLayout();
            this.grpBox_RegistAndPrint_LabelPrint.ResumeLayout(false);
            this.grpBox_RegistAndPrint_LabelPrint.PerformLayout();
            this.grpBox_RegistAndPrint_CardInfo.ResumeLayout(false);
            this.grpBox_RegistAndPrint_CardInfo.PerformLayout();
            this.grpBox_GetInfo.ResumeLayout(false);
            this.grpBox_GetInfo.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainerWebBrowser.Panel1.ResumeLayout(false);
            this.splitContainerWebBrowser.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerWebBrowser)).EndInit();
            this.splitContainerWebBrowser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.webViewMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.webViewSub)).EndInit();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
