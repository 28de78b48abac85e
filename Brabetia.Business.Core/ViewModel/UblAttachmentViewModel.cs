/*
 * Holds an attachment as a MIME type plus base64 text.
 */
using System;

namespace Brabetia.Business.Core.ViewModel
{
    public class UblAttachmentViewModel
    {

        public string MimeType { get; set; }

        public string File64Code { get; set; }

        /// <summary>
        /// Decodes File64Code on every access; null throws ArgumentNullException and invalid base64
        /// throws FormatException.
        /// </summary>
        public byte[] FileBytes
        {
            get
            {
                return Convert.FromBase64String(File64Code);
            }
        }
    }
}
