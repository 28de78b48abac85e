/*
 * Document type repository that forwards adds and lookups to DataApp.DocumentType. It converts
 * view models to entities on the way in and entities to view models on the way out.
 */
using System.Collections.Generic;
using Brabetia.Business.Contracts;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;

namespace Brabetia.Business.Repo
{
    public class DocumentTypeRepo : GenericRepo, IDocumentType
    {

        #region DocumentTypeC

        public void AddToDocumentTypeTable(DocumentTypeViewModel _documentType)
        {
            DataApp.DocumentType.AddToDocumentTypeTable(_documentType.ToDocumentTypeEntity());
        }
        #endregion

        #region DocumentTypeR

        /// <summary>
        /// Every call builds a new list of converted items. Adding items to it or removing items
        /// from it does not change what the data layer holds, and if nothing is stored the list is
        /// empty.
        /// </summary>
        public List<DocumentTypeViewModel> GetAll()
        {
            List<DocumentTypeViewModel> temp = new List<DocumentTypeViewModel>();
            foreach (DocumentType documentType in DataApp.DocumentType.GetAll())
            {
                temp.Add(documentType.ToDocumentTypeViewModel());
            }

            return temp;
        }

        /// <summary>
        /// The ID string goes to the data layer unchanged, and the entity found there is converted
        /// for the caller.
        /// </summary>
        public DocumentTypeViewModel GetDocumentTypeById(string _documentTypeId)
        {
            return (DataApp.DocumentType.GetDocumentTypeById(_documentTypeId)).ToDocumentTypeViewModel();
        }

        #endregion
    }
}
