/*
 * Shows a PDF byte array in a WebBrowser control by serving it from a short-lived local
 * HttpListener. OnLoaded starts the listener and then navigates the browser to the listener prefix
 * plus the file name. The listener answers a single request with the bytes as inline
 * application/pdf. After the first completed navigation it is stopped, and on unload it is closed
 * along with the browser.
 */
using Brabetia.Business.Core;
using System;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Navigation;

namespace Brabetia.Controls.Racun
{
    /// <summary>
    /// Interaction logic for PDF.xaml
    /// </summary>
    public partial class PDF : Window
    {
        //uripath 
        private const string hostUri = "http://localhost:8088/PsuedoWebHost/";
        /// <summary>
        /// Created in CreatePdfServer; stopped after the first navigation and closed on unload.
        /// </summary>
        private HttpListener _httpListener;
        private byte[] _pdf;
        /// <summary>
        /// Appended to the URL; with the byte-only constructor it stays null, so the URL ends at
        /// the slash.
        /// </summary>
        private string _fileName;

        //racun.pdf 
        string racunPDF = Brabetia.Business.Core.Resources.PDFFile;

      
        public PDF()
        {
            InitializeComponent();
        }      
  
        public PDF(byte[] pdf)
        {
            InitializeComponent();
            _pdf = pdf;            
        }
      
        //racun.pdf kako bi ga wbbrowser loaderovao u citae umesto default acrobat
        public PDF(byte[] pdf, string fileName)
        {
            InitializeComponent();
            _pdf = pdf;
            _fileName = fileName;
        }

        /// <summary>
        /// The Navigated handler is attached before Navigate, so it sees the first navigation.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            //starting a local http listener that serves the pdf
            CreatePdfServer(_pdf);

            //adding browserOnNavigated event
            webPdf.Navigated += new NavigatedEventHandler(BrowserOnNavigated);

            // loading the file from the local host uri
            var uri = hostUri + "/" + _fileName;
            webPdf.Navigate(uri);
        }

        private void OnUnload(object sender, RoutedEventArgs e)
        {
            webPdf.Dispose();
            // Closing releases the prefix even if no navigation ever completed.
            _httpListener.Close();
        }

        private void CreatePdfServer(byte[] pdfBytes)
        {
            _httpListener = new HttpListener();

            _httpListener.Prefixes.Add(hostUri);
            _httpListener.Start();

            // BeginGetContext is called only once, so only the first request gets an answer.
            _httpListener.BeginGetContext((ar) =>
            {
                HttpListenerContext context;
                try
                {
                    // If the listener is stopped or closed before a request arrives, EndGetContext
                    // throws; those two cases are caught and the callback just exits.
                    context = _httpListener.EndGetContext(ar);
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
                {
                    return;
                }
                var response = context.Response;

                response.StatusCode = 200;
                response.ContentType = "application/pdf";
                // The file name in this header is fixed and does not follow _fileName.
                response.AddHeader("Content-disposition", "inline; filename='largefile.pdf'");

                // With null bytes the response is still 200, only with an empty body.
                if (pdfBytes != null)
                {
                    response.ContentLength64 = pdfBytes.Length;
                    Stream output = response.OutputStream;
                    output.Write(pdfBytes, 0, pdfBytes.Length);
                    output.Flush();
                }

                response.Close();
            }, null);

        }

        /// <summary>
        /// Detaching the handler makes this run once, for the first navigation only.
        /// </summary>
        private void BrowserOnNavigated(object sender, NavigationEventArgs navigationEventArgs)
        {
            // kada se pdf file prikaze, http listener se stopuje
            _httpListener.Stop();

            webPdf.Navigated -= BrowserOnNavigated;
        }
    }
}
