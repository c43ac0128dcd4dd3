/*
 * Declares insert, update and delete for McsDenialFeeDetailDto records, a maximum-uid query, and
 * three overloaded list lookups.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using System.Data.SqlClient;
using Microsoft.Extensions.Configuration;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_DENIAL_FEE_DETAIL' that has to be implemented.
    /// </summary>
    public interface McsDenialFeeDetailDao
    {
        void insertMcsDenialFeeDetailDto(McsDenialFeeDetailDto mcsDenialFeeDetailDto);

        /// <summary>
        /// All three overloads take flExpCcyy before flNbr, and the admFeeType version puts its
        /// string second. The short parameters accept int constants that are in range but need
        /// casts from int variables.
        /// </summary>
        List<McsDenialFeeDetailDto> getMcsDenialFeeDetailDto(int accountNbr, short flExpCcyy, short flNbr, short supNbr, bool checkSuppFee);

        List<McsDenialFeeDetailDto> getMcsDenialFeeDetailDto(int accountNbr, short flExpCcyy, short flNbr);

        void updateMcsDenialFeeDetailDto(McsDenialFeeDetailDto mcsDenialFeeDetailDto);

        void deleteMcsDenialFeeDetailDto(int accountNbr, string admFeeType, short flExpCcyy, short flNbr, short supNbr, short uid);

        /// <summary>
        /// Returns short, the same type the delete key uses for uid.
        /// </summary>
        short getMaxUid(int accountNbr, short flExpCcyy, short flNbr, short supNbr);
        List<McsDenialFeeDetailDto> getMcsDenialFeeDetailDto(int accountNbr, string admFeeType, short flExpCcyy, short flNbr, short supNbr);
    }
}
