/*
 * Holds one display row of strings: a label plus the normal, reduced and exceptional load values
 * for that label.
 */
namespace Utility.Standard.Dto.OO.Vo
{
    public class BridgeFormulaSummaryCalcVo
    {

        //propety variables
        private string _properties = string.Empty;
        /// <summary>
        /// The backing strings start empty rather than null, so a row that was only partly filled
        /// still yields empty text for its unset columns.
        /// </summary>
        private string _normalLoadValue = string.Empty;
        private string _reducedLoadValue = string.Empty;
        private string _exceptionalLoadValue = string.Empty;


        //properties
        public string PropertiesLable
        {
            // Stores into _properties, the field behind the PropertiesLable name.
            set
            {
                _properties = value;
            }
            get
            {
                return _properties;
            }
        }

        public string NormalLoadValue
        {
            set
            {
                _normalLoadValue = value;

            }
            get
            {
                return _normalLoadValue;
            }
        }

        public string ReducedLoadValue
        {
            set
            {
                _reducedLoadValue = value;

            }
            get
            {
                return _reducedLoadValue;
            }
        }

        public string ExceptionalLoadValue
        {
            set
            {
                _exceptionalLoadValue = value;

            }
            get
            {
                return _exceptionalLoadValue;
            }
        }

    }
}
