/*
 * Holds one vehicle record as a data contract and turns it into, and back from, a string of
 * encrypted fields. getString trims each text value and passes every value through
 * DtoEncryptDecrypt.stringEncryption. It appends "##" after each one, giving 27 segments in a
 * fixed order. setObject hands such a string to stringDecryption with a count of 27 and assigns
 * element i to the field that getString wrote at position i, so the two methods must be edited
 * together. equals compares ten descriptive fields and logs which ones differ. Most values can be
 * reached through a property and through a get/set method pair that share one backing field.
 */
using System;
using System.Runtime.Serialization;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    [Serializable]
    [DataContract]
    public class VehicleDto
    {
        /// <summary>
        /// Per-instance logger; the methods below use it for start and end debug traces, for the
        /// list of differing fields in equals and for fatal errors before they rethrow.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(VehicleDto));

        /// <summary>
        /// Backing field for both VehicleID and getVehId/setVehId. getString writes it at position
        /// 0, but equals does not compare it, so two records with different ids can still compare
        /// equal.
        /// </summary>
        private Int32 vehId;
        private Int32 seqNo;
        /// <summary>
        /// Defaults to "N", so a new instance encodes "N" at position 15 unless it is changed.
        /// setObject overwrites it with whatever text is decoded there.
        /// </summary>
        private String sharedF = "N";
        private String vin;
        private String modelCcYy;
        private Int16 axles;
        private Int16 combinedAxles;
        private Int16 seats;
        private Int32 unladenWgt;
        private String color;
        private String modelMakeInd;
        /// <summary>
        /// These "" defaults, like those of lcsVehicleStatus, officeId and lcsBodyType below, mean
        /// the null checks in getString only come into play after a caller assigns null.
        /// </summary>
        private String modelMakeOtherDesc = "";
        private String modelModelInd = "";
        private String fuelTypeInd;
        private String bodyStyleInd;
        private DateTime vehicleSrvcTs;
        private DateTime lastUpdTs;
        private String lastUpdUserId;
        private String nadaInd;
        private String owner;
        private String ownerLName;
        private Int32 systemVin;
        private Int32 phoenixVehId;
        private Int16 cylindersN;
        private String lcsVehicleStatus = "";
        private String officeId = "";
        private String lcsBodyType = "";
        private Int16 wheelBase;
        /// <summary>
        /// Null until assigned. getString and setObject never touch it, so it travels only through
        /// data contract serialization.
        /// </summary>
        private RegistrantVO registrantVo = null;
        private String scanDocumentNowOrLater;
        private String titleNo;
        [DataMember]
        public Int32 VehicleID
        {
            get { return vehId; }
            set { this.vehId = value; }
        }

        [DataMember]
        public String ScanDocumentNowOrLater
        {
            get { return this.scanDocumentNowOrLater; }
            set { this.scanDocumentNowOrLater = value; }
        }
        [DataMember]
        public String TitleNo
        {
            get { return this.titleNo; }
            set { this.titleNo = value; }
        }
        
        /// <summary>
        /// getString and setObject use this method pair, which reads and writes the same field as
        /// the VehicleID property.
        /// </summary>
        public Int32 getVehId()
        {
            return this.vehId;
        }
        public void setVehId(Int32 value)
        {
            this.vehId = value;
        }
        [DataMember]
        public Int32 SequenceNo
        {
            get { return this.seqNo; }
            set { this.seqNo = value; }
        }
        public Int32 getSeqNo()
        {
            return this.seqNo;
        }
        public void setSeqNo(Int32 value)
        {
            this.seqNo = value;
        }
        [DataMember]
        public String SharedFlag
        {
            get { return this.sharedF; }
            set { this.sharedF = value; }
        }
        public String getSharedF()
        {
            return this.sharedF;
        }
        public void setSharedF(String value)
        {
            this.sharedF = value;
        }
        [DataMember]
        public String VIN
        {
            get { return this.vin; }
            set { this.vin = value; }
        }
        public String getVin()
        {
            return this.vin;
        }
        public void setVin(String value)
        {
            this.vin = value;
        }
        [DataMember]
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
        [DataMember]
        public Int16 Axles
        {
            get { return this.axles; }
            set { this.axles = value; }
        }
        public Int16 getAxles()
        {
            return this.axles;
        }
        public void setAxles(Int16 value)
        {
            this.axles = value;
        }
        [DataMember]
        public Int16 CombinedAxles
        {
            get { return this.combinedAxles; }
            set { this.combinedAxles = value; }
        }
        public Int16 getCombinedAxles()
        {
            return this.combinedAxles;
        }
        public void setCombinedAxles(Int16 value)
        {
            this.combinedAxles = value;
        }
        [DataMember]
        public Int16 Seats
        {
            get { return this.seats; }
            set { this.seats = value; }
        }
        public Int16 getSeats()
        {
            return this.seats;
        }
        public void setSeats(Int16 value)
        {
            this.seats = value;
        }
        [DataMember]
        public Int32 UnladenWeight
        {
            get { return this.unladenWgt; }
            set { this.unladenWgt = value; }
        }
        public Int32 getUnladenWgt()
        {
            return this.unladenWgt;
        }
        public void setUnladenWgt(Int32 value)
        {
            this.unladenWgt = value;
        }
        [DataMember]
        public String Color
        {
            get { return this.color; }
            set { this.color = value; }
        }
        public String getColor()
        {
            return this.color;
        }
        public void setColor(String value)
        {
            this.color = value;
        }
        [DataMember]
        public String NADAInd
        {
            get { return this.nadaInd; }
            set { this.nadaInd = value; }
        }
        public String getNADAInd()
        {
            return this.nadaInd;
        }
        public void setNADAInd(String value)
        {
            this.nadaInd = value;
        }
        [DataMember]
        public String Owner
        {
            get { return this.owner; }
            set { this.owner = value; }
        }
        public String getOwner()
        {
            return this.owner;
        }
        public void setOwner(String value)
        {
            this.owner = value;
        }
        [DataMember]
        public String OwnerLName
        {
            get { return this.ownerLName; }
            set { this.ownerLName = value; }
        }
        public String getOwnerLName()
        {
            return this.ownerLName;
        }
        public void setOwnerLName(String value)
        {
            this.ownerLName = value;
        }
        [DataMember]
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
        public String getModelModelInd()
        {
            return this.modelModelInd;
        }
        public void setModelModelInd(String value)
        {
            this.modelModelInd = value;
        }
        [DataMember]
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
        [DataMember]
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
        [DataMember]
        public DateTime VehicleServiceTS
        {
            get { return this.vehicleSrvcTs; }
            set { this.vehicleSrvcTs = value; }
        }
        public DateTime getVehicleSrvcTs()
        {
            return this.vehicleSrvcTs;
        }
        public void setVehicleSrvcTs(DateTime value)
        {
            this.vehicleSrvcTs = value;
        }
        [DataMember]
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
        [DataMember]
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
        [DataMember]
        public Int32 SystemVIN
        {
            get { return this.systemVin; }
            set { this.systemVin = value; }
        }
        /// <summary>
        /// Has no DataMember attribute, so data contract serialization skips it, yet getString
        /// still carries it at position 16.
        /// </summary>
        public Int32 PhoenixVehId
        {
            get { return this.phoenixVehId; }
            set { this.phoenixVehId = value; }
        }
        public Int32 getPhoenixVehId()
        {
            return this.phoenixVehId;
        }
        public void setPhoenixVehId(Int32 phoenixVehId)
        {
            this.phoenixVehId = phoenixVehId;
        }
        [DataMember]
        public Int16 CylindersN 
        { 
            get { return this.cylindersN; }
            set { this.cylindersN = value; }
        }
        [DataMember]
        public String ModelMakeOtherDesc
        {
            get { return this.modelMakeOtherDesc; }
            set { this.modelMakeOtherDesc = value; }
        }
        [DataMember]
        public String LcsVehicleStatus
        {
            get { return this.lcsVehicleStatus; }
            set { this.lcsVehicleStatus = value; }
        }
        [DataMember]
        public String ModelModelInd
        {
            get { return this.modelModelInd; }
            set { this.modelModelInd = value; }
        }
        [DataMember]
        public String OfficeId
        {
            get { return this.officeId; }
            set { this.officeId = value; }
        }
        [DataMember]
        public String LcsBodyType
        {
            get { return this.lcsBodyType; }
            set { this.lcsBodyType = value; }
        }
        [DataMember]
        public Int16 WheelBase
        { 
            get { return this.wheelBase; }
            set { this.wheelBase = value; }
        }
        [DataMember]
        public RegistrantVO RegistrantDetails
        {
            get { return this.registrantVo; }
            set { this.registrantVo = value; }
        }
        [DataMember]
        public System.Collections.Generic.List<LienDetails> LienDetails { get; set; }
        [DataMember]
        public String WorkStationId { get; set; }
        /// <summary>
        /// PurchaseDt and MsrpM have no DataMember attribute and are absent from getString, so
        /// neither data contract serialization nor the encoded string carries them.
        /// </summary>
        public String PurchaseDt { get; set; }
        public decimal MsrpM { get; set; }
        private String lcsVehicleBrand = "";
        [DataMember]
        public String LcsVehicleBrand
        {
            get { return this.lcsVehicleBrand; }
            set { this.lcsVehicleBrand = value; }
        }
        /// <summary>
        /// Builds the encoded string by concatenation. Each value is encrypted on its own and the
        /// separator is appended outside the encryption, so the result ends with "##". Text values
        /// are trimmed, and null becomes "" before encryption. Numbers are formatted with
        /// Convert.ToString. Owner, OwnerLName, SystemVIN, TitleNo, ScanDocumentNowOrLater,
        /// RegistrantDetails, LienDetails, PurchaseDt and MsrpM are not written. Example: on a new
        /// instance, positions 0 and 1 encode "0", position 2 encodes "" and position 15 encodes
        /// "N".
        /// </summary>
        public String getString()
        {
            String str = "";
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            logger.debug("start - VehicleDto.getString()");
            try
            {
                // Position 0. The order of these appends is the layout that setObject reads back
                // by index, so inserting a line here shifts every later field.
                str = encDec.stringEncryption(Convert.ToString(getVehId())) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(getSeqNo())) + "##";
                str = str + encDec.stringEncryption(getVin() == null ? "" : getVin().Trim()) + "##";
                str = str + encDec.stringEncryption(getModelCcYy() == null ? "" : getModelCcYy().Trim()) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(getAxles())) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(getCombinedAxles())) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(getSeats())) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(getUnladenWgt())) + "##";
                str = str + encDec.stringEncryption(getColor() == null ? "" : getColor().Trim()) + "##";
                str = str + encDec.stringEncryption(getModelMakeInd() == null ? "" : getModelMakeInd().Trim()) + "##";
                str = str + encDec.stringEncryption(getFuelTypeInd() == null ? "" : getFuelTypeInd().Trim()) + "##";
                str = str + encDec.stringEncryption(getBodyStyleInd() == null ? "" : getBodyStyleInd().Trim()) + "##";
                // There is no DateTime.MinValue check here, so whatever DateTimeToString returns
                // for an unset timestamp is encrypted as it is.
                str = str + encDec.stringEncryption(StringUtil.DateTimeToString(getVehicleSrvcTs())) + "##";
                str = str + encDec.stringEncryption(StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                str = str + encDec.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##";
                // The shared flag goes through Convert.ToString without a null check or trim,
                // unlike the text fields above.
                str = str + encDec.stringEncryption(Convert.ToString(getSharedF())) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(getPhoenixVehId())) + "##";
                // From this position on, the code reads the properties instead of get methods.
                // They share the same backing fields, so the encoded values are the same either
                // way.
                str = str + encDec.stringEncryption(Convert.ToString(CylindersN)) + "##";
                str = str + encDec.stringEncryption(ModelMakeOtherDesc == null ? "" : ModelMakeOtherDesc.Trim()) + "##";
                str = str + encDec.stringEncryption(LcsVehicleStatus == null ? "" : LcsVehicleStatus.Trim()) + "##";
                str = str + encDec.stringEncryption(ModelModelInd == null ? "" : ModelModelInd.Trim()) + "##";
                str = str + encDec.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                str = str + encDec.stringEncryption(LcsBodyType == null ? "" : LcsBodyType.Trim()) + "##";
                str = str + encDec.stringEncryption(NADAInd == null ? "" : NADAInd.Trim()) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(WheelBase)) + "##";
                // WorkStationId and LcsVehicleBrand are passed through Convert.ToString without
                // trimming, so their spaces are encoded as they are.
                str = str + encDec.stringEncryption(Convert.ToString(WorkStationId)) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(LcsVehicleBrand)) + "##";
            }
            catch (Exception ex)
            {
                // Logs the message together with the exception and rethrows it, so callers see the
                // failure and receive no partial string.
                logger.fatal("Exception - VehicleDto.getString()" + ex.Message, ex);
                throw ex;
            }
            logger.debug("end - VehicleDto.getString()");
            return str;
        }

        /// <summary>
        /// Decodes a string in the getString layout and overwrites the 27 encoded fields in place.
        /// Fields outside the encoding keep their current values. A numeric element that is empty
        /// or not a number, such as "abc", makes Convert throw FormatException. A value such as
        /// "40000" for an Int16 field throws OverflowException. Either exception is logged and
        /// rethrown after the earlier fields have already been assigned.
        /// </summary>
        public void setObject(String fleetVehicleString)
        {
            // Must equal the number of segments getString writes. Adding a field means changing
            // getString, this method and this count together.
            int arrSize = 27;
            String[] vehicleDtoArray = new String[arrSize];
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            logger.debug("start - VehicleDto.setObject()");
            try
            {
                // The array from stringDecryption replaces the one allocated just above; elements
                // 0 to 26 follow the append order of getString.
                vehicleDtoArray = encDec.stringDecryption(fleetVehicleString, arrSize);
                setVehId(Convert.ToInt32(vehicleDtoArray[0]));
                setSeqNo(Convert.ToInt32(vehicleDtoArray[1]));
                setVin(vehicleDtoArray[2]);
                setModelCcYy(vehicleDtoArray[3]);
                setAxles(Convert.ToInt16(vehicleDtoArray[4]));
                setCombinedAxles(Convert.ToInt16(vehicleDtoArray[5]));
                setSeats(Convert.ToInt16(vehicleDtoArray[6]));
                setUnladenWgt(Convert.ToInt32(vehicleDtoArray[7]));
                setColor(vehicleDtoArray[8]);
                setModelMakeInd(vehicleDtoArray[9]);
                setFuelTypeInd(vehicleDtoArray[10]);
                setBodyStyleInd(vehicleDtoArray[11]);
                // Null or empty text at position 12 or 13 becomes DateTime.MinValue instead of
                // being passed to ConvertToDateTime.
                setVehicleSrvcTs(!String.IsNullOrEmpty(vehicleDtoArray[12]) ?
                                            StringUtil.ConvertToDateTime(vehicleDtoArray[12]) : DateTime.MinValue);
                setLastUpdTs(!String.IsNullOrEmpty(vehicleDtoArray[13]) ?
                                            StringUtil.ConvertToDateTime(vehicleDtoArray[13]) : DateTime.MinValue);
                setLastUpdUserId(vehicleDtoArray[14]);
                // Whatever text position 15 decodes to replaces the "N" default, even an empty
                // one.
                setSharedF(vehicleDtoArray[15]);
                setPhoenixVehId(Convert.ToInt32(vehicleDtoArray[16]));
                CylindersN = Convert.ToInt16(vehicleDtoArray[17]);

                // Text fields are stored as decoded, without trimming. getString trims them again
                // on the next encode.
                ModelMakeOtherDesc = vehicleDtoArray[18];
                LcsVehicleStatus = vehicleDtoArray[19];
                ModelModelInd = vehicleDtoArray[20];
                OfficeId = vehicleDtoArray[21];
                LcsBodyType = vehicleDtoArray[22];
                NADAInd = vehicleDtoArray[23];
                WheelBase = Convert.ToInt16(vehicleDtoArray[24]);
                WorkStationId = vehicleDtoArray[25];
                LcsVehicleBrand = vehicleDtoArray[26];
            }
            catch (Exception ex)
            {
                logger.fatal("Exception - vehicleDto.setObject()" + ex.Message, ex);
                throw ex;
            }
            logger.debug("End - VehicleDto.setObject()");
        }

        /// <summary>
        /// Compares ten fields, VIN through BodyStyleInd in getter order, with StringUtil.isEqual.
        /// Id, sequence number, timestamps, shared flag and every field after BodyStyleInd are
        /// ignored. Every check runs even after a difference is found, so the debug log lists all
        /// differing getters. Example: two records that differ only in seats and color log
        /// "[getSeats][getColor]" and return false. This method does not override object.Equals, so
        /// it has no effect on GetHashCode or on collection lookups.
        /// </summary>
        public bool equals(VehicleDto comDto)
        {
            // A null argument returns false before any comparison or logging.
            if (comDto == null)
                return false;

            bool diff = false;
            String fieldChangedNames = "";
            if (!StringUtil.isEqual(this.getVin(), comDto.getVin()))
            {
                diff = true;
                fieldChangedNames += "[getVin]";
            }
            if (!StringUtil.isEqual(this.getModelCcYy(), comDto.getModelCcYy()))
            {
                diff = true;
                fieldChangedNames += "[getModelCcYy]";
            }
            if (!StringUtil.isEqual(this.getAxles(), comDto.getAxles()))
            {
                diff = true;
                fieldChangedNames += "[getAxles]";
            }
            if (!StringUtil.isEqual(this.getCombinedAxles(), comDto.getCombinedAxles()))
            {
                diff = true;
                fieldChangedNames += "[getCombinedAxles]";
            }
            if (!StringUtil.isEqual(this.getSeats(), comDto.getSeats()))
            {
                diff = true;
                fieldChangedNames += "[getSeats]";
            }
            if (!StringUtil.isEqual(this.getUnladenWgt(), comDto.getUnladenWgt()))
            {
                diff = true;
                fieldChangedNames += "[getUnladenWgt]";
            }
            if (!StringUtil.isEqual(this.getColor(), comDto.getColor()))
            {
                diff = true;
                fieldChangedNames += "[getColor]";
            }
            if (!StringUtil.isEqual(this.getModelMakeInd(), comDto.getModelMakeInd()))
            {
                diff = true;
                fieldChangedNames += "[getModelMakeInd]";
            }
            if (!StringUtil.isEqual(this.getFuelTypeInd(), comDto.getFuelTypeInd()))
            {
                diff = true;
                fieldChangedNames += "[getFuelTypeInd]";
            }
            if (!StringUtil.isEqual(this.getBodyStyleInd(), comDto.getBodyStyleInd()))
            {
                diff = true;
                fieldChangedNames += "[getBodyStyleInd]";
            }
            // Logged whether or not anything differed. An empty list means all ten fields matched.
            logger.debug("Equal method VehicleDto.equals() :" + fieldChangedNames);
            if (diff)
                return false;
            return true;
        }
    }
}
