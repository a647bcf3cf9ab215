using System.Windows.Forms;

namespace ExcelSMS
{
    public class contacts : Form { }
}
