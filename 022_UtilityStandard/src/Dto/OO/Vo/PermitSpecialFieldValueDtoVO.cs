/*
 * Extends the special field value DTO with four strings: a validations value, a type, a name and a
 * display name.
 */
namespace Utility.Standard.Dto.OO.Vo
{
    public class PermitSpecialFieldValueDtoVO : McsPermitSpecialFieldValueDto
    {
        /// <summary>
        /// All four start as null; the explicit null initialisers on the later fields change
        /// nothing, since string fields default to null anyway.
        /// </summary>
        private string fieldValidations;
        public string FieldValidations
        {
            get { return fieldValidations; }
            set { fieldValidations = value; }
        }
        private string _SFType = null;
        public string SFType
        {
            get { return _SFType; }
            set { _SFType = value; }
        }
        private string _SFName = null;
        public string SFName
        {
            get { return _SFName; }
            set { _SFName = value; }
        }

        private string displayName = null;
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }
    }
}
