/*
 * Holds one comment panel (its rows, the row being edited and the panel settings) and moves it
 * between three shapes. The CommentsVo constructor and ToCommentsVo copy the panel to and from the
 * Vo layer. SetCommentList rebuilds the rows from loaded CommentDtoVO records, and getCommentList
 * turns the rows back into CommentDtoVO records for saving. The two DTO paths carry different
 * subsets: ApplicationType, OfficeId, WorkstationId and EditableComment come in through
 * SetCommentList but are not written out by getCommentList.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using Utility.Core.Extensions;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Comments
{
    /// <summary>
    /// View model of CommentsVo, field for field.
    /// </summary>
    public class CommentsVM
    {
        public CommentsVM() { }

        public CommentsVM(CommentsVo vo)
        {
            index = vo.index;
            Name = vo.Name;
            commentType = vo.commentType;
            CommentList = vo.CommentList.ToVMs();
            // editComment is optional: a null Vo value stays null instead of being wrapped, and
            // ToCommentsVo mirrors this with the null-conditional call.
            editComment = vo.editComment != null ? new CommentsModel(vo.editComment) : null;
            DefaultAccessLevel = vo.DefaultAccessLevel;
            CommentDivVisible = vo.CommentDivVisible;
        }

        public string index { get; set; }
        public string Name { get; set; }
        public string commentType { get; set; }
        public List<CommentsModel> CommentList { get; set; }
        public CommentsModel editComment { get; set; }
        public string DefaultAccessLevel { get; set; }
        public bool CommentDivVisible { get; set; }

        public CommentsVo ToCommentsVo()
        {
            return new CommentsVo
            {
                index = index,
                Name = Name,
                commentType = commentType,
                CommentList = CommentList.ToVOs(),
                editComment = editComment?.ToCommentsModelVo(),
                DefaultAccessLevel = DefaultAccessLevel,
                CommentDivVisible = CommentDivVisible,
            };
        }

        /// <summary>
        /// The comments to save: every row not marked deleted, as a CommentDtoVO with row index 0.
        /// </summary>
        public List<CommentDtoVO> getCommentList()
        {
            List<CommentDtoVO> comments = new List<CommentDtoVO>();

            // A null CommentList is treated as empty, so the method returns an empty list instead
            // of throwing.
            foreach (CommentsModel model in CommentList ?? new List<CommentsModel>())
            {
                // Rows flagged CmntDeleted are left out entirely and never reach the save. Every
                // other row is sent, whether it changed or not.
                if (!model.CmntDeleted)
                {
                    CommentDtoVO cDto = new CommentDtoVO();
                    // Every row goes out with index 0, whatever TempRowIndex the model held.
                    cDto.TempRowIndex = 0;
                    cDto.CommentTxt = model.CommentTxt;
                    cDto.CommentType = model.commentType;
                    cDto.AccessLevel = model.AccessLevel;
                    cDto.LastUpdTs = StringUtil.ConvertToDateTime(model.LastUpdTs);
                    cDto.LastUpdUserid = model.LastUpdUserid;
                    // CommentNbr is an int?, so Convert.ToInt32 takes its object overload. A row
                    // with no number yet goes out as 0, while 57 stays 57.
                    cDto.CommentNbr = Convert.ToInt32(model.CommentNbr);
                    // The bool becomes "Y" or "N" text. SetCommentList turns only "Y" back into
                    // true, so true round-trips to true and false to false.
                    cDto.setDelAllowed(model.DelAllowed ? "Y" : "N");
                    comments.Add(cDto);
                }
            }
            return comments;
        }

        /// <summary>
        /// Fills CommentList from the loaded comments (DelAllowed only for "Y", the time as the screens
        /// show it) and returns it.
        /// </summary>
        public List<CommentsModel> SetCommentList(List<CommentDtoVO> comments)
        {
            // SetCommentList replaces the existing list rather than appending to it, so any
            // earlier rows and their CmntDeleted flags are lost. A null argument leaves an empty
            // list.
            CommentList = new List<CommentsModel>();
            foreach (CommentDtoVO vo in comments ?? new List<CommentDtoVO>())
            {
                // Only eleven members are copied. CmntDeleted, LogDel, TempRowIndex and IsHistory
                // keep their defaults, so a freshly loaded row counts as not deleted.
                CommentList.Add(new CommentsModel
                {
                    AccessLevel = vo.AccessLevel,
                    ApplicationType = vo.ApplicationType,
                    commentType = vo.CommentType,
                    CommentNbr = vo.CommentNbr,
                    CommentTxt = vo.CommentTxt,
                    DelAllowed = StringUtil.equalsIgnoreCase(vo.DelAllowed, "Y"),
                    EditableComment = vo.EditableComment,
                    LastUpdTs = StringUtil.DateTimeToString(vo.LastUpdTs),
                    LastUpdUserid = vo.LastUpdUserid,
                    OfficeId = vo.OfficeId,
                    WorkstationId = vo.WorkstationId,
                });
            }
            // Returns the same list object now held in CommentList, so a change made through
            // either reference shows in both.
            return CommentList;
        }
    }
}
