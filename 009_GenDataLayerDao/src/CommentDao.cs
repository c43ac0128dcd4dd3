using System;
using System.Collections.Generic;
using GenUtil.Util;
using GenUtil.Dto.vo;

using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// CommentDaoSql interface.
    /// </summary>	
    public interface CommentDao
    {
        //inserts McsCommentDto
        void insertMcsCommentDto(CommentDto mcsPermitCommentDto);
        
        // gets McsCommentDto
        CommentDto getMcsCommentDto(int commentNbr);

        // updates McsCommentDto
        void updateMcsCommentDto(CommentDto mcsPermitCommentDto);
                     
        // gets MAX(mcsCommentNbrSeq)
        int getCommentNbr();

        // gets List of CommentDtosVO
        List<CommentDtoVO> getCommentVOList(int accountNbr, int permitYear,
                    int seqNbr, int supNbr, string permitNbr, string permitCD, string commentType, Int16 permitMm);

        // gets Common List of CommentDtosVO
        List<CommentDtoVO> getCommonCommentVOList(int commentIdx, string commentIdxType, string commentType, DateTime histTs);

        // deletes McsCommentDto
        void deleteMcsCommentDto(int commentNbr);
    }
}
