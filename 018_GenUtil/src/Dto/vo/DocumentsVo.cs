/*
 * Describes one document by its code, description, reference, number and queue id, plus several
 * status values, as plain properties over private fields.
 */
using System.Collections.Generic;

namespace GenUtil.Dto.vo
{
    public class DocumentsVo
    {
        private string documentCode;
        private string documentDesc;
        /// <summary>
        /// New instances start with Status "O" rather than null, while OriginalStatus and
        /// ShowStatus start null; nothing here keeps these three in step.
        /// </summary>
        private string status = "O";
        private string documentRefNo;
        private int docNo;
        private string originalStatus;
        /// <summary>
        /// Starts as an empty dictionary so callers can add entries at once; the setter can replace
        /// it, including with null.
        /// </summary>
        private Dictionary<string, string> documentStatuses = new Dictionary<string, string>();
        private string showStatus;
        private long queueId;
        public string DocumentCode
        {
            get { return documentCode; }
            set { documentCode = value; }
        }

        public string DocumentDesc
        {
            get { return documentDesc; }
            set { documentDesc = value; }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        public string DocumentRefNo
        {
            get { return documentRefNo; }
            set { documentRefNo = value; }
        }

        public int DocNo
        {
            get { return docNo; }
            set { docNo = value; }
        }
        public string OriginalStatus
        {
            get { return originalStatus; }
            set { originalStatus = value; }
        }

        public Dictionary<string, string> DocumentStatuses
        {
            get { return documentStatuses; }
            set { documentStatuses = value; }
        }

        public string ShowStatus
        {
            get { return showStatus; }
            set { showStatus = value; }
        }

        public long QueueId
        {
            get { return queueId; }
            set { queueId = value; }
        }
    }
}
