/*
 * Declares storage of audit selection detail rows and many counting queries, with
 * AuditSelectionIrpDtlsVO as the row type despite the Dto-style parameter names. Detail rows are
 * addressed by detail id and sample id. Most int-returning members take an account, a fleet, a
 * fleet expiry year and a month, each counting under a different rule named by the method.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public interface AuditSelectionIrpDtlsDao
    {
        int getNewDetailId();
        void insertMcsAuditSelectionIrpDtlsDto(AuditSelectionIrpDtlsVO mcsAuditSelectionIrpDtlsDto);
        AuditSelectionIrpDtlsVO getMcsAuditSelectionIrpDtlsDto(int detailId);
        void updateMcsAuditSelectionIrpDtlsDto(AuditSelectionIrpDtlsVO mcsAuditSelectionIrpDtlsDto);
        void deleteMcsAuditSelectionIrpDtlsDto(int detailId, int sampleId);
        /// <summary>
        /// Three getMcsAuditSelectionIrpDtlsDtos list overloads narrow a sample further by a size
        /// string or by an int expiry year. The DataSet overload further down adds sorting and
        /// paging.
        /// </summary>
        List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId);
        List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId, string sizeF);
        List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId, int flExpyr);
        /// <summary>
        /// sampleId is long here though other members of this interface take an int sample id, so
        /// int values widen implicitly.
        /// </summary>
        int getTotalYrAJurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);
        int getTotalYrE1JurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);
        int getTotalYrE2JurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);
        /// <summary>
        /// These PrevYr counts take both current and old expiry year and month but no sample id.
        /// getPrevYrAddJurMtchCnt is the only PrevYr method that also takes one.
        /// </summary>
        int getPrevYrAJurMtchCnt(int accountNbr, short flNbr, short flExpCcyy, short oldFlExpCcyy, short fleetmonth, short oldflexpmm);
        int getPrevYrE1JurMtchCnt(int accountNbr, short flNbr, short flExpCcyy, short oldFlExpCcyy, short fleetmonth, short oldflexpmm);
        int getPrevYrE2JurMtchCnt(int accountNbr, short flNbr, short flExpCcyy, short oldFlExpCcyy, short fleetmonth, short oldflexpmm);
        int getTotalYrAddJurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);
        int getTotalJurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);
        int getTotalMd5JurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);
        /// <summary>
        /// getTotalPd100JurCnt, getTotalSameEstJurCnt and getTotalyrV10AddJurCnt take no sample id,
        /// unlike the other getTotal counts.
        /// </summary>
        int getTotalPd100JurCnt(int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);
        int getTotalMd10JurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);
        int getTotalMd100JurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);
        /// <summary>
        /// Takes no expiry month, and sampleId comes last rather than first.
        /// </summary>
        int getAccCountForSample(int accountNbr, short flNbr, short flExpCcyy, long sampleId);
        List<AuditSchedulingFinalDataVO> getAuditedAccounts(int sampleId);
        int getPrevYrAddJurMtchCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short oldflExpCcyy, short fleetmonth, short oldflexpmm);
        /// <summary>
        /// totalpage is ref, so the implementation can write the total back into the caller's
        /// variable.
        /// </summary>
        DataSet getMcsAuditSelectionIrpDtlsDtos(string SortExpression, SortDirection SortDirection, int sampleId, int pageNbr, int pageSize, ref int totalpage);
        /// <summary>
        /// totalunit is an extra int input that none of the other counts take.
        /// </summary>
        int getTotalSameEstJurCnt(int accountNbr, short flNbr, short flExpCcyy, int totalunit, short fleetmonth);
        int getTotalyrV10AddJurCnt(int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);
        /// <summary>
        /// Returns an int and takes the same arguments as the getTotal counts, though its name
        /// lacks Cnt.
        /// </summary>
        int getLowerBaseJur(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);
    }
}
