/*
 * Declares insert, fetch, update and delete by comment number for McsCommentRelIrpDto records and
 * several comment searches that return CommentDtoVO lists. It also declares yes-or-no checks and a
 * list lookup over outstanding documents, keyed by account, fleet, expiry and supplement values.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.IRP;
using Microsoft.Extensions.Configuration;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_COMMENT_REL_IRP' that has to be implemented.
    /// </summary>
    public interface McsCommentRelIrpDao
    {
        void insertMcsCommentRelIrpDto(McsCommentRelIrpDto mcsCommentRelIrpDto);

        McsCommentRelIrpDto getMcsCommentRelIrpDto(int commentNbr);

        void updateMcsCommentRelIrpDto(McsCommentRelIrpDto mcsCommentRelIrpDto);

        void deleteMcsCommentRelIrpDto(int commentNbr);

        /// <summary>
        /// getCommentDtosForMISCELLANEOUS has exactly this parameter list. Most arguments are int,
        /// so a misordered call still compiles.
        /// </summary>
        List<CommentDtoVO> getCommentDtosForIRP(int commentNbre, int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int supNbr, int vehId, string commentType, string applicationType, int weightGroupNbr);

        List<CommentDtoVO> getCommentDtosForMISCELLANEOUS(int commentNbre, int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int supNbr, int vehId, string commentType, string applicationType, int weightGroupNbr);

        List<CommentDtoVO> getCommentDtosMaxSupForIRP(int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int vehId, string commentType);

        List<CommentDtoVO> getCommentDtosForSup(int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int supNbr, string commentType);
        /// <summary>
        /// Here suppNo comes before the expiry year and month, and all three are short.
        /// getCommentDtosForSup instead takes int expiry values before supNbr.
        /// </summary>
        bool GetAnyDocumentFromOutStanding(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn);
        bool GetAnyDocumentFromOutStanding(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn, int vehId);
        /// <summary>
        /// Takes no expiry month, unlike the outstanding-document checks.
        /// </summary>
        List<McsCommentRelIrpDto> getDocumentListForInvoice(int accNo, short flNo, short flExpYr, short supNo, int vehId);
        bool GetAnyDocumentFromOutStandingFrCred(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn);

    }
}
