/*
 * Carries one vehicle record as plain data. Each public property reads and writes its own private
 * backing field with no validation, trimming, conversion or side effects, so a caller gets back
 * exactly what it assigned. No member depends on another, so properties can be filled and read in
 * any order.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// There is only the implicit parameterless constructor, so a new instance starts with strings
    /// null, numbers 0 and dates DateTime.MinValue until each property is set.
    /// </summary>
    public class PrePassVehicleDto
    {
        /// <summary>
        /// Negative and zero values are stored unchanged; nothing marks this field as required or
        /// unique.
        /// </summary>
        private int feid;
        public int Feid
        {
            get { return feid; }
            set { feid = value; }
        }

        /// <summary>
        /// Being a short, this holds only -32768 to 32767; an int must be cast to fit, and in an
        /// unchecked context (short)40000 wraps to -25536.
        /// </summary>
        private short fltNbr;
        public short FltNbr
        {
            get { return fltNbr; }
            set { fltNbr = value; }
        }

        /// <summary>
        /// No length or format check is made here, and null and empty strings pass through alike.
        /// </summary>
        private string vin;
        public string Vin
        {
            get { return vin; }
            set { vin = value; }
        }

        private string oen;
        public string Oen
        {
            get { return oen; }
            set { oen = value; }
        }

        private string titleNbr;
        public string TitleNbr
        {
            get { return titleNbr; }
            set { titleNbr = value; }
        }

        /// <summary>
        /// Stored as text, so any ordering or comparison is by characters rather than by number:
        /// "999" compares greater than "2010" because '9' follows '2'.
        /// </summary>
        private string yearMan;
        public string YearMan
        {
            get { return yearMan; }
            set { yearMan = value; }
        }

        private string make;
        public string Make
        {
            get { return make; }
            set { make = value; }
        }

        private string type;
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Also a short, so it has the same range and cast rules as FltNbr.
        /// </summary>
        private short numAxle;
        public short NumAxle
        {
            get { return numAxle; }
            set { numAxle = value; }
        }

        private string fuelType;
        public string FuelType
        {
            get { return fuelType; }
            set { fuelType = value; }
        }

        private string stateRegIn;
        public string StateRegIn
        {
            get { return stateRegIn; }
            set { stateRegIn = value; }
        }

        private int wgtGroupNbr;
        public int WgtGroupNbr
        {
            get { return wgtGroupNbr; }
            set { wgtGroupNbr = value; }
        }

        /// <summary>
        /// SupNbrAdd, SupNbrCan and SuppNbr are three independent shorts; setting one never changes
        /// the others.
        /// </summary>
        private short supNbrAdd;
        public short SupNbrAdd
        {
            get { return supNbrAdd; }
            set { supNbrAdd = value; }
        }

        private short supNbrCan;
        public short SupNbrCan
        {
            get { return supNbrCan; }
            set { supNbrCan = value; }
        }

        /// <summary>
        /// A plain int, so a caller cannot tell an unset value from an explicit 0.
        /// </summary>
        private int dotNum;
        public int DotNum
        {
            get { return dotNum; }
            set { dotNum = value; }
        }

        private int dotNumExtra;
        public int DotNumExtra
        {
            get { return dotNumExtra; }
            set { dotNumExtra = value; }
        }

        private string lessor;
        public string Lessor
        {
            get { return lessor; }
            set { lessor = value; }
        }

        private string numBill;
        public string NumBill
        {
            get { return numBill; }
            set { numBill = value; }
        }

        private string titleCan;
        public string TitleCan
        {
            get { return titleCan; }
            set { titleCan = value; }
        }

        private string spProcFlag;
        public string SpProcFlag
        {
            get { return spProcFlag; }
            set { spProcFlag = value; }
        }

        private string vehStatus;
        public string VehStatus
        {
            get { return vehStatus; }
            set { vehStatus = value; }
        }

        private string tranCrdt;
        public string TranCrdt
        {
            get { return tranCrdt; }
            set { tranCrdt = value; }
        }

        /// <summary>
        /// These weights are independent ints; the class keeps no relation between them and
        /// computes nothing from them.
        /// </summary>
        private int iaWgt;
        public int IaWgt
        {
            get { return iaWgt; }
            set { iaWgt = value; }
        }

        private int unladenWgt;
        public int UnladenWgt
        {
            get { return unladenWgt; }
            set { unladenWgt = value; }
        }

        private int grossWgt;
        public int GrossWgt
        {
            get { return grossWgt; }
            set { grossWgt = value; }
        }

        /// <summary>
        /// A decimal keeps base-10 amounts exact, so 0.10m + 0.20m is exactly 0.30m, with no binary
        /// rounding error.
        /// </summary>
        private decimal facPrice;
        public decimal FacPrice
        {
            get { return facPrice; }
            set { facPrice = value; }
        }

        private decimal purPrice;
        public decimal PurPrice
        {
            get { return purPrice; }
            set { purPrice = value; }
        }

        /// <summary>
        /// DateTime is a value type and cannot be null; an unset date reads as DateTime.MinValue,
        /// and the Kind that was assigned is returned unchanged.
        /// </summary>
        private DateTime decalDate;
        public DateTime DecalDate
        {
            get { return decalDate; }
            set { decalDate = value; }
        }

        /// <summary>
        /// A month-like value is kept here as text, so nothing here checks its content or range.
        /// </summary>
        private string purMm;
        public string PurMm
        {
            get { return purMm; }
            set { purMm = value; }
        }

        /// <summary>
        /// Like DecalDate, this cannot be null, so a caller that wants to treat a date as missing
        /// has to compare it with DateTime.MinValue.
        /// </summary>
        private DateTime purchaseDate;
        public DateTime PurchaseDate
        {
            get { return purchaseDate; }
            set { purchaseDate = value; }
        }

        private string flagPaid;
        public string FlagPaid
        {
            get { return flagPaid; }
            set { flagPaid = value; }
        }

        private DateTime fltExpDate;
        public DateTime FltExpDate
        {
            get { return fltExpDate; }
            set { fltExpDate = value; }
        }

        /// <summary>
        /// Only holds the string it is given; no other member of this class reads it.
        /// </summary>
        private string testFill;
        public string TestFill
        {
            get { return testFill; }
            set { testFill = value; }
        }

        private string numRegMm;
        public string NumRegMm
        {
            get { return numRegMm; }
            set { numRegMm = value; }
        }

        private string decalType;
        public string DecalType
        {
            get { return decalType; }
            set { decalType = value; }
        }

        private string decal;
        public string Decal
        {
            get { return decal; }
            set { decal = value; }
        }

        /// <summary>
        /// A plain int, holding values up to 2147483647.
        /// </summary>
        private int accountNbr;
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        /// <summary>
        /// RegYy is text while RegNum is an int, so pairing them in a key means converting one of
        /// them first.
        /// </summary>
        private string regYy;
        public string RegYy
        {
            get { return regYy; }
            set { regYy = value; }
        }

        private int regNum;
        public int RegNum
        {
            get { return regNum; }
            set { regNum = value; }
        }

        private string vehProcCat;
        public string VehProcCat
        {
            get { return vehProcCat; }
            set { vehProcCat = value; }
        }

        /// <summary>
        /// The string is returned unchanged, with its case and spacing kept as given.
        /// </summary>
        private string plateNbr;
        public string PlateNbr
        {
            get { return plateNbr; }
            set { plateNbr = value; }
        }

        /// <summary>
        /// Not linked to SupNbrAdd or SupNbrCan; it is a separate short with the same range.
        /// </summary>
        private short suppNbr;
        public short SuppNbr
        {
            get { return suppNbr; }
            set { suppNbr = value; }
        }
    }
}
