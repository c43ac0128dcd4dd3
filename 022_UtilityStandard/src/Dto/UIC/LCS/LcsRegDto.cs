/*
 * Carries one registrant record as a flat set of properties, each a plain get and set over a
 * private field, with no validation and no values derived from other members. System is imported
 * for the DateTime members. When unset, these hold DateTime.MinValue, bools hold false, ints and
 * the decimal hold 0, and strings hold null. Several public property names are spelled differently
 * from their backing fields, and anything that binds by name sees the property's spelling.
 */
using System;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.UIC.LCS
{
    public class LcsRegDto
    {
        /// <summary>
        /// Rin is a plain int, so 0 is both the unset value and a value a caller could assign;
        /// ParentRin and SurvingRin below behave the same way.
        /// </summary>
        private int rin;

        public int Rin
        {
            get { return rin; }
            set { rin = value; }
        }

        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private RegType regType;

        public RegType RegType
        {
            get { return regType; }
            set { regType = value; }
        }

        private string addrLine1;

        public string AddrLine1
        {
            get { return addrLine1; }
            set { addrLine1 = value; }
        }

        private string city;

        public string City
        {
            get { return city; }
            set { city = value; }
        }

        private string jur;

        public string Jur
        {
            get { return jur; }
            set { jur = value; }
        }

        private string postalCode;

        public string PostalCode
        {
            get { return postalCode; }
            set { postalCode = value; }
        }

        private string countyCd;

        public string CountyCd
        {
            get { return countyCd; }
            set { countyCd = value; }
        }

        /// <summary>
        /// The mail address fields are separate from AddrLine1, City, Jur and PostalCode. The mail
        /// address has a second line, which the residence address does not.
        /// </summary>
        private string mailAddrLine1;

        public string MailAddrLine1
        {
            get { return mailAddrLine1; }
            set { mailAddrLine1 = value; }
        }

        private string mailAddrLine2;

        public string MailAddrLine2
        {
            get { return mailAddrLine2; }
            set { mailAddrLine2 = value; }
        }

        private string mailCity;

        public string MailCity
        {
            get { return mailCity; }
            set { mailCity = value; }
        }

        private string mailJur;

        public string MailJur
        {
            get { return mailJur; }
            set { mailJur = value; }
        }

        private string mailPostalCode;

        public string MailPostalCode
        {
            get { return mailPostalCode; }
            set { mailPostalCode = value; }
        }


        /// <summary>
        /// MailResidenceAddrSame is only a stored flag. Setting it to true neither copies the
        /// residence fields into the mail fields nor clears them, so the caller must keep both sets
        /// in step.
        /// </summary>
        private bool mailResidenceAddrSame;
        public bool MailResidenceAddrSame
        {
            get { return mailResidenceAddrSame; }
            set { mailResidenceAddrSame = value; }
        }

        private int parentRin;

        public int ParentRin
        {
            get { return parentRin; }
            set { parentRin = value; }
        }

        private bool denialInd;

        public bool DenialInd
        {
            get { return denialInd; }
            set { denialInd = value; }
        }

        private bool carrierInd;

        public bool CarrierInd
        {
            get { return carrierInd; }
            set { carrierInd = value; }
        }

        private string sex;

        public string Sex
        {
            get { return sex; }
            set { sex = value; }
        }

        /// <summary>
        /// Dob, PlateRegDt, Mergedt, DenialOverrideDt and VehRegDt are non-nullable DateTime. A
        /// record without one of these dates therefore carries DateTime.MinValue rather than null,
        /// and a check for a missing date has to compare against that value.
        /// </summary>
        private DateTime dob;

        public DateTime Dob
        {
            get { return dob; }
            set { dob = value; }
        }

        /// <summary>
        /// The field is survivingRin but the property is SurvingRin. Serializers, mappers or
        /// queries that match by property name must use SurvingRin exactly as it is spelled.
        /// </summary>
        private int survivingRin;

        public int SurvingRin
        {
            get { return survivingRin; }
            set { survivingRin = value; }
        }

        /// <summary>
        /// StaggerRin is a string, unlike the int Rin, ParentRin and SurvingRin, so no numeric
        /// conversion or range check happens when it is assigned.
        /// </summary>
        private string staggerRin;

        public string StaggerRin
        {
            get { return staggerRin; }
            set { staggerRin = value; }
        }

        private DateTime plateRegDt;

        public DateTime PlateRegDt
        {
            get { return plateRegDt; }
            set { plateRegDt = value; }
        }

        private int vehCount;

        public int VehCount
        {
            get { return vehCount; }
            set { vehCount = value; }
        }

        private bool fleetOwnerInd;

        public bool FleetOwnerInd
        {
            get { return fleetOwnerInd; }
            set { fleetOwnerInd = value; }
        }

        /// <summary>
        /// The public name over mergeDt is Mergedt, with a lower-case dt, and name-based binding
        /// uses that spelling.
        /// </summary>
        private DateTime mergeDt;
        public DateTime Mergedt
        {
            get { return mergeDt; }
            set { mergeDt = value; }
        }

        private bool securityInd;

        public bool SecurityInd
        {
            get { return securityInd; }
            set { securityInd = value; }
        }

        /// <summary>
        /// The property RestictInd sits over the field restrictInd; name-based binding sees the
        /// property's spelling, RestictInd.
        /// </summary>
        private bool restrictInd;

        public bool RestictInd
        {
            get { return restrictInd; }
            set { restrictInd = value; }
        }

        private bool nsfF;

        public bool NsfF
        {
            get { return nsfF; }
            set { nsfF = value; }
        }

        private bool xdcDenialInd;

        public bool XdcDenialInd
        {
            get { return xdcDenialInd; }
            set { xdcDenialInd = value; }
        }

        private bool cvorInd;

        public bool CvorInd
        {
            get { return cvorInd; }
            set { cvorInd = value; }
        }

        private bool regCarrierInd;

        public bool RegCarrierInd
        {
            get { return regCarrierInd; }
            set { regCarrierInd = value; }
        }

        private bool officeInd;

        public bool OfficeInd
        {
            get { return officeInd; }
            set { officeInd = value; }
        }

        private bool compHolderInd;

        public bool CompHolderInd
        {
            get { return compHolderInd; }
            set { compHolderInd = value; }
        }

        private bool licenseeInd;

        public bool LicenseeInd
        {
            get { return licenseeInd; }
            set { licenseeInd = value; }
        }

        private string municipalityCd;

        public string MunicipalityCd
        {
            get { return municipalityCd; }
            set { municipalityCd = value; }
        }

        private DateTime denialOverrideDt;

        public DateTime DenialOverrideDt
        {
            get { return denialOverrideDt; }
            set { denialOverrideDt = value; }
        }

        /// <summary>
        /// ProratePercent is an unconstrained decimal. Nothing here limits its range or fixes
        /// whether it holds a fraction such as 0.25 or a whole figure such as 25, so the code that
        /// writes it and the code that reads it must agree.
        /// </summary>
        private decimal proratePercent;

        public decimal ProratePercent
        {
            get { return proratePercent; }
            set { proratePercent = value; }
        }

        private bool ontAddrInd;

        public bool OntAddrInd
        {
            get { return ontAddrInd; }
            set { ontAddrInd = value; }
        }

        private bool ontMailAddrInd;

        public bool OntMailAddrInd
        {
            get { return ontMailAddrInd; }
            set { ontMailAddrInd = value; }
        }

        /// <summary>
        /// PostCodeStatus and PostCodeMailStatus share one type but are set independently of each
        /// other and of PostalCode and MailPostalCode. Changing a postal code leaves its status as
        /// it was.
        /// </summary>
        private PostCodeStatus postCodeStatus;

        public PostCodeStatus PostCodeStatus
        {
            get { return postCodeStatus; }
            set { postCodeStatus = value; }
        }

        private PostCodeStatus postCodeMailStatus;

        public PostCodeStatus PostCodeMailStatus
        {
            get { return postCodeMailStatus; }
            set { postCodeMailStatus = value; }
        }

        private DateTime vehRegDt;

        public DateTime VehRegDt
        {
            get { return vehRegDt; }
            set { vehRegDt = value; }
        }

        private bool jointParticipantInd;

        public bool JointParticipantInd
        {
            get { return jointParticipantInd; }
            set { jointParticipantInd = value; }
        }

        private string operatingAs;

        public string OperatingAs
        {
            get { return operatingAs; }
            set { operatingAs = value; }
        }

        private string versionNum;

        public string VersionNum
        {
            get { return versionNum; }
            set { versionNum = value; }
        }

        /// <summary>
        /// Unless it is set, LcsCvorDto holds its type's default value. The getter returns the
        /// stored value directly, with nothing created on demand, so readers must handle the unset
        /// case.
        /// </summary>
        private LcsCvorDto lcsCvorDto;

        public LcsCvorDto LcsCvorDto
        {
            get { return lcsCvorDto; }
            set { lcsCvorDto = value; }
        }

        /// <summary>
        /// STAGGERMMDD is stored as a free string, and nothing here checks its length or content.
        /// Name-based binding sees the all-capitals property name, not the field's spelling.
        /// </summary>
        private string staggerMMDD;

        public string STAGGERMMDD
        {
            get { return staggerMMDD; }
            set { staggerMMDD = value; }
        }
    }
}
