/*
 * Holds one keyed value in a hand-calculation log, together with a sequence number, a level called
 * record type and an optional jurisdiction. The constructors chain from five arguments down to
 * three, and each sets its extra field after the shorter form has run.
 */
using System;
using System.Text;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.log
{
	public class LogRecordEntry
	{


		private int sequenceNumber;
		private String jurisdiction;
		private String recordType;
		private String key;
		private Object value;

		public LogRecordEntry()
		{
			
		}

		/// <summary>
		/// HandCalcRecord builds entries with the four-argument form, so they carry no
		/// jurisdiction.
		/// </summary>
		public LogRecordEntry(int sequenceNumber, String jurisdiction, String key, Object value, String recordType)
			:this(sequenceNumber, key, value, recordType)
		{
		
			this.jurisdiction = jurisdiction;
			
		}
	
		public LogRecordEntry(int sequenceNumber, String key, Object value, String recordType)
		
			:this(sequenceNumber, key, value)
		{

			this.recordType = recordType;

			
		}

		public LogRecordEntry(int sequenceNumber, String key, Object value)
		{
			this.sequenceNumber = sequenceNumber;
			this.key = key;
			this.value = value;
		}

		public String getJurisdiction()
		{
			// A missing jurisdiction reads as a single space, so getJurRecords matches such
			// entries only when asked for " ".
			return ((jurisdiction == null) ? " " : jurisdiction.ToString());
		}

		public String getRecordType()
		{
			return (recordType == null) ? " " : recordType.ToString();
		}

		public String getKey()
		{
			return key;
		}

		public int getSequenceNumber()
		{
			return sequenceNumber;
		}

		public Object getValue()
		{
			return value;
		}

		public void setRecordType(String RecordTypestring)
		{
			this.recordType = RecordTypestring;
		}

		public void setKey(String Keystring)
		{
			this.key = Keystring;
		}

		public void setSequenceNumber(int i)
		{
			this.sequenceNumber = i;
		}

		public void setValue(String Valuestring)
		{
			this.value = Valuestring;
		}

		public String getValueAsString()
		{
			// Null reads as a single space; any other value's ToString is passed through
			// StringUtils.removeSpaces.
			return value == null ? " " : StringUtils.removeSpaces(value.ToString());
		}

		public String toString()
		{
			
			// The leading newline puts each entry on its own line when HandCalcRecord joins them.
			StringBuilder sb = new StringBuilder("\nHandCalcRecordEntry::");
			sb.Append(" sequenceNumber:" + sequenceNumber);
			sb.Append(", recordType:" + recordType);
			sb.Append(", key:" + key);
			sb.Append(", value:" + value);
			return sb.ToString();
		}

		/// <summary>
		/// Orders by sequence number, so entry 3 against entry 5 gives -2 and the earlier entry
		/// sorts first; o must be a LogRecordEntry or the cast throws.
		/// </summary>
		public int compareTo(Object o)
		{
		LogRecordEntry rec2 = (LogRecordEntry)o;

			return this.sequenceNumber - rec2.sequenceNumber;
		}
    }
}
