/*
 * Declares data access for McsIrClrErrorsDto rows: one insert, a list query filtered by account,
 * fleet, fleet expiry year, supplement and pay date, and an update that takes only an error uid.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public interface McsIrClrErrorsDao
    {
        void insertMcsIrClrErrorsDto(McsIrClrErrorsDto mcsIrClrErrorsDto);
        List<McsIrClrErrorsDto> getMcsIrClrErrorsDtos(int CRSaccountNo, short fleetNo, short fltExpCCYY, short suppNbr, DateTime payDate);
        void updateIsCorrectedMcsIrClrError(int errorUid);

    }
}
