/*
 * Declares access to CommentHistDto rows keyed by comment number, history timestamp and uid. It
 * also declares a max-uid query per comment, an inquiry count paired with a paged DataSet, deletes
 * by full key or by comment number, and three CommentDtoVO lists for history views.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao {

    public interface CommentHistDao {

        void insertMcsCommentHistDto(CommentHistDto mcsPermitCommentHistDto);

        /// <summary>
        /// The key has three parts, comment number, history timestamp and uid, and the first delete
        /// overload below takes the same three.
        /// </summary>
        CommentHistDto getMcsCommentHistDto(int commentNbr, DateTime histTs, int uid);

        void updateMcsCommentHistDto(CommentHistDto mcsPermitCommentHistDto);

        int getMaxUID(int commentNbr);
        /// <summary>
        /// The count and the paged query both take accessLevels as a string array; the count adds
        /// filters such as permit number, usdot, plate and clerk name.
        /// </summary>
        int getCommentHistDtosCountForInquiry(int commentNbr, int permitno, string permitStatus,
                                                                   int usdot, string plateNo,
                                                                   string permitDate, string clerkName,
                                                                   string issuedTo,
                                                                   string[] accessLevels);
        /// <summary>
        /// totalCount is passed by ref, so it must be assigned before the call, and the
        /// implementation can write a value back into it.
        /// </summary>
        DataSet getDsCommentHistForInquiry(int commentNbr,string permitDate,int currentindex,
                                                               string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string[] accessLevels);

        /// <summary>
        /// This overload removes by the full three-part key; the next one takes only the comment
        /// number.
        /// </summary>
        void deleteMcsCommentHistDto(int commentNbr, DateTime histTs, int uid);
        void deleteMcsCommentHistDto(int commentNbr);

        List<CommentDtoVO> commentHistForAccountInquiry(int accountNbr, int permitYear, int seqNbr, int supNbr, String permitNbr, String permitCD, int VehId, String commentType, DateTime histTs, short permitMm);
        
        /// <summary>
        /// Takes the same arguments, in the same order, as commentHistForAccountInquiry above.
        /// </summary>
        List<CommentDtoVO> getcommentDataForHist(int accountNbr, int permitYear, int seqNbr, int supNbr, string permitNbr, string permitCD, int VehId, string commentType, DateTime histTs, short permitMm);

        /// <summary>
        /// Narrower than the two lists above: only account number, comment type and history
        /// timestamp.
        /// </summary>
        List<CommentDtoVO> getcommentDataForClientHist(int accountNbr, String commentType, DateTime histTs);   
    }
}
