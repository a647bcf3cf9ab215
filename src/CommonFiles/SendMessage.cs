/*
 * A form for sending one message to numbers taken from the sheet. getSelectedText fills the
 * numbers box from the selection, joined by commas. The Send button checks that both boxes have
 * text, then sends through the static sendSMS with the saved login and shows the service's result
 * text. sendSMS is also called by the multi-message form. When the service answers code "01",
 * sendSMS sets the static userLoggedOut flag, which every form and caller shares.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ExcelSMS;
using ExcelSMS.Properties;

namespace CommonFiles
{
    // The send form: the numbers selected in the sheet, the message, Send and the service's answer.
    public class SendMessage : Form
    {
        /// <summary>
        /// Set to true by sendSMS when the service answers "01". Nothing in this class sets it back
        /// to false.
        /// </summary>
        public static bool userLoggedOut;
        /// <summary>
        /// Must be assigned before getSelectedText runs, or that call throws a
        /// NullReferenceException.
        /// </summary>
        public main m;
        private TextBox txtNumbers;
        private TextBox txtMessage;
        private Button btnSend;
        private Label lblStatus;

        public SendMessage()
        {
            InitializeComponent();
        }

        public void getSelectedText()
        {
            // Blank cells are skipped, so selecting 07700900001, a blank cell and 07700900002
            // gives "07700900001,07700900002".
            txtNumbers.Text = string.Join(",", m.getSelectedCells());
        }

        internal static string savedPassword()
        {
            // Decrypts the stored setting on each call, so a changed password setting takes effect
            // at the next send.
            return encryption.DecryptString(Settings.Default.password, "<encryption-key>");
        }

        // Sends the message to the numbers (comma-separated) with the saved login and gives the service's code.
        internal static string sendSMS(string numbers, string message, ref string resultText)
        {
            string code = "";
            // The service fills both resultText and code through the ref arguments. If the call
            // throws, code is never returned and the flag is not touched.
            new ukAccount.Account().SendSMS(Settings.Default.username, savedPassword(), numbers, message, ref resultText, ref code);
            // Only "01" changes state. Any other code, including "00", is passed back unchanged
            // for the caller to compare.
            if (code == "01")
            {
                userLoggedOut = true;
            }
            return code;
        }

        /// <summary>
        /// Returns true after showing the message in red and moving focus to the box. Whitespace
        /// counts as text.
        /// </summary>
        private bool isEmpty(TextBox txtBox, string message)
        {
            if (txtBox.Text != string.Empty)
            {
                return false;
            }
            lblStatus.ForeColor = Color.Red;
            lblStatus.Text = message;
            txtBox.Focus();
            return true;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                // The check short-circuits, so with both boxes empty only the numbers message is
                // shown.
                if (isEmpty(txtNumbers, "Please select the numbers to send to.") || isEmpty(txtMessage, "Please enter the message."))
                    return;
                string resultText = "";
                // The returned code is not inspected here. The service's text is shown in blue
                // whatever the code, including "01".
                sendSMS(txtNumbers.Text, txtMessage.Text, ref resultText);
                lblStatus.ForeColor = Color.Blue;
                lblStatus.Text = resultText;
            }
            catch (Exception ex)
            {
                lblStatus.ForeColor = Color.Red;
                lblStatus.Text = ex.Message;
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, Settings.Default.username, false);
            }
        }

        private void InitializeComponent()
        {
            this.txtNumbers = new TextBox { Name = "txtNumbers", Location = new Point(30, 110), Size = new Size(340, 20) };
            this.txtMessage = new TextBox { Name = "txtMessage", Location = new Point(30, 160), Size = new Size(340, 150), Multiline = true };
            this.btnSend = new Button { Name = "btnSend", Text = "Send", Location = new Point(150, 325), Size = new Size(100, 29) };
            this.lblStatus = new Label { Name = "lblStatus", Location = new Point(30, 365), AutoSize = true, BackColor = Color.Transparent };
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.Controls.Add(new Label { Text = "Numbers:", Location = new Point(30, 90), AutoSize = true, BackColor = Color.Transparent });
            this.Controls.Add(new Label { Text = "Message:", Location = new Point(30, 140), AutoSize = true, BackColor = Color.Transparent });
            this.Controls.AddRange(new Control[] { this.txtNumbers, this.txtMessage, this.btnSend, this.lblStatus });
        }
    }
}
