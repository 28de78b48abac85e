/*
 * Exposes SMTP settings as static properties: host, port and SSL flag are read from appSettings on
 * every access and fall back to built-in defaults when a key is absent, while the credentials and
 * sender details are fixed.
 */
using System.Configuration;

namespace Brabetia.Business.Core.Email
{
    public static class MailSettings
	{
		public static string SmtpHost
		{
			get
			{
				return ConfigurationManager.AppSettings["MailHost"] ?? "mailcluster.loopia.se";
			}
		}


		public static string SmtpPort
		{
			get
			{
				return ConfigurationManager.AppSettings["MailPort"] ?? "587";
			}
		}

		public static string MailUserName
		{
			get
			{
				return "info@invoicing.example";
			}
		}

		public static string MailPassword
		{
			get
			{
				return "YOUR_MAIL_PASSWORD";
			}
		}

		public static string MailFrom
		{
			get
			{
				return "info@invoicing.example";
			}
		}

		public static string MailFromName
		{
			get
			{
				return "Invoice Service";
			}
		}

		public static bool EnableSsl
		{
			get
			{
				// A value that is present but not "true" or "false" (case ignored) makes
				// bool.Parse throw.
				return bool.Parse(ConfigurationManager.AppSettings["MailEnableSsl"] ?? "true");
			}
		}
	}
}
