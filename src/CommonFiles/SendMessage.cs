using System.Windows.Forms;

namespace CommonFiles
{
    public class SendMessage : Form
    {
        public static bool userLoggedOut;
        public ExcelSMS.main m;

        public void getSelectedText() { }
    }
}
