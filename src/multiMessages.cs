/*
 * Sends one message per row of a selection of two or more columns: the first column gives the
 * number and the second the text. The rows are read from the Excel selection into a static table
 * that the grid binds to, so they outlive the form and are shared by the subclass. The constructor
 * empties the table when told to and reads the selection when the table is empty. The read button
 * reads it again. Send calls SendMessage.sendSMS once per row and counts the rows that come back
 * as "00".
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CommonFiles;
using ExcelSMS.Properties;

namespace ExcelSMS
{
    // Sends each selected row as its own message: the first column the number, the second the message.
    // The rows stay with the class between openings; clear starts afresh with none.
    public class multiMessages : Form
    {
        /// <summary>
        /// Static and bound as the grid's DataSource, so clearing or filling it changes every open
        /// instance's grid.
        /// </summary>
        private static readonly DataTable rows = new DataTable { Columns = { "Number", "Message" } };
        private DataGridView grid;
        private Button btnRead;
        private Button btnSend;
        private Label lblStatus;

        public multiMessages(bool clear)
        {
            InitializeComponent();
            if (clear)
            {
                rows.Clear();
            }
            // Without clear and with rows left over, the old rows are kept and the current
            // selection is ignored.
            if (rows.Rows.Count == 0)
            {
                readSelection(this, EventArgs.Empty);
            }
        }

        private void readSelection(object sender, EventArgs e)
        {
            try
            {
                object[,] values = new main().getSelectedRows();
                // A single cell gives null, and one column gives a second dimension of length 1.
                // Either way the table is left as it was. Columns past the second are ignored.
                if (values == null || values.GetLength(1) < 2)
                {
                    lblStatus.ForeColor = Color.Red;
                    lblStatus.Text = "Please select two columns: the numbers and the messages.";
                    return;
                }
                rows.Clear();
                // Excel's arrays start at 1, so the bounds are read rather than assumed. A
                // selection of 3 rows by 2 columns gives rows 1 to 3 with columns 1 and 2.
                int column = values.GetLowerBound(1);
                for (int row = values.GetLowerBound(0); row <= values.GetUpperBound(0); row++)
                {
                    rows.Rows.Add(values[row, column], values[row, column + 1]);
                }
                lblStatus.Text = "";
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the status label keeps whatever it showed.
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, Settings.Default.username, false);
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            int sent = 0;
            try
            {
                string resultText = "";
                foreach (DataRow row in rows.Rows)
                {
                    // resultText is overwritten on each row and never shown. Only "00" counts as
                    // sent.
                    if (SendMessage.sendSMS(row[0].ToString(), row[1].ToString(), ref resultText) == "00")
                    {
                        sent++;
                    }
                }
                lblStatus.ForeColor = Color.Blue;
                lblStatus.Text = sent + " of " + rows.Rows.Count + " messages sent.";
            }
            catch (Exception ex)
            {
                lblStatus.ForeColor = Color.Red;
                // An exception ends the loop. The count so far is kept, so a failure on the first
                // of three rows shows "0 of 3 messages sent. " followed by the exception's
                // message.
                lblStatus.Text = sent + " of " + rows.Rows.Count + " messages sent. " + ex.Message;
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, Settings.Default.username, false);
            }
        }

        private void InitializeComponent()
        {
            this.grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, DataSource = rows, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            this.btnRead = new Button { Name = "btnRead", Text = "Read selection", AutoSize = true };
            this.btnSend = new Button { Name = "btnSend", Text = "Send", AutoSize = true };
            this.lblStatus = new Label { Name = "lblStatus", AutoSize = true, Margin = new Padding(3, 8, 3, 3) };
            this.btnRead.Click += new EventHandler(this.readSelection);
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { this.btnRead, this.btnSend, this.lblStatus });
            this.BackColor = Color.PowderBlue;
            this.ClientSize = new Size(500, 350);
            this.Controls.Add(this.grid);
            this.Controls.Add(buttons);
            this.Text = "jalnelia - Send Multiple Messages";
        }
    }
}
