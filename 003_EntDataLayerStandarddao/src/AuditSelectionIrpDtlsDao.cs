/*
 * Declares access to the per-account detail rows of an audit sample and to a large set of counting
 * queries used to evaluate them. Rows can be created, updated, read one by detail id, listed by
 * sample id, and deleted for a whole sample or for one detail. Lists can be narrowed by a size
 * flag or an expiry year, or fetched as a sorted page. The counting methods take an account
 * number, usually with fleet number and expiry year. They return an int, except getZeroFuelCnt,
 * which returns a decimal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    public interface AuditSelectionIrpDtlsDao
    {
        int getNewDetailId();

        void insertMcsAuditSelectionIrpDtlsDto(AuditSelectionIrpDtlsVO mcsAuditSelectionIrpDtlsDto);

        void updateMcsAuditSelectionIrpDtlsDto(AuditSelectionIrpDtlsVO mcsAuditSelectionIrpDtlsDto);

        void deleteMcsAuditSelectionIrpDtlsDto(int sampleId);

        /// <summary>
        /// This overload deletes by detail id within a sample, while the one above removes
        /// everything for the sample.
        /// </summary>
        void deleteMcsAuditSelectionIrpDtlsDto(int detailId, int sampleId);

        AuditSelectionIrpDtlsVO getMcsAuditSelectionIrpDtlsDto(int detailId);

        List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId);

        List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId, string sizeF);

        /// <summary>
        /// The sizeF and flExpyr overloads have the same number of parameters and differ only by
        /// type, so the argument's type decides which one runs.
        /// </summary>
        List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId, int flExpyr);

        /// <summary>
        /// totalpage is passed by ref, so a value can come back with the sorted page.
        /// </summary>
        DataSet getMcsAuditSelectionIrpDtlsDtos(string SortExpression, SortDirection SortDirection, int sampleId,
            Int32 pageNbr, Int32 pageSize, ref Int32 totalpage);


        /// <summary>
        /// Parameter types mix long, int and short, and C# has no implicit int-to-short conversion
        /// for non-constant values, so callers that hold fleet numbers, years or months in int
        /// variables must cast them.
        /// </summary>
        int getTotalYrAJurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);


        int getTotalYrE1JurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);

        int getTotalYrE2JurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);

        /// <summary>
        /// The previous-year match counts take both the current and the old expiry year and month;
        /// these three take no sample id, unlike getPrevYrAddJurMtchCnt.
        /// </summary>
        int getPrevYrAJurMtchCnt(int accountNbr, short flNbr, short flExpCcyy, short oldFlExpCcyy, short fleetmonth, short oldflexpmm);

        int getPrevYrE1JurMtchCnt(int accountNbr, short flNbr, short flExpCcyy, short oldFlExpCcyy, short fleetmonth, short oldflexpmm);

        int getPrevYrE2JurMtchCnt(int accountNbr, short flNbr, short flExpCcyy, short oldFlExpCcyy, short fleetmonth, short oldflexpmm);

        int getTotalYrAddJurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);

        int getTotalJurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);

        int getTotalMd5JurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);

        int getTotalPd100JurCnt(int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);

        int getTotalMd10JurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);

        int getTotalMd100JurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);

        int getAccCountForSample(int accountNbr, short flNbr, short flExpCcyy, long sampleId);

        List<AuditSchedulingFinalDataVO> getAuditedAccounts(int sampleId);

        int getPrevYrAddJurMtchCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short oldflExpCcyy, short fleetmonth, short oldflexpmm);

        int getTotalSameEstJurCnt(int accountNbr, short flNbr, short flExpCcyy, int totalunit, short fleetmonth);

        int getTotalyrV10AddJurCnt(int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);

        int getLowerBaseJur(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth);

        /// <summary>
        /// The high and low MPG counts take a decimal threshold, a from and to quarter range and a
        /// fuel type string.
        /// </summary>
        int getHighMpgCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, decimal highmpg, int fromqtr, int toqtr, string fueltype);

        int getLowMpgCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, decimal lowmpg, int fromqtr, int toqtr, string fueltype);

        int getStaticMilCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, int fromqtr, int toqtr, McsAuditSamplingDto mcsAuditSamplingDto);

        decimal getZeroFuelCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy);

        int getTotalQtrCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, string fueltype, int fromqtr, int toqtr, bool excludeNoOperation);

        /// <summary>
        /// This getRepMilCnt overload takes only the sample id and account number; the next one
        /// adds fleet number and expiry year.
        /// </summary>
        int getRepMilCnt(long sampleId, int accountNbr);

        int getRepMilCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy);

        List<AuditSelectionIrpDtlsVO> getAcountlist(int sampleId);
    }
}
