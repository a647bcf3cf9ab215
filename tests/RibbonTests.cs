using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CommonFiles;
using ExcelSMS.Properties;
using Xunit;
using static ExcelSMS.Tests.Excel;

namespace ExcelSMS.Tests
{
    public class RibbonTests
    {
        [Fact]
        public void StartShowsTheTabItsGroupAndSixButtons()
        {
            // No Reset here, because only the layout is read.
            TabPage tab = Ui(() => Window.Controls.OfType<TabControl>().Single().TabPages[0]);
            Assert.Equal("jalnelia Excel", tab.Text);
            GroupBox group = Ui(() => tab.Controls.OfType<GroupBox>().Single());
            Assert.Equal("jalnelia Text Messaging", group.Text);
            Assert.Equal(new[] { "SMS", "Contacts", "Send Multiple Messages", "Reports", "Login", "Logout" },
                Ui(() => group.Controls[0].Controls.Cast<Control>().Select(b => b.Text).ToArray()));
        }

        [Fact]
        public void LoginRefusesEmptyFieldsAndWrongPasswordThenSavesAndRemembers()
        {
            Reset();
            // Each SubmitLogin reopens the login form through the settings button. The first form
            // is the one whose error label is read.
            Form login = SubmitLogin("", "secret", true);
            Wait(() => Ui(() => Find(login, "lblLoginError").Text) == "Please enter the username.");
            SubmitLogin("demo@example.com", "", true);
            Wait(() => Ui(() => Find(login, "lblLoginError").Text) == "Please enter the password.");
            SubmitLogin("demo@example.com", "wrong", true);
            // A wrong password makes the service answer "Invalid login details", which comes back
            // in a message box.
            Assert.Equal("Invalid login details", Message());

            SubmitLogin("demo@example.com", "secret", true);
            Wait(() => Ui(() => !login.Visible));
            Assert.Equal("demo@example.com", Settings.Default.username);
            // The stored password must differ from the typed one. SendMessage decrypts it before
            // each send.
            Assert.NotEqual("secret", Settings.Default.password);
            Assert.True(Settings.Default.rememberme);

            Click("btnSettings");
            login = Find("jalnelia - Login");
            // With remember me on, the reopened login form is filled with the decrypted password.
            Assert.Equal("secret", Ui(() => Find(login, "txtPassword").Text));
            Ui(login.Close);
        }

        [Fact]
        public void ValidateRequestChecksTheSavedLoginWithoutRememberMe()
        {
            Reset();
            Login("demo@example.com", "secret", false);
            Assert.False(Settings.Default.rememberme);
            // validateRequest answers "00" from the login held in memory.
            Assert.Equal("00", Globals.Ribbons.Ribbon1.validateRequest(""));
            Settings.Default.Reload();
            // Reload discards values that were not saved, and the empty password shows it was
            // never written without remember me.
            Assert.Equal("", Settings.Default.password);
        }

        [Fact]
        public void LogoutClearsTheLoginThenSaysItIsDone()
        {
            Reset();
            Login("demo@example.com", "secret", true);
            Click("btnLogOut");
            Assert.Equal("Your login credentials have been removed.", Message());
            Assert.Equal("", Settings.Default.username);
            Click("btnLogOut");
            // A second logout finds no username and gives a different message.
            Assert.Equal("You are already logged out.", Message());
        }

        [Fact]
        public void EachButtonAsksForALoginWhenNobodyIsLoggedIn()
        {
            Reset();
            Click("smsButton");
            Assert.Equal("Please login to send sms", Message());
            // The first prompt is expected to open the login form as well.
            Find("jalnelia - Login");
            Click("contactsBtn");
            Assert.Equal("Please login to view contacts", Message());
            Click("smmBtn");
            Assert.Equal("Please login to send multiple messages", Message());
            Click("btnReports");
            Assert.Equal("Please login to view reports", Message());
        }

        [Fact]
        public void CustomUINamesTheLoadCallback()
        {
            XElement ui = XElement.Parse(new Ribbon().GetCustomUI("Microsoft.Excel.Workbook"));
            // GetMethod(string) finds only public methods, so the onLoad callback must be public
            // on Ribbon.
            Assert.NotNull(typeof(Ribbon).GetMethod((string)ui.Attribute("onLoad")));
        }
    }
}
