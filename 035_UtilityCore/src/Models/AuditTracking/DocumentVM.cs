namespace Utility.Core.Models.AuditTracking
{
    /// <summary>
    /// Represents the view model for documents, containing relevant details and state information.
    /// </summary>
    public class DocumentVM : BaseViewModel
    {
        /// <summary>
        /// Gets or sets the name of the parent model.
        /// </summary>
        public string ParentModelName { get; set; }

        /// <summary>
        /// Gets or sets the checked state of the document.
        /// </summary>
        public bool IsChecked { get; set; }

        /// <summary>
        /// Gets or sets the description of the document.
        /// </summary>
        public string DocumentDesc { get; set; }

        /// <summary>
        /// Gets or sets the code associated with the document.
        /// </summary>
        public string DocumentCode { get; set; }

        /// <summary>
        /// Gets or sets the document reference number.
        /// </summary>
        public string DocRefNbr { get; set; }
    }
}
