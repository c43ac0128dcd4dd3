/*
 * Builds the text payload for a cab-card barcode from vehicle, registrant, fleet, weight and
 * mileage records. A caller creates the class with its data-access and query services, calls Init
 * with fleet-level data, and then calls getBarCode for each vehicle. getBarCode stores the
 * per-vehicle records in fields and builds the IR, MC and, when enabled, RW sub-files. It then
 * writes a header and a directory giving each sub-file's offset and length, followed by the
 * sub-files. getIRSubFile loads the weight group that getRWSubFile later reads, so IR has to be
 * built first. The sorted jurisdiction list and the header string are static and shared by all
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using System.Linq;
using Utility.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.UIC;

namespace IRPServiceLayer.Standard.Util
{
    /// <summary>
    /// Per-vehicle and per-fleet data live in instance fields that Init and getBarCode overwrite,
    /// so an instance builds one barcode at a time.
    /// </summary>
    public class BarcodeTA

    {

        private static string JURISDICTION_CODE = Utility.Standard.Util.Constants.UtilSettings.JurCodeForBarCode;
        private static string VERSION_NUMBER = "01";
        /// <summary>
        /// The element separator (line feed) goes before each tagged element in a sub-file, and the
        /// segment terminator (carriage return) ends each sub-file.
        /// </summary>
        private static string DATA_ELEMENT_SEPERATOR = Convert.ToString((char)10);
        private static string RECORD_SEPARATOR = Convert.ToString((char)28);
        private static string SEGMENT_TERMINATOR = Convert.ToString((char)13);
        /// <summary>
        /// Static cache of sorted jurisdiction codes used for the RW sub-file, shared across
        /// instances; getRWSubFile reloads it whenever it does not hold exactly 59 entries.
        /// </summary>
        private static List<string> registeredWeightJurisdictionDetails = null;


        private readonly WeightGroupDao _weightGroupDao;
        private readonly WeightGroupSelectionDao _weightGroupSelectionDao;
        private readonly ICviewDriverBaseLineQueryService _iCviewDriverBaseLineQueryService;
        private readonly ICdJurQueryService _iCdJurQueryService;
        /// <summary>
        /// Static. It is built once and then kept for as long as it is not
        /// blank.
        /// </summary>
        private static string CAB_CARD_HEADER = null;

        private AppLogger logger = new AppLogger(typeof(BarcodeTA));

        private VehicleDto vehicleDto = null;
        private VehicleSupplementDto vehicleSupplementDto = null;
        private RegistrantDto registrantDto = null;
        private AccountDto accountDto = null;
        private FleetDto fleetDto = null;
        private AddressDto fltPhysicalAddr = null;
        private SupplementDto supplementDto = null;
        private List<WeightDto> weightDtos = null;
        private List<MileageDto> mileageDtos = null;
        /// <summary>
        /// Set by getIRSubFile and read by getRWSubFile as the fallback weight, so it only holds
        /// the current vehicle's group once the IR sub-file has been built.
        /// </summary>
        private WeightGroupDto weightGroupDto = null;
        /// <summary>
        /// Decides whether the RW sub-file and its directory entry are written; true only after
        /// Init receives all five fleet-level inputs non-null.
        /// </summary>
        private Boolean showJurisdictions = false;

        public BarcodeTA(WeightGroupDao weightGroupDao, WeightGroupSelectionDao weightGroupSelectionDao, ICviewDriverBaseLineQueryService iCviewDriverBaseLineQueryService, ICdJurQueryService iCdJurQueryService)
        {
            showJurisdictions = false;

            _weightGroupDao = weightGroupDao;
            _iCviewDriverBaseLineQueryService = iCviewDriverBaseLineQueryService;
            _weightGroupSelectionDao = weightGroupSelectionDao;
            _iCdJurQueryService = iCdJurQueryService;

            // showJurisdictions is still false here, so a header cached at construction ends in
            // 02.
            if (StringUtil.isBlank(CAB_CARD_HEADER))
            {
                CAB_CARD_HEADER = getCabCardHeader();
            }
        }

        /// <summary>
        /// Must run before getBarCode, because getIRSubFile dereferences fleetDto and
        /// fltPhysicalAddr without null checks.
        /// </summary>
        public void Init(AccountDto accountDto, FleetDto fleetDto, AddressDto fltPhysicalAddr, List<WeightDto> weightDtos, List<MileageDto> mileageDtos)
        {

            this.accountDto = accountDto;
            this.fleetDto = fleetDto;
            this.fltPhysicalAddr = fltPhysicalAddr;
            this.weightDtos = weightDtos;
            this.mileageDtos = mileageDtos;
            showJurisdictions = false;

            // If any one input is null, the barcode is built without the RW sub-file and the
            // header and directory use their two-sub-file form.
            if (accountDto != null && fleetDto != null && fltPhysicalAddr != null && weightDtos != null && mileageDtos != null)
            {
                showJurisdictions = true;
            }

            if (StringUtil.isBlank(CAB_CARD_HEADER))
            {
                CAB_CARD_HEADER = getCabCardHeader();
            }
        }

        private String getCabCardHeader()
        {
            // The header starts with four fixed control characters (@, line feed, file separator,
            // carriage return), then the literal AAMVA, the configured jurisdiction code and
            // version 01. It ends with the sub-file count: 03 when RW is included, 02 when only MC
            // and IR are.
            return Convert.ToString((char)64) + DATA_ELEMENT_SEPERATOR + RECORD_SEPARATOR + SEGMENT_TERMINATOR +
                "AAMVA" + JURISDICTION_CODE + VERSION_NUMBER + (showJurisdictions ? "03" : "02");
        }

        /// <summary>
        /// Builds the MC sub-file from the CVIEW search result: tag MC, then the MAN, MAA, MAK,
        /// MAL, MAI and MAO elements, each after a line feed, ending with a carriage return.
        /// </summary>
        private String getMCSubFile(CVIEWSingleUSDOTSearch cviewSingleSearchResponseDto)
        {

            string name = "";
            string mailAddr1 = "";
            string mailCity = "";
            string mailJurCode = "";
            string mailZipCode = "";
            string usdotNbr = "";


            // Fields are filled only when the supplement's trimmed flag equals N; in every other
            // case every value stays empty, but the sub-file is still emitted with its tags and no
            // values.
            if (vehicleSupplementDto.getSafeF().Trim() == "N")
            {
                // A USDOT number of zero or below is written as empty rather than 0.
                usdotNbr = registrantDto.UsdotNo > 0 ? Convert.ToString(registrantDto.UsdotNo) : string.Empty;

                AppErrors appErrors = new AppErrors();
                if (cviewSingleSearchResponseDto != null && cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData != null)
                {
                    name = StringUtil.isNotBlank(cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Customer_Name) ? cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Customer_Name : string.Empty;
                    mailAddr1 = StringUtil.isNotBlank(cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_Address_1) ? cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_Address_1 : string.Empty;
                    mailCity = StringUtil.isNotBlank(cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_City) ? cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_City : string.Empty;
                    mailJurCode = StringUtil.isNotBlank(cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_Jur) ? cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_Jur : string.Empty;

                    // The zip is converted only when both the zip and the mailing jurisdiction are
                    // present, and dashes are then removed, so a value such as 12345-6789 becomes
                    // 123456789.
                    if (StringUtil.isNotBlank(cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_ZipCode) && StringUtil.isNotBlank(mailJurCode))
                    {
                        mailZipCode = Constants.AppUtil.convertZipCode(cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_ZipCode, mailJurCode);
                        if (StringUtil.isNotBlank(mailZipCode))
                            mailZipCode = mailZipCode.Trim().Replace("-", "");
                    }
                    else
                        mailZipCode = string.Empty;
                }
            }

            // Free-text fields longer than their limits are cut off, but a code or number that is
            // too long throws and stops the whole barcode.
            if (usdotNbr.Length > 12)
            {
                throw new Exception("USDOT should not > 12");
            }

            if (name.Length > 35)
            {
                name = StringUtil.substring(name, 0, 35);
            }

            if (mailAddr1.Length > 35)
            {
                mailAddr1 = StringUtil.substring(mailAddr1, 0, 35);
            }

            if (mailCity.Length > 20)
            {
                mailCity = StringUtil.substring(mailCity, 0, 20);
            }

            if (mailJurCode.Length > 2)
            {
                throw new Exception("Juris code is wrong in mailing address.");
            }

            if (mailZipCode.Length > 11)
            {
                throw new Exception("Zip code is wrong in mailing address.");
            }

            // Element order is fixed; the directory in getBarCode uses the finished length of this
            // string, so any added character moves the IR and RW offsets.
            StringBuilder sb = new StringBuilder();

            sb.Append("MC");
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("MAN");
            sb.Append(usdotNbr);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("MAA");
            sb.Append(name);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("MAK");
            sb.Append(mailAddr1);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("MAL");
            sb.Append(mailCity);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("MAI");
            sb.Append(mailJurCode);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("MAO");
            sb.Append(mailZipCode);
            sb.Append(SEGMENT_TERMINATOR);

            return sb.ToString();
        }

        /// <summary>
        /// Builds the IR sub-file from the fleet's physical address, registrant, vehicle and weight
        /// records. It loads the weight group and the base-jurisdiction weight selection for the
        /// vehicle's fleet, group and expiry period, and stores the group in weightGroupDto for
        /// later use.
        /// </summary>
        private String getIRSubFile()
        {

            string fleetName = "";
            string phyAddr1 = "";
            string phyCity = "";
            string phyJur = "";
            string phyZip = "";
            string unitNbr = "";
            string vin = "";
            string modelYear = "";
            string modelMake = "";
            string bodyStyle = "";
            string bodyAxles = "";
            string fleetExpDate = "";
            string issueDate = "";
            string plateNbr = "";
            string decalNbr = "";
            string grossWeight = "";
            string jurRegWgt = "";
            string expDate = "";
            string jurCode = "";

            weightGroupDto = _weightGroupDao.fetchWeightGroup(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(),
                   registrantDto.getWgtGrpNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());

            // The lookup uses UtilSettings.BaseJuris; a null result makes the registered weight
            // fall back to the weight group's maximum gross weight.
            WeightDto weightSelect = _weightGroupSelectionDao.fetchWeightGroupSelection(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(),
                                                            registrantDto.getWgtGrpNo(), UtilSettings.BaseJuris, vehicleSupplementDto.getFltExpCcYy(),
                                                            vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());

            fleetName = StringUtil.trimToEmpty(fleetDto.RegistrantName);
            phyAddr1 = StringUtil.trimToEmpty(fltPhysicalAddr.Line1);
            phyCity = StringUtil.trimToEmpty(fltPhysicalAddr.CityDesc);
            phyJur = StringUtil.trimToEmpty(fltPhysicalAddr.JUR);
            phyZip = Constants.AppUtil.convertZipCode(fltPhysicalAddr.ZIP, phyJur);
            // Keeps everything after the first two characters of the model year, so 2019 becomes
            // 19; a year without four digits either fails the length check below or throws in
            // Substring.
            modelYear = Convert.ToString(vehicleDto.getModelCcYy()).Substring(2);
            unitNbr = StringUtil.trimToEmpty(registrantDto.getUnitNo());
            vin = StringUtil.trimToEmpty(vehicleDto.getVin());
            modelMake = StringUtil.trimToEmpty(vehicleDto.getModelMakeInd());
            bodyStyle = StringUtil.trimToEmpty(vehicleDto.getBodyStyleInd());
            // For body style BS the two-character field carries the seat count from the query
            // service, otherwise the axle count; the tag is chosen the same way when appending.
            bodyAxles = StringUtil.equalsIgnoreCase(vehicleDto.getBodyStyleInd(), "BS") ? _iCviewDriverBaseLineQueryService.getSeatsWithTwoDigits(vehicleDto.Seats) : vehicleDto.Axles.ToString();
            fleetExpDate = Convert.ToString(fleetDto.getFltExpYear());
            issueDate = registrantDto.getTmpAuthIssDt().ToString("yyyyMMdd");
            // When no plate number is set, the temporary authorization number is used instead,
            // trimmed and cut to its first nine characters.
            plateNbr = StringUtil.isEmpty(registrantDto.getPlateNbr()) ?
                                      (registrantDto.getTmpAuthNbr().Trim().Length > 9 ? registrantDto.getTmpAuthNbr().Trim().Substring(0, 9) : registrantDto.getTmpAuthNbr().Trim())  // IRP Plate No. will be printed instead of IRP Authorization number.
                                      : registrantDto.getPlateNbr().Trim();
            decalNbr = StringUtil.trimToEmpty(registrantDto.getStkrNbr());

            // Intrastate fleets use the registrant's own gross weight for both weight fields.
            // Other fleets use the weight group's maximum gross weight for the vehicle weight and
            // the base-jurisdiction selection for the registered weight.
            grossWeight = StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) ? Convert.ToString(registrantDto.GrossWgtQ) : Convert.ToString(weightGroupDto.getMaxGrossWgtQ());
            if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
            {
                jurRegWgt = Convert.ToString(registrantDto.GrossWgtQ);
            }
            else
            {
                jurRegWgt = weightSelect != null ? Convert.ToString(weightSelect.getWgtQ()) : Convert.ToString(weightGroupDto.getMaxGrossWgtQ());
            }

            // A missing expiry date (DateTime.MinValue) becomes eight spaces, the same width as a
            // yyyyMMdd date.
            expDate = registrantDto.getTmpAuthExpDt() != DateTime.MinValue ? registrantDto.getTmpAuthExpDt().ToString("yyyyMMdd") : "        ";
            jurCode = expDate;

            if (fleetName.Length > 35)
            {
                fleetName = StringUtil.substring(fleetName, 0, 35);
            }

            if (phyAddr1.Length > 35)
            {
                phyAddr1 = StringUtil.substring(phyAddr1, 0, 35);
            }

            if (phyCity.Length > 20)
            {
                phyCity = StringUtil.substring(phyCity, 0, 20);
            }

            if (phyJur.Length > 2)
            {
                throw new Exception("Juris code is wrong in mailing address.");
            }

            if (phyZip.Length > 11)
            {
                throw new Exception("Zip code is wrong in mailing address.");
            }

            if (unitNbr.Length > 9)
            {
                unitNbr = StringUtil.substring(unitNbr, 0, 9);
                if (unitNbr.Length > 10)
                {
                    throw new Exception("Unit no. should be 10 char long.");
                }
            }

            if (vin.Length > 17)
            {
                throw new Exception("VIN is not correct.");
            }

            if (modelYear.Length != 2)
            {
                throw new Exception("Year should be 2 char long.");
            }

            // When the make code is OTH, the free-text description replaces it before the
            // four-character cut.
            if (StringUtil.equalsIgnoreCase(modelMake, "OTH"))
            {
                modelMake = vehicleDto.ModelMakeOtherDesc;
            }

            if (modelMake.Length > 4)
            {
                modelMake = StringUtil.substring(modelMake, 0, 4);
            }

            if (bodyStyle.Length > 2)
            {
                bodyStyle = StringUtil.substring(bodyStyle, 0, 2);
            }

            // The seat or axle value is not truncated; three or more digits throw.
            if (bodyAxles.Length > 2)
            {
                throw new Exception("Seats or No of axles should not be greater than 2 char long");
            }

            if (plateNbr.Length > 9)
            {
                throw new Exception("Plate No. should not be greater than 9 char long");
            }

            if (decalNbr.Length > 10)
            {
                throw new Exception("Decal No. should not be greater than 10 char long");
            }

            if (grossWeight.Length > 6)
            {
                throw new Exception("Gross Vehicle Weight should not be greater than 6 char long");
            }

            if (jurRegWgt.Length > 7)
            {
                throw new Exception("Base State Registered Weight should not be greater than 7 char long");
            }

            // Element order is fixed, and getBarCode uses the finished length of this string to
            // place the MC and RW sub-files.
            StringBuilder sb = new StringBuilder();

            sb.Append("IR");
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("RBC");
            sb.Append(fleetName);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("RBI");
            sb.Append(phyAddr1);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("RBK");
            sb.Append(phyCity);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("RBL");
            sb.Append(phyJur);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("RBM");
            sb.Append(phyZip);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("IEG");
            sb.Append(unitNbr);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("VAD");
            sb.Append(vin);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("VAL");
            sb.Append(modelYear);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("VAK");
            sb.Append(StringUtil.leftPad(modelMake, 4));
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("VBB");
            sb.Append(StringUtil.leftPad(bodyStyle, 2));
            sb.Append(DATA_ELEMENT_SEPERATOR);
            // BS vehicles get the RAP tag for seats; all other body styles get VBC for axles.
            sb.Append(StringUtil.equalsIgnoreCase(vehicleDto.getBodyStyleInd(), "BS") ? "RAP" : "VBC");
            sb.Append(StringUtil.leftPad(bodyAxles, 2));
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("RBT");
            sb.Append(fleetExpDate);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("IFJ");
            sb.Append(issueDate);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("RAM");
            sb.Append(plateNbr);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("RAD");
            sb.Append(decalNbr);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("RAF");
            sb.Append(jurCode);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("RAG");
            sb.Append(expDate);
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("VAT");
            // Weights are padded on the left with zeros to six characters and given a pound unit,
            // so 80000 is written as 080000 LB.
            sb.Append(StringUtil.leftPad(grossWeight, 6, '0') + " LB");
            sb.Append(DATA_ELEMENT_SEPERATOR);
            sb.Append("RAU");
            sb.Append(StringUtil.leftPad(Convert.ToString(jurRegWgt), 6, '0') + " LB");
            sb.Append(SEGMENT_TERMINATOR);

            return sb.ToString();
        }

        /// <summary>
        /// Builds the RW sub-file: tag RW, then one W element per sorted jurisdiction that has a
        /// usable mileage record, then a carriage return. With no matching jurisdiction, the result
        /// is just RW followed by the terminator.
        /// </summary>
        private string getRWSubFile()
        {
            //Below we are sorting the RW sub file in alpha order. this is done as a requirement for mobile integration.
            {
                List<string> jurisdictions = registeredWeightJurisdictionDetails;
                // The query result is projected to codes and sorted alphabetically before it is
                // cached, so the elements come out in code order no matter what order the service
                // returns.
                if (jurisdictions == null || jurisdictions.Count != 59)
                {
                    jurisdictions = _iCdJurQueryService.getIRPJurisdiction().Select(a => a.Jur).ToList();
                    jurisdictions.Sort();
                    registeredWeightJurisdictionDetails = jurisdictions;
                }

                StringBuilder sb = new StringBuilder();
                sb.Append("RW");

                foreach (string rwJur in jurisdictions)
                {
                    // Codes are matched ignoring case and surrounding spaces; jurisdictions with
                    // no mileage record, or with mileage type N, are left out.
                    MileageDto mileageDto = mileageDtos.FirstOrDefault(a => StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(a.Jur), rwJur));
                    if (mileageDto != null && mileageDto.MileageType != "N")
                    {
                        WeightDto weightDto1 = weightDtos.Where(a => StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(a.Juris), rwJur)).FirstOrDefault();
                        string country = Constants.AppUtil.getCountryCode(mileageDto.Jur);
                        string min_Jurisdiction_WGT_Q = "";

                        // Weight priority: a non-zero jurisdiction weight, then the registrant's
                        // gross weight for intrastate fleets, then the weight group maximum set by
                        // getIRSubFile. The choice is formatted as six zero-padded digits.
                        if (weightDto1 != null && weightDto1.getWgtQ() != 0)
                        {
                            min_Jurisdiction_WGT_Q = weightDto1.getWgtQ().ToString("000000");
                        }
                        else if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                        {
                            min_Jurisdiction_WGT_Q = registrantDto.getGrossWgtQ().ToString("000000");
                        }
                        else
                        {
                            min_Jurisdiction_WGT_Q = weightGroupDto.getMaxGrossWgtQ().ToString("000000");
                        }

                        // QC is checked before the country test, so it always takes the vehicle's
                        // combined-axles value and is never converted to kilograms.
                        if (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(mileageDto.Jur), "QC"))
                        {
                            min_Jurisdiction_WGT_Q = vehicleDto.getCombinedAxles().ToString("000000");
                        }
                        else if (country.Equals("CA"))   //pounds to kilograms
                        {
                            // The six-digit pound value is multiplied by the factor and formatted
                            // to six digits again, which rounds: 080000 becomes 036287.
                            min_Jurisdiction_WGT_Q = (Convert.ToInt32(min_Jurisdiction_WGT_Q) * 0.45359237m).ToString("000000");
                        }
                        // Each element is a line feed, W, the jurisdiction code and the six-digit
                        // weight, for example W plus the code and 080000.
                        sb.Append(DATA_ELEMENT_SEPERATOR);
                        sb.Append("W" + rwJur);
                        sb.Append(min_Jurisdiction_WGT_Q);
                    }

                }

                // The terminator is added even when no element was written.
                sb.Append(SEGMENT_TERMINATOR);
                return sb.ToString();
            }
        }

        /// <summary>
        /// Stores the per-vehicle records, builds the sub-files and assembles the result as the
        /// header, one directory entry per sub-file, then the sub-files in MC, IR, RW order. Any
        /// length or format check failing in a sub-file throws, and no barcode is returned.
        /// </summary>
        public String getBarCode(VehicleDto vehicleDto, VehicleSupplementDto vehicleSupplementDto, RegistrantDto registrantDto, SupplementDto supplementDto, CVIEWSingleUSDOTSearch cviewSingleSearchResponseDto, Boolean isForMobile = false)
        {
            // Used as the offset of the first sub-file, so it has to equal the number of
            // characters written before mcSubFile. The ten-character difference is the extra RW
            // directory entry: two letters and two four-digit fields.
            Int32 mcFileIdLength = showJurisdictions ? 49 : 39;

            this.vehicleDto = vehicleDto;
            this.vehicleSupplementDto = vehicleSupplementDto;
            this.registrantDto = registrantDto;
            this.supplementDto = supplementDto;

            // IR is built before RW because getIRSubFile sets the weight group that getRWSubFile
            // falls back to.
            String irSubFile = getIRSubFile();
            String mcSubFile = getMCSubFile(cviewSingleSearchResponseDto); //if no usdot then pass empty value in mc
            String rwSubFile = showJurisdictions ? getRWSubFile() : "";

            StringBuilder sb = new StringBuilder();
            // The header is rebuilt here from the current showJurisdictions value, so its sub-file
            // count matches the directory below.
            sb.Append(getCabCardHeader());
            sb.Append("MC");
            // Each directory entry is a two-letter sub-file name, its four-digit zero-padded
            // offset and its four-digit length; sub-files longer than 9999 characters would
            // overflow the field.
            sb.Append(StringUtil.leftPad(Convert.ToString(mcFileIdLength), 4, '0'));
            sb.Append(StringUtil.leftPad(Convert.ToString(mcSubFile.Length), 4, '0'));

            sb.Append("IR");
            // The IR offset is where MC ends: the MC offset plus the MC length.
            sb.Append(StringUtil.leftPad(Convert.ToString(mcFileIdLength + mcSubFile.Length), 4, '0'));
            sb.Append(StringUtil.leftPad(Convert.ToString(irSubFile.Length), 4, '0'));

            if (showJurisdictions)
            {
                sb.Append("RW");
                // The RW offset adds the IR length, matching the order in which the sub-files are
                // appended below.
                sb.Append(StringUtil.leftPad(Convert.ToString(mcFileIdLength + mcSubFile.Length + irSubFile.Length), 4, '0'));
                sb.Append(StringUtil.leftPad(Convert.ToString(rwSubFile.Length), 4, '0'));
            }

            sb.Append(mcSubFile);
            sb.Append(irSubFile);
            if (showJurisdictions)
            {
                sb.Append(rwSubFile);
            }

            // The mobile marker comes after the last sub-file's terminator, outside every
            // directory entry, and is added only when the global setting and the caller's flag are
            // both true.
            if (UtilSettings.MobileIntegration && isForMobile)
            {
                sb.Append(DATA_ELEMENT_SEPERATOR);
                sb.Append("APP");
                sb.Append("IRP");
            }

            return sb.ToString();

        }
    }
}
