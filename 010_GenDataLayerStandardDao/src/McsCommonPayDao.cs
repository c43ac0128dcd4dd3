using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using System.Data.SqlClient;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_COMMON_PAY' that has to be implemented.
    /// </summary>
    public interface McsCommonPayDao
    {
        void insertMcsCommonPayDto(McsCommonPayDto mcsCommonPayDto);

        void updateMcsCommonPayDto(McsCommonPayDto mcsCommonPayDto);

        /// <summary>
        /// Get the Common pay by its can and invoicenbr.
        /// If the parametres are not found null will be returned.
        /// </summary>
        /// <returns>The tuple whose can and invoicenbr matches the respective parameters.</returns>
        McsCommonPayDto getMcsCommonPayDto(int can, int invoiceNbr, bool includeAllStatus = false, string sessionRefNbr="");

        /// <summary>
        /// Get the Common pay by its can and invoicenbr.
        /// </summary>
        /// <returns>The tuples whose can and invoicenbr match the respective parameters.</returns>
        List<McsCommonPayDto> getMcsCommonPayDtos(int can, int invoiceNbr);
    }
}
