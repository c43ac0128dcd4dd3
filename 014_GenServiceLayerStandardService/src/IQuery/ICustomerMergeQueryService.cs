/*
 * Declares boolean existence checks for a client number across several application areas. It also
 * declares lookups that fetch each area's account record and escrow entries filtered by
 * application type.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.OO;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ICustomerMergeQueryService
    {
        bool checkIfClientExists(int can);
        bool checkIfIrpClientExists(int accountNo);
        bool checkIfIftaClientExists(int accountNo);
        bool checkIfFtaxClientExists(int accountNo);
        bool checkIfPermitClientExists(int accountNo);
        /// <summary>
        /// licenseTypes is an array, so one call can test several license types.
        /// </summary>
        bool checkIfBondExistsForAccount(int acountNO, string[] licenseTypes);
        ODAccountDto getPermitAccountDtoForCan(int accountNo);
        IfClientDto getIftaAccountDtoForCan(int can);
        FtClientDto getFtxaAccountDtoForCan(int can);
        List<MvCustCrEscrowDto> getMvCustCrEscrowDtosByCanAppType(int can, string appType);
    }
}
