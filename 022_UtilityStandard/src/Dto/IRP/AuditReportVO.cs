/*
 * Carries one row of audit report data: account, fleet, mileage split, audit dates, vehicle
 * details and IRP/IFTA mileage figures. Values live in private fields and are reached only through
 * Java-style getX/setX pairs. Each getter returns its field and each setter assigns it, with no
 * checks, no conversion and no shared state. Most values, including dates, percentages and the
 * IRP/IFTA mileage figures, are kept as strings, so parsing and formatting are left to whoever
 * fills and reads the object. Only the identifiers, the three mileage totals, weight and usDotNbr
 * are ints.
 */
namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// No constructor is declared, so the default one leaves each field at its initializer: null
    /// for strings and 0 for ints.
    /// </summary>
    public class AuditReportVO{



        /**
         * @return Returns the fleetExpMnth.
         */
        public int getFleetExpMm(){
            // The doc comment above names fleetExpMnth, but the value returned is the fleetExpMm
            // field.
            return fleetExpMm;
        }
        /**
         * @param fleetExpMnth The fleetExpMnth to set.
         */
        public void setFleetExpMm(int fleetExpMm){
            // Any int is accepted and no month range is checked, so 0 or 13 is stored as given.
            this.fleetExpMm = fleetExpMm;
        }
        /**
         * @return Returns the fleetExpYear.
         */
        public int getFleetExpYr(){
            // AddressDto and AgingReportVO hold their expiry year as short; copying one into this
            // int widens without loss, but copying back needs an explicit cast.
            return fleetExpYr;
        }
        /**
         * @param fleetExpYear The fleetExpYear to set.
         */
        public void setFleetExpYr(int fleetExpYr){
            // There is no range check, so a two-digit year and a four-digit year are stored alike.
            this.fleetExpYr = fleetExpYr;
        }
        /**
         * @return Returns the fleetNo.
         */
        public int getFleetNo(){
            return fleetNo;
        }
        /**
         * @param fleetNo The fleetNo to set.
         */
        public void setFleetNo(int fleetNo){
            // Like the other int setters, it stores the value unchanged, including negatives.
            this.fleetNo = fleetNo;
        }
        /**
         * @return Returns the accountNo.
         */
        public int getAccountNo(){
            return accountNo;
        }
        /**
         * @param accountNo The accountNo to set.
         */
        public void setAccountNo(int accountNo){
            this.accountNo = accountNo;
        }
        /// <summary>
        /// These key values default to 0 when never set, and that default cannot be told apart from
        /// an explicit 0.
        /// </summary>
        private int accountNo;
        private int fleetNo;
        private int fleetExpMm;
        private int fleetExpYr;

        /** ACCOUNT VARIABLES ************/
        private string status = null;
        /// <summary>
        /// accountName is declared a few lines below; in C# the order of field declarations does
        /// not affect access from methods.
        /// </summary>
        public string getAccountName(){
            return accountName;
        }
        public void setAccountName(string accountName){
            this.accountName = accountName;
        }
        public string getStatus(){
            return status;
        }
        /// <summary>
        /// Null is allowed and is also the initial value, so callers must treat null as no status.
        /// </summary>
        public void setStatus(string status){
            this.status = status;
        }
        private string accountName = null;

        /** FLEET VARIABLES ************/
        private int totalMiles = 0;
        /// <summary>
        /// The miles are whole ints, while the percentages beside them are strings. Nothing here
        /// derives a percentage from the miles or checks that base and foreign miles add up to
        /// totalMiles: for 300 base miles of 1000 total, a caller must work out 30 itself.
        /// </summary>
        private int baseJurMiles = 0;
        private string baseJurPer = null;
        private int foreignMiles = 0;
        private string foreignPer = null;
        private string actualMilesPer = null;

        private string county = null;
        private string juris = null;
        /// <summary>
        /// The audit dates are text, so any date format is stored unchanged and no DateTime
        /// validation happens here.
        /// </summary>
        private string auditeDate = null;
        private string auditCompDate = null;
        private string userId = null;
        private string regYrAudited = null;
        /** VECHICLE VARIABLES ************/
        private string city = null;
        /// <summary>
        /// This single address string is separate from addLine1 and addLine2 further down; setting
        /// one set does not touch the other.
        /// </summary>
        private string address = null;
        private string zip = null;
        private string unitNo = null;
        private string vin = null;
        private string plateNo = null;
        private string decalNo = null;
        private string suppDesc = null;
        private string suppBeginDate = null;
        private string type = null;
        private string make = null;
        private string modelYr = null;
        /// <summary>
        /// Defaults to 0 until a caller sets it.
        /// </summary>
        private int vehId = 0;

        /** VEHICLE IFTA & IRP ************/
        private string irpMiles = null;
        private string irpProrated = null;
        private string irpMileageType = null;
        private string irpMileagePer = null;
        private string iftaMiles = null;
        private string iftaProrated = null;
        private string iftaMileageType = null;
        /// <summary>
        /// Its accessors keep this spelling, getIftaMilagePer and setIftaMilagePer, which differs
        /// from the irpMileagePer pair, so callers must match it exactly.
        /// </summary>
        private string iftaMilagePer = null;

        private string tin = null;
        private string weightGrp = null;
        private string weightType = null;

        private string addedDate = null;
        private string deletedDate = null;
        /// <summary>
        /// suppNo is a string here, while AgingReportVO holds SupNo as an int, so moving a value
        /// between them needs conversion; an empty or non-numeric string has no int form.
        /// </summary>
        private string suppNo = null;
        private string endingDate = null;
        private string addLine1 = null;
        private string addLine2 = null;

        private string auditComment = null;
        private string auditUid = null;
        /// <summary>
        /// weight and usDotNbr are ints that default to 0, so 0 also means not set.
        /// </summary>
        private int weight = 0;
        private int usDotNbr = 0;
        private string fuelTypeInd = null;
        public int getBaseJurMiles(){
            return baseJurMiles;
        }
        public void setBaseJurMiles(int baseJurMiles){
            this.baseJurMiles = baseJurMiles;
        }
        public string getCounty(){
            return county;
        }
        public void setCounty(string county){
            this.county = county;
        }
        public int getForeignMiles(){
            return foreignMiles;
        }
        public void setForeignMiles(int foreignMiles){
            this.foreignMiles = foreignMiles;
        }
        public int getTotalMiles(){
            return totalMiles;
        }
        public void setTotalMiles(int totalMiles){
            this.totalMiles = totalMiles;
        }
        public string getJuris(){
            return juris;
        }
        public void setJuris(string juris){
            this.juris = juris;
        }
        /// <summary>
        /// Returns the string exactly as stored; it is not recomputed from the mileage fields.
        /// </summary>
        public string getActualMilesPer(){
            return actualMilesPer;
        }
        public void setActualMilesPer(string actualMilesPer){
            this.actualMilesPer = actualMilesPer;
        }
        public string getBaseJurPer(){
            return baseJurPer;
        }
        public void setBaseJurPer(string baseJurPer){
            this.baseJurPer = baseJurPer;
        }
        public string getForeignPer(){
            return foreignPer;
        }
        public void setForeignPer(string foreignPer){
            this.foreignPer = foreignPer;
        }
        public string getAuditCompDate(){
            return auditCompDate;
        }
        public void setAuditCompDate(string auditCompDate){
            this.auditCompDate = auditCompDate;
        }
        /// <summary>
        /// The accessor keeps the field's spelling, auditeDate.
        /// </summary>
        public string getAuditeDate(){
            return auditeDate;
        }
        public void setAuditeDate(string auditeDate){
            this.auditeDate = auditeDate;
        }
        public string getUserId(){
            return userId;
        }
        public void setUserId(string userId){
            this.userId = userId;
        }
        /// <summary>
        /// regYrAudited is text, so a year stored here cannot be compared with fleetExpYr without
        /// parsing.
        /// </summary>
        public string getRegYrAudited(){
            return regYrAudited;
        }
        public void setRegYrAudited(string regYrAudited){
            this.regYrAudited = regYrAudited;
        }
        public string getAddress(){
            return address;
        }
        public void setAddress(string address){
            this.address = address;
        }
        public string getCity(){
            return city;
        }
        public void setCity(string city){
            this.city = city;
        }
        public string getZip(){
            return zip;
        }
        public void setZip(string zip){
            this.zip = zip;
        }
        public string getDecalNo(){
            return decalNo;
        }
        public void setDecalNo(string decalNo){
            this.decalNo = decalNo;
        }
        public string getMake(){
            return make;
        }
        public void setMake(string make){
            this.make = make;
        }
        public string getModelYr(){
            return modelYr;
        }
        public void setModelYr(string modelYr){
            this.modelYr = modelYr;
        }
        public string getPlateNo(){
            return plateNo;
        }
        public void setPlateNo(string plateNo){
            this.plateNo = plateNo;
        }
        public string getSuppBeginDate(){
            return suppBeginDate;
        }
        public void setSuppBeginDate(string suppBeginDate){
            this.suppBeginDate = suppBeginDate;
        }
        public string getSuppDesc(){
            return suppDesc;
        }
        public void setSuppDesc(string suppDesc){
            this.suppDesc = suppDesc;
        }
        /// <summary>
        /// This lower-case getType is a separate method from object.GetType(); C# is
        /// case-sensitive, so both exist side by side and return different things.
        /// </summary>
        public string getType(){
            return type;
        }
        public void setType(string type){
            this.type = type;
        }
        public string getUnitNo(){
            return unitNo;
        }
        public void setUnitNo(string unitNo){
            this.unitNo = unitNo;
        }
        public string getVin(){
            return vin;
        }
        public void setVin(string vin){
            this.vin = vin;
        }
        public string getIftaMilagePer(){
            return iftaMilagePer;
        }
        public void setIftaMilagePer(string iftaMilagePer){
            this.iftaMilagePer = iftaMilagePer;
        }
        public string getIftaMileageType(){
            return iftaMileageType;
        }
        public void setIftaMileageType(string iftaMileageType){
            this.iftaMileageType = iftaMileageType;
        }
        public string getIftaMiles(){
            return iftaMiles;
        }
        public void setIftaMiles(string iftaMiles){
            this.iftaMiles = iftaMiles;
        }
        public string getIftaProrated(){
            return iftaProrated;
        }
        public void setIftaProrated(string iftaProrated){
            this.iftaProrated = iftaProrated;
        }
        public string getIrpMileagePer(){
            return irpMileagePer;
        }
        public void setIrpMileagePer(string irpMileagePer){
            this.irpMileagePer = irpMileagePer;
        }
        public string getIrpMileageType(){
            return irpMileageType;
        }
        public void setIrpMileageType(string irpMileageType){
            this.irpMileageType = irpMileageType;
        }
        public string getIrpMiles(){
            return irpMiles;
        }
        public void setIrpMiles(string irpMiles){
            this.irpMiles = irpMiles;
        }
        public string getIrpProrated(){
            return irpProrated;
        }
        public void setIrpProrated(string irpProrated){
            this.irpProrated = irpProrated;
        }
        public string getAddedDate(){
            return addedDate;
        }
        public void setAddedDate(string addedDate){
            this.addedDate = addedDate;
        }
        public string getDeletedDate(){
            return deletedDate;
        }
        public void setDeletedDate(string deletedDate){
            // Like the other date setters, it accepts any text, including null or an empty string.
            this.deletedDate = deletedDate;
        }
        public string getTin(){
            return tin;
        }
        public void setTin(string tin){
            // tin is kept as a string, so any leading zeros in the value are preserved.
            this.tin = tin;
        }
        public string getWeightGrp(){
            return weightGrp;
        }
        public void setWeightGrp(string weightGrp){
            this.weightGrp = weightGrp;
        }
        public string getWeightType(){
            return weightType;
        }
        public void setWeightType(string weightType){
            this.weightType = weightType;
        }
        public string getSuppNo(){
            return suppNo;
        }
        public void setSuppNo(string suppNo){
            this.suppNo = suppNo;
        }
        public string getEndingDate(){
            return endingDate;
        }
        public void setEndingDate(string endingDate){
            this.endingDate = endingDate;
        }
        public string getAddLine1(){
            return addLine1;
        }
        public void setAddLine1(string addLine1){
            this.addLine1 = addLine1;
        }
        public string getAddLine2(){
            return addLine2;
        }
        public void setAddLine2(string addLine2){
            this.addLine2 = addLine2;
        }
        /// <summary>
        /// Returns the vehicle identifier stored by setVehId, or 0 if it was never set.
        /// </summary>
        public int getVehId(){
            return vehId;
        }
        public void setVehId(int vehId){
            this.vehId = vehId;
        }
        public string getAuditComment(){
            return auditComment;
        }
        public void setAuditComment(string auditComment){
            this.auditComment = auditComment;
        }
        /// <summary>
        /// auditUid and userId are independent strings; setting one does not change the other.
        /// </summary>
        public string getAuditUid(){
            return auditUid;
        }
        public void setAuditUid(string auditUid){
            this.auditUid = auditUid;
        }	
        public int getWeight(){
            return weight;
        }
        public void setWeight(int weight){
            this.weight = weight;
        }
        public int getUsDotNbr(){
            return usDotNbr;
        }
        public void setUsDotNbr(int usDotNbr){
            this.usDotNbr = usDotNbr;
        }
        public string getFuelTypeInd(){
            return fuelTypeInd;
        }
        /// <summary>
        /// This is the last accessor pair; like every other setter in the class, it assigns its
        /// field without validation.
        /// </summary>
        public void setFuelTypeInd(string fuelTypeInd){
            this.fuelTypeInd = fuelTypeInd;
        }
    }
}
