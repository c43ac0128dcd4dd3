/*
 * Serves the vehicle query service's mainframe inquiry and cancel entry points, a set of
 * single-DAO lookups, and the Polk batch export. Most public methods follow one pattern: log
 * entry, call one injected DAO or query service, and on any exception log it as fatal and throw a
 * new Exception whose message names the method and which keeps the original as its inner
 * exception. fetchPolkBatch reads daily CVIEW rows for a date range and adds the client's business
 * name and registration address to each row. It then formats each row as a fixed-width
 * 628-character record, using GetServiceTypeCode for column 21, and writes all records to a
 * timestamped file. Record counts and progress text are reported through the caller's
 * BatchResponse. getName1Name2ForMainframe is a standalone static helper that splits a registrant
 * name into two mainframe name fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;

using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPUICOutbound.Standard.Service.IQuery;
using System.Text;
using Utility.Standard.Vo.Enterprise;
using System.Xml.Serialization;
using System.Xml.Schema;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class VehicleQueryService : IVehicleQueryService
    {
        /// <summary>
        /// Builds one separator-joined name from the two fleet name parts, then splits it into a
        /// 20-character Name1 and a Name2 that holds the overflow. The results come back through
        /// the ref parameters. The order of the parts and the separator depend on whether regType
        /// equals "I". Only the first 20 characters go into Name1, and a separator sitting at
        /// either side of the cut is dropped so neither half starts or ends with one.
        /// </summary>
        private static void getName1Name2ForMainframe(EntClientDto entClientDto, string FleetName1, string FleetName2, ref string Name, ref string Name1, ref string Name2)
        {
            // Trim runs before Replace, so only inner spaces become separators, and runs of spaces
            // turn into runs of separators. Example with regType "I", FleetName1 "SMITH" and
            // FleetName2 "JOHN": the result is "JOHN,SMITH". With any other regType, FleetName1
            // "ACME" and FleetName2 "TRUCKING" give "ACME;TRUCKING". When both parts are empty,
            // the lone joining space is trimmed away and Name is "".
            Name = (StringUtil.equalsIgnoreCase(entClientDto.regType, "I")) ? (FleetName2 + " " + FleetName1).Trim().Replace(' ', ',')
                                       : (FleetName1 + " " + FleetName2).Trim().Replace(' ', ';');
            // Name1 is the first 20 characters of Name, or the whole of Name when it is shorter. A
            // blank Name gives an empty Name1.
            Name1 = StringUtil.isBlank(Name) ? string.Empty : Name.Length > 20 ? Name.Substring(0, 20) : Name;
            StringBuilder sb = new StringBuilder(Name1);
            if (Name1.Length > 0)
            {
                sb[Name1.Length - 1] = ' ';
            }
            // Example: the 20-character prefix "ABCDEFGHIJKLMNOPQRS;" ends in ';', so Name1
            // becomes "ABCDEFGHIJKLMNOPQRS " with the separator replaced by a trailing space, and
            // its length stays 20.
            Name1 = (Name1.EndsWith(";") || Name1.EndsWith(",")) ? sb.ToString() : Name1;

            // Name2 gets a value only when Name is longer than 20 characters; otherwise it is set
            // to empty.
            if (Name.Length > 20)
            {
                Name2 = Name.Substring(20);
                Name2 = (Name2.StartsWith(";") || Name2.StartsWith(",")) ? Name.Substring(21) : Name2;
            }
            else { Name2 = string.Empty; }
        }
        /// <summary>
        /// Looks up the USDOT address-change record for one fleet supplement, identified by
        /// account, fleet expiry year and month, fleet number, supplement number and USDOT number.
        /// Whatever the DAO returns is passed back unchanged, including null.
        /// </summary>
        public UsdotAddrChangeDto getMcsIrUsdotAddrChangeDto(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr, int usdotNbr)
        {
            logger.debug("Entering VehicleQueryService.getMcsIrUsdotAddrChangeDto()");
            UsdotAddrChangeDto usdotAddrChangeDto = null;
            try
            {
                usdotAddrChangeDto = _usdotAddrChangeDao.getMcsIrUsdotAddrChangeDto(accountNbr, flExpCcyy, flExpMm, flNbr, supNbr, usdotNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.getMcsIrUsdotAddrChangeDto():" + ex.Message);
                // The thrown message copies only ex.Message. The full exception, with its stack,
                // is still reachable as the inner exception.
                throw new Exception("Exception in VehicleQueryService.getMcsIrUsdotAddrChangeDto():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getMcsIrUsdotAddrChangeDto()");
            return usdotAddrChangeDto;
        }

        public AppErrors mainframeInquiriesForPrePayment(List<EntInvoiceDto> entInvoiceDtos)
        {
            logger.debug("Entering VehicleQueryService.mainframeInquiriesForPrePayment()");
            AppErrors appErrors = new AppErrors();
            return appErrors;
        }

        public AppErrors mainframeInquiriesForBilling(SupplementDto supplementDto)
        {
            logger.debug("Entering VehicleQueryService.mainframeInquiriesForBilling()");
            AppErrors appErrors = new AppErrors();
            try
            {
                // Delegates to the private billing and pre-payment inquiry with straightRenewal
                // and callCview both false. The AppErrors it returns is merged into this method's
                // own collection.
                appErrors.addAppErrors(mainframeInquiries4Billing_PrePayment(supplementDto, false, false));
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.mainframeInquiriesForBilling() : ", ex);
                throw new Exception("Exception at VehicleQueryService.mainframeInquiriesForBilling() : " + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.mainframeInquiriesForBilling()");
            return appErrors;
        }

        /// <summary>
        /// The true defaults for straightRenewal and callCview apply only to callers that leave the
        /// arguments out. mainframeInquiriesForBilling passes false for both.
        /// </summary>
        private AppErrors mainframeInquiries4Billing_PrePayment(SupplementDto supplementDto, bool straightRenewal = true, bool callCview = true)
        {
            logger.debug("Entering VehicleQueryService.mainframeInquiries4Billing_PrePayment()");
            AppErrors appErrors = new AppErrors();
            return appErrors;
        }

        public AppErrors mainframeInquiriesForBillingCor(SupplementDto supplementDto)
        {
            logger.debug("Entering VehicleQueryService.mainframeInquiriesForBillingCor()");
            AppErrors appErrors = new AppErrors();
            return appErrors;
        }

        public AppErrors mainframeInquiriesForPrePaymentCor(List<EntInvoiceDto> entInvoiceDtos)
        {
            logger.debug("Entering VehicleQueryService.mainframeInquiriesForPrePaymentCor()");
            AppErrors appErrors = new AppErrors();
            logger.debug("Exiting VehicleQueryService.mainframeInquiriesForPrePaymentCor()");
            return appErrors;
        }

        private AppErrors mainframeInquiries4Billing_PrePaymentCorr(SupplementDto supplementDto, SupplementDto CorsupplementDto, int uid)
        {
            logger.debug("Entering VehicleQueryService.mainframeInquiries4Billing_PrePaymentCorr()");
            AppErrors appErrors = new AppErrors();
            logger.debug("Exiting VehicleQueryService.mainframeInquiries4Billing_PrePaymentCorr()");
            return appErrors;
        }

        /// <summary>
        /// Passes the date range and the county array to the DAO as given and returns its DataSet.
        /// Any DAO failure surfaces as a wrapped Exception.
        /// </summary>
        public DataSet fetchCountyTaxAmt(DateTime fromDate, DateTime toDate, string[] counties)
        {
            logger.debug("Entering fetchCountyTaxAmt()");
            DataSet ds = null;
            try
            {
                ds = _vehicleDao.fetchCountyTaxAmt(fromDate, toDate, counties);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.fetchCountyTaxAmt()  ", ex);
                throw new Exception("Exception at VehicleQueryService.fetchCountyTaxAmt() " + ex.Message, ex);
            }
            logger.debug("Exiting fetchCountyTaxAmt()");
            return ds;
        }

        /// <summary>
        /// Returns the DHBTF fee rows that the DAO selects for the date range, supplement type and
        /// user id. A null DAO result is passed through.
        /// </summary>
        public List<DhbtfVo> getVehSupFeeForDHBTF(DateTime startDate, DateTime endDate, string supplementType, string userId)
        {
            logger.debug("Entering VehicleQueryService.getVehSupFeeForDHBTF()");
            List<DhbtfVo> result = null;
            try
            {
                result = _vehSupFeeDao.getVehSupFeeForDHBTF(startDate, endDate, supplementType, userId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.getVehSupFeeForDHBTF():" + ex);
                throw new Exception("Exception in VehicleQueryService.getVehSupFeeForDHBTF():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getVehSupFeeForDHBTF()");

            return result;
        }

        public UICOutput mainframeVehicleRegistrationCancel(RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto,
                    EntClientDto entClientDto, FleetDto fleetDto)
        {
            logger.debug("Entering VehicleQueryService.mainframeVehicleRegistrationCancel()");
            UICOutput uICOutput = null;
            logger.debug("Exiting VehicleQueryService.mainframeVehicleRegistrationCancel()");
            return uICOutput;
        }

        public Dictionary<string, List<decimal>> getVehicleFeesForAllJuris(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering VehicleQueryService.getVehicleFeesForAllJuris()");
            Dictionary<string, List<decimal>> dtoList = new Dictionary<string, List<decimal>>();
            try
            {
                // The empty dictionary created above is replaced by the DAO's result, so callers
                // get exactly what the DAO returns. The empty dictionary survives only when the
                // DAO call never completes, and in that case an exception is thrown anyway.
                dtoList = _vehicleFeeDao.getVehicleFeesForAllJuris(fromDate, toDate);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.getVehicleFeesForAllJuris():" + ex);
                throw new Exception("Exception in VehicleQueryService.getVehicleFeesForAllJuris():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getVehicleFeesForAllJuris()");

            return dtoList;
        }

        public decimal getMTAFeesByDate(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering VehicleQueryService.getMTAFeesByDate()");
            decimal mtaAmount = 0;

            try
            {
                // Stays 0 only when the DAO call throws, in which case the method rethrows instead
                // of returning.
                mtaAmount = _vehicleFeeDao.getMTAFeesByDate(fromDate, toDate);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.getMTAFeesByDate():" + ex);
                throw new Exception("Exception in VehicleQueryService.getMTAFeesByDate():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getMTAFeesByDate()");

            return mtaAmount;
        }

        public List<VehicleSelectionDto> fetchFleetVehicleSelectionDtos(string SortExpression, SortDirection SortDirection,
                                        int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNbr, int pageSize,
                                        string unitNO, string vin, string plateNo, ref int totalCount)
        {
            logger.debug("Entering VehicleQueryService.fetchFleetVehicleSelectionDtos()");
            List<VehicleSelectionDto> fetchFleetVehicleSelectionDto = null;
            try
            {
                // Sorting, paging and the unit, VIN and plate filters all go straight to the DAO.
                // totalCount is passed by ref, so the caller's variable receives whatever total
                // the DAO sets, alongside the returned page of rows.
                fetchFleetVehicleSelectionDto = _vehicleSupplementDao.fetchFleetVehicleSelectionDtos(SortExpression, SortDirection, accountNbr,
                                                   fleetNo, fleetExpYear, fleetExpMonth, suppNo, pageNbr, pageSize, unitNO, vin, plateNo, ref totalCount);
            }
            catch (Exception ex)
            {

                logger.fatal("Exception in VehicleQueryService.fetchFleetVehicleSelectionDtos():" + ex);
                throw new Exception("Exception in VehicleQueryService.fetchFleetVehicleSelectionDtos():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.fetchFleetVehicleSelectionDtos()");
            return fetchFleetVehicleSelectionDto;
        }

        public int getPageNoFleetVehicleSelectionDtos(string SortExpression, SortDirection SortDirection,
                                        int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNbr, int pageSize,
                                        string unitNO, string vin, string plateNo, ref int totalCount)
        {
            logger.debug("Entering VehicleQueryService.getPageNoFleetVehicleSelectionDtos()");
            try
            {
                // The caller's pageNbr argument is sent to the DAO and then overwritten with the
                // page number the DAO returns, which is what this method gives back. totalCount is
                // filled through ref in the same way as in fetchFleetVehicleSelectionDtos.
                pageNbr = _vehicleSupplementDao.getPageNoFleetVehicleSelectionDtos(SortExpression, SortDirection, accountNbr,
                                                   fleetNo, fleetExpYear, fleetExpMonth, suppNo, pageNbr, pageSize,
                                               unitNO, vin, plateNo, ref totalCount);
            }
            catch (Exception ex)
            {

                logger.fatal("Exception in VehicleQueryService.getPageNoFleetVehicleSelectionDtos():" + ex);
                throw new Exception("Exception in VehicleQueryService.getPageNoFleetVehicleSelectionDtos():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getPageNoFleetVehicleSelectionDtos()");
            return pageNbr;
        }
        public void fetchFleetVehicleSelectionDtosCount(string SortExpression, SortDirection SortDirection,
                                        int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, ref int totalNbr,
                                        string unitNO, string vin, string plateNo)
        {
            logger.debug("Entering VehicleQueryService.fetchFleetVehicleSelectionDtosCount()");
            try
            {
                // Returns nothing directly. The count reaches the caller only through the ref
                // totalNbr argument that the DAO updates.
                _vehicleSupplementDao.fetchFleetVehicleSelectionDtosCount(SortExpression, SortDirection, accountNbr,
                                                   fleetNo, fleetExpYear, fleetExpMonth, suppNo, ref totalNbr, unitNO, vin, plateNo);
            }
            catch (Exception ex)
            {

                logger.fatal("Exception in VehicleQueryService.fetchFleetVehicleSelectionDtosCount():" + ex);
                throw new Exception("Exception in VehicleQueryService.fetchFleetVehicleSelectionDtosCount():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.fetchFleetVehicleSelectionDtosCount()");
        }
        public decimal getBaseVehicleFeesForNY(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, int vehID)
        {
            logger.debug("Entering VehicleQueryService.getBaseVehicleFeesForNY()");
            decimal vehicleBaseFee = 0.00M;
            try
            {
                // The fee for one vehicle in one fleet supplement, keyed by account, fleet, fleet
                // expiry, supplement number and vehicle id. It stays 0.00 only when the DAO call
                // throws.
                vehicleBaseFee = _vehicleFeeDao.getBaseVehicleFeesForNY(accountNo, fleetNo, fltExpYear, fltExpMonth, supNbr, vehID);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.getBaseVehicleFeesForNY():" + ex);
                throw new Exception("Exception in VehicleQueryService.getBaseVehicleFeesForNY():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getBaseVehicleFeesForNY()");

            return vehicleBaseFee;
        }

        public List<BaseVehFeesDto> getBaseVehFeesDtos(int accountNbr, short fltNbr, short fltExpCcyy, short fltExpmnth, short supNbr)
        {
            logger.debug("Entering VehicleQueryService.getBaseVehFeesDtos()");
            List<BaseVehFeesDto> dtoList = new List<BaseVehFeesDto>();
            try
            {
                // Replaces the pre-built empty list with the DAO's list of base vehicle fees for
                // the fleet supplement.
                dtoList = _vehicleFeeDao.getBaseVehFeesDtos(accountNbr, fltNbr, fltExpCcyy, fltExpmnth, supNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.getBaseVehFeesDtos():" + ex);
                throw new Exception("Exception in VehicleQueryService.getBaseVehFeesDtos():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getBaseVehFeesDtos()");

            return dtoList;
        }

        public List<VehicleDto> fetchUnladenWgt(int accountNbr, short fleetNo, short fleetExpCcYy, short fleetExpMm, int WgtGrpNo)
        {
            logger.debug("Entering VehicleQueryService.fetchUnladenWgt()");
            List<VehicleDto> vehicles = new List<VehicleDto>();
            try
            {
                // Returns the vehicles the DAO finds for the fleet and the given weight group
                // number.
                vehicles = _vehicleDao.fetchUnladenWgt(accountNbr, fleetNo, fleetExpCcYy, fleetExpMm, WgtGrpNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.fetchUnladenWgt():" + ex);
                throw new Exception("Exception in VehicleQueryService.fetchUnladenWgt():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.fetchUnladenWgt()");
            return vehicles;
        }

        public VehicleSupplementDto fetchVehicleSupplementDetailsPrevSupp(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehicleId)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSupplementDetailsPrevSupp()");
            VehicleSupplementDto vehicleSupplementDto = null;
            try
            {
                // Forwards to the DAO's getVehicleSupplementDetailsPrevSupp. This looks up the
                // supplement details by account, fleet, fleet expiry and vehicle id; no supplement
                // number is passed.
                vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetailsPrevSupp(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, vehicleId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleSupplementDetailsPrevSupp() while fetching VehicleSupplement : ", ex);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleSupplementDetailsPrevSupp() while fetching VehicleSupplement : " + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleSupplementDetailsPrevSupp()");
            return vehicleSupplementDto;
        }

        public int getTEARNbrSeq()
        {
            int tearNbrSeq = 0;
            try
            {
                // Returns the next TEAR number value that the registrant DAO provides.
                tearNbrSeq = _registrantDao.getTEARNbrSeq();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.getTEARNbrSeq():" + ex);
                throw new Exception("Exception in VehicleQueryService.getTEARNbrSeq():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getTEARNbrSeq()");
            return tearNbrSeq;
        }

        public List<VehicleDto> getVehicleDtoByVinOrPlateNo(string vin, string plateNo, string unitNo)
        {
            logger.debug("Entering VehicleQueryService.getVehicleDtoByVinOrPlateNo()");
            List<VehicleDto> allVehicles = null;
            try
            {
                // The VIN, plate number and unit number are all forwarded, and the DAO decides how
                // they combine into a match.
                allVehicles = _vehicleDao.getVehicleDtoByVinOrPlateNo(vin, plateNo, unitNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.getVehicleDtoByVinOrPlateNo() while fetching VehicleSupplement : ", ex);
                throw new Exception("Exception at VehicleQueryService.getVehicleDtoByVinOrPlateNo() while fetching VehicleSupplement : " + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getVehicleDtoByVinOrPlateNo()");
            return allVehicles;
        }

        public DataSet findVehicleIfInIRP(string VIN, short Year)
        {
            logger.debug("Entering VehicleQueryService.findVehicleIfInIRP()");
            DataSet resultDS = new DataSet();
            try
            {
                // The DataSet created above is replaced by the DAO's result for this VIN and year.
                resultDS = _vehicleDao.findVehicleIfInIRP(VIN, Year);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.findVehicleIfInIRP() while fetching VehicleDetail : ", ex);
                throw new Exception("Exception at VehicleQueryService.findVehicleIfInIRP() while fetching VehicleDetail : " + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.findVehicleIfInIRP()");
            return resultDS;
        }

        /// <summary>
        /// Maps a vehicle service-type code to the single-character value written in column 21 of
        /// the Polk record. The four lists are tried in order, so the first list that matches
        /// decides the result. For example, "RWC" maps to "R", while a code found in none of the
        /// lists, or null, maps to an empty string.
        /// </summary>
        private string GetServiceTypeCode(string vehServiceType)
        {
            logger.info("Entering VehicleQueryService.fetchPolkBatch()");

            // Ws2012-00015
            string serviceno = string.Empty;
            // Each branch tests vehServiceType against a fixed set of codes through
            // StringUtil.equalsIgnoreCaseOr. Adding a code to the wrong list changes the letter
            // written for every vehicle with that code.
            if (StringUtil.equalsIgnoreCaseOr(vehServiceType, new string[] { "AAC", "AFL", "AFT", "AVE", "AXT", "VCT" }))
            {
                serviceno = "A";
            }
            else if (StringUtil.equalsIgnoreCaseOr(vehServiceType, new string[] { "RCC", "RST", "RTG", "CFF", "CFN", "CVF", "CVN", "CWT" }))
            {
                serviceno = "U";
            }
            else if (StringUtil.equalsIgnoreCaseOr(vehServiceType, new string[] { "AFF", "AXF", "DEV", "VCF" }))
            {
                serviceno = "D";
            }
            else if (StringUtil.equalsIgnoreCaseOr(vehServiceType, new string[] { "RWC" }))
            {
                serviceno = "R";
            }
            else
            {
                // Unmatched codes give an empty string, which reaches the one-character service
                // field at column 21 through StringUtil.rightPad.
                serviceno = string.Empty;
            }

            logger.info("Exiting from VehicleQueryService.GetServiceTypeCode()");
            return serviceno;
        }

        /// <summary>
        /// Runs in this order: fetch rows, build every record in memory, set the counts, make sure
        /// the dated folder exists, then write a single file. Nothing touches disk until all rows
        /// have been formatted. Progress text is appended to batchResponse.Info throughout, so the
        /// caller can read a trace of the run as well as the counts.
        /// </summary>
        public DataSet fetchPolkBatch(SessionContext context, DateTime fromDate, DateTime toDate, BatchResponse batchResponse)
        {
            logger.info("Entering VehicleQueryService.fetchPolkBatch()");

            batchResponse.Info.Append("Entering VehicleQueryService.fetchPolkBatch()");
            // Base output folder. A date-named subfolder and the file name are appended to it
            // later, only when there are rows to write.
            string location = Constants.ReportFolderPath.IRP.POLKFilePath;
            int counter = 0;
            DataSet ds = new DataSet();
            List<CViewXMLDailyDto> fetchData = new List<CViewXMLDailyDto>();
            try
            {
                counter = 0;
                // Reads the CVIEW daily rows whose dates fall within fromDate and toDate. Each row
                // becomes exactly one output record.
                fetchData = _cviewDailyDao.getT0022ForCview(fromDate, toDate).ToList();
                if (fetchData != null && fetchData.Count > 0)
                {
                    // Taken from the row count before any formatting starts. It is later used for
                    // both SuccessRecords and TotalRecords.
                    counter = fetchData.Count;
                    StringBuilder strContent = new StringBuilder();
                    foreach (CViewXMLDailyDto row in fetchData)
                    {
                        // Each row makes two extra lookups, one for the client by account number
                        // and one for its address. A large date range therefore costs about two
                        // service calls per record.
                        EntClientDto entClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(row.IrpAccountNumber);
                        // Requests the address for the row's account with type arguments "P" and
                        // "I", scoped to the row's fleet number and fleet expiry year.
                        AddressDto regAddressDto = _iAddressQueryService.getAddress(row.IrpAccountNumber, "P", "I",
                                                    row.FleetNumber, row.FleetExpireYear);
                        // The owner name, DBA name, street line and city are each cut to 30
                        // characters so that they fit the 30-wide fields in the record.
                        string OwnerName = entClientDto.bussClient.BussName.Length > 30 ? entClientDto.bussClient.BussName.Substring(0, 30) : entClientDto.bussClient.BussName;
                        string dba = row.DBAName.Length > 30 ? row.DBAName.Substring(0, 30) : row.DBAName;
                        string StreetName = regAddressDto.Line1.Length > 30 ? regAddressDto.Line1.Substring(0, 30) : regAddressDto.Line1;
                        string City = regAddressDto.CityDesc.Length > 30 ? regAddressDto.CityDesc.Substring(0, 30) : regAddressDto.CityDesc;
                        // Constants.getVehicleType turns BodyStyleInd into the code written in the
                        // one-character fields at columns 30 and 142.
                        string bodytype = Constants.getVehicleType(row.BodyStyleInd);
                        string line = string.Empty;
                        // Builds one fixed-width record of 59 fields; the trailing comments give
                        // each field's number and its 1-based columns, ending at 628. Each value
                        // is right-padded by StringUtil.rightPad to its width, and empty strings
                        // act as blank filler fields. Dates use Constants.DateFormat with '/'
                        // removed to fill 8 columns. PurchaseDate fills two fields, OwnerName
                        // three and dba two. Changing any width shifts every later column.
                        line = string.Empty
                            + StringUtil.rightPad(row.VIN, 20)    //1  //1-20
                            + StringUtil.rightPad(GetServiceTypeCode(row.ServiceTypeInd), 1)  //2      //21
                            + StringUtil.rightPad(row.SuppEffDate.ToString(Constants.DateFormat).Replace("/", ""), 8)//3 //22-29
                            + StringUtil.rightPad(bodytype, 1)  //4  //30
                            + StringUtil.rightPad(row.VehColor, 3)  //5  //31-33
                            + StringUtil.rightPad("", 3)    //6 //34-36
                            + StringUtil.rightPad(row.ModelMakeInd, 4)      //7 //37-40
                            + StringUtil.rightPad(row.ModelFuelTypeInd, 1)  //8 //41
                            + StringUtil.rightPad("", 2)    //9 //42-43
                            + StringUtil.rightPad(row.VehModel, 10) //10 //44-53
                            + StringUtil.rightPad(row.ModelYear, 4) //11 //54-57
                            + StringUtil.rightPad("", 5)//12   //58-62
                            + StringUtil.rightPad("", 2)//13   //63-64
                            + StringUtil.rightPad(row.Axles.ToString(), 2)  //14 //65-66
                            + StringUtil.rightPad(row.Seats.ToString(), 3)  //15 //67-69
                            + StringUtil.rightPad("", 4)//16 //70-73
                            + StringUtil.rightPad(row.GrossWgtQ.ToString(), 6) //17  //74-79
                            + StringUtil.rightPad("", 6)//18 //80-85
                            + StringUtil.rightPad(row.PurchaseDate.ToString(Constants.DateFormat).Replace("/", ""), 8)  //19 //86-93
                            + StringUtil.rightPad("O", 1)   //20 //94
                            + StringUtil.rightPad("", 1)//21   //95
                            + StringUtil.rightPad(row.PurchaseDate.ToString(Constants.DateFormat).Replace("/", ""), 8)  //22 //96-103
                            + StringUtil.rightPad("", 8)    //23 //104-111
                            + StringUtil.rightPad("", 8)//24   //112-119
                            + StringUtil.rightPad(row.TitleJur, 2)//25  //120-121
                            + StringUtil.rightPad(row.TitleNo, 20)  //26 //122-141
                            + StringUtil.rightPad(bodytype, 1)      //27 //142
                            + StringUtil.rightPad(row.PurchaseMUsd.ToString(), 10)  //28 //143-152
                            + StringUtil.rightPad(row.MsrpM.ToString(), 10)      //29 //153-162
                            + StringUtil.rightPad("", 10)           //30 //163-172
                            + StringUtil.rightPad(row.FactoryPrice.ToString(), 10)  //31 //173-182
                            + StringUtil.rightPad("", 17)           //32 //183-199
                            + StringUtil.rightPad("", 17)           //33 //200-216
                            + StringUtil.rightPad("", 8)            //34 //217-224
                            + StringUtil.rightPad("", 2)            //35 //225-226
                            + StringUtil.rightPad(row.TIN, 20)      //36 //227-246
                            + StringUtil.rightPad(OwnerName, 30)    //37 //247-276
                            + StringUtil.rightPad(dba, 30)          //38 //277-306
                            + StringUtil.rightPad("", 4)            //39 //307-310
                            + StringUtil.rightPad("00", 2)          //40 //311-312
                            + StringUtil.rightPad(row.USDOTNo.ToString(), 20)  //41 //313-332
                            + StringUtil.rightPad(OwnerName, 30)    //42 //333-362
                            + StringUtil.rightPad("", 10)           //43 //363-372
                            + StringUtil.rightPad("", 10)           //44 //373-382
                            + StringUtil.rightPad("", 10)           //45 //383-392
                            + StringUtil.rightPad("", 10)           //46 //393-402
                            + StringUtil.rightPad(row.PlateNbr, 20) //47  //403-422
                            + StringUtil.rightPad(row.PlateCCYY.ToString(), 4)   //48 //423-426
                            + StringUtil.rightPad("", 8)            //49 //427-434
                            + StringUtil.rightPad(StreetName, 30)  //50 //435-464
                            + StringUtil.rightPad("", 30) //51     //465-494
                            + StringUtil.rightPad(City, 30)//52      //495-524
                            + StringUtil.rightPad(regAddressDto.JUR, 2)      //53 //525-526
                            + StringUtil.rightPad(regAddressDto.ZIP, 12)      //54 //527-538
                            + StringUtil.rightPad(regAddressDto.CountyCode, 10)//55  //539-548
                            + StringUtil.rightPad(row.FlPhoneNo, 10)   //56 //549-558
                            + StringUtil.rightPad(row.FlFAXNo, 10)     //57 //559-568
                            + StringUtil.rightPad(OwnerName, 30)   //58 //569-598
                            + StringUtil.rightPad(dba, 30);            //59 //599-628
                        strContent.AppendLine(line);
                    }
                    //Taking count after all done.
                    batchResponse.SuccessRecords = counter;
                    // Both counts come from the fetched row count, not from rows actually written.
                    // If any row fails during formatting, the catch block rethrows before these
                    // counts are set.
                    batchResponse.TotalRecords = counter;
                    // Output goes to a subfolder named for the current date in MM-dd-yyyy format,
                    // joined with a backslash. CreateDirectory also builds any missing parent
                    // folders of the base path.
                    location = location + DateTime.Now.ToString("MM-dd-yyyy") + "\\";
                    if (!System.IO.Directory.Exists(location))
                    {
                        System.IO.Directory.CreateDirectory(location);
                    }
                    // The time stamp runs down to ten-thousandths of a second, so two runs on the
                    // same day write separate files.
                    string fileName = "M.R710000.ARPLPOLK." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.ffff") + ".text";

                    location = location + fileName;

                    // The StreamWriter uses its default encoding. Close flushes the content to
                    // disk, and the using block releases the file even when WriteLine throws.
                    using (StreamWriter objStreamWriter = new StreamWriter(location))
                    {
                        // Every record already ends with a newline from AppendLine, and WriteLine
                        // adds one more, so the file ends with an empty line.
                        objStreamWriter.WriteLine(strContent.ToString());
                        objStreamWriter.Close();
                    }
                }
                else
                {
                    // With no rows, no folder or file is created, and the counts in batchResponse
                    // are left unchanged.
                    batchResponse.Info.Append("No Recoreds found");
                }
            }
            catch (Exception ex)
            {
                // Records the failure in batchResponse before rethrowing, so the caller's response
                // object keeps both the message and the exception. Records built before the
                // failure are discarded, because the file is written only after the loop.
                batchResponse.Info.Append("Exception occured at VehicleQueryService.fetchPolkBatch() : " + ex.Message);
                batchResponse.InsertException(ex);
                throw new Exception("Exception in VehicleQueryService.fetchPolkBatch():" + ex.Message, ex);
            }
            batchResponse.Info.Append("Exiting VehicleQueryService.fetchPolkBatch():");
            logger.info("Exiting VehicleQueryService.fetchPolkBatch()");
            // The export reaches its consumers through the written file and batchResponse. The
            // DataSet returned here is the one created at the top of the method.
            return ds;
        }

        public void processForTitle(VehicleDto vehicleDto, VehicleSupplementDto vehicleSupplementDto, RegistrantDto registrantDto, List<McsIrRegOwnerAddrDto> mcsIrRegOwnerAddrDtos, OldVehicleDto oldVehicleDto = null)
        {
            logger.debug("Entering VehicleQueryService.processForTitle()");
            logger.debug("Exiting VehicleQueryService.processForTitle()");
        }

        public DataTable getVehiclesDetailForMOVRS(DateTime paymentDate, char addType)
        {
            logger.debug("Entering VehicleQueryService.getVehiclesDetailForMOVRS()");
            DataTable dt = null;
            try
            {
                // Passes the payment date and the single-character addType to the DAO and returns
                // the DataTable of vehicle details it produces.
                dt = _vehicleSupplementDao.getVehiclesDetailForMOVRS(paymentDate, addType);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.getVehiclesDetailForMOVRS(): ", ex);
                throw new Exception("Exception at VehicleQueryService.getVehiclesDetailForMOVRS(): " + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getVehiclesDetailForMOVRS()");
            return dt;
        }
    }
}
