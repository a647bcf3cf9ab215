namespace ExcelSMS
{
    // The messages that the account has sent, from the service.
    public class report : listForm
    {
        public report() : base("jalnelia - Reports", new CommonFiles.ukAccount.Account().GetReports, "Sent", "Number", "Message", "Status") { }
    }
}
