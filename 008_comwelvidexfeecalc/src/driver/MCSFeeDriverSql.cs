using System;
using System.Collections.Generic;
using System.Threading;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dao;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.driver
{
    /// <summary>
    /// Fee data-access facade. It holds no state of its own. Nearly every method gets a DAO from
    /// FeeDaoFactory on each call and passes its arguments through unchanged.
    /// </summary>
    public class MCSFeeDriverSql : FeeDriver
    {
        private static long lastQueryTicks;

        private static String nextQueryId()
        {
            long now = DateTime.Now.Ticks;
            long last, next;
            do
            {
                last = Interlocked.Read(ref lastQueryTicks);
                next = now > last ? now : last + 1;
            } while (Interlocked.CompareExchange(ref lastQueryTicks, next, last) != last);
            return Convert.ToString(next);
        }

        // Constructors
        public MCSFeeDriverSql()
        {
        }

        /// <summary>
        /// Both names must be non-blank, or neither setting changes. They are static on Databases,
        /// so they also affect every other user of those settings in the process, not just this
        /// instance.
        /// </summary>
        public MCSFeeDriverSql(string codeTableDB, string transDB)
        {
            if (StringUtils.isNotBlank(codeTableDB) && StringUtils.isNotBlank(transDB))
            {            
                Databases.CodeTable_DB = codeTableDB;
                Databases.TRANS_DB = transDB;
            }
        }

        /**
       * Get vehicle info for base fleets from srv_vehicale.
       * @param query
       * @return
       * @throws Exception
       */
        public List<VehicleFee> getVehicles(Query query, int startIndex, int endIndex)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getVehicles(query, startIndex, endIndex);
        }

        /**
       * Get Exchange Rate table form txf_exchg_rate.
       * @param query
       * @return
       * @throws Exception
       */
        public double getExchangeRate(Query query, String countryCode)
        {
            // This builds the SQL DAO directly instead of going through FeeDaoFactory, so it
            // always hits that implementation whatever the factory returns.
            MCSFeeDriverDAOSql dao = new MCSFeeDriverDAOSql();
            return dao.getExchangeRate(query, countryCode);
        }

        public Query generateQueryId(FeeRequest feeRequest)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            // The query id is the current DateTime.Now tick count, kept strictly increasing across
            // calls, as a decimal string, a number of about 18 to 19 digits.
            String queryId = nextQueryId();
            Query query = new Query();
            query.setQueryId(queryId);
            query.setVin(feeRequest.getVin());
            query.setCorUid(feeRequest.getCorUid());
            query.setEodLevel(feeRequest.getEodLevel());
            query.setCarrierAccountNumber(feeRequest.getAccountNumber());
            query.setFleetNumber(feeRequest.getFleetNumber());
            query.setRegYear(feeRequest.getFleetExpiryCCYY());
            query.setRegMonth(feeRequest.getFleetExpiryMonth());
            query.setSupplementNumber(feeRequest.getSupplementNumber());
            query.setBaseJurisdiction(feeRequest.getBaseJurisdiction());
            query.setQueryRestartable(feeRequest.isQueryRestartable());
            query.setHandLogEnables(feeRequest.isHandLogEnabled());
            query.setFeeAuditType(feeRequest.getFeeAuditType());
            query.setFeeComputationStyle(feeRequest.getFeeComputationStyle());
            query.setFeeComputationMode(feeRequest.getFeeComputationMode());
            query.setFeeComputationType(feeRequest.getFeeComputationType());
            query.setInvoiceDate(feeRequest.getInvoiceDate());
            query.setBillReceiptDate(feeRequest.getBillReceiptDate());
            query.setRefundCalcDate(feeRequest.getRefundCalcDate());
            //set supplement type in query obj
            String type = dao.getSupType(query);
            query.setSupplementType(type);
            //set exchange rate in query obj
            double rate = 0;
            // If the query carries no exchange rate (zero), the rate is looked up for country code
            // "AA". Any non-zero rate already on the query is kept as is.
            if (query.getExchangeRate() == 0)
            {
                rate = dao.getExchangeRate(query, "AA");
            }
            else
            {
                rate = query.getExchangeRate();
            }

            query.setExchangeRate(rate);
            //set Old Fleet Base object in Query
            query.setOldFleetBase(null);
            // These four values are copied through as properties, not setters. Any field added to
            // FeeRequest must be copied here, or the fee run will not see it.
            query.TearFlag = feeRequest.TearFlag;
            query.DefaultPlateF = feeRequest.DefaultPlateF;
            query.ConversionDt = feeRequest.ConversionDt;
            query.LargeCarrier = feeRequest.LargeCarrier;
            return query;
        }

        /// <summary>
        /// When the request is not restartable, the stored fee rows for this account, fleet,
        /// expiry, supplement, computation type, corUid and VIN are deleted before a new query is
        /// built, so the calculation starts from an empty slate. When it is restartable, existing
        /// rows are kept.
        /// </summary>
        public Query startQuery(FeeRequest feeRequest)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            Query query = new Query();
            string feeComputationType = null;
            int accountNumber = feeRequest.getAccountNumber();
            int fleetNumber = feeRequest.getFleetNumber();
            int fleetExpiryMonth = feeRequest.getFleetExpiryMonth();
            int fleetExpiryCCYY = feeRequest.getFleetExpiryCCYY();
            int supplementNumber = feeRequest.getSupplementNumber();
            int corUid = feeRequest.getCorUid();
            feeComputationType = feeRequest.getFeeComputationType();
            // If query id is not restartable (i.e non eCorrection or eAudit
            // request), delete the records for the input request before a fee
            // calculation.
            if (feeRequest.isQueryRestartable())
            {
                query = generateQueryId(feeRequest);
            }

            else
            {
                // Deletion must happen before generateQueryId, because the new query's lookups run
                // against the already-cleared rows.
                int count = dao.deleteFeeEntry(accountNumber, fleetNumber,
                        fleetExpiryMonth, fleetExpiryCCYY, supplementNumber,
                        feeComputationType, corUid, feeRequest.getVin());
                query = generateQueryId(feeRequest);
            }

            return query;
        }

        /// <summary>
        /// The corUid is always passed as 0 here. Callers needing a specific correction id must
        /// call the DAO overload through startQuery instead.
        /// </summary>
        public int deleteFeeEntry(int acctNum, int fltNbr, int fltMM,
                int fltCCYY, int suppNbr, string feeComputationType, string vin)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.deleteFeeEntry(acctNum, fltNbr, fltMM, fltCCYY,
                    suppNbr, feeComputationType, 0, vin);
        }


        /**
         * @param query
         * @return
         */
        public FleetToFleetInfo getFleetToFleetInfo(Query query)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getFleetToFleetInfo(query);
        }

        /**
         * @param query
         * @return
         */
        public FleetFee getFleetFee(Query query)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getFleetFee(query);
        }

        /**
         * @param query
         * @return
         */
        public JurisdictionFee getJursidictionFee(Query query)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getJursidictionFee(query);
        }

        /**
         * @param adminFeeTypes
         * @param baseJurisdiction
         * @param effectiveDate
         * @return
         * @throws Exception
         */
        public Dictionary<string, decimal> getAdminFees(List<string> adminFeeTypes, String baseJurisdiction, String effectiveDate)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            String formattedDate = "";
            {
                try
                {
                    // The string must start with CCYYMM. The day is always forced to 01, so
                    // "202403" or "20240315" both become "2024-03-01".
                    formattedDate = (effectiveDate).Substring(0, 4) + "-" + (effectiveDate).Substring(4, 2) + "-01";
                }
                catch (FormatException e)
                {
                    System.Console.WriteLine(e.Message);
                    System.Console.WriteLine(e.StackTrace);
                }
            }

            return dao.getAdminFees(adminFeeTypes, baseJurisdiction, formattedDate);
        }

        /**
         * @param adminFeeTypes
         * @param baseJurisdiction
         * @param effectiveDate
         * @return
         * @throws Exception
         */
        public Dictionary<string, decimal> getAdminFees(List<string> adminFeeTypes, String baseJurisdiction, DateTime effectiveDate)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            String formattedDate = "";
            {
                try
                {
                    // Unlike the string overload, this keeps the real day, so 15 March 2024
                    // becomes "2024-03-15" rather than the first of the month.
                    formattedDate = effectiveDate.ToString("yyyy-MM-dd");
                }
                catch (FormatException e)
                {
                    System.Console.WriteLine(e.Message);
                    System.Console.WriteLine(e.StackTrace);
                }
            }

            return dao.getAdminFees(adminFeeTypes, baseJurisdiction, formattedDate);
        }

        /**
         * Gives VehId tied to a vin
         **/
		public String getVehidFromVin(String vin) {
			MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
			return dao.getVehidFromVin(vin);
		}

        public double getFeeToReturn(Query query, VehicleBase vb, Jurisdiction juris)
        {

            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getFeeToReturn(query, vb, juris);
        }

        /**
       * @param request
       * @return
       */
        public double getStaggeredFeeRate(StaggeredFeeRequest request)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getStaggeredFeeRate(request);
        }

        /**
         * @param juris
         * @param effectiveDate
         * @return
         */
        public String getStaggeredFeeChangeDate(String juris, String effectiveDate)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getStaggeredFeeChangeDate(juris, effectiveDate);
        }

        public int logVehicleSuppFee(VehicleSuppFeeRecord record)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.logVehicleSuppFee(record);
        }

        public int logVehicleSuppFeeForErrorCorrection(VehicleSuppFeeRecord record)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.logVehicleSuppFeeForErrorCorrection(record);
        }

        public HandCalcJurisVinDAOResponse getHandCalcJurisVinInfo(HandCalcJurisVinDAORequest request)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getHandCalcJurisVinInfo(request);
        }

        /// <summary>
        /// Vehicle ids come in as strings, and the mapping is returned keyed by int.
        /// </summary>
        public Dictionary<int, string> getVinMapping(int accountnbr, int flnbr, int flexpyr, int flexpmm, int supnbr, List<string> vehicleList)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getVinMapping(accountnbr, flnbr, flexpyr, flexpmm, supnbr, vehicleList);
        }

        public List<LogRecordEntry> getHandCalcLogRecords(HandCalcDAORequest request)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getHandCalcLogRecords(request);
        }

        /**
         * @param query
         * @param newWgtGrpNbrs
         * @param oldWgtGrpNbrs
         * @return
         */
        public WeightGroup getWeightGroup(Query query, List<string> newWgtGrpNbrs, List<string> oldWgtGrpNbrs)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getWeightGroup(query, newWgtGrpNbrs, oldWgtGrpNbrs);
        }

        /**
         * @param query
         * @param wgtGrpNbrs
         * @param type
         * 
         * @return
         */
        public WeightGroupBase getWeightGroupBase(Query query, List<string> wgtGrpNbrs, string type)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getWeightGroupBase(query, wgtGrpNbrs, type);
        }

        /**
         * @param query
         * @param vb
         * @return
         */
        public int returnPreviouslyCalcFeesForECorrOrAudit(Query query, VehicleBase vb, Jurisdiction juris)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.returnPreviouslyCalcFeesForECorrOrAudit(query, vb, juris);
        }

        /// <summary>
        /// For each previously calculated special fee, the net amount carried over is fee minus
        /// credit, e.g. 120.00 − 20.00 = 100.00. The correction row for that fee type is updated if
        /// one exists and inserted otherwise, so repeated runs do not duplicate rows. The method
        /// always returns 0, and an empty list writes nothing.
        /// </summary>
        public int returnPreviouslyCalcSpecialFeesForECorrOrAudit(Query query, VehicleBase vb, Jurisdiction juris)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            List<Fees.com.welvidex.feecalc.busobj.SpecialFeeObj> specialFees = dao.getPreviouslyCalcSpecialFeesForECorrOrAudit(query, vb, juris);
            foreach (Fees.com.welvidex.feecalc.busobj.SpecialFeeObj sFeeObj in specialFees)
            {
                int recs = dao.getCorVehSpecialFeesCount(query, vb, juris, sFeeObj.FeeType);
                // The net amount can be negative when the credit exceeds the fee, e.g. 50.00 −
                // 80.00 = −30.00, and it is stored as such.
                decimal amount = sFeeObj.IrpFeeM - sFeeObj.CreditM;
                if (recs > 0)
                {
                    dao.updateCorVehSpecialFeesForOriginalFees(query, vb, juris, sFeeObj.FeeType, amount);
                }
                else
                {
                    dao.insertCorVehSpecialFeesForOriginalFees(query, vb, juris, sFeeObj.FeeType, amount);
                }
            }
            return 0;
        }

        public int tranferDeletedJursFeesForErCorrOrAudit(FeeRequest feeRequest)
        {

            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.tranferDeletedJursFeesForErCorrOrAudit(feeRequest);
        }

        /**
         * @param query
         * @return
         */
        public List<string> getVehicleListForUndo(Query query)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getVehicleListForUndo(query);
        }

        /**
         * @param feeRequest
         * @return
         */
        public List<int> getSupplementListForErrorCorrection(FeeRequest feeRequest)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getSupplementListForErrorCorrection(feeRequest);
        }

        /**
         * @param query
         * @param vehId
         */
        public void transferVehFeeForUndo(Query query, String vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.transferVehFeeForUndo(query, vehId);
        }

        /**
         * @param query
         * @param vehId
         */
        public void transferVehSuppFeeForUndo(Query query, String vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.transferVehSuppFeeForUndo(query, vehId);
        }

		/**
		 * @param query
		 */
        public void transferVehSpecialFeeForUndo(Query query, String vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.transferVehSpecialFeeForUndo(query, vehId);
        }

        public void transferBaseVehFeeForUndo(Query query, String vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.transferBaseVehFeeForUndo(query, vehId);
        }

        /**
         * @param record
         * @return
         * @throws Exception
         */
        public int logVehicleFee(VehicleFeeRecord record)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.logVehicleFee(record);
        }

        public int logHandcalc(HandCalcRecord record)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.logHandcalc(record);
        }

        public Dictionary<string, string> getHandCalcInfo(HandCalcDAORequest request)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getHandCalcInfo(request);
        }

        /**
         * @param query
         * @param jurisdiction
         * @return
         */
        public VehicleFeeRecord getVehicleFeeRecord(Query query, string vehicleId,
                String jurisdiction)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getVehicleFeeRecord(query, vehicleId, jurisdiction);
        }

        /**
         * @param record
         * @throws Exception
         */
        public void logVehicleErrorCorrectionAuditFee(VehicleFeeRecord record)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.logVehicleErrorCorrectionAuditFee(record);
        }

        public Dictionary<string, int> getJurisMileageMap(Query query)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getJurisMileageMap(query);
        }

        public double getFacPriceCO(String vehType, int modelYear, int axles)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getFacPriceCO(vehType, modelYear, axles);
        }
        /**
         * @param vehType
         * @param modelYear
         * @param axles
         * 
         * @return factory price.
         */
        public double getFacPriceNV(String vehType, int modelYear, int axles)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getFacPriceNV(vehType, modelYear, axles);

        }

        public JurisWeightMap getJurisWeightMap(Query query, int wgtGrpNbr, String type)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getJurisWeightMap(query, wgtGrpNbr, type);
        }

        /**
         * Update the fees for the axf vehicles (included in the account) to be
         * transferred from old supplement to new supplement.
         * 
         * @param FeeRequest
         * @return status.
         */
        public int tranferAxfVehFeesForErCorr(FeeRequest feeRequest)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.tranferAxfVehFeesForErCorr(feeRequest);
        }

        /**
         * @param query
         * @throws Exception
         */
        public bool endQuery(Query query)
        {
            // This does no work and always reports success.
            return true;
        }

        /**
         * @param feeRequest
         * @return
         * @throws Exception
         */
        public Query startQueryForUndo(FeeRequest feeRequest)
        {
            // This uses the same deletion rule as startQuery, delete only when not restartable,
            // but the query comes from generateQueryForUndo.
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            Query query = new Query();
            if (!feeRequest.isQueryRestartable())
                dao.deleteFeeEntry(feeRequest.getAccountNumber(),
                        feeRequest.getFleetNumber(), feeRequest
                                .getFleetExpiryMonth(), feeRequest
                                .getFleetExpiryCCYY(), feeRequest
                                .getSupplementNumber(),
                        feeRequest.getFeeComputationType(), feeRequest
                                .getCorUid(), feeRequest.getVin());
            query = generateQueryForUndo(feeRequest);
            return query;
        }

        /**
         * @param feeRequest
         * @return
         * @throws Exception
         */
        public Query generateQueryForUndo(FeeRequest feeRequest)
        {
            // The undo query only carries the keys and computation settings. VIN, EOD level,
            // dates, supplement type, exchange rate and the extra flags set in generateQueryId
            // stay at their defaults.
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            String queryId = nextQueryId();
            Query query = new Query();
            query.setQueryId(queryId);
            query.setCarrierAccountNumber(feeRequest.getAccountNumber());
            query.setFleetNumber(feeRequest.getFleetNumber());
            query.setRegYear(feeRequest.getFleetExpiryCCYY());
            query.setRegMonth(feeRequest.getFleetExpiryMonth());
            query.setSupplementNumber(feeRequest.getSupplementNumber());
            query.setBaseJurisdiction(feeRequest.getBaseJurisdiction());
            query.setQueryRestartable(feeRequest.isQueryRestartable());
            query.setHandLogEnables(feeRequest.isHandLogEnabled());
            query.setFeeAuditType(feeRequest.getFeeAuditType());
            query.setFeeComputationStyle(feeRequest.getFeeComputationStyle());
            query.setFeeComputationMode(feeRequest.getFeeComputationMode());
            query.setFeeComputationType(feeRequest.getFeeComputationType());
            query.setCorUid(feeRequest.getCorUid());
            return query;
        }

        /**
         * @param record
         * @return
         * @throws Exception
         */
        public int logVehicleBaseFee(VehicleFeeBaseRecord record)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.logVehicleBaseFee(record);
        }

        public InterestReateObj[] logLatePenaltyOrInterestFee(DateTime startDate, DateTime endDate)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.logLatePenaltyOrInterestFee(startDate, endDate);
        }

        public LateInterestOrPenaltyRequest getVehInterestRecord(int can, int fleetNbr, int fleetExpYear, int fleetExpMonth, int supplement, string vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getVehInterestRecord(can, fleetNbr, fleetExpYear, fleetExpMonth, supplement, vehId);
        }

        public void setVehInterestRecord(LateInterestOrPenaltyRequest late)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.setVehInterestRecord(late);
        }

        /**
         * @return void.
         * @throws Exception
         */
        public void setVehSupFeePenalty(int can, int fleetNbr, int fleetExpYear, int fleetExpMonth, int supplement, string vehId, String admFeeType, double admFeeMoney)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.setVehSupFeePenalty(can, fleetNbr, fleetExpYear, fleetExpMonth, supplement, vehId, admFeeType, admFeeMoney);
        }

        /**
         * @return bool value.
         * @throws Exception
         */
        public bool getVehSupFee(int can, int fleetNbr, int fleetExpYear, int fleetExpMonth, int supplement, string vehId, String feeType)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            bool hasVehSupFee = dao.getVehSupFee(can, fleetNbr, fleetExpYear, fleetExpMonth, supplement, vehId, feeType);
            return hasVehSupFee;
        }

        /**
         * @return double value.
         * @throws Exception
         */
        public double getAdminFees(String adminFeeType, String juris, DateTime date)
        {
            // This single-type overload takes a DateTime directly and returns a double, unlike the
            // list overloads above, which format the date first and return a dictionary of
            // decimals.
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            double money = dao.getAdminFees(adminFeeType, juris, date);
            return money;
        }

        /**
         * Method that would return the supplement type of a supplement based on the
         * timestamp changes in bdf tables unlike
         * {@link #getSupType(Query query)} which uses query object
         * 
         * @param request
         *            the parameters to seek a match for the supplement type
         * @return string the supplement type "UA","EC","EA","AU","TFOC","JD","BR"
         *         etc
         */
        public string determineSupTypeForErrorCorrection(FeeRequest request)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.determineSupTypeForErrorCorrection(request);
        }

        /**
         * For Trailers, Populate Bill Receipt Date into VehicleBase Object
         * 
         * @param vehiclebase Object
         * @see com.welvidex.feecalc.busobj.Query
         */
        public void setTrailerBillReceiptDate(VehicleBase vehiclebase,
                Query query)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.setTrailerBillReceiptDate(vehiclebase, query);
        }

        /**
         * Return Admin Fees: AVS, MRS, AJU Return(s) Admin Fees for all on-line
         * jurisdictions; Excluding IRP, WPM, BC, QC, and CSF Jurisdictions.
         * 
         * @return List<string>
         * @throws Exception
         */
        public List<string> getAdminFeesForAJU()
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getAdminFeesForAJU();
        }

        public string getFleetPhysicalAddrCounty(int accountNo, int fleetNo,
                int fltExpYear, int fltExpMonth)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getFleetPhyAddrCounty(accountNo, fleetNo, fltExpYear,
                    fltExpMonth);
        }

        /**
         * Gets total Credit Amount applied for the Vehicle - LIC03
         * 
         * @param accountNo,
         *            fleetNo, flExpYear, flExpMonth, supNbr, vehId
         * @return decimal
         */
        public decimal getCountyCreditVehSup(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getCountyCreditVehSup(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr, vehId);
        }

        /**
         * Gets total Credit Amount From Distribution applied for the Vehicle - LIC03
         * 
         * @param accountNo,
         *            fleetNo, flExpYear, flExpMonth, supNbr, vehId
         * @return Dictionary<string, decimal> containing the fee and the amount
         */
        public Dictionary<string, decimal> getCountyCreditVehSupDistributed(int accountNo, int fleetNo,
            int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getCountyCreditVehSupDistributed(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr, vehId);
        }

        /**
         * Gets total Credit Amount applied for the Vehicle - LIC03
         * 
         * @param accountNo,
         *            fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid
         * @return decimal
         */
        public decimal getCountyCreditVehSupForErrorCorrection(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getCountyCreditVehSupForErrorCorrection(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr, vehId, corUid);
        }

        /**
         * Gets total Credit Amount applied for the Vehicle - LIC02
         * 
         * @param accountNo,
         *            fleetNo, flExpYear, flExpMonth, supNbr, vehId
         * @return decimal
         */
        public decimal getPermitCreditVehSup(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getPermitCreditVehSup(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr, vehId);
        }

        /**
         * Gets total Credit Amount applied for the specified vehicle - LIC02
         * 
         * @param accountNo, fleetNo, flExpYear, flExpMonth, supNbr and vehId
         * @return Dictionary<string, decimal> containing the fee and the amount
         */
        public Dictionary<string, decimal> getPermitCreditVehSupDictionary(int accountNo, int fleetNo, 
            int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getPermitCreditVehSupDictionary(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr, vehId);
        }

        /**
         * Gets total Credit Amount applied for the Vehicle - LIC02
         * 
         * @param accountNo,
         *            fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid
         * @return decimal
         */
        public decimal getPermitCreditVehSupForErrorCorrection(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getPermitCreditVehSupForErrorCorrection(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr, vehId, corUid);
        }

        /**
         * Gets total Credit Amount applied for the Vehicle – LIC02 for error correction
         * vehilces.
         * 
         * @param accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId and corUid
         * @return Dictionary<string, decimal> containing the fee and the amount
         */
        public Dictionary<string, decimal> getPermitCreditVehSupDictionaryForErroCorrection(int accountNo, int fleetNo, 
            int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getPermitCreditVehSupDictionaryForErroCorrection(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr, vehId, corUid);
        }

        /**
         * Gets sum of LIC02 and LIC03 applied for the Vehicle
         * 
         * @param accountNo,
         *            fleetNo, flExpYear, flExpMonth, supNbr, vehId
         * @return decimal
         */
        public decimal getTotalVehFees(int accountNo, int fleetNo, int flExpYear,
                int flExpMonth, int supNbr, int vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getTotalVehFees(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId);
        }

		public decimal getTotalVehRegFees2(int accountNo, int fleetNo, int flExpYear,
                int flExpMonth, int supNbr, int vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getTotalVehRegFees2(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId);
        }
        
        /**
         * Gets sum of LIC02 and LIC03 applied for the Vehicle - for error correction
         * 
         * @param accountNo,
         *            fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid
         * @return decimal
         */
        public decimal getTotalVehFeesForErrorCorrection(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getTotalVehFeesForErrorCorrection(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr, vehId, corUid);
        }

		public decimal getTotalVehRegFees2ForErrorCorrection(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getTotalVehRegFees2ForErrorCorrection(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr, vehId, corUid);
        }
        
        /**
         * Updates supp_amt with credit applied for the Vehicle
         * 
         * @param accountNo,
         *            fleetNo, flExpYear, flExpMonth, supNbr, vehId
         * @return void
         */
        public void updateVehSuppForExternalCredit(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, decimal originalAmount = 0)
        {
            // originalAmount defaults to 0 when the caller does not supply it. The value is passed
            // on to the DAO unchanged.
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.updateVehSuppForExternalCredit(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, amountToUpdate, originalAmount);
        }

        /**
         * Updates supp_amt with credit applied for the Vehicle - for error correction
         * 
         * @param accountNo,
         *            fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid
         * @return void
         */
        public void updateVehSuppForExternalCreditForErrorCorrection(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, decimal originalCredit = 0)
        {
            // originalCredit defaults to 0 and, like corUid, is passed through unchanged.
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.updateVehSuppForExternalCreditForErrorCorrection(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid, amountToUpdate, originalCredit);

        }

        /**
         * Updates supp_permit_amt and clr_permit_nbr with credit applied for the
         * Vehicle
         * 
         * @param accountNo,
         *            fleetNo, flExpYear, flExpMonth, supNbr, vehId
         * @return void
         */
        public void updateVehSuppForPermitCredit(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, string permitNumber = "")
        {
            // permitNumber defaults to an empty string when not given.
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.updateVehSuppForPermitCredit(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, amountToUpdate, permitNumber);
        }

        /**
         * Updates supp_permit_amt and clr_permit_nbr with credit applied for the
         * Vehicle - for error correction
         * 
         * @param accountNo,
         *            fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid
         * @return void
         */
        public void updateVehSuppForPermitCreditForErrorCorrection(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, string permitNumber = "")
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.updateVehSuppForPermitCreditForErrorCorrection(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid, amountToUpdate, permitNumber);
        }

        /**
         * Gets Credit amounts applied internally by the system
         * 
         * @param accountNo,
         *            fleetNo, flExpYear, flExpMonth, supNbr, vehId
         * @return VehicleCredit
         */
        public VehicleCredit getInternalCreditAmount(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getInternalCreditAmount(accountNo, fleetNo, flExpYear,
                flExpMonth, supNbr, vehId);
        }

        /**
         * Gets Credit amounts applied internally by the system - for error correction
         *
         * @param accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid
         * @return VehicleCredit
         */
        public VehicleCredit getInternalCreditAmountForErrorCorrection(int accountNo, int fleetNo,
            int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getInternalCreditAmountForErrorCorrection(accountNo, fleetNo, flExpYear,
                flExpMonth, supNbr, vehId, corUid);
        }

        /**
         * Updates internal credit amounts applied by the system
         * 
         * @param accountNo,
         *            fleetNo, flExpYear, flExpMonth, supNbr, vehId
         * @return void
         */
        public void updateInternalCreditAmount(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.updateInternalCreditAmount(accountNo, fleetNo, flExpYear,
                flExpMonth, supNbr, vehId, amountToUpdate);
        }

        public void insertIntoSuppFee(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId,
                String adminFeeType, decimal amountToUpdate, String userId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.insertIntoSuppFee(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId,
            adminFeeType, amountToUpdate, userId);
        }

        /**
         * @param record
         * @return
         * @throws Exception
         */
        public int logVehicleCorBaseFee(VehicleFeeBaseRecord record) {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.logVehicleCorBaseFee(record);
        }

        /**
         * Tells if the Fleet has Power Units with Weight LIC 03
         * 
         * @param accountNo,
         *            flExpYear
         * @return boolean
         */
        public bool getPowerUnitsWeight(int accountNo, int flExpYear)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getPowerUnitsWeight(accountNo, flExpYear);
        }

        /**
         * Gets Vehicle information for added vehicles
         * 
         * @param query
         * @param vehId
         * @return Dictionary of vehicle characteristics
         */
        public Dictionary<string, Object> getVehInfoWhenAdded(Query query, string vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getVehInfoWhenAdded(query, vehId);
        }

        /**
         * Gets fees charged in previous supplements
         * 
         * @param accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, baseJuris
         * @return List of fees
         */
        public List<double> getPreviousSupplementCMVFees(int accountNo, int fleetNo,
            int flExpYear, int flExpMonth, int supNbr, int vehId, string baseJuris)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getPreviousSupplementCMVFees(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, baseJuris);
        }

        /**
         * Gets fees charged in previous supplements and return totals by fee type
         *     
         * 
         * @param accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId
         * @return List of fee totals
         */
        public List<double> getPreviousSupplementCMVFeesVINCorrection(int accountNo, int fleetNo,
            int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getPreviousSupplementCMVFeesVINCorrection(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId);
        }

        /**
         * @param query
         * @param vehicleId
         * @param jur
         * @param feeType
         * @param feeM
         * @param creditM
         * @param excessCreditM
         * @return
         * @throws Exception
         */
        public int logVehicleSpecialFee(Query query, int vehicleId, string jur, String feeType,
                double feeM, double creditM, double excessCreditM) {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            int res = 0;
            // The initial 0 is always overwritten by the DAO result.
            res = dao.logVehicleSpecialFee(query, vehicleId, jur, feeType, feeM, creditM, excessCreditM);
            return res;
        }

        /**
         * @param query
         * @param vehicleId
         * @param jur
         * @param feeType
         * @param feeM
         * @param creditM
         * @return
         * @throws Exception
         */
        public int logVehicleErrorCorrectionAuditSpecialFee(Query query, int vehicleId, string jur, String feeType,
                double feeM, double creditM) {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            int res = 0;
            // The initial 0 is always overwritten by the DAO result.
            res = dao.logVehicleErrorCorrectionAuditSpecialFee(query, vehicleId, jur, feeType, feeM, creditM);
            return res;
        }

        /**
         * Checks to see if a Paid supplement exists for an added vehicle (defect
         * 4375)
         * 
         * @param accountNbr
         * @param fltNbr
         * @param fltExpYear
         * @param vehId
         * @return
         */
        public bool isPaidSupplementFoundForVehicle(int accountNbr, int fltNbr, int fltExpYear, int vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            bool bReturn = dao.isPaidSupplementFoundForVehicle(accountNbr, fltNbr, fltExpYear, vehId);
            return bReturn;
        }

        /**
         * Checks whether the vehicle was deleted in the Supplement based on Base vehicle fee details
         * records.
         * 
         * @param accountNbr
         * @param fltNbr
         * @param fltExpYear
         * @param fltExpMn
         * @param vehId
         * @return true if the vehicle was deleted
         */
        public bool checkVehicleDeletedInBaseSupplement(int accountNbr, short fltNbr, short fltExpYear, short fltExpMn, int vehId)
        {
            // The fleet number and expiry parts are shorts here, while most other methods take
            // ints, so callers must narrow them.
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            bool bReturn = dao.checkVehicleDeletedInBaseSupplement(accountNbr, fltNbr, fltExpYear, fltExpMn, vehId);
            return bReturn;
        }

        /**
         * Check if vehicle has been deleted within current fleet as of the end_effecti_dt
         * @param accountNbr
         * @param fltNbr
         * @param fltExpYear
         * @param fltExpMn
         * @param vehId
         * @return
         */
        public bool isVehicleDeleted(int accountNbr, short fltNbr, short fltExpYear, short fltExpMn, int vehId)
        {
            // The fleet number and expiry parts are shorts here, as in
            // checkVehicleDeletedInBaseSupplement.
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            bool bReturn = dao.isVehicleDeleted(accountNbr, fltNbr, fltExpYear, fltExpMn, vehId);
            return bReturn;
        }

        public decimal getTotalVehFeesStatePlate(int accountNo, int fleetNo, int flExpYear,
                int flExpMonth, int supNbr, int vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getTotalVehFeesStatePlate(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId);
        }

        public decimal getTotalVehFeesForErrorCorrectionStatePlate(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getTotalVehFeesForErrorCorrectionStatePlate(accountNo, fleetNo, flExpYear, 
                flExpMonth, supNbr, vehId, corUid);
        }

        public decimal getStatePlateCreditVehSup(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getStatePlateCreditVehSup(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr, vehId);
        }

        public decimal getStatePlateCreditVehSupForErrorCorrection(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getStatePlateCreditVehSupForErrorCorrection(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr, vehId, corUid);
        }

        public void updateVehSuppForStatePlateCredit(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.updateVehSuppForStatePlateCredit(accountNo, fleetNo, flExpYear, flExpMonth,
                    supNbr, vehId, amountToUpdate);
        }

        public void updateVehSuppForStatePlateCreditForErrorCorrection(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.updateVehSuppForStatePlateCreditForErrorCorrection(accountNo, fleetNo, flExpYear, flExpMonth,
                    supNbr, vehId, corUid, amountToUpdate);
        }

        /**
         * Method that returns the processed date of base jurisdiction fee
         */
        public DateTime getBaseJurFeeCompDate(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getBaseJurFeeCompDate(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr);
        }

        /**
         * Method that returns the expiry date of county plate
         */
        public DateTime getCountyPlateExpDate(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getCountyPlateExpDate(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr, vehId);
        }

        /**
         * Method that returns the expiry date of county plate
         */
        public DateTime getCountyPlateExpDateForErrorCorrection(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getCountyPlateExpDateForErrorCorrection(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr, vehId, corUid);
        }

        public decimal getDistrictTax(int taxDistrictId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getDistrictTax(taxDistrictId);
        }

        public JurisWeightMap getJurisWeightMapInKg(Query query, int wgtGrpNbr, string type)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getJurisWeightMapInKg(query, wgtGrpNbr, type);
        }

        public int getMaxVehWeightByVehType(StaggeredFeeRequest request)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getMaxVehWeightByVehType(request);
        }

        public decimal getCountyStateCreditVehSup(int accountNo, int fleetNo, int flExpYear,
            int flExpMonth, int supNbr, int vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getCountyStateCreditVehSup(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr, vehId);
        }

        public decimal getCountyStateCreditVehSupForErrorCorrection(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getCountyStateCreditVehSupForErrorCorrection(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr, vehId, corUid);
        }

        public void updateVehSuppForExternalStateCredit(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, decimal originalAmount = 0)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            // originalAmount defaults to 0, matching the county credit overload.
            dao.updateVehSuppForExternalStateCredit(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, amountToUpdate, originalAmount);
        }

        public void updateVehSuppForExternalStateCreditForErrorCorrection(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, decimal originalCredit = 0)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.updateVehSuppForExternalStateCreditForErrorCorrection(accountNo, fleetNo, flExpYear, flExpMonth, supNbr,
                    vehId, corUid, amountToUpdate, originalCredit);
        }

        /**
         * Method to get details of the vehicle in old fleet which qualifies
		 * residence indicator, rural indicator and carrier vehicle type for
		 * farm plate pairing TILL EODWK
         * 
         * @param query
         *        {@link Query}
         * @param oldFleetBase
         *        {@link FleetBase}
         * @param vehId
         *        {@link int}
         * 
         * @return vehicle details {@link VehicleBase}
		 */
        public VehicleBase getOldVehicleWeight_RWC_CVF(Query query, FleetBase oldFleetBase, int vehId) {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getOldVehicleWeight_RWC_CVF(query, oldFleetBase, vehId);
        }
        
        /**
         * Method to fetch fleet information from the base fleet (used for getting
         * the new base fleet working by workthrough) at the time of the vehicle base fee
         * snap-shot.<br>
         * Will look back at the acct_fleet_vehicle view.
         *
         * @param accNbr
         * @param fltNbr
         * @param expMM
         * @param expCCYY
         *
         * @return populated fleet dto else null
         */
		public FleetBase fetchFleetDtoPreviousYear(int accNbr, int fltNbr, int expMM, int expCCYY) {
			MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
			return dao.fetchFleetDtoPreviousYear(accNbr, fltNbr, expMM,	expCCYY);
        }

        /**
         * Get Vehicle info for vehicle last added in the supplement
         * @param flExpYear
         * @param vehId
         * @param vehOwnerNbr
         * @return
         */
        public List<Dictionary<string, Object>> getVehInfoWhenAdded(
                int flExpYear, string vehId, string vehOwnerNbr) {
        	// This overload is keyed by expiry year, vehicle id and owner number rather than by
        	// query, and returns one dictionary per matching row.
        	MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
        	return dao.getVehInfoWhenAdded(flExpYear, vehId, vehOwnerNbr);
		}

        /**
         * Get the vehicle information for the vehicle deleted in the supplement
         * @param account_nbr
         * @param fl_Nbr
         * @param fl_exp_year
         * @param fl_exp_mm
         * @param sup_nbr
         * @param veh_id
         * @return
         */
        public Dictionary<string, Object> getVehInfoWhenDeleted(int account_nbr, int fl_Nbr, int fl_exp_year, int fl_exp_mm, int sup_nbr, string veh_id)
        {
        MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
        return dao.getVehInfoWhenDeleted(account_nbr, fl_Nbr, fl_exp_year, fl_exp_mm, sup_nbr, veh_id);
        }


		public decimal getMlgDetails(int accountNbr, int fleetNbr,
                int fleetExpiryCCYY, int fleetExpiryMonth, int supplementNbr)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getMlgDetails(accountNbr, fleetNbr, fleetExpiryCCYY, fleetExpiryMonth, supplementNbr);
        }

		/// <summary>
		/// lstPrevSupVehEffExpDt is filled by the DAO call, and the caller gets it back alongside
		/// the returned fee.
		/// </summary>
		public decimal getPrevSuppBaseVehFee(Query query, 
                int accountNbr, int fleetNbr,
                int fleetExpiryCCYY, int fleetExpiryMonth, int supplementNbr,
                string vehId, out List<object> lstPrevSupVehEffExpDt)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getPrevSuppBaseVehFee(query, accountNbr, fleetNbr, fleetExpiryCCYY, fleetExpiryMonth, supplementNbr, vehId, out lstPrevSupVehEffExpDt);
        }

		public decimal getPrevSuppVehCreditConsumed(int accountNbr, int fleetNbr,
                int fleetExpiryCCYY, int fleetExpiryMonth, int supplementNbr,
                string vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getPrevSuppVehCreditConsumed(accountNbr, fleetNbr, fleetExpiryCCYY, fleetExpiryMonth, supplementNbr, vehId);
        }

        /**
         * Gets Base vehicle fees distributed and the corresponding earlier account
         * 
         * @param accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId
         * @return Dictionary<string, decimal> containing the earlier account and the fee distribution
         */
        public Dictionary<string, decimal> getBaseVehFeeDistributed(int accountNo, int fleetNo,
            int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getBaseVehFeeDistributed(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr, vehId);
        }

        /**
         * Updates supp_amt of credit distribution records for the Vehicle
         * 
         * @param accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId
         * @return void
         */
        public void updateVehSuppForExternalCreditDistributed(int accountNo, int fleetNo,
        int flExpYear, int flExpMonth, int supNbr, int vehId, Dictionary<string, decimal> amountsToUpdate)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.updateVehSuppForExternalCreditDistributed(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, amountsToUpdate);
        }

        /**
         * Gets total LIC03 distributed applied for the Vehicle - for error correction
         * 
         * @param accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid
         * @return Dictionary<string, decimal> containing the earlier account and the credit amount
         */
        public Dictionary<string, decimal> getCountyCreditVehSupForErrorCorrectionDistributed(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getCountyCreditVehSupForErrorCorrectionDistributed(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr, vehId, corUid);
        }

        /**
         * Gets Base vehicle fees distributed and the corresponding earlier account for error correction
         *
         * @param accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid
         * @return Dictionary<string, decimal> containing the earlier account and the fee distribution
         */
        public Dictionary<string, decimal> getBaseVehFeeErrorCorrectionDistributed(int accountNo, int fleetNo,
            int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getBaseVehFeeErrorCorrectionDistributed(accountNo, fleetNo, flExpYear,
                    flExpMonth, supNbr, vehId, corUid);
        }

        /**
         * Updates supp_amt of credit distribution records for the Vehicle - error correction
         * 
         * @param accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid
         * @return void
         */
        public void updateVehSuppForExternalCreditForErrorCorrectionDistributed(int accountNo, int fleetNo,
                int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, Dictionary<string, decimal> amountsToUpdate)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            dao.updateVehSuppForExternalCreditForErrorCorrectionDistributed(accountNo, fleetNo, flExpYear, flExpMonth,
                    supNbr, vehId, corUid, amountsToUpdate);
        }

        /**
         * Gets latest BILL_RECEIPT_DATE for all vehicles in supplement
         * 
         * @param query
         * @param vehId
         * @return Dictionary of bill receipt details
         */
        public Dictionary<string, Object> getOldBillReceiptDate(Query query, string vehId)
        {
            MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();
            return dao.getOldBillReceiptDate(query, vehId);
        }


    }
}
