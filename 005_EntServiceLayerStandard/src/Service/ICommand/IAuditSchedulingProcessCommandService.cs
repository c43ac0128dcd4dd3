/*
 * Declares the audit-sampling operations: loading a sampling and its sample rows, processing a
 * sample, updating, adding and deleting selections, and recording tracking samples. addAccount and
 * deleteAuditSelection name AppErrors by its fully qualified name. addAccountIfta returns the same
 * AppErrors type through the using directive.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IAuditSchedulingProcessCommandService
    {
        McsAuditSamplingDto loadSamplingData(McsAuditSamplingDto mcsAuditSamplingDto, string WorkStationId);

        void processData(int sampleId);

        List<AuditSelectionIrpDtlsVO> loadSampleData(McsAuditSelectionCriteriaDtlsDto[] auditSelectionCriteriaDtlsDtos, McsAuditSamplingDto mcsAuditSamplingDto, string WorkStationId);

        /// <summary>
        /// Overload of processData that adds selection criteria, workstation and user ids; the
        /// other form takes only the sample id.
        /// </summary>
        void processData(int sampleId, McsAuditSelectionCriteriaDtlsDto[] auditSelectionCriteriaDtlsDtos, string WorkstationId, string UserId);

        void updateAuditSelection(McsAuditSamplingDto mcsAuditSamplingDto, AuditSelectionIrpDtlsVO[] auditSelectionIrpDtlsDtos);

        Utility.Standard.Util.AppErrors addAccount(List<FleetDto> fleetDto, McsAuditSamplingDto samplingDto, string WorkstationId);

        Utility.Standard.Util.AppErrors deleteAuditSelection(List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsList);

        void updateMcsAuditSamplingForReport(int sampleId);

        int insertAuditTrackingSamples(List<McsAuditTrackingSampleDto> auditTrackingSampleDtos, McsAuditSamplingDto mcsAuditSamplingDto);

        AppErrors addAccountIfta(McsAuditSamplingDto mcsAuditSamplingDto, int acc_no, string UserId);
    }
}
