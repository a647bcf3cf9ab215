namespace ExcelSMS
{
    // The account's contacts, from the service.
    public class contacts : listForm
    {
        public contacts() : base("jalnelia - Contacts", new CommonFiles.ukAccount.Account().GetContacts, "Name", "Number") { }
    }
}
