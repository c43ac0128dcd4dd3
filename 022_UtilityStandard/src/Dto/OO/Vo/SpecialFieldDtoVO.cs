/*
 * Extends the special field DTO with screen and user control ids and names, a delete flag, a field
 * type name, a table name and a storage flag, and hides two base properties to give them defaults
 * on read.
 */
using static Utility.Standard.Util.Constants.OO;

namespace Utility.Standard.Dto.OO.Vo
{
    public class SpecialFieldDtoVO : PermitSpecialFieldDto
    {
        private string screenIdString;
        private string screenName;
        private string userControlIdString;
        private string userControlName;
        private bool deleteChk;
        /// <summary>
        /// fieldTypeName and tableName start as empty strings, not null.
        /// </summary>
        private string fieldTypeName = string.Empty;
        private string tableName = string.Empty;
        private bool isStoredInDB = false;

        public string ScreenIdString
        {
            get { return screenIdString; }
            set { screenIdString = value; }
        }
        public string ScreenName
        {
            get { return screenName; }
            set { screenName = value; }
        }
        public string UserControlIdString
        {
            get { return userControlIdString; }
            set { userControlIdString = value; }
        }
        public string UserControlName
        {
            get { return userControlName; }
            set { userControlName = value; }
        }

        /// <summary>
        /// Hides the base property with new, so the default applies only when read through a
        /// SpecialFieldDtoVO reference; through a PermitSpecialFieldDto reference the raw value
        /// comes back. Example: a base value of null or "" reads here as "T".
        /// </summary>
        new public string FieldType
        {
            get { return string.IsNullOrEmpty(base.FieldType) ? "T" : base.FieldType; }
            set { base.FieldType = value; }
        }
        public string FieldTypeName
        {
            get { return fieldTypeName; }
            set { fieldTypeName = value; }
        }

        /// <summary>
        /// Same pattern: an empty value reads as Status.ACTIVATE, but the setter passes values
        /// through unchanged, so the base keeps the empty value until one is assigned.
        /// </summary>
        new public string FieldStatInd
        {
            get { return string.IsNullOrEmpty(base.FieldStatInd) ? Status.ACTIVATE : base.FieldStatInd; }
            set { base.FieldStatInd = value; }
        }


        public bool DeleteChk
        {
            get { return deleteChk; }
            set { deleteChk = value; }
        }

        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        public bool IsStoredInDB
        {
            get { return isStoredInDB; }
            set { isStoredInDB = value; }
        }
    }

}
