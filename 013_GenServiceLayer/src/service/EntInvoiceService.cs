using GenUtil.Dto.Phoenix;

namespace GenServiceLayer.service
{
    /// <summary>
    /// This interface defines services related to entInvoice database table.
    /// </summary>
    public interface EntInvoiceService
    {

        /// <summary>
        /// This method is used to fetch invoice details based on invoice no
        /// </summary>
        /// <param name="invNo"></param>
        /// <returns></returns>
        EntInvoiceDto fetchInvDtls(int invNo);

        /// <summary>
        /// This method is used to update invoice dto
        /// </summary>
        /// <param name="mcsInvoiceDto"></param>
        /// <returns></returns>
        bool updateEntInv(EntInvoiceDto mcsInvoiceDto);
    }
}
