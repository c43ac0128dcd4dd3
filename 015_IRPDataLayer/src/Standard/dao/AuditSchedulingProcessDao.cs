/*
 * Declares the steps of an audit selection run over AuditSelectionIrpDtlsVO values. Each put
 * method takes a VO and returns one, so the calls can be chained to build up one account's
 * details. The three selection variants differ by their int argument: sample percentage, random
 * percentage or nth number.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    public interface AuditSchedulingProcessDao
    {
        /// <summary>
        /// Returns a string-to-string map for one year.
        /// </summary>
        Dictionary<string, string> getSmallMediumLargeDefn(int year);
        List<AuditSelectionIrpDtlsVO> getSmallMediumLargeAccount(int fromYear, int toYear, int samplePerc);
        AuditSelectionIrpDtlsVO putMileageDetails(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsVO);
        AuditSelectionIrpDtlsVO putVehicleDetails(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto);
        AuditSelectionIrpDtlsVO putSupplementDetails(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto);
        /// <summary>
        /// mcsAuditSamplingDto is passed by ref, so the implementation may replace the caller's
        /// reference itself, not only change its fields.
        /// </summary>
        AuditSelectionIrpDtlsVO getIrpDtlForAccount(int regYear, int can, ref McsAuditSamplingDto mcsAuditSamplingDto);
        /// <summary>
        /// Both mileage sums take a VO and return an int.
        /// </summary>
        int getIrpMlgSum(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto);
        int getIftaMlgSum(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto);
        /// <summary>
        /// Unlike getSmallMediumLargeAccount, these three variants also take the sampling DTO and
        /// an application string.
        /// </summary>
        List<AuditSelectionIrpDtlsVO> getSmallMediumLargeAccountForStratification(int fromYear, int toYear, int samplePerc, McsAuditSamplingDto mcsAuditSamplingDto, string application);
        List<AuditSelectionIrpDtlsVO> getSmallMediumLargeAccountForRandom(int fromYear, int toYear, int randPerc, McsAuditSamplingDto mcsAuditSamplingDto, string application);
        List<AuditSelectionIrpDtlsVO> getSmallMediumLargeAccountForNthRecord(int fromYear, int toYear, int nthNo, McsAuditSamplingDto mcsAuditSamplingDto, string application);
    }
}
