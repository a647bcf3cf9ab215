using System.Windows.Forms;

namespace ExcelSMS
{
    public class multiMessages : Form
    {
        public multiMessages(bool clear) { }
    }
}
