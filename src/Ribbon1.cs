/*
 * Handles the ribbon button clicks for the messaging tab. Each feature button (SMS, Contacts,
 * multiple messages, Reports) first calls isUserloggedOut, which may wipe saved credentials. It
 * opens its form directly when "remember me" is saved; otherwise it calls validateRequest to
 * verify the stored credentials with the server. It opens the form only on code "00" and shows the
 * login form for any other result. isFormOpened keeps one window per title by re-showing an
 * existing form instead of the new instance. Logout clears the saved settings and hides every open
 * form, and all errors are logged through ApplicationLogger rather than rethrown.
 */
using Microsoft.Office.Tools.Ribbon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Net;

namespace ExcelSMS
{
    public partial class Ribbon1
    {
        /// <summary>
        /// These fields are shared by all handlers. validateRequest receives code by value, so the
        /// server's result reaches only its parameter and return value, which the handlers store in
        /// checkedCode.
        /// </summary>
        string username = "", password = "", code = "", rememberMe = "", resultText = "",checkedCode="";
        /// <summary>
        /// Starts true and is handed to the next multiMessages constructor, then set false. It is
        /// reset to true on logout or when the logged-out flag is seen, so only the first such form
        /// after startup or a logout receives true.
        /// </summary>
        bool buttonClicked = true;

        private void Ribbon1_Load(object sender, RibbonUIEventArgs ex)
        {
            try
            {
                new Ribbon1();
            }
            catch (Exception e)
            {
                // username may still be empty here because it is only filled by validateRequest.
                CommonFiles.ApplicationLogger.ErrorLog(this.Name, MethodInfo.GetCurrentMethod().Name, e, username, false);
            }
        }

        private void contactsBtn_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // This must run before rememberme is read, because it can reset rememberme to
                // false and so force server validation below.
                isUserloggedOut();

                // rememberme is a bool setting, so ToString yields "True" or "False" and this
                // string test is the bool check.
                rememberMe = Properties.Settings.Default.rememberme.ToString();
                if (rememberMe.Equals("True"))
                {
                    // The form is constructed first so its Text can be compared. If a window with
                    // that title is already open, that window is brought forward and this new
                    // instance is never shown.
                    contacts f = new contacts();
                    if (!isFormOpened(f.Text, true))
                    {
                        f.Show();
                    }
                }
                else
                {
                    // "00" is the only success code. If no username is saved, validateRequest
                    // returns the passed code unchanged (empty here), so the user is sent to the
                    // login form.
                    checkedCode = validateRequest(code);

                    if (checkedCode.Equals("00"))
                    {
                        contacts f = new contacts();
                        if (!isFormOpened(f.Text, true))
                        {
                            f.Show();
                        }
                    }
                    else if (!checkedCode.Equals("00"))
                    {
                        // Any non-"00" result, including an empty code from a failed or skipped
                        // verification, lands here.
                        MessageBox.Show("Please login to view contacts", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        login logF = new login();
                        if (!isFormOpened(logF.Text, true))
                        {
                            logF.Show();
                        }
                        logF.setUsernamefocus();
                    }
                }
            }
            catch (Exception er)
            {
                CommonFiles.ApplicationLogger.ErrorLog(this.Name, MethodInfo.GetCurrentMethod().Name, er, username, false);
            }
        }

        private void smsButton_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                isUserloggedOut();

                rememberMe = Properties.Settings.Default.rememberme.ToString();
                if (rememberMe.Equals("True"))
                {
                    sendForm sendMess = new sendForm();
                    if (!isFormOpened(sendMess.Text, true))
                    {
                        sendMess.Show();
                    }
                }
                else
                {
                    // Same gating as the contacts button: skip validation when remembered,
                    // otherwise require "00" from the server.
                    checkedCode = validateRequest(code);
                    if (checkedCode == "00")
                    {
                        sendForm sendMess = new sendForm();
                        if (!isFormOpened(sendMess.Text, true))
                        {
                            sendMess.Show();
                        }
                    }
                    else if (checkedCode != "00")
                    {
                        MessageBox.Show("Please login to send sms", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        login logF = new login();
                        if (!isFormOpened(logF.Text, true))
                        {
                            logF.Show();
                        }
                        logF.setUsernamefocus();
                    }
                }
            }
            catch (Exception er)
            {
                CommonFiles.ApplicationLogger.ErrorLog(this.Name, MethodInfo.GetCurrentMethod().Name, er, username, false);
            }
        }

        private void smmBtn_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                isUserloggedOut();

                rememberMe = Properties.Settings.Default.rememberme.ToString();
                if (rememberMe.Equals("True"))
                {
                    // Saved usernames containing this domain suffix get the multiMessagesVeldadex
                    // form. All other users get multiMessages.
                    if (Properties.Settings.Default.username.Contains("@veldadex.com"))
                    {
                        multiMessagesVeldadex smm = new multiMessagesVeldadex();
                        if (!isFormOpened(smm.Text, true))
                        {
                            smm.Show();
                        }
                    }
                    else
                    {
                        // Example: the first click after startup passes true and clears the flag,
                        // a second click passes false, and after a logout the next click passes
                        // true again.
                        multiMessages smm = new multiMessages(buttonClicked);
                        if (buttonClicked) { buttonClicked = false; }

                        if (!isFormOpened(smm.Text, true))
                        {
                            smm.Show();
                        }
                    }
                }
                else
                {
                    // Validation happens only when "remember me" is off. The domain check below
                    // then runs against the same saved username.
                    checkedCode = validateRequest(code);

                    if (checkedCode.Equals("00"))
                    {
                        if (Properties.Settings.Default.username.Contains("@veldadex.com"))
                        {
                            multiMessagesVeldadex smm = new multiMessagesVeldadex();
                            if (!isFormOpened(smm.Text, true))
                            {
                                smm.Show();
                            }
                        }
                        else
                        {
                            multiMessages smm = new multiMessages(buttonClicked);
                            if (buttonClicked) { buttonClicked = false; }

                            if (!isFormOpened(smm.Text, true))
                            {
                                smm.Show();
                            }
                        }
                    }
                    else if (checkedCode != "00")
                    {
                        MessageBox.Show("Please login to send multiple messages", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        login logF = new login();
                        if (!isFormOpened(logF.Text, true))
                        {
                            logF.Show();
                        }
                        logF.setUsernamefocus();
                    }
                }
            }
            catch (ObjectDisposedException)
            {
                // On ObjectDisposedException a fresh multiMessages is built with true and closed
                // at once. Any other exception is logged instead.
                multiMessages smm = new multiMessages(true);
                smm.Close();
            }
            catch (Exception er)
            {
                CommonFiles.ApplicationLogger.ErrorLog(this.Name, MethodInfo.GetCurrentMethod().Name, er, username, false);
            }
        }

        private void btnReports_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                isUserloggedOut();

                rememberMe = Properties.Settings.Default.rememberme.ToString();

                if (rememberMe.Equals("True"))
                {
                    report r = new report();
                    if (!isFormOpened(r.Text, true))
                    {
                        r.Show();
                    }
                }
                else
                {
                    // Same server check as the other feature buttons before the report window is
                    // opened.
                    checkedCode = validateRequest(code);

                    if (checkedCode.Equals("00"))
                    {
                        report r = new report();
                        if (!isFormOpened(r.Text, true))
                        {
                            r.Show();
                        }
                    }
                    else if (checkedCode != "00")
                    {
                        MessageBox.Show("Please login to view reports", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        login logF = new login();
                        if (!isFormOpened(logF.Text, true))
                        {
                            logF.Show();
                        }
                        logF.setUsernamefocus();
                    }
                }
            }
            catch (Exception er)
            {
                CommonFiles.ApplicationLogger.ErrorLog(this.Name, MethodInfo.GetCurrentMethod().Name, er, username, false);
            }
        }

        /// <summary>
        /// Opens the login form unconditionally, with no credential check.
        /// </summary>
        private void btnSettings_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                login logF = new login();
                if (!isFormOpened(logF.Text, true))
                {
                    logF.Show();
                }
                logF.setUsernamefocus();
            }
            catch (Exception er)
            {
                CommonFiles.ApplicationLogger.ErrorLog(this.Name, MethodInfo.GetCurrentMethod().Name, er, username, false);
            }
        }

        private void btnLogOut_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // Credentials are cleared only when a username is saved; otherwise the user is
                // told they are already logged out.
                if (Properties.Settings.Default.username != string.Empty)
                {
                    Properties.Settings.Default.username = string.Empty;
                    Properties.Settings.Default.password = string.Empty;
                    Properties.Settings.Default.rememberme = false;
                    Properties.Settings.Default.Save();
                    // Resetting the flag here means the next multiMessages is constructed with
                    // true.
                    buttonClicked = true;
                    // Called with the default empty name, so every open form with a non-empty
                    // title is hidden.
                    closeAllWindows();
                    MessageBox.Show("Your login credentials have been removed.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("You are already logged out.", "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception er)
            {
                CommonFiles.ApplicationLogger.ErrorLog(this.Name, MethodInfo.GetCurrentMethod().Name, er, username, false);
            }
        }

        /// <summary>
        /// Hides, rather than closes, every open form whose title differs from formName. Hidden
        /// forms stay in Application.OpenForms, so isFormOpened can later find them and make them
        /// visible again.
        /// </summary>
        protected void closeAllWindows(string formName="") {
            try
            {
                // Forms are copied into a separate collection before any is hidden, so the hiding
                // happens outside the OpenForms enumeration.
                Dictionary<int, Form> winList = new Dictionary<int, Form>();

                // Keys are 1-based positions in OpenForms, counted even for skipped forms. For
                // example, with three forms where the second is excluded, the keys are 1 and 3;
                // they only need to be unique.
                int typeNameCounter = 1;
                foreach (Form frm in Application.OpenForms)
                {
                    if (formName != frm.Text)
                    {
                        winList.Add(typeNameCounter, frm);
                    }
                    typeNameCounter++;
                }

                foreach (KeyValuePair<int, Form> kv in winList) {
                    kv.Value.Hide();
                }
            }
            catch (Exception er)
            {
                CommonFiles.ApplicationLogger.ErrorLog(this.Name, MethodInfo.GetCurrentMethod().Name, er, username, false);
            }
        }

        /// <summary>
        /// Reacts to the static SendMessage.userLoggedOut flag. When set, it wipes the saved
        /// username, password and remember-me choice, then clears the flag so the wipe happens once
        /// per signal. It also empties code and re-arms buttonClicked.
        /// </summary>
        private void isUserloggedOut()
        {
            try
            {
                if (CommonFiles.SendMessage.userLoggedOut)
                {
                    Properties.Settings.Default.username = "";
                    Properties.Settings.Default.password = "";
                    Properties.Settings.Default.rememberme = false;
                    Properties.Settings.Default.Save();
                    CommonFiles.SendMessage.userLoggedOut = false;
                    code = string.Empty;
                    buttonClicked = true;
                }
            }
            catch (Exception er)
            {
                CommonFiles.ApplicationLogger.ErrorLog(this.Name, MethodInfo.GetCurrentMethod().Name, er, username, false);
            }
        }

        /// <summary>
        /// Verifies the saved credentials with the server and returns the resulting code. With an
        /// empty saved username no call is made and the incoming code is returned unchanged.
        /// Because account is dynamic, the named arguments bind at runtime. A binding or network
        /// failure is caught and logged, and code is returned as it stood before Verify.
        /// </summary>
        public string validateRequest(string code)
        {
            try
            {
                username = Properties.Settings.Default.username;
                if (!username.Equals(""))
                {
                    dynamic account = new CommonFiles.ukAccount.Account();
                    // The stored password is kept encrypted in settings and is decrypted only for
                    // this call.
                    password = CommonFiles.encryption.DecryptString(Properties.Settings.Default.password, "<encryption-key>");

                    // The password and the username is verified in the server
                    account.Proxy = WebRequest.DefaultWebProxy;
                    // Verify writes resultText and the code parameter by reference, and that
                    // parameter is what gets returned.
                    account.Verify(Username: username, Password: password, ResultText: ref resultText, Code: ref code);
                }
            }
            catch (Exception er)
            {
                CommonFiles.ApplicationLogger.ErrorLog(this.Name, MethodInfo.GetCurrentMethod().Name, er, username, false);
            }

            return code;
        }

        /// <summary>
        /// Finds an open form by its Text title, taking the first match. When showForm is true, it
        /// makes the form visible, restores it from minimized or maximized, and brings it to front.
        /// Returns false when nothing matches or enumeration throws.
        /// </summary>
        private bool isFormOpened(string name, bool showForm = false)
        {
            try
            {
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm.Text == name)
                    {
                        if (showForm)
                        {
                            // Needed because logout hides forms, and a hidden form still counts as
                            // open.
                            frm.Visible = true;
                            frm.WindowState = FormWindowState.Normal;
                            frm.BringToFront();
                        }
                        return true;
                    }
                }
            }
            catch (Exception er)
            {
                CommonFiles.ApplicationLogger.ErrorLog(this.Name, MethodInfo.GetCurrentMethod().Name, er, username, false);
            }
            return false;
        }

    }
}
