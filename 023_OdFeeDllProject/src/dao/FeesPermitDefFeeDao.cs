/*
 * Declares insert, update, a lookup of one FeesPermitDefFeeDto by its four-part key, and a list of
 * the rows in force on a given date.
 */
using OdFeeDllProject.dto;
using System;
using System.Collections.Generic;

namespace OdFeeDllProject.dao
{
    public interface FeesPermitDefFeeDao
    {
        void insertFeesPermitDefFeeDto(FeesPermitDefFeeDto mcsPermitDefFeeDto);

        FeesPermitDefFeeDto getFeesPermitDefFeeDto(String baseJur, String feeType, String permitCd, int permitSeqNbr);

        List<FeesPermitDefFeeDto> getFeesPermitDefFeeDtos(String baseJur, String permitCd, DateTime currentDt, int permitDefSeqNbr);

        void updateFeesPermitDefFeeDto(FeesPermitDefFeeDto mcsPermitDefFeeDto);
    }
}
