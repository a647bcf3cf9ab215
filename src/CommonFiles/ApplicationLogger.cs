/*
 * Records errors for later reading by appending one entry to error.log, in an ExcelSMS folder
 * under the user's local application data. It can also show the exception's message in a message
 * box.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CommonFiles
{
    public static class ApplicationLogger
    {
        private static readonly string LogFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ExcelSMS", "error.log");

        // Appends the error to the log file; showMessage tells the user too.
        public static void ErrorLog(string formName, string methodName, Exception exception, string username, bool showMessage)
        {
            // Creates the folder on first use and does nothing when it already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
            File.AppendAllText(LogFile, DateTime.Now + " " + formName + "." + methodName + " (" + username + "): " + exception + Environment.NewLine);
            if (showMessage)
            {
                MessageBox.Show(exception.Message, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
