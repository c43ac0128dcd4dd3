/*
 * Declares queries and updates for handwritten permit records keyed by deposit date, a deposit id
 * fetch, and a lookup that returns EVREVANManualPermitDto entries by permit number and code.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.OO;

namespace GenDataLayer.Standard.Dao
{
    public interface ManualPermitEVREVANDao
    {
        List<McsPermitHandWrittenDto> getMCSPermitHandwrittenByDepositDt(DateTime depositDt);
        int updateDepIdMCSPermitHandwritten(DateTime depositDt, String bankCode);
        void updateMcsHandwrittenPermit(McsPermitHandWrittenDto mcsPermitHandwrittenDto);
        int getDepositIdNo();
        List<EVREVANManualPermitDto> getMvEvrevanGlDistDtosByPermitNoPermitCode(string permitNo, String permitCode);
    }
}
