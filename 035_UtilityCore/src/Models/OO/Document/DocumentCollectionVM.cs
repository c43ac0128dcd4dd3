/*
 * Groups an account's document records with dropdowns of document titles and statuses, and with
 * flags that govern the document panel and scanning.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Vo.Enterprise;


namespace Utility.Core.Models.OO.Document
{
    public class DocumentCollectionVM:OOBaseViewModel
    {
        public List<DocumentsVo> documents { get; set; }

        //Dropdown of existing Document Titles in ICORS
        public List<SelectListItem> DocumentList { get; set; }

        //Status of Document in ICORS
        public List<SelectListItem> DocumentStatus { get; set; }

        public string SelectedDoc { get; set; }

        public bool IsDocumentPanelVisible { get; set; }
        public string SupplementStatus { get; set; }

        /// <summary>
        /// sender_button and removeIndex are posted as plain strings. removeIndex stays as text, so
        /// any conversion to a list position happens where it is used.
        /// </summary>
        public string sender_button { get; set; }

        public string removeIndex { get; set; }

        public bool DisableScan { get; set; }
        public bool HideScanDocuments { get; set; }

    }
}
