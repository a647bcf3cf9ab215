// Stand-in for the jalnelia account and messaging web service: SOAP 1.1 over HTTP on this machine,
// at the address that the add-in's setting holds. Its accounts come from a text file, a line each:
// username,password,contact name=number,...
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Linq;

namespace ExcelStandIn
{
    public class AccountService
    {
        private static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/", ns = "http://tempuri.org/";
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, string[]> accounts;

        // The messages sent: username, when, number, text and status.
        public readonly List<string[]> Messages = new List<string[]>();

        private AccountService(string accountsFile)
        {
            accounts = File.ReadAllLines(accountsFile).Where(line => line.Trim() != "").Select(line => line.Split(',')).ToDictionary(fields => fields[0]);
        }

        public static AccountService Start(string accountsFile)
        {
            AccountService service = new AccountService(accountsFile);
            service.listener.Prefixes.Add(new Uri(ExcelSMS.Properties.Settings.Default.ExcelSMS_ukAccount_Account).GetLeftPart(UriPartial.Authority) + "/");
            service.listener.Start();
            new Thread(service.serve) { IsBackground = true }.Start();
            return service;
        }

        public void Stop()
        {
            listener.Close();
        }

        private void serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                XElement call = XDocument.Load(context.Request.InputStream).Descendants(soap + "Body").Elements().First();
                XElement envelope = new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body", answer(call)));
                context.Response.ContentType = "text/xml; charset=utf-8";
                using (StreamWriter writer = new StreamWriter(context.Response.OutputStream))
                {
                    writer.Write(envelope);
                }
            }
        }

        private XElement answer(XElement call)
        {
            string method = call.Name.LocalName, username = (string)call.Element(ns + "Username") ?? "";
            string[] account;
            bool known = accounts.TryGetValue(username, out account) && account[1] == (string)call.Element(ns + "Password");
            string resultText = known ? "OK" : "Invalid login details";
            XElement response = new XElement(ns + method + "Response");
            if (known && method == "SendSMS")
            {
                string[] numbers = ((string)call.Element(ns + "Numbers")).Split(',');
                foreach (string number in numbers)
                {
                    Messages.Add(new[] { username, DateTime.Now.ToString("s"), number.Trim(), (string)call.Element(ns + "Message"), "Delivered" });
                }
                resultText = "Message sent to " + numbers.Length + " number(s).";
            }
            else if (known && method == "GetContacts")
            {
                response.Add(result(method, account.Skip(2).Select(contact => contact.Split('='))));
            }
            else if (known && method == "GetReports")
            {
                response.Add(result(method, Messages.Where(message => message[0] == username).Select(message => message.Skip(1).ToArray())));
            }
            response.Add(new XElement(ns + "ResultText", resultText), new XElement(ns + "Code", known ? "00" : "01"));
            return response;
        }

        private static XElement result(string method, IEnumerable<string[]> rows)
        {
            return new XElement(ns + method + "Result", rows.Select(row => new XElement(ns + "ArrayOfString", row.Select(value => new XElement(ns + "string", value)))));
        }
    }
}
