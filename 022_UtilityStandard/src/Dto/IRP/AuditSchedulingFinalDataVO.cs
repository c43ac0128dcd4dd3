/*
 * Holds one audit scheduling record as a plain mutable object. Each property reads and writes a
 * single private field, with no checks, conversion or side effects, so a value comes back exactly
 * as it was set. Only SampleId, DetailId, AccountNbr and Mlg are ints and only IsSelected is a
 * bool. Every other value is a string, including the counts, totals, years and dates, so callers
 * must parse them before comparing or summing. No member depends on another, so properties can be
 * set in any order.
 */
namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// No constructor is declared and no field has an initializer. A new instance therefore reports
    /// 0 for the int properties, false for IsSelected and null for every string property, including
    /// isIrpFleet.
    /// </summary>
    public class AuditSchedulingFinalDataVO
    {
        /// <summary>
        /// These three identifiers default to 0, so a record whose id is 0 cannot be told apart
        /// from one whose id was never set.
        /// </summary>
        private int sampleId;
        private int detailId;
        private int accountNbr;
        private string flNbr;
        /// <summary>
        /// The expiry year and month are kept as separate strings with no format check, so any
        /// text, including null or an empty string, is accepted.
        /// </summary>
        private string flExpCcyy;
        private string flExpMm;
        /// <summary>
        /// From here to totalUnWgtPoint the counts, totals and points are strings. Compared as
        /// text, "12" sorts before "9", so convert them to numbers before any arithmetic or numeric
        /// ordering.
        /// </summary>
        private string mlgAQ;
        private string mlgE1Q;
        private string mlgE2Q;
        private string mlgNQ;
        private string mlgABeforeCnt;
        private string mlgE1BeforeCnt;
        private string mlgE2BeforeCnt;
        private string mlgNBeforeCnt;
        private string totalAJurCnt;
        private string totalE1JurCnt;
        private string totalE2JurCnt;
        private string totalNJurCnt;
        private string totalAJurBeforeCnt;
        private string totalE1JurBeforeCnt;
        private string totalE2JurBeforeCnt;
        private string totalNJurBeforeCnt;
        private string totalVehiclesCnt;
        private string lastAuditedCcyy;
        private string cntyCd;
        private string selectionF;
        private string sizeF;
        private string totalWgtPoint;
        private string fileName;
        private string fromYear;
        private string toYear;
        private string auditedYear;
        private string analysisId;
        private string totalUnWgtPoint;
        /// <summary>
        /// mileage is held as an int and is exposed through the property Mlg, not through a
        /// property named after the field.
        /// </summary>
        private int mileage;
        private bool isSelected;
        /// <summary>
        /// fleetEffDt is a string, so no date parsing or validation takes place when it is
        /// assigned.
        /// </summary>
        private string fleetEffDt;

        public int SampleId
        {
            get { return sampleId; }
            set { sampleId = value; }
        }

        public int DetailId
        {
            get { return detailId; }
            set { detailId = value; }
        }

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public string FlNbr
        {
            get { return flNbr; }
            set { flNbr = value; }
        }
        public string FlExpCcyy
        {
            get { return flExpCcyy; }
            set { flExpCcyy = value; }
        }

        /// <summary>
        /// FltExpMonth reads and writes flExpMm. Code that binds or maps by property name must
        /// therefore use FltExpMonth rather than a name built from the field.
        /// </summary>
        public string FltExpMonth
        {
            get { return flExpMm; }
            set { flExpMm = value; }
        }

        public string MlgAQ
        {
            get { return mlgAQ; }
            set { mlgAQ = value; }
        }

        public string MlgE1Q
        {
            get { return mlgE1Q; }
            set { mlgE1Q = value; }
        }

        public string MlgE2Q
        {
            get { return mlgE2Q; }
            set { mlgE2Q = value; }
        }

        public string MlgNQ
        {
            get { return mlgNQ; }
            set { mlgNQ = value; }
        }

        public string MlgABeforeCnt
        {
            get { return mlgABeforeCnt; }
            set { mlgABeforeCnt = value; }
        }

        public string MlgE1BeforeCnt
        {
            get { return mlgE1BeforeCnt; }
            set { mlgE1BeforeCnt = value; }
        }

        public string MlgE2BeforeCnt
        {
            get { return mlgE2BeforeCnt; }
            set { mlgE2BeforeCnt = value; }
        }

        public string MlgNBeforeCnt
        {
            get { return mlgNBeforeCnt; }
            set { mlgNBeforeCnt = value; }
        }

        public string TotalAJurCnt
        {
            get { return totalAJurCnt; }
            set { totalAJurCnt = value; }
        }

        public string TotalE1JurCnt
        {
            get { return totalE1JurCnt; }
            set { totalE1JurCnt = value; }
        }

        public string TotalE2JurCnt
        {
            get { return totalE2JurCnt; }
            set { totalE2JurCnt = value; }
        }

        public string TotalNJurCnt
        {
            get { return totalNJurCnt; }
            set { totalNJurCnt = value; }
        }

        public string TotalAJurBeforeCnt
        {
            get { return totalAJurBeforeCnt; }
            set { totalAJurBeforeCnt = value; }
        }

        public string TotalE1JurBeforeCnt
        {
            get { return totalE1JurBeforeCnt; }
            set { totalE1JurBeforeCnt = value; }
        }

        public string TotalE2JurBeforeCnt
        {
            get { return totalE2JurBeforeCnt; }
            set { totalE2JurBeforeCnt = value; }
        }

        public string TotalNJurBeforeCnt
        {
            get { return totalNJurBeforeCnt; }
            set { totalNJurBeforeCnt = value; }
        }

        public string TotalVehiclesCnt
        {
            get { return totalVehiclesCnt; }
            set { totalVehiclesCnt = value; }
        }

        public string LastAuditedCcyy
        {
            get { return lastAuditedCcyy; }
            set { lastAuditedCcyy = value; }
        }

        /// <summary>
        /// Cntycd backs cntyCd but uses different casing. That matters wherever names are matched
        /// case-sensitively, for example by reflection or a serializer.
        /// </summary>
        public string Cntycd
        {
            get { return cntyCd; }
            set { cntyCd = value; }
        }


        /// <summary>
        /// SelectionF and SizeF are free strings, and nothing here restricts them to a fixed set of
        /// values.
        /// </summary>
        public string SelectionF
        {
            get { return selectionF; }
            set { selectionF = value; }
        }

        public string SizeF
        {
            get { return sizeF; }
            set { sizeF = value; }
        }

        public string TotalWgtPoint
        {
            get { return totalWgtPoint; }
            set { totalWgtPoint = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Fromyear and Toyear keep a lowercase y, unlike AuditedYear, so name-based mapping must
        /// match that exact spelling. Nothing checks that Fromyear comes before Toyear.
        /// </summary>
        public string Fromyear
        {
            get { return fromYear; }
            set { fromYear = value; }
        }

        public string Toyear
        {
            get { return toYear; }
            set { toYear = value; }
        }

        public string AuditedYear
        {
            get { return auditedYear; }
            set { auditedYear = value; }
        }

        public string AnalysisId
        {
            get { return analysisId; }
            set { analysisId = value; }
        }

        public string TotalUnWgtPoint
        {
            get { return totalUnWgtPoint; }
            set { totalUnWgtPoint = value; }
        }


        /// <summary>
        /// Mlg returns mileage. The getter and setter pass the int through unchanged, so negative
        /// values are stored as given.
        /// </summary>
        public int Mlg
        {
            get { return mileage; }
            set { mileage = value; }

        }
        /// <summary>
        /// IsSelected starts as false, so a record counts as unselected until it is set to true.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }
        /// <summary>
        /// isIrpFleet is an auto-property with an implicit backing field, so it has no declared
        /// field like its neighbours. It starts as null, and its lowercase name is what name-based
        /// mappers will see.
        /// </summary>
        public string isIrpFleet { get; set; }


        /// <summary>
        /// FleetEffDt passes the string straight through in both directions, keeping whatever
        /// format the caller supplies.
        /// </summary>
        public string FleetEffDt
        {
            get
            {
                return fleetEffDt;
            }

            set
            {
                fleetEffDt = value;
            }
        }
    }
}
