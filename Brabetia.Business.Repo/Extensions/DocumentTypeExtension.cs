/*
 * Maps the DocumentType entity to DocumentTypeViewModel and back by copying only Id and Value.
 * Each conversion builds a new object and leaves the source as it was.
 */
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;

namespace Brabetia.Business.Repo.Extensions
{
    public static class DocumentTypeExtension
    {
        public static DocumentTypeViewModel ToDocumentTypeViewModel(this DocumentType documentTypeEnity) => new DocumentTypeViewModel
        {
            Id = documentTypeEnity.Id,
            Value = documentTypeEnity.Value
        };

        public static DocumentType ToDocumentTypeEntity(this DocumentTypeViewModel _documentTypeView) => new DocumentType
        {
            Id = _documentTypeView.Id,
            Value = _documentTypeView.Value
        };
    }
}
