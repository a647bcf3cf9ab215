/*
 * Calls the account and messaging web service through SoapHttpClientProtocol.Invoke, with one
 * proxy method per operation. Each method sends its arguments, including the current values of its
 * ref strings, and copies ResultText and Code back from the reply array. The endpoint comes from
 * the application settings when the proxy is built.
 */
using System.Web.Services;
using System.Web.Services.Protocols;

namespace CommonFiles.ukAccount
{
    // Client of the jalnelia account and messaging web service (SOAP 1.1), in the form of a web reference proxy.
    [WebServiceBinding(Name = "AccountSoap", Namespace = "http://tempuri.org/")]
    public class Account : SoapHttpClientProtocol
    {
        public Account()
        {
            Url = ExcelSMS.Properties.Settings.Default.ExcelSMS_ukAccount_Account;
        }

        [SoapDocumentMethod("http://tempuri.org/Verify")]
        public void Verify(string Username, string Password, ref string ResultText, ref string Code)
        {
            object[] results = Invoke("Verify", new object[] { Username, Password, ResultText, Code });
            // Verify returns nothing, so its two ref values are the first two reply elements.
            ResultText = (string)results[0];
            Code = (string)results[1];
        }

        [SoapDocumentMethod("http://tempuri.org/SendSMS")]
        public void SendSMS(string Username, string Password, string Numbers, string Message, ref string ResultText, ref string Code)
        {
            object[] results = Invoke("SendSMS", new object[] { Username, Password, Numbers, Message, ResultText, Code });
            ResultText = (string)results[0];
            Code = (string)results[1];
        }

        [SoapDocumentMethod("http://tempuri.org/GetContacts")]
        public string[][] GetContacts(string Username, string Password, ref string ResultText, ref string Code)
        {
            object[] results = Invoke("GetContacts", new object[] { Username, Password, ResultText, Code });
            // Invoke puts the return value at index 0 of the reply, so when a method returns data
            // its ref values move to indexes 1 and 2.
            ResultText = (string)results[1];
            Code = (string)results[2];
            return (string[][])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetReports")]
        public string[][] GetReports(string Username, string Password, ref string ResultText, ref string Code)
        {
            object[] results = Invoke("GetReports", new object[] { Username, Password, ResultText, Code });
            ResultText = (string)results[1];
            Code = (string)results[2];
            return (string[][])results[0];
        }
    }
}
