/*
 * Login dialog that fills in saved credentials from user settings and checks that both fields are
 * filled. It then verifies the credentials with the account web service on a BackgroundWorker. The
 * worker writes the service's result into the code and resultText fields, and the completion
 * handler reads code. On "00" it saves the username, the remember flag and, only when remembered,
 * the encrypted password, then closes the form.
 */
using CommonFiles;
using ExcelSMS.Properties;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ExcelSMS
{
    public class login : Form
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private Button btnSubmit;
        private TextBox txtUsername;
        private TextBox txtPassword;
        private CheckBox chkRem;
        private PictureBox pictureBox1;
        private Label lblLoginError;

        /// <summary>
        /// One service proxy is reused for every attempt, and its proxy settings are reapplied in
        /// each DoWork run.
        /// </summary>
        CommonFiles.ukAccount.Account ws = new CommonFiles.ukAccount.Account();

        /// <summary>
        /// Verify writes this on the worker thread and the completion handler reads it after DoWork
        /// returns, so no lock is needed; "00" means success.
        /// </summary>
        String code = "";
        String resultText = "";
        public login()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it writes into the text boxes that
            // InitializeComponent creates.
            populateBoxes();
        }

        private void populateBoxes()
        {
            try
            {
                // Compares the setting's string form, so a stored true matches through
                // bool.ToString returning "True".
                if (Settings.Default["rememberme"].ToString() == "True")
                {
                    txtUsername.Text = Settings.Default["username"].ToString();
                    // The stored password is encrypted with the same key that the completion
                    // handler uses in EncryptString.
                    txtPassword.Text = encryption.DecryptString(Settings.Default.password,"<encryption-key>");
                    chkRem.Checked = Convert.ToBoolean(Settings.Default["rememberme"]);
                }
                else
                {
                    txtUsername.Text = "";
                    txtPassword.Text = "";
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        /// <summary>
        /// Turns the label red on every call, even for filled boxes. Only text that is exactly
        /// empty counts, so a lone space returns false and gets submitted.
        /// </summary>
        public Boolean isEmpty(TextBox txtBox, Label lblname, String message)
        {
            try
            {
                lblname.ForeColor = Color.Red;
                if (txtBox.Text == string.Empty)
                {
                    lblname.Text = message;
                    txtBox.Focus();
                    return true;
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
            return false;
        }

        private void changeControlStatus(bool status)
        {
            try
            {
                btnSubmit.Enabled = status;
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private void btnSubmit_Click_1(object sender, EventArgs e)
        {
            try
            {
                if (isEmpty(txtUsername, lblLoginError, "Please enter the username."))
                    return;
                if (isEmpty(txtPassword, lblLoginError, "Please enter the password."))
                    return;
                // Disabling submit blocks a second concurrent Verify; the completion handler turns
                // it back on.
                changeControlStatus(false);
                lblLoginError.ForeColor = Color.Blue;
                lblLoginError.Text = "Authenticating please wait...";
                this.UseWaitCursor = true;
                // authenticate this user's credentials
                BackgroundWorker bgWorker = new BackgroundWorker();
                bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
                bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
                // The text values are copied into an array here because the worker thread must not
                // read the controls itself.
                bgWorker.RunWorkerAsync(new String[] { txtUsername.Text, txtPassword.Text });
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                String[] credentials = (String[])e.Argument;
                //WS config
                ws.Proxy = System.Net.WebRequest.DefaultWebProxy;
                ws.Proxy.Credentials = System.Net.WebRequest.DefaultWebProxy.Credentials;
                // This setting is process-wide, so every later web request in the process is also
                // limited to TLS 1.2.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                ws.Verify(credentials[0], credentials[1], ref resultText, ref code);
            }
            catch (Exception ex)
            {
                // The exception is caught here, so RunWorkerCompleted receives no error and
                // decides only from code.
                MessageBox.Show(ex.Message);
                ApplicationLogger.ErrorLog(Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.UseWaitCursor = false;
                // BeginInvoke queues these updates to run after this handler returns.
                this.BeginInvoke(new EventHandler((s, args) =>
                {
                    btnSubmit.Enabled = true;
                }));
                this.BeginInvoke(new EventHandler((s, args) =>
                {
                    lblLoginError.Text = "";
                }));
                if (code == "00")
                {
                    Settings.Default["username"] = txtUsername.Text;
                    String encryptedText = encryption.EncryptString(txtPassword.Text, "<encryption-key>");
                    // An empty string is stored when the box is unchecked, so Save persists no
                    // password.
                    Settings.Default["password"] = chkRem.Checked ? encryptedText : "";
                    Settings.Default["rememberme"] = chkRem.Checked;
                    // Save has to run before the encrypted password is put back in memory.
                    // Reversing the two steps would persist the password even when the box is
                    // unchecked.
                    this.BeginInvoke(new EventHandler((s, args) =>
                    {
                        Settings.Default.Save();
                        // the password stays for this session only, unless remembered
                        Settings.Default["password"] = encryptedText;
                        Close();
                    }));
                }
                else if (code != "00")
                {
                    MessageBox.Show("Invalid login details", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                this.UseWaitCursor = false;
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog(Name, MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }      
        /// <summary>
        /// Set username focus
        /// </summary>
        public void setUsernamefocus()
        {
            txtUsername.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton makes Enter trigger the submit click, and PasswordChar masks the typed
        /// password.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(login));
            this.label1 = new Label();
            this.label2 = new Label();
            this.btnSubmit = new Button();
            this.txtUsername = new TextBox();
            this.txtPassword = new TextBox();
            this.chkRem = new CheckBox();
            this.pictureBox1 = new PictureBox();
            this.lblLoginError = new Label();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(35, 107);
            this.label1.Name = "label1";
            this.label1.Size = new Size(71, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Username:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(37, 134);
            this.label2.Name = "label2";
            this.label2.Size = new Size(69, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "Password:";
            // 
            // btnSubmit
            // 
            this.btnSubmit.BackColor = Color.Transparent;
            this.btnSubmit.FlatAppearance.BorderSize = 0;
            this.btnSubmit.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnSubmit.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnSubmit.FlatStyle = FlatStyle.Flat;
            this.btnSubmit.Image = ((Image)(resources.GetObject("btnSubmit.Image")));
            this.btnSubmit.Location = new Point(105, 200);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new Size(90, 29);
            this.btnSubmit.TabIndex = 2;
            this.btnSubmit.UseVisualStyleBackColor = false;
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click_1);
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new Point(112, 102);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new Size(138, 20);
            this.txtUsername.TabIndex = 3;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(112, 128);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(138, 20);
            this.txtPassword.TabIndex = 4;
            // 
            // chkRem
            // 
            this.chkRem.AutoSize = true;
            this.chkRem.BackColor = Color.Transparent;
            this.chkRem.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkRem.Location = new Point(105, 164);
            this.chkRem.Name = "chkRem";
            this.chkRem.Size = new Size(112, 20);
            this.chkRem.TabIndex = 5;
            this.chkRem.Text = "Remember me";
            this.chkRem.UseVisualStyleBackColor = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(34, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(241, 54);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // lblLoginError
            // 
            this.lblLoginError.AutoSize = true;
            this.lblLoginError.BackColor = Color.Transparent;
            this.lblLoginError.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblLoginError.ForeColor = Color.Red;
            this.lblLoginError.Location = new Point(81, 238);
            this.lblLoginError.Name = "lblLoginError";
            this.lblLoginError.Size = new Size(0, 16);
            this.lblLoginError.TabIndex = 9;
            this.lblLoginError.TextAlign = ContentAlignment.BottomCenter;
            // 
            // login
            // 
            this.AcceptButton = this.btnSubmit;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.PowderBlue;
            this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new Size(302, 283);
            this.Controls.Add(this.lblLoginError);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.chkRem);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "settings";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "jalnelia - Login";
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
