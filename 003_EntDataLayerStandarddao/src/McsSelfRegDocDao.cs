using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Data-access contract for self-registration documents keyed by doc number.
    /// </summary>
    public interface McsSelfRegDocDao
    {

        /// <summary>
        /// Method to insert mcsSelfRegDoc
        /// </summary>
        /// <param name="mcsSelfRegDocDto"></param>
        void insertMcsSelfRegDocDto(McsSelfRegDocDto mcsSelfRegDocDto);

        /// <summary>
        /// Method to get mcsSelfRegDoc with given input
        /// </summary>
        /// <param name="docNbr"></param>
        /// <returns></returns>
        McsSelfRegDocDto getMcsSelfRegDocDto(int docNbr);
        /// <summary>
        /// Method to update mcsSelfRegDoc to the given input
        /// </summary>
        /// <param name="mcsSelfRegDocDto"></param>
        void updateMcsSelfRegDocDto(McsSelfRegDocDto mcsSelfRegDocDto);

        /// <summary>
        /// Method to delete mcsSelfRegDoc
        /// </summary>
        /// <param name="docNbr"></param>
        void deleteMcsSelfRegDocDto(int docNbr);

        /// <summary>
        /// Returns every document linked to one self-registration record.
        /// </summary>
        List<McsSelfRegDocDto> getMcsSelfRegDocDtos(int selfRegUid1);

        /// <summary>
        /// Method to get the doc_nbr
        /// </summary>
        /// <returns></returns>
        int getSelfRegDocNbrSeqId();
    }
}
