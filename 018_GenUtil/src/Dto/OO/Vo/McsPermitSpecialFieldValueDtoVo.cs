/*
 * Extends McsPermitSpecialFieldValueDto with a permit sequence number, a field name, a FieldNameF
 * value and a field description. Each property reads and writes its field with no checks. The
 * number starts at zero and the strings at null.
 */
namespace GenUtil.Dto.OO.Vo
{
    public class McsPermitSpecialFieldValueDtoVo : McsPermitSpecialFieldValueDto
    {
        /// <summary>
        /// These fields are private to this class, so nothing here reads or sets a value on the
        /// base class.
        /// </summary>
        private int permitSeqNbr;
        private string fieldName;
        private string fieldNameF;
        private string fieldDesc;

        public int PermitSeqNbr
        {
            get
            {
                return permitSeqNbr;
            }

            set
            {
                permitSeqNbr = value;
            }
        }

        public string FieldName
        {
            get
            {
                return fieldName;
            }

            set
            {
                fieldName = value;
            }
        }

        public string FieldNameF
        {
            get
            {
                return fieldNameF;
            }

            set
            {
                fieldNameF = value;
            }
        }

        public string FieldDesc
        {
            get
            {
                return fieldDesc;
            }

            set
            {
                fieldDesc = value;
            }
        }
    }
}
