using System.Windows.Forms;

namespace ExcelSMS
{
    partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Ribbon1()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Microsoft.Office.Tools.Ribbon.RibbonDialogLauncher ribbonDialogLauncherImpl1 = this.Factory.CreateRibbonDialogLauncher();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ribbon1));
            this.smsTab = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.box1 = this.Factory.CreateRibbonBox();
            this.smsButton = this.Factory.CreateRibbonButton();
            this.contactsBtn = this.Factory.CreateRibbonButton();
            this.smmBtn = this.Factory.CreateRibbonButton();
            this.box2 = this.Factory.CreateRibbonBox();
            this.btnReports = this.Factory.CreateRibbonButton();
            this.btnSettings = this.Factory.CreateRibbonButton();
            this.btnLogOut = this.Factory.CreateRibbonButton();
            this.smsTab.SuspendLayout();
            this.group1.SuspendLayout();
            this.box1.SuspendLayout();
            this.box2.SuspendLayout();
            this.SuspendLayout();
            // 
            // smsTab
            // 
            this.smsTab.Groups.Add(this.group1);
            this.smsTab.Label = "jalnelia Excel";
            this.smsTab.Name = "smsTab";
            // 
            // group1
            // 
            this.group1.DialogLauncher = ribbonDialogLauncherImpl1;
            this.group1.Items.Add(this.box1);
            this.group1.Items.Add(this.box2);
            this.group1.Label = "jalnelia Text Messaging";
            this.group1.Name = "group1";
            // 
            // box1
            // 
            this.box1.BoxStyle = Microsoft.Office.Tools.Ribbon.RibbonBoxStyle.Vertical;
            this.box1.Items.Add(this.smsButton);
            this.box1.Items.Add(this.contactsBtn);
            this.box1.Items.Add(this.smmBtn);
            this.box1.Name = "box1";
            // 
            // smsButton
            // 
            this.smsButton.Image = ((System.Drawing.Image)(resources.GetObject("smsButton.Image")));
            this.smsButton.Label = "SMS";
            this.smsButton.Name = "smsButton";
            this.smsButton.ShowImage = true;
            this.smsButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.smsButton_Click);
            // 
            // contactsBtn
            // 
            this.contactsBtn.Image = ((System.Drawing.Image)(resources.GetObject("contactsBtn.Image")));
            this.contactsBtn.Label = "Contacts";
            this.contactsBtn.Name = "contactsBtn";
            this.contactsBtn.ShowImage = true;
            this.contactsBtn.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.contactsBtn_Click);
            // 
            // smmBtn
            // 
            this.smmBtn.Image = ((System.Drawing.Image)(resources.GetObject("smmBtn.Image")));
            this.smmBtn.Label = "Send Multiple Messages";
            this.smmBtn.Name = "smmBtn";
            this.smmBtn.ShowImage = true;
            this.smmBtn.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.smmBtn_Click);
            // 
            // box2
            // 
            this.box2.BoxStyle = Microsoft.Office.Tools.Ribbon.RibbonBoxStyle.Vertical;
            this.box2.Items.Add(this.btnReports);
            this.box2.Items.Add(this.btnSettings);
            this.box2.Items.Add(this.btnLogOut);
            this.box2.Name = "box2";
            // 
            // btnReports
            // 
            this.btnReports.Image = ((System.Drawing.Image)(resources.GetObject("btnReports.Image")));
            this.btnReports.Label = "Reports";
            this.btnReports.Name = "btnReports";
            this.btnReports.ShowImage = true;
            this.btnReports.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnReports_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Image = ((System.Drawing.Image)(resources.GetObject("btnSettings.Image")));
            this.btnSettings.Label = "Login";
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.ShowImage = true;
            this.btnSettings.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSettings_Click);
            // 
            // btnLogOut
            // 
            this.btnLogOut.Image = ((System.Drawing.Image)(resources.GetObject("btnLogOut.Image")));
            this.btnLogOut.Label = "Logout";
            this.btnLogOut.Name = "btnLogOut";
            this.btnLogOut.ShowImage = true;
            this.btnLogOut.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnLogOut_Click);
            // 
            // Ribbon1
            // 
            this.Name = "Ribbon1";
            this.RibbonType = "Microsoft.Excel.Workbook";
            this.Tabs.Add(this.smsTab);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Ribbon1_Load);
            this.smsTab.ResumeLayout(false);
            this.smsTab.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.box1.ResumeLayout(false);
            this.box1.PerformLayout();
            this.box2.ResumeLayout(false);
            this.box2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonBox box1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton smsButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton contactsBtn;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton smmBtn;
        internal Microsoft.Office.Tools.Ribbon.RibbonBox box2;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnReports;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSettings;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnLogOut;
        public Microsoft.Office.Tools.Ribbon.RibbonTab smsTab;
    }



    partial class ThisRibbonCollection
    {
        internal Ribbon1 Ribbon1
        {
            get { return this.GetRibbon<Ribbon1>(); }
        }
    }
}
