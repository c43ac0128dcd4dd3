/*
 * Holds a user record of thirty-six get/set properties over private fields and converts
 * thirty-three of them to and from one encrypted text record. getString encrypts each value
 * separately with DtoEncryptDecrypt and appends "##" after each one in a fixed order. setObject
 * decrypts a record into thirty-three pieces and assigns them back in that same order, so the two
 * lists together define the record format. RoleName, User_Profile_Image and PsUserEmail are not
 * part of the record. The copy constructor copies values one by one, some through fields and some
 * through properties.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class MvUserDto
    {
        /// <summary>
        /// The backing fields are spread over the class. These three sit here, three with initial
        /// values follow the properties, and the rest come after the copy constructor.
        /// </summary>
        private string addrLine1;

        private string permitIssue;

        private string defaultLocation;

        /// <summary>
        /// A null address line is written by getString as an empty value, and other text is trimmed
        /// first.
        /// </summary>
        public string AddrLine1
        {
            get
            {
                return addrLine1;
            }

            set
            {
                addrLine1 = value;
            }
        }

        public string PermitIssue
        {
            get
            {
                return permitIssue;
            }

            set
            {
                permitIssue = value;
            }
        }

        public string AddrLine2
        {
            get
            {
                return addrLine2;
            }

            set
            {
                addrLine2 = value;
            }
        }

        public string City
        {
            get
            {
                return city;
            }

            set
            {
                city = value;
            }
        }

        public string CntyCd
        {
            get
            {
                return cntyCd;
            }

            set
            {
                cntyCd = value;
            }
        }

        public string Cnty
        {
            get
            {
                return cnty;
            }

            set
            {
                cnty = value;
            }
        }

        public string Country
        {
            get
            {
                return country;
            }

            set
            {
                country = value;
            }
        }

        /// <summary>
        /// Every DateTime property here defaults to DateTime.MinValue. getString writes that value
        /// as an empty value rather than as a date.
        /// </summary>
        public DateTime CreateTs
        {
            get
            {
                return createTs;
            }

            set
            {
                createTs = value;
            }
        }

        public string CreateUserid
        {
            get
            {
                return createUserid;
            }

            set
            {
                createUserid = value;
            }
        }

        public string DefaultPrinter
        {
            get
            {
                return defaultPrinter;
            }

            set
            {
                defaultPrinter = value;
            }
        }

        public string Jur
        {
            get
            {
                return jur;
            }

            set
            {
                jur = value;
            }
        }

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

        public string PostCd
        {
            get
            {
                return postCd;
            }

            set
            {
                postCd = value;
            }
        }

        public DateTime UserBeginDt
        {
            get
            {
                return userBeginDt;
            }

            set
            {
                userBeginDt = value;
            }
        }

        public string UserEmail
        {
            get
            {
                return userEmail;
            }

            set
            {
                userEmail = value;
            }
        }

        public DateTime UserEndDt
        {
            get
            {
                return userEndDt;
            }

            set
            {
                userEndDt = value;
            }
        }

        public string UserId
        {
            get
            {
                return userId;
            }

            set
            {
                userId = value;
            }
        }

        public string UserName
        {
            get
            {
                return userName;
            }

            set
            {
                userName = value;
            }
        }

        public string UserPrefer
        {
            get
            {
                return userPrefer;
            }

            set
            {
                userPrefer = value;
            }
        }

        public string UserStatusInd
        {
            get
            {
                return userStatusInd;
            }

            set
            {
                userStatusInd = value;
            }
        }

        public DateTime UserStatusTs
        {
            get
            {
                return userStatusTs;
            }

            set
            {
                userStatusTs = value;
            }
        }

        public string UserType
        {
            get
            {
                return userType;
            }

            set
            {
                userType = value;
            }
        }

        public string WorkstationId
        {
            get
            {
                return workstationId;
            }

            set
            {
                workstationId = value;
            }
        }

        /// <summary>
        /// RoleName is copied by the copy constructor but is neither written by getString nor read
        /// by setObject, so it does not travel through the encrypted record.
        /// </summary>
        public string RoleName
        {
            get
            {
                return roleName;
            }

            set
            {
                roleName = value;
            }
        }

        public string UserLanguagePreference
        {
            get
            {
                return userLanguagePreference;
            }

            set
            {
                userLanguagePreference = value;
            }
        }

        /// <summary>
        /// Written as digits by getString and read back with Convert.ToInt32, so a new object's 0
        /// goes out as "0".
        /// </summary>
        public int LoginAttemptCount
        {
            get
            {
                return loginAttemptCount;
            }

            set
            {
                loginAttemptCount = value;
            }
        }

        /// <summary>
        /// The backing field starts as string.Empty, so a new object hands the encryptor an empty
        /// value here rather than null.
        /// </summary>
        public string ReportingServiceId
        {
            get
            {
                return _reportingServiceId;
            }

            set
            {
                _reportingServiceId = value;
            }
        }

        public string MainframeUserId
        {
            get
            {
                return _mainframeUserId;
            }

            set
            {
                _mainframeUserId = value;
            }
        }

        public string IsFirstLoginInd
        {
            get
            {
                return isFirstLoginInd;
            }

            set
            {
                isFirstLoginInd = value;
            }
        }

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
        /// Gets or sets account no
        /// </summary>
        public int AccountNo
        {
            // Written with ToString() as digits and read back through StringUtil.ConvertToInt
            // rather than Convert.ToInt32.
            get { return accountNo; }
            set { accountNo = value; }
        }


        /// <summary>
        /// Check for User exists or not
        /// </summary>
        public string UserExistsF
        {
            // Sent to the encryptor untrimmed and read back as decrypted text.
            get
            {
                return userExistsF;
            }

            set
            {
                userExistsF = value;
            }
        }

        /// <summary>
        /// Get or Set profile Image
        /// </summary>
        public string User_Profile_Image
        {
            // Not part of the encrypted record; it holds only what is set on this instance.
            get { return user_profile_image; }
            set { user_profile_image = value; }
        }

        public string PsUserEmail
        {
            // Copied by the copy constructor but outside the encrypted record.
            get { return psUserEmail; }
            set { psUserEmail = value; }
        }

        /// <summary>
        /// _reportingServiceId and _mainframeUserId start as string.Empty and accountNo as 0. A
        /// fresh object therefore gives getString empty values and "0" for these, while the other
        /// string fields start as null.
        /// </summary>
        private string _reportingServiceId = string.Empty;
        private string _mainframeUserId = string.Empty;
        private int accountNo = 0;

        /// <summary>
        /// Leaves strings null (except the two initialised to string.Empty), dates at
        /// DateTime.MinValue and numbers at 0.
        /// </summary>
        public MvUserDto() { }

        /// <summary>
        /// Copies the values one by one. The source must not be null, or the first property read
        /// throws NullReferenceException. Assigning through a property or directly to its field has
        /// the same effect here, because each setter only stores the value.
        /// </summary>
        public MvUserDto(MvUserDto mvUser)
        {
            this.addrLine1 = mvUser.AddrLine1;
            this.addrLine2 = mvUser.AddrLine2;
            this.city = mvUser.City;
            this.cntyCd = mvUser.CntyCd;
            this.cnty = mvUser.Cnty;
            this.country = mvUser.Country;
            this.createTs = mvUser.CreateTs;
            this.createUserid = mvUser.CreateUserid;
            this.defaultPrinter = mvUser.DefaultPrinter;
            this.jur = mvUser.Jur;
            this.lastUpdTs = mvUser.LastUpdTs;
            this.lastUpdUserid = mvUser.LastUpdUserid;
            this.postCd = mvUser.PostCd;
            this.userBeginDt = mvUser.UserBeginDt;
            this.userEmail = mvUser.UserEmail;
            this.userEndDt = mvUser.UserEndDt;
            this.userId = mvUser.UserId;
            this.userName = mvUser.UserName;
            this.userPrefer = mvUser.UserPrefer;
            this.userStatusInd = mvUser.UserStatusInd;
            this.userStatusTs = mvUser.UserStatusTs;
            this.userType = mvUser.UserType;
            this.workstationId = mvUser.WorkstationId;
            this.roleName = mvUser.RoleName;
            this.UserLanguagePreference = mvUser.UserLanguagePreference;
            this.loginAttemptCount = mvUser.LoginAttemptCount;
            this.ReportingServiceId = mvUser.ReportingServiceId;
            this.MainframeUserId = mvUser.MainframeUserId;
            this.OfficeId = mvUser.OfficeId;
            this.IsFirstLoginInd = mvUser.IsFirstLoginInd;
            this.AccountNo = mvUser.AccountNo;
            this.UserExistsF = mvUser.UserExistsF;
            this.permitIssue = mvUser.PermitIssue;
            this.defaultLocation = mvUser.DefaultLocation;
            this.psUserEmail = mvUser.PsUserEmail;
        }

        /// <summary>
        /// These fields take their defaults: null strings, DateTime.MinValue dates and 0 for
        /// loginAttemptCount.
        /// </summary>
        private string addrLine2;
        private string city;
        private string cntyCd;
        private string cnty;
        private string country;
        private DateTime createTs;
        private string createUserid;
        private string defaultPrinter;
        private string jur;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string postCd;
        private DateTime userBeginDt;
        private string userEmail;
        private DateTime userEndDt;
        private string userId;
        private string userName;
        private string userPrefer;
        private string userStatusInd;
        private DateTime userStatusTs;
        private string userType;
        private string workstationId;
        private string roleName;
        private string userLanguagePreference;
        private int loginAttemptCount;
        private string isFirstLoginInd;
        private string officeId;
        private string userExistsF;
        private string user_profile_image;
        private string psUserEmail;

        public string DefaultLocation
        {
            get
            {
                return defaultLocation;
            }

            set
            {
                defaultLocation = value;
            }
        }

        //Puts the object into a encrypted string
        public string getString()
        {
            // The line order below is the record format and must stay in step with the assignment
            // order in setObject. A value added here needs the same position there and a new field
            // count.
            string tempString = "";
            DtoEncryptDecrypt eD = new DtoEncryptDecrypt();
            try
            {
                // The first twenty-four values map null to an empty value and trim other text, so
                // surrounding spaces and the null/empty difference are lost on the way through.
                tempString = tempString + eD.stringEncryption((AddrLine1 == null ? "" : AddrLine1.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((AddrLine2 == null ? "" : AddrLine2.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((City == null ? "" : City.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((CntyCd == null ? "" : CntyCd.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((Cnty == null ? "" : Cnty.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((Country == null ? "" : Country.Trim())) + "##";
                // Dates use DateTime.ToString(), which formats with the current culture.
                // DateTime.MinValue, the unset default, becomes an empty value instead.
                tempString = tempString + eD.stringEncryption((CreateTs == DateTime.MinValue ? "" : CreateTs.ToString())) + "##";
                tempString = tempString + eD.stringEncryption((CreateUserid == null ? "" : CreateUserid.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((DefaultPrinter == null ? "" : DefaultPrinter.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((Jur == null ? "" : Jur.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString())) + "##";
                tempString = tempString + eD.stringEncryption((LastUpdUserid == null ? "" : LastUpdUserid.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((PostCd == null ? "" : PostCd.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((UserBeginDt == DateTime.MinValue ? "" : UserBeginDt.ToString())) + "##";
                tempString = tempString + eD.stringEncryption((UserEmail == null ? "" : UserEmail.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((UserEndDt == DateTime.MinValue ? "" : UserEndDt.ToString())) + "##";
                tempString = tempString + eD.stringEncryption((UserId == null ? "" : UserId.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((UserName == null ? "" : UserName.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((UserPrefer == null ? "" : UserPrefer.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((UserStatusInd == null ? "" : UserStatusInd.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((UserStatusTs == DateTime.MinValue ? "" : UserStatusTs.ToString())) + "##";
                tempString = tempString + eD.stringEncryption((UserType == null ? "" : UserType.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((WorkstationId == null ? "" : WorkstationId.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((UserLanguagePreference == null ? "" : UserLanguagePreference.Trim())) + "##";
                // LoginAttemptCount is always written as digits, so an unset 0 goes out as "0".
                tempString = tempString + eD.stringEncryption(Convert.ToString(LoginAttemptCount)) + "##";
                // From here on the values go to stringEncryption as they stand, without the null
                // mapping or Trim used above, so surrounding spaces are kept. Only
                // ReportingServiceId and MainframeUserId start as string.Empty on a new object.
                tempString = tempString + eD.stringEncryption(ReportingServiceId) + "##";
                tempString = tempString + eD.stringEncryption(MainframeUserId) + "##";
                tempString = tempString + eD.stringEncryption(OfficeId) + "##";
                tempString = tempString + eD.stringEncryption(IsFirstLoginInd) + "##";
                // AccountNo goes out as its decimal digits; on a new object it is "0".
                tempString = tempString + eD.stringEncryption(AccountNo.ToString()) + "##";
                tempString = tempString + eD.stringEncryption(UserExistsF) + "##";
                // Convert.ToString on a string returns that string unchanged, so PermitIssue and
                // DefaultLocation are passed just like the raw values above.
                tempString = tempString + eD.stringEncryption(Convert.ToString(PermitIssue)) + "##";
                // The last value also gets a trailing "##", so the thirty-three values carry
                // thirty-three separators.
                tempString = tempString + eD.stringEncryption(Convert.ToString(DefaultLocation)) + "##";
            }
            catch (Exception e)
            {
                // Rethrows the caught exception, so the caller sees the failure and receives no
                // partial record.
                throw e;
            }
            return tempString;
        }

        //Takes an encrypted string and puts it into the object
        public void setObject(string tempString)
        {
            // Equals the thirty-three values getString writes. Change it together with both lists
            // whenever the record gains or loses a value.
            int noOfFields = 33;
            string[] ar = new string[noOfFields];
            DtoEncryptDecrypt eD = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // stringDecryption receives the record and the count, and the returned pieces are
                // consumed strictly by position through i++.
                ar = eD.stringDecryption(tempString, noOfFields);
                // String pieces are assigned exactly as decrypted, with no trimming or null
                // mapping.
                AddrLine1 = ar[i++];
                AddrLine2 = ar[i++];
                City = ar[i++];
                CntyCd = ar[i++];
                Cnty = ar[i++];
                Country = ar[i++];
                // Dates are rebuilt with StringUtil.ConvertToDateTime from the text that
                // DateTime.ToString() produced in getString.
                CreateTs = StringUtil.ConvertToDateTime(ar[i++]);
                CreateUserid = ar[i++];
                DefaultPrinter = ar[i++];
                Jur = ar[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(ar[i++]);
                LastUpdUserid = ar[i++];
                PostCd = ar[i++];
                UserBeginDt = StringUtil.ConvertToDateTime(ar[i++]);
                UserEmail = ar[i++];
                UserEndDt = StringUtil.ConvertToDateTime(ar[i++]);
                UserId = ar[i++];
                UserName = ar[i++];
                UserPrefer = ar[i++];
                UserStatusInd = ar[i++];
                UserStatusTs = StringUtil.ConvertToDateTime(ar[i++]);
                UserType = ar[i++];
                WorkstationId = ar[i++];
                UserLanguagePreference = ar[i++];
                // Convert.ToInt32 throws FormatException on text that is not a number. The
                // properties assigned before this line keep their new values and the rest keep
                // their old ones.
                LoginAttemptCount = Convert.ToInt32(ar[i++]);
                ReportingServiceId = ar[i++];
                MainframeUserId = ar[i++];
                OfficeId = ar[i++];
                IsFirstLoginInd = ar[i++];
                // Parsed with StringUtil.ConvertToInt rather than Convert.ToInt32, so that helper
                // decides what empty or malformed text yields.
                AccountNo = StringUtil.ConvertToInt(ar[i++]);
                UserExistsF = ar[i++];
                PermitIssue = ar[i++];
                DefaultLocation = ar[i++];
            }
            catch (Exception e)
            {
                // Rethrows to the caller, and the object may be left partly updated.
                throw e;
            }
        }

    }
}
