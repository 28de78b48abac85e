using System;
using System.Configuration;
using System.IO;
using System.Text;

namespace Brabetia.Business.Core
{
    public static class Log
    {
        public static void LogToFile(this string text)
        {
            if (bool.Parse(ConfigurationManager.AppSettings["PisiLogove"]))
            {
                var fileName = DateTime.Now.ToString("yyyyMMddHHmmssffff") + ".txt";
                StringBuilder log = new StringBuilder();
                log.AppendLine("Stack: " + text.ToString());
                var content = log.ToString();
                CreateLogFile(fileName, content);
            }
        }
        public static void LogToFile(this Exception exception)
        {
            if (bool.Parse(ConfigurationManager.AppSettings["PisiLogove"]))
            {
                var fileName = DateTime.Now.ToString("yyyyMMddHHmmssffff") + ".txt";
                StringBuilder log = new StringBuilder();
                log.AppendLine("Stack: " + exception.ToString());
                var content = log.ToString();
                CreateLogFile(fileName, content);
            }
        }
        private static void CreateLogFile(string fileName, string text)
        {
            var userDir = Resources.UserDir;
            var logDir = Path.Combine(userDir, "log");
            if (!Directory.Exists(logDir))
            {
                Directory.CreateDirectory(logDir);
            }
            FileStream fs = new FileStream(Path.Combine(logDir, fileName), FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);
            sw.Write(text);
            sw.Flush();

            sw.Close();
            fs.Close();
        }

    }
}
