/*
 * Carries one account row: an account number and status text, an Fl number with expiry year, month
 * and day as shorts plus its status text, and a Sup number with type and status text. It exposes
 * properties only, with no methods and no Serializable attribute.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    public class StaleDatedVo
    {
        /// <summary>
        /// Numeric fields start at 0 and strings at null; nothing checks that the three expiry
        /// parts form a real date.
        /// </summary>
        private int accountNo;
        private String acc_stat_Ind;
        private short fl_Nbr;
        private short fl_Exp_CcYy;
        private short fl_Exp_Month;
        private short fl_Exp_Day;
        private String fl_Stas_Ind;
        private short sup_Nbr;
        private String sup_Type;
        private String sup_Stat_Ind;

        public int AccountNo
        {
            get { return accountNo; }
            set { accountNo = value; }

        }

        public String Acc_stat_Ind
        {
            get { return acc_stat_Ind; }
            set { acc_stat_Ind = value; }
        }

        public short Fl_Nbr
        {

            get { return fl_Nbr; }
            set { fl_Nbr = value; }
        }

        public short Fl_Exp_CcYy
        {
            get { return fl_Exp_CcYy; }
            set { fl_Exp_CcYy = value; }
        }

        /// <summary>
        /// Fl_Exp_month, with a lowercase m, is the property for the field fl_Exp_Month.
        /// </summary>
        public short Fl_Exp_month
        {
            get { return fl_Exp_Month; }
            set { fl_Exp_Month = value; }
        }

        public short Fl_Exp_Day
        {
            get { return fl_Exp_Day; }
            set { fl_Exp_Day = value; }
        }

        /// <summary>
        /// Fl_Stat_Ind reads and writes the field fl_Stas_Ind.
        /// </summary>
        public String Fl_Stat_Ind
        {
            get { return fl_Stas_Ind; }
            set { fl_Stas_Ind = value; }
        }

        public short Sup_Nbr
        {
            get { return sup_Nbr; }
            set { sup_Nbr = value; }
        }

        public String Sup_Type
        {
            get { return sup_Type; }
            set { sup_Type = value; }
        }

        public String Sup_Stat_Ind
        {
            get { return sup_Stat_Ind; }
            set { sup_Stat_Ind = value; }
        }
    }
}
