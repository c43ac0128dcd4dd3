/*
 * Holds one labelled row of a summary table as text: a label plus a formatted value for each of
 * the normal, reduced and exceptional loads. Every field starts as String.Empty, so a new row
 * reads as blank rather than null, though the setters still accept null.
 */
using System;

namespace GenUtil.Dto.OO.Vo
{
    public class BridgeFormulaSummaryCalcVo
    {
        private string _properties = String.Empty;
        private string _normalLoadValue = String.Empty;
        private string _reducedLoadValue = String.Empty;
        private string _exceptionalLoadValue = String.Empty;

        /// <summary>
        /// The property PropertiesLable reads and writes the _properties field.
        /// </summary>
        public string PropertiesLable
        {
            get
            {
                return _properties;
            }

            set
            {
                _properties = value;
            }
        }

        public string NormalLoadValue
        {
            get
            {
                return _normalLoadValue;
            }

            set
            {
                _normalLoadValue = value;
            }
        }

        public string ReducedLoadValue
        {
            get
            {
                return _reducedLoadValue;
            }

            set
            {
                _reducedLoadValue = value;
            }
        }

        public string ExceptionalLoadValue
        {
            get
            {
                return _exceptionalLoadValue;
            }

            set
            {
                _exceptionalLoadValue = value;
            }
        }
    }
}
