/*
 * Wraps a DocumentCollectionVM inside an account section model.
 */
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;

namespace Utility.Core.Models.OO.Document
{
    public class DocumentDetailVM : AccountSectionBase
	{
        /// <summary>
        /// Starts as an empty DocumentCollectionVM, so a new model has a collection to render. The
        /// setter accepts any value, including null.
        /// </summary>
        private DocumentCollectionVM documentCollection = new DocumentCollectionVM();

        public DocumentCollectionVM DocumentCollection
        {
            get
            {
                return documentCollection;
            }
            set
            {
                documentCollection = value;
            }
        }

    }
}
