/*
 * Sends a message over SMTP after setting its sender, using the host, port, SSL flag and
 * credentials from MailSettings.
 */
using System.Net;
using System.Net.Mail;

namespace Brabetia.Business.Core.Email
{
    public class EMailService
    {
        public void SendMail(MailMessage poruka, MailAddress from)
        {
            poruka.From = from;

            // int.Parse throws if SmtpPort is not a number.
            using (SmtpClient smtp = new SmtpClient(MailSettings.SmtpHost, int.Parse(MailSettings.SmtpPort)))
            {
                smtp.EnableSsl = MailSettings.EnableSsl;
                smtp.Credentials = new NetworkCredential(MailSettings.MailUserName, MailSettings.MailPassword);
                smtp.Send(poruka);
            }
        }
    }
}
