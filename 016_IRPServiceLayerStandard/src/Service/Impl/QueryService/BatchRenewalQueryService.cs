/*
 * Writes batch IRP renewal data as fixed-width text lines for fleets chosen either by account
 * number or by fleet expiration year and month. printBatchRenewalDataTxtFile selects the fleets
 * and opens the output file or files under a dated folder. For each fleet it calls the carrier,
 * mileage, weight and vehicle printers in that order, giving one type 1 line, one type 2 line, one
 * type 3 line per weight group and one type 4 line per active vehicle. Each printer re-reads the
 * fleet through FleetDao and writes to the shared TextWriter. The mileage, weight and vehicle
 * printers pass the serialized DTO they are on back through a ref string, so a failure is logged
 * with the data being written.
 */
using System;
using System.IO;
using com.welvidex.feecalc.busobj;
using GenDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Hosting.Server;
using Unity;
using Unity.Resolution;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using AddressDto = Utility.Standard.Dto.IRP.AddressDto;
using AppLogger = Utility.Standard.Util.AppLogger;
using VehicleDto = Utility.Standard.Dto.IRP.VehicleDto;
using WeightDto = Utility.Standard.Dto.IRP.WeightDto;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService

{
    /// <summary>
    /// Holds only the injected data-access objects, so the writer, counters and error context of a
    /// run live in locals and parameters of each call.
    /// </summary>
    public class BatchRenewalQueryService : IBatchRenewalQueryService
    {
        /// <summary>
        /// Read only at the start of printBatchRenewalDataTxtFile, to resolve a
        /// RenewalNoticeResponse.
        /// </summary>
        private IUnityContainer _iUnityContainer;
        private readonly FleetDao _fleetDao;
        private readonly MileageDao _mileageDao;
        private readonly RegistrantDao _registrantDao;
        private readonly VehicleDao _vehicleDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly WeightGroupDao _weightGroupDao;
        private readonly WeightGroupSelectionDao _weightGroupSelectionDao;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly ServiceTransDao _serviceTransDao;
        /// <summary>
        /// One logger shared by all instances; the printers write their entry and exit debug lines
        /// through it.
        /// </summary>
        static AppLogger Applogger = new AppLogger((typeof(BatchRenewalQueryService)));

        /// <summary>
        /// Stores each injected collaborator without checks, so a null dependency shows up only
        /// when the method that uses it runs.
        /// </summary>
        public BatchRenewalQueryService(FleetDao fleetDao, MileageDao mileageDao, RegistrantDao registrantDao, VehicleDao vehicleDao,
            VehicleSupplementDao vehicleSupplementDao, WeightGroupDao weightGroupDao, WeightGroupSelectionDao weightGroupSelectionDao, IVehicleQueryService iVehicleQueryService, ISupplementQueryService iSupplementQueryService, 
            IUnityContainer iUnityContainer,ServiceTransDao serviceTransDao)
        {
            _iUnityContainer = iUnityContainer;
            _serviceTransDao = serviceTransDao;
            _iVehicleQueryService = iVehicleQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _fleetDao = fleetDao;
            _mileageDao = mileageDao;
            _registrantDao = registrantDao;
            _vehicleDao = vehicleDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _weightGroupSelectionDao = weightGroupSelectionDao;
            _weightGroupDao = weightGroupDao;
        }

        /// <summary>
        /// The returned BatchResponse carries TotalRecords (fleets selected), SuccessRecords
        /// (fleets started) and an Info log with file paths and per-fleet record counts. On any
        /// exception the log is extended and a wrapping exception is thrown, so the caller receives
        /// the exception and not this response.
        /// </summary>
        public BatchResponse printBatchRenewalDataTxtFile(SessionContext context)
        {
            BatchResponse batchResponse = new BatchResponse();
            batchResponse.AddPara("context", context);
            batchResponse.Info.Append("Entering BatchRenewalQueryService.printBatchRenewalDataTxtFile():");
            batchResponse.SuccessRecords = 0;

            RenewalNoticeResponse objRenewalNoticeResponse=null;
            string filePath = "";

            // Only one writer reference is held at a time; the finally block closes whichever
            // writer is current when the method leaves.
            TextWriter pr = null;
            // Holds the serialized DTO most recently handed to a printer, so the catch block can
            // log the record in progress when a failure happens.
            string tempData = "";
            bool isOption2 = false;
            try
            {
                objRenewalNoticeResponse = _iUnityContainer.Resolve<RenewalNoticeResponse>();
                // The output folder is the configured base path plus a subfolder named for the run
                // day in MM-dd-yyyy form. Runs on the same day share the folder, and the
                // timestamped file names keep their files apart.
                string dir = Constants.IrpSettings.BatchRenewalTextFile + "\\"+DateTime.Now.ToString("MM-dd-yyyy");

                FleetDto[] fleetDtos = null;
                // A specific account number takes precedence. Only when it is -1 does the
                // expiration year, with the month, select fleets across all accounts, and that
                // path also switches to single-file mode. The context must set one of the two,
                // because fleetDtos.Length is read right after.
                if (context.getAccountNumber()!=-1)
                {
                    fleetDtos = _fleetDao.getFleetsForBatchRenewal(Convert.ToInt32(context.getAccountNumber()), context.getFleetExpCcYy());
                }
                else if (context.getFleetExpCcYy() != -1)
                {
                    fleetDtos = _fleetDao.getFleetsForBatchRenewal(context.getFleetExpCcYy(), context.getFleetExpMm(), -1, -1);
                    isOption2 = true;
                }
                // TotalRecords counts selected fleets, not the lines written for them.
                batchResponse.TotalRecords = fleetDtos.Length;
                batchResponse.Info.AppendLine("No of fleet records:" + fleetDtos.Length);
                // Holds the account number of the file currently open in per-account mode,
                // compared with each fleet's account to decide when to start a new file.
                int currClientId = 0;
                if (isOption2)
                {
                    // Single-file mode writes every selected fleet into one file whose name ends
                    // in a timestamp to the second.
                    string fileName1 = "BatchRenewalData_Option2" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
                    string workingDirectory = dir;
                    if (!Directory.Exists(workingDirectory))
                    {
                        Directory.CreateDirectory(workingDirectory);
                    }

                    filePath = workingDirectory + "/" + fileName1;

                    batchResponse.Info.AppendLine();
                    batchResponse.Info.AppendLine("Path of Text file is " + filePath);
                    // The writer is opened on filePath plus .txt, while the path logged above
                    // omits the extension.
                    pr = new StreamWriter(filePath + ".txt");
                    batchResponse.TotalRecords = fleetDtos.Length;
                    batchResponse.Info.AppendLine("No of fleet records:" + fleetDtos.Length);
                    // Each fleet's lines form one block, written in the order carrier (1), mileage
                    // (2), weight (3), vehicle (4).
                    for(int index1=0;fleetDtos!=null && index1 < fleetDtos.Length;index1++)
                    {
                        // Counted before the fleet's records are written, so a fleet that fails
                        // partway is still counted, although the exception then ends the run.
                        batchResponse.SuccessRecords++;
                        // Seeds the error context with the fleet itself; the later printers
                        // overwrite it with the mileage row, weight group or vehicle they reach.
                        tempData = SerializationUtil.InvokeMethods(fleetDtos[index1]);
                        // The Query carries the fleet's key (account, fleet number, expiration
                        // year and month), and every printer uses it to fetch the fleet again.
                        Query objQuery = new Query();
                        objQuery.setCarrierAccountNumber(fleetDtos[index1].getAccountNbr());
                        objQuery.setFleetNumber(fleetDtos[index1].getFleetNbr());
                        objQuery.setRegYear(fleetDtos[index1].getFltExpYear());
                        objQuery.setRegMonth(fleetDtos[index1].getFltExpMonth());

                        batchResponse.Info.AppendLine("For Client ID:" + fleetDtos[index1].getAccountNbr() + ",Fleet No:" + fleetDtos[index1].getFleetNbr() 
                                                      + ",Fleet Exp Year:" + fleetDtos[index1].getFltExpYear());

                        printCarrierRecord(pr, objQuery);
                        printMileageRecord(pr, objQuery,batchResponse,ref tempData);
                        printWeightRecord(pr, objQuery,batchResponse,ref tempData);
                        // With copyFrom false each vehicle line is an R record under the fleet's
                        // own account and fleet number. The copy-to arguments are passed but take
                        // effect only when copyFrom is true.
                        printVehicleRecord(pr, objQuery, batchResponse, false, objQuery.getCarrierAccountNumber(), (short)objQuery.getFleetNumber(), ref tempData);
                    }
                }
                else
                { 
                // Per-account mode writes fleets in the order returned and opens a new file
                // whenever the account differs from the previous fleet's. For example, accounts 5,
                // 5, 7 give two files, the first holding both fleets of account 5. File names
                // include the account number and a timestamp.
                for (int index = 0; fleetDtos != null && index < fleetDtos.Length; index++)
                {
                    batchResponse.SuccessRecords++;
                    if (currClientId != fleetDtos[index].getAccountNbr())
                    {
                        string fileName = "BatchRenewalData_Option2-" + fleetDtos[index].getAccountNbr()  + "-" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
                        string workingDirectory = dir;
                        if (!Directory.Exists(workingDirectory))
                        {
                            Directory.CreateDirectory(workingDirectory);
                        }

                        filePath = workingDirectory + "/" + fileName;

                        batchResponse.Info.AppendLine();
                        batchResponse.Info.AppendLine("Path of Text file is " + filePath);
                        pr = new StreamWriter(filePath + ".txt");
                    }
                    tempData = SerializationUtil.InvokeMethods(fleetDtos[index]);
                    // Uses the same per-fleet key and printer sequence as single-file mode,
                    // writing to the file of the fleet's account.
                    Query objQuery = new Query();
                    objQuery.setCarrierAccountNumber(fleetDtos[index].getAccountNbr());
                    objQuery.setFleetNumber(fleetDtos[index].getFleetNbr());
                    objQuery.setRegYear(fleetDtos[index].getFltExpYear());
                    objQuery.setRegMonth(fleetDtos[index].getFltExpMonth());

                        batchResponse.Info.AppendLine("For Client ID:" + fleetDtos[index].getAccountNbr() + ",Fleet No:" + fleetDtos[index].getFleetNbr()
                                                  + ",Fleet Exp Year:" + fleetDtos[index].getFltExpYear());

                        printCarrierRecord(pr, objQuery);
                    printMileageRecord(pr, objQuery,batchResponse,ref tempData);
                    printWeightRecord(pr, objQuery,batchResponse,ref tempData);
                    printVehicleRecord(pr, objQuery, batchResponse, false, objQuery.getCarrierAccountNumber(), (short)objQuery.getFleetNumber(),ref tempData);
                        // Recorded only after the fleet's records are written, so the next
                        // iteration compares against the account just written.
                        currClientId = fleetDtos[index].getAccountNbr();
                }
                }
                // Set only when every selected fleet was written without an exception.
                batchResponse.SuccessFlag = true;
            }
            catch (Exception se)
            {
                // tempData is whichever DTO was serialized last, so the log shows the record being
                // processed at the moment of failure.
                batchResponse.Info.AppendLine("Data before error:" + tempData);
                batchResponse.Info.AppendLine("Exception while BatchRenewalQueryService.printBatchRenewalDataTxtFile()" + se.Message);
                batchResponse.InsertException(se);
                // Because of this throw, the return below is reached only on success. The finally
                // block still runs first, closing the writer and logging the exit.
                throw new Exception("Expeption in BatchRenewalQueryService.printBatchRenewalDataTxtFile():" + se.Message, se);
            }
            finally
            {
                if (pr!=null)
                    pr.Close();

                batchResponse.Info.Append("Exiting BatchRenewalQueryService.printBatchRenewalDataTxtFile():");
            }

            return batchResponse;
        }


        /// <summary>
        /// Writes one type 1 (carrier) line for the fleet in the query. It starts with the common
        /// header: record type, R, base jurisdiction, next registration year, zero-padded account,
        /// fleet and TIN, a 2-wide centered blank and R. Then come fleet names, address blocks,
        /// status fields, the USDOT number and commodity class, and a long blank filler. Any
        /// failure is wrapped with the method name and thrown again.
        /// </summary>
        private void printCarrierRecord(TextWriter pr, Query query)
        {
            try
            {

            Applogger.debug("Entering BatchRenewalQueryService.printCarrierRecord()");
            // Re-reads the fleet by key instead of using the caller's DTO; the short casts assume
            // fleet number, year and month fit in 16 bits.
            FleetDto fleetDto = _fleetDao.fetchFleet(query.getCarrierAccountNumber(), (short) query.getFleetNumber(),
                (short) query.getRegYear(), (short) query.getRegMonth());
            AddressDto physicalAddressDto = null;
            AddressDto mailingAddressDto = null;

            // Format strings of 0 placeholders pad numbers with leading zeros to their length: 15
            // for account, 12 for fleet and USDOT, 9 for TIN and 4 for year. For example, account
            // 1234 becomes 000000000001234. A number longer than its format is written in full and
            // widens the line.
            string valueOf1 = "000000000000000";
            string valueOf2 = "000000000000";
            string valueOf4 = "000000000";
            string valueOf5 = "0000";
            pr.Write("1");
            pr.Write("R");
            pr.Write(Constants.UtilSettings.BaseJuris);
            // The line carries the year after the fleet's current expiration year, so a fleet
            // expiring in year Y is written with Y+1.
            pr.Write((query.getRegYear() +1).ToString(valueOf5));
            pr.Write(fleetDto.getAccountNbr().ToString(valueOf1));
            pr.Write(fleetDto.getFleetNbr().ToString(valueOf2));
            pr.Write(fleetDto.getTinNbr().ToString(valueOf4));
            string center = StringUtil.center("", 2);
            pr.Write(center);
            pr.Write("R");
            string registrationName = fleetDto.getRegistrationName().Trim();
            // The name is trimmed, then padded or cut to exactly 35 characters; a 40-character
            // name keeps its first 35.
            registrationName =CorrectString(registrationName, 35, true, "");
            pr.Write(registrationName);
            if (physicalAddressDto != null)
            {
                string addressLine1 = physicalAddressDto.Line1.Trim();
                addressLine1 = CorrectString(addressLine1, 35, true, "");
                pr.Write(addressLine1);
                string addressLine2 = physicalAddressDto.Line2.Trim();
                pr.Write(CorrectString(addressLine2, 35, true, ""));
                string cityDesc = physicalAddressDto.CityDesc.Trim();
                pr.Write(CorrectString(cityDesc, 20, true, ""));
                string cityCd = physicalAddressDto.CityCd;
                pr.Write(CorrectString(cityCd, 4, true, ""));
                string jurisdiction = physicalAddressDto.JUR;
                pr.Write(CorrectString(jurisdiction, 2, true, ""));
                string zip = physicalAddressDto.ZIP;
                zip = CorrectString(zip, 10, true, "");
                pr.Write(zip);
            }
            else
            {
                // The 106 blanks equal the combined physical-address widths 35+35+20+4+2+10, so
                // later columns keep their positions when no address is written.
                pr.Write(StringUtil.rightPad("", 106, ""));
            }

            if (mailingAddressDto != null)
            {
                string addressLine1 = mailingAddressDto.Line1;
                addressLine1 = CorrectString(addressLine1, 35, true, "");
                pr.Write(addressLine1);
                string addressLine2 = mailingAddressDto.Line2;
                addressLine2 = CorrectString(addressLine2, 35, true, "");
                pr.Write(addressLine2);
                string cityDesc = mailingAddressDto.CityDesc;
                cityDesc = CorrectString(cityDesc, 20, true, "");
                pr.Write(cityDesc);
                string cityCd = mailingAddressDto.CityCd;
                cityCd = CorrectString(cityCd, 4, true, "");
                pr.Write(cityCd);
                string jurisdiction = mailingAddressDto.JUR;
                jurisdiction = CorrectString(jurisdiction, 2, true, "");
                pr.Write(jurisdiction);
                string zip = mailingAddressDto.ZIP;
                zip = CorrectString(zip, 10, true, "");
                pr.Write(zip);
            }
            else
            {
                // The mailing-address blanks use the same six widths, 106 characters in all.
                string blankMailingLine1 = StringUtil.rightPad("", 35, "");
                pr.Write(blankMailingLine1);
                string blankMailingLine2 = StringUtil.rightPad("", 35, "");
                pr.Write(blankMailingLine2);
                string blankMailingCityDesc = StringUtil.rightPad("", 20, "");
                pr.Write(blankMailingCityDesc);
                string blankMailingCityCd = StringUtil.rightPad("", 4, "");
                pr.Write(blankMailingCityCd);
                string blankMailingJurisdiction = StringUtil.rightPad("", 2, "");
                pr.Write(blankMailingJurisdiction);
                string blankMailingZip = StringUtil.rightPad("", 10, "");
                pr.Write(blankMailingZip);
            }

            // DBA and contact person are trimmed directly, so a null value throws here and is
            // wrapped by the catch below.
            string dba = fleetDto.getDba().Trim();
            dba = CorrectString(dba, 35, true, "");
            pr.Write(dba);
            string contactPerson = fleetDto.getContactPerson().Trim();
            contactPerson = CorrectString(contactPerson, 35, true, "");
            pr.Write(contactPerson);
            // Seven blank fields 35, 35, 20, 2, 10, 10 and 4 wide fill columns this export leaves
            // empty.
            string str15 = StringUtil.rightPad("", 35, "");
            pr.Write(str15);
            string str16 = StringUtil.rightPad("", 35, "");
            pr.Write(str16);
            string str17 = StringUtil.rightPad("", 20, "");
            pr.Write(str17);
            string str18 = StringUtil.rightPad("", 2, "");
            pr.Write(str18);
            string str19 = StringUtil.rightPad("", 10, "");
            pr.Write(str19);
            string str20 = StringUtil.rightPad("", 10, "");
            pr.Write(str20);
            string str21 = StringUtil.rightPad("", 4, "");
            pr.Write(str21);
            string fltType = fleetDto.getFltType();
            fltType = CorrectString(fltType, 3, true, "");
            pr.Write(fltType);
            string fltStatus = fleetDto.getFltStatus();
            fltStatus = CorrectString(fltStatus, 3, true, "");
            pr.Write(fltStatus);
            // An unset effective date (DateTime.MinValue) becomes eight blanks through
            // CorrectString; otherwise it is written as MMddyyyy.
            string fltEffDate = fleetDto.getFltEffDate() == DateTime.MinValue ? "" : fleetDto.getFltEffDate()
                .ToString("MMddyyyy");
            fltEffDate = CorrectString(fltEffDate, 8, true, "");
            pr.Write(fltEffDate);
            // Writes the expiration month, padded on the right to width 2 without a leading zero;
            // for example, month 3 is not written as 03.
            string flType = fleetDto.getFltExpMonth().ToString();
            flType = CorrectString(flType, 2, true, "");
            pr.Write(flType);
            // A run of blank fields (four of width 1, then 17, 25, 16, 2, 10, 10, nine of width 1
            // and 8) fills unused columns before the USDOT number.
            string str26 = StringUtil.rightPad("", 1, "");
            pr.Write(str26);
            string str27 = StringUtil.rightPad("", 1, "");
            pr.Write(str27);
            string str28 = StringUtil.rightPad("", 1, "");
            pr.Write(str28);
            string str29 = StringUtil.rightPad("", 1, "");
            pr.Write(str29);
            string str30 = StringUtil.rightPad("", 17, "");
            pr.Write(str30);
            string str31 = StringUtil.rightPad("", 25, "");
            pr.Write(str31);
            string str32 = StringUtil.rightPad("", 16, "");
            pr.Write(str32);
            string str33 = StringUtil.rightPad("", 2, "");
            pr.Write(str33);
            string str34 = StringUtil.rightPad("", 10, "");
            pr.Write(str34);
            string str35 = StringUtil.rightPad("", 10, "");
            pr.Write(str35);
            string str36 = StringUtil.rightPad("", 1, "");
            pr.Write(str36);
            string str37 = StringUtil.rightPad("", 1, "");
            pr.Write(str37);
            string str38 = StringUtil.rightPad("", 1, "");
            pr.Write(str38);
            string str39 = StringUtil.rightPad("", 1, "");
            pr.Write(str39);
            string str40 = StringUtil.rightPad("", 1, "");
            pr.Write(str40);
            string str41 = StringUtil.rightPad("", 1, "");
            pr.Write(str41);
            string str42 = StringUtil.rightPad("", 1, "");
            pr.Write(str42);
            string str43 = StringUtil.rightPad("", 1, "");
            pr.Write(str43);
            string str44 = StringUtil.rightPad("", 1, "");
            pr.Write(str44);
            string str45 = StringUtil.rightPad("", 8, "");
            pr.Write(str45);
            // The USDOT number is already zero-padded to 12 digits, so CorrectString cuts it only
            // when the number itself has more than 12 digits.
            string usDotNumber = fleetDto.getUsdotNbr().ToString(valueOf2);
            usDotNumber = CorrectString(usDotNumber, 12, true, "");
            pr.Write(usDotNumber);
            string commodityClass = fleetDto.getCommodityClass();
            commodityClass = CorrectString(commodityClass, 1, true, "");
            pr.Write(commodityClass);
            // A fixed 2793-character blank filler ends the line; changing any width above changes
            // the total line length unless this count is adjusted.
            string trailingFiller = StringUtil.rightPad("", 2793, "");
            pr.Write(trailingFiller);
            pr.WriteLine();
            }
            catch (Exception se)
            {
                // The caught exception is kept as InnerException, and the message is prefixed with
                // the method name.
                throw new Exception("Exception while BatchRenewalQueryService.printCarrierRecord()" + se.Message, se);
            }
            // Reached only on success, since the catch always throws.
            Applogger.debug("Exiting BatchRenewalQueryService.printCarrierRecord()");
        }

        /// <summary>
        /// Writes one type 2 line for the fleet: the common header, then one 48-character slot per
        /// mileage row from getMileageFor, then blank slots until 70 slots are filled. This method
        /// has no try/catch of its own, so exceptions from the DAO calls reach the caller
        /// unwrapped.
        /// </summary>
        private void printMileageRecord(TextWriter pr, Query query,BatchResponse batchResponse,ref string tempData)
        {
            Applogger.debug("Entering BatchRenewalQueryService.printMileageRecord()");
            FleetDto fleetDto = _fleetDao.fetchFleet(query.getCarrierAccountNumber(), (short) query.getFleetNumber(),
                (short) query.getRegYear(), (short) query.getRegMonth());
            pr.Write("2");
            pr.Write("R");
            pr.Write(Constants.UtilSettings.BaseJuris);
            // The year is written with the default int format, not the 4-digit format the carrier
            // line uses; the two match for four-digit years.
            pr.Write(query.getRegYear()+1);
            string valueOf1 = "000000000000000";
            string valueOf2 = "000000000000";
            string valueOf3 = "000000000";
            pr.Write(fleetDto.getAccountNbr().ToString(valueOf1));
            pr.Write(fleetDto.getFleetNbr().ToString(valueOf2));
            pr.Write(fleetDto.getTinNbr().ToString(valueOf3));
            string center = StringUtil.center("", 2);
            pr.Write(center);
            pr.Write("R");
            // Mileage rows are fetched with the keys of the re-read fleet, and each row's
            // serialized form replaces tempData before it is printed.
            MileageDto[] mileageDtoArray = _mileageDao.getMileageFor(fleetDto.getAccountNbr(), fleetDto.getFleetNbr(), fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(), 0);
            batchResponse.Info.AppendLine("# Distance Records:" + mileageDtoArray.Length);
            for (int index1 = 0; mileageDtoArray != null && index1 < mileageDtoArray.Length; index1++)
            {
                tempData = SerializationUtil.InvokeMethods(mileageDtoArray[index1]);
                printMileageDetails(pr, mileageDtoArray[index1]);
            }

            // Pads to exactly 70 slots; for example, 12 rows get 58 blank slots. With more than 70
            // rows no padding is added, and the line grows by 48 characters for each extra row.
            int distanceRowCount = mileageDtoArray.Length;
            for (int index2 = distanceRowCount; index2 < 70; index2++)
                printMileageDetailsBlankValues(pr);
            pr.WriteLine();
            Applogger.debug("Exiting BatchRenewalQueryService.printMileageRecord()");
        }

        /// <summary>
        /// Writes one empty mileage slot whose widths 2, 1, 1, 1, 6, 9, 7, 9, 12 sum to 48, the
        /// same as printMileageDetails, so later slots stay aligned. Text fields are left blank,
        /// and numeric fields are requested with 0 as the pad value.
        /// </summary>
        private void printMileageDetailsBlankValues(TextWriter pr)
        {
            Applogger.debug("Entering BatchRenewalQueryService.printMileageDetailsBlankValues()");
            try
            {

                string str1 = StringUtil.rightPad("", 2, "");
                pr.Write(str1);
                string str2 = StringUtil.rightPad("", 1, "");
                pr.Write(str2);
                string str3 = StringUtil.rightPad("", 1, "");
                pr.Write(str3);
                string str4 = StringUtil.rightPad("", 1, "");
                pr.Write(str4);
                string str5 = StringUtil.rightPad("", 6, "0");
                pr.Write(str5);
                string str6 = StringUtil.rightPad("", 9, "0");
                pr.Write(str6);
                string str7 = StringUtil.rightPad("", 7, "0");
                pr.Write(str7);
                string str8 = StringUtil.rightPad("", 9, "0");
                pr.Write(str8);
                string str9 = StringUtil.rightPad("", 12, "0");
                pr.Write(str9);
            }
            catch (Exception se)
            {
                throw new Exception("Exception while BatchRenewalQueryService.printMileageDetailsBlankValues()" + se.Message, se);
            }
            Applogger.debug("Exiting BatchRenewalQueryService.printMileageDetailsBlankValues()");
        }

        /// <summary>
        /// Writes one type 3 line per weight group of the fleet. Each line holds the common header,
        /// the group's per-jurisdiction weights from printWeightDetails and a 2507-character blank
        /// filler. A fleet with no weight groups gets no type 3 line.
        /// </summary>
        private void printWeightRecord(TextWriter pr, Query query, BatchResponse batchResponse, ref string tempData)
        {
            Applogger.debug("Entering BatchRenewalQueryService.printWeightRecord()");
            FleetDto fleetDto = _fleetDao.fetchFleet(query.getCarrierAccountNumber(), (short) query.getFleetNumber(),
                (short) query.getRegYear(), (short) query.getRegMonth());
            WeightGroupDto[] weightGroupDtoArray = _weightGroupDao.fetchWeightGroup(fleetDto.getAccountNbr(),
                fleetDto.getFleetNbr(), fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(), 0);
            batchResponse.Info.AppendLine("# Weight Records:" + weightGroupDtoArray.Length);
            // The header fields are rebuilt inside the loop because each weight group is its own
            // line.
            for (int index = 0; weightGroupDtoArray != null && index < weightGroupDtoArray.Length; index++)
            {
                tempData = SerializationUtil.InvokeMethods(weightGroupDtoArray[index]);
                pr.Write("3");
                pr.Write("R");
                pr.Write(Constants.UtilSettings.BaseJuris);
                pr.Write(query.getRegYear()+1);
                string valueOf1 = "000000000000000";
                string valueOf2 = "000000000000";
                string valueOf3 = "000000000";
                pr.Write(fleetDto.getAccountNbr().ToString(valueOf1));
                pr.Write(fleetDto.getFleetNbr().ToString(valueOf2));
                pr.Write(fleetDto.getTinNbr().ToString(valueOf3));
                string center = StringUtil.center("", 2);
                pr.Write(center);
                pr.Write("R");
                printWeightDetails(pr, fleetDto, weightGroupDtoArray[index]);
                pr.Write(StringUtil.rightPad("", 2507, ""));
                pr.WriteLine();
            }

            Applogger.debug("Exiting BatchRenewalQueryService.printWeightRecord()");
        }

        /// <summary>
        /// Forces value to exactly count characters by padding first and then cutting anything
        /// longer. Every call in this class passes isRightPad true, so overlong text keeps its
        /// first count characters; for example, ABCDE with count 3 becomes ABC.
        /// </summary>
        private string CorrectString(string value, int count,bool isRightPad, string padValue)
        {
            if (isRightPad)
                value = StringUtil.rightPad(value, count, padValue);
            else
                value = StringUtil.leftPad(value, count, padValue);

            if (value.Length > count)
            {
                if(isRightPad)
                    value = value.Substring(0,count);
                else
                    value = value.Substring(value.Length - 1 - count, count);

            }


            return value;
        } 

        /// <summary>
        /// Writes one type 4 line per active vehicle of the fleet. For each vehicle it loads the
        /// supplement from fetchVehicleSupplementWithMaxSupNbrSuppNotOpen, the vehicle details by
        /// that supplement's vehicle id and sequence number, and the registrant by its registrant
        /// id. It then hands all three to printVehicleValues.
        /// </summary>
        private void printVehicleRecord(TextWriter pr, Query query, BatchResponse batchResponse, bool copyFrom, int copyToCan, short copyToFltNo, ref string tempData)
        {
            Applogger.debug("Entering BatchRenewalQueryService.printVehicleRecord()");
            FleetDto fleetDto = _fleetDao.fetchFleet(query.getCarrierAccountNumber(), (short) query.getFleetNumber(), (short) query.getRegYear(), (short) query.getRegMonth());
            FleetVehicleDto[] fleetVehicleDtoArray = _iVehicleQueryService.fetchActiveVehicle(query.getCarrierAccountNumber(), (short) query.getFleetNumber(), (short) query.getRegYear(), (short) query.getRegMonth());
            batchResponse.Info.AppendLine("# Vehicle Records:" + fleetVehicleDtoArray.Length);
            for (int index = 0; fleetVehicleDtoArray != null && index < fleetVehicleDtoArray.Length; index++)
            {
                tempData = SerializationUtil.InvokeMethods(fleetVehicleDtoArray[index]);
                VehicleSupplementDto vehicle = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbrSuppNotOpen(fleetVehicleDtoArray[index].getAccountNo(), fleetVehicleDtoArray[index].getFltNbr(),
                    fleetVehicleDtoArray[index].getFltExpCcYy(), fleetVehicleDtoArray[index].getFltExpMm(),
                    fleetVehicleDtoArray[index].getVehId());
                var vehicleDto = _vehicleDao.fetchVehicleDetails(vehicle.getVehId(), vehicle.getSeqNo());
                var registrantDto = _registrantDao.fetchRegistrantDetails(vehicle.getRegId());
                // With copyFrom true a vehicle is written only when no supplement exists for it in
                // the following registration year (regYear+1), which skips vehicles already
                // recorded for that year. With false every active vehicle is written, and the only
                // caller here passes false.
                if (copyFrom)
                {
                    VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.getVehicleSuppByVinId(query.getCarrierAccountNumber(), (short) query.getFleetNumber(),
                        Convert.ToInt16(query.getRegYear()+1), (short) query.getRegMonth(), 0,
                        fleetVehicleDtoArray[index].getVehId().ToString());
                    if (vehicleSupplementDto == null)
                        printVehicleValues(pr, query, fleetDto, vehicleDto, registrantDto,  vehicle, copyFrom, copyToCan, copyToFltNo);
                }
                else
                {
                    printVehicleValues(pr, query, fleetDto, vehicleDto, registrantDto, vehicle, copyFrom, copyToCan, copyToFltNo);
                }
            }

            Applogger.debug("Exiting BatchRenewalQueryService.printVehicleRecord()");
        }


        /// <summary>
        /// Builds the type 4 line field by field from the fleet, vehicle, registrant and supplement
        /// data. Long text is cut and short text padded to each column's width, unset dates
        /// (DateTime.MinValue) become blanks of the date's width, and a 3089-character blank filler
        /// ends the line.
        /// </summary>
        private void printVehicleValues(TextWriter pr, Query query, FleetDto fleetDto, VehicleDto vehicleDto, RegistrantDto registrantDto,
            VehicleSupplementDto vehicleSupplementDto, bool copyFrom, int copyToCan, short copyToFlt)
        {
            pr.Write("4");

            // A is written when copyFrom is true, and the same flag makes the copy-to account and
            // fleet numbers replace the fleet's own below.
            if (copyFrom)
                pr.Write("A");
            else
                pr.Write("R");

            // The base jurisdiction is trimmed here but written untrimmed in the other record
            // types, so padding in that setting would shift only those lines.
            pr.Write(Constants.UtilSettings.BaseJuris.Trim());
            pr.Write(query.getRegYear()+1);
            string valueOf1 = "000000000000000";
            string valueOf2 = "000000000000";
            string valueOf3 = "000000000";
            string valueOf4 = "000000";
            string valueOf5 = "0000000000";

            if (copyFrom)
            {
                pr.Write(copyToCan.ToString(valueOf1).Trim());
                pr.Write(copyToFlt.ToString(valueOf2).Trim());
            }
            else
            {
                pr.Write(fleetDto.getAccountNbr().ToString(valueOf1).Trim());
                pr.Write(fleetDto.getFleetNbr().ToString(valueOf2).Trim());
            }

            pr.Write(fleetDto.getTinNbr().ToString(valueOf3).Trim());
            string center = StringUtil.center("", 2);
            pr.Write(center);
            pr.Write("R");
            string unitNo = "";
            // The unit number keeps at most its first 9 characters, is trimmed, then padded back
            // to 9.
            if (registrantDto.getUnitNo().Length > 9)
            {
                unitNo = StringUtil.rightPad(registrantDto.getUnitNo().Substring(0, 9).Trim(), 9, "");
            }
            else
            {
                unitNo = StringUtil.rightPad(registrantDto.getUnitNo().Trim(), 9, "");
            }

            pr.Write(unitNo);
            // The registrant's weight group number is written as 3 digits; for example, 7 becomes
            // 007.
            string weightGroupNo = StringUtil.rightPad(registrantDto.getWgtGrpNo().ToString("000").Trim(), 3, "");
            pr.Write(weightGroupNo);
            string vin = "";
            if (vehicleDto.getVin().Length > 17)
                vin = vehicleDto.getVin().Substring(0, 17).Trim();
            else
                vin = vehicleDto.getVin().Trim().Trim();
            string paddedVin = StringUtil.rightPad(vin, 17, "");
            pr.Write(paddedVin);
            // A null plate becomes blanks, and a plate longer than 9 is cut after padding. The
            // sticker number below is padded only, not cut.
            string plateNo = StringUtil.rightPad(registrantDto.getPlateNbr() == null ? "" : registrantDto.getPlateNbr().Trim(), 9, "");
            if (plateNo.Length > 9)
                plateNo = plateNo.Substring(0, 9);
            pr.Write(plateNo);
            string stickerNo = StringUtil.rightPad(registrantDto.getStkrNbr() == null ? "" : registrantDto.getStkrNbr().Trim(), 10, "");
            pr.Write(stickerNo);
            // The model year is left-padded, so a shorter value is right-aligned in its 4
            // characters.
            string modelYear = StringUtil.leftPad(vehicleDto.getModelCcYy().Trim(), 4, "");
            pr.Write(modelYear);
            string modelMake = StringUtil.rightPad(vehicleDto.getModelMakeInd().Trim(), 4, "");
            pr.Write(modelMake);
            string str9 = StringUtil.rightPad("", 4, "");
            pr.Write(str9);
            string bodyStyle = StringUtil.rightPad(vehicleDto.getBodyStyleInd().Trim(), 2, "");
            pr.Write(bodyStyle);
            string axles = StringUtil.rightPad(vehicleDto.getAxles().ToString("00").Trim(), 2, "");
            pr.Write(axles);
            string seats = StringUtil.rightPad(vehicleDto.getSeats().ToString("00").Trim(), 2, "");
            if (seats.Length > 2)
                seats = seats.Substring(0, 2);
            pr.Write(seats);
            string fuelType = StringUtil.rightPad(vehicleDto.getFuelTypeInd().ToString().Trim(), 1, "");
            pr.Write(fuelType);
            string vehicleUsedFlag = StringUtil.rightPad(vehicleSupplementDto.getVehUsedF().Trim(), 1, "N");
            pr.Write(vehicleUsedFlag);
            string str15 = StringUtil.rightPad("", 3, "0");
            pr.Write(str15);
            // Weights use the 6-digit zero format, and a value over 6 digits keeps its first 6;
            // for example, 1234567 gives 123456.
            string unladenWeight = vehicleDto.getUnladenWgt().ToString(valueOf4);
            if (unladenWeight.Length > 6)
                unladenWeight = unladenWeight.Substring(0, 6);
            pr.Write(unladenWeight);
            string str17 = StringUtil.rightPad("", 3, "0");
            pr.Write(str17);
            string grossWeight = registrantDto.getGrossWgtQ().ToString(valueOf4);
            if (grossWeight.Length > 6)
                grossWeight = grossWeight.Substring(0, 6);
            pr.Write(grossWeight);
            string str19 = StringUtil.leftPad("", 9, "0");
            pr.Write(str19);
            // When the zero-formatted price exceeds 6 characters, the first 6 characters of its
            // default ToString are written instead; for example, 1234567 gives 123456.
            string purchasePrice = registrantDto.PurchaseMUsd.ToString(valueOf4);
            if (purchasePrice.Length > 6)
                purchasePrice = registrantDto.PurchaseMUsd.ToString().Substring(0, 6);
            pr.Write(purchasePrice);
            string factoryPrice = registrantDto.getFactoryPrice().ToString(valueOf4);
            if (factoryPrice.Length > 6)
                factoryPrice = factoryPrice.Substring(0, 6);
            pr.Write(factoryPrice);
            string purchaseDate = "";
            // Vehicle-line dates are written yyyyMMdd, while the carrier line uses MMddyyyy;
            // DateTime.MinValue means no date and yields 8 blanks.
            if (registrantDto.getPurDt() != DateTime.MinValue)
                purchaseDate = registrantDto.getPurDt().ToString("yyyyMMdd");
            else
                purchaseDate = StringUtil.rightPad("", 8, "");
            pr.Write(purchaseDate);
            if (registrantDto.getLeaseDt() != DateTime.MinValue)
            {
                string leaseDate = StringUtil.rightPad(registrantDto.getLeaseDt().ToString("yyyyMMdd").Trim(), 8, "");
                pr.Write(leaseDate);
            }
            else
            {
                string leaseDate = StringUtil.rightPad("", 8, "");
                pr.Write(leaseDate);
            }

            string str24 = StringUtil.rightPad("", 3, "");
            pr.Write(str24);
            string str25 = StringUtil.rightPad("", 1, "");
            pr.Write(str25);
            string str26 = StringUtil.rightPad("", 1, "");
            pr.Write(str26);
            string str27 = StringUtil.rightPad("", 2, "");
            pr.Write(str27);
            string str28 = StringUtil.rightPad("", 2, "");
            pr.Write(str28);
            string str29 = StringUtil.rightPad("", 1, "");
            pr.Write(str29);
            string str30 = StringUtil.rightPad("", 2, "");
            pr.Write(str30);
            string str31 = StringUtil.rightPad("", 1, "");
            pr.Write(str31);
            // This column holds the same value, A padded to 3, for every vehicle.
            string str32 = StringUtil.rightPad("A", 3, "");
            pr.Write(str32);
            string regEffDate = "";
            if (registrantDto.getRegEffDt() != DateTime.MinValue)
                regEffDate = registrantDto.getRegEffDt().ToString("yyyyMMdd");
            else
                regEffDate = StringUtil.rightPad("", 8, "");
            pr.Write(regEffDate);
            string str34 = StringUtil.rightPad("", 2, "");
            pr.Write(str34);
            string str35 = StringUtil.rightPad("", 1, "");
            pr.Write(str35);
            // The title number is cut to 17 characters, then padded to 17.
            string titleNo = registrantDto.getTitleNo();
            if (titleNo.Length > 17)
                titleNo = registrantDto.getTitleNo().Substring(0, 17);
            string paddedTitleNo = StringUtil.rightPad(titleNo, 17, "");
            pr.Write(paddedTitleNo);
            string str37 = StringUtil.rightPad("", 10, "");
            pr.Write(str37);
            // Uses the same 12-digit zero-padded USDOT number as the carrier line.
            string usDotNumber = StringUtil.leftPad(fleetDto.getUsdotNbr().ToString(valueOf2).Trim(), 12, "");
            pr.Write(usDotNumber);
            string str39 = StringUtil.rightPad("N", 1, "");
            pr.Write(str39);
            string tempAuthFlag = StringUtil.rightPad(vehicleSupplementDto.getTmpAuthF().Trim(), 1, "");
            pr.Write(tempAuthFlag);
            string str41 = StringUtil.rightPad("", 1, "");
            pr.Write(str41);
            string str42 = StringUtil.rightPad("N", 1, "");
            pr.Write(str42);
            string titleJurisdiction = StringUtil.rightPad(registrantDto.getTitleJur().Trim(), 2, "");
            pr.Write(titleJurisdiction);
            string ownerName = StringUtil.rightPad(registrantDto.OwnerName.Trim(), 35, "");
            pr.Write(ownerName);
            string calrarioFlag = StringUtil.rightPad(vehicleSupplementDto.getCalrarioF().Trim(), 1, "");
            pr.Write(calrarioFlag);
            string calrarioTrailerFlag = StringUtil.rightPad(vehicleSupplementDto.getCalrarioTrlF().Trim(), 1, "");
            pr.Write(calrarioTrailerFlag);
            string specialTruckInd = StringUtil.rightPad(vehicleSupplementDto.getRalrorelSpecialTrkInd().Trim(), 1, "");
            pr.Write(specialTruckInd);
            // The vehicle id is zero-padded to 10 digits; for example, 4521 becomes 0000004521.
            string vehicleId = StringUtil.rightPad(vehicleSupplementDto.getVehId().ToString(valueOf5).Trim(), 10, "");
            pr.Write(vehicleId);
            string str49 = StringUtil.rightPad("", 9, "");
            pr.Write(str49);
            // The deletion date uses yyyy.MM.dd, which with its dots is exactly 10 characters and
            // fills the column.
            if (vehicleSupplementDto.getDelDt() != DateTime.MinValue)
            {
                string deletionDate = StringUtil.rightPad(vehicleSupplementDto.getDelDt().ToString("yyyy.MM.dd").Trim(), 10, "");
                pr.Write(deletionDate);
            }
            else
            {
                string deletionDate = StringUtil.rightPad("", 10, "");
                pr.Write(deletionDate);
            }

            string deletionReason = StringUtil.rightPad(vehicleSupplementDto.getDelReasonInd().Trim(), 1, "");
            pr.Write(deletionReason);
            string combinedAxles = StringUtil.rightPad(vehicleDto.getCombinedAxles().ToString("00").Trim(), 2, "");
            pr.Write(combinedAxles);
            string color = StringUtil.rightPad(vehicleDto.getColor().Trim(), 7, "");
            pr.Write(color);
            // A 3089-character blank filler closes the line. Field widths above are not checked
            // against it, so a field written longer than its column shifts everything after it.
            pr.Write(StringUtil.rightPad("", 3089, ""));
            pr.WriteLine();
        }

        /// <summary>
        /// Writes the weight-group body of a type 3 line: the 3-digit group number and a
        /// 1-character group type. Then comes one 12-character slot per renewal mileage
        /// jurisdiction (jurisdiction, N, 2 blanks, 7-digit weight), blank slots up to 70, and the
        /// group's maximum gross weight in 9 zero-padded digits.
        /// </summary>
        private void printWeightDetails(TextWriter pr, FleetDto fleetDto, WeightGroupDto weightGroupDto)
        {
            Applogger.debug("Entering BatchRenewalQueryService.printWeightDetails()");
            string weightGroupNo = weightGroupDto.getWgtGroupNbr().ToString("000");
            pr.Write(weightGroupNo);
            string weightGroupType = StringUtil.rightPad(weightGroupDto.getWgtGrpTypeInd(), 1, "");
            pr.Write(weightGroupType);
            MileageDto[] mileageDtoArray = _mileageDao.searchMileageForRenewal(fleetDto.getAccountNbr(),
                fleetDto.getFleetNbr(), fleetDto.getFltExpYear(), fleetDto.getFltExpMonth());
            for (int index = 0; mileageDtoArray != null && index < mileageDtoArray.Length; index++)
            {
                // For each jurisdiction the selected weight is used when present and nonzero;
                // otherwise the group's maximum gross weight is used. For example, a jurisdiction
                // with no selection in a group with max gross 80000 writes 0080000.
                WeightDto weightDto = _weightGroupSelectionDao.fetchWeightGroupSelection(fleetDto.getAccountNbr(),fleetDto.getFleetNbr(), (int) (short) weightGroupDto.getWgtGroupNbr(), mileageDtoArray[index].getJur(),fleetDto.getFltExpYear(),fleetDto.getFltExpMonth(), 0);
                string weight;
                if (weightDto != null && weightDto.getWgtQ() != 0)
                    weight = weightDto.getWgtQ().ToString();
                else
                    weight = weightGroupDto.getMaxGrossWgtQ().ToString();
                string jurisdiction = StringUtil.rightPad(mileageDtoArray[index].getJur(), 2, "");
                pr.Write(jurisdiction);
                string str5 = StringUtil.rightPad("N", 1, "");
                pr.Write(str5);
                string str6 = StringUtil.rightPad("", 2, "");
                pr.Write(str6);
                string paddedWeight = StringUtil.leftPad(weight, 7, "0");
                pr.Write(paddedWeight);
            }

            // Blank slots keep the 2+1+2+7 = 12 widths but leave the weight blank rather than
            // zero-filled; with more than 70 jurisdictions no padding is added.
            for (int index = mileageDtoArray.Length; index < 70; ++index)
            {
                string str3 = StringUtil.rightPad("", 2, "");
                pr.Write(str3);
                string str4 = StringUtil.rightPad("N", 1, "");
                pr.Write(str4);
                string str5 = StringUtil.rightPad("", 2, "");
                pr.Write(str5);
                string str6 = StringUtil.rightPad("", 7, "");
                pr.Write(str6);
            }

            string maxGrossWeight = StringUtil.leftPad(weightGroupDto.getMaxGrossWgtQ().ToString(), 9, "0");
            pr.Write(maxGrossWeight);
            Applogger.debug("Entering BatchRenewalQueryService.printWeightDetails()");
        }


        /// <summary>
        /// Writes one 48-character mileage slot: jurisdiction, N, a blank, the first letter of the
        /// mileage type, zero runs of 6 and 9, the percentage in 7 digits, zeros of 9, and the
        /// mileage number in 12 digits.
        /// </summary>
        private void printMileageDetails(TextWriter pr, MileageDto mileageDto)
        {
            Applogger.debug("Entering BatchRenewalQueryService.printMileageDetails()");
            try
            {
                String mileageNumberFormat = "000000000000";
                string jurisdiction = StringUtil.rightPad(mileageDto.getJur().Trim(), 2, "");
                pr.Write(jurisdiction);
                string str2 = StringUtil.rightPad("N", 1, "");
                pr.Write(str2);

                string str3 = StringUtil.rightPad("", 1, "");
                pr.Write(str3);

                // Substring(0, 1) takes the first character of the type, so an empty type string
                // throws and is wrapped by the catch below.
                string mileageTypeInitial = StringUtil.rightPad(mileageDto.getMileageType().Substring(0, 1), 1, "");
                pr.Write(mileageTypeInitial);

                string str5 = StringUtil.rightPad("", 6, "0");
                pr.Write(str5);
                string str6 = StringUtil.rightPad("", 9,"0");
                pr.Write(str6);
                //convert decimal to string with 7 characters length including 5 decimal places,
                // The plan is like this int numbers 7, will take first 2 (with trailing zero) ----> 07, and last 5  ---------> 00000 
                //and frame this --> 0700000
                decimal dPercentage = Convert.ToDecimal(mileageDto.getMileagePercentage());
                // Worked case: 12.345 splits into 12 and 34500, written as 1234500.
                // Convert.ToInt32 rounds the scaled fraction to the nearest integer with ties to
                // even, so a fraction of 0.123456 becomes 12346.
                int beforeDecimal = Convert.ToInt32(Math.Floor(dPercentage));
                var afterDecimalstr = Convert.ToString((Convert.ToInt32((dPercentage - beforeDecimal) * 100000)));// giving after decimal converted into string of 5 places fixed length
                afterDecimalstr = beforeDecimal.ToString("00").Substring(0, 2) + afterDecimalstr.PadLeft(5, '0');
                string percentage = StringUtil.leftPad(afterDecimalstr, 7, "");
                pr.Write(percentage);
                string str8 = StringUtil.rightPad("", 9, "0");
                pr.Write(str8);
                // The mileage number is zero-padded to 12 digits.
                string mileageNumber = StringUtil.rightPad(mileageDto.getMileageNumber().ToString(mileageNumberFormat), 12, "");
                pr.Write(mileageNumber);

            }
            catch (Exception se)
            {
                throw new Exception("Exception while BatchRenewalQueryService.printMileageDetails()" + se.Message, se);
            }
            Applogger.debug("Exiting BatchRenewalQueryService.printMileageDetails()");
        }

    }

}
