using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Data-access contract for service providers tied to a self-registration.
    /// </summary>
    public interface McsSelfRegSrvcProviderDao
    {

        /// <summary>
        /// Method to insert McsSelfRegSrvcProvider
        /// </summary>
        /// <param name="mcsSelfRegSrvcProviderDto"></param>
        void insertMcsSelfRegSrvcProviderDto(McsSelfRegSrvcProviderDto mcsSelfRegSrvcProviderDto);

        /// <summary>
        /// Method to get McsSelfRegSrvcProvider with given input
        /// </summary>
        /// <param name="uid1"></param>
        /// <returns></returns>
        McsSelfRegSrvcProviderDto getMcsSelfRegSrvcProviderDto(int uid1);
        /// <summary>
        /// Method to update McsSelfRegSrvcProvider to the given input
        /// </summary>
        /// <param name="mcsSelfRegSrvcProviderDto"></param>
        void updateMcsSelfRegSrvcProviderDto(McsSelfRegSrvcProviderDto mcsSelfRegSrvcProviderDto);

        /// <summary>
        /// Method to delete McsSelfRegSrvcProvider
        /// </summary>
        /// <param name="uid1"></param>
        void deleteMcsSelfRegSrvcProviderDto(int uid1);


        /// <summary>
        /// Supplies the next uid from a sequence for a new service provider row.
        /// </summary>
        int getUIDSeqId();

        /// <summary>
        /// The list and getMcsSelfRegSrvcProviderDtos both take a self-registration uid; they
        /// differ only in implementation.
        /// </summary>
        List<McsSelfRegSrvcProviderDto> getMcsSelfRegSrvcProviderDtoList(int SelfRegUid1);

        /// <summary>
        /// Method to call SPENTREG0008
        /// </summary>
        /// <param name="selfRegUid1"></param>
        /// <returns></returns>
        List<McsSelfRegSrvcProviderDto> getMcsSelfRegSrvcProviderDtos(int selfRegUid1);

        /// <summary>
        /// Method to call SPENTREG0009
        /// </summary>
        /// <param name="selfRegUid1"></param>
        void deleteMcsSelfRegSrvcProviderDtoBySelfRegUid(int selfRegUid1);


    }
}
