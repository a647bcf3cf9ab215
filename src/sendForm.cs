/*
 * sendForm is a SendMessage form whose constructor builds the designer layout, assigns a new main
 * to m, then calls getSelectedText. Failures are logged with the saved username instead of thrown.
 */
using System;
using System.Windows.Forms;
using CommonFiles;
using System.Reflection;

namespace ExcelSMS
{
    public partial class sendForm : SendMessage
    {
        string username = Properties.Settings.Default.username;
        public sendForm()
        {
            try
            {
                InitializeComponent();
                m = new main();
                getSelectedText();
            }
            catch (Exception er) 
            {
                ApplicationLogger.ErrorLog(this.Name, MethodInfo.GetCurrentMethod().Name, er, username, false);
            }

        }

    }
}
