/*
 * Reads audit-selection data for audit scheduling and turns audits into transmittal records. The
 * lookup methods pass their arguments to injected DAOs, and on failure they log a fatal entry and
 * rethrow a new Exception that wraps the original. mileageReportingPeriod and getJurAssessmentFee
 * compute their values locally from their inputs and from correction fee rows.
 * insertAuditTransmittalRecord walks a list of audit ids and assigns each one a supplement number
 * per account, fleet and expiry year. For each audited jurisdiction it inserts a header, a detail
 * and a set of mileage rows built by the three get…Dto helpers, then records success and failure
 * counts.
 */
using System;
using System.Collections.Generic;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using IRPDataLayer.ErrorCorrection.Dao;
using Utility.Standard.Dto.Errorcorrection;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using Utility.Standard.Vo.Enterprise;
using System.Data;
using static Utility.Standard.Util.Constants;
using IRPDataLayer.dao.sql;
using IRPDataLayer.Standard.dao.sql;

using AuditSelectionCalcDtlsDao = EntDataLayer.Standard.Dao.AuditSelectionCalcDtlsDao;
using AuditSelectionIrpDtlsDao = EntDataLayer.Standard.Dao.AuditSelectionIrpDtlsDao;
namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Every collaborator is injected through the constructor into a readonly field, and the logger
    /// is static, so no call leaves state behind in fields.
    /// </summary>
    public class AuditSchedulingProcessQueryService : IAuditSchedulingProcessQueryService
    {
        private readonly AuditSchedulingProcessDao _auditSchedulingProcessDao;
        private readonly MileageDao _mileageDao;
        private readonly AuditSelectionIrpMlgDao _auditSelectionIrpMlgDao;
        private readonly AuditSelectionCalcDtlsDao _auditSelectionCalcDtlsDao;
        private readonly AuditSelectionIrpDtlsDao _auditSelectionIrpDtlsDao;
        private readonly FleetVehicleDao _fleetVehicleDao;
        private readonly McsIrClientAuditPercentDao _mcsIrClientAuditPercentDao;
        private readonly CorrectionOriginalVehicleFeeDao _correctionOriginalVehicleFeeDao;
        private readonly CorrectionVehicleFeeDao _correctionVehicleFeeDao;
        private readonly IBatchProcessUtiltiyCommandService _iBatchProcessUtiltiyCommandService;
        private readonly McsIrAuditjurisdictionsDaoSql _mcsIrAuditjurisdictionsDaoSql;
        private readonly McsIrAuditsDaoSql _mcsIrAuditsDaoSql;
        private readonly TransmittalDao _transmittalDao;
        private readonly FleetQueryService _iFleetQueryService;
        private readonly BillingQueryService _iBillingQueryService;


        private static AppLogger logger = new AppLogger(typeof(AuditSchedulingProcessQueryService));

        public AuditSchedulingProcessQueryService(AuditSchedulingProcessDao auditSchedulingProcessDao, 
                                                  MileageDao mileageDao, 
                                                  AuditSelectionIrpMlgDao auditSelectionIrpMlgDao, 
                                                  AuditSelectionCalcDtlsDao auditSelectionCalcDtlsDao, 
                                                  AuditSelectionIrpDtlsDao auditSelectionIrpDtlsDao, 
                                                  FleetVehicleDao fleetVehicleDao, 
                                                  McsIrClientAuditPercentDao mcsIrClientAuditPercentDao, 
                                                  CorrectionOriginalVehicleFeeDao correctionOriginalVehicleFeeDao,
                                                  CorrectionVehicleFeeDao correctionVehicleFeeDao,
                                                  IBatchProcessUtiltiyCommandService iBatchProcessUtiltiyCommandService,
                                                  McsIrAuditsDaoSql mcsIrAuditsDaoSql,
                                                  TransmittalDao transmittalDao,
                                                  McsIrAuditjurisdictionsDaoSql mcsIrAuditjurisdictionsDaoSql,
                                                  FleetQueryService fleetQueryService,
                                                  BillingQueryService billingQueryService)
        {
            this._auditSchedulingProcessDao = auditSchedulingProcessDao;
            this._mileageDao = mileageDao;
            this._auditSelectionIrpMlgDao = auditSelectionIrpMlgDao;
            this._auditSelectionCalcDtlsDao = auditSelectionCalcDtlsDao;
            this._auditSelectionIrpDtlsDao = auditSelectionIrpDtlsDao;
            this._fleetVehicleDao = fleetVehicleDao;
            this._mcsIrClientAuditPercentDao = mcsIrClientAuditPercentDao;
            this._correctionOriginalVehicleFeeDao = correctionOriginalVehicleFeeDao;
            this._correctionVehicleFeeDao = correctionVehicleFeeDao;
            this._iBatchProcessUtiltiyCommandService = iBatchProcessUtiltiyCommandService;
            this._mcsIrAuditsDaoSql = mcsIrAuditsDaoSql;
            this._transmittalDao = transmittalDao;
            this._mcsIrAuditjurisdictionsDaoSql = mcsIrAuditjurisdictionsDaoSql;
            this._iFleetQueryService = fleetQueryService;
            this._iBillingQueryService = billingQueryService;

        }

        /// <summary>
        /// Returns the final selection rows for a sample exactly as the calc-details DAO produces
        /// them; a null from the DAO is returned as is.
        /// </summary>
        public List<AuditSchedulingFinalDataVO> getAuditSelectionFinalVO(int sampleId)
        {
            logger.debug("Entering in AuditSchedulingProcessQueryService.getAuditSelectionFinalVO()");
            List<AuditSchedulingFinalDataVO> auditSchedulingFinalDataVOs = null;

            try
            {
                auditSchedulingFinalDataVOs = _auditSelectionCalcDtlsDao.getAuditSelectionFinalVO(sampleId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessQueryService.getAuditSelectionFinalVO() ", e);
                throw new Exception("Exception while AuditSchedulingProcessQueryService.getAuditSelectionFinalVO() from database."
                          + e.Message, e);

            }

            return auditSchedulingFinalDataVOs;
        }

        /// <summary>
        /// Paged DataSet variant of getAuditSelectionFinalVO. totalpage is passed by ref so the DAO
        /// can report the page total back to the caller.
        /// </summary>
        public DataSet getAuditSelectionFinalVO(string SortExpression, SortDirection SortDirection, int sampleId, int pageNbr, int pageSize, ref int totalpage)
        {
            logger.debug("Entering in AuditSchedulingProcessQueryService.getAuditSelectionFinalVO()");
            DataSet dataSet = null;

            try
            {
                // The number of rows per page comes from the UtilSettings.BLOCK_SIZE setting,
                // converted through StringUtil.ConvertToInt.
                dataSet = _auditSelectionCalcDtlsDao.getAuditSelectionFinalVO(SortExpression, SortDirection, sampleId, pageNbr, StringUtil.ConvertToInt(UtilSettings.BLOCK_SIZE), ref totalpage);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessQueryService.getAuditSelectionFinalVO() ", e);
                throw new Exception("Exception while AuditSchedulingProcessQueryService.getAuditSelectionFinalVO() from database."
                          + e.Message, e);
            }

            return dataSet;
        }

        /// <summary>
        /// Derives the reporting period bounds from a fleet expiry month and year, then returns one
        /// of them as chosen by returnVal. Example: expiry month 10 of year Y gives from Y-2 and to
        /// Y-1; expiry month 3 gives from Y-3 and to Y-2.
        /// </summary>
        public short mileageReportingPeriod(short flExpMm, short flExpYr, string returnVal)
        {
            short fromYr = 0;
            short toYr = 0;
            short rtnPeriod = 0;

            //If Month is between September and December (inclusive) then
            //the period starts two years back else three years back
            if (flExpMm == 9 || flExpMm == 10 || flExpMm == 11 || flExpMm == 12)
            {
                // The short casts are needed because subtracting from a short yields an int in C#.
                fromYr = (short)(flExpYr - 2);
                toYr = (short)(flExpYr - 1);
            }
            else
            {
                fromYr = (short)(flExpYr - 3);
                toYr = (short)(flExpYr - 2);
            }

            // returnVal is compared without regard to case against the two Mileage constants. A
            // value matching neither leaves rtnPeriod at 0.
            if (StringUtil.equalsIgnoreCase(returnVal, Constants.Mileage.MILEAGE_REPORTING_FROM_YEAR))
            {
                rtnPeriod = fromYr;
            }
            else if (StringUtil.equalsIgnoreCase(returnVal, Constants.Mileage.MILEAGE_REPORTING_TO_YEAR))
            {
                rtnPeriod = toYr;
            }

            return rtnPeriod;
        }

        /// <summary>
        /// Audited accounts for a sample come from the IRP details DAO, not from the calc-details
        /// DAO that getAuditSelectionFinalVO uses.
        /// </summary>
        public List<AuditSchedulingFinalDataVO> getAuditedAccounts(int sampleId)
        {
            logger.debug("Entering in AuditSchedulingProcessQueryService.getAuditedAccounts()");
            List<AuditSchedulingFinalDataVO> auditSchedulingFinalDataVOs = null;

            try
            {
                auditSchedulingFinalDataVOs = _auditSelectionIrpDtlsDao.getAuditedAccounts(sampleId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessQueryService.getAuditedAccounts() ", e);
                throw new Exception("Exception while AuditSchedulingProcessQueryService.getAuditedAccounts() from database."
                          + e.Message, e);

            }

            return auditSchedulingFinalDataVOs;
        }

        /// <summary>
        /// Looks up one calc-details row by its full key: analysis, application code, criteria,
        /// detail and sample. The arguments reach the DAO in the same order.
        /// </summary>
        public McsAuditSelectionCalcDtlsDto getAuditSelectionCalcDtlsDto(int analysisId, string appl, int criteriaId, int detailId, int sampleId)
        {
            logger.debug("Entering in AuditSchedulingProcessQueryService.getAuditSelectionCalcDtlsDto()");
            McsAuditSelectionCalcDtlsDto aMcsAuditSelectionCalcDtlsDto = null;

            try
            {
                aMcsAuditSelectionCalcDtlsDto = _auditSelectionCalcDtlsDao.getMcsAuditSelectionCalcDtlsDto(analysisId, appl, criteriaId, detailId, sampleId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessQueryService.getAuditSelectionCalcDtlsDto() ", e);
                throw new Exception("Exception while AuditSchedulingProcessQueryService.getAuditSelectionCalcDtlsDto() from database."
                          + e.Message, e);

            }

            return aMcsAuditSelectionCalcDtlsDto;
        }

        /// <summary>
        /// Passes the sample id, the three limits and the sample vehicle count to the fleet vehicle
        /// DAO, and returns its rows as an array.
        /// </summary>
        public AuditReportVO[] getVehicleDetailForAuditReport(Int32 SampleId, Int32 L_limit, Int32 M_limit, Int32 S_limit, Int32 noOfSampleVehicle)
        {
            logger.debug("Entering in AuditSchedulingProcessQueryService.getVehicleDetailForAuditReport()");
            List<AuditReportVO> auditReportVOList = new List<AuditReportVO>();
            try
            {

                // AddRange copies the DAO's rows into a fresh list, so the array returned below is
                // a new array. A null result would make AddRange throw, and that exception is then
                // wrapped like any other.
                auditReportVOList.AddRange(_fleetVehicleDao.getVehicleDetailForAuditReport(SampleId, L_limit, M_limit, S_limit, noOfSampleVehicle));
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AuditSchedulingProcessQueryService.getVehicleDetailForAuditReport(): ", ex);
                throw new Exception("Exception in AuditSchedulingProcessQueryService.getVehicleDetailForAuditReport(): " + ex.Message, ex);
            }

            logger.debug("Exiting in AuditSchedulingProcessQueryService.getVehicleDetailForAuditReport()");
            return auditReportVOList.ToArray();
        }

        /// <summary>
        /// Sums, over the correction vehicle fee rows for the account, fleet and correction id, the
        /// assessed share of each row's original monthly fee net of credit. The percentage comes
        /// from the client audit percent row. When no such row exists, or its percent is not above
        /// zero, nothing is added and the result is 0.
        /// </summary>
        public decimal getJurAssessmentFee(int accountNbr, short fleetNbr, short fleetExpMonth, short fleetExpYear, short supNbr, int corUid, string baseJuris)
        {
            int assessmentPct = 0;
            McsIrClientAuditPercentDto aMcsIrClientAuditPercentDto = _mcsIrClientAuditPercentDao.getMcsIrClientAuditPercentDto(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth, supNbr);

            if (aMcsIrClientAuditPercentDto != null)
            {
                assessmentPct = aMcsIrClientAuditPercentDto.PercentAssessed;
            }

            // Correction rows are fetched even when assessmentPct is 0; the loop then skips each
            // of them.
            List<CorrectionVehicleFeeDto> correctionProratedVehicleFees = _correctionVehicleFeeDao.getCorrectionVehicleFeeDtos(accountNbr, fleetNbr, corUid);
            decimal sumCorrectionMonthlyFee = 0;
            foreach (CorrectionVehicleFeeDto aCorrectionProratedVehicleFee in correctionProratedVehicleFees)
            {
                if (assessmentPct > 0)
                {
                    // The original fee is looked up by the key fields carried on the prorated row
                    // itself: account, fleet, expiry year and month, correction id, supplement,
                    // vehicle and jurisdiction. Rows with no original fee add nothing.
                    CorrectionVehicleFeeDto aCorrectionOriginalVehicleFee = _correctionOriginalVehicleFeeDao.get(aCorrectionProratedVehicleFee.CarrierAcNbr, aCorrectionProratedVehicleFee.FltNbr,
                                                                                            aCorrectionProratedVehicleFee.FltExpCcYy, aCorrectionProratedVehicleFee.FltExpMm, aCorrectionProratedVehicleFee.getCorUid(),
                                                                                            aCorrectionProratedVehicleFee.SupNbr, aCorrectionProratedVehicleFee.VehId, aCorrectionProratedVehicleFee.Jur);

                    if (aCorrectionOriginalVehicleFee != null)
                    {

                        // Each row is rounded to two places, with halves going away from zero,
                        // before it is added. Example: IrpFeeM 120.50 and CreditM 20.00 at 15
                        // percent give 100.50 * 15 / 100 = 15.075, which adds 15.08.
                        sumCorrectionMonthlyFee = sumCorrectionMonthlyFee + Math.Round((aCorrectionOriginalVehicleFee.IrpFeeM - aCorrectionOriginalVehicleFee.CreditM) * (decimal)assessmentPct / 100, 2, MidpointRounding.AwayFromZero);
                    }
                }
            }
            return sumCorrectionMonthlyFee;
        }

        /// <summary>
        /// Writes transmittal rows for each audit id in list order and reports success and failure
        /// counts. batchResponse.Info collects lines about missing mileage types. returnStatus is
        /// never changed, so the method always returns 0.
        /// </summary>
        public int insertAuditTransmittalRecord(List<int> auditId, ref BatchResponse batchResponse, BatchLogger batchLogger,
                                                OnlineBatchProcessDto onlineBatchProcessDto)
        {
            int returnStatus = 0;
            int countSuccTrans = 0;
            int countErrorTrans = 0;
            // suppressMap holds the last supplement number handed out for each account, fleet and
            // expiry year across the whole run, so audits sharing that key receive descending
            // numbers.
            Dictionary<string, int> suppressMap = new Dictionary<string, int>();

            batchLogger.CommonProcess("Starting Initialise Audit Processing");

            try
            {
                // The total count is written to batch process detail before any audit is read.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total Audit Records :" + auditId.Count.ToString());


                for (int jCnt = 0; jCnt < auditId.Count; jCnt++)
                {

                    int suppNo = 0;

                    // If no audit row is found, suppNo stays 0 and the jurisdiction loop below
                    // does no work, yet the id is still counted as a success.
                    McsIrAuditsDto auditDto = _mcsIrAuditsDaoSql.getMcsIrAuditsDto(auditId[jCnt]);
                    if (auditDto != null)
                    {
                        // The key leaves out the expiry month, so two audits that differ only in
                        // month share one supplement sequence.
                        String mapKey = auditDto.Irpaccount.ToString() + "," +
                            auditDto.Fleetnumber.ToString() + "," +
                            auditDto.Fleetexpiryyear.ToString();

                        // Example: three audits for the same account, fleet and year get 999, 998
                        // and 997, in list order.
                        if (suppressMap.ContainsKey(mapKey))
                        {
                            suppressMap[mapKey] = suppressMap[mapKey] - 1;

                            suppNo = suppressMap[mapKey];
                        }
                        else
                        {
                            suppressMap.Add(mapKey, 999);
                            suppNo = 999;
                        }
                    }
                    List<McsIrAuditjurisdictionsDto> mcsIrAuditjurisdictionsDtoList = new List<McsIrAuditjurisdictionsDto>();
                    mcsIrAuditjurisdictionsDtoList = _mcsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDtobyAuditId(auditId[jCnt]);

                    List<String> isErrorLogged = new List<String>();
                    // The auditDto null check sits in the loop condition, so no transmittal rows
                    // are written for a missing audit.
                    for (int w = 0; auditDto != null && w < mcsIrAuditjurisdictionsDtoList.Count; w++)
                    {
                        // For each jurisdiction the steps run in this order: header insert, detail
                        // insert, mileage type lookup, then mileage rows. All of them use the same
                        // suppNo, so the rows share one account, fleet, expiry and supplement key.
                        TransmittalHeaderDetailDto transHeaderDtlsDto = getTransmittalHeaderDto(mcsIrAuditjurisdictionsDtoList[w],
                            auditDto, suppNo);

                        _transmittalDao.insertTrasmittalHeader(transHeaderDtlsDto);

                        TransmittalHeaderDetailDto transHeaderDetailDto = getTransmittalHeaderDetailDto(mcsIrAuditjurisdictionsDtoList[w],
                                auditDto, suppNo);

                        _transmittalDao.insertTransmittalDetail(transHeaderDetailDto);
                        string mileType = "";
                        // The mileage type is looked up per jurisdiction from account, fleet,
                        // expiry year and month. When none is found, mileType stays empty and the
                        // mileage rows are still inserted.
                        MileageDto dbmDto = _mileageDao.fetchMileage(auditDto.Irpaccount,
                            auditDto.Fleetnumber,
                            auditDto.Fleetexpiryyear,
                            auditDto.Fleetexpirymonth,
                           mcsIrAuditjurisdictionsDtoList[w].Jurisdictioncode);
                        if (dbmDto != null)
                        {
                            mileType = dbmDto.MileageType;
                        }
                        else
                        {
                            String errorKey = auditDto.Irpaccount.ToString() + "##" +
                           auditDto.Fleetnumber.ToString() + "##" +
                           auditDto.Fleetexpiryyear.ToString() + "##" +
                           auditDto.Fleetexpiryyear.ToString() + "##" +
                           mcsIrAuditjurisdictionsDtoList[w].Jurisdictioncode;
                            // isErrorLogged is rebuilt for each audit, so a missing mileage type
                            // is reported at most once per key within that audit.
                            if (!isErrorLogged.Contains(errorKey))
                            {
                                batchResponse.Info.AppendLine("Mileage Type not found for Account No : " + auditDto.Irpaccount.ToString() +
                                    ", Fleet no : " + auditDto.Fleetnumber.ToString() + ", Fleet Expiry Year :" + auditDto.Fleetexpiryyear.ToString()
                                    + ", Fleet Expiry Month :" + auditDto.Fleetexpirymonth.ToString() + ", Jur : " + mcsIrAuditjurisdictionsDtoList[w].Jurisdictioncode);
                                isErrorLogged.Add(errorKey);
                            }
                        }

                        // The inner loop pairs the current jurisdiction w with each jurisdiction q
                        // of the audit. Example: an audit with 3 jurisdictions writes 3 headers, 3
                        // details and 9 mileage rows.
                        for (int q = 0; q < mcsIrAuditjurisdictionsDtoList.Count; q++)
                        {
                            TransmittalMileageDto transmittalMileageDto = gettransmittalMileageDto(mcsIrAuditjurisdictionsDtoList[w], auditDto, suppNo,
                                mcsIrAuditjurisdictionsDtoList[q].Jurisdictioncode, mileType);

                            _transmittalDao.insertTransmittalMileageDetail(transmittalMileageDto);
                        }
                    }

                    // Reached only after every insert for this id has returned without throwing.
                    countSuccTrans++;

                }


            }
            catch (Exception ex)
            {
                // Any exception ends the whole loop, so the remaining ids are not processed. One
                // failure is counted and the error is logged but not rethrown, so the caller
                // learns of it only through the counts.
                countErrorTrans++;
                logger.fatal("Exception while initialising TrasmittalServiceImpl.insertAuditTransmittalRecord ." + ex.Message, ex);
            }
            finally
            {
                // The finally block writes both counts to the batch log and to batch process
                // detail, whether or not an exception occurred.
                batchLogger.CommonProcess("Success Supplement Record :" + countSuccTrans.ToString());
                batchLogger.CommonProcess("Failed Supplement Record :" + countErrorTrans.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Success Record :" + countSuccTrans.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failed Record :" + countErrorTrans.ToString());
                batchLogger.CommonProcess("End Initialise Audit Processing");
            }


            return returnStatus;
        }

        /// <summary>
        /// Builds the transmittal header for one audited jurisdiction from the audit row.
        /// CarrierType starts as IRP and is replaced by the fleet's FltType when the fleet lookup
        /// finds a row. The exchange rate is whatever the billing service returns for the audit's
        /// process date.
        /// </summary>
        public TransmittalHeaderDetailDto getTransmittalHeaderDto(McsIrAuditjurisdictionsDto auditJurisdiction, McsIrAuditsDto mcsIrAuditDto,
            int suppNo)
        {
            TransmittalHeaderDetailDto transmittalHeaderDetailDto = new TransmittalHeaderDetailDto();

            transmittalHeaderDetailDto.Juris = auditJurisdiction.Jurisdictioncode;
            transmittalHeaderDetailDto.AccountNo = mcsIrAuditDto.Irpaccount;
            transmittalHeaderDetailDto.FleetNo = mcsIrAuditDto.Fleetnumber;
            transmittalHeaderDetailDto.FleetExpMonth = mcsIrAuditDto.Fleetexpirymonth;
            transmittalHeaderDetailDto.FleetExpYear = mcsIrAuditDto.Fleetexpiryyear;
            transmittalHeaderDetailDto.SupNo = (short)suppNo;
            transmittalHeaderDetailDto.PhyAddrLineOne = mcsIrAuditDto.Addressline1;
            transmittalHeaderDetailDto.PhyAddrLineTwo = mcsIrAuditDto.Addressline2;
            transmittalHeaderDetailDto.PhyAddrCity = mcsIrAuditDto.City;
            // The county code and all mailing address fields are set to empty strings; only the
            // physical address is copied from the audit.
            transmittalHeaderDetailDto.PhyAddrCountyCd = "";
            transmittalHeaderDetailDto.PhyAddrJur = mcsIrAuditDto.Provincestate;
            transmittalHeaderDetailDto.PhyAddrZip = mcsIrAuditDto.Postalzipcode;
            transmittalHeaderDetailDto.MailAddrLineOne = "";
            transmittalHeaderDetailDto.MailAddrLineTwo = "";
            transmittalHeaderDetailDto.MailAddrCity = "";
            transmittalHeaderDetailDto.MailAddrCountyCd = "";
            transmittalHeaderDetailDto.MailAddrJur = "";
            transmittalHeaderDetailDto.MailAddrZip = "";
            transmittalHeaderDetailDto.FlDbaName = " ";

            transmittalHeaderDetailDto.NoOfMonth = " ";
            // ProcessDate feeds the report-from, last payment, invoice and paid dates, while
            // Auditcompletedate gives the report-to date.
            transmittalHeaderDetailDto.RptFromDate = StringUtil.DateToString(mcsIrAuditDto.ProcessDate);
            transmittalHeaderDetailDto.RptToDate = StringUtil.DateToString(mcsIrAuditDto.Auditcompletedate);
            // The audit id, as text, serves as the invoice number.
            transmittalHeaderDetailDto.InvoiceNbr = mcsIrAuditDto.Id.ToString();
            transmittalHeaderDetailDto.LastPaymentDate = StringUtil.DateToString(mcsIrAuditDto.ProcessDate);
            transmittalHeaderDetailDto.LastRemmittedDate = "";
            transmittalHeaderDetailDto.CarrierType = "IRP";

            // This method is called once per jurisdiction, so each header costs one fleet lookup
            // and one exchange rate lookup.
            FleetDto dto = null;
            dto = _iFleetQueryService.getFleet(mcsIrAuditDto.Irpaccount, mcsIrAuditDto.Fleetnumber, mcsIrAuditDto.Fleetexpiryyear, mcsIrAuditDto.Fleetexpirymonth);

            if (dto != null)
            {
                transmittalHeaderDetailDto.CarrierType = dto.FltType;
            }

            decimal exRate = Decimal.Zero;

            exRate = _iBillingQueryService.getCurrentExchangeRate(mcsIrAuditDto.ProcessDate);

            transmittalHeaderDetailDto.ExchangeRate = exRate;
            transmittalHeaderDetailDto.InvoiceDate = mcsIrAuditDto.ProcessDate;
            // SupType AUD and office 000 are fixed for these records. The last-update stamp uses
            // local time and the batch user id from settings.
            transmittalHeaderDetailDto.SupType = "AUD";
            transmittalHeaderDetailDto.PaidDate = StringUtil.DateToString(mcsIrAuditDto.ProcessDate);
           
            transmittalHeaderDetailDto.OfficeId = "000";
            transmittalHeaderDetailDto.LAST_UPD_TS = System.DateTime.Now;
            transmittalHeaderDetailDto.LAST_UPD_USERID = UtilSettings.BatchLastUpdUserId;

            return transmittalHeaderDetailDto;
        }

        /// <summary>
        /// Builds the per-jurisdiction detail record. It carries the same key fields as the header
        /// and adds the audited prorate percent and the audited distance as text.
        /// </summary>
        public TransmittalHeaderDetailDto getTransmittalHeaderDetailDto(McsIrAuditjurisdictionsDto auditJurisdiction, McsIrAuditsDto mcsIrAuditDto,
            int suppNo)
        {
            TransmittalHeaderDetailDto transmittalHeaderDetailDto = new TransmittalHeaderDetailDto();

            transmittalHeaderDetailDto.Juris = auditJurisdiction.Jurisdictioncode;
            transmittalHeaderDetailDto.AccountNo = mcsIrAuditDto.Irpaccount;
            transmittalHeaderDetailDto.FleetNo = mcsIrAuditDto.Fleetnumber;
            transmittalHeaderDetailDto.FleetExpMonth = mcsIrAuditDto.Fleetexpirymonth;
            transmittalHeaderDetailDto.FleetExpYear = mcsIrAuditDto.Fleetexpiryyear;
            transmittalHeaderDetailDto.SupNo = (short)suppNo;

            transmittalHeaderDetailDto.Percent = auditJurisdiction.Auditedproratepct;
            transmittalHeaderDetailDto.TotMileage = auditJurisdiction.Auditeddistance.ToString();
            transmittalHeaderDetailDto.OfficeId = "000";
            transmittalHeaderDetailDto.LAST_UPD_TS = System.DateTime.Now;
            transmittalHeaderDetailDto.LAST_UPD_USERID = UtilSettings.BatchLastUpdUserId;

            return transmittalHeaderDetailDto;
        }


        /// <summary>
        /// Builds one mileage row. Juris is the jurisdiction passed in as jur, while the Detail
        /// jurisdiction, distance and percent come from auditJurisdiction.
        /// </summary>
        public TransmittalMileageDto gettransmittalMileageDto(McsIrAuditjurisdictionsDto auditJurisdiction, McsIrAuditsDto mcsIrAuditDto,
            int suppNo, string jur, string mileageType)
        {
            TransmittalMileageDto transmittalMileageDto = new TransmittalMileageDto();

            transmittalMileageDto.Juris = jur;
            transmittalMileageDto.AccountNo = mcsIrAuditDto.Irpaccount;
            transmittalMileageDto.FleetNo = mcsIrAuditDto.Fleetnumber;
            transmittalMileageDto.FleetExpMonth = mcsIrAuditDto.Fleetexpirymonth;
            transmittalMileageDto.FleetExpYear = mcsIrAuditDto.Fleetexpiryyear;
            transmittalMileageDto.SupNo = (short)suppNo;

            transmittalMileageDto.DetailJuris = auditJurisdiction.Jurisdictioncode;
            transmittalMileageDto.DetailMileage = auditJurisdiction.Auditeddistance.ToString();
            transmittalMileageDto.DetailPercent = auditJurisdiction.Auditedproratepct;

            // The mileage type is whatever the caller found and may be an empty string; DetailPlan
            // is always empty.
            transmittalMileageDto.DetailMileageType = mileageType;
            transmittalMileageDto.DetailPlan = "";
            transmittalMileageDto.OfficeId = "000";
            transmittalMileageDto.LAST_UPD_TS = System.DateTime.Now;
            transmittalMileageDto.LAST_UPD_USERID = UtilSettings.BatchLastUpdUserId;

            return transmittalMileageDto;
        }
    }
}
