/*
 * Declares data access for McsIrSupFeeUsdDto records keyed by account, admFeeType, fleet expiry
 * year and month, fleet number and supplement number. The last two members drop admFeeType and
 * address a supplement without a fee type.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
namespace IRPDataLayer.Standard.Dao
{
    public interface McsIrSupFeeUsdDao
    {
        void insertMcsIrSupFeeUsdDto(McsIrSupFeeUsdDto mcsIrSupFeeUsdDto);
        McsIrSupFeeUsdDto getMcsIrSupFeeUsdDto(int accountNbr, string admFeeType, short flExpCcyy, short flExpMm, short flNbr, short supNbr);
        /// <summary>
        /// Unlike the other update methods in these DAOs, this one returns an int to the caller.
        /// </summary>
        int updateMcsIrSupFeeUsdDto(McsIrSupFeeUsdDto mcsIrSupFeeUsdDto);
        void deleteMcsIrSupFeeUsdDto(int accountNbr, string admFeeType, short flExpCcyy, short flExpMm, short flNbr, short supNbr);
        List<McsIrSupFeeUsdDto> getMcsIrSupFeeUsdDtos(int accountNbr, string admFeeType, short flExpCcyy, short flExpMm, short flNbr, short supNbr);

        void deleteMcsIrSupFeeUsdDtoForBilling(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr);
        /// <summary>
        /// Overload of getMcsIrSupFeeUsdDtos without admFeeType; both take the remaining five keys
        /// in the same order, so whether a fee type is passed decides which overload binds.
        /// </summary>
        List<McsIrSupFeeUsdDto> getMcsIrSupFeeUsdDtos(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr);
    }
}
