/*
 * Comment view model: inherits a comment's fields and adds a comment list, an entry being edited
 * and several string identifiers. The copy constructor fills the inherited fields from an existing
 * CommentDtoVO.
 */
using System.Collections.Generic;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Standard.Vo.Enterprise
{
    public class CommentInquiryVM : CommentDtoVO
    {
        public List<CommentsModel> CommentList { get; set; }
        public CommentsModel editComment { get; set; }
        public string index { get; set; }
        /// <summary>
        /// A separate property from the inherited CommentType; setting one does not change the
        /// other.
        /// </summary>
        public string commentType { get; set; }
        public string WgtGrpNo { get; set; }
        public string InvNo { get; set; }
        public string SuppNo { get; set; }
        public string SuppType { get; set; }
        public string VIN { get; set; }
        public CommentInquiryVM() { }
        /// <summary>
        /// Copies twelve inherited fields one at a time. The added properties stay null, a null
        /// argument throws, and new base fields must be added here by hand.
        /// </summary>
        public CommentInquiryVM(CommentDtoVO CommentDtoVOtoCopy)
        {
            AccessLevel = CommentDtoVOtoCopy.AccessLevel;
            ApplicationType = CommentDtoVOtoCopy.ApplicationType;
            CommentNbr = CommentDtoVOtoCopy.CommentNbr;
            CommentTxt = CommentDtoVOtoCopy.CommentTxt;
            CommentType = CommentDtoVOtoCopy.CommentType;
            DelAllowed = CommentDtoVOtoCopy.DelAllowed;
            EditableComment = CommentDtoVOtoCopy.EditableComment;
            LastUpdTs = CommentDtoVOtoCopy.LastUpdTs;
            LastUpdUserid = CommentDtoVOtoCopy.LastUpdUserid;
            LogDel = CommentDtoVOtoCopy.LogDel;
            OfficeId = CommentDtoVOtoCopy.OfficeId;
            WorkstationId = CommentDtoVOtoCopy.WorkstationId;
        }
    }
}
