using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Data-access contract for carrier self-registration addresses, keyed by uid1.
    /// </summary>
    public interface McsSelfRegAddrDao
    {

        /// <summary>
        /// Method to insert mcsSelfReg
        /// </summary>
        /// <param name="mcsSelfRegAddrDto"></param>
        void insertMcsSelfRegAddrDto(McsSelfRegAddrDto mcsSelfRegAddrDto);

        /// <summary>
        /// Method to get mcsSelfReg with given input
        /// </summary>
        /// <param name="uid1"></param>
        /// <returns></returns>
        McsSelfRegAddrDto getMcsSelfRegAddrDto(int uid1);
         /// <summary>
        /// Method to update mcsSelfReg to the given input
        /// </summary>
        /// <param name="mcsSelfRegAddrDto"></param>
        void updateMcsSelfRegAddrDto(McsSelfRegAddrDto mcsSelfRegAddrDto);

        /// <summary>
        /// Method to delete mcsSelfReg
        /// </summary>
        /// <param name="uid1"></param>
        void deleteMcsSelfRegAddrDto(int uid1);

        /// <summary>
        /// Returns every address linked to one self-registration record.
        /// </summary>
        List<McsSelfRegAddrDto> getMcsSelfRegAddrDtos(int selfRegUid1);
    }
}
