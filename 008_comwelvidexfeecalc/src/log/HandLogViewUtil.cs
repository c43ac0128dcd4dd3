/*
 * Static helpers that pick entries out of a hand-calculation entry list for a view, by record
 * type, by jurisdiction, by key or by position, keeping the list's order.
 */
using System;
using System.Collections.Generic;

namespace com.welvidex.feecalc.log
{
    public class HandLogViewUtil
    {


		/// <summary>
		/// Compares step with each entry's record type, so entries that have no type match only a
		/// step of a single space.
		/// </summary>
		public static List<LogRecordEntry> getRecords(List<LogRecordEntry> logRecords, String step)
		{
			List<LogRecordEntry> records = new List<LogRecordEntry>();
			for(int i=0; i<logRecords.Count;i++)
			{
				LogRecordEntry logRecord = (LogRecordEntry)logRecords[i];
				if(logRecord.getRecordType().Equals(step))
				{
					records.Add(logRecord);
				}
			}
			return records;
		}

		public static  List<LogRecordEntry> getJurRecords(List<LogRecordEntry> logRecords, String jur)
		{
			List<LogRecordEntry> records = new List<LogRecordEntry>();
			for(int i=0; i<logRecords.Count;i++)
			{
				LogRecordEntry logRecord = (LogRecordEntry)logRecords[i];
				if(logRecord.getJurisdiction().Equals(jur))
				{
					records.Add(logRecord);
				}
			}
			return records;
		}

		/// <summary>
		/// Returns the first matching value, with "&amp;nbsp;" standing in for a missing key; the
		/// value must be a String or null, because the cast throws for other types such as a boxed
		/// decimal.
		/// </summary>
		public static String get(List<LogRecordEntry> logRecords, String key)
		{
			String value ="&nbsp;";
			for(int i=0; i<logRecords.Count;i++)
			{
				LogRecordEntry logRecord = ( LogRecordEntry)logRecords[i];
				if(logRecord.getKey().Equals(key))
				{
					value = (String)logRecord.getValue();
					break;
				}
			}
			return value;
		}

		/// <summary>
		/// index must lie within the list or ArgumentOutOfRangeException is thrown; the same String
		/// cast rule as in get applies.
		/// </summary>
		public static String[] getRecord(List<LogRecordEntry> logRecords, int index)
		{
			String[] record = { "&nbsp", "&nbsp" };

			  LogRecordEntry entry = (LogRecordEntry)logRecords[index];
			record[0] = entry.getKey();
			record[1] = (String)entry.getValue();
			return record;
	    }

	
    }
}
