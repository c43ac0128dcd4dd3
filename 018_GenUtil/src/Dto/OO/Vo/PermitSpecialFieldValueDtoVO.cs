/*
 * Adds validation text, special field type and name, and a display name to the special field value
 * DTO, all plain strings that are null until set.
 */
namespace GenUtil.Dto.OO.Vo
{
    public class PermitSpecialFieldValueDtoVO : McsPermitSpecialFieldValueDto
    {

        private string fieldValidations;
        /// <summary>
        /// _SFType and _SFName back SFType and SFName with no conversion.
        /// </summary>
        private string _SFType;
        private string _SFName;
        private string displayName;
        public string FieldValidations
        {
            get { return fieldValidations; }
            set { fieldValidations = value; }
        }
        public string SFType
        {
            get { return _SFType; }
            set { _SFType = value; }
        }
        public string SFName
        {
            get { return _SFName; }
            set { _SFName = value; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

    }
}
