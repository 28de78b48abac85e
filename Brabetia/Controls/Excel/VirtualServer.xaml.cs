/*
 * Shows an Excel workbook built from a list of dynamic rows by serving it from a local
 * HttpListener and pointing the window's VirtualServerViewer at that address. On load, the rows
 * become a DataTable, which is written with a header row into one worksheet, saved to a byte array
 * and handed to CreateFileServer. CreateFileServer starts listening on hostUri and answers a
 * single request with those bytes as an attachment. When the viewer reports a navigation, the
 * listener stops and the window closes. Unloading closes the listener and disposes the viewer. If
 * no rows were given, a toast error appears and nothing is served.
 */
using Brabetia.Business.Core;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Navigation;
using ToastNotifications;
using ToastNotifications.Lifetime;
using ToastNotifications.Messages;
using ToastNotifications.Position;

namespace Brabetia.Controls.Excel
{
    /// <summary>
    /// Interaction logic for VirtualServer.xaml
    /// </summary>
    public partial class VirtualServer : Window
    {
        public VirtualServer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only this constructor sets _data, _fileName and _contentType. After the parameterless
        /// one, _data is null and OnLoaded just shows the error toast.
        /// </summary>
        public VirtualServer(List<ExpandoObject> data, string fileName, string contentType)
        {
            InitializeComponent();
            _data = data;
            _fileName = fileName;
            _contentType = contentType;
        }

        #region Properties

        public string FileName { get; set; }

        public string ContentType { get; set; }

        #endregion

        #region Fields

        HttpListener _httpListener;
        /// <summary>
        /// HttpListener requires a prefix that ends with a slash, and every URL the viewer requests
        /// must start with it.
        /// </summary>
        const string hostUri = "http://localhost:8089/PsuedoWebHost/";
        List<ExpandoObject> _data;
        readonly string _fileName;
        readonly string _contentType;

        #endregion

        #region Events

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (_data == null)
            {
                // The toast sits in the top-right corner of the main window, offset 10 by 50,
                // lasts two seconds, and at most five are shown at once.
                new Notifier(cfg =>
                {
                    cfg.PositionProvider = new WindowPositionProvider(
                        parentWindow: Application.Current.MainWindow,
                        corner: ToastNotifications.Position.Corner.TopRight,
                        offsetX: 10,
                        offsetY: 50);

                    cfg.LifetimeSupervisor = new TimeAndCountBasedLifetimeSupervisor(
                        notificationLifetime: TimeSpan.FromSeconds(2),
                        maximumNotificationCount: MaximumNotificationCount.FromCount(5));

                    cfg.Dispatcher = Application.Current.Dispatcher;
                }).ShowError("Upit koij ste napisali ne vraća ni jedan zapis!");
                return;
            }

            DataTable tbl = _data.ToDataTable();

            using ExcelPackage excel = new ExcelPackage();

            var workSheet = excel.Workbook.Worksheets.Add("Sheet1");
            workSheet.Cells[1, 1].LoadFromDataTable(tbl, true);

            byte[] bin;

            // The workbook is saved into memory and ToArray copies the bytes out before the stream
            // is disposed.
            using (var stream = new MemoryStream())
            {
                excel.SaveAs(stream);
                bin = stream.ToArray();
            }

            CreateFileServer(bin);

            // The handler is subscribed before Navigate so that it catches the navigation this
            // call starts.
            VirtualServerViewer.Navigated += BrowserOnNavigated;

            var url = hostUri + "/" + _fileName;

            VirtualServerViewer.Navigate(url);
        }

        /// <summary>
        /// Builds comma-separated text: a header line from the first row's keys, then one line per
        /// row. Every field, including the last, is followed by a comma. Any exception is logged
        /// and null is returned. For example, with an empty list headers is null, reading Keys
        /// throws, and the result is null.
        /// </summary>
        string WriteCsv<T>(List<ExpandoObject> data)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                var headers = (IDictionary<String, Object>)data.FirstOrDefault();
                foreach (var item in headers.Keys)
                {
                    sb.Append(item);
                    sb.Append(",");
                }
                sb.AppendLine();
                data.ForEach(item =>
                {
                    IDictionary<String, Object> props = item;

                    foreach (var itm in props.Keys)
                    {
                        sb.Append(props[itm]);
                        sb.Append(",");
                    }
                    sb.AppendLine();
                });

                return sb.ToString();
            }
            catch (Exception e)
            {
                Log.LogToFile(e);
                return null;
            }
        }

        void CreateFileServer(byte[] fileBytes)
        {
            _httpListener = new HttpListener();
            _httpListener.Prefixes.Add(hostUri);
            _httpListener.Start();
            // BeginGetContext is called once and the callback does not call it again, so only the
            // first request gets the file.
            _httpListener.BeginGetContext(ar =>
            {
                HttpListenerResponse response;
                try
                {
                    response = _httpListener.EndGetContext(ar).Response;
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
                {
                    // After Stop or Close, EndGetContext throws one of these and the callback
                    // returns without writing a response.
                    return;
                }

                response.StatusCode = 200;
                response.ContentType = _contentType;

                var contentHeader = "attachment;filename='" + _fileName + "'";

                response.AddHeader("Content-disposition", contentHeader);
                // With null bytes the client gets a 200 response that carries only the headers.
                if (fileBytes != null)
                {
                    response.ContentLength64 = fileBytes.Length;
                    var outStream = response.OutputStream;
                    outStream.Write(fileBytes, 0, fileBytes.Length);
                    outStream.Flush();
                }

                response.Close();
            }, null);
        }

        void OnUnload(object sender, RoutedEventArgs e)
        {
            // The null-conditional is needed because the listener exists only if OnLoaded reached
            // CreateFileServer.
            _httpListener?.Close();
            VirtualServerViewer.Dispose();
        }

        void BrowserOnNavigated(object sender, NavigationEventArgs navigationEventArgs)
        {
            // The file has already been requested by this point, so stopping here ends the
            // listener's single-use job before the window closes.
            _httpListener.Stop();
            VirtualServerViewer.Navigated -= BrowserOnNavigated;
            Close();
        }

        #endregion
    }
}
