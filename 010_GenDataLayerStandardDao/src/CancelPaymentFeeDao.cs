/*
 * Declares data access for cancelled-payment and service-transaction fee report data sets, plus
 * reading and inserting invoice pay-cancel records by session id.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using System.Data;

namespace GenDataLayer.Standard.Dao
{
    public interface CancelPaymentFeeDao
    {
        DataSet getCancelPaymentDtoForReport(DateTime startDate, DateTime endDate, string locId, string userID, string appType);

        DataSet getSrvcTransFeeDtoForReport(DateTime startDate, DateTime endDate, string transId, string userID, string appType);

        MvInvoicePayCancelDto getMvSrvcTransDistInvId(string sessionIds);

        void insertMvInvoicePayCancelDto(MvInvoicePayCancelDto mvTransFeeDistDto);

        /// <summary>
        /// Overload of the string-keyed lookup that takes the session id as an int.
        /// </summary>
        MvInvoicePayCancelDto getMvSrvcTransDistInvId(int sessionIds);
    }
}
