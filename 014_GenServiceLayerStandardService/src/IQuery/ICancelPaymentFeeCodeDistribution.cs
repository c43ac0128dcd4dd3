/*
 * Declares report queries on fees of cancelled payments by date range with location or transaction
 * id, user and application type, plus reading an MvInvoicePayCancelDto by session ids or invoice
 * id and inserting one.
 */
using System;
using System.Data;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ICancelPaymentFeeCodeDistribution
    {
        DataSet getCancelPaymentFeeCodeDtoForReport(DateTime startDate, DateTime endDate, string locId, string userID, string appType);
        DataSet getSrvcTransFeeDtoForReport(DateTime startDate, DateTime endDate, string transId, string userID, string appType);
        MvInvoicePayCancelDto getMvSrvcTransDistInvId(string sessionIds);
        MvInvoicePayCancelDto getMvSrvcTransDistInvId(int invId);
        void insertMvInvoicePayCancelDto(MvInvoicePayCancelDto mvTransFeeDistDto);
    }
}
