/*
 * Holds seven plain values for one JUR, CNTY_CD, CITY_CD and ZIP combination, with an effective
 * date and a last-update stamp, and has no text conversion of its own.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise {

    public class CdCountyCityZipDto {
        private string _JUR = null;
        private string _CNTY_CD = null;
        private string _CITY_CD = null;
        private string _ZIP = null;
        /// <summary>
        /// _EFF_DT and _LAST_UPD_TS have no initializer, so until they are set they hold
        /// DateTime.MinValue, the default for DateTime.
        /// </summary>
        private DateTime _EFF_DT;
        private DateTime _LAST_UPD_TS;
        private string _LAST_UPD_USERID = null;

        public string JUR {
            get { return _JUR; }
            set { _JUR = value; }
        }

        public string CNTY_CD {
            get { return _CNTY_CD; }
            set { _CNTY_CD = value; }
        }

        public string CITY_CD {
            get { return _CITY_CD; }
            set { _CITY_CD = value; }
        }

        public string ZIP {
            get { return _ZIP; }
            set { _ZIP = value; }
        }

        public string LAST_UPD_USERID {
            get { return _LAST_UPD_USERID; }
            set { _LAST_UPD_USERID = value; }
        }

        public DateTime EFF_DT {
            get { return _EFF_DT; }
            set { _EFF_DT = value; }
        }

        public DateTime LAST_UPD_TS {
            get { return _LAST_UPD_TS; }
            set { _LAST_UPD_TS = value; }
        }
    }

}
