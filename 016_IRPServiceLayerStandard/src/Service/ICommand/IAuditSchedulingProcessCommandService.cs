/*
 * Declares the audit scheduling steps. They load sampling data and sample rows for a set of
 * selection criteria, process a sample by id, and update and delete selections. They also add
 * fleets to a sample and record tracking samples.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IAuditSchedulingProcessCommandService
    {
        McsAuditSamplingDto loadSamplingData(McsAuditSamplingDto mcsAuditSamplingDto, string workstationId);

        List<AuditSelectionIrpDtlsVO> loadSampleData(McsAuditSelectionCriteriaDtlsDto[] auditSelectionCriteriaDtlsDtos, McsAuditSamplingDto mcsAuditSamplingDto, string workstationId);

        /// <summary>
        /// Takes the sample as an int id rather than the DTO, together with the criteria array and
        /// both a workstation id and a user id.
        /// </summary>
        void processData(int sampleId, McsAuditSelectionCriteriaDtlsDto[] auditSelectionCriteriaDtlsDtos, string workstationId, string userID);

        void updateAuditSelection(McsAuditSamplingDto mcsAuditSamplingDto, AuditSelectionIrpDtlsVO[] auditSelectionIrpDtlsDtos);

        /// <summary>
        /// Returns AppErrors, as does deleteAuditSelection; the other steps return DTOs, an int or
        /// nothing.
        /// </summary>
        AppErrors addAccount(List<FleetDto> fleetDto, McsAuditSamplingDto samplingDto, string workstationId);

        AppErrors deleteAuditSelection(List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsList, string workstationId);

        void updateMcsAuditSamplingForReport(int sampleId);

        int insertAuditTrackingSamples(List<McsAuditTrackingSampleDto> auditTrackingSampleDtos, McsAuditSamplingDto mcsAuditSamplingDto);
    }
}
