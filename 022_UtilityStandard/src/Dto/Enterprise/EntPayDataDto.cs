/*
 * Carries account, fleet, supplier, fuel, return-quarter, amendment and permit values as a plain
 * data holder. Each public property reads and writes its own private backing field directly, with
 * no validation or conversion and no state shared between properties.
 */
namespace Utility.Standard.Dto.Enterprise
{
    public class EntPayDataDto
    {
        /// <summary>
        /// Backing fields start at their type defaults, 0 for the numeric ones and null for the
        /// strings, so a property that is never set reads back that default.
        /// </summary>
        private int accountNbr;
        private string appType;
        private short fltNbr;
        private short fltExpYear;
        private short fltExpMonth;
        private short supNbr;
        private string fuelType;
        private short returnQtr;
        private short amendmentNbr;
        private string permitType;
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

        public string AppType
        {
            get
            {
                return appType;
            }

            set
            {
                appType = value;
            }
        }

        public short FltNbr
        {
            get
            {
                return fltNbr;
            }

            set
            {
                fltNbr = value;
            }
        }

        /// <summary>
        /// Year and month are kept as separate shorts and are never checked against each other or a
        /// calendar range, so a value such as month 13 is stored as given.
        /// </summary>
        public short FltExpYear
        {
            get
            {
                return fltExpYear;
            }

            set
            {
                fltExpYear = value;
            }
        }

        public short FltExpMonth
        {
            get
            {
                return fltExpMonth;
            }

            set
            {
                fltExpMonth = value;
            }
        }

        public short SupNbr
        {
            get
            {
                return supNbr;
            }

            set
            {
                supNbr = value;
            }
        }

        public string FuelType
        {
            get
            {
                return fuelType;
            }

            set
            {
                fuelType = value;
            }
        }

        public short ReturnQtr
        {
            get
            {
                return returnQtr;
            }

            set
            {
                returnQtr = value;
            }
        }

        public short AmendmentNbr
        {
            get
            {
                return amendmentNbr;
            }

            set
            {
                amendmentNbr = value;
            }
        }

        /// <summary>
        /// Behaves the same as the longer properties above, written with expression-bodied
        /// accessors.
        /// </summary>
        public string PermitType { get => permitType; set => permitType = value; }
    }
}
