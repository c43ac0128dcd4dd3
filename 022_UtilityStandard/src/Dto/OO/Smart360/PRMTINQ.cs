/*
 * Account, permit and error types used inside the permit inquiry result. Account holds the account
 * number, legal and DBA names, USDOT and its permits. Permit holds three effective/expiry date
 * pairs, plate, state, VIN, a file as Base64 text and descriptive fields, and Errors holds code,
 * type and message. Each type has a copy constructor that copies field by field, and Account's
 * also copies each Permit, so PRMTINQ's copy constructor produces a fully separate object tree.
 */
using System.Collections.Generic;
using System.Linq;

namespace Utility.Standard.Dto.OO.Smart360
{
    /// <summary>
    /// Permits starts as an empty list; the setter can replace it, even with null, and the copy
    /// constructor tolerates a null list.
    /// </summary>
    public class Account
    {
        /// <summary>
        /// These backing fields are read and written only through the properties below and directly
        /// by the copy constructor.
        /// </summary>
        private int accountNbr;
        private string legalName;
        private string dbaName;
        private string usdot;
        private List<Permit> permits = new List<Permit>();

        [System.Runtime.Serialization.DataMember]
        public List<Permit> Permits
        {
            get { return permits; }
            set { permits = value; }
        }

        /// <summary>
        /// The parameterless constructor leaves AccountNbr at 0, the names and USDOT null, and
        /// Permits empty.
        /// </summary>
        public Account() { }

        /// <summary>
        /// Copies the scalar fields, then appends a new Permit for each source permit. Strings are
        /// immutable, so the copy and the source cannot affect each other through them. A null
        /// source throws NullReferenceException, and so does a null element in the source Permits
        /// list.
        /// </summary>
        public Account(Account account)
        {
            accountNbr = account.AccountNbr;
            legalName = account.LegalName;
            dbaName = account.DbaName;
            usdot = account.USDOT;
            if (account.Permits != null)
            {
                // Select is lazy, and AddRange enumerates it once, creating each Permit copy in
                // source order.
                permits.AddRange(account.Permits.Select(a => (new Permit(a))));
            }
        }
        /// <summary>
        /// AccountNbr is an int, while USDOT here is a string, unlike the int USDOT in
        /// Smart360DetailsDto.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        /// <summary>
        /// getter setter LegalName
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string LegalName
        {
            get { return legalName; }
            set { legalName = value; }
        }

        /// <summary>
        /// getter setter DbaName
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string DbaName
        {
            get { return dbaName; }
            set { dbaName = value; }
        }

        /// <summary>
        /// getter setter Usdot
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string USDOT
        {
            get { return usdot; }
            set { usdot = value; }
        }
    }

    /// <summary>
    /// Every member is a string, dates included, so no date parsing is done and nothing enforces
    /// that an effective date comes before its expiry.
    /// </summary>
    public class Permit
    {
        private string permitNo;
        private string permitType;
        /// <summary>
        /// The three effective/expiry pairs are independent strings, and nothing requires the
        /// second or third pair to be filled when the first is.
        /// </summary>
        private string permitEffDT1;
        private string permitExpDT1;
        private string permitEffDT2;
        private string permitExpDT2;
        private string permitEffDT3;
        private string permitExpDT3;
        private string plateNo;
        private string state;
        private string vin;
        /// <summary>
        /// When fileBase64 holds Base64 text, it takes four characters for every three bytes, so
        /// 3,000 bytes become 4,000 characters.
        /// </summary>
        private string fileBase64;
        private string permitCategory;
        private string permitDescription;
        private string permitName;
        private string permitSubType;

        /// <summary>
        /// The parameterless constructor leaves every string null.
        /// </summary>
        public Permit() { }

        /// <summary>
        /// Copies all sixteen fields one for one; a null argument throws NullReferenceException.
        /// </summary>
        public Permit(Permit permit)
        {
            permitNo = permit.PermitNo;
            permitType = permit.PermitType;
            permitEffDT1 = permit.PermitEffDT1;
            permitExpDT1 = permit.PermitExpDT1;
            permitEffDT2 = permit.PermitEffDT2;
            permitExpDT2 = permit.PermitExpDT2;
            // This line goes through the PermitEffDT3 setter instead of the field, which has the
            // same effect because the setter only assigns permitEffDT3.
            PermitEffDT3 = permit.PermitEffDT3;
            permitExpDT3 = permit.PermitExpDT3;
            plateNo = permit.PlateNo;
            state = permit.State;
            vin = permit.Vin;
            fileBase64 = permit.FileBase64;
            permitCategory = permit.PermitCategory;
            permitDescription = permit.PermitDescription;
            permitName = permit.PermitName;
            permitSubType = permit.PermitSubType;

        }
        /// <summary>
        /// getter setter PermitNo
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PermitNo
        {
            get { return permitNo; }
            set { permitNo = value; }
        }

        /// <summary>
        /// getter setter PermitType
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PermitType
        {
            get { return permitType; }
            set { permitType = value; }
        }

        /// <summary>
        /// getter setter PermitEffDT1
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PermitEffDT1
        {
            get { return permitEffDT1; }
            set { permitEffDT1 = value; }
        }

        /// <summary>
        /// getter setter PermitExpDT1
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PermitExpDT1
        {
            get { return permitExpDT1; }
            set { permitExpDT1 = value; }
        }

        /// <summary>
        /// getter setter PermitEffDT2
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PermitEffDT2
        {
            get { return permitEffDT2; }
            set { permitEffDT2 = value; }
        }

        /// <summary>
        /// getter setter PermitExpDT2
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PermitExpDT2
        {
            get { return permitExpDT2; }
            set { permitExpDT2 = value; }
        }

        /// <summary>
        /// getter setter PermitEffDT3
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PermitEffDT3
        {
            get { return permitEffDT3; }
            set { permitEffDT3 = value; }
        }

        /// <summary>
        /// getter setter PermitExpDT3
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PermitExpDT3
        {
            get { return permitExpDT3; }
            set { permitExpDT3 = value; }
        }

        /// <summary>
        /// getter setter PlateNo
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PlateNo
        {
            get { return plateNo; }
            set { plateNo = value; }
        }

        /// <summary>
        /// getter setter State
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string State
        {
            get { return state; }
            set { state = value; }
        }

        /// <summary>
        /// getter setter Vin
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Vin
        {
            get { return vin; }
            set { vin = value; }
        }

        /// <summary>
        /// getter setter FileBase64
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string FileBase64
        {
            get { return fileBase64; }
            set { fileBase64 = value; }
        }

        /// <summary>
        /// getter setter PermitCategory
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PermitCategory
        {
            get { return permitCategory; }
            set { permitCategory = value; }
        }

        /// <summary>
        /// getter setter PermitDescription
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PermitDescription
        {
            get { return permitDescription; }
            set { permitDescription = value; }
        }

        /// <summary>
        /// getter setter PermitName
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PermitName
        {
            get { return permitName; }
            set { permitName = value; }
        }

        /// <summary>
        /// getter setter PermitSubType
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PermitSubType
        {
            get { return permitSubType; }
            set { permitSubType = value; }
        }


    }

    /// <summary>
    /// Smart360 error entry with code, type and message as strings. The copy constructor copies all
    /// three and throws NullReferenceException on a null argument.
    /// </summary>
    public class Errors
    {
        /// <summary>
        /// The parameterless constructor leaves all three strings null.
        /// </summary>
        public Errors() { }
        public Errors(Errors errors)
        {
            Error_Code = errors.Error_Code;
            Error_Type = errors.Error_Type;
            Error_Message = errors.Error_Message;
        }
        public string Error_Code { get; set; }
        public string Error_Type { get; set; }
        public string Error_Message { get; set; }
    }
}
