namespace ExcelSMS
{
    // The multi-message form for Veldadex accounts, under its own title. Ribbon1 hands it no
    // "start afresh", so it starts afresh at each opening.
    public class multiMessagesVeldadex : multiMessages
    {
        public multiMessagesVeldadex() : base(true)
        {
            this.Text = "jalnelia - Send Multiple Messages (Veldadex)";
        }
    }
}
