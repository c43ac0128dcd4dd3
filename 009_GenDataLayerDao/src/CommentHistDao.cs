using System;
using System.Collections.Generic;
using System.Data;
using GenUtil.Util;
using GenUtil.Dto;
using GenUtil.Dto.vo;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// CommentHistDaoSql interface.
    /// </summary>	
    public interface CommentHistDao
    {
        //inserts McsCommentHistDto
        void insertMcsCommentHistDto(CommentHistDto mcsPermitCommentHistDto);

        // gets McsCommentHistDto
        CommentHistDto getMcsCommentHistDto(int commentNbr, DateTime histTs, int uid);

        // updates McsCommentHistDto
        void updateMcsCommentHistDto(CommentHistDto mcsPermitCommentHistDto);

        // gets MAX(uid)
        int getMaxUID(int commentNbr);

        /// <summary>
        /// This returns the total row count for the same filters as getDsCommentHistForInquiry. It
        /// is used alongside that method for paging, so both must apply identical criteria.
        /// </summary>
        int getCommentHistDtosCountForInquiry(int commentNbr, int permitno, string permitStatus, int usdot, string plateNo, 
                        string permitDate, string clerkName, string issuedTo, string[] accessLevels);

        /// <summary>
        /// Returns one page of results, using pagesize and pageindex, sorted by sortexpression and
        /// direction. The direction uses the Web Forms SortDirection type, which ties this contract
        /// to System.Web.
        /// </summary>
        DataSet getDsCommentHistForInquiry(int commentNbr, int permitno, string permitStatus, int usdot, string plateNo, 
               string permitDate, string clerkName, string issuedTo, string sortexpression, System.Web.UI.WebControls.SortDirection direction, int pagesize, int pageindex, string[] accessLevels);

        // gets List of CommentDtosVO
        List<CommentDtoVO> commentHistForAccountInquiry(int accountNbr, int permitYear, int seqNbr,
            int supNbr, string permitNbr, string permitCD, int VehId, string commentType, DateTime histTs, Int16 permitMm);

        // deletes McsCommentHistDto
        void deleteMcsCommentHistDto(int commentNbr, DateTime histTs, int uid);
    }
}
