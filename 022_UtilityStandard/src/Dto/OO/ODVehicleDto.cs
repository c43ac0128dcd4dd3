/*
 * Holds one vehicle's data, with each value in a private field exposed both as a property and as a
 * get/set method pair over that same field. getString flattens 39 of the fields, in a fixed order,
 * into one text: each value becomes a string, passes through DtoEncryptDecrypt.stringEncryption
 * and is followed by "##". setObject does the reverse, passing the text to stringDecryption with a
 * count of 39 and assigning the pieces back by position, so both methods must list the same fields
 * in the same order. equals compares two vehicles field by field, and a per-instance AppLogger
 * records the start, end and failures of the two text methods.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class ODVehicleDto
    {
        /// <summary>
        /// Numeric fields default to 0, text fields to null and DateTime fields to
        /// DateTime.MinValue. getString writes these defaults as "0", "" and "" respectively.
        /// </summary>
        private int vehID;
        private int permitNoTemp;
        private int vehUID;
        private String vin;
        private int accountNo;
        private String bodyStyleInd;
        private String modelMakeInd;
        private String modelCcYy;
        private String fuelTypeInd;
        private String registeredState;
        private String vehicleOwner;
        private String vehicleOwnerTypeInd;
        private String plateNumber;
        private String licenseNumber;
        private int unladenWeight;
        private int maxGrossWeight;
        /// <summary>
        /// Held as a short, so it survives the text record only within the short range.
        /// </summary>
        private short numberOfAxle;
        private int axlesWeight;
        private String tyreSize;
        private String titleNumber;
        private String unitNumber;
        private String titleJur;
        private String dealerName;
        private String dealerPltState;
        /// <summary>
        /// DateTime.MinValue marks an unset date in the text record: getString writes an empty
        /// string for it, and setObject maps an empty string back to MinValue.
        /// </summary>
        private DateTime pltExpDate;
        private double vehWidth;
        private double vehHeight;
        private double vehLength;
        private int UsdotNo;
        private String IrpVehInd;
        private String IrpBaseJur;
        private String vehStatusInd;
        private DateTime vehStatusEffDt;
        private String ThInd;
        private DateTime ThDate;
        private double McsipStep;
        private String powerUnitF;
        private DateTime lastUpdTs;
        private String lastUpdUserId;
        private int tin;
        /// <summary>
        /// IsChecked, UnitNbrVIN, ErrorMessage, VehicleStatus and RegName are outside both the text
        /// record and equals. They neither survive getString/setObject nor affect equality.
        /// </summary>
        private Boolean _IsChecked;
        private String unitNbrVIN;
        private String errorMessage;
        /// <summary>
        /// Each instance builds its own AppLogger for this type. getString and setObject use it for
        /// debug entries at start and end, and for a fatal entry before rethrowing.
        /// </summary>
        private Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger(typeof(ODVehicleDto));
        /// <summary>
        /// The linked account starts null and is not part of the text record. equals still compares
        /// it through Object.Equals, which returns true for two nulls and otherwise defers to the
        /// account type's own Equals.
        /// </summary>
        private ODAccountDto odAccountDto = null;
        /// <summary>
        /// With no access modifier this field is private like the others. It is separate from
        /// vehStatusInd and is reachable only through VehicleStatus.
        /// </summary>
        String vehicleStatus;
        private String regName;

        public int VehID
        {
            get { return this.vehID; }
            set { this.vehID = value; }
        }

        /// <summary>
        /// getString, setObject and equals go only through the get/set methods, never the
        /// properties. A change to a method's body therefore affects them, while the matching
        /// property still reads the field directly.
        /// </summary>
        public int getVehID()
        {
            return this.vehID;
        }
        public void setVehID(int value)
        {
            this.vehID = value;
        }

        public int PermitNoTemp
        {
            get { return this.permitNoTemp; }
            set { this.permitNoTemp = value; }
        }

        public int getPermitNoTemp()
        {
            return this.permitNoTemp;
        }
        public void setPermitNoTemp(int value)
        {
            this.permitNoTemp = value;
        }

        public int VehUID
        {
            get { return this.vehUID; }
            set { this.vehUID = value; }
        }

        public int getVehUID()
        {
            return this.vehUID;
        }
        public void setVehUID(int value)
        {
            this.vehUID = value;
        }

        public String VIN
        {
            get { return this.vin; }
            set { this.vin = value; }
        }

        public String getVIN()
        {
            return this.vin;
        }
        public void setVIN(String value)
        {
            this.vin = value;
        }

        public int AccountNo
        {
            get { return this.accountNo; }
            set { this.accountNo = value; }
        }

        public int getAccountNo()
        {
            return this.accountNo;
        }
        public void setAccountNo(int value)
        {
            this.accountNo = value;
        }

        public String BodyStyleInd
        {
            get { return this.bodyStyleInd; }
            set { this.bodyStyleInd = value; }
        }

        public String getBodyStyleInd()
        {
            return this.bodyStyleInd;
        }
        public void setBodyStyleInd(String value)
        {
            this.bodyStyleInd = value;
        }

        public String ModelMakeInd
        {
            get { return this.modelMakeInd; }
            set { this.modelMakeInd = value; }
        }

        public String getModelMakeInd()
        {
            return this.modelMakeInd;
        }
        public void setModelMakeInd(String value)
        {
            this.modelMakeInd = value;
        }

        public String ModelCCYY
        {
            get { return this.modelCcYy; }
            set { this.modelCcYy = value; }
        }

        public String getModelCcYy()
        {
            return this.modelCcYy;
        }
        public void setModelCcYy(String value)
        {
            this.modelCcYy = value;
        }

        public String FuelTypeInd
        {
            get { return this.fuelTypeInd; }
            set { this.fuelTypeInd = value; }
        }

        public String getFuelTypeInd()
        {
            return this.fuelTypeInd;
        }
        public void setFuelTypeInd(String value)
        {
            this.fuelTypeInd = value;
        }

        public String RegisteredState
        {
            get { return this.registeredState; }
            set { this.registeredState = value; }
        }

        public String getRegisteredState()
        {
            return this.registeredState;
        }
        public void setRegisteredState(String value)
        {
            this.registeredState = value;
        }

        public String VehicleOwner
        {
            get { return this.vehicleOwner; }
            set { this.vehicleOwner = value; }
        }

        public String getVehicleOwner()
        {
            return this.vehicleOwner;
        }
        public void setVehicleOwner(String value)
        {
            this.vehicleOwner = value;
        }

        public String VehicleOwnerTypeInd
        {
            get { return this.vehicleOwnerTypeInd; }
            set { this.vehicleOwnerTypeInd = value; }
        }

        public String getVehicleOwnerTypeInd()
        {
            return this.vehicleOwnerTypeInd;
        }
        public void setVehicleOwnerTypeInd(String value)
        { //Y - Lessor, N - non-Lessor, L -Lessee
            this.vehicleOwnerTypeInd = value;
        }

        public String PlateNumber
        {
            get { return this.plateNumber; }
            set { this.plateNumber = value; }
        }

        public String getPlateNumber()
        {
            return this.plateNumber;
        }
        public void setPlateNumber(String value)
        {
            this.plateNumber = value;
        }

        /// <summary>
        /// The property and setter use the spelling Licence, while the getter is getLicenseNumber;
        /// all three share licenseNumber.
        /// </summary>
        public String LicenceNumber
        {
            get { return this.licenseNumber; }
            set { this.licenseNumber = value; }
        }

        public String getLicenseNumber()
        {
            return this.licenseNumber;
        }
        public void setLicenceNumber(String value)
        {
            this.licenseNumber = value;
        }

        public int UnladenWeight
        {
            get { return this.unladenWeight; }
            set { this.unladenWeight = value; }
        }

        public int getUnladenWeight()
        {
            return this.unladenWeight;
        }
        public void setUnladenWeight(int value)
        {
            this.unladenWeight = value;
        }

        public int MaxGrossWeight
        {
            get { return this.maxGrossWeight; }
            set { this.maxGrossWeight = value; }
        }

        public int getMaxGrossWeight()
        {
            return this.maxGrossWeight;
        }
        public void setMaxGrossWeight(int value)
        {
            this.maxGrossWeight = value;
        }

        public short NumberOfAxle
        {
            get { return this.numberOfAxle; }
            set { this.numberOfAxle = value; }
        }

        public short getNumberOfAxle()
        {
            return this.numberOfAxle;
        }
        public void setNumberOfAxle(short value)
        {
            this.numberOfAxle = value;
        }

        public int AxlesWeight
        {
            get { return this.axlesWeight; }
            set { this.axlesWeight = value; }
        }

        public int getAxlesWeight()
        {
            return this.axlesWeight;
        }
        public void setAxlesWeight(int value)
        {
            this.axlesWeight = value;
        }

        public String TyreSize
        {
            get { return this.tyreSize; }
            set { this.tyreSize = value; }
        }

        public String getTyreSize()
        {
            return this.tyreSize;
        }
        public void setTyreSize(String value)
        {
            this.tyreSize = value;
        }

        public String TitleNumber
        {
            get { return this.titleNumber; }
            set { this.titleNumber = value; }
        }

        public String getTitleNumber()
        {
            return this.titleNumber;
        }
        public void setTitleNumber(String value)
        {
            this.titleNumber = value;
        }

        public String UnitNumber
        {
            get { return this.unitNumber; }
            set { this.unitNumber = value; }
        }

        public String getUnitNumber()
        {
            return this.unitNumber;
        }
        public void setUnitNumber(String value)
        {
            this.unitNumber = value;
        }

        public String TitleJur
        {
            get { return this.titleJur; }
            set { this.titleJur = value; }
        }

        public String getTitleJur()
        {
            return this.titleJur;
        }
        public void setTitleJur(String value)
        {
            this.titleJur = value;
        }

        public String DealerName
        {
            get { return this.dealerName; }
            set { this.dealerName = value; }
        }

        public String getDealerName()
        {
            return this.dealerName;
        }
        public void setDealerName(String value)
        {
            this.dealerName = value;
        }

        public String DealerPltState
        {
            get { return this.dealerPltState; }
            set { this.dealerPltState = value; }
        }

        public String getDealerPltState()
        {
            return this.dealerPltState;
        }
        public void setDealerPltState(String value)
        {
            this.dealerPltState = value;
        }

        public DateTime PltExpDate
        {
            get { return this.pltExpDate; }
            set { this.pltExpDate = value; }
        }

        public DateTime getPltExpDate()
        {
            return this.pltExpDate;
        }
        public void setPltExpDate(DateTime value)
        {
            this.pltExpDate = value;
        }

        public double VehWidth
        {
            get { return this.vehWidth; }
            set { this.vehWidth = value; }
        }

        public double getVehWidth()
        {
            return this.vehWidth;
        }
        public void setVehWidth(double value)
        {
            this.vehWidth = value;
        }

        public double VehHeight
        {
            get { return this.vehHeight; }
            set { this.vehHeight = value; }
        }

        public double getVehHeight()
        {
            return this.vehHeight;
        }

        public void setVehHeight(double value)
        {
            this.vehHeight = value;
        }

        public double VehLength
        {
            get { return this.vehLength; }
            set { this.vehLength = value; }
        }

        public double getVehLength()
        {
            return this.vehLength;
        }
        public void setVehLength(double value)
        {
            this.vehLength = value;
        }

        public int USDOTNo
        {
            get { return this.UsdotNo; }
            set { this.UsdotNo = value; }
        }

        public int getUSDOTNo()
        {
            return this.UsdotNo;
        }
        public void setUSDOTNo(int value)
        {
            this.UsdotNo = value;
        }

        public String IRPVehInd
        {
            get { return this.IrpVehInd; }
            set { this.IrpVehInd = value; }
        }

        public String getIRPVehInd()
        {
            return this.IrpVehInd;
        }
        public void setIRPVehInd(String value)
        { //Y or N
            this.IrpVehInd = value;
        }

        public String IRPBaseJur
        {
            get { return this.IrpBaseJur; }
            set { this.IrpBaseJur = value; }
        }

        public String getIRPBaseJur()
        {
            return this.IrpBaseJur;
        }
        public void setIRPBaseJur(String value)
        {
            this.IrpBaseJur = value;
        }

        public String VehStatusInd
        {
            get { return this.vehStatusInd; }
            set { this.vehStatusInd = value; }
        }

        public String getVehStatusInd()
        {
            return this.vehStatusInd;
        }
        public void setVehStatusInd(String value)
        { // R-reg A-Active S-Suspend I-Inactive
            this.vehStatusInd = value;
        }

        public DateTime VehStatusEffDt
        {
            get { return this.vehStatusEffDt; }
            set { this.vehStatusEffDt = value; }
        }

        public DateTime getVehStatusEffDt()
        {
            return this.vehStatusEffDt;
        }
        public void setVehStatusEffDt(DateTime value)
        {
            this.vehStatusEffDt = value;
        }

        public String THInd
        {
            get { return this.ThInd; }
            set { this.ThInd = value; }
        }

        public String getTHInd()
        {
            return this.ThInd;
        }
        public void setTHInd(String value)
        {
            this.ThInd = value;
        }

        public DateTime THDate
        {
            get { return this.ThDate; }
            set { this.ThDate = value; }
        }

        public DateTime getTHDate()
        {
            return this.ThDate;
        }
        public void setTHDate(DateTime value)
        {
            this.ThDate = value;
        }

        public double MCSIPStep
        {
            get { return this.McsipStep; }
            set { this.McsipStep = value; }
        }

        public double getMCSIPStep()
        {
            return this.McsipStep;
        }
        public void setMCSIPStep(double value)
        {
            this.McsipStep = value;
        }

        public String PowerUnitF
        {
            get { return this.powerUnitF; }
            set { this.powerUnitF = value; }
        }

        public String getPowerUnitF()
        {
            return this.powerUnitF;
        }
        public void setPowerUnitF(String value)
        {
            this.powerUnitF = value;
        }

        public DateTime LastUpdTs
        {
            get { return this.lastUpdTs; }
            set { this.lastUpdTs = value; }
        }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        /// <summary>
        /// The setter stores the reference it is given, not a copy, so the account object is shared
        /// with whoever set it.
        /// </summary>
        public ODAccountDto OdAccountDto
        {
            get { return this.odAccountDto; }
            set { this.odAccountDto = value; }
        }

        public ODAccountDto getODAccountDto()
        {
            return this.odAccountDto;
        }
        public void setODAccountDto(ODAccountDto value)
        {
            this.odAccountDto = value;
        }

        public String LastUpdUserId
        {
            get { return this.lastUpdUserId; }
            set { this.lastUpdUserId = value; }
        }

        public String getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }
        public void setLastUpdUserId(String value)
        {
            this.lastUpdUserId = value;
        }

        public int TIN
        {
            get { return this.tin; }
            set { this.tin = value; }
        }

        public int getTIN()
        {
            return this.tin;
        }
        public void setTIN(int value)
        {
            this.tin = value;
        }

        public Boolean IsChecked
        {
            get { return this._IsChecked; }
            set { this._IsChecked = value; }
        }

        /// <summary>
        /// UnitNbrVIN has its own field, unrelated to unitNumber and vin; setting either of those
        /// does not change it.
        /// </summary>
        public String UnitNbrVIN
        {
            get { return this.unitNbrVIN; }
            set { this.unitNbrVIN = value; }
        }

        public String ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }

        public String VehicleStatus
        {
            get { return this.vehicleStatus; }
            set { this.vehicleStatus = value; }
        }

        public String RegName
        {
            get { return this.regName; }
            set { this.regName = value; }
        }

        public String getRegName() {
            return this.regName;
        }

        public void setRegName(String value) {
            this.regName = value;
        }

        //Added for Renewal NCTV2
        public String getString()
        {
            // stringVal starts empty and each field appends its encrypted text plus "##". The
            // result therefore ends with "##" after the 39th field and holds 39 separators in all.
            String stringVal = "";
            // A new DtoEncryptDecrypt is created on each call. Each field is encrypted separately
            // and "##" is appended outside the encryption call, so the separators sit as plain
            // text between the encrypted pieces.
            DtoEncryptDecrypt dtoEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
            logger.debug("start - ODVehicleDto.getString()");

            try
            {
                // Numbers go through Convert.ToString, which uses the current culture; a VehID of
                // 12 becomes "12", and an unset value becomes "0" before encryption.
                stringVal += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getVehID())) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getVehUID())) + "##";
                // Text fields map null to an empty string and are otherwise trimmed, so a VIN of "
                // AB12 " is written as "AB12". If decryption returns the text that was encrypted,
                // the round-tripped copy differs from the original under equals, which compares
                // VIN untrimmed.
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getVIN() == null ? "" : this.getVIN().Trim()) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getAccountNo())) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getBodyStyleInd() == null ? "" : this.getBodyStyleInd().Trim()) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getModelMakeInd() == null ? "" : this.getModelMakeInd().Trim()) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getModelCcYy() == null ? "" : this.getModelCcYy().Trim()) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getFuelTypeInd() == null ? "" : this.getFuelTypeInd().Trim()) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getRegisteredState() == null ? "" : this.getRegisteredState().Trim()) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getVehicleOwner() == null ? "" : this.getVehicleOwner().Trim()) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getVehicleOwnerTypeInd() == null ? "" : this.getVehicleOwnerTypeInd().Trim()) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getPlateNumber() == null ? "" : this.getPlateNumber().Trim()) + "##";
                // LicenseNumber is not trimmed, unlike most text fields, so any surrounding spaces
                // are kept through a round trip.
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getLicenseNumber() == null ? "" : this.getLicenseNumber()) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getUnladenWeight())) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getMaxGrossWeight())) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getNumberOfAxle())) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getAxlesWeight())) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getTyreSize() == null ? "" : this.getTyreSize().Trim()) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getTitleNumber() == null ? "" : this.getTitleNumber().Trim()) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getTitleJur() == null ? "" : this.getTitleJur().Trim()) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getDealerName() == null ? "" : this.getDealerName().Trim()) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getDealerPltState() == null ? "" : this.getDealerPltState().Trim()) + "##";
                // A date equal to MinValue is written as an empty string; any other date is
                // formatted by StringUtil.DateToString. setObject later parses that text with
                // Convert.ToDateTime under the current culture.
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getPltExpDate() == DateTime.MinValue ? "" : StringUtil.DateToString(this.getPltExpDate())) + "##";
                // Doubles are formatted here and parsed in setObject with the current culture, so
                // both must run under the same culture. For example, 8.5 written as "8,5" under a
                // comma-decimal culture reads back as 85 under en-US, where the comma is a group
                // separator.
                stringVal += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getVehWidth())) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getVehHeight())) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getVehLength())) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getUSDOTNo())) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getIRPVehInd() == null ? "" : this.getIRPVehInd().Trim()) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getIRPBaseJur() == null ? "" : this.getIRPBaseJur().Trim()) + "##";
                // VehStatusInd is trimmed on the way out, so a padded code such as "A " is written
                // as "A".
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getVehStatusInd() == null ? "" : this.getVehStatusInd().Trim()) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getVehStatusEffDt() == DateTime.MinValue ? "" : StringUtil.DateToString(this.getVehStatusEffDt())) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getTHInd() == null ? "" : this.getTHInd().Trim()) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getTHDate() == DateTime.MinValue ? "" : StringUtil.DateToString(this.getTHDate())) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getMCSIPStep())) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getPowerUnitF() == null ? "" : this.getPowerUnitF().Trim()) + "##";
                // LastUpdTs is the one date formatted with StringUtil.DateTimeToString rather than
                // DateToString.
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getLastUpdUserId() == null ? "" : this.getLastUpdUserId().Trim()) + "##";
                stringVal += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getTIN())) + "##";
                // UnitNumber is the last of the 39 fields and sits at index 38 in setObject; like
                // LicenseNumber, it is not trimmed.
                stringVal += dtoEncryptDecrypt.stringEncryption(this.getUnitNumber() == null ? "" : this.getUnitNumber()) + "##";
            }
            catch (Exception ex)
            {
                // On any failure the partial string is discarded. The innermost exception's text
                // is logged as fatal together with the exception itself, the same exception object
                // is thrown on to the caller, and the end debug entry is not written.
                logger.fatal("Exception - ODVehicleDto.getString() : " + ex.GetBaseException()?.ToString(), ex);
                throw ex;
            }

            // Reached only when all 39 fields have been appended.
            logger.debug("end - ODVehicleDto.getString()");
            // With only VehID 12 set, the result begins
            // stringEncryption("12")##stringEncryption("0")##stringEncryption("")## and continues
            // with one piece per field in the order above.
            return stringVal;
        }

        /// <summary>
        /// vehicleString is expected in getString's layout. The 39 record fields are overwritten in
        /// place on this object; PermitNoTemp, OdAccountDto and the other fields keep what they
        /// held.
        /// </summary>
        public void setObject(String vehicleString)
        {

            // 39 must equal both the number of pieces getString writes and the highest index read
            // below plus one. Adding a field means changing getString, this count and the index
            // list together.
            int recordArraySize = 39;
            String[] recordArray = new String[recordArraySize];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            logger.debug("start - ODVehicleDto.setObject()");

            try
            {
                // stringDecryption receives the whole record and the expected count. The array it
                // returns replaces the one allocated above, and if it holds fewer than 39 elements
                // a read below throws IndexOutOfRangeException.
                recordArray = dtoEncryptDecrypt.stringDecryption(vehicleString, recordArraySize);
                // Numeric pieces go through Convert.ToInt32. A null piece gives 0, but an empty or
                // non-numeric piece throws a FormatException, so a text piece landing in a numeric
                // position fails the whole call.
                this.setVehID(Convert.ToInt32(recordArray[0]));
                this.setVehUID(Convert.ToInt32(recordArray[1]));
                // Text pieces are stored as returned, so a field that was null before getString
                // comes back as an empty string, not null.
                this.setVIN(recordArray[2]);
                this.setAccountNo(Convert.ToInt32(recordArray[3]));
                this.setBodyStyleInd(recordArray[4]);
                this.setModelMakeInd(recordArray[5]);
                this.setModelCcYy(recordArray[6]);
                this.setFuelTypeInd(recordArray[7]);
                this.setRegisteredState(recordArray[8]);
                this.setVehicleOwner(recordArray[9]);
                this.setVehicleOwnerTypeInd(recordArray[10]);
                this.setPlateNumber(recordArray[11]);
                this.setLicenceNumber(recordArray[12]);
                this.setUnladenWeight(Convert.ToInt32(recordArray[13]));
                this.setMaxGrossWeight(Convert.ToInt32(recordArray[14]));
                // Convert.ToInt16 throws an OverflowException for values outside -32768 to 32767,
                // such as "40000".
                this.setNumberOfAxle(Convert.ToInt16(recordArray[15]));
                this.setAxlesWeight(Convert.ToInt32(recordArray[16]));
                this.setTyreSize(recordArray[17]);
                this.setTitleNumber(recordArray[18]);
                this.setTitleJur(recordArray[19]);
                this.setDealerName(recordArray[20]);
                this.setDealerPltState(recordArray[21]);
                // An empty piece restores MinValue, the marker getString used for an unset date;
                // any other text is parsed with the current culture. A null piece throws a
                // NullReferenceException at the Equals call, which the catch logs and rethrows.
                this.setPltExpDate(recordArray[22].Equals("") ? DateTime.MinValue : Convert.ToDateTime(recordArray[22]));
                this.setVehWidth(Convert.ToDouble(recordArray[23]));
                this.setVehHeight(Convert.ToDouble(recordArray[24]));
                this.setVehLength(Convert.ToDouble(recordArray[25]));
                this.setUSDOTNo(Convert.ToInt32(recordArray[26]));
                this.setIRPVehInd(recordArray[27]);
                this.setIRPBaseJur(recordArray[28]);
                this.setVehStatusInd(recordArray[29]);
                this.setVehStatusEffDt(recordArray[30].Equals("") ? DateTime.MinValue : Convert.ToDateTime(recordArray[30]));
                this.setTHInd(recordArray[31]);
                this.setTHDate(recordArray[32].Equals("") ? DateTime.MinValue : Convert.ToDateTime(recordArray[32]));
                this.setMCSIPStep(Convert.ToDouble(recordArray[33]));
                this.setPowerUnitF(recordArray[34]);
                // LastUpdTs is read with Convert.ToDateTime like the other dates, even though
                // getString wrote it with DateTimeToString.
                this.setLastUpdTs(recordArray[35].Equals("") ? DateTime.MinValue : Convert.ToDateTime(recordArray[35]));
                this.setLastUpdUserId(recordArray[36]);
                this.setTIN(Convert.ToInt32(recordArray[37]));
                this.setUnitNumber(recordArray[38]);
            }
            catch (Exception ex)
            {
                // Fields assigned before the failing index keep their new values, so after an
                // exception the object holds a mix of decoded and earlier data.
                logger.fatal("Exception - ODVehicleDto.setObject() : " + ex.GetBaseException()?.ToString(), ex);
                throw ex;
            }

            logger.debug("end - ODVehicleDto.setObject()");
        }

        /// <summary>
        /// equals is an ordinary method, not an override of Object.Equals, so collections and
        /// Object.Equals(a, b) on two vehicles do not call it. GetHashCode is unaffected by it.
        /// </summary>
        public Boolean equals(Object o)
        {
            Boolean flag = false;
            // A null argument gives false without any comparison.
            if (o != null)
            {
                // The runtime type must be exactly ODVehicleDto, so an instance of a derived type
                // compares as unequal even with identical fields.
                if (o.GetType() == typeof(Utility.Standard.Dto.OO.ODVehicleDto))
                {
                    // Value-type fields are boxed and compared with Object.Equals. For DateTime
                    // this compares ticks only, so equal times with a different Kind count as
                    // equal; for double it treats NaN as equal to NaN.
                    Utility.Standard.Dto.OO.ODVehicleDto ODVehicleDto = (Utility.Standard.Dto.OO.ODVehicleDto)o;
                    // VehID, VehUID, PermitNoTemp, LastUpdTs, LastUpdUserId and the fields outside
                    // the text record are not compared, so two vehicles that differ only in those
                    // are equal. Text is compared ordinally and case-sensitively, and two nulls
                    // count as equal. BodyStyleInd, ModelMakeInd and PowerUnitF are trimmed on
                    // both sides before comparing, and a null value stays null. Doubles
                    // are compared exactly, so 8.5 and 8.5000001 differ.
                    if (Object.Equals(this.getAccountNo(), ODVehicleDto.getAccountNo()) &&
                     Object.Equals(this.getAxlesWeight(), ODVehicleDto.getAxlesWeight()) &&
                     String.Equals(this.getBodyStyleInd()?.Trim(), ODVehicleDto.getBodyStyleInd()?.Trim()) &&
                     String.Equals(this.getDealerName(), ODVehicleDto.getDealerName()) &&
                     String.Equals(this.getDealerPltState(), ODVehicleDto.getDealerPltState()) &&
                     String.Equals(this.getFuelTypeInd(), ODVehicleDto.getFuelTypeInd()) &&
                     String.Equals(this.getIRPBaseJur(), ODVehicleDto.getIRPBaseJur()) &&
                     String.Equals(this.getIRPVehInd(), ODVehicleDto.getIRPVehInd()) &&
                     String.Equals(this.getLicenseNumber(), ODVehicleDto.getLicenseNumber()) &&
                     Object.Equals(this.getMaxGrossWeight(), ODVehicleDto.getMaxGrossWeight()) &&
                     Object.Equals(this.getMCSIPStep(), ODVehicleDto.getMCSIPStep()) &&
                     String.Equals(this.getModelCcYy(), ODVehicleDto.getModelCcYy()) &&
                     String.Equals(this.getModelMakeInd()?.Trim(), ODVehicleDto.getModelMakeInd()?.Trim()) &&
                     Object.Equals(this.getNumberOfAxle(), ODVehicleDto.getNumberOfAxle()) &&
                     Object.Equals(this.getODAccountDto(), ODVehicleDto.getODAccountDto()) &&
                     String.Equals(this.getPlateNumber(), ODVehicleDto.getPlateNumber()) &&
                     Object.Equals(this.getPltExpDate(), ODVehicleDto.getPltExpDate()) &&
                     String.Equals(this.getPowerUnitF()?.Trim(), ODVehicleDto.getPowerUnitF()?.Trim()) &&
                     String.Equals(this.getRegisteredState(), ODVehicleDto.getRegisteredState()) &&
                     Object.Equals(this.getTHDate(), ODVehicleDto.getTHDate()) &&
                     String.Equals(this.getTHInd(), ODVehicleDto.getTHInd()) &&
                     Object.Equals(this.getTIN(), ODVehicleDto.getTIN()) &&
                     String.Equals(this.getTitleJur(), ODVehicleDto.getTitleJur()) &&
                     String.Equals(this.getTitleNumber(), ODVehicleDto.getTitleNumber()) &&
                     String.Equals(this.getTyreSize(), ODVehicleDto.getTyreSize()) &&
                     Object.Equals(this.getUnladenWeight(), ODVehicleDto.getUnladenWeight()) &&
                     Object.Equals(this.getUSDOTNo(), ODVehicleDto.getUSDOTNo()) &&
                     Object.Equals(this.getVehHeight(), ODVehicleDto.getVehHeight()) &&
                     String.Equals(this.getVehicleOwner(), ODVehicleDto.getVehicleOwner()) &&
                     String.Equals(this.getVehicleOwnerTypeInd(), ODVehicleDto.getVehicleOwnerTypeInd()) &&
                     Object.Equals(this.getVehLength(), ODVehicleDto.getVehLength()) &&
                     Object.Equals(this.getVehStatusEffDt(), ODVehicleDto.getVehStatusEffDt()) &&
                     String.Equals(this.getVehStatusInd(), ODVehicleDto.getVehStatusInd()) &&
                     Object.Equals(this.getVehWidth(), ODVehicleDto.getVehWidth()) &&
                     String.Equals(this.getVIN(), ODVehicleDto.getVIN()) && String.Equals(this.getUnitNumber(), ODVehicleDto.getUnitNumber())) { flag = true; }
                }
            }
            // flag stays false unless every listed comparison holds.
            return flag;
        }
    }
}
