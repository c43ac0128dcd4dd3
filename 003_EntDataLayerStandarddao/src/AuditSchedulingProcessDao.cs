/*
 * Declares the operations that build audit selection account lists. They read size definitions for
 * a year, list accounts over a year range by stratification, random or nth-record selection, and
 * fill an AuditSelectionIrpDtlsVO with fleet, mileage, vehicle and supplement details. Each put
 * method takes the VO and returns one, so a caller can pass the result of one into the next.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;

namespace EntDataLayer.Standard.Dao
{
    public interface AuditSchedulingProcessDao
    {
        Dictionary<string, string> getSmallMediumLargeDefn(int year);

        List<AuditSelectionIrpDtlsVO> getSmallMediumLargeAccount(int fromYear, int toYear, int samplePerc);

        AuditSelectionIrpDtlsVO putFleetDetails(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto);

        AuditSelectionIrpDtlsVO putMileageDetails(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsVO);

        AuditSelectionIrpDtlsVO putVehicleDetails(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto);

        AuditSelectionIrpDtlsVO putSupplementDetails(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto);

        /// <summary>
        /// The sampling DTO is passed by ref, so an implementation may assign a different instance
        /// to the caller's variable.
        /// </summary>
        AuditSelectionIrpDtlsVO getIrpDtlForAccount(int regYear, int can, ref McsAuditSamplingDto mcsAuditSamplingDto);

        int getIrpMlgSum(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto);

        int getIftaMlgSum(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto);

        /// <summary>
        /// The stratification, random and nth-record variants share their parameters except the
        /// third int, which is a sample percentage, a random percentage or an nth number
        /// respectively.
        /// </summary>
        List<AuditSelectionIrpDtlsVO> getSmallMediumLargeAccountForStratification(int fromYear, int toYear, int samplePerc, McsAuditSamplingDto mcsAuditSamplingDto, string application);

        List<AuditSelectionIrpDtlsVO> getSmallMediumLargeAccountForRandom(int fromYear, int toYear, int randPerc, McsAuditSamplingDto mcsAuditSamplingDto, string application);

        List<AuditSelectionIrpDtlsVO> getSmallMediumLargeAccountForNthRecord(int fromYear, int toYear, int nthNo, McsAuditSamplingDto mcsAuditSamplingDto, string application);

        List<AuditSelectionIrpDtlsVO> addAccountIfta(McsAuditSamplingDto mcsAuditSamplingDto, int accountNo, string UserId);
    }
}
