namespace Utility.Standard.Dto.FTAX
{
    using System;
    using Utility.Standard.Util;

    /// <summary>
    /// Data transfer object for table MCS_COMMENT_REL_FTAX (the fuel tax twin of MCS_COMMENT_REL_IFTA: a location instead of a fleet)
    /// </summary>
    public class McsCommentRelFtaxDto
    {
        #region private members
        /// <summary>
        /// Unset fields keep their defaults: 0 for numbers, null for strings and DateTime.MinValue
        /// for dates. getString sends the last two as empty values.
        /// </summary>
        private int commentNbr;
        private int accountNbr;
        private int locNbr;
        private int locExpCcyy;
        private int locExpMM;
        private int supNbr;
        private int returnYear;
        private int returnQtr;
        private string fuelType;
        private int amendNbr;
        private string commentType;
        private string applicationType;
        private System.DateTime commentExpDt;
        private string workStationId;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        #endregion  private members
        #region constructors
        /// <summary>
        /// The default constructor.
        /// </summary>
        public McsCommentRelFtaxDto() { }
        /// <summary>
        /// Copy constructor, based on another object.
        /// </summary>
        /// <param name="mcsCommentRelFtaxDto">The other object.</param>
        public McsCommentRelFtaxDto(McsCommentRelFtaxDto mcsCommentRelFtaxDto)
        {
            // Copies field by field. A null argument throws NullReferenceException. Strings are
            // immutable, so sharing their references with the source still leaves the two objects
            // independent.
            this.commentNbr = mcsCommentRelFtaxDto.CommentNbr;
            this.accountNbr = mcsCommentRelFtaxDto.AccountNbr;
            this.locNbr = mcsCommentRelFtaxDto.LocNbr;
            this.locExpCcyy = mcsCommentRelFtaxDto.LocExpCcyy;
            this.locExpMM = mcsCommentRelFtaxDto.LocExpMM;
            this.supNbr = mcsCommentRelFtaxDto.SupNbr;
            this.returnYear = mcsCommentRelFtaxDto.ReturnYear;
            this.returnQtr = mcsCommentRelFtaxDto.ReturnQtr;
            this.fuelType = mcsCommentRelFtaxDto.FuelType;
            this.amendNbr = mcsCommentRelFtaxDto.AmendNbr;
            this.commentType = mcsCommentRelFtaxDto.CommentType;
            this.applicationType = mcsCommentRelFtaxDto.ApplicationType;
            this.commentExpDt = mcsCommentRelFtaxDto.CommentExpDt;
            this.workStationId = mcsCommentRelFtaxDto.WorkStationId;
            this.lastUpdTs = mcsCommentRelFtaxDto.LastUpdTs;
            this.lastUpdUserid = mcsCommentRelFtaxDto.LastUpdUserid;
            this.officeId = mcsCommentRelFtaxDto.OfficeId;
        }
        #endregion
        #region public methods
        /// <summary>
        ///  for column COMMENT_NBR, type NUMBER 
        /// Sequence used for generating key
        /// </summary>
        public int CommentNbr
        {
            set { commentNbr = value; }
            get { return commentNbr; }

        }
        /// <summary>
        ///  for column ACCOUNT_NBR, type NUMBER Account Number
        /// </summary>
        public int AccountNbr
        {
            set { accountNbr = value; }
            get { return accountNbr; }

        }
        /// <summary>
        ///  for column LOC_NBR, type NUMBER Location Number
        /// </summary>
        public int LocNbr
        {
            set { locNbr = value; }
            get { return locNbr; }

        }
        /// <summary>
        ///  for column LOC_EXP_CCYY, type NUMBER Location Expire Year
        /// </summary>
        public int LocExpCcyy
        {
            set { locExpCcyy = value; }
            get { return locExpCcyy; }

        }
        /// <summary>
        ///  for column LOC_EXP_MM, type NUMBER Location Expire Month
        /// </summary>
        public int LocExpMM
        {
            set { locExpMM = value; }
            get { return locExpMM; }
        }
        /// <summary>
        ///  for column SUP_NBR, type NUMBER Supplement Number
        /// </summary>
        public int SupNbr
        {
            set { supNbr = value; }
            get { return supNbr; }

        }
        /// <summary>
        ///  for column RETURN_YEAR, type NUMBER Tax year (CCYY)
        /// </summary>
        public int ReturnYear
        {
            set { returnYear = value; }
            get { return returnYear; }

        }
        /// <summary>
        ///  for column RETURN_QTR, type NUMBER Tax quarter (1=1-31 Mar, 2=30-30 Jun, 3=1-30 Sep, 4=1-31 Dec)
        /// </summary>
        public int ReturnQtr
        {
            set { returnQtr = value; }
            get { return returnQtr; }

        }
        /// <summary>
        ///  for column FUEL_TYPE, type CHAR (2)
        /// JP = Jet Propellant (Kerosene), 
        /// JP1 = Jet Propellant 1
        /// JP5 = Jet Propellant 5
        /// JP8 = Jet Propellant 8, 
        ///A55 = Alcohol,
        /// A85 = Alcohol,
        /// 
        /// All other Fuel Types (Gas, Diesel, Propane etc.).Not in MCSIP.MCS_IF_AVG_BSE_PRC
        /// </summary>
        public string FuelType
        {
            set { fuelType = value; }
            get { return fuelType; }

        }
        /// <summary>
        ///  for column AMEND_NBR, type NUMBER Amendment Number of the fuel return
        /// </summary>
        public int AmendNbr
        {
            set { amendNbr = value; }
            get { return amendNbr; }

        }
        /// <summary>
        ///  for column COMMENT_TYPE, type CHAR (3)
        /// </summary>
        public string CommentType
        {
            set { commentType = value; }
            get { return commentType; }

        }
        /// <summary>
        ///  for column APPLICATION_TYPE, type CHAR (1)
        /// Identifiies why a temp license is created.
        /// </summary>
        public string ApplicationType
        {
            set { applicationType = value; }
            get { return applicationType; }

        }
        /// <summary>
        ///  for column COMMENT_EXP_DT, type DATE 
        /// </summary>
        public System.DateTime CommentExpDt
        {
            set { commentExpDt = value; }
            get { return commentExpDt; }

        }
        /// <summary>
        ///  for column WORK_STATION_ID, type CHAR (8)Work Station Id
        /// </summary>
        public string WorkStationId
        {
            set { workStationId = value; }
            get { return workStationId; }

        }
        /// <summary>
        ///  for column LAST_UPD_TS, type TIMESTAMP (11) Timestamp since last update
        /// </summary>
        public System.DateTime LastUpdTs
        {
            set { lastUpdTs = value; }
            get { return lastUpdTs; }

        }
        /// <summary>
        ///  for column LAST_UPD_USERID, type VARCHAR2 (8) Userid of last to update
        /// </summary>
        public string LastUpdUserid
        {
            set { lastUpdUserid = value; }
            get { return lastUpdUserid; }

        }
        /// <summary>
        ///  for column OFFICE_ID, type CHAR (6) Office Id where transaction was completed
        /// </summary>
        public string OfficeId
        {
            set { officeId = value; }
            get { return officeId; }

        }
        /// <summary>
        /// Returns string contains encrypted values of McsCommentRelFtaxDto separated by ##.
        /// This string will be passed to application along with other DTOs for insertion in web database
        /// </summary>
        /// <returns>
        /// String contains ## separated value 
        /// </returns>
        public string getString()
        {
            string completeString = "";
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();

            try
            {
                // Fields go out in alphabetical order of property name, not column order:
                // AccountNbr, AmendNbr, ApplicationType, CommentExpDt, CommentNbr and so on.
                // setObject reads them back by position, so the two lists must change together.
                // Every value, the last included, is followed by "##", so seventeen fields give
                // seventeen separators.
                completeString = completeString + dtoED.stringEncryption(System.Convert.ToString(AccountNbr)) + "##";
                completeString = completeString + dtoED.stringEncryption(System.Convert.ToString(AmendNbr)) + "##";
                // Null strings go out as empty and others are trimmed, so CHAR padding is dropped
                // and a null value is written the same as an empty one.
                completeString = completeString + dtoED.stringEncryption((ApplicationType == null) ? "" : ApplicationType.Trim()) + "##";
                // An unset date (DateTime.MinValue, the default) is sent as empty. Dates in this
                // class go through DateTime.ToString, whose format follows the current culture, so
                // the reading side must parse under a compatible culture.
                completeString = completeString + dtoED.stringEncryption((CommentExpDt == (DateTime.MinValue)) ? "" : CommentExpDt.ToString()) + "##";
                completeString = completeString + dtoED.stringEncryption(System.Convert.ToString(CommentNbr)) + "##";
                completeString = completeString + dtoED.stringEncryption((CommentType == null) ? "" : CommentType.Trim()) + "##";
                completeString = completeString + dtoED.stringEncryption(System.Convert.ToString(LocExpCcyy)) + "##";
                completeString = completeString + dtoED.stringEncryption(System.Convert.ToString(LocExpMM)) + "##";
                completeString = completeString + dtoED.stringEncryption(System.Convert.ToString(LocNbr)) + "##";
                completeString = completeString + dtoED.stringEncryption((FuelType == null) ? "" : FuelType.Trim()) + "##";
                completeString = completeString + dtoED.stringEncryption((LastUpdTs == (DateTime.MinValue)) ? "" : LastUpdTs.ToString()) + "##";
                completeString = completeString + dtoED.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                completeString = completeString + dtoED.stringEncryption((OfficeId == null) ? "" : OfficeId.Trim()) + "##";
                completeString = completeString + dtoED.stringEncryption(System.Convert.ToString(ReturnQtr)) + "##";
                completeString = completeString + dtoED.stringEncryption(System.Convert.ToString(ReturnYear)) + "##";
                completeString = completeString + dtoED.stringEncryption(System.Convert.ToString(SupNbr)) + "##";
                completeString = completeString + dtoED.stringEncryption((WorkStationId == null) ? "" : WorkStationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return completeString;
        }

        /// <summary>
        /// Sets values of this data transfer object from string.This string will be passed to application along with other
        /// DTOs and this service returns data to web database for resreving
        /// </summary>
        /// <param name="tempString">
        /// String contains encrypted ## separated value 
        /// </param>
        public void setObject(string tempString)
        {
            // Piece count handed to stringDecryption. The reads below take seventeen values in
            // getString order.
            int length = 18;
            string[] stringList = new string[length];
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();
            try
            {
                int index = 0;
                stringList = dtoED.stringDecryption(tempString, length);
                // Order must match getString exactly. A shifted index puts values in the wrong
                // properties or makes a number conversion fail. Convert.ToInt32 throws
                // FormatException on an empty or non-numeric piece, such as a string field landing
                // here, and turns a null piece into 0.
                AccountNbr = System.Convert.ToInt32(stringList[index++]);
                AmendNbr = System.Convert.ToInt32(stringList[index++]);
                // Strings come back as decoded. The padding trimmed off by getString is not
                // restored.
                ApplicationType = stringList[index++];
                // Reverses the date written by getString. An empty piece stands for an unset date.
                CommentExpDt = StringUtil.ConvertToDateTime(stringList[index++]);
                CommentNbr = System.Convert.ToInt32(stringList[index++]);
                CommentType = stringList[index++];
                LocExpCcyy = System.Convert.ToInt32(stringList[index++]);
                LocExpMM = System.Convert.ToInt32(stringList[index++]);
                LocNbr = System.Convert.ToInt32(stringList[index++]);
                FuelType = stringList[index++];
                LastUpdTs = StringUtil.ConvertToDateTime(stringList[index++]);
                LastUpdUserid = stringList[index++];
                OfficeId = stringList[index++];
                ReturnQtr = System.Convert.ToInt32(stringList[index++]);
                ReturnYear = System.Convert.ToInt32(stringList[index++]);
                SupNbr = System.Convert.ToInt32(stringList[index++]);
                WorkStationId = stringList[index++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion
    }
}
