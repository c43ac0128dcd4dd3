/*
 * Groups attached documents under one Module label. AttachedDocs starts as an empty list, so items
 * can be appended at once. The setter swaps in whatever list it is given, including null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;

namespace Utility.Core.Models.OO.Attachments
{
    public class AttachmentVM 
    {
        public string Module { get; set; }

        List<AttachedDoc> attachedDocs = new List<AttachedDoc>();
        public List<AttachedDoc> AttachedDocs
        {
            get
            {
                return attachedDocs;
            }
            set
            {
                attachedDocs = value;
            }
        }

        public class AttachedDoc
        {
            public string AttachmentName { get; set; }

            public string AttachmentId { get; set; }

            public string ApplicationNbr { get; set; }

        }

      
    }


}
