using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ExcelSMS.Tests.Excel;

namespace ExcelSMS.Tests
{
    public class ListTests
    {
        private static string[][] Rows(string button, string title)
        {
            Click(button);
            DataGridView grid = (DataGridView)Find(Find(title), "grid");
            // Each cell is cast to string, so the grid must hold only strings or nulls.
            return Ui(() => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray()).ToArray());
        }

        [Fact]
        public void ContactsListsTheAccountsContacts()
        {
            Reset();
            Login("demo@example.com", "secret", true);
            Assert.Equal(new[] { new[] { "Alice", "07700900001" }, new[] { "Bob", "07700900002" } }, Rows("contactsBtn", "jalnelia - Contacts"));
        }

        [Fact]
        public void ReportsListsTheMessagesThatTheAccountSent()
        {
            Reset();
            Login("demo@example.com", "secret", false);
            string resultText = "";
            // Sends through the static method directly. Each report row is sent, number, message
            // and status, so r[1] is the number and r[2] the text.
            CommonFiles.SendMessage.sendSMS("07700900001,07700900002", "Report me", ref resultText);
            Assert.Equal(new[] { "07700900001", "07700900002" },
                Rows("btnReports", "jalnelia - Reports").Where(r => r[2] == "Report me").Select(r => r[1]));

            Reset();
            Login("team@veldadex.com", "secret", true);
            // The second account must not see the first account's messages.
            Assert.DoesNotContain(Rows("btnReports", "jalnelia - Reports"), r => r[2] == "Report me");
        }

    }
}
