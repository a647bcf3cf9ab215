using System.Windows.Forms;

namespace ExcelSMS
{
    public class report : Form { }
}
