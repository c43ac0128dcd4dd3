/*
 * Declares transaction inquiry calls that return a Tuple of DataSet, string and AppErrors, plus
 * supplement lookups that report through a ref bool whether a record was found.
 */
using System;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Enterprise.Service.IQuery
{
    public interface ITransactionQueryService
    {
        /// <summary>
        /// isExcel defaults to false when the caller omits it.
        /// </summary>
        Tuple<DataSet, String, AppErrors> getTransactionDetailForVehicels(DataSet dataSet, MvCashDrDto mvCashDrDto, string userLanguagePref, Boolean isExcel = false);
        Tuple<DataSet, string, AppErrors> getTransactionDetailForVehicelsForAllUser(DataSet dataSet, Boolean isExcel = false);
        //To getAllsupplementforTransactionInquiry
        string getAllsupplementforTransactionInquiry(int cashDrId, ref bool recordfound);
       //To getAllsupplementforTransactionInquiryForAllUser
        string getAllsupplementforTransactionInquiryForAllUser(DataSet mvCashDrDtoList, ref bool recordfound );
    }
}
