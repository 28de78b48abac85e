// Stand-in for NReco.PdfGenerator (not served here): the members that InvoiceRepo.GeneratePDF calls.
// Like the real package it wraps wkhtmltopdf; here the system's wkhtmltopdf (Debian package) is run.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace NReco.PdfGenerator
{
    public enum PageSize { A4 }

    public enum PageOrientation { Portrait, Landscape }

    public class PageMargins
    {
        public float? Top { get; set; }
        public float? Bottom { get; set; }
        public float? Left { get; set; }
        public float? Right { get; set; }
    }

    public class HtmlToPdfConverter
    {
        public PageSize Size { get; set; } = PageSize.A4;
        /// <summary>
        /// In this stub PageWidth and PageHeight are stored but never passed to wkhtmltopdf, unlike
        /// NReco, which uses them as a custom page size.
        /// </summary>
        public float? PageWidth { get; set; }
        public float? PageHeight { get; set; }
        public PageMargins Margins { get; } = new PageMargins();
        public PageOrientation Orientation { get; set; } = PageOrientation.Portrait;

        /// <summary>
        /// In this stub coverHtml is ignored, unlike NReco, which adds a non-null value as a cover
        /// page ahead of the content.
        /// </summary>
        public void GeneratePdf(string htmlContent, string coverHtml, Stream output)
        {
            string dir = Path.Combine(Path.GetTempPath(), "nreco-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string html = Path.Combine(dir, "in.html"), pdf = Path.Combine(dir, "out.pdf");
                File.WriteAllText(html, htmlContent);
                var info = new ProcessStartInfo("wkhtmltopdf") { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
                foreach (var arg in new[] { "-q", "--encoding", "utf-8", "-O", Orientation.ToString(), "-s", Size.ToString() })
                    info.ArgumentList.Add(arg);
                AddMargin(info, "-T", Margins.Top); AddMargin(info, "-B", Margins.Bottom);
                AddMargin(info, "-L", Margins.Left); AddMargin(info, "-R", Margins.Right);
                info.ArgumentList.Add(html);
                info.ArgumentList.Add(pdf);
                info.Environment["QT_QPA_PLATFORM"] = "offscreen";
                using (var process = Process.Start(info))
                {
                    string error = process.StandardError.ReadToEnd();
                    process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    if (!File.Exists(pdf))
                        throw new Exception("wkhtmltopdf: " + error);
                }
                using (var file = File.OpenRead(pdf))
                    file.CopyTo(output);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        private static void AddMargin(ProcessStartInfo info, string option, float? value)
        {
            if (value.HasValue)
            {
                info.ArgumentList.Add(option);
                info.ArgumentList.Add(value.Value.ToString(CultureInfo.InvariantCulture) + "mm");
            }
        }
    }
}
