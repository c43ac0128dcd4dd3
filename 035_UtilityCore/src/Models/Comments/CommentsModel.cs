/*
 * Carries one comment between the view and the CommentsModelVo layer. The Vo constructor copies
 * seventeen values in, and ToCommentsModelVo copies the same seventeen back out. All of them are
 * assigned as they stand except ListAccessLevel, which goes through the ToSelectListItems and
 * ToSelectListItemVos extensions. The five supplement-inquiry keys at the end take part in neither
 * copy, so they exist only on this object.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using Utility.Core.Extensions;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Comments
{
    /// <summary>
    /// View model of CommentsModelVo, field for field.
    /// </summary>
    public class CommentsModel
    {
        /// <summary>
        /// Model binding needs this parameterless constructor to create the object before it sets
        /// posted values. Every property starts at its default: null, false or 0.
        /// </summary>
        public CommentsModel() { }

        /// <summary>
        /// The constructor reads vo with no null check, so a null argument throws
        /// NullReferenceException on the first assignment. ListAccessLevel is the only member
        /// converted rather than assigned.
        /// </summary>
        public CommentsModel(CommentsModelVo vo)
        {
            AccessLevel = vo.AccessLevel;
            ApplicationType = vo.ApplicationType;
            CommentNbr = vo.CommentNbr;
            CommentTxt = vo.CommentTxt;
            DelAllowed = vo.DelAllowed;
            EditableComment = vo.EditableComment;
            LastUpdTs = vo.LastUpdTs;
            LastUpdUserid = vo.LastUpdUserid;
            LogDel = vo.LogDel;
            OfficeId = vo.OfficeId;
            TempRowIndex = vo.TempRowIndex;
            WorkstationId = vo.WorkstationId;
            CmntDeleted = vo.CmntDeleted;
            ListAccessLevel = vo.ListAccessLevel.ToSelectListItems();
            IsHistory = vo.IsHistory;
            Popupscript = vo.Popupscript;
            commentType = vo.commentType;
        }

        public string AccessLevel { get; set; }
        public string ApplicationType { get; set; }
        /// <summary>
        /// CommentNbr is nullable, so a comment with no number is null here, unlike TempRowIndex
        /// below, which is a plain int and defaults to 0.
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
        public List<SelectListItem> ListAccessLevel { get; set; }
        public bool IsHistory { get; set; }
        public string Popupscript { get; set; }
        public string commentType { get; set; }
        /// <summary>Keys the supplement comment inquiry shows beside each comment: weight group,
        /// supplement number, VIN and supplement type of a vehicle comment, invoice number.</summary>
        public string WgtGrpNo { get; set; }
        public string SuppNo { get; set; }
        public string VIN { get; set; }
        public string SuppType { get; set; }
        public string InvNo { get; set; }

        /// <summary>
        /// Builds a new CommentsModelVo on every call, so later changes to its scalar members do
        /// not reach this model. WgtGrpNo, SuppNo, VIN, SuppType and InvNo are not carried over.
        /// </summary>
        public CommentsModelVo ToCommentsModelVo()
        {
            return new CommentsModelVo
            {
                AccessLevel = AccessLevel,
                ApplicationType = ApplicationType,
                CommentNbr = CommentNbr,
                CommentTxt = CommentTxt,
                DelAllowed = DelAllowed,
                EditableComment = EditableComment,
                LastUpdTs = LastUpdTs,
                LastUpdUserid = LastUpdUserid,
                LogDel = LogDel,
                OfficeId = OfficeId,
                TempRowIndex = TempRowIndex,
                WorkstationId = WorkstationId,
                CmntDeleted = CmntDeleted,
                ListAccessLevel = ListAccessLevel.ToSelectListItemVos(),
                IsHistory = IsHistory,
                Popupscript = Popupscript,
                commentType = commentType,
            };
        }
    }
}

