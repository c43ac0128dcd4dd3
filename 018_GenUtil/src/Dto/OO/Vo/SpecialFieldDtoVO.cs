/*
 * Extends the special field DTO with screen and user control ids and names, type name, table name,
 * and storage and delete flags. It hides the base FieldType and FieldStatInd with versions that
 * supply a default when the base value is null or empty.
 */
namespace GenUtil.Dto.OO.Vo
{
    public class SpecialFieldDtoVO : PermitSpecialFieldDto
    {
        private string screenIdString;
        private string screenName;
        private string userControlIdString;
        private string userControlName;
        private string fieldTypeName = string.Empty;
        private bool deleteChk = false;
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
        /// Declared with new, so this getter runs only through a SpecialFieldDtoVO reference; code
        /// holding the base type reads the raw base value.
        /// </summary>
        public new string FieldType
        {
            get
            {
                // An unset or empty base value reads as T; the setter writes straight to the base,
                // so the default is never stored.
                if (string.IsNullOrEmpty(base.FieldType))
                {
                    return "T"; ;
                }
                else
                {
                    return base.FieldType;
                }
            }
            set
            {
                base.FieldType = value;
            }
        }

        public string FieldTypeName
        {
            get { return fieldTypeName; }
            set { fieldTypeName = value; }
        }

        public new string FieldStatInd
        {
            get
            {
                // Same pattern as FieldType: null or empty reads as ODOWConstants.Status.ACTIVATE,
                // while the base keeps whatever was set.
                if (string.IsNullOrEmpty(base.FieldStatInd))
                {
                    return GenUtil.Util.OO.ODOWConstants.Status.ACTIVATE; ;
                }
                else
                {
                    return base.FieldStatInd;
                }
            }
            set
            {
                base.FieldStatInd = value;
            }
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
