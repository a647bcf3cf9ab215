/*
 * Serves as the base form that shows one service call's rows in a read-only grid. A subclass
 * passes a title, a proxy method that matches ServiceCall, and the column headers. On load the
 * form calls that method with the saved username and password, fills the grid, and shows the
 * service's ResultText below it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CommonFiles;
using ExcelSMS.Properties;

namespace ExcelSMS
{
    // Lists what a call of the service gives for the saved login, a row each.
    public class listForm : Form
    {
        protected delegate string[][] ServiceCall(string Username, string Password, ref string ResultText, ref string Code);

        private readonly ServiceCall call;
        private DataGridView grid;
        private Label lblStatus;

        protected listForm(string title, ServiceCall call, params string[] columns)
        {
            this.call = call;
            InitializeComponent();
            this.Text = title;
            foreach (string column in columns)
            {
                this.grid.Columns.Add(column, column);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                string resultText = "", code = "";
                string[][] rows = call(Settings.Default.username, SendMessage.savedPassword(), ref resultText, ref code);
                // A Code of "01" sets the shared SendMessage.userLoggedOut flag, and any rows
                // returned are still shown.
                if (code == "01")
                {
                    SendMessage.userLoggedOut = true;
                }
                foreach (string[] row in rows ?? new string[0][])
                {
                    grid.Rows.Add(row);
                }
                lblStatus.Text = resultText;
            }
            catch (Exception ex)
            {
                // Errors are only logged, not shown, so the form then opens with an empty or
                // partly filled grid.
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, Settings.Default.username, false);
            }
        }

        private void InitializeComponent()
        {
            this.grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            this.lblStatus = new Label { Name = "lblStatus", Dock = DockStyle.Bottom };
            this.BackColor = Color.PowderBlue;
            this.ClientSize = new Size(500, 350);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.lblStatus);
        }
    }
}
