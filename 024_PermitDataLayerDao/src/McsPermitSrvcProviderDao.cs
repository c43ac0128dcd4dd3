/*
 * Declares storage for permit service-provider records as McsPermitSrvcProviderDto. A single
 * record is addressed by three ints: account number, service provider id and uid. Lists come back
 * for an account number alone or for an account number with a uid.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface McsPermitSrvcProviderDao
    {
        /// <summary>
        /// Returns a new int with no input, separate from the three-part key lookups below.
        /// </summary>
        int getSrvcPrvcUIDSeqId();
        void insertMcsPermitSrvcProviderDto(McsPermitSrvcProviderDto mcsPermitSrvcProviderDto);
        McsPermitSrvcProviderDto getMcsPermitSrvcProviderDto(int accountNbr, int srvcPrvdrId, int uid);
        void updateMcsPermitSrvcProviderDto(McsPermitSrvcProviderDto mcsPermitSrvcProviderDto);
        void deleteMcsPermitSrvcProviderDto(int accountNbr ,int srvcPrvdrId, int uid);
        List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbr(int accountNbr);
        List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbrUid(int accountNbr, int uid);

        /// <summary>
        /// Unlike the other members, this works with strings on both sides: a user id goes in and a
        /// list of strings comes out.
        /// </summary>
        List<string> getCustomerByUserId(string UserId);
    }
}
