/*
 * Holds one document's code, description, reference number, number and statuses for display, and
 * builds such an object from two data objects: number, reference and status come from the document
 * record, the code from the related record's type.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
namespace Utility.Standard.Vo.Enterprise
{
    public class DocumentsVo
    {
        private String documentCode;
        private String documentDesc;
        /// <summary>
        /// A new instance starts with status "O"; convertToDocumentsVo replaces it with the
        /// source's status indicator.
        /// </summary>
        private String status = "O";
        private String documentRefNo;
        private int docNo;
        private String originalStatus;
        /// <summary>
        /// A new instance begins with an empty dictionary rather than null.
        /// </summary>
        private Dictionary<String, String> documentStatuses = new Dictionary<string, string>();
        private String showStatus;
        private long queueId;

        public string DocumentCode { get => documentCode; set => documentCode = value; }
        public string DocumentDesc { get => documentDesc; set => documentDesc = value; }
        public string Status { get => status; set => status = value; }
        public string DocumentRefNo { get => documentRefNo; set => documentRefNo = value; }
        public int DocNo { get => docNo; set => docNo = value; }
        public string OriginalStatus { get => originalStatus; set => originalStatus = value; }
        public Dictionary<string, string> DocumentStatuses { get => documentStatuses; set => documentStatuses = value; }
        public string ShowStatus { get => showStatus; set => showStatus = value; }
        public long QueueId { get => queueId; set => queueId = value; }

        /// <summary>
        /// Fills a fresh instance, not this one; DocRefNbr becomes text through ToString, and
        /// description, original status, statuses, ShowStatus and QueueId keep their defaults.
        /// </summary>
        public DocumentsVo convertToDocumentsVo(McsDocumentDto mcsDocumentDto, McsDocumentRelIrpDto mcsDocumentsRelIrpDto)
        {
            DocumentsVo documentsVo = new DocumentsVo();
            documentsVo.DocNo = mcsDocumentDto.DocNbr;
            documentsVo.DocumentRefNo = mcsDocumentDto.DocRefNbr.ToString();
            documentsVo.Status = mcsDocumentDto.DocStatInd;
            documentsVo.DocumentCode = mcsDocumentsRelIrpDto.DocType;
            return documentsVo;
        }
    }
}
