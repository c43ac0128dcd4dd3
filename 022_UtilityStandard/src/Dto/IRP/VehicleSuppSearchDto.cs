/*
 * Holds one vehicle row of a supplement search as a serializable data carrier with no logic beyond
 * storing values. Each value lives in a private field or an auto-property. Most fields can be
 * reached in two ways: through a PascalCase property and through a Java-style get/set method pair.
 * Both routes read and write the same field, so a value set one way is seen the other way. A few
 * fields have only a property. Several text flags start as "N" and one flag starts as false, while
 * the other strings start as null.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.IRP
{

    /// <summary>
    /// [Serializable] lets .NET runtime formatters copy instances field by field, and that includes
    /// the logger field below because none is marked NonSerialized.
    /// </summary>
    [Serializable]
    public class VehicleSuppSearchDto
    {
        /// <summary>
        /// Each instance builds its own AppLogger, keyed on this type, as soon as it is
        /// constructed, before any property is assigned.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(VehicleSuppSearchDto));


        /// <summary>
        /// Backing fields: the accessors below neither validate nor convert, so whatever a caller
        /// assigns, null included, is returned unchanged.
        /// </summary>
        private string srvcTypeInd;
        private int accountno;
        /// <summary>
        /// fleetno, fltExpMnth, fltExpYr, suppNo and tmpAuthDaysNbr are short, so they only hold
        /// -32768 to 32767. An int source must be cast, and an out-of-range value such as 40000
        /// wraps to -25536 unless the cast runs in a checked context.
        /// </summary>
        private short fleetno;
        private short fltExpMnth;
        private short fltExpYr;
        private short suppNo;
        private string suppType;
        private short tmpAuthDaysNbr;
        /// <summary>
        /// DateTime is a value type, so an unset tmpAuthEffDt reads as default(DateTime) rather
        /// than null, and callers cannot detect "not set" with a null check.
        /// </summary>
        private DateTime tmpAuthEffDt;
        private string tmpAuthF;
        private string tearFeeOvrrd;
        private string plateNo;
        private string unitNo;
        private string vinId;
        /// <summary>
        /// The flags cabCardFeeOverride, isChecked, decal, feeOverride and tags are strings that
        /// start as "N", so a fresh instance reads as "N" rather than null. tearFeeOvrrd and
        /// tmpAuthF have no initializer and start as null.
        /// </summary>
        private string cabCardFeeOverride = "N";
        private int vehId;
        private int seqNo;
        private int regId;
        private string isChecked = "N";
        private string reasonCode;
        private string decal = "N";
        private string feeOverride = "N";
        private string tags = "N";
        private string personalized_F;
        private string sticker_type;
        /// <summary>
        /// permenatSticker is the only flag typed bool, so it is tested directly instead of by
        /// comparing text, and it defaults to false.
        /// </summary>
        private bool permenatSticker = false;
        private string useExistPlateF;
        private string existingPlate;
        private string fleetType;
        /// <summary>
        /// tempExpDate is a separate field from tmpAuthEffDt, and it likewise reads as
        /// default(DateTime) until assigned.
        /// </summary>
        private DateTime tempExpDate;
        /// <summary>
        /// The property and the getSrvcTypeInd/setSrvcTypeInd pair below share srvcTypeInd. The
        /// same property-plus-method-pair pattern repeats for most fields that follow.
        /// </summary>
        public string SrvcTypeInd
        {
            get
            {
                return srvcTypeInd;
            }
            set
            {
                this.srvcTypeInd = value;
            }
        }

        public string getSrvcTypeInd()
        {
            return this.srvcTypeInd;
        }

        public void setSrvcTypeInd(string value)
        {
            this.srvcTypeInd = value;
        }

        public int AccountNo
        {
            get
            {
                return accountno;
            }
            set
            {
                this.accountno = value;
            }
        }

        public int getAccountNo()
        {
            return this.accountno;
        }

        public void setAccountNo(int value)
        {
            this.accountno = value;
        }

        public short FleetNo
        {
            get
            {
                return fleetno;
            }
            set
            {
                this.fleetno = value;
            }
        }

        public short getFleetNo()
        {
            return this.fleetno;
        }

        public void setFleetNo(short value)
        {
            this.fleetno = value;
        }

        public short FltExpMnth
        {
            get
            {
                return fltExpMnth;
            }
            set
            {
                this.fltExpMnth = value;
            }
        }

        public short getFltExpMnth()
        {
            return this.fltExpMnth;
        }

        public void setFltExpMnth(short value)
        {
            this.fltExpMnth = value;
        }

        public short FltExpYr
        {
            get
            {
                return fltExpYr;
            }
            set
            {
                this.fltExpYr = value;
            }
        }

        /// <summary>
        /// Despite the CcYy name, this reads the same fltExpYr field as FltExpYr, so after
        /// setFltExpCcYy(2025), FltExpYr returns 2025.
        /// </summary>
        public short getFltExpCcYy()
        {
            return this.fltExpYr;
        }

        public void setFltExpCcYy(short value)
        {
            this.fltExpYr = value;
        }

        public short SuppNo
        {
            get
            {
                return suppNo;
            }
            set
            {
                this.suppNo = value;
            }
        }

        /// <summary>
        /// SuppType has only this property and no get/set method pair, so method-style callers
        /// cannot reach suppType.
        /// </summary>
        public string SuppType
        {
            get { return suppType; }
            set
            {
                this.suppType = value;
            }
        }

        /// <summary>
        /// getSupNo and setSupNo use the single-p spelling but share suppNo with the SuppNo
        /// property.
        /// </summary>
        public short getSupNo()
        {
            return this.suppNo;
        }

        public void setSupNo(short value)
        {
            this.suppNo = value;
        }

        public short TmpAuthDaysNbr
        {
            get { return tmpAuthDaysNbr; }
            set
            {
                this.tmpAuthDaysNbr = value;
            }
        }

        public short getTmpAuthDaysNbr()
        {
            return this.tmpAuthDaysNbr;
        }

        public void setTmpAuthDaysNbr(short value)
        {
            this.tmpAuthDaysNbr = value;
        }

        /// <summary>
        /// The property is spelled TempAuthEffDt while the methods use TmpAuthEffDt. All of them
        /// still read and write the one tmpAuthEffDt field.
        /// </summary>
        public DateTime TempAuthEffDt
        {
            get { return tmpAuthEffDt; }
            set
            {
                this.tmpAuthEffDt = value;
            }
        }

        public DateTime getTmpAuthEffDt()
        {
            return this.tmpAuthEffDt;
        }

        public void setTmpAuthEffDt(DateTime date)
        {
            this.tmpAuthEffDt = date;
        }

        public string TmpAuthF
        {
            get
            {
                return tmpAuthF;
            }
            set
            {
                this.tmpAuthF = value;
            }
        }

        public string getTmpAuthF()
        {
            return this.tmpAuthF;
        }

        public void setTmpAuthF(string value)
        {
            this.tmpAuthF = value;
        }

        public string TearFeeOvrrd
        {
            get
            {
                return tearFeeOvrrd;
            }
            set
            {
                this.tearFeeOvrrd = value;
            }
        }

        public string getTearFeeOvrrd()
        {
            return this.tearFeeOvrrd;
        }

        public void setTearFeeOvrrd(string value)
        {
            this.tearFeeOvrrd = value;
        }

        /// <summary>
        /// StckrFeeOverride is an auto-property without an initializer, so unlike the other fee
        /// overrides, which start as "N", it starts as null.
        /// </summary>
        public string StckrFeeOverride { get; set; }

        public string PlateNo
        {
            get
            {
                return plateNo;
            }
            set
            {
                this.plateNo = value;
            }
        }

        public string getPlateNo()
        {
            return this.plateNo;
        }

        public void setPlateNo(string value)
        {
            this.plateNo = value;
        }

        public string UnitNo
        {
            get
            {
                return unitNo;
            }
            set
            {
                this.unitNo = value;
            }
        }
        public void setUnitNo(string value)
        {
            this.unitNo = value;
        }

        public string getUnitNo()
        {
            return this.unitNo;
        }

        public string VinId
        {
            get
            {
                return vinId;
            }
            set
            {
                this.vinId = value;
            }
        }

        public string getVinId()
        {
            return this.vinId;
        }

        public void setVinId(string value)
        {
            this.vinId = value;
        }

        public string CabCardFeeOverride
        {
            get { return cabCardFeeOverride; }
            set
            {
                this.cabCardFeeOverride = value;
            }
        }

        public string getCabCardFeeOverride()
        {
            return this.cabCardFeeOverride;
        }

        public void setCabCardFeeOverride(string value)
        {
            this.cabCardFeeOverride = value;
        }

        public int VehId
        {
            get
            {
                return vehId;
            }
            set
            {
                this.vehId = value;
            }
        }

        public int getVehId()
        {
            return this.vehId;
        }

        public void setVehId(int value)
        {
            this.vehId = value;
        }

        public int SeqNo
        {
            get
            {
                return seqNo;
            }
            set
            {
                this.seqNo = value;
            }
        }

        public int getSeqNo()
        {
            return this.seqNo;
        }

        public void setSeqNo(int value)
        {
            this.seqNo = value;
        }

        public int RegId
        {
            get
            {
                return regId;
            }
            set
            {
                this.regId = value;
            }
        }

        public int getRegId()
        {
            return this.regId;
        }

        public void setRegId(int value)
        {
            this.regId = value;
        }

        /// <summary>
        /// IsChecked begins as "N" from its field initializer, so a row that no caller has touched
        /// reads as "N".
        /// </summary>
        public string IsChecked
        {

            get
            {
                return isChecked;
            }
            set
            {
                this.isChecked = value;
            }
        }

        public string getIsChecked()
        {
            return this.isChecked;
        }

        public void setIsChecked(string value)
        {
            this.isChecked = value;
        }

        public string ReasonCode
        {
            get
            {
                return reasonCode;
            }
            set
            {
                this.reasonCode = value;
            }
        }

        public string getReasonCode()
        {
            return this.reasonCode;
        }

        public void setReasonCode(string value)
        {
            this.reasonCode = value;
        }

        public string Decal
        {
            get { return decal; }
            set
            {
                this.decal = value;
            }
        }

        public string getDecal()
        {
            return this.decal;
        }
        public void setDecal(string value)
        {
            this.decal = value;
        }

        public string FeeOverride
        {
            get
            {
                return feeOverride;
            }
            set
            {
                this.feeOverride = value;
            }
        }

        public string getFeeOverride()
        {
            return this.feeOverride;
        }

        public void setFeeOverride(string value)
        {
            this.feeOverride = value;
        }

        public string Tags
        {
            get
            {
                return tags;
            }
            set
            {
                this.tags = value;
            }
        }

        public string getTags()
        {
            return this.tags;
        }

        public void setTags(string value)
        {
            this.tags = value;
        }

        public string Personalized_F
        {
            get
            {
                return personalized_F;
            }
            set
            {
                personalized_F = value;
            }
        }

        /// <summary>
        /// These method names keep the lowercase field spelling (getpersonalized_F,
        /// setsticker_type, getpermenatSticker). Callers must match that exact casing because C#
        /// names are case-sensitive.
        /// </summary>
        public string getpersonalized_F()
        {
            return personalized_F;
        }

        public void setpersonalized_F(string value)
        {
            personalized_F = value;
        }

        public string Sticker_type
        {
            get
            {
                return sticker_type;
            }
            set
            {
                sticker_type = value;
            }
        }

        public string getsticker_type()
        {
            return sticker_type;
        }

        public void setsticker_type(string value)
        {
            sticker_type = value;
        }

        /// <summary>
        /// The setter stores the bool as given, with no link to Sticker_type, so the two can
        /// disagree unless callers keep them consistent.
        /// </summary>
        public bool PermenatSticker
        {
            get
            {
                return permenatSticker;
            }
            set
            {
                permenatSticker = value;

            }
        }
        public bool getpermenatSticker()
        {
            return permenatSticker;
        }

        public void setpermenatSticker(bool value)
        {
            permenatSticker = value;
        }

        /// <summary>
        /// UseExistPlateF exists only as a property and is stored apart from ExistingPlate. Setting
        /// one does not change the other.
        /// </summary>
        public string UseExistPlateF
        {
            get
            {
                return useExistPlateF;
            }
            set
            {
                useExistPlateF = value;
            }
        }

        public string ExistingPlate
        {
            get { return existingPlate; }
            set
            {
                existingPlate = value;
            }
        }
        public string getExistingPlate()
        {
            return existingPlate;
        }

        public void setExistingPlate(string value)
        {
            existingPlate = value;
        }

        /// <summary>
        /// FleetType and TempExpDate below are property-only, with no Java-style get/set pair.
        /// </summary>
        public string FleetType
        {
            get
            {
                return fleetType;
            }
            set
            {
                fleetType = value;
            }
        }

        public DateTime TempExpDate
        {
            get
            {
                return tempExpDate;
            }
            set
            {
                tempExpDate = value;
            }
        }

        /// <summary>
        /// The auto-properties that follow have no backing field declared in this class: the
        /// strings start as null, and VehicleVerificationDate starts as default(DateTime).
        /// </summary>
        public string PlateExp1Date { get; set; }
        public string Remanufacture { get; set; }
        public DateTime VehicleVerificationDate { get; set; }
        public string PlateType { get; set; }
        public string VehicleType { get; set; }
        /// <summary>
        /// These upper-case flags start as null rather than "N", so a check for "N" will not match
        /// an instance that never had them set.
        /// </summary>
        public string PLATE_FEE_OVERRIDE_F { get; set; }
        public string SECOND_PLATE_F { get; set; }
        public string SECOND_PLATE_FEE_OVERRIDE_F { get; set; }
    }
}
