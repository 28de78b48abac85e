// Stand-in servers for Brabetia on this machine (127.0.0.1): SEF (the eFaktura API), the NBS CoreService,
// the licence server (always refuses) and an SMTP server. They listen at the hosts that the program's App.config names.
using System;
using System.Configuration;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;

namespace Brabetia.Stubs
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // args: the SEF API key that requests must carry (default "test-api-key")
            var app = Start(args.FirstOrDefault() ?? "test-api-key");
            Console.WriteLine("Brabetia stand-ins: " + string.Join(", ", app.Urls));
            app.WaitForShutdown();
        }

        public static WebApplication Start(string sefApiKey)
        {
            var settings = ConfigurationManager.AppSettings;
            var urls = new[] { settings["SefHost"], settings["NbsHost"], settings["IdentityHost"], settings["ApiHost"] }
                .Where(url => !string.IsNullOrEmpty(url)).Select(url => new Uri(url).GetLeftPart(UriPartial.Authority)).Distinct().ToArray();
            var builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls(urls);
            var app = builder.Build();
            SefStandIn.Map(app, sefApiKey);
            NbsStandIn.Map(app);
            LicenseStandIn.Map(app);
            MailStandIn.Start(settings);
            app.Start();
            return app;
        }
    }
}
