using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Data-access contract for carrier self-registration requests keyed by selfRegUid1.
    /// </summary>
    public interface McsSelfRegistrationDao
    {

        /// <summary>
        /// Method to insert mcsSelfReg
        /// </summary>
        /// <param name="mcsSelfRegistrationDto"></param>
        void insertMcsSelfRegistrationDto(McsSelfRegistrationDto mcsSelfRegistrationDto);

        /// <summary>
        /// Method to get mcsSelfReg with given input
        /// </summary>
        /// <param name="selfRegUid1"></param>
        /// <returns></returns>
        McsSelfRegistrationDto getMcsSelfRegistrationDto(int selfRegUid1);

        /// <summary>
        /// Method to update mcsSelfReg to the given input
        /// </summary>
        /// <param name="mcsSelfRegistrationDto"></param>
        void updateMcsSelfRegistrationDto(McsSelfRegistrationDto mcsSelfRegistrationDto);

        /// <summary>
        /// Method to delete mcsSelfReg
        /// </summary>
        /// <param name="selfRegUid1"></param>
        void deleteMcsSelfRegistrationDto(int selfRegUid1);

        /// <summary>
        /// Method to get mcsSelfReg with given input
        /// </summary>
        /// <param name="tin"></param>
        /// <returns></returns>
        McsSelfRegistrationDto getMcsSelfRegistrationDtoByTin(int tin);

        /// <summary>
        /// A TIN or USDOT can have several registrations, so the status filter returns a list.
        /// </summary>
        List<McsSelfRegistrationDto> getMcsSelfRegistrationDtoByTinAndStatus(int tin, string status);

        List<McsSelfRegistrationDto> getMcsSelfRegistrationDtoByUsdotAndStatus(int usdot, string status);


        /// <summary>
        /// Paged review-queue search over a date range; totalCount returns the full match count.
        /// </summary>
        DataSet getMcsSelfRegistrationQueueDto(DateTime fromDate, DateTime todate, string status,string AppliedBy, string RequestFor,  int Tin, int CurrentIndex, string SortExpression, SortDirection sortDirection, ref int totalCount);

        /// <summary>
        /// Method to get the selfRegUid1
        /// </summary>
        /// <returns></returns>
        int getSelfRegUIDSeqId();

        /// <summary>
        /// Looks up the rejected registration for a TIN.
        /// </summary>
        McsSelfRegistrationDto getMcsSelfRegistrationRejectedDtoByTin(int tin);


    }
}
