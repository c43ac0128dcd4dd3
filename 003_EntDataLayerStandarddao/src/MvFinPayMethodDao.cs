/*
 * Data access for MvFinPayMethodDto rows keyed by uid, with queries that total collected amounts
 * per reconciliation, financial transaction or cart. Per-transaction totals come back as
 * string-keyed decimals, and a payment report is served as a paged DataSet whose full row count
 * returns through the ref totalCount argument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    public interface MvFinPayMethodDao
    {
        void insertMvFinPayMethodDto(MvFinPayMethodDto mvFinPayMethodDto);
        MvFinPayMethodDto getMvFinPayMethodDto(int uid);
        void updateMvFinPayMethodDto(MvFinPayMethodDto mvFinPayMethodDto);
        void deleteMvFinPayMethodDto(int uid);
        CollectedAmountByTypeVo getCollectedAmoutByType(int reconId, String type);
        /// <summary>
        /// Returns a dictionary of decimal amounts keyed by string for one financial transaction.
        /// </summary>
        Dictionary<String, decimal> getPayTypeDtosByFinId(int finTransId);
        List<MvFinPayMethodDto> getPaymentListByFinTransId(int payRefId);
        /// <summary>
        /// Totals one cart's payments, narrowed by a currency type string.
        /// </summary>
        decimal getTotalPayAmountByCartId(int cartId, String currencyType);
        List<MvFinPayMethodDto> getMvFinPayMethodDtos(int finTransId);
        Utility.Standard.Dto.IRP.SupplementDto getSuppDtoFprPaymentReport(int accountNo, String invoiceNo);
        /// <summary>
        /// Pages by current index and sort settings but, unlike the deposit reports, takes no block
        /// size.
        /// </summary>
        DataSet getDatasetForPaymentReport(int finTranId, int currentindex, string sortExpression, SortDirection SortDirection, ref int totalCount);
    }
}
