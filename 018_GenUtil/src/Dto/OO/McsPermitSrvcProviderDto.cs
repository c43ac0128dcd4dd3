/*
 * Holds one service provider record for a permit account, together with an EntClientDto for the
 * provider and a workstation id, and converts the record to and from a "##"-delimited string of
 * separately encrypted tokens. getString writes nine scalar properties in declaration order.
 * setObject decrypts a string of that shape into nine tokens and assigns them in the same order,
 * so the order in both methods and noOfFld must stay in step. EntServiceProvider and WorkStationId
 * are not part of that string. The copy constructor copies the nine scalar fields and the
 * workstation id but not the EntClientDto.
 */
using System;
using System.Runtime.Serialization;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// Class <c>McsPermitSrvcProviderDto</c> implements Data Transfer Object for AUTHOS Table.
    /// </summary>	
    public class McsPermitSrvcProviderDto
    {
        #region Private Instance Variables
        private int     accountNbr;
        private DateTime lastUpdTs;
        private string  lastUpdUserid;
        private string  officeId;
        private string  pwrOfAttorneyF;
        /// <summary>
        /// Both the effective and expiry dates default to DateTime.MinValue, which getString writes
        /// as an empty token.
        /// </summary>
        private DateTime sproviderEffDt;
        private DateTime sproviderExpDt;
        private int        srvcPrvdrId;
        private int     uid;
        private string  workStationId;
        /// <summary>
        /// Initialised at construction, so EntServiceProvider returns a non-null object until a
        /// caller assigns null.
        /// </summary>
        EntClientDto    entClientDto = new EntClientDto();
        #endregion
        /// <summary>
        /// Constructor.
        /// </summary>
        public McsPermitSrvcProviderDto() 
        {
        }
        /// <summary>
        /// Copy-Constructor.
        /// </summary>
        /// <param name="mcsPermitSrvcProvider">an object of class <c>McsPermitSrvcProviderDto</c></param>
        public McsPermitSrvcProviderDto(McsPermitSrvcProviderDto mcsPermitSrvcProvider) 
        {
            accountNbr = mcsPermitSrvcProvider.AccountNbr;
            lastUpdTs = mcsPermitSrvcProvider.LastUpdTs;
            lastUpdUserid = mcsPermitSrvcProvider.LastUpdUserid;
            officeId = mcsPermitSrvcProvider.OfficeId;
            pwrOfAttorneyF = mcsPermitSrvcProvider.PwrOfAttorneyF;
            sproviderEffDt = mcsPermitSrvcProvider.SproviderEffDt;
            sproviderExpDt = mcsPermitSrvcProvider.SproviderExpDt;
            srvcPrvdrId = mcsPermitSrvcProvider.SrvcPrvdrId;
            uid = mcsPermitSrvcProvider.Uid;
            // The EntClientDto is not copied. The new object keeps the fresh EntClientDto from the
            // field initializer, so changes to one object's EntServiceProvider do not reach the
            // other.
            WorkStationId = mcsPermitSrvcProvider.WorkStationId;
        }
        #region Public Properties
        /// <summary>
        /// authos/ad_account_nbr.
        /// </summary>
        [DataMember]
        public int AccountNbr 
        {
            get 
            { 
                return accountNbr;
            }
            set 
            { 
                accountNbr = value;
            }
        }

        /// <summary>
        /// authos/last_upd_ts.
        /// </summary>
        [DataMember]
        public DateTime LastUpdTs 
        {
            get 
            { 
                return lastUpdTs;
            }
            set 
            { 
                lastUpdTs = value;
            }
        }

        /// <summary>
        /// authos/last_upd_userid.
        /// </summary>
        [DataMember]
        public string LastUpdUserid 
        {
            get 
            { 
                return lastUpdUserid;
            }
            set 
            { 
                lastUpdUserid = value;
            }
        }

        /// <summary>
        /// authos/office_id.
        /// </summary>
        [DataMember]
        public string OfficeId 
        {
            get 
            { 
                return officeId;
            }
            set 
            { 
                officeId = value;
            }
        }

        /// <summary>
        /// authos/pwr_of_attorney_f.
        /// </summary>
        [DataMember]
        public string PwrOfAttorneyF 
        {
            get 
            { 
                return pwrOfAttorneyF;
            }
            set 
            { 
                pwrOfAttorneyF = value;
            }
        }

        /// <summary>
        /// authos/sprovider_eff_dt.
        /// </summary>
        [DataMember]
        public DateTime SproviderEffDt 
        {
            get 
            { 
                return sproviderEffDt;
            }
            set 
            { 
                sproviderEffDt = value;
            }
        }

        /// <summary>
        /// authos/sprovider_exp_dt.
        /// </summary>
        [DataMember]
        public DateTime SproviderExpDt 
        {
            get 
            { 
                return sproviderExpDt;
            }
            set 
            { 
                sproviderExpDt = value;
            }
        }

        /// <summary>
        /// authos/srvc_prvdr_id.
        /// </summary>
        [DataMember]
        public int SrvcPrvdrId 
        {
            get 
            { 
                return srvcPrvdrId;
            }
            set 
            { 
                srvcPrvdrId = value;
            }
        }

        /// <summary>
        /// authos/uid.
        /// </summary>
        [DataMember]
        public int Uid 
        {
            get 
            { 
                return uid;
            }
            set 
            { 
                uid = value;
            }
        }

        /// <summary>
        /// An object of class <c>EntClientDto</c>.
        /// </summary>
        [DataMember]
        public EntClientDto EntServiceProvider 
        {
            // Returns the same instance each time, so callers change the contained EntClientDto in
            // place.
            get 
            { 
                return entClientDto;
            }
            set 
            { 
                entClientDto = value;
            }
        }

        /// <summary>
        /// Workstation id; kept by the copy constructor but neither written by getString nor read
        /// by setObject.
        /// </summary>
        [DataMember]
        public string WorkStationId
        {
            get {
                return workStationId;
            }
            set {
                this.workStationId = value;
            }
        }

        #endregion

        /// <summary>Creates a formatted string containing the object's internal variables</summary>
        /// <returns>a <c>string</c> containing the object's properties</returns>
        public string getString()
        {
            string tempDto = "";
            {
                DtoEncryptDecrypt enDc = new DtoEncryptDecrypt();
                try
                {
                    // Each token is the encrypted text of one property followed by "##". Integers
                    // go out as Convert.ToString digits for setObject's Convert.ToInt32 calls.
                    tempDto = tempDto + enDc.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                    tempDto = tempDto + enDc.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                    tempDto = tempDto + enDc.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                    tempDto = tempDto + enDc.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                    // Nulls become empty tokens and other text is trimmed, so a round trip returns
                    // trimmed, non-null strings.
                    tempDto = tempDto + enDc.stringEncryption(PwrOfAttorneyF == null ? "" : PwrOfAttorneyF.Trim()) + "##";
                    // An unset date is written as an empty token. For example, a provider with an
                    // effective date but no expiry date gets a formatted token for the first and
                    // an empty one for the second.
                    tempDto = tempDto + enDc.stringEncryption(SproviderEffDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(SproviderEffDt)) + "##";
                    tempDto = tempDto + enDc.stringEncryption(SproviderExpDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(SproviderExpDt)) + "##";
                    tempDto = tempDto + enDc.stringEncryption(Convert.ToString(SrvcPrvdrId)) + "##";
                    tempDto = tempDto + enDc.stringEncryption(Convert.ToString(Uid)) + "##";
                }
                catch (Exception e)
                {
                    // Exceptions from encryption or formatting propagate, and no string is
                    // returned.
                    throw e;
                }
                return tempDto;
            }
        }

        /// <summary>Retrieves an object's internal variables from a delimited string</summary>
        /// <param name="tempString">A <c>string</c> containing the object's internal variables</param>
        public void setObject(string tempString)
        {
            // Nine, the number of tokens getString writes; WorkStationId and EntServiceProvider
            // are not among them.
            int noOfFld = 9;
            string[] tempStr = new string[noOfFld];
            DtoEncryptDecrypt enDc = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // The decrypted array replaces the one allocated above, and i reads it in
                // getString's order.
                tempStr = enDc.stringDecryption(tempString, noOfFld);
                // Convert.ToInt32 maps a null token to 0 and throws FormatException for an empty
                // or non-numeric one.
                AccountNbr = Convert.ToInt32(tempStr[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(tempStr[i++]);
                LastUpdUserid = tempStr[i++];
                OfficeId = tempStr[i++];
                PwrOfAttorneyF = tempStr[i++];
                SproviderEffDt = StringUtil.ConvertToDateTime(tempStr[i++]);
                // Empty date tokens here come from DateTime.MinValue values that getString wrote
                // as empty strings.
                SproviderExpDt = StringUtil.ConvertToDateTime(tempStr[i++]);
                SrvcPrvdrId = Convert.ToInt32(tempStr[i++]);
                // Assignments run in order, so a failure on a later token leaves the earlier
                // properties already overwritten. WorkStationId and EntServiceProvider keep their
                // values.
                Uid = Convert.ToInt32(tempStr[i++]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
