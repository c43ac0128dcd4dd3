using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Data-access contract for self-registration history rows keyed by histUid1.
    /// </summary>
    public interface McsSelfRegistrationHistDao
    {

        /// <summary>
        /// Method to insert mcsSelfRegHist
        /// </summary>
        /// <param name="mcsSelfRegistrationHistDto"></param>
        void insertMcsSelfRegistrationHistDto(McsSelfRegistrationHistDto mcsSelfRegistrationHistDto);

        /// <summary>
        /// Method to get mcsSelfRegHist with given input
        /// </summary>
        /// <param name="histUid1"></param>
        /// <returns></returns>
        McsSelfRegistrationHistDto getMcsSelfRegistrationHistDto(int histUid1);
        /// <summary>
        /// Method to update mcsSelfRegHist to the given input
        /// </summary>
        /// <param name="mcsSelfRegistrationHistDto"></param>
        void updateMcsSelfRegistrationHistDto(McsSelfRegistrationHistDto mcsSelfRegistrationHistDto);

        /// <summary>
        /// Method to delete mcsSelfRegHist
        /// </summary>
        /// <param name="histUid1"></param>
        void deleteMcsSelfRegistrationHistDto(int histUid1);

        /// <summary>
        /// Method to get the selfRegHistUid1
        /// </summary>
        /// <returns></returns>
        int getSelfRegHistUIDSeqId();

        /// <summary>
        /// Returns every history row for one registration uid.
        /// </summary>
        List<McsSelfRegistrationHistDto> getMcsSelfRegistrationHistDtosByRegUid(int regUid);
    }
}
