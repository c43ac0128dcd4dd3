/*
 * Declares the audit queries an implementation must supply. They cover reading a correction by an
 * int id, open-edit and search checks that return AppErrors, and per-vehicle fee lookups that take
 * a SessionContext.
 */
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery
{
    public interface IAuditQueryService
    {
        CorrectionDto getCorrection(int uid);
        AppErrors checkOpenEditForAudit(SessionContext irpSessionContext, string path, string baseJuris);
        CorrectionVehicleFeeDto[] getJurisFeesForErrorCorrectionFromCorrection(int vehId, SessionContext irpSessionContext);
        /// <summary>
        /// Takes no arguments and returns a tuple that pairs an AppErrors with a string result.
        /// </summary>
        System.Tuple<AppErrors, string> createDownloadXmlAuditDoc();
        CorrectionBaseVehFeesDto[] getJurisBaseVejFeesForErrorCorrectionFromCorrection(int vehId, SessionContext irpSessionContext);
        AppErrors validateForAuditProcessSearch(CorrectionDto correctionDto, SessionContext context);
    }
}
