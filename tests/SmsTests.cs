/*
 * Tests the single-message form. The selected numbers must fill the numbers box, an empty message
 * must be refused, and both numbers must reach the service. With the service stopped the status
 * must turn red. When the service is restarted with another password, the refused send must set
 * userLoggedOut, and the next ribbon click must ask for a login and clear the saved username.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ExcelSMS.Tests.Excel;

namespace ExcelSMS.Tests
{
    public class SmsTests
    {
        [Fact]
        public void SmsSendsTheMessageToTheSelectedNumbers()
        {
            Reset();
            Login("demo@example.com", "secret", true);
            Select(new[] { "07700900001", "07700900002" });
            Click("smsButton");
            Form send = Find("jalnelia - Send Message");
            // The numbers come joined by commas in selection order.
            Assert.Equal("07700900001,07700900002", Ui(() => Find(send, "txtNumbers").Text));
            Click("btnSend", send);
            Wait(() => Ui(() => Find(send, "lblStatus").Text) == "Please enter the message.");
            Ui(() => Find(send, "txtMessage").Text = "Hello");
            Click("btnSend", send);
            // The status shows the service's own text for two numbers.
            Wait(() => Ui(() => Find(send, "lblStatus").Text) == "Message sent to 2 number(s).");
            Assert.Equal(new[] { "07700900001", "07700900002" },
                Service.Messages.Where(m => m[0] == "demo@example.com" && m[3] == "Hello").Select(m => m[2]));
            Service.Stop();
            try
            {
                Click("btnSend", send);
                // With the service stopped, the call throws and the catch paints the status red.
                Wait(() => Ui(() => Find(send, "lblStatus").ForeColor) == Color.Red);
            }
            finally
            {
                StartService(Accounts);
            }
        }

        [Fact]
        public void RefusedCredentialsLogTheUserOutAtTheNextClick()
        {
            Reset();
            Login("demo@example.com", "secret", true);
            // Same username with a different password, so the service answers code "01".
            StartService("demo@example.com,changed");
            try
            {
                Select(new[] { "07700900001" });
                Click("smsButton");
                Form send = Find("jalnelia - Send Message");
                Ui(() => Find(send, "txtMessage").Text = "Hello");
                Click("btnSend", send);
                // Polls the static flag directly. The flag is not a control, so no Invoke is
                // needed.
                Wait(() => CommonFiles.SendMessage.userLoggedOut);
                Click("smsButton");
                Assert.Equal("Please login to send sms", Message());
                Assert.Equal("", Properties.Settings.Default.username);
            }
            finally
            {
                StartService(Accounts);
            }
        }
    }
}
