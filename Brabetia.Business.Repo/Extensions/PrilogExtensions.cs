/*
 * Maps invoice attachments between InvoiceAttachment and PrilogViewModel, copying Id, InvoiceId,
 * file name, content and MIME type. The list mapper also numbers attachments for display.
 */
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;
using System.Collections.Generic;

namespace Brabetia.Business.Repo.Extensions
{
    public static class PrilogExtensions
    {
        public static InvoiceAttachment ToInvoiceAttachmentEntity(this PrilogViewModel prilog)
        {
            return new InvoiceAttachment
            {
                Id = prilog.Id,
                InvoiceId = prilog.InvoiceId,
                FileName = prilog.FileName,
                File = prilog.File,
                MimeType = prilog.MimeType
            };
        }

        public static List<PrilogViewModel> ToPrilogViewModelList(this List<InvoiceAttachment> listEntity)
        {
            List<PrilogViewModel> retVal = new List<PrilogViewModel>();
            // Each attachment gets RedniBroj as its 1-based position, so the first is "1". The
            // number is not saved, since ToInvoiceAttachmentEntity does not copy it.
            for (int i = 0; i < listEntity.Count; i++)
            {
                PrilogViewModel prilog = listEntity[i].ToPrilogViewModel();

                //    Ovde je dodat atribut za ispis u template-u.
                prilog.RedniBroj = (i + 1).ToString();
                retVal.Add(prilog);
            }
            return retVal;
        }
        public static PrilogViewModel ToPrilogViewModel(this InvoiceAttachment entity)
        {

            // A single mapped attachment has no RedniBroj, because only the list method assigns
            // one.
            return new PrilogViewModel
            {
                Id = entity.Id,
                InvoiceId = entity.InvoiceId,
                FileName = entity.FileName,
                File = entity.File,
                MimeType = entity.MimeType,
            };

        }
    }
}
