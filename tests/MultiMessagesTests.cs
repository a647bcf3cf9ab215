/*
 * Drives the multi-message form from the ribbon. A three-row, two-column selection must fill the
 * grid with three rows and reach the service in order, for each account's form title. Sending with
 * the service stopped must show a zero count with the error. A one-column selection must be
 * refused, and a logout must have emptied the rows.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ExcelSMS.Tests.Excel;

namespace ExcelSMS.Tests
{
    public class MultiMessagesTests
    {
        /// <summary>
        /// Three rows of number and text, two columns wide.
        /// </summary>
        private static readonly string[][] Sheet = { new[] { "07700900011", "One" }, new[] { "07700900012", "Two" }, new[] { "07700900013", "Three" } };

        private static void SendsEachRow(string username, string title)
        {
            Login(username, "secret", true);
            Select(Sheet);
            Click("smmBtn");
            Form form = Find(title);
            Assert.Equal(3, Ui(() => ((DataGridView)Find(form, "grid")).Rows.Count));
            Click("btnSend", form);
            Wait(() => Ui(() => Find(form, "lblStatus").Text) == "3 of 3 messages sent.");
            // Takes the user's last three messages in their original order, so messages that
            // earlier tests sent for the same user don't matter.
            Assert.Equal(Sheet.Select(r => r[0] + " " + r[1]),
                Service.Messages.Where(m => m[0] == username).Select(m => m[2] + " " + m[3]).Reverse().Take(3).Reverse());
        }

        [Fact]
        public void SendMultipleMessagesSendsEachRow()
        {
            Reset();
            SendsEachRow("demo@example.com", "jalnelia - Send Multiple Messages");
            Service.Stop();
            try
            {
                Form form = Find("jalnelia - Send Multiple Messages");
                Click("btnSend", form);
                // With the service stopped, the first row's call throws, so the count stays 0 and
                // the exception's text follows it.
                Wait(() => Ui(() => Find(form, "lblStatus").Text).StartsWith("0 of 3 messages sent. "));
            }
            finally
            {
                // Restarted in finally so that later tests find the service running even if this
                // one fails.
                StartService(Accounts);
            }
        }

        [Fact]
        public void VeldadexUsersGetTheirOwnForm()
        {
            Reset();
            SendsEachRow("team@veldadex.com", "jalnelia - Send Multiple Messages (Veldadex)");
        }

        [Fact]
        public void OneColumnIsRefusedAndALogoutDropsTheRows()
        {
            Reset();
            Login("demo@example.com", "secret", true);
            Select(Sheet);
            Click("smmBtn");
            Form form = Find("jalnelia - Send Multiple Messages");
            Click("btnLogOut");
            Message();
            Login("demo@example.com", "secret", true);
            Select(new[] { "07700900011" }, new[] { "07700900012" });
            Click("smmBtn");
            // The test expects the form left open before the logout to be the one found again, now
            // with an empty grid even though two rows are selected.
            Assert.Same(form, Find("jalnelia - Send Multiple Messages"));
            Assert.Equal(0, Ui(() => ((DataGridView)Find(form, "grid")).Rows.Count));
            Click("btnRead", form);
            Wait(() => Ui(() => Find(form, "lblStatus").Text) == "Please select two columns: the numbers and the messages.");
            // The refused read leaves the table empty rather than loading the single column.
            Assert.Equal(0, Ui(() => ((DataGridView)Find(form, "grid")).Rows.Count));
        }
    }
}
