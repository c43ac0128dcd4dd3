/*
 * Declares insert, update and a lookup by base jurisdiction and fee type for CdPermitFeeTypeDto
 * records.
 */
using OdFeeDllProject.dto;
using System;

namespace OdFeeDllProject.dao
{
    interface CdPermitFeeTypeDao
    {
        void insertCdPermitFeeTypeDto(CdPermitFeeTypeDto cdPermitFeeTypeDto);

        CdPermitFeeTypeDto getCdPermitFeeTypeDto(String baseJur, String feeType);

        void updateCdPermitFeeTypeDto(CdPermitFeeTypeDto cdPermitFeeTypeDto);
    }
}
