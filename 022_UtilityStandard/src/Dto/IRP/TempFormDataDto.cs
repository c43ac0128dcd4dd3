/*
 * Holds the values of one stored form entry. These are the account and fleet keys, the form and
 * program names, supplement details, session and transaction numbers, the raw screen text, an id
 * and the audit values. The class is marked [Serializable], so field-based serializers write every
 * instance field that is not marked [NonSerialized], the logger included. Most values have a
 * property plus a get/set method pair over one private field, so both forms stay in step. OfficeId
 * and WorkStationId have properties only. No member checks or converts its input.
 */
namespace Utility.Standard.Dto.IRP {
    using System;
    
    using Utility.Standard.Util;
    
    /// <summary> *********************************************************
    /// Class TempFormDataDto.
    /// </summary>
    [Serializable()]
    public class TempFormDataDto {
        
        /// <summary>
        /// A separate AppLogger is built, tagged with this type, each time an instance is created.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(TempFormDataDto));
        
        /// <summary>
        /// A long here, while the neighbouring DTOs use int account numbers. Copying this value
        /// into them needs a range check, because values above 2147483647 do not fit in an int.
        /// </summary>
        private long accountNo;
        
        /// <summary>
        /// flExpMonth, flExpYear and flNbr are shorts, so each holds at most 32767. They read 0
        /// until set.
        /// </summary>
        private short flExpMonth;
        
        private short flExpYear;
        
        private short flNbr;
        
        /// <summary>
        /// This and the other text fields stay null until set. Callers that concatenate or trim
        /// them must handle null.
        /// </summary>
        private System.String formName;
        
        private System.String fromProgram;
        
        private System.String irpEdit;
        
        private System.String irpFunction;
        
        /// <summary>
        /// Reads DateTime.MinValue until a timestamp is assigned.
        /// </summary>
        private System.DateTime lastUpdTS;
        
        private System.String lastUpdUserId;
        
        /// <summary>
        /// sessionNbr and transactionId are longs that read 0 until set. Nothing here keeps them
        /// consistent with each other or with id.
        /// </summary>
        private long sessionNbr;
        
        private System.String supDesc;
        
        private short supNbr;
        
        private System.String supStatus;
        
        private System.String toProgram;
        
        private long transactionId;
        
        /// <summary>
        /// Holds the screen contents as one string. Its layout is decided by whoever fills it, not
        /// by this class.
        /// </summary>
        private System.String screenData;
        
        /// <summary>
        /// A text identifier, kept separate from the numeric sessionNbr and transactionId.
        /// </summary>
        private System.String id;

        /// <summary>
        /// Uses an underscore prefix, unlike the other fields. It is reached only through the
        /// OfficeId property, since no get/set method pair exists for it.
        /// </summary>
        private string _officeId;
        private string workStationId;

        /// <summary> 
        /// Returns the AccountNo
        /// </summary>
        /// <summary> 
        /// Sets the AccountNo
        /// </summary>
        public long AccountNo {
            // The getter and setter only read and write the field, so any long, including
            // negatives and 0, is accepted.
            get {
                return this.accountNo;
            }
            set {
                this.accountNo = value;
            }
        }
        
        /// <summary>
        /// Reads the same field as the AccountNo property. Code written in either style sees the
        /// same value.
        /// </summary>
        public long getAccountNo() {
            return this.accountNo;
        }
        
        /// <summary>
        /// Same effect as assigning AccountNo. There is no check against the account number types
        /// used elsewhere.
        /// </summary>
        public void setAccountNo(long value) {
            this.accountNo = value;
        }
        
        /// <summary> 
        /// Returns the FlExpMonth
        /// </summary>
        /// <summary> 
        /// Sets the FlExpMonth
        /// </summary>
        public short FlExpMonth {
            get {
                return this.flExpMonth;
            }
            set {
                this.flExpMonth = value;
            }
        }
        
        public short getFlExpMonth() {
            return this.flExpMonth;
        }
        
        public void setFlExpMonth(short value) {
            this.flExpMonth = value;
        }
        
        /// <summary> 
        /// Returns the FlExpYear
        /// </summary>
        /// <summary> 
        /// Sets the FlExpYear
        /// </summary>
        public short FlExpYear {
            get {
                return this.flExpYear;
            }
            set {
                this.flExpYear = value;
            }
        }
        
        public short getFlExpYear() {
            return this.flExpYear;
        }
        
        public void setFlExpYear(short value) {
            this.flExpYear = value;
        }
        
        /// <summary> 
        /// Returns the FlNbr
        /// </summary>
        /// <summary> 
        /// Sets the FlNbr
        /// </summary>
        public short FlNbr {
            get {
                return this.flNbr;
            }
            set {
                this.flNbr = value;
            }
        }
        
        public short getFlNbr() {
            return this.flNbr;
        }
        
        public void setFlNbr(short value) {
            this.flNbr = value;
        }
        
        /// <summary> 
        /// Returns the FormName
        /// </summary>
        /// <summary> 
        /// Sets the FormName
        /// </summary>
        public System.String FormName {
            get {
                return this.formName;
            }
            set {
                this.formName = value;
            }
        }
        
        /// <summary>
        /// Returns the same field as FormName. It is null if nothing has been stored yet.
        /// </summary>
        public System.String getFormName() {
            return this.formName;
        }
        
        public void setFormName(System.String value) {
            this.formName = value;
        }
        
        /// <summary> 
        /// Returns the FromProgram
        /// </summary>
        /// <summary> 
        /// Sets the FromProgram
        /// </summary>
        public System.String FromProgram {
            get {
                return this.fromProgram;
            }
            set {
                this.fromProgram = value;
            }
        }
        
        public System.String getFromProgram() {
            return this.fromProgram;
        }
        
        public void setFromProgram(System.String value) {
            this.fromProgram = value;
        }
        
        /// <summary> 
        /// Returns the IrpEdit
        /// </summary>
        /// <summary> 
        /// Sets the IrpEdit
        /// </summary>
        public System.String IrpEdit {
            get {
                return this.irpEdit;
            }
            set {
                this.irpEdit = value;
            }
        }
        
        /// <summary>
        /// Same field as the IrpEdit property. The text is stored as given, without trimming.
        /// </summary>
        public System.String getIrpEdit() {
            return this.irpEdit;
        }
        
        public void setIrpEdit(System.String value) {
            this.irpEdit = value;
        }
        
        /// <summary> 
        /// Returns the IrpFunction
        /// </summary>
        /// <summary> 
        /// Sets the IrpFunction
        /// </summary>
        public System.String IrpFunction {
            get {
                return this.irpFunction;
            }
            set {
                this.irpFunction = value;
            }
        }
        
        public System.String getIrpFunction() {
            return this.irpFunction;
        }
        
        public void setIrpFunction(System.String value) {
            this.irpFunction = value;
        }
        
        /// <summary> 
        /// Returns the LastUpdTS
        /// </summary>
        /// <summary> 
        /// Sets the LastUpdTS
        /// </summary>
        public System.DateTime LastUpdTS {
            get {
                return this.lastUpdTS;
            }
            set {
                this.lastUpdTS = value;
            }
        }
        
        /// <summary>
        /// Same field as LastUpdTS. It returns DateTime.MinValue for an entry whose timestamp was
        /// never set.
        /// </summary>
        public System.DateTime getLastUpdTS() {
            return this.lastUpdTS;
        }
        
        public void setLastUpdTS(System.DateTime value) {
            this.lastUpdTS = value;
        }
        
        /// <summary> 
        /// Returns the LastUpdUserId
        /// </summary>
        /// <summary> 
        /// Sets the LastUpdUserId
        /// </summary>
        public System.String LastUpdUserId {
            get {
                return this.lastUpdUserId;
            }
            set {
                this.lastUpdUserId = value;
            }
        }
        
        public System.String getLastUpdUserId() {
            return this.lastUpdUserId;
        }
        
        public void setLastUpdUserId(System.String value) {
            this.lastUpdUserId = value;
        }
        
        /// <summary> 
        /// Returns the SessionNbr
        /// </summary>
        /// <summary> 
        /// Sets the SessionNbr
        /// </summary>
        public long SessionNbr {
            get {
                return this.sessionNbr;
            }
            set {
                this.sessionNbr = value;
            }
        }
        
        public long getSessionNbr() {
            return this.sessionNbr;
        }
        
        /// <summary>
        /// Same effect as assigning SessionNbr.
        /// </summary>
        public void setSessionNbr(long value) {
            this.sessionNbr = value;
        }
        
        /// <summary> 
        /// Returns the SupDesc
        /// </summary>
        /// <summary> 
        /// Sets the SupDesc
        /// </summary>
        public System.String SupDesc {
            get {
                return this.supDesc;
            }
            set {
                this.supDesc = value;
            }
        }
        
        public System.String getSupDesc() {
            return this.supDesc;
        }
        
        public void setSupDesc(System.String value) {
            this.supDesc = value;
        }
        
        /// <summary> 
        /// Returns the SupNbr
        /// </summary>
        /// <summary> 
        /// Sets the SupNbr
        /// </summary>
        public short SupNbr {
            get {
                return this.supNbr;
            }
            set {
                this.supNbr = value;
            }
        }
        
        public short getSupNbr() {
            return this.supNbr;
        }
        
        public void setSupNbr(short value) {
            this.supNbr = value;
        }
        
        /// <summary> 
        /// Returns the SupStatus
        /// </summary>
        /// <summary> 
        /// Sets the SupStatus
        /// </summary>
        public System.String SupStatus {
            get {
                return this.supStatus;
            }
            set {
                this.supStatus = value;
            }
        }
        
        public System.String getSupStatus() {
            return this.supStatus;
        }
        
        /// <summary>
        /// Same effect as assigning SupStatus. Any text, including null, is stored unchanged.
        /// </summary>
        public void setSupStatus(System.String value) {
            this.supStatus = value;
        }
        
        /// <summary> 
        /// Returns the ToProgram
        /// </summary>
        /// <summary> 
        /// Sets the ToProgram
        /// </summary>
        public System.String ToProgram {
            get {
                return this.toProgram;
            }
            set {
                this.toProgram = value;
            }
        }
        
        public System.String getToProgram() {
            return this.toProgram;
        }
        
        public void setToProgram(System.String value) {
            this.toProgram = value;
        }
        
        /// <summary> 
        /// Returns the TransactionId
        /// </summary>
        /// <summary> 
        /// Sets the TransactionId
        /// </summary>
        public long TransactionId {
            get {
                return this.transactionId;
            }
            set {
                this.transactionId = value;
            }
        }
        
        public long getTransactionId() {
            return this.transactionId;
        }
        
        public void setTransactionId(long value) {
            this.transactionId = value;
        }
        
        /// <summary> 
        /// Returns the ScreenData
        /// </summary>
        /// <summary> 
        /// Sets the ScreenData
        /// </summary>
        public System.String ScreenData {
            get {
                return this.screenData;
            }
            set {
                this.screenData = value;
            }
        }
        
        /// <summary>
        /// Returns the full screen text unchanged, however long it is.
        /// </summary>
        public System.String getScreenData() {
            return this.screenData;
        }
        
        public void setScreenData(System.String value) {
            this.screenData = value;
        }
        
        /// <summary> 
        /// Returns the Id
        /// </summary>
        /// <summary> 
        /// Sets the Id
        /// </summary>
        public System.String Id {
            get {
                return this.id;
            }
            set {
                this.id = value;
            }
        }
        
        public System.String getId() {
            return this.id;
        }
        
        /// <summary>
        /// Same effect as assigning Id. Duplicate ids across instances are not detected here.
        /// </summary>
        public void setId(System.String value) {
            this.id = value;
        }

        /// <summary>
        /// Property-only access to _officeId. Callers using the get/set method style have no
        /// matching methods for this value.
        /// </summary>
        public String OfficeId
        {
            get { return _officeId; }
            set { this._officeId = value; }
        }

        /// <summary>
        /// Property-only, like OfficeId. It reads null until set.
        /// </summary>
        public String WorkStationId
        {
            get { return workStationId; }
            set { this.workStationId = value; }
        }


    }
}
