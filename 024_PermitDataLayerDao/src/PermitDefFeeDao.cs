/*
 * Declares storage operations for permit fee definitions addressed by jurisdiction, permit code
 * and sequence number; the fee-type lookups return either a whole DTO or only a decimal value.
 */
using System.Collections.Generic;

using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface PermitDefFeeDao
    {
    void insertPermitDefFee(PermitDefFeeDto permitDefFeeDto);

    void deletePermitDefFee(string baseJur, string permitCd, int permitSeqNbr);

    List<PermitDefFeeDto> getPermitDefFeeDtoList(string baseJuris, string permitCode, int permitSeqNbr);

    PermitDefFeeDto checkIntoPermitDefFee(string baseJuris, string permitCode, string feeType);

    decimal getPermitDefFeeDto(string baseJur, string permitCode, string feeType, int permitSeqNbr);

    }
}
