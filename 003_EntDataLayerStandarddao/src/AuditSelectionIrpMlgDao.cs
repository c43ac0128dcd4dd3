/*
 * Declares storage for the mileage rows of an audit sample: inserting one DTO, rows taken from a
 * detail VO, or an Ifta variant over a quarter range and fuel type, and deleting by fleet key or
 * by whole sample.
 */
using Utility.Standard.Dto.IRP;

namespace EntDataLayer.Standard.Dao
{
    public interface AuditSelectionIrpMlgDao
    {
        void insertAuditSelectionIrpMlgDto(AuditSelectionIrpMlgDto auditSelectionIrpMlgDto);

        void deleteAuditSelectionIrpMlgs(long sampleId, int accountNbr, short fltNbr, short fltExpCcyy, short fltExpMm);

        void insertAuditSelectionIrpMlgDtos(AuditSelectionIrpDtlsVO auditSelectionIrpMlgDto);

        void insertAuditSelectionIrpMlgDtosIfta(AuditSelectionIrpDtlsVO auditSelectionIrpMlgDto, int fromQtr, int toQtr, string fueltype);

        void deleteMcsAuditSelectionIrpMlgDto(int sampleId);
    }
}
