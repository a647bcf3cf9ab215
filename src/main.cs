namespace ExcelSMS
{
    public class main { }
}
