/*
 * Declares permit default-fee operations: inserting a fee row, listing fee types by fee operation,
 * validating a fee code into AppErrors, and looking fees up by base jurisdiction, permit code and
 * sequence or fee type.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public interface PermitDefFeeService
    {
        void insertPermitDefFee(PermitDefFeeDto permitDefFeeDto);
        List<CdPermitFeeTypeDto> getCdPermitFeeTypeDtosByFeeOperation(string feeOperation);
        AppErrors validateFeeCode(string feeCode);
        List<PermitDefFeeDto> getPermitDefFeeDtoList(string baseJuris, string permitCode, int permitSeqNbr);
        CdPermitFeeTypeDto getCdPermitFeeTypeDto(string permitFeeType);
        PermitDefFeeDto checkIntoPermitDefFee(string baseJuris, string permitCode, string feeType);
    }
}
