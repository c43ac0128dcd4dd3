/*
 * Auto-property form of one comment for a view. It has bools for delete-allowed, editable, deleted
 * and history, the last-update time as a string, a nullable comment number, and the list of access
 * level choices.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    public class CommentsModelVo
    {
        public string AccessLevel { get; set; }
        public string ApplicationType { get; set; }
        /// <summary>
        /// Null means no number is set, which is distinct from 0.
        /// </summary>
        public int? CommentNbr { get; set; }
        public string CommentTxt { get; set; }
        public bool DelAllowed { get; set; }
        public bool EditableComment { get; set; }
        public string LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public string LogDel { get; set; }
        public string OfficeId { get; set; }
        public int TempRowIndex { get; set; }
        public string WorkstationId { get; set; }
        public bool CmntDeleted { get; set; }
        public List<SelectListItemVo> ListAccessLevel { get; set; }
        public bool IsHistory { get; set; }
        public string Popupscript { get; set; }
        public string commentType { get; set; }
    }
}
