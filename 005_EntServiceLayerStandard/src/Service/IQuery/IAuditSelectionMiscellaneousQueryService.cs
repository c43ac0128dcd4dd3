using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Unity;
namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// Read-side contract for the address and fleet lookups that audit selection needs beyond the
    /// sample tables. Callers resolve it through the Unity container, so any change to a signature
    /// here must be made in every registered implementation as well. Each method takes the account,
    /// fleet and expiration values separately rather than as one key object.
    /// </summary>
    public interface IAuditSelectionMiscellaneousQueryService
    {
        /// <summary>
        /// This method is used to retrieve correct address of a particular account at the time of renewal.
        /// Based on the values accountNbr,fleetExpyr,fleetExpmm,addrType and appType value given it will
        /// include where condition in the query string that is used to retrieve the record address object.
        /// </summary>
        /// <param name="accountNbr">The account number.</param>
        /// <param name="flNbr">The fleet number.</param>
        /// <param name="flExpYr">The fleet exp year.</param>
        /// <param name="flExpMM">The fleet exp month.</param>
        /// <param name="addrType">The address type.</param>
        /// <param name="appTypeInd">The appType indicator.</param>
        /// <returns> If matching records are found then it returns the AddressDto,Else it retuns null reference</returns>
        AddressDto getAddressDetail(int accountNbr, System.Int16 flNbr, System.Int16 flExpYr,
                                               System.Int16 flExpMM, System.String addrType, System.String appTypeInd);

        /// <summary>
        ///  Method is used to retrieve the max expiration year from IRP Fleet 
        /// </summary>
        /// <param name="accountNo">account no</param>
        /// <param name="fleetNo">fleet no</param>
        /// <param name="fleetExpCcYy">fleet expiration year</param>
        /// <param name="fleetExpMm">fleet expiration month</param>
        /// <param name="sortExpression">sortexpression</param>
        /// <param name="sortDirection">sortdirection</param>
        /// <returns>array of Fleet dto</returns>
        FleetDto[] searchFleetForMaxYear(int accountNo, System.Int16 fleetNo,
                                                         System.Int16 fleetExpCcYy, System.Int16 fleetExpMm, System.String sortExpression,
                                                         SortDirection sortDirection);

        /// <summary>
        /// This method is used to retrieve the max expiration year from IRP Fleet with respect to primary fleet number
        /// </summary>
        /// <param name="accountNbr">The Account Number,will contain AccountNbr.</param>
        /// <param name="fltNbr">The Fleet Number,will contain FleetNbr.</param>
        /// <param name="fltExpYear">The FleetExpYear,will contain FleetExpCcYy.</param>
        /// <param name="mcsAuditSamplingDto">The McsAuditSamplingDto.</param>
        /// <returns>If matching records are found then it returns FleetDto,else it returns null reference</returns>
        FleetDto getFleetDtoForAuditSelectionAddIrpAccount(int accountNbr, System.Int16 fltNbr, System.Int16 fltExpYear,
                                                           McsAuditSamplingDto mcsAuditSamplingDto);
    }
}
