/*
 * Builds the text payload of a vehicle cab card barcode. The payload is a fixed header and a
 * directory of subfile offsets and lengths, followed by an MC subfile of carrier mailing data and
 * an IR subfile of registrant, vehicle and registration data. When showJurisdictions is set, an RW
 * subfile of per-jurisdiction registered weights follows as well. Init stores fleet-level data and
 * getBarCode stores per-vehicle data in instance fields that the private builders read, so Init
 * must run first. getIRSubFile also loads weightGroupDto, which getRWSubFile reads afterwards, and
 * the header and jurisdiction list are cached in static fields shared by every instance.
 */
using System.Text;
using Convert = System.Convert;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using System.Linq;

namespace IRPServiceLayer.Standard.Util
{
    /// <summary>
    /// Holds state between Init and getBarCode, and each getBarCode call overwrites the per-vehicle
    /// fields, so calls on one instance must not overlap.
    /// </summary>
    public class Barcode
    {
	    /////////////////////////////////////////////////////////////////////////////Local Static Variables///////////////////////////////////////////////////////////////////////////////////////////
        private static readonly string JURISDICTION_CODE = UtilSettings.JurCodeForBarCode;
	    private static readonly string VERSION_NUMBER = "01";
	    /* USED 0x0A */
	    private static readonly string DATA_ELEMENT_SEPERATOR = Convert.ToString((char)10);
	    /* USED 0x1C */
	    private static readonly string RECORD_SEPARATOR = Convert.ToString((char)28);
	    /* USED 0x0D  */
	    private static readonly string SEGMENT_TERMINATOR = Convert.ToString((char)13);
         
	    /// <summary>
	    /// Sorted jurisdiction codes cached across all instances by getRWSubFile; null until the
	    /// first RW subfile is built.
	    /// </summary>
	    private static List<string> registeredWeightJurisdictionDetails = null;
    	
        /// <summary>
        /// Built by the first constructor call and then reused by every instance, so its last two
        /// digits reflect showJurisdictions as it stood at that moment.
        /// </summary>
        private static string CAB_CARD_HEADER = null;
    	/////////////////////////////////////////////////////////////////////////////Local Instance Variables/////////////////////////////////////////////////////////////////////////////////////////
        private AppLogger logger = new AppLogger(typeof(Barcode));
        /// <summary>
        /// The weight DAOs feed the IR subfile, the jurisdiction service feeds the RW subfile, and
        /// the driver baseline service supplies the two-digit seat count.
        /// </summary>
        private readonly WeightGroupDao _weightGroupDao;
        private readonly WeightGroupSelectionDao _weightGroupSelectionDao;
        private readonly ICviewDriverBaseLineQueryService _iCviewDriverBaseLineQueryService;
        private readonly ICdJurQueryService _iCdJurQueryService;

	    /// <summary>
	    /// Per-vehicle inputs, replaced by getBarCode on every call before any subfile is built.
	    /// </summary>
	    private VehicleDto vehicleDto = null;
	    private VehicleSupplementDto vehicleSupplementDto = null;
	    private RegistrantDto registrantDto = null;
	    private AccountDto accountDto = null;
	    /// <summary>
	    /// Fleet-level inputs set by Init; the builders dereference them without null checks.
	    /// </summary>
	    private FleetDto fleetDto = null;
	    private AddressDto fltPhysicalAddr = null;
	    private SupplementDto supplementDto = null;
	    private List<WeightDto> weightDtos = null;
	    private List<MileageDto> mileageDtos = null;
	    /// <summary>
	    /// Filled by getIRSubFile and read by getRWSubFile as the fallback maximum gross weight.
	    /// </summary>
	    private WeightGroupDto weightGroupDto = null;
        /// <summary>
        /// Chooses the three-subfile layout with RW over the two-subfile layout; it also decides
        /// the header suffix and the header length.
        /// </summary>
        private bool showJurisdictions = false;
	    public Barcode(WeightGroupDao weightGroupDao, WeightGroupSelectionDao weightGroupSelectionDao, ICviewDriverBaseLineQueryService iCviewDriverBaseLineQueryService, ICdJurQueryService iCdJurQueryService)
	    {
            // Set before the header is built because getCabCardHeader reads it.
            showJurisdictions = false;
            _weightGroupSelectionDao = weightGroupSelectionDao;
            _weightGroupDao = weightGroupDao;
            _iCviewDriverBaseLineQueryService = iCviewDriverBaseLineQueryService;
            _iCdJurQueryService = iCdJurQueryService;
            // Only the first instance computes the header; later instances keep the cached value
            // even if their flag differs.
            if (StringUtil.isBlank(CAB_CARD_HEADER)) {
	 		    CAB_CARD_HEADER = getCabCardHeader();
			}
	    }
	   	/// <summary>
	   	/// Must be called before getBarCode. It stores the fleet, its physical address and the
	   	/// weight and mileage lists that the IR and RW builders read directly.
	   	/// </summary>
	   	public void Init(AccountDto accountDto, FleetDto fleetDto, AddressDto fltPhysicalAddr, List<WeightDto> weightDtos, List<MileageDto> mileageDtos) {
	 		this.accountDto = accountDto;
	 		this.fleetDto = fleetDto;
	 		this.fltPhysicalAddr = fltPhysicalAddr;
	 		this.weightDtos = weightDtos;
	 		this.mileageDtos = mileageDtos;
    	}

	    private string getCabCardHeader() {
	        // Four control characters, "AAMVA", the jurisdiction code and two two-digit numbers
	        // make 13 characters plus the code. Two 10-character directory entries bring this to
	        // 39 for a six-character code, and a third RW entry brings it to 49, which are the
	        // lengths getBarCode assumes.
	        return Convert.ToString('@') + DATA_ELEMENT_SEPERATOR + RECORD_SEPARATOR + SEGMENT_TERMINATOR + "AAMVA" + JURISDICTION_CODE + VERSION_NUMBER + (showJurisdictions ? "03" : "02");
	    }
	    
	    /// <summary>
	    /// Each element is a three-letter code followed directly by its value; elements are joined
	    /// by the element separator, and the subfile ends with the segment terminator.
	    /// </summary>
	    private string getMCSubFile(CVIEWSingleUSDOTSearch cviewSingleSearchResponseDto)
	    {
	        string mAA = "";
	        string mAK = "";
	        string mAL = "";
	        string mAI = "";
	        string mAO = "";
	        string mAN = "";
		
		    // The fleet number is written only when positive; zero or a negative value leaves MAN
		    // empty.
		    mAN = (fleetDto.FlFleetRin > 0) ? Convert.ToString(fleetDto.FlFleetRin) : string.Empty;
		    // CVIEW mailing data is used only when the supplement flag, trimmed and compared
		    // ignoring case, is "N" and the response holds data. Otherwise MAA through MAO stay
		    // empty and only MAN can carry a value.
		    if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.getSafeF().Trim(), "N"))
		    {
			    if (cviewSingleSearchResponseDto != null && cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData != null) {
				    mAA = StringUtil.isNotBlank(cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Customer_Name) ? cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Customer_Name : string.Empty;
				    mAK = StringUtil.isNotBlank(cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_Address_1) ? cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_Address_1 : string.Empty;
				    mAL = StringUtil.isNotBlank(cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_City) ? cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_City : string.Empty;
				    mAI = StringUtil.isNotBlank(cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_Jur) ? cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_Jur : string.Empty;
				    // The zip is converted only when both the zip and the jurisdiction are
				    // present, since the conversion takes the jurisdiction. Hyphens are then
				    // removed, so a converted 12345-6789 is written as 123456789.
				    if (StringUtil.isNotBlank(cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_ZipCode) && StringUtil.isNotBlank(mAI)) {
					    mAO = AppUtil.convertZipCode(cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_ZipCode, mAI);
					    if (StringUtil.isNotBlank(mAO))
						    mAO = mAO.Trim().Replace("-", "");
				    }
				    else
					    mAO = string.Empty;
			    }
		    }
		
	        // Name and street are cut to 35 characters and city to 20. A jurisdiction longer than
	        // 2 or a zip longer than 11 aborts the whole barcode with an exception.
	        if (mAA.Length > 35) {
	            mAA = StringUtil.substring(mAA, 0, 35);
	        }
	        if (mAK.Length > 35) {
	            mAK = StringUtil.substring(mAK, 0, 35);
	        }
	        if (mAL.Length > 20) {
	            mAL = StringUtil.substring(mAL, 0, 20);
	        }
	        if (mAI.Length > 2) {
	            throw new Exception("Juris code is wrong in mailing address.");
	        }
	        if (mAO.Length > 11) {
	            throw new Exception("Zip code is wrong in mailing address.");
	        }
	        StringBuilder mcSubFile = new StringBuilder();
	        mcSubFile.Append("MC");
	        mcSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        mcSubFile.Append("MAN");
	        mcSubFile.Append(mAN);
	        mcSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        mcSubFile.Append("MAA");
	        mcSubFile.Append(mAA);
	        mcSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        mcSubFile.Append("MAK");
	        mcSubFile.Append(mAK);
	        mcSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        mcSubFile.Append("MAL");
	        mcSubFile.Append(mAL);
	        mcSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        mcSubFile.Append("MAI");
	        mcSubFile.Append(mAI);
	        mcSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        mcSubFile.Append("MAO");
	        mcSubFile.Append(mAO);
	        mcSubFile.Append(SEGMENT_TERMINATOR);
	        return mcSubFile.ToString();
	    }
	   	/// <summary>
	   	/// Every value is trimmed, then cut to length or rejected with an exception, and written as
	   	/// a three-letter code plus value in a fixed element order.
	   	/// </summary>
	   	private string getIRSubFile() {
	    	
	        string RBC = "";
	        string RBI = "";
	        string RBK = "";
	        string RBL = "";
	        string RBM = "";
	        string IEG = "";
	        string VAD = "";
	        string VAL = "";
	        string VAK = "";
	        string VBB = "";
	        string VBC = "";
	        string RBT = "";
	        string IFJ = "";
	        string RAM = "";
	        string RAD = "";
	        string RAF = "";
	        string RAG = "";
	        string VAT = "";
	        string RAU = "";
	        string unladenWgt = "";
	
	        // Both lookups are keyed by the supplement's account, fleet, expiry and supplement
	        // numbers plus the registrant's weight group. The group is kept in a field for
	        // getRWSubFile.
	        weightGroupDto = _weightGroupDao.fetchWeightGroup(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), registrantDto.getWgtGrpNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());
	        // Weight selection for the configured base jurisdiction; when none is found, RAU falls
	        // back to the group's maximum gross weight.
	        WeightDto baseWeightDto = _weightGroupSelectionDao.fetchWeightGroupSelection(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), registrantDto.getWgtGrpNo(), UtilSettings.BaseJuris, vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());
	
	
	        if (vehicleDto != null) {
	            unladenWgt = vehicleDto.getUnladenWgt().ToString();
	        }
			
		    RBC = StringUtil.trimToEmpty(fleetDto.RegistrantName);
		    RBI = StringUtil.trimToEmpty(fltPhysicalAddr.Line1);
	        RBK = StringUtil.trimToEmpty(fltPhysicalAddr.CityDesc);
	        RBL = StringUtil.trimToEmpty(fltPhysicalAddr.JUR);
	        RBM = AppUtil.convertZipCode(fltPhysicalAddr.ZIP, RBL);
	        // Keeps the last two digits of a four-digit model year. A year of any other length
	        // either throws from Substring or fails the two-character check below.
	        VAL = Convert.ToString(vehicleDto.getModelCcYy()).Substring(2);
	        IEG = StringUtil.trimToEmpty(registrantDto.getUnitNo());
	        VAD = StringUtil.trimToEmpty(vehicleDto.getVin());
	        VAK = StringUtil.trimToEmpty(vehicleDto.getModelMakeInd());
	        VBB = StringUtil.trimToEmpty(vehicleDto.getBodyStyleInd());
	        // Body style "BS" uses the two-digit seat count and any other style uses the axle
	        // count; the element code written for this value switches the same way, to RAP for
	        // "BS" and VBC otherwise.
	        VBC = StringUtil.equalsIgnoreCase(vehicleDto.getBodyStyleInd(), "BS") ? _iCviewDriverBaseLineQueryService.getSeatsWithTwoDigits(vehicleDto.Seats) : vehicleDto.Axles.ToString();
	        RBT = fleetDto.getFltExpYear().ToString();
	        IFJ = registrantDto.CabCardIssueDate.ToString("yyyyMMdd");
	        RAM = StringUtil.trimToEmpty(registrantDto.getPlateNbr());
	        RAD = StringUtil.trimToEmpty(registrantDto.getStkrNbr());
	        // Throws if the fleet's expiry year, month and day do not form a valid date.
	        DateTime dateOftemporaryEndDate = new DateTime((int)fleetDto.getFltExpYear(), (int)fleetDto.getFltExpMonth(), (int)fleetDto.getFltExpDay());
	        RAF = dateOftemporaryEndDate.ToString("yyyyMMdd");
	        // Uses the last day of the expiry month whatever the fleet's expiry day is. February
	        // therefore gives day 29 in a leap year and 28 otherwise.
	        RAG = fleetDto.FltExpYear.ToString("0000") + fleetDto.FltExpMonth.ToString("00") + DateTime.DaysInMonth((int)fleetDto.FltExpYear, (int)fleetDto.FltExpMonth).ToString("00");
	
	        // Intrastate fleets use the registrant's gross weight for both values. Other fleets
	        // use the group maximum for VAT and, for RAU, the base jurisdiction's selected weight
	        // when one exists.
	        if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE)) {
	            VAT = registrantDto.getGrossWgtQ().ToString();
	            RAU = registrantDto.getGrossWgtQ().ToString();
	        } else {
	            VAT = weightGroupDto.getMaxGrossWgtQ().ToString();
	            RAU = (baseWeightDto != null) ? baseWeightDto.getWgtQ().ToString() : weightGroupDto.getMaxGrossWgtQ().ToString();
	        }
	
	        if (RBC.Length > 35) {
	            RBC = StringUtil.substring(RBC, 0, 35);
	        }
	        if (RBI.Length > 35) {
	            RBI = StringUtil.substring(RBI, 0, 35);
	        }
	        if (RBK.Length > 20) {
	            RBK = StringUtil.substring(RBK, 0, 20);
	        }
	        if (RBL.Length > 2) {
	            throw new Exception("Juris code is wrong in mailing address.");
	        }
	        if (RBM.Length > 11) {
	            throw new Exception("Zip code is wrong in mailing address.");
	        }
	        // Unit numbers longer than 9 characters are cut to 9.
	        if (IEG.Length > 9) {
	            IEG = StringUtil.substring(IEG, 0, 9);
	            if (IEG.Length > 10) {
	                throw new Exception("Unit no. should be 10 char long.");
	            }
	        }
	        if (VAL.Length != 2) {
	            throw new Exception("Year should be 2 char long.");
	        }
	        // The make code "OTH" is replaced by the free-text make description before the
	        // four-character cut.
	        if (StringUtil.equalsIgnoreCase(VAK, "OTH")) {
	            VAK = vehicleDto.ModelMakeOtherDesc;
	        }
	        if (VAK.Length > 4) {
	            VAK = StringUtil.substring(VAK, 0, 4);
	        }
	        if (VBB.Length > 2) {
	            VBB = StringUtil.substring(VBB, 0, 2);
	        }
	        // Seat or axle counts of three or more digits are rejected rather than cut.
	        if (VBC.Length > 2) {
	            throw new Exception("Seats or No of axles should not be greater than 2 char long");
	        }
	        // Plate, decal and weight values that are too long are rejected rather than cut,
	        // because cutting them would change their meaning.
	        if (RAM.Length > 9) {
	            throw new Exception("Plate No. should not be greater than 9 char long");
	        }
	        if (RAD.Length > 10) {
	            throw new Exception("Decal No. should not be greater than 10 char long");
	        }
	        if (VAT.Length > 6) {
	            throw new Exception("Gross Vehicle Weight should not be greater than 6 char long");
	        }
	        if (RAU.Length > 7) {
	            throw new Exception("Base State Registered Weight should not be greater than 7 char long");
	        }
	
	        StringBuilder irSubFile = new StringBuilder();
	
	        irSubFile.Append("IR");
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append("RBC"); /* Registrant name */
	        irSubFile.Append(RBC);
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append("RBI"); /* Address Line 1 */
	        irSubFile.Append(RBI);
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append("RBK"); /* City */
	        irSubFile.Append(RBK);
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append("RBL"); /* Jurisdiction */
	        irSubFile.Append(RBL);
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append("RBM"); /* ZipCode */
	        irSubFile.Append(RBM);
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append("IEG"); /* Unit No/Asset No */
	        irSubFile.Append(IEG);
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append("VAD"); /* VIN No. */
	        irSubFile.Append(VAD);
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append("VAL"); /* Model Year */
	        irSubFile.Append(VAL);
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append("VAK"); /* Manufacturer code */
	        // Make and body style are left-padded to fixed widths of 4 and 2 characters.
	        irSubFile.Append(StringUtil.leftPad(VAK, 4));
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append("VBB"); /* Body style */
	        irSubFile.Append(StringUtil.leftPad(VBB, 2));
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append(StringUtil.equalsIgnoreCase(vehicleDto.getBodyStyleInd(), "BS") ? "RAP" : "VBC");
	        irSubFile.Append(StringUtil.leftPad(VBC, 2));
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append("RBT"); /* Expiration Year */
	        irSubFile.Append(RBT);
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append("IFJ"); /* Registration issue date */
	        irSubFile.Append(IFJ);
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append("RAM"); /* Plate No */
	        irSubFile.Append(RAM);
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append("RAD"); /* Decal No */
	        irSubFile.Append(RAD);
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append("RAF"); /* Individual End Date (End date of cab card, item 21) */
	        irSubFile.Append(RAF);
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append("RAG"); /*Temporary End Date (End date as per expiry date given on account level and leap year	, item 25) */
	        irSubFile.Append(RAG);
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append("VAT"); /* Max Gross Weight */
	        // Weights are zero-padded to six digits and suffixed with " LB", so 80000 becomes
	        // "080000 LB".
	        irSubFile.Append(StringUtil.leftPad(VAT, 6, '0') + " LB");
	        irSubFile.Append(DATA_ELEMENT_SEPERATOR);
	        irSubFile.Append("RAU"); /* Registered weight in Base jurisdiction */
	        irSubFile.Append(StringUtil.leftPad(Convert.ToString(RAU), 6, '0') + " LB");
	        irSubFile.Append(SEGMENT_TERMINATOR);
	        return irSubFile.ToString();
	    }
    	

	    /// <summary>
	    /// Writes "RW" and then one entry per jurisdiction that has a mileage record not typed "N".
	    /// Each entry is the element separator, "W", the jurisdiction code and a six-digit weight.
	    /// </summary>
	    private string getRWSubFile()
	    {
	        List<string> jurisdictions = registeredWeightJurisdictionDetails;
	        // The cached list is reused only while it holds exactly 59 codes. Otherwise it is
	        // reloaded from the jurisdiction service, sorted and cached again for all instances.
	        if (jurisdictions == null || jurisdictions.Count != 59)
	        {
	            jurisdictions = _iCdJurQueryService.getIRPJurisdiction().Select(a => a.Jur).ToList();
	            jurisdictions.Sort();
	            registeredWeightJurisdictionDetails = jurisdictions;
	        }
	
	        StringBuilder rwSubFile = new StringBuilder();
	        rwSubFile.Append("RW");
	        foreach (string rwJur in jurisdictions) {
	            // Mileage records are matched to the jurisdiction after trimming and ignoring
	            // case; only the first match is used.
	            MileageDto baseStateMileageDto = mileageDtos.FirstOrDefault(a => StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(a.Jur), rwJur));
	            if (baseStateMileageDto != null && baseStateMileageDto.MileageType != "N") {
	                WeightDto cvopWeightDto = weightDtos.FirstOrDefault(a => StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(a.Juris), rwJur));
	                string countryCode = AppUtil.getCountryCode(baseStateMileageDto.Jur);
	                string RWWGtQ = "";
	                // The fleet's own nonzero weight for this jurisdiction comes first. Failing
	                // that, intrastate fleets use the registrant's gross weight and other fleets
	                // the group maximum, always as six zero-padded digits.
	                if (cvopWeightDto != null && cvopWeightDto.getWgtQ() != 0) {
	                    RWWGtQ = cvopWeightDto.getWgtQ().ToString("000000");
	                } else if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE)) {
	                    RWWGtQ = registrantDto.getGrossWgtQ().ToString("000000");
	                } else {
	                    RWWGtQ = weightGroupDto.getMaxGrossWgtQ().ToString("000000");
	                }
	                // QC takes the vehicle's combined axle value in place of any weight and is
	                // checked first, so it is never converted. Other Canadian jurisdictions
	                // convert pounds to kilograms, rounded by the format, so 80000 becomes 036287.
	                if (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(baseStateMileageDto.Jur), "QC")) {
	                    RWWGtQ = vehicleDto.getCombinedAxles().ToString("000000");
	                } else if (countryCode.Equals("CA")) {
	                    RWWGtQ = (Convert.ToInt32(RWWGtQ) * 0.45359237m).ToString("000000");
	                }
	                rwSubFile.Append(DATA_ELEMENT_SEPERATOR);
	                rwSubFile.Append("W" + rwJur);
	                rwSubFile.Append(RWWGtQ);
	            }
	        }
	        rwSubFile.Append(SEGMENT_TERMINATOR);
	        return rwSubFile.ToString();
	    }
    	
	    /// <summary>
	    /// Stores the per-vehicle inputs, builds the subfiles and prefixes them with the header and
	    /// a directory. Each directory entry holds the subfile code, its four-digit zero-padded
	    /// offset from the start of the barcode and its four-digit length.
	    /// </summary>
	    public string getBarCode(VehicleDto vehicleDto, VehicleSupplementDto vehicleSupplementDto, RegistrantDto registrantDto, SupplementDto supplementDto, CVIEWSingleUSDOTSearch cviewSingleSearchResponseDto, bool isForMobile = false) 
	    {
	        // Must equal the real length of the cached header plus its directory entries,
	        // otherwise every offset written below is wrong.
	        int headerLength = showJurisdictions ? 49 : 39;
	        this.vehicleDto = vehicleDto;
	        this.vehicleSupplementDto = vehicleSupplementDto;
	        this.registrantDto = registrantDto;
	        this.supplementDto = supplementDto;
	        // IR is built before RW because it loads weightGroupDto, which RW reads; MC depends on
	        // neither.
	        string irSubFile = getIRSubFile();
	        string mcSubFile = getMCSubFile(cviewSingleSearchResponseDto);
	        string rwSubFile = showJurisdictions ? getRWSubFile() : "";
	        StringBuilder cabBarCode = new StringBuilder();
	        cabBarCode.Append(CAB_CARD_HEADER);
	        cabBarCode.Append("MC");
	        cabBarCode.Append(StringUtil.leftPad(Convert.ToString(headerLength), 4, '0'));
	        cabBarCode.Append(StringUtil.leftPad(Convert.ToString(mcSubFile.Length), 4, '0'));
	        cabBarCode.Append("IR");
	        // With a 39-character header and a 120-character MC subfile, MC is listed at offset
	        // 0039 and IR at 0159.
	        cabBarCode.Append(StringUtil.leftPad(Convert.ToString(headerLength + mcSubFile.Length), 4, '0'));
	        cabBarCode.Append(StringUtil.leftPad(Convert.ToString(irSubFile.Length), 4, '0'));
	        if (showJurisdictions) {
	            cabBarCode.Append("RW");
	            cabBarCode.Append(StringUtil.leftPad(Convert.ToString(headerLength + mcSubFile.Length + irSubFile.Length), 4, '0'));
	            cabBarCode.Append(StringUtil.leftPad(Convert.ToString(rwSubFile.Length), 4, '0'));
	        }
	        // Bodies are appended in the same order in which their offsets were computed: MC, IR,
	        // then RW.
	        cabBarCode.Append(mcSubFile);
	        cabBarCode.Append(irSubFile);
	        if (showJurisdictions) {
	            cabBarCode.Append(rwSubFile);
	        }
	        // The mobile trailer is added only when both the setting and the argument are true. It
	        // follows the last subfile and is not counted in any directory length.
	        if (UtilSettings.MobileIntegration & isForMobile) {
	            cabBarCode.Append(DATA_ELEMENT_SEPERATOR);
	            cabBarCode.Append("APP");
	            cabBarCode.Append("IRP");
	        }
	        return cabBarCode.ToString();
	    }
    }
}
