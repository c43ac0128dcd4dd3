namespace Utility.Standard.Dto.IFTA
{
    using System;
    using Utility.Standard.Util;

    /// <summary>
    /// Data transfer object for table MCSIP.MCS_IF_WEB_PROCESS
    /// </summary>
    public class McsIfWebProcessDto
    {
        #region private members
        /// <summary>
        /// Defaults hold until set: 0 for numbers, null for strings and DateTime.MinValue for
        /// dates.
        /// </summary>
        private int can;
        /// <summary>
        /// Held as short, so a fleet number must lie between -32768 and 32767.
        /// </summary>
        private short fleetNo;
        private int returnYear;
        private int returnQtr;
        private int amendNbr;
        private string webUserId;
        private System.DateTime createdTs;
        private int uid;
        private string fuelType;
        private string suppTypeInd;
        private string appTypeInd;
        private string statusInd;
        private System.DateTime submittedDt;
        private string comment;
        private string srvcLocation;
        private string workstationId;
        private System.DateTime lastUpdTs;
        private string lastUpdUserId;
        private string officeId;

        #endregion  private members
        #region constructors
        /// <summary>
        /// The default constructor.
        /// </summary>
        public McsIfWebProcessDto() { }

        /// <summary>
        /// Copy constructor, based on another object.
        /// </summary>
        /// <param name="mcsIfWebProcess">The other object.</param>
        public McsIfWebProcessDto(McsIfWebProcessDto mcsIfWebProcess)
        {
            // Copies every field. A null argument throws NullReferenceException.
            this.can = mcsIfWebProcess.Can;
            this.fleetNo = mcsIfWebProcess.FleetNo;
            this.returnYear = mcsIfWebProcess.ReturnYear;
            this.returnQtr = mcsIfWebProcess.ReturnQtr;
            this.amendNbr = mcsIfWebProcess.AmendNbr;
            this.webUserId = mcsIfWebProcess.WebUserId;
            this.createdTs = mcsIfWebProcess.CreatedTs;
            // Goes through the Uid property, which only assigns the field, so the result matches
            // the direct field copies around it.
            this.Uid = mcsIfWebProcess.Uid;
            this.fuelType = mcsIfWebProcess.FuelType;
            this.suppTypeInd = mcsIfWebProcess.SuppTypeInd;
            this.appTypeInd = mcsIfWebProcess.AppTypeInd;
            this.statusInd = mcsIfWebProcess.StatusInd;
            this.submittedDt = mcsIfWebProcess.SubmittedDt;
            this.comment = mcsIfWebProcess.Comment;
            this.srvcLocation = mcsIfWebProcess.SrvcLocation;
            this.workstationId = mcsIfWebProcess.WorkstationId;
            this.lastUpdTs = mcsIfWebProcess.LastUpdTs;
            this.lastUpdUserId = mcsIfWebProcess.LastUpdUserId;
            this.officeId = mcsIfWebProcess.OfficeId;
        }
        #endregion
        #region public methods
        /// <summary>
        ///  for column CAN, type NUMBER Carrier Account Number
        /// </summary>
        public int Can
        {
            set { can = value; }
            get { return can; }

        }
        /// <summary>
        ///  for column FLEET_NO, type NUMBER Fleet number
        /// </summary>
        public short FleetNo
        {
            set { fleetNo = value; }
            get { return fleetNo; }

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
        ///  for column RETURN_QTR, type NUMBER Tax qtr. (1=1-31 Mar, 2=1-30 Jun, 3=1-30 Sep , 4=1-31 Dec)
        /// </summary>
        public int ReturnQtr
        {
            set { returnQtr = value; }
            get { return returnQtr; }

        }
        /// <summary>
        ///  for column AMEND_NBR, type NUMBER Amendment number of the fuel return
        /// </summary>
        public int AmendNbr
        {
            set { amendNbr = value; }
            get { return amendNbr; }

        }
        /// <summary>
        ///  for column WEB_USER_ID, type VARCHAR2 (30) Web User ID
        /// </summary>
        public string WebUserId
        {
            set { webUserId = value; }
            get { return webUserId; }

        }
        /// <summary>
        ///  for column CREATED_TS, type DATE Date the row is created
        /// </summary>
        public System.DateTime CreatedTs
        {
            set { createdTs = value; }
            get { return createdTs; }

        }
        /// <summary>
        ///  for column UID, type NUMBER Primary Key
        /// </summary>
        public int Uid
        {
            set { uid = value; }
            get { return uid; }

        }
        /// <summary>
        ///  for column FUEL_TYPE, type CHAR (2) Fuel Type JP = Jet Propellant (Kerosene), JP1 = Jet Propellant 1, JP5 = Jet Propellant 5, JP8 = Jet Propellant 8, A55 = Alcohol, A85 = Alcohol,, All other Fuel Types (Gas, Diesel, Propane etc.)
        /// </summary>
        public string FuelType
        {
            set { fuelType = value; }
            get { return fuelType; }

        }
        /// <summary>
        ///  for column SUPP_TYPE_IND, type CHAR (1) Supplement type 'A'-Adjustment, 'C'-Correction, 'N' Normal tax payment/return
        /// </summary>
        public string SuppTypeInd
        {
            set { suppTypeInd = value; }
            get { return suppTypeInd; }

        }
        /// <summary>
        ///  for column APP_TYPE_IND, type CHAR (2) Applicant type Refer to co_type.
        ///  IC = Interstate Carrier
        ///  IF = Ifta License
        ///  TL = Temp IFTA License
        ///  MF = Mileage File
        ///  VF = Vehicle File
        /// </summary>
        public string AppTypeInd
        {
            set { appTypeInd = value; }
            get { return appTypeInd; }

        }
        /// <summary>
        ///  for column STATUS_IND, type CHAR (1) Status of the return JQ = Job Queue Process Reject, P = Pending (In progress), I = Intallment Pending, R = Return has been created, X = Trasactions exported to web database, N = No Mileage, IC = Interim Credit, UC = Unused Credit, UD = Unused Debit, AP = Processed by Roll-Back, IR = Received from an Interim Return
        /// </summary>
        public string StatusInd
        {
            set { statusInd = value; }
            get { return statusInd; }

        }
        /// <summary>
        ///  for column SUBMITTED_DT, type DATE Date the return has been submitted
        /// </summary>
        public System.DateTime SubmittedDt
        {
            set { submittedDt = value; }
            get { return submittedDt; }

        }
        /// <summary>
        ///  for column COMMENT, type LONG Work Comment
        /// </summary>
        public string Comment
        {
            set { comment = value; }
            get { return comment; }

        }
        /// <summary>
        ///  for column SRVC_LOCATION, type VARCHAR2 (20) Service support center location
        /// </summary>
        public string SrvcLocation
        {
            set { srvcLocation = value; }
            get { return srvcLocation; }

        }
        /// <summary>
        ///  for column WORKSTATION_ID, type VARCHAR2 (8) Workstation ID
        /// </summary>
        public string WorkstationId
        {
            set { workstationId = value; }
            get { return workstationId; }

        }
        /// <summary>
        ///  for column LAST_UPD_TS, type TIMESTAMP (11) Timestamp of last update
        /// </summary>
        public System.DateTime LastUpdTs
        {
            set { lastUpdTs = value; }
            get { return lastUpdTs; }

        }
        /// <summary>
        ///  for column LAST_UPD_USER_ID, type VARCHAR2 (8) User ID of last update
        /// </summary>
        public string LastUpdUserId
        {
            set { lastUpdUserId = value; }
            get { return lastUpdUserId; }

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
        /// Returns string contains encrypted values of McsIfWebProcessDto separated by ##.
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
                // Uid leads the string even though it is declared later. This first piece is
                // assigned rather than appended, so a field placed ahead of it must be appended to
                // the existing text. setObject reads the pieces in this same order.
                completeString = dtoED.stringEncryption(System.Convert.ToString(Uid)) + "##";
                completeString = completeString + dtoED.stringEncryption(System.Convert.ToString(Can)) + "##";
                completeString = completeString + dtoED.stringEncryption(System.Convert.ToString(FleetNo)) + "##";
                completeString = completeString + dtoED.stringEncryption(System.Convert.ToString(ReturnYear)) + "##";
                completeString = completeString + dtoED.stringEncryption(System.Convert.ToString(ReturnQtr)) + "##";
                completeString = completeString + dtoED.stringEncryption(System.Convert.ToString(AmendNbr)) + "##";
                // WebUserId, FuelType, SuppTypeInd, AppTypeInd, StatusInd and SrvcLocation are
                // passed as they are, without trimming, so any CHAR padding travels with them.
                completeString = completeString + dtoED.stringEncryption(WebUserId) + "##";
                // CreatedTs, like LastUpdTs, goes out empty when it is DateTime.MinValue.
                completeString = completeString + dtoED.stringEncryption((CreatedTs == (DateTime.MinValue)) ? "" : StringUtil.DateTimeToString(CreatedTs)) + "##";
                completeString = completeString + dtoED.stringEncryption(FuelType) + "##";
                completeString = completeString + dtoED.stringEncryption(SuppTypeInd) + "##";
                completeString = completeString + dtoED.stringEncryption(AppTypeInd) + "##";
                completeString = completeString + dtoED.stringEncryption(StatusInd) + "##";
                // SubmittedDt is always formatted, even when unset. It does not get the empty
                // value the other dates use for DateTime.MinValue.
                completeString = completeString + dtoED.stringEncryption(StringUtil.DateTimeToString(SubmittedDt)) + "##";
                // COMMENT is a LONG column. A null comment is sent as empty, and surrounding
                // whitespace is trimmed.
                completeString = completeString + dtoED.stringEncryption((Comment == null) ? "" : Comment.Trim()) + "##";
                completeString = completeString + dtoED.stringEncryption(SrvcLocation) + "##";
                // Convert.ToString on a string returns that same string, so WorkstationId goes out
                // unchanged.
                completeString = completeString + dtoED.stringEncryption(System.Convert.ToString(WorkstationId)) + "##";
                completeString = completeString + dtoED.stringEncryption((LastUpdTs == (DateTime.MinValue)) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                completeString = completeString + dtoED.stringEncryption((LastUpdUserId == null) ? "" : LastUpdUserId.Trim()) + "##";
                completeString = completeString + dtoED.stringEncryption((OfficeId == null) ? "" : OfficeId.Trim()) + "##";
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
            // Piece count handed to stringDecryption. Nineteen values are read below, Uid first,
            // in getString order.
            int length = 20;
            string[] stringList = new string[length];
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();
            try
            {
                int index = 0;
                stringList = dtoED.stringDecryption(tempString, length);
                // Positions must match getString. Convert.ToInt32 throws FormatException on an
                // empty or non-numeric piece.
                Uid = System.Convert.ToInt32(stringList[index++]);
                Can = System.Convert.ToInt32(stringList[index++]);
                // Convert.ToInt16 throws OverflowException outside the short range, so a piece
                // such as "40000" stops the read.
                FleetNo = System.Convert.ToInt16(stringList[index++]);
                ReturnYear = System.Convert.ToInt32(stringList[index++]);
                ReturnQtr = System.Convert.ToInt32(stringList[index++]);
                AmendNbr = System.Convert.ToInt32(stringList[index++]);
                WebUserId = stringList[index++];
                CreatedTs = StringUtil.ConvertToDateTime(stringList[index++]);
                FuelType = stringList[index++];
                SuppTypeInd = stringList[index++];
                AppTypeInd = stringList[index++];
                StatusInd = stringList[index++];
                // Reverses StringUtil.DateTimeToString. Because SubmittedDt is always formatted,
                // an unset value comes back from the text of DateTime.MinValue rather than from an
                // empty piece.
                SubmittedDt = StringUtil.ConvertToDateTime(stringList[index++]);
                // The comment comes back without the whitespace getString trimmed.
                Comment = stringList[index++];
                SrvcLocation = stringList[index++];
                WorkstationId = stringList[index++];
                LastUpdTs = StringUtil.ConvertToDateTime(stringList[index++]);
                LastUpdUserId = stringList[index++];
                OfficeId = stringList[index++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
