using System.Windows.Forms;

namespace ExcelSMS
{
    public class multiMessagesVeldadex : Form { }
}
