/*
 * Holds the details of one permit account and turns them into a single encrypted text string and
 * back. getString passes each value through DtoEncryptDecrypt.stringEncryption in a fixed order of
 * 42 positions and ends each one with "##". setObject hands the whole string to stringDecryption
 * and assigns the returned tokens back by the same positions, so the two methods must always be
 * changed together. Null strings and DateTime.MinValue dates are written as empty text and come
 * back as empty strings and MinValue. The account can also carry an enterprise client and a
 * business client object, which the string does not include.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Class for the Permit_Account details
    /// </summary>
    public class ODAccountDto
    {
        #region " variables "
        /// <summary>
        /// The fields back the properties one to one; string flags and indicators default to null
        /// and dates to DateTime.MinValue until set.
        /// </summary>
        private int accountNbr;
        private string workStationId;
        private int accountUID;
        private int can;
        private int canUID;
        private string tinType;
        private int tin;
        private string permitAppType;
        private string acStatusInd;
        private string comment;
        private DateTime acStatEffDt;
        private int usdotNo;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string blanketF;
        private string preIssueF;
        private string violationF;
        private string alertF;
        private string monthlyBill;
        private string serviceLocation;
        private string batchF;
        private string refToEscrF;
        private string escrAllowedF;
        private string voidF;
        private DateTime voidDate;
        private string voidReason;
        private string carrierName;
        private string courierAcctNbr;
        private string courierN;
        private string courierPh;
        private string courierPhExt;
        private string credLangPref;
        private string emailInd;
        private string purgeInd;
        private string exemptionType;
        private string nsfF;
        private DateTime badCheckLastDt;
        private DateTime createTs;
        private string createUserid;
        private string officeId;
        /// <summary>
        /// Starts at zero, so an unset threshold is written by getString as the text of 0 and read
        /// back as 0 by Convert.ToDecimal.
        /// </summary>
        private decimal prepaidThreshold = 0;
        private String ossorder;
        
        #endregion

        #region "property"
        [DataMember]
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }
        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        [DataMember]
        public int AccountUID
        {
            get { return accountUID; }
            set { accountUID = value; }
        }

        [DataMember]
        public int CAN
        {
            get { return can; }
            set { can = value; }
        }

        [DataMember]
        public int CANUID
        {
            get { return canUID; }
            set { canUID = value; }
        }

        [DataMember]
        public String TINType
        {
            get { return tinType; }
            set { tinType = value; }
        }

        [DataMember]
        public int TIN
        {
            get { return tin; }
            set { tin = value; }
        }

        [DataMember]
        public String PermitAppType
        {
            get { return permitAppType; }
            set { permitAppType = value; }
        }

        [DataMember]
        public String AcStatusInd
        {
            get { return acStatusInd; }
            set { acStatusInd = value; }
        }

        [DataMember]
        public String Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        [DataMember]
        public DateTime AcStatEffDt
        {
            get { return acStatEffDt; }
            set { acStatEffDt = value; }
        }

        [DataMember]
        public int USDOTNo
        {
            get { return usdotNo; }
            set { usdotNo = value; }
        }
        [DataMember]
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        [DataMember]
        public String LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }
        [DataMember]
        public String BlanketF
        {
            get { return blanketF; }
            set { blanketF = value; }
        }
        [DataMember]
        public String PreIssueF
        {
            get { return preIssueF; }
            set { preIssueF = value; }
        }
        [DataMember]
        public String ViolationF
        {
            get { return violationF; }
            set { violationF = value; }
        }
        [DataMember]
        public String AlertF
        {
            get { return alertF; }
            set { alertF = value; }
        }
        [DataMember]
        public String MonthlyBill
        {
            get { return monthlyBill; }
            set { monthlyBill = value; }
        }
        [DataMember]
        public String ServiceLocation
        {
            get { return serviceLocation; }
            set { serviceLocation = value; }
        }
        [DataMember]
        public String BatchF
        {
            get { return batchF; }
            set { batchF = value; }
        }
        [DataMember]
        public String RefToEscrF
        {
            get { return refToEscrF; }
            set { refToEscrF = value; }
        }
        [DataMember]
        public String EscrAllowedF
        {
            get { return escrAllowedF; }
            set { escrAllowedF = value; }
        }
        [DataMember]
        public String VoidF
        {
            get { return voidF; }
            set { voidF = value; }
        }
        [DataMember]
        public DateTime VoidDate
        {
            get { return voidDate; }
            set { voidDate = value; }
        }
        [DataMember]
        public String VoidReason
        {
            get { return voidReason; }
            set { voidReason = value; }
        }
        /// <summary>
        /// Backed by entClientDto, which starts as null, so a caller must check it before use; it
        /// is not part of the string made by getString.
        /// </summary>
        [DataMember]
        public EntClientDto EntclientDto
        {
            get { return entClientDto; }
            set { entClientDto = value; }
        }
        /// <summary>
        /// Reads and writes the same _bussClient field as getODBusClientDto and setODBusClientDto
        /// below, so either style of access sees the other's changes; the field starts as a new
        /// BusinessClientDto, so it is not null unless set to null.
        /// </summary>
        [DataMember]
        public BusinessClientDto ODBusClientDto
        {
            get { return _bussClient; }
            set { _bussClient = value; }
        }
        public BusinessClientDto getODBusClientDto()
        {
            return _bussClient;
        }

        public void setODBusClientDto(BusinessClientDto value)
        {
            _bussClient = value;
        }

        [DataMember]
        public String CarrierName
        {
            get { return carrierName; }
            set { carrierName = value; }
        }
        [DataMember]
        public String CourierAcctNbr
        {
            get { return courierAcctNbr; }
            set { courierAcctNbr = value; }
        }
        [DataMember]
        public String CourierN
        {
            get { return courierN; }
            set { courierN = value; }
        }
        [DataMember]
        public String CourierPh
        {
            get { return courierPh; }
            set { courierPh = value; }
        }
        [DataMember]
        public String CourierPhExt
        {
            get { return courierPhExt; }
            set { courierPhExt = value; }
        }
        [DataMember]
        public String CredLangPref
        {
            get { return credLangPref; }
            set { credLangPref = value; }
        }
        [DataMember]
        public String EmailInd
        {
            get { return emailInd; }
            set { emailInd = value; }
        }
        [DataMember]
        public String PurgeInd
        {
            get { return purgeInd; }
            set { purgeInd = value; }
        }
        [DataMember]
        public String ExemptionType
        {
            get { return exemptionType; }
            set { exemptionType = value; }
        }
        [DataMember]
        public String NsfF
        {
            get { return nsfF; }
            set { nsfF = value; }
        }
        [DataMember]
        public DateTime BadCheckLastDt
        {
            get { return badCheckLastDt; }
            set { badCheckLastDt = value; }
        }
        [DataMember]
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        [DataMember]
        public String CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }
        [DataMember]
        public String OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }        

        public decimal PrepaidThreshold
        {
            get { return prepaidThreshold; }
            set { prepaidThreshold = value; }
        }

        /// <summary>
        /// These auto-properties have no backing fields in the variables region; InsExpDt starts at
        /// DateTime.MinValue and CombLiability at zero.
        /// </summary>
        public string InsCompanyName { get; set; }
        public string InsPolicyNbr { get; set; }
        public DateTime InsExpDt { get; set; }
        public decimal CombLiability { get; set; }
        #endregion
        [DataMember]
        public String OssOrder
        {
            get {
                return ossorder;
            }

            set {
                ossorder = value;
            }
        }
        #region "class variables"
        /// <summary>
        /// Used by getString and setObject to log their start, their end and any exception.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODAccountDto));
        private EntClientDto entClientDto = null;
        private BusinessClientDto _bussClient = new BusinessClientDto();
        #endregion
        /// <summary>
        /// constructor for the ODAccountDto class
        /// </summary>
        public ODAccountDto()
        {

        }
        #region "Methods"
        /// <summary>
        /// Returns a string representing the properties of the ODAccountDto object
        /// </summary>
        /// <returns></returns>
        public String getString()
        {
            // The result is built by appending one encrypted token and a "##" separator per value,
            // so it ends with "##"; a new value must go after the last token and be read at the
            // same index in setObject.
            String accString = "";
            // A fresh DtoEncryptDecrypt is created per call and used for every token.
            DtoEncryptDecrypt cryptObj = new DtoEncryptDecrypt();
            logger.debug("start - ODAccountDto.getString()");
            try
            {
                // Integers go through Convert.ToString, so they are never empty; for example
                // AccountNbr 1234 is encrypted as the text 1234, and an unset value as 0.
                accString += cryptObj.stringEncryption(Convert.ToString(AccountNbr)) + "##"; //0
                accString += cryptObj.stringEncryption(Convert.ToString(AccountUID)) + "##"; //1
                accString += cryptObj.stringEncryption(Convert.ToString(CAN)) + "##"; //2
                accString += cryptObj.stringEncryption(Convert.ToString(CANUID)) + "##"; //3
                // Strings are trimmed before encryption and a null becomes an empty token, so
                // after a round trip a null property reads back as an empty string, not null.
                accString += cryptObj.stringEncryption(TINType == null ? "" : TINType.Trim()) + "##"; //4
                accString += cryptObj.stringEncryption(Convert.ToString(TIN)) + "##"; //5
                accString += cryptObj.stringEncryption(PermitAppType == null ? "" : PermitAppType.Trim()) + "##"; //6
                accString += cryptObj.stringEncryption(AcStatusInd == null ? "" : AcStatusInd.Trim()) + "##"; //7
                // A MinValue date is written as an empty token, which setObject maps back to
                // MinValue; this token, VoidDate and LastUpdTs use StringUtil.DateToString for
                // other dates.
                accString += cryptObj.stringEncryption(AcStatEffDt == DateTime.MinValue ? "" : StringUtil.DateToString(AcStatEffDt)) + "##"; //8
                accString += cryptObj.stringEncryption(Convert.ToString(USDOTNo)) + "##"; //9
                accString += cryptObj.stringEncryption(Comment == null ? "" : Comment.Trim()) + "##"; //10
                accString += cryptObj.stringEncryption(VoidF == null ? "" : VoidF.Trim()) + "##"; //11
                // VoidReason is passed through Convert.ToString without Trim, so its leading and
                // trailing spaces are kept; LastUpdUserId is handled the same way.
                accString += cryptObj.stringEncryption(VoidReason == null ? "" : Convert.ToString(VoidReason)) + "##"; //12
                accString += cryptObj.stringEncryption(BlanketF == null ? "" : BlanketF.Trim()) + "##"; //13
                accString += cryptObj.stringEncryption(PreIssueF == null ? "" : PreIssueF.Trim()) + "##"; //14
                accString += cryptObj.stringEncryption(ViolationF == null ? "" : ViolationF.Trim()) + "##"; //15
                accString += cryptObj.stringEncryption(VoidDate == DateTime.MinValue ? "" : StringUtil.DateToString(VoidDate)) + "##"; //16
                accString += cryptObj.stringEncryption(MonthlyBill == null ? "" : MonthlyBill.Trim()) + "##"; //17
                accString += cryptObj.stringEncryption(RefToEscrF == null ? "" : RefToEscrF.Trim()) + "##"; //18
                accString += cryptObj.stringEncryption(EscrAllowedF == null ? "" : EscrAllowedF.Trim()) + "##"; //19
                accString += cryptObj.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateToString(LastUpdTs)) + "##"; //20
                accString += cryptObj.stringEncryption(LastUpdUserId == null ? "" : Convert.ToString(LastUpdUserId)) + "##"; //21
                accString += cryptObj.stringEncryption(CourierAcctNbr == null ? "" : CourierAcctNbr.Trim()) + "##"; //22
                accString += cryptObj.stringEncryption(CourierN == null ? "" : CourierN.Trim()) + "##"; //23
                // The null test uses the CourierPh property while the trim reads the courierPh
                // field it wraps, so both see the same value.
                accString += cryptObj.stringEncryption(CourierPh == null ? "" : courierPh.Trim()) + "##"; //24
                accString += cryptObj.stringEncryption(CourierPhExt == null ? "" : CourierPhExt.Trim()) + "##"; //25
                accString += cryptObj.stringEncryption(CredLangPref == null ? "" : CredLangPref.Trim()) + "##"; //26
                accString += cryptObj.stringEncryption(EmailInd == null ? "" : EmailInd.Trim()) + "##"; //27                
                accString += cryptObj.stringEncryption(ExemptionType == null ? "" : ExemptionType.Trim()) + "##"; //28
                accString += cryptObj.stringEncryption(NsfF == null ? "" : NsfF.Trim()) + "##"; //29
                // BadCheckLastDt and CreateTs use Convert.ToString rather than
                // StringUtil.DateToString, so their text follows the current culture's date and
                // time format, which Convert.ToDateTime in setObject parses with that same
                // culture.
                accString += cryptObj.stringEncryption(BadCheckLastDt == DateTime.MinValue ? "" : Convert.ToString(BadCheckLastDt)) + "##"; //30
                accString += cryptObj.stringEncryption(CreateTs == DateTime.MinValue ? "" : Convert.ToString(CreateTs)) + "##"; //31
                accString += cryptObj.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##"; //32
                accString += cryptObj.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##"; //33
                // The decimal is written with ToString in the current culture; for example a
                // threshold of 250.50 becomes 250.50 under a culture that uses a period as decimal
                // separator.
                accString += cryptObj.stringEncryption(PrepaidThreshold.ToString().Trim()) + "##"; //34
                accString += cryptObj.stringEncryption(InsCompanyName == null ? "" : InsCompanyName.ToString().Trim()) + "##"; //35                
                accString += cryptObj.stringEncryption(InsPolicyNbr == null ? "" : InsPolicyNbr.ToString().Trim()) + "##"; //36
                // InsExpDt has no MinValue check, so an unset date is written as the full text of
                // DateTime.MinValue rather than as an empty token; setObject parses that text back
                // with Convert.ToDateTime.
                accString += cryptObj.stringEncryption(InsExpDt.ToString().Trim()) + "##"; //37
                accString += cryptObj.stringEncryption(CombLiability.ToString().Trim()) + "##"; //38
                // WorkStationId, AlertF and PurgeInd take the last three positions, after the
                // insurance values, not the positions their fields have in the class.
                accString += cryptObj.stringEncryption(WorkStationId == null ? "" : WorkStationId.Trim()) + "##"; //39
                accString += cryptObj.stringEncryption(AlertF == null ? "" : AlertF.Trim()) + "##"; //40
                accString += cryptObj.stringEncryption(PurgeInd == null ? "" : PurgeInd.Trim()) + "##"; //41

            }
            catch (Exception e)
            {
                // Any failure is logged with its base exception and rethrown, so the caller gets
                // no partial string.
                logger.fatal("Exception - OdAccountDto.getString() : " + e.GetBaseException(), e);
                throw (e);
            }
            logger.debug("end - ODAccountDto.getString()");
            return accString;
        }

        /// <summary>
        /// This method populates all the  properties using accString
        /// </summary>
        /// <param name="accString"></param>
        public void setObject(String accString)
        {
            // A tokenLen of 43 is passed to stringDecryption while indexes 0 to 41 are read below;
            // currToken advances after each read, so each assignment must stay in the same order
            // as the appends in getString.
            int tokenLen = 43;
            int currToken = 0;
            String[] strVal = new String[tokenLen];
            DtoEncryptDecrypt cryptObj = new DtoEncryptDecrypt();
            logger.debug("start - ODAccountDto.setObject()");
            try
            {
                // The array created above is replaced by the one stringDecryption returns.
                strVal = cryptObj.stringDecryption(accString, tokenLen);
                // Convert.ToInt32 throws FormatException on text that is not a number, including
                // an empty token; the catch below then logs and rethrows it.
                AccountNbr = Convert.ToInt32(strVal[currToken++]);
                AccountUID = Convert.ToInt32(strVal[currToken++]);
                CAN = Convert.ToInt32(strVal[currToken++]);
                CANUID = Convert.ToInt32(strVal[currToken++]);
                TINType = strVal[currToken++];
                TIN = Convert.ToInt32(strVal[currToken++]);
                PermitAppType = strVal[currToken++];
                AcStatusInd = strVal[currToken++];
                // The index is read twice on this line, so currToken++ is a separate statement; an
                // empty token gives DateTime.MinValue, and any other text goes through
                // Convert.ToDateTime.
                AcStatEffDt = strVal[currToken].Equals("") ? DateTime.MinValue : Convert.ToDateTime(strVal[currToken]); currToken++;
                USDOTNo = Convert.ToInt32(strVal[currToken++]);
                Comment = strVal[currToken++];
                VoidF = strVal[currToken++];
                VoidReason = strVal[currToken++];
                BlanketF = strVal[currToken++];
                PreIssueF = strVal[currToken++];
                ViolationF = strVal[currToken++];
                VoidDate = strVal[currToken].Equals("") ? DateTime.MinValue : Convert.ToDateTime(strVal[currToken]); currToken++;
                MonthlyBill = strVal[currToken++];
                RefToEscrF = strVal[currToken++];
                EscrAllowedF = strVal[currToken++];
                LastUpdTs = strVal[currToken].Equals("") ? DateTime.MinValue : Convert.ToDateTime(strVal[currToken]); currToken++;
                LastUpdUserId = strVal[currToken++];
                CourierAcctNbr = strVal[currToken++];
                CourierN = strVal[currToken++];
                CourierPh = strVal[currToken++];
                // Sets the courierPhExt field directly, which has the same effect as the
                // CourierPhExt property.
                courierPhExt = strVal[currToken++];
                CredLangPref = strVal[currToken++];
                EmailInd = strVal[currToken++];
                ExemptionType = strVal[currToken++];
                NsfF = strVal[currToken++];
                BadCheckLastDt = strVal[currToken].Equals("") ? DateTime.MinValue : Convert.ToDateTime(strVal[currToken]); currToken++;
                CreateTs = strVal[currToken].Equals("") ? DateTime.MinValue : Convert.ToDateTime(strVal[currToken]); currToken++;
                CreateUserid = strVal[currToken++];
                OfficeId = strVal[currToken++];
                // PrepaidThreshold and CombLiability are parsed with Convert.ToDecimal, so an
                // empty token here throws FormatException as it does for the integers.
                PrepaidThreshold = Convert.ToDecimal(strVal[currToken++]);
                InsCompanyName = strVal[currToken++];
                InsPolicyNbr = strVal[currToken++];
                // Only an exactly empty token maps straight to MinValue; the MinValue text that
                // getString writes for an unset date is parsed by Convert.ToDateTime instead.
                InsExpDt = strVal[currToken].Equals(string.Empty) ? DateTime.MinValue : Convert.ToDateTime(strVal[currToken]); currToken++;
                CombLiability = Convert.ToDecimal(strVal[currToken++]);
                WorkStationId = strVal[currToken++];
                AlertF = strVal[currToken++];
                PurgeInd = strVal[currToken++];
            }
            catch (Exception e)
            {
                // Properties assigned before the failing token keep their new values; the
                // exception is logged and rethrown without restoring them.
                logger.fatal("Exception - ODAccountDto.setObject() : " + e.GetBaseException(), e);
                throw e;
            }
            logger.debug("end - ODAccountDto.setObject()");
        }
        #endregion
    }
}
