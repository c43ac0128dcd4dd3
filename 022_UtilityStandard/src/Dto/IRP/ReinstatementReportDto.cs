/*
 * Carries one row of a reinstatement report: Can, a registrant name, FlNbr, SupNbr, two unit
 * counts, a fee total and two dates. Each value has one private field reached both by a property
 * and by a get/set method pair, so a write through either path is seen by the other. Nothing is
 * validated or derived; the object returns whatever was last stored.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    public class ReinstatementReportDto
    {
        private int can;
        private string regName;
        /// <summary>
        /// Int16 holds only -32768 to 32767. A caller with an int value must cast it before calling
        /// setFlNbr or assigning FlNbr, and in the default unchecked context an out-of-range value
        /// wraps.
        /// </summary>
        private Int16 flNbr;
        private int supNbr;
        /// <summary>
        /// Nothing here keeps TotAffUnits at or below TotUnits; both counts are stored exactly as
        /// given.
        /// </summary>
        private int totUnits;
        private int totAffUnits;
        /// <summary>
        /// Decimal keeps fee amounts exact in base ten, so 10.10 plus 0.20 gives exactly 10.30,
        /// with no binary rounding.
        /// </summary>
        private decimal totFees;
        /// <summary>
        /// Both dates default to DateTime.MinValue until set, so a row built without them carries
        /// that value instead of null.
        /// </summary>
        private DateTime reinsDate;
        private DateTime feeCalcDate;

        public int Can
        {
            get
            {
                return can;
            }

            set
            {
                this.can = value;
            }
        }

        /// <summary>
        /// Returns the same field as the Can property. Each method pair here sits beside its
        /// property and shares that property's field.
        /// </summary>
        public int getCan()
        {
            return can;
        }

        public void setCan(int can)
        {
            this.can = can;
        }

        public string RegName
        {
            get
            {
                return regName;
            }

            set
            {
                this.regName = value;
            }
        }

        public string getRegName()
        {
            return regName;
        }

        public void setRegName(string regName)
        {
            this.regName = regName;
        }

        public Int16 FlNbr
        {
            get
            {
                return flNbr;
            }

            set
            {
                this.flNbr = value;
            }
        }

        public Int16 getFlNbr()
        {
            return flNbr;
        }

        public void setFlNbr(Int16 flNbr)
        {
            this.flNbr = flNbr;
        }

        public int SupNbr
        {
            get
            {
                return supNbr;
            }

            set
            {
                this.supNbr = value;
            }
        }

        public int getSupNbr()
        {
            return supNbr;
        }

        public void setSupNbr(int supNbr)
        {
            this.supNbr = supNbr;
        }

        public int TotUnits
        {
            get
            {
                return totUnits;
            }

            set
            {
                this.totUnits = value;
            }
        }

        public int getTotUnits()
        {
            return totUnits;
        }

        public void setTotUnits(int totUnits)
        {
            this.totUnits = totUnits;
        }

        public int TotAffUnits
        {
            get
            {
                return totAffUnits;
            }

            set
            {
                this.totAffUnits = value;
            }
        }

        public int getTotAffUnits()
        {
            return totAffUnits;
        }

        public void setTotAffUnits(int totAffUnits)
        {
            this.totAffUnits = totAffUnits;
        }

        public decimal TotFees
        {
            get
            {
                return totFees;
            }

            set
            {
                this.totFees = value;
            }
        }

        public decimal getTotFees()
        {
            return totFees;
        }

        public void setTotFees(decimal totFees)
        {
            this.totFees = totFees;
        }

        public DateTime ReinsDate
        {
            get
            {
                return reinsDate;
            }

            set
            {
                this.reinsDate = value;
            }
        }

        public DateTime getReinsDate()
        {
            return reinsDate;
        }

        public void setReinsDate(DateTime reinsDate)
        {
            this.reinsDate = reinsDate;
        }

        public DateTime FeeCalcDate
        {
            get
            {
                return feeCalcDate;
            }

            set
            {
                this.feeCalcDate = value;
            }
        }

        public DateTime getFeeCalcDate()
        {
            return feeCalcDate;
        }

        public void setFeeCalcDate(DateTime feeCalcDate)
        {
            this.feeCalcDate = feeCalcDate;
        }
    }
}
