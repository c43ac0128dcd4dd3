/*
 * Holds one flat record of permit data as mutable fields: account and queue numbers, a permit key
 * made of code, year, sequence and supplement numbers, carrier and address numbers, start, expiry
 * and issue dates, a fee, route points, vehicle measures, and truck and trailer details. Each
 * value can be reached two ways, as a property or as a get/set method pair. Both read and write
 * the same private field, so a value set one way reads back unchanged the other way. No member
 * checks, converts or relates values to one another.
 */
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// No constructor is declared, so a new instance starts with default values. The int, short and
    /// double fields are 0, the string fields are null, and the three DateTime fields are
    /// DateTime.MinValue. Callers that need other starting values must set them after construction.
    /// </summary>
    public class ODWebServiceDto
    {
        #region "Variables"

        /// <summary>
        /// The backing fields mix camelCase, PascalCase and Snake_Case spellings. Each one is
        /// private and is reached only through its own property and get/set pair below.
        /// </summary>
        private int accountNbr;
        private int queueId;
        private string permitcode;
        /// <summary>
        /// This is a short, so the permit year must lie between -32768 and 32767. A caller holding
        /// an int must cast it explicitly, and in an unchecked context (short)40000 wraps to 40000
        /// - 65536 = -25536.
        /// </summary>
        private short permityear;
        private int permitseqnbr;
        /// <summary>
        /// Like permityear, this is a short with the same -32768 to 32767 range.
        /// </summary>
        private short suppNbr;
        private int USDotNo;
        /// <summary>
        /// This field is a string rather than a bool, so any text, including null or empty, can be
        /// stored, and nothing in this class interprets it.
        /// </summary>
        private string ValidationFlag;
        private string Permit_Restriction;
        private string Temp_Restriction;
        private int FederalId;
        /// <summary>
        /// State, City, Street_Addr and Zip_Code are int fields, so each holds only a whole number
        /// within the int range.
        /// </summary>
        private int State;
        private int City;
        private int Street_Addr;
        private int Zip_Code;
        private int Permit_Id_Number;
        /// <summary>
        /// An unset date reads back as DateTime.MinValue, so a test for a missing date has to
        /// compare against that value.
        /// </summary>
        private DateTime Permit_Start_Date;
        private DateTime Permit_Expire_Date;
        private string Permit_Type;
        private double Permit_Fee;
        private string Origin;
        private string Destination;
        private string Original_Origin;
        private string Final_Destination;
        /// <summary>
        /// This field's property is NUMBER_OF_AXLES. It is the only property whose name differs
        /// from its field's spelling by more than letter case.
        /// </summary>
        private int NoOfAxles;
        private DateTime Issue_Date;
        private int Vehicle_Length;
        private int Vehicle_Width;
        private int Vehicle_Height;
        private int Vehicle_Front;
        private int Vehicle_Rear;
        private int Vehicle_Weight;
        private string Vehicle_Loads;
        private string Vehicle_Spacing;
        private string TrkLicense;
        private string TrkState;
        private int TrkWeight;
        private int TrlrLength;
        private string TrlrState;
        private string TrlrLicense;

        #endregion "Variables"

        #region "Properties"

        /// <summary>
        /// The property and the method pair below both use accountNbr. The methods give the same
        /// access to callers that use method-style accessors and add no extra behaviour.
        /// </summary>
        public int AccountNbr { get => accountNbr; set => accountNbr = value; }

        /// <summary>
        /// Returns the field directly, exactly as reading AccountNbr does.
        /// </summary>
        public int getAccountNbr()
        {
            return accountNbr;
        }

        /// <summary>
        /// Calling setAccountNbr(x) has the same effect as assigning AccountNbr = x. There is no
        /// validation and no notification.
        /// </summary>
        public void setAccountNbr(int value)
        {
            accountNbr = value;
        }

        public int QueueId { get => queueId; set => queueId = value; }

        public int getQueueId()
        {
            return queueId;
        }

        public void setQueueId(int value)
        {
            queueId = value;
        }

        /// <summary>
        /// The string reference is stored as given, with null or empty accepted. The field name is
        /// all lower case, unlike the property name.
        /// </summary>
        public string PermitCode { get => permitcode; set => permitcode = value; }

        public string getPermitCode()
        {
            return permitcode;
        }

        public void setPermitCode(string value)
        {
            permitcode = value;
        }

        public short PermitYear { get => permityear; set => permityear = value; }

        public short getPermitYear()
        {
            return permityear;
        }

        /// <summary>
        /// Takes a short, so an int year must be cast by the caller, as described at the field.
        /// </summary>
        public void setPermitYear(short value)
        {
            permityear = value;
        }

        public int PermitSeqNbr { get => permitseqnbr; set => permitseqnbr = value; }

        public int getPermitSeqNbr()
        {
            return permitseqnbr;
        }

        public void setPermitSeqNbr(int value)
        {
            permitseqnbr = value;
        }

        public short SuppNbr { get => suppNbr; set => suppNbr = value; }

        public short getSuppNbr()
        {
            return suppNbr;
        }

        public void setSuppNbr(short value)
        {
            suppNbr = value;
        }

        /// <summary>
        /// The property USDOTNO and the field USDotNo differ only in case. C# treats them as
        /// separate identifiers, and the field stays private.
        /// </summary>
        public int USDOTNO { get => USDotNo; set => USDotNo = value; }

        public int getUSDOTNO()
        {
            return USDotNo;
        }

        public void setUSDOTNO(int value)
        {
            USDotNo = value;
        }

        /// <summary>
        /// VALIDATIONFLAG takes any string, and no set of allowed values is enforced here.
        /// </summary>
        public string VALIDATIONFLAG { get => ValidationFlag; set => ValidationFlag = value; }

        public string getVALIDATIONFLAG()
        {
            return ValidationFlag;
        }

        public void setVALIDATIONFLAG(string value)
        {
            ValidationFlag = value;
        }

        /// <summary>
        /// PERMIT_RESTRICTION and TEMP_RESTRICTION are two independent strings. Setting one leaves
        /// the other unchanged.
        /// </summary>
        public string PERMIT_RESTRICTION { get => Permit_Restriction; set => Permit_Restriction = value; }

        public string getPERMIT_RESTRICTION()
        {
            return Permit_Restriction;
        }

        public void setPERMIT_RESTRICTION(string value)
        {
            Permit_Restriction = value;
        }

        public string TEMP_RESTRICTION { get => Temp_Restriction; set => Temp_Restriction = value; }

        public string getTEMP_RESTRICTION()
        {
            return Temp_Restriction;
        }

        public void setTEMP_RESTRICTION(string value)
        {
            Temp_Restriction = value;
        }

        public int FEDERALID { get => FederalId; set => FederalId = value; }

        public int getFEDERALID()
        {
            return FederalId;
        }

        public void setFEDERALID(int value)
        {
            FederalId = value;
        }

        /// <summary>
        /// STATE is an int, while TRKSTATE and TRLRSTATE further down are strings, so they cannot
        /// be copied into one another without a conversion.
        /// </summary>
        public int STATE { get => State; set => State = value; }

        public int getSTATE()
        {
            return State;
        }

        public void setSTATE(int value)
        {
            State = value;
        }

        public int CITY { get => City; set => City = value; }

        public int getCITY()
        {
            return City;
        }

        public void setCITY(int value)
        {
            City = value;
        }

        public int STREET_ADDR { get => Street_Addr; set => Street_Addr = value; }

        public int getSTREET_ADDR()
        {
            return Street_Addr;
        }

        public void setSTREET_ADDR(int value)
        {
            Street_Addr = value;
        }

        public int ZIP_CODE { get => Zip_Code; set => Zip_Code = value; }

        public int getZIP_CODE()
        {
            return Zip_Code;
        }

        public void setZIP_CODE(int value)
        {
            Zip_Code = value;
        }

        public int PERMIT_ID_NUMBER { get => Permit_Id_Number; set => Permit_Id_Number = value; }

        public int getPERMIT_ID_NUMBER()
        {
            return Permit_Id_Number;
        }

        public void setPERMIT_ID_NUMBER(int value)
        {
            Permit_Id_Number = value;
        }

        /// <summary>
        /// No rule ties PERMIT_START_DATE to PERMIT_EXPIRE_DATE or ISSUE_DATE. A start date later
        /// than the expiry date is stored exactly as given.
        /// </summary>
        public DateTime PERMIT_START_DATE { get => Permit_Start_Date; set => Permit_Start_Date = value; }

        public DateTime getPERMIT_START_DATE()
        {
            return Permit_Start_Date;
        }

        public void setPERMIT_START_DATE(DateTime value)
        {
            Permit_Start_Date = value;
        }

        public DateTime PERMIT_EXPIRE_DATE { get => Permit_Expire_Date; set => Permit_Expire_Date = value; }

        public DateTime getPERMIT_EXPIRE_DATE()
        {
            return Permit_Expire_Date;
        }

        public void setPERMIT_EXPIRE_DATE(DateTime value)
        {
            Permit_Expire_Date = value;
        }

        public string PERMIT_TYPE { get => Permit_Type; set => Permit_Type = value; }

        public string getPERMIT_TYPE()
        {
            return Permit_Type;
        }

        public void setPERMIT_TYPE(string value)
        {
            Permit_Type = value;
        }

        /// <summary>
        /// The fee is a double and is stored without any range check, so negative or zero amounts
        /// are kept as given.
        /// </summary>
        public double PERMIT_FEE { get => Permit_Fee; set => Permit_Fee = value; }

        public double getPERMIT_FEE()
        {
            return Permit_Fee;
        }

        public void setPERMIT_FEE(double value)
        {
            Permit_Fee = value;
        }

        /// <summary>
        /// ORIGIN, DESTINATION, ORIGINAL_ORIGIN and FINAL_DESTINATION are four separate strings.
        /// Changing one never updates the others.
        /// </summary>
        public string ORIGIN { get => Origin; set => Origin = value; }

        public string getORIGIN()
        {
            return Origin;
        }

        public void setORIGIN(string value)
        {
            Origin = value;
        }

        public string DESTINATION { get => Destination; set => Destination = value; }

        public string getDESTINATION()
        {
            return Destination;
        }

        public void setDESTINATION(string value)
        {
            Destination = value;
        }

        public string ORIGINAL_ORIGIN { get => Original_Origin; set => Original_Origin = value; }

        public string getORIGINAL_ORIGIN()
        {
            return Original_Origin;
        }

        public void setORIGINAL_ORIGIN(string value)
        {
            Original_Origin = value;
        }

        public string FINAL_DESTINATION { get => Final_Destination; set => Final_Destination = value; }

        public string getFINAL_DESTINATION()
        {
            return Final_Destination;
        }

        public void setFINAL_DESTINATION(string value)
        {
            Final_Destination = value;
        }

        /// <summary>
        /// Exposes the field NoOfAxles. Zero is both the default and a storable value, so a zero
        /// count and a never-set count look the same.
        /// </summary>
        public int NUMBER_OF_AXLES { get => NoOfAxles; set => NoOfAxles = value; }

        public int getNUMBER_OF_AXLES()
        {
            return NoOfAxles;
        }

        public void setNUMBER_OF_AXLES(int value)
        {
            NoOfAxles = value;
        }

        public DateTime ISSUE_DATE { get => Issue_Date; set => Issue_Date = value; }

        public DateTime getISSUE_DATE()
        {
            return Issue_Date;
        }

        public void setISSUE_DATE(DateTime value)
        {
            Issue_Date = value;
        }

        /// <summary>
        /// The vehicle dimension and weight properties are plain ints with no unit or range
        /// enforced. As with the axle count, 0 means either unset or an actual zero.
        /// </summary>
        public int VEHICLE_LENGTH { get => Vehicle_Length; set => Vehicle_Length = value; }

        public int getVEHICLE_LENGTH()
        {
            return Vehicle_Length;
        }

        public void setVEHICLE_LENGTH(int value)
        {
            Vehicle_Length = value;
        }

        public int VEHICLE_WIDTH { get => Vehicle_Width; set => Vehicle_Width = value; }

        public int getVEHICLE_WIDTH()
        {
            return Vehicle_Width;
        }

        public void setVEHICLE_WIDTH(int value)
        {
            Vehicle_Width = value;
        }

        public int VEHICLE_HEIGHT { get => Vehicle_Height; set => Vehicle_Height = value; }

        public int getVEHICLE_HEIGHT()
        {
            return Vehicle_Height;
        }

        public void setVEHICLE_HEIGHT(int value)
        {
            Vehicle_Height = value;
        }

        public int VEHICLE_FRONT { get => Vehicle_Front; set => Vehicle_Front = value; }

        public int getVEHICLE_FRONT()
        {
            return Vehicle_Front;
        }

        public void setVEHICLE_FRONT(int value)
        {
            Vehicle_Front = value;
        }

        public int VEHICLE_REAR { get => Vehicle_Rear; set => Vehicle_Rear = value; }

        public int getVEHICLE_REAR()
        {
            return Vehicle_Rear;
        }

        public void setVEHICLE_REAR(int value)
        {
            Vehicle_Rear = value;
        }

        public int VEHICLE_WEIGHT { get => Vehicle_Weight; set => Vehicle_Weight = value; }

        public int getVEHICLE_WEIGHT()
        {
            return Vehicle_Weight;
        }

        public void setVEHICLE_WEIGHT(int value)
        {
            Vehicle_Weight = value;
        }

        /// <summary>
        /// VEHICLE_LOADS and VEHICLE_SPACING each hold a single string. Any structure inside that
        /// text is left to the callers that write and read it.
        /// </summary>
        public string VEHICLE_LOADS { get => Vehicle_Loads; set => Vehicle_Loads = value; }

        public string getVEHICLE_LOADS()
        {
            return Vehicle_Loads;
        }

        public void setVEHICLE_LOADS(string value)
        {
            Vehicle_Loads = value;
        }

        public string VEHICLE_SPACING { get => Vehicle_Spacing; set => Vehicle_Spacing = value; }

        public string getVEHICLE_SPACING()
        {
            return Vehicle_Spacing;
        }

        public void setVEHICLE_SPACING(string value)
        {
            Vehicle_Spacing = value;
        }

        /// <summary>
        /// The truck values (license, state, weight) and the trailer values (length, state,
        /// license) are independent fields. For example, setting TRKLICENSE does not fill
        /// TRLRLICENSE.
        /// </summary>
        public string TRKLICENSE { get => TrkLicense; set => TrkLicense = value; }

        public string getTRKLICENSE()
        {
            return TrkLicense;
        }

        public void setTRKLICENSE(string value)
        {
            TrkLicense = value;
        }

        public string TRKSTATE { get => TrkState; set => TrkState = value; }

        public string getTRKSTATE()
        {
            return TrkState;
        }

        public void setTRKSTATE(string value)
        {
            TrkState = value;
        }

        /// <summary>
        /// TRKWEIGHT is separate from VEHICLE_WEIGHT, and neither value is derived from the other.
        /// </summary>
        public int TRKWEIGHT { get => TrkWeight; set => TrkWeight = value; }

        public int getTRKWEIGHT()
        {
            return TrkWeight;
        }

        public void setTRKWEIGHT(int value)
        {
            TrkWeight = value;
        }

        public int TRLRLENGTH { get => TrlrLength; set => TrlrLength = value; }

        public int getTRLRLENGTH()
        {
            return TrlrLength;
        }

        public void setTRLRLENGTH(int value)
        {
            TrlrLength = value;
        }

        public string TRLRSTATE { get => TrlrState; set => TrlrState = value; }

        public string getTRLRSTATE()
        {
            return TrlrState;
        }

        public void setTRLRSTATE(string value)
        {
            TrlrState = value;
        }

        /// <summary>
        /// This is the last of the value pairs. Like every other member, it only stores and returns
        /// its field.
        /// </summary>
        public string TRLRLICENSE { get => TrlrLicense; set => TrlrLicense = value; }

        public string getTRLRLICENSE()
        {
            return TrlrLicense;
        }

        public void setTRLRLICENSE(string value)
        {
            TrlrLicense = value;
        }

        #endregion "Properties"
    }
}
