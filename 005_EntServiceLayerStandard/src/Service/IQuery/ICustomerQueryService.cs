using System;
using System.Collections.Generic;
using Unity;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// This interface declares methods for getting customer information from database.
    /// </summary>
    public interface ICustomerQueryService
    {
        /// <summary>
        /// This method returns customer address informations from database which has given company no.
        /// If CAN is not found returns null.
        /// </summary>
        /// <param name="can">the company no.</param>
        /// <returns> customer address array object or null</returns>
        List<MvCustAddrDto> getCusAddrDtos(Int32 can);

        /// <summary>
        /// Used to get CustomerDetails from mv_customer table based on usdot
        /// </summary>
        /// <param name="usdot">usdot</param>
        /// <returns>MvCustomerDto</returns>
        MvCustomerDto getMvCustomerDtoByUsdot(Int32 usdot);

        /// <summary>
        /// Used to get Customer Name from mv_customer, cd_customer_type,cd_Gov_agency table
        /// based on can
        /// </summary>
        /// <param name="can">can</param>
        /// <returns>Customer Name</returns>
        String getCustomerName(int can);


        /// <summary>
        /// Returns the client status string for an account number. IEntClientQueryService also
        /// declares getClientStatus, but that version takes an extra AppErrors argument, so the two
        /// are not interchangeable.
        /// </summary>
        String getClientStatus(Int32 can);
    }
}
