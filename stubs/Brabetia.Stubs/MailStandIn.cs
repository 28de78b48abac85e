// Stand-in for the SMTP server that EMailService sends to: netDumbster on MailHost:MailPort (127.0.0.1); Server keeps the received mail.
using System.Collections.Specialized;
using System.Net;
using netDumbster.smtp;

namespace Brabetia.Stubs
{
    public static class MailStandIn
    {
        public static SimpleSmtpServer Server { get; private set; }

        public static void Start(NameValueCollection settings)
        {
            Server = Configuration.Configure().WithAddress(IPAddress.Parse(settings["MailHost"])).WithPort(int.Parse(settings["MailPort"])).Build();
        }
    }
}
