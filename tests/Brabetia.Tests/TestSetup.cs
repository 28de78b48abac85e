using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Brabetia.Business.Contracts;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brabetia.Tests
{
    /// <summary>
    /// Starts the program's data side as MainWindow does, against a temporary DBLocation.
    /// </summary>
    public static class TestSetup
    {
        public static readonly string DbDir = Path.Combine(Path.GetTempPath(), "brabetia-tests-" + Guid.NewGuid().ToString("N"));
        public const string SefApiKey = "test-api-key";
        private static IApp _app;
        private static Microsoft.AspNetCore.Builder.WebApplication _stubs;

        [ModuleInitializer]
        public static void Init()
        {
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            Directory.CreateDirectory(DbDir);
            var config = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Brabetia.config"));
            foreach (var add in config.Descendants("add"))
                if ((string)add.Attribute("key") == "DBLocation") add.SetAttributeValue("value", DbDir);
            string file = Path.Combine(DbDir, "test.config");
            config.Save(file);
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", file);
        }

        /// <summary>The stand-in servers of stubs/Brabetia.Stubs, started once at the hosts of the program's App.config.</summary>
        public static Microsoft.AspNetCore.Builder.WebApplication Stubs => _stubs ??= Brabetia.Stubs.Program.Start(SefApiKey);

        public static IApp App
        {
            get
            {
                if (_app == null)
                {
                    _app = new Brabetia.Business.Repo.App();
                    _app.Setup.AppStart();
                }
                return _app;
            }
        }
    }
}
