/*
 * Gathers one registrant's data, keyed by the integer Rin: a name and RegType, a residence address
 * and a separate mailing address, many yes/no indicators, dates, counts and an optional nested
 * LcsCvorDto. Every property is a direct get/set over one private field, with no cross-field
 * rules; MailResidenceAddrSame, for example, neither copies nor compares the two addresses.
 * Value-type fields report their defaults when never set: 0 for ints, 0m for ProratePercent, false
 * for flags, DateTime.MinValue for dates, and the zero value of the RegType and PostCodeStatus
 * enums.
 */
using GenUtil.Dto.LCS.LcsEnums;
using System;
namespace GenUtil.Dto.LCS
{
    public class LcsRegDto
    {
        #region Member Variables
        
        private int rin;

        private string name;

        private RegType regType;

        /// <summary>
        /// The residence address has one address line, while the mailing address has two
        /// (MailAddrLine1 and MailAddrLine2).
        /// </summary>
        private string addrLine1;

        private string city;

        private string jur;

        private string postalCode;

        private string countyCd;

        private string mailAddrLine1;

        private string mailAddrLine2;

        private string mailCity;

        private string mailJur;

        private string mailPostalCode;

        private bool mailResidenceAddrSame;

        /// <summary>
        /// ParentRin and SurvingRin hold other Rin values as plain ints; they read 0 when unset,
        /// and no link to another LcsRegDto object is kept.
        /// </summary>
        private int parentRin;

        private bool denialInd;

        private bool carrierInd;

        /// <summary>
        /// Sex is free text, and no set of allowed values is enforced.
        /// </summary>
        private string sex ;

        private DateTime dob;

        /// <summary>
        /// Exposed through the SurvingRin property.
        /// </summary>
        private int survivingRin;

        /// <summary>
        /// StaggerRin is a string while Rin is an int, so the two cannot be swapped without
        /// conversion.
        /// </summary>
        private string staggerRin;

        private DateTime plateRegDt;

        /// <summary>
        /// VehCount is a stored number and is not computed from any collection here.
        /// </summary>
        private int vehCount;

        private bool fleetOwnerInd;

        /// <summary>
        /// Exposed through the Mergedt property; like the other dates, it reads DateTime.MinValue
        /// when unset.
        /// </summary>
        private DateTime mergeDt;

        private bool securityInd;

        /// <summary>
        /// Exposed through the RestictInd property.
        /// </summary>
        private bool restrictInd;

        private bool nsfF;

        private bool xdcDenialInd;

        private bool cvorInd;

        private bool regCarrierInd;

        private bool officeInd ;

        private bool compHolderInd;

        private bool licenseeInd;

        /// <summary>
        /// MunicipalityCd and CountyCd are separate strings, both stored without lookup or
        /// validation.
        /// </summary>
        private string municipalityCd;

        private DateTime denialOverrideDt;
        
        /// <summary>
        /// Held as a decimal, so a value such as 33.33 is stored exactly, without binary rounding;
        /// no range is enforced.
        /// </summary>
        private decimal proratePercent;

        /// <summary>
        /// OntAddrInd and OntMailAddrInd are flags set by the caller; they are not worked out from
        /// Jur or MailJur.
        /// </summary>
        private bool ontAddrInd;

        private bool ontMailAddrInd;

        /// <summary>
        /// postCodeStatus and postCodeMailStatus are set independently, and nothing here updates
        /// them when PostalCode or MailPostalCode changes.
        /// </summary>
        private PostCodeStatus postCodeStatus;

        private PostCodeStatus postCodeMailStatus;

        /// <summary>
        /// VehRegDt and PlateRegDt are independent dates, and neither is derived from the other.
        /// </summary>
        private DateTime vehRegDt;

        private bool jointParticipantInd;

        private string operatingAs;

        private string versionNum;

        /// <summary>
        /// Null until assigned, so readers must check for null before using its members. The setter
        /// stores the caller's reference rather than a copy, so the same LcsCvorDto instance stays
        /// shared with whoever set it.
        /// </summary>
        private LcsCvorDto lcsCvorDto;

        /// <summary>
        /// Exposed as STAGGERMMDD and kept as a string, with no format check.
        /// </summary>
        private string staggerMMDD;
        #endregion

        #region Member Variables Get and Set

        public string STAGGERMMDD
        {
            get { return staggerMMDD; }
            set { staggerMMDD = value; }
        }

        public LcsCvorDto LcsCvorDto
        {
            get { return lcsCvorDto; }
            set { lcsCvorDto = value; }
        }

        public string VersionNum
        {
            get { return versionNum; }
            set { versionNum = value; }
        }

        public string OperatingAs
        {
            get { return operatingAs; }
            set { operatingAs = value; }
        }

        public bool JointParticipantInd
        {
            get { return jointParticipantInd; }
            set { jointParticipantInd = value; }
        }

        public DateTime VehRegDt
        {
            get { return vehRegDt; }
            set { vehRegDt = value; }
        }
        public PostCodeStatus PostCodeMailStatus
        {
            get { return postCodeMailStatus; }
            set { postCodeMailStatus = value; }
        }

        public PostCodeStatus PostCodeStatus
        {
            get { return postCodeStatus; }
            set { postCodeStatus = value; }
        }

        public bool OntMailAddrInd
        {
            get { return ontMailAddrInd; }
            set { ontMailAddrInd = value; }
        }

        public bool OntAddrInd
        {
            get { return ontAddrInd; }
            set { ontAddrInd = value; }
        }

        public Decimal ProratePercent
        {
            get { return proratePercent; }
            set { proratePercent = value; }
        }

        public DateTime DenialOverrideDt
        {
            get { return denialOverrideDt; }
            set { denialOverrideDt = value; }
        }

        public string MunicipalityCd
        {
            get { return municipalityCd; }
            set { municipalityCd = value; }
        }

        public bool LicenseeInd
        {
            get { return licenseeInd; }
            set { licenseeInd = value; }
        }

        public bool CompHolderInd
        {
            get { return compHolderInd; }
            set { compHolderInd = value; }
        }

        public bool OfficeInd
        {
            get { return officeInd; }
            set { officeInd = value; }
        }

        public bool RegCarrierInd
        {
            get { return regCarrierInd; }
            set { regCarrierInd = value; }
        }

        public bool CvorInd
        {
            get { return cvorInd; }
            set { cvorInd = value; }
        }

        public bool XdcDenialInd
        {
            get { return xdcDenialInd; }
            set { xdcDenialInd = value; }
        }

        public bool NsfF
        {
            get { return nsfF; }
            set { nsfF = value; }
        }

        public bool RestictInd
        {
            get { return restrictInd; }
            set { restrictInd = value; }
        }

        public bool SecurityInd
        {
            get { return securityInd; }
            set { securityInd = value; }
        }

        public DateTime Mergedt
        {
            get { return mergeDt; }
            set { mergeDt = value; }
        }

        public bool FleetOwnerInd
        {
            get { return fleetOwnerInd; }
            set { fleetOwnerInd = value; }
        }

        public int VehCount
        {
            get { return vehCount; }
            set { vehCount = value; }
        }

        public DateTime PlateRegDt
        {
            get { return plateRegDt; }
            set { plateRegDt = value; }
        }

        public string StaggerRin
        {
            get { return staggerRin; }
            set { staggerRin = value; }
        }

        public int SurvingRin
        {
            get { return survivingRin; }
            set { survivingRin = value; }
        }

        public DateTime Dob
        {
            get { return dob; }
            set { dob = value; }
        }

        public string Sex
        {
            get { return sex; }
            set { sex = value; }
        }

        public bool CarrierInd
        {
            get { return carrierInd; }
            set { carrierInd = value; }
        }

        public bool DenialInd
        {
            get { return denialInd; }
            set { denialInd = value; }
        }
       

        public int ParentRin
        {
            get { return parentRin; }
            set { parentRin = value; }
        }

        public bool MailResidenceAddrSame
        {
            get { return mailResidenceAddrSame; }
            set { mailResidenceAddrSame = value; }
        }

        public string MailPostalCode
        {
            get { return mailPostalCode; }
            set { mailPostalCode = value; }
        }

        public string MailJur
        {
            get { return mailJur; }
            set { mailJur = value; }
        }

        public string MailCity
        {
            get { return mailCity; }
            set { mailCity = value; }
        }

        public string MailAddrLine2
        {
            get { return mailAddrLine2; }
            set { mailAddrLine2 = value; }
        }

        public string MailAddrLine1
        {
            get { return mailAddrLine1; }
            set { mailAddrLine1 = value; }
        }

        public string CountyCd
        {
            get { return countyCd; }
            set { countyCd = value; }
        }

        public string PostalCode
        {
            get { return postalCode; }
            set { postalCode = value; }
        }

        public string Jur
        {
            get { return jur; }
            set { jur = value; }
        }

        public string City
        {
            get { return city; }
            set { city = value; }
        }

        public string AddrLine1
        {
            get { return addrLine1; }
            set { addrLine1 = value; }
        }

        public RegType RegType
        {
            get { return regType; }
            set { regType = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int Rin
        {
            get { return rin; }
            set { rin = value; }
        }
     

    #endregion

    }
}
