using GenUtil.Dto.Phoenix;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// EntInvoiceDaoSql interface.
    /// </summary>
    public interface EntInvoiceDao
    {
        /// <summary>
        /// This method inserts entInvoiceDto
        /// </summary>
        /// <param name="entInvoiceDto">EntInvoiceDto</param>
        void insertInv(EntInvoiceDto entInvoiceDto);
        
        /// <summary>
        /// Gets the maximum Invoice no from the table.
        /// </summary>
        /// <returns>int</returns>
        int getInvNo();
        
        /// <summary>
        /// Updates entInvoiceDto
        /// </summary>
        /// <param name="entInvoiceDto">EntInvoiceDto</param>
        /// <returns>bool</returns>
        bool updateEntInv(EntInvoiceDto entInvoiceDto);

        /// <summary>
        /// Get EntInvoiceDto for a given Invoice No
        /// </summary>
        /// <param name="invNo">Invoice No</param>
        /// <returns>EntInvoiceDto</returns>
        EntInvoiceDto fetchInvDtls(int invNo);
       
        /// <summary>
        /// This method deletes an EntInvoiceDto based on inv No.
        /// </summary>
        /// <param name="invNo">Invoice No</param>
        /// <returns>int</returns>
        int DeleteInv(int invNo);

        /// <summary>
        /// Method to get EntInvoiceDto based on InvoiceNbr and CAN values
        /// </summary>
        /// <param name="invoiceNbr">Invoice Nbr</param>
        /// <param name="Can">CAN</param>
        /// <returns>EntInvoiceDto</returns>
        EntInvoiceDto getEntInvoiceForCANandInvoiceNbr(int invoiceNbr, int Can);
    }
}
