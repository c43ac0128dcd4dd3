/*
 * Declares inserts and a delete of AuditSelectionIrpMlgDto rows. The delete is keyed by a long
 * sample id, account, fleet, expiry year and month, and jurisdiction.
 */
using System;
using System.Data.SqlClient;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    public interface AuditSelectionIrpMlgDao
    {
        void insertAuditSelectionIrpMlgDto(AuditSelectionIrpMlgDto auditSelectionIrpMlgDto);
        void deleteAuditSelectionIrpMlgs(long sampleId, int accountNbr, short fltNbr,
                                         short fltExpCcyy, short fltExpMm, String jur);
        /// <summary>
        /// The plural insert takes an AuditSelectionIrpDtlsVO rather than a mileage DTO.
        /// </summary>
        void insertAuditSelectionIrpMlgDtos(AuditSelectionIrpDtlsVO auditSelectionIrpMlgDto);
    }
}
