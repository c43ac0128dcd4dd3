using System.Collections.Generic;
using GenUtil.Dto;
using GenUtil.Dto.vo;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// McsCommentRelIrpDaoSql interface.
    /// </summary>	
    public interface McsCommentRelIrpDao
    {
        //inserts McsCommentRelIrpDto
        void insertMcsCommentRelIrpDto(McsCommentRelIrpDto mcsCommentRelIrpDto);

        // gets McsCommentRelIrpDto
        McsCommentRelIrpDto getMcsCommentRelIrpDto(int commentNbr);

        // updates McsCommentRelIrpDto
        void updateMcsCommentRelIrpDto(McsCommentRelIrpDto mcsCommentRelIrpDto);

        // deletes McsCommentRelIrpDto
        void deleteMcsCommentRelIrpDto(int commentNbr);

        // gets List of commentDtosVO for the input given
        List<CommentDtoVO> getCommentDtosForIRP(int commentNbre, int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int supNbr, int vehId, string commentType, string applicationType,int weightGroupNbr);

        // gets List of CommentDtosVO
        List<CommentDtoVO> getCommentDtosForSup(int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int supNbr, string commentType);

        /// <summary>
        /// check for current document in Outstanding conditions.
        /// </summary>
        /// <param name="accountNo">account No</param>
        /// <param name="fleetNo">Fleet No</param>
        /// <param name="suppNo">Supplement No</param>
        /// <param name="fleetExpYr">Fleet Expiry Year</param>
        /// <param name="fleetExpMn">Fleet Expiry Month</param>
        /// <returns>boolean</returns>
        bool GetAnyDocumentFromOutStanding(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn);

        /// <summary>
        /// check for current document in Outstanding conditions for the given vehicle.
        /// </summary>
        /// <param name="accountNo">account No</param>
        /// <param name="fleetNo">Fleet No</param>
        /// <param name="suppNo">Supplement No</param>
        /// <param name="fleetExpYr">Fleet Expiry Year</param>
        /// <param name="fleetExpMn">Fleet Expiry Month</param>
        /// <param name="vehId">Vehicle Id</param>
        /// <returns>boolean</returns>
        bool GetAnyDocumentFromOutStanding(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn,int vehId);
    }
}
