/*
 * Holds one payment collection entry: an electronic delivery type, an amount, a number and a
 * checkbox flag.
 */
using System;

namespace GenUtil.Dto.OO.Vo
{
    public class PayCollForm
    {
        /// <summary>
        /// Defaults to "WT". The getter trims the stored value on each read, so it must not be set
        /// to null. Example: setting "WT  " reads back as "WT".
        /// </summary>
        private string _ElecDelType = "WT";
        private decimal _Amount;
        private string _No;
        private Boolean _IsChecked;

        public string ElecDelType
        {
            get
            {
                return _ElecDelType.Trim();
            }

            set
            {
                _ElecDelType = value;
            }
        }

        public decimal Amount
        {
            get
            {
                return _Amount;
            }

            set
            {
                _Amount = value;
            }
        }

        public string No
        {
            get
            {
                return _No;
            }

            set
            {
                _No = value;
            }
        }

        public Boolean IsChecked
        {
            get
            {
                return _IsChecked;
            }

            set
            {
                _IsChecked = value;
            }
        }
    }
}
