using System.Collections.Generic;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// MvWebPayDaoSql interface.
    /// </summary>	
    public interface MvWebPayDao
    {
        /// <summary>
        /// This method gets the mvWebPay for the finTransId given.
        /// </summary>
        /// <param name="finTransId">Fin Trans Id</param>
        /// <returns>List of MvWebPayDto</returns>
        List<MvWebPayDto> getWebPaymentByFinancialTransId(int finTransId);

        /// <summary>
        /// This method gets the mvWebPay for the invId given.
        /// </summary>
        /// <param name="invId">Invoice Id</param>
        /// <returns>List of MvWebPayDto</returns>
        List<MvWebPayDto> getWebPaymentByInvoiceId(int invId);
    }
}
