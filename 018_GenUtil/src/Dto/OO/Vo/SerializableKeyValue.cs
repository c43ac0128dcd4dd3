/*
 * Holds a string key and a string value.
 */
namespace GenUtil.Dto.OO.Vo
{
    public class SerializableKeyValue
    {
        private string key;
        private string value;

        public string Key
        {
            get { return key; }
            set { key = value; }
        }
        public string Value
        {
            get { return value; }
            // this.value names the field, since value alone is the setter parameter.
            set { this.value = value; }
        }
    }
}
