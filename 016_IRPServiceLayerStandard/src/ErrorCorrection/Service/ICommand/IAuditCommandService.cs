/*
 * Declares the audit workflow commands. An audit is initialised from a CorrectionDto or from
 * intrastate vehicle supplements, an upload file is loaded, fleets are selected, a detail file is
 * generated and processing runs. Four of the six return a BatchResponse; the two initialised
 * methods return nothing.
 */
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using System.Collections.Generic;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand
{
    public interface IAuditCommandService
    {
        #region initialisedAudit

        void initialisedAudit(CorrectionDto correctionDto, SessionContext irpSessionContext);

        #endregion

        #region initializeAudit

        #region initializeAudit

        /// <summary>
        /// Unlike every other member here, this takes user, office and workstation ids directly
        /// instead of a SessionContext.
        /// </summary>
        BatchResponse initializeAuditUploadFile(string docPath, AppErrors appErrors, string UserId, string OfficeId, string WorkstationId);

        #endregion


        #endregion

        #region initialisedIntrastateAuditAudit

        void initialisedIntrastateAuditAudit(List<CorrectionVehicleSupplementDto> correctionVehicleSupplementDtoList, SessionContext context);

        #endregion

        #region auditSelection

        BatchResponse auditSelection(SessionContext context, List<FleetDto> fleetDtos);

        #endregion

        #region AuditGenerateDetailFile

        BatchResponse AuditGenerateDetailFile(SessionContext context, AppErrors appErrors);

        #endregion

        #region auditProcessing

        BatchResponse auditProcessing(SessionContext context, AppErrors errors);

        #endregion

    }
}
