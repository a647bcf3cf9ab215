using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ExcelSMS.Properties;
using ExcelStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExcelSMS.Tests
{
    // Uses the add-in as a user would: the Excel stand-in's window on a UI thread of its own, the
    // account service stand-in at the add-in's setting, clicks on the ribbon's buttons.
    public static class Excel
    {
        /// <summary>
        /// Set only after the window has been shown, so Invoke on it has a handle.
        /// </summary>
        public static ExcelWindow Window;
        public static AccountService Service;
        /// <summary>
        /// Each line is username,password, then contacts as name=number.
        /// </summary>
        public static readonly string[] Accounts = { "demo@example.com,secret,Alice=07700900001,Bob=07700900002", "team@veldadex.com,secret,Carol=07700900003" };

        /// <summary>
        /// Runs once before the first use; all tests share this window and service, hence no
        /// parallel tests.
        /// </summary>
        static Excel()
        {
            // a control touched from another thread throws, as under a debugger on Windows
            Control.CheckForIllegalCrossThreadCalls = true;
            StartService(Accounts);
            ExcelWindow window = null;
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                window = new ExcelWindow();
                window.Shown += (s, e) => shown.Set();
                Application.Run(window);
            }) { IsBackground = true };
            // Windows Forms needs a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            shown.WaitOne();
            Window = window;
        }

        // Starts the account service stand-in anew with these accounts.
        public static void StartService(params string[] accounts)
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, accounts);
            // The old listener must close first, as both use the prefix from the setting. Service
            // is null on the first call.
            Service?.Stop();
            Service = AccountService.Start(file);
        }

        public static T Ui<T>(Func<T> f)
        {
            // Invoke runs on the UI thread and waits; cross-thread access throws here.
            return (T)Window.Invoke(f);
        }

        public static void Ui(Action a)
        {
            Window.Invoke(a);
        }

        public static void Wait(Func<bool> done)
        {
            // Polls up to 100 times, 100 ms apart, about 10 seconds.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(done());
        }

        // Clicks a button of the ribbon, or of a form, without waiting for what it opens.
        public static void Click(string button, Form form = null)
        {
            // BeginInvoke returns at once; a modal form opened by the click would block Invoke
            // until closed.
            Window.BeginInvoke((Action)(() => ((Button)(form ?? Window).Controls.Find(button, true)[0]).PerformClick()));
        }

        public static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true)[0];
        }

        public static Form Find(string title)
        {
            Form form = null;
            Wait(() => (form = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f.Visible))) != null);
            return form;
        }

        // Waits for the message box, closes it and gives its text.
        public static string Message()
        {
            Form box = Find("jalnelia - Message");
            return Ui(() =>
            {
                // GetField gives null if the box's class has no such field, and GetValue then
                // throws.
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
                return text;
            });
        }

        public static Form SubmitLogin(string username, string password, bool remember)
        {
            Click("btnSettings");
            Form login = Find("jalnelia - Login");
            Ui(() => Find(login, "txtUsername").Text = username);
            Ui(() => Find(login, "txtPassword").Text = password);
            Ui(() => ((CheckBox)Find(login, "chkRem")).Checked = remember);
            Click("btnSubmit", login);
            return login;
        }

        public static void Login(string username, string password, bool remember)
        {
            Form login = SubmitLogin(username, password, remember);
            // A failed login leaves the form open, and the wait then fails.
            Wait(() => Ui(() => !login.Visible));
        }

        // Closes the add-in's forms and logs out.
        public static void Reset()
        {
            Ui(() => Application.OpenForms.Cast<Form>().Where(f => f != Window).ToList().ForEach(f => f.Close()));
            if (Settings.Default.username != "")
            {
                Click("btnLogOut");
                Message();
            }
        }

        // Fills the sheet's first rows with these and selects them.
        public static void Select(params string[][] rows)
        {
            Ui(() =>
            {
                Window.Sheet.ClearSelection();
                for (int r = 0; r < rows.Length; r++)
                {
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        // Column first, then row: rows[r][c] lands in column c of row r.
                        Window.Sheet[c, r].Value = rows[r][c];
                        Window.Sheet[c, r].Selected = true;
                    }
                }
            });
        }
    }
}
