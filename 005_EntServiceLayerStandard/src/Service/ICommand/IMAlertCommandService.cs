/*
 * Declares saving of current and history alert lists, a batch alert pass for a run date, and a
 * mobile user alert status update returning an int.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IMAlertCommandService
    {
        void updateMAlertsDto(List<MAlertsDto> mAlertsDtoList, List<MAlertsDto> mAlertsDtoListHist);

        /// <summary>
        /// The two counters and existingErrors are ref, so the caller must pass assigned variables
        /// and reads updated values back.
        /// </summary>
        void callBatchAlertService(DateTime rundate, BatchResponse batchResponse, ref int successfulRecordCount, ref int totalRecords,
          ref AppErrors existingErrors, SessionContext sessionContext);

        int updateAlertsMobileUserDto(MAlertStatusDtoList mdAlertStatusDto, SessionContext sessionContext);
    }
}
