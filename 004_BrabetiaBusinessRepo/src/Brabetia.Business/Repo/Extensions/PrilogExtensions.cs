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
            List<PrilogViewModel> retValInvoICe = new List<PrilogViewModel>();
            for (int i = 0; i < listEntity.Count; i++)
            {
                PrilogViewModel invoiceatPok = listEntity[i].ToPrilogViewModelList();

                //    Ovde je dodat atribut za ispis u template-u.
                invoiceatPok.RedniBroj = (i + 1).ToString();
                retValInvoICe.Add(invoiceatPok);
            }
            return retValInvoICe;
        }
        public static PrilogViewModel ToPrilogViewModelList(this InvoiceAttachment entity)
        {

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
