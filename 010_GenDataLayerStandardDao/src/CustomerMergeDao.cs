using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.OO;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// Schema to check for a CAN in different modules
    /// </summary>
    public interface CustomerMergeDao
    {
        /// <summary>
        /// Checks wheather client exists in any of the modules and returns boolean.
        /// </summary>
        /// <param name="can"></param>
        /// <returns></returns>
        bool checkClientDetails(int can);
        /// <summary>
        /// Each of these checks reports, for one module, whether the account exists there. Account
        /// and CAN numbers are the same int.
        /// </summary>
        bool checkIrpClientDto(int accountNO);
        bool checkIftaClientDto(int canNbr);
        bool checkAccountDtoFTAX(int canNbr);
        bool checkAccountDtoPermits(int acountNO);
        /// <summary>
        /// licenseTypes narrows the bond check to the listed types.
        /// </summary>
        bool checkIfBondExistsForAccount(int acountNO, string[] licenseTypes);
        /// <summary>
        /// Retrieves ODAccountDto for given can number and attaches the ClientCounty and ClientCity values correspondingly.
        /// </summary>
        /// <param name="accountNo"></param>
        /// <returns></returns>
        ODAccountDto getPermitAccountDtoForCan(int accountNo);
        /// <summary>
        /// Retrieves IfClientDto for the given can number and attaches the ClientCounty and ClientCity values correspondingly.
        /// </summary>
        /// <param name="can"></param>
        /// <returns></returns>
        IfClientDto getIftaAccountDtoForCan(int can);
        /// <summary>
        /// Retrieves FtClientDto for the given can number.
        /// </summary>
        /// <param name="can"></param>
        /// <returns></returns>
        FtClientDto getFTAXAccountDtoForCan(int can);
        /// <summary>
        /// Retrieves the list of CustomerCreditEscrowDto for given can number.
        /// </summary>
        /// <param name="can"></param>
        /// <returns></returns>
        List<MvCustCrEscrowDto> getMvCustCrEscrowDtosByCanAppType(int can, string appType);
    }
}
