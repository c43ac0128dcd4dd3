/*
 * Holds a criteria object nested in an otherwise empty DaoMethodSearch class. Callers pick a
 * constructor for the leading numeric fields, then set the enums, string arrays and ordering
 * through properties. The object only stores these values and runs nothing itself.
 */
namespace Utility.Standard.Util
{
	#region "VehSuppDaoSearch_Classes"
	public class DaoMethodSearch
	{
        public DaoMethodSearch()
        {
        }

        /// <summary>
        /// Plain holder: no property checks or copies what it receives, so arrays set through
        /// SuppTypes, SuppStatuses or ServiceTypes stay shared with the caller.
        /// </summary>
        public class VehSuppDaoSearch
        {
            public enum SupplementsEnum { All, Max, Min }
            public enum YearsEnum { All, Max, Min }

            /// <summary>
            /// Both enum fields start at All on a new instance.
            /// </summary>
            private SupplementsEnum supplements = SupplementsEnum.All;
            private YearsEnum years = YearsEnum.All;

            /// <summary>
            /// These arrays, like orderBy, stay null until a caller sets them.
            /// </summary>
            private string[] suppTypes;
            private string[] suppStatuses;
            private string[] serviceTypes;

            /// <summary>
            /// Numeric criteria start at -1, and each constructor overwrites only the leading ones
            /// it takes.
            /// </summary>
            private int accountNbr = -1;
            private short fltNbr = -1;
            private short fltExpYear = -1;
            private short fltExpMonth = -1;
            private short supNbr = -1;
            private int vehId = -1;
            private string orderBy;

            public VehSuppDaoSearch(int accountNbr, short fltNbr)
            {
                this.accountNbr = accountNbr;
                this.fltNbr = fltNbr;
            }
            public VehSuppDaoSearch(int accountNbr, short fltNbr, short fltExpYear)
            {
                this.accountNbr = accountNbr;
                this.fltNbr = fltNbr;
                this.fltExpYear = fltExpYear;
            }
            public VehSuppDaoSearch(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth)
            {
                this.accountNbr = accountNbr;
                this.fltNbr = fltNbr;
                this.fltExpYear = fltExpYear;
                this.fltExpMonth = fltExpMonth;
            }
            public VehSuppDaoSearch(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr)
            {
                this.accountNbr = accountNbr;
                this.fltNbr = fltNbr;
                this.fltExpYear = fltExpYear;
                this.fltExpMonth = fltExpMonth;
                this.supNbr = supNbr;
            }
            /// <summary>
            /// Fullest constructor; the shorter ones take a prefix of this parameter list in the
            /// same order and leave the rest at -1.
            /// </summary>
            public VehSuppDaoSearch(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, int vehId)
            {
                this.accountNbr = accountNbr;
                this.fltNbr = fltNbr;
                this.fltExpYear = fltExpYear;
                this.fltExpMonth = fltExpMonth;
                this.supNbr = supNbr;
                this.vehId = vehId;
            }

            public SupplementsEnum Supplements
            {
                get { return supplements; }
                set { supplements = value; }
            }
            public YearsEnum Years
            {
                get { return years; }
                set { years = value; }
            }
            public string[] SuppTypes
            {
                get { return suppTypes; }
                set { suppTypes = value; }
            }
            public string[] SuppStatuses
            {
                get { return suppStatuses; }
                set { suppStatuses = value; }
            }
            public string[] ServiceTypes
            {
                get { return serviceTypes; }
                set { serviceTypes = value; }
            }

            /// <summary>
            /// Setters store any value, including -1 or a month outside 1..12, since no range is
            /// enforced here.
            /// </summary>
            public int AccountNbr
            {
                get { return accountNbr; }
                set { accountNbr = value; }
            }
            public short FltNbr
            {
                get { return fltNbr; }
                set { fltNbr = value; }
            }
            public short FltExpYear
            {
                get { return fltExpYear; }
                set { fltExpYear = value; }
            }
            public short FltExpMonth
            {
                get { return fltExpMonth; }
                set { fltExpMonth = value; }
            }
            public short SupNbr
            {
                get { return supNbr; }
                set { supNbr = value; }
            }
            public int VehId
            {
                get { return vehId; }
                set { vehId = value; }
            }
            public string OrderBy
            {
                get { return orderBy; }
                set { orderBy = value; }
            }
        }
    }
	#endregion
}
