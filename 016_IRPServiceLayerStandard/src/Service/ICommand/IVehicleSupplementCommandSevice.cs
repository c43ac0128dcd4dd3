/*
 * Declares four supplement operations, each taking plain values or DTO lists: moving vehicles by
 * session id, saving document records, starting a supplement from an effective date, and reading
 * an int from account, fleet, supplement and weight group numbers plus a base jurisdiction string.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IVehicleSupplementCommandSevice
    {
        void transferVehicleToNewSupplement(SessionContext irpSessionContext, string sessionId, List<VehicleSuppSearchDto> vehiclesDetail);
        /// <summary>
        /// Identical to the matching insertUpdateDocuments overload on IVehicleCommandService, so
        /// one method can implement both.
        /// </summary>
        void insertUpdateDocuments(List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos, List<McsDocumentDto> mcsDocumentDtos, SessionContext context, Int32 vehId);
        void newSupplement(SessionContext irpSessionContext, DateTime suffEffDt, string remoteAddr);
        int getGVW(Int32 accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, Int32 weightGroupNbr, string baseJuris);
    }
}
