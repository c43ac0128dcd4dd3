using System;
using System.Collections.Generic;
using OdFeeDllProject.dto;

namespace OdFeeDllProject.dao
{
    /// <summary>
    /// Data-access contract for fees attached to permit definitions; the fetch methods key fees by
    /// base jurisdiction, permit code and sequence number.
    /// </summary>
    public interface FeesPermitDefFeeDao
    {
        void insertFeesPermitDefFeeDto(FeesPermitDefFeeDto feesPermitDefFeeDto);
        FeesPermitDefFeeDto getFeesPermitDefFeeDto(string baseJur, string feeType, string permitCd, int permitSeqNbr);
        /// <summary>
        /// The fee type is left out here, so one call can return several fee types for the permit
        /// definition.
        /// </summary>
        List<FeesPermitDefFeeDto> getFeesPermitDefFeeDtos(string baseJur, string permitCd, DateTime currentDt, int permitDefSeqNbr);
        void updateFeesPermitDefFeeDto(FeesPermitDefFeeDto mcsPermitDefFeeDto);
    }
}
