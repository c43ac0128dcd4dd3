/*
 * Reads audit-selection data for a sample through four injected DAOs, and in one place ranks the
 * sample's accounts by a weighted score. Most methods log entry and call one DAO. On failure they
 * log at fatal level and rethrow a plain Exception whose message joins the method name with the
 * original message, keeping the original as the inner exception. getFinalRangewiseweightagelist
 * loads criteria details and accounts, adds per-criterion weighted points into each account's
 * Weightage, keeps accounts scoring above zero and orders them with comparor.
 * mileageReportingPeriod is pure arithmetic on an expiry month and year.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;

using EntServiceLayer.Standard.Service.IQuery;

using EntDataLayer.Standard.Dao;

using Utility.Standard.Util;
using SortDirection = Utility.Standard.Vo.Enterprise.SortDirection;
using static Utility.Standard.Util.Constants;

using System.Linq;

using Unity;


namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class AuditSchedulingProcessQueryService : IAuditSchedulingProcessQueryService
    {
        /// <summary>
        /// Each DAO serves its own lookups. The calc-details DAO serves final VOs and calc DTOs,
        /// the IRP-details DAO serves audited accounts and the account list, the criteria-details
        /// DAO feeds the ranking, and the miscellaneous DAO serves audit-report vehicles.
        /// </summary>
        private readonly AuditSelectionIrpDtlsDao _auditSelectionIrpDtlsDao;
        private readonly AuditSelectionCriteriaDtlsDao _auditSelectionCriteriaDtlsDao;
        private readonly AuditSelectionCalcDtlsDao _auditSelectionCalcDtlsDao;
        private readonly AuditSelectionMiscellaneousDao _auditSelectionMiscellaneousDao;

        /// <summary>
        /// Stores the DAOs exactly as given, with no null checks, so a missing DAO only shows up
        /// when a method that uses it runs.
        /// </summary>
        public AuditSchedulingProcessQueryService(AuditSelectionIrpDtlsDao auditSelectionIrpDtlsDao, AuditSelectionCriteriaDtlsDao auditSelectionCriteriaDtlsDao, AuditSelectionCalcDtlsDao auditSelectionCalcDtlsDao, AuditSelectionMiscellaneousDao auditSelectionMiscellaneousDao)
        {
            this._auditSelectionIrpDtlsDao = auditSelectionIrpDtlsDao;
            this._auditSelectionCriteriaDtlsDao = auditSelectionCriteriaDtlsDao;
            this._auditSelectionCalcDtlsDao = auditSelectionCalcDtlsDao;
            this._auditSelectionMiscellaneousDao = auditSelectionMiscellaneousDao;
        }
 
        /// <summary>
        /// Returns the calc-details DAO's list for the sample unchanged. Any DAO failure reaches
        /// the caller wrapped as described above.
        /// </summary>
        public List<AuditSchedulingFinalDataVO> getAuditSelectionFinalVO(int sampleId)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.getAuditSelectionFinalVO()");
            List<AuditSchedulingFinalDataVO> auditSchedulingFinalDataVO = null;
            try
            {
                auditSchedulingFinalDataVO = _auditSelectionCalcDtlsDao.getAuditSelectionFinalVO(sampleId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.getAuditSelectionFinalVO() ", ex);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.getAuditSelectionFinalVO() from database." + ex.Message, ex);
            }
            return auditSchedulingFinalDataVO;
        }

        /// <summary>
        /// Paged variant that returns a DataSet. totalpage is passed by ref, so the page count the
        /// DAO writes back reaches the caller.
        /// </summary>
        public DataSet getAuditSelectionFinalVO(string SortExpression, SortDirection SortDirection, int sampleId, int pageNbr, int pageSize, ref int totalpage)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.getAuditSelectionFinalVO()");
            DataSet voDataSet = null;
            try
            {
                // The page size the DAO receives is UtilSettings.BLOCK_SIZE converted to int by
                // StringUtil.ConvertToInt.
                voDataSet = _auditSelectionCalcDtlsDao.getAuditSelectionFinalVO(SortExpression, SortDirection, sampleId, pageNbr, StringUtil.ConvertToInt(UtilSettings.BLOCK_SIZE), ref totalpage);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.getAuditSelectionFinalVO() ", ex);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.getAuditSelectionFinalVO() from database." + ex.Message, ex);
            }
            return voDataSet;
        }

        /// <summary>
        /// Derives a reporting year from an expiry month and year. Months 9 to 12 use the two years
        /// before expiry, and any other month shifts one year further back. For example, flExpMm 10
        /// with flExpYr 24 gives 22 to 23, while flExpMm 3 with flExpYr 24 gives 21 to 22.
        /// </summary>
        public short mileageReportingPeriod(short flExpMm, short flExpYr, string returnVal)
        {
            short expYr1 = 0, expYr2 = 0, rptYr = 0;
            switch (flExpMm)
            {
                case 9:
                case 10:
                case 11:
                case 12:
                    // Convert.ToInt16 throws OverflowException if the int result falls below
                    // short.MinValue.
                    expYr1 = Convert.ToInt16(flExpYr - 2);
                    expYr2 = Convert.ToInt16(flExpYr - 1);
                    break;
                default:
                    expYr1 = Convert.ToInt16(flExpYr - 3);
                    expYr2 = Convert.ToInt16(flExpYr - 2);
                    break;
            }

            // returnVal is compared case-insensitively with the two mileage constants. Any other
            // value, null included, falls through and returns 0.
            if (StringUtil.equalsIgnoreCase(returnVal, Constants.Mileage.MILEAGE_REPORTING_FROM_YEAR))
            {
                rptYr = expYr1;
            }
            else if (StringUtil.equalsIgnoreCase(returnVal, Constants.Mileage.MILEAGE_REPORTING_TO_YEAR))
            {
                rptYr = expYr2;
            }

            return rptYr;
        }


        /// <summary>
        /// Audited accounts for the sample come from the IRP-details DAO, not the calc-details DAO.
        /// </summary>
        public List<AuditSchedulingFinalDataVO> getAuditedAccounts(int sampleId)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.getAuditedAccounts()");
            List<AuditSchedulingFinalDataVO> auditSchedulingAuditedAccountsVO = null;
            try
            {
                auditSchedulingAuditedAccountsVO = _auditSelectionIrpDtlsDao.getAuditedAccounts(sampleId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.getAuditedAccounts() ", ex);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.getAuditedAccounts() from database." + ex.Message, ex);
            }

            return auditSchedulingAuditedAccountsVO;
        }


        /// <summary>
        /// Forwards all five keys to the DAO in the order received.
        /// </summary>
        public McsAuditSelectionCalcDtlsDto getAuditSelectionCalcDtlsDto(int analysisId, string appl, int criteriaId, int detailId, int sampleId)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.getAuditSelectionCalcDtlsDto()");
            McsAuditSelectionCalcDtlsDto dto = null;

            try
            {
                dto = _auditSelectionCalcDtlsDao.getMcsAuditSelectionCalcDtlsDto(analysisId, appl, criteriaId, detailId, sampleId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.getAuditSelectionCalcDtlsDto() ", ex);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.getAuditSelectionCalcDtlsDto() from database." + ex.Message, ex);
            }

            return dto;
        }


        /// <summary>
        /// The DAO's sequence is copied into a fresh list and then into an array. A null result
        /// would make AddRange throw, and that exception is wrapped like any DAO failure.
        /// </summary>
        public AuditReportVO[] getVehicleDetailForAuditReport(int SampleId, List<int> detailIdList, int noOfSampleVehicle)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.getVehicleDetailForAuditReport()");

            List<AuditReportVO> auditReportVOList = new List<AuditReportVO>();
            DataSet auditReportDataSet = new DataSet();

            try
            {
                auditReportVOList.AddRange(_auditSelectionMiscellaneousDao.getVehicleDetailForAuditReport(SampleId, detailIdList, noOfSampleVehicle));

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.getVehicleDetailForAuditReport() ", ex);
                throw new Exception("Exception in AuditSchedulingProcessServiceImpl.getVehicleDetailForAuditReport(): " + ex.Message, ex);
            }

            finally
            {
            }

            logger.debug("Exiting in AuditSchedulingProcessServiceImpl.getVehicleDetailForAuditReport()");
            return auditReportVOList.ToArray();
        }

        /// <summary>
        /// Scores every account of the sample. For each criterion with non-zero weightage, a ratio
        /// is computed from the account's counters, multiplied by the weightage and rounded to 5
        /// places. The result is stored in a new detail DTO and added to the account's Weightage.
        /// There is no try/catch here, so DAO exceptions propagate unwrapped.
        /// </summary>
        public List<KeyValuePair<AuditSelectionIrpDtlsVO, List<AuditselectionCriteriadetaildto>>> getFinalRangewiseweightagelist(int sampleid)
        {
            Dictionary<AuditSelectionIrpDtlsVO, List<AuditselectionCriteriadetaildto>> calculatedlist = new Dictionary<AuditSelectionIrpDtlsVO, List<AuditselectionCriteriadetaildto>>();
            List<McsAuditSelectionCriteriaDtlsDto> enableCriterialist = _auditSelectionCriteriaDtlsDao.getMcsAuditSelectionCriteriaDtlsDtos(sampleid);
            List<AuditselectionCriteriadetaildto> criteriadetailist = _auditSelectionCriteriaDtlsDao.getMcsAuditSelectionCriteriaDetailsDtos(sampleid);
            List<AuditSelectionIrpDtlsVO> voList = _auditSelectionIrpDtlsDao.getAcountlist(sampleid);

            List<KeyValuePair<AuditSelectionIrpDtlsVO, List<AuditselectionCriteriadetaildto>>> calculatedlistkeypair = new List<KeyValuePair<AuditSelectionIrpDtlsVO, List<AuditselectionCriteriadetaildto>>>();

            foreach (AuditSelectionIrpDtlsVO vo in voList) //foreach accountlist fetch every element
            {
                List<AuditselectionCriteriadetaildto> criterialist = new List<AuditselectionCriteriadetaildto>();
                foreach (AuditselectionCriteriadetaildto dto in criteriadetailist) // IRP criteria list single element fetch
                {
                    // A weightage of 0 marks a disabled criterion. It gets no detail row and adds
                    // nothing to the score.
                    if (dto.Criteriaweightage == 0) continue;// enablecriteria like mil div by 5 check false skip it
                    AuditselectionCriteriadetaildto _criteriadetaildto = new AuditselectionCriteriadetaildto();
                    decimal CriteriaValue = 0;
                    // The switch matches exact, case-sensitive criterion names. Each ratio is
                    // guarded so that a zero denominator yields 0 instead of a
                    // DivideByZeroException.
                    switch (dto.CriteriaName)
                    {
                        // Example: TotalMd5JurCnt 3 over TotalJurCnt 4 gives 0.75, and a weightage
                        // of 2 then gives 1.5 points.
                        case "Mil div by 5": CriteriaValue = vo.TotalJurCnt == 0 ? 0 : (decimal)vo.TotalMd5JurCnt / (decimal)vo.TotalJurCnt; break;
                        case "Select based on high mpg": CriteriaValue = vo.TotalQtrCnt == 0 ? 0 : (decimal)vo.TotalHighMpgCnt / (decimal)vo.TotalQtrCnt; break;
                        case "Select based on low mpg": CriteriaValue = vo.TotalQtrCnt == 0 ? 0 : (decimal)vo.TotalLowMpgCnt / (decimal)vo.TotalQtrCnt; break;
                        case "Static mpg": CriteriaValue = vo.TotalQtrCnt == 0 ? 0 : (decimal)vo.TotalStaticMpgCnt / (decimal)vo.TotalQtrCnt; break;
                        case "Zero fuel": CriteriaValue = vo.TotalMlgQ == 0 ? 0 : vo.TotalZeroFuelCnt / (decimal)vo.TotalMlgQ; break;
                        // This criterion uses the raw count, not a ratio, so its points grow with
                        // the count itself.
                        case "Rep mil each qurtr": CriteriaValue = (decimal)vo.TotalRepMilCnt; break;
                        default:
                            criterialist.Add(_criteriadetaildto);
                            vo.Weightage += _criteriadetaildto.TotalWgtPoint;
                            continue;
                    }

                    _criteriadetaildto.CriteriaName = dto.CriteriaName;
                    _criteriadetaildto.CriteriaDescription = dto.CriteriaDescription;
                    _criteriadetaildto.Criteriaweightage = dto.Criteriaweightage;
                    _criteriadetaildto.TotalUnWgtPoint = CriteriaValue;
                    // Rounding each criterion to 5 places before summing means the total is a sum
                    // of rounded parts.
                    _criteriadetaildto.TotalWgtPoint = Math.Round(CriteriaValue * dto.Criteriaweightage, 5);
                    criterialist.Add(_criteriadetaildto);
                    // The points are added onto whatever Weightage the VO already carries from the
                    // DAO, so the VO is mutated in place.
                    vo.Weightage += _criteriadetaildto.TotalWgtPoint;

                }
                // Accounts whose total is zero or negative are left out of the result. Those kept
                // are rounded to 5 places once more.
                if (vo.Weightage > 0)
                {
                    vo.Weightage = Math.Round(vo.Weightage, 5);
                    calculatedlistkeypair.Add(new KeyValuePair<AuditSelectionIrpDtlsVO, List<AuditselectionCriteriadetaildto>>(vo, criterialist));
                }
            }
            // The sort order comes from comparor: highest score first, and ties go to the higher
            // AccountNbr first.
            calculatedlistkeypair.Sort(comparor);
            return calculatedlistkeypair;
        }

        /// <summary>
        /// Orders pairs by descending Weightage and, on equal Weightage, by descending AccountNbr.
        /// It returns 0 only when both are equal. For example, scores 1.5 and 0.75 give -1, which
        /// places 1.5 first.
        /// </summary>
        public static int comparor(KeyValuePair<AuditSelectionIrpDtlsVO, List<AuditselectionCriteriadetaildto>> l1, KeyValuePair<AuditSelectionIrpDtlsVO, List<AuditselectionCriteriadetaildto>> l2)
        {

            if (l1.Key.Weightage.CompareTo(l2.Key.Weightage) == 0)
            {
                if (l1.Key.AccountNbr == l2.Key.AccountNbr)
                {
                    return 0;
                }
                else if (l1.Key.AccountNbr > l2.Key.AccountNbr)
                    return -1;
                else
                    return 1;
            }
            else if (l1.Key.Weightage > l2.Key.Weightage)
                return -1;
            else
                return 1;
        }

        /// <summary>
        /// This static logger is initialised before first use of the type, even though it is
        /// declared last, and all instances share it.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AuditSchedulingProcessQueryService));
    }
}
