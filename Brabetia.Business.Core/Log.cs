/*
 * Writes free text, or an exception's ToString, to a new text file under Resources.UserDir\log
 * when the appSetting "PisiLogove" parses as true. The setting is read with bool.Parse on every
 * call, so a missing or non-boolean value throws, and that exception escapes the catch blocks in
 * EnumHelper and EventLogger that call these methods.
 */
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
                // The yyyyMMddHHmmssffff name gives each call its own file in most cases; a name
                // collision appends to the existing file because of FileMode.Append.
                var fileName = DateTime.Now.ToString("yyyyMMddHHmmssffff") + ".txt";
                StringBuilder log = new StringBuilder();
                log.AppendLine("Stack: " + text.ToString());
                CreateLogFile(fileName, log.ToString());
            }
        }
        public static void LogToFile(this Exception exception)
        {
            if (bool.Parse(ConfigurationManager.AppSettings["PisiLogove"]))
            {
                var fileName = DateTime.Now.ToString("yyyyMMddHHmmssffff") + ".txt";
                StringBuilder log = new StringBuilder();
                log.AppendLine("Stack: " + exception.ToString());
                CreateLogFile(fileName, log.ToString());
            }
        }
        private static void CreateLogFile(string fileName, string text)
        {
            // The log folder is created on first use.
            var logDir = Path.Combine(Resources.UserDir, "log");
            if (!Directory.Exists(logDir))
            {
                Directory.CreateDirectory(logDir);
            }
            FileStream fs = new FileStream(Path.Combine(logDir, fileName), FileMode.Append);
            StreamWriter sw = new StreamWriter(fs);
            sw.Write(text);
            sw.Flush();

            sw.Close();
            fs.Close();
        }

    }
}
