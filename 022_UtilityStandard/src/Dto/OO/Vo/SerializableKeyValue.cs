/*
 * Pairs a string key with a string value, both null until set, through plain properties.
 */
namespace Utility.Standard.Dto.OO.Vo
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
			set { this.value = value; }
		}
	}
}
