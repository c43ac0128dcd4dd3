/*
 * Holds one letter record and converts it to and from a "##"-delimited string of twelve encrypted
 * segments. Most fields have a property plus get/set methods over the same private field; officeId
 * has only its property. getString writes the fields in a fixed order, and setObject reads them
 * back by position with a running index. The two methods must therefore list the same fields in
 * the same order. Null text and DateTime.MinValue dates travel as empty segments, and integers are
 * always written as numbers.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
	public class LetterDto
	{
		private string batchInd;

		private int can;

		private DateTime createTs;

		private DateTime lastUpdTs;

		private string lastUpdUserid;

		private int letterId;

		private string letterStat;

		private int recordId;

		private string templateId;

		private string templateType;

		private int templateVersion;

		/// <summary>
		/// Reachable only through the OfficeId property; the copy constructor, getString and
		/// setObject all go through it.
		/// </summary>
		private string officeId;

		public LetterDto()
		{
		}

		/// <summary>
		/// Copies all twelve fields from the source, the eleven with get methods through those
		/// methods and officeId through its property.
		/// </summary>
		public LetterDto(LetterDto letter)
		{
			batchInd = letter.getBatchInd();
			can = letter.getCan();
			createTs = letter.getCreateTs();
			lastUpdTs = letter.getLastUpdTs();
			lastUpdUserid = letter.getLastUpdUserid();
			letterId = letter.getLetterId();
			letterStat = letter.getLetterStat();
			recordId = letter.getRecordId();
			templateId = letter.getTemplateId();
			templateType = letter.getTemplateType();
			templateVersion = letter.getTemplateVersion();
			officeId = letter.OfficeId;
		}

		public string BatchInd
		{
			get => batchInd;
			set => batchInd = value;
		}

		public string getBatchInd()
		{
			return batchInd;
		}

		public void setBatchInd(string value)
		{
			batchInd = value;
		}

		public int Can
		{
			get => can;
			set => can = value;
		}

		public int getCan()
		{
			return can;
		}

		public void setCan(int value)
		{
			can = value;
		}

		public DateTime CreateTs
		{
			get => createTs;
			set => createTs = value;
		}

		public DateTime getCreateTs()
		{
			return createTs;
		}

		public void setCreateTs(DateTime value)
		{
			createTs = value;
		}

		public DateTime LastUpdTs
		{
			get => lastUpdTs;
			set => lastUpdTs = value;
		}

		public DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}

		public void setLastUpdTs(DateTime value)
		{
			lastUpdTs = value;
		}

		public string LastUpdUserid
		{
			get => lastUpdUserid;
			set => lastUpdUserid = value;
		}

		public string getLastUpdUserid()
		{
			return lastUpdUserid;
		}

		public void setLastUpdUserid(string value)
		{
			lastUpdUserid = value;
		}

		public int LetterId
		{
			get => letterId;
			set => letterId = value;
		}

		public int getLetterId()
		{
			return letterId;
		}

		public void setLetterId(int value)
		{
			letterId = value;
		}

		public string LetterStat
		{
			get => letterStat;
			set => letterStat = value;
		}

		public string getLetterStat()
		{
			return letterStat;
		}

		public void setLetterStat(string value)
		{
			letterStat = value;
		}

		public int RecordId
		{
			get => recordId;
			set => recordId = value;
		}

		public int getRecordId()
		{
			return recordId;
		}

		public void setRecordId(int value)
		{
			recordId = value;
		}

		public string TemplateId
		{
			get => templateId;
			set => templateId = value;
		}

		public string getTemplateId()
		{
			return templateId;
		}

		public void setTemplateId(string value)
		{
			templateId = value;
		}

		public string TemplateType
		{
			get => templateType;
			set => templateType = value;
		}

		public string getTemplateType()
		{
			return templateType;
		}

		public void setTemplateType(string value)
		{
			templateType = value;
		}

		public int TemplateVersion
		{
			get => templateVersion;
			set => templateVersion = value;
		}

		public int getTemplateVersion()
		{
			return templateVersion;
		}

		public void setTemplateVersion(int value)
		{
			templateVersion = value;
		}

		public string OfficeId
		{
			get => officeId;
			set => officeId = value;
		}

		/// <summary>
		/// Writes twelve segments, each passed through stringEncryption and followed by "##". Null
		/// text becomes "" and other text is trimmed; integer fields are written as numbers, 0 when
		/// unset.
		/// </summary>
		public string getString()
		{
			string tempString = "";
			DtoEncryptDecrypt dtoTool = new DtoEncryptDecrypt();
			try
			{
				tempString = tempString + dtoTool.stringEncryption((getBatchInd() == null) ? "" : getBatchInd().Trim()) + "##";
				tempString = tempString + dtoTool.stringEncryption(Convert.ToString(getCan())) + "##";
				// Dates are written with DateTime.ToString() in the current culture, and
				// DateTime.MinValue is written as "". setObject parses them with
				// Convert.ToDateTime, so both sides need the same culture, and fractional seconds
				// are not kept.
				tempString = tempString + dtoTool.stringEncryption((getCreateTs() == DateTime.MinValue) ? "" : getCreateTs().ToString()) + "##";
				tempString = tempString + dtoTool.stringEncryption((getLastUpdTs() == DateTime.MinValue) ? "" : getLastUpdTs().ToString()) + "##";
				tempString = tempString + dtoTool.stringEncryption((getLastUpdUserid() == null) ? "" : getLastUpdUserid().Trim()) + "##";
				tempString = tempString + dtoTool.stringEncryption(Convert.ToString(getLetterId())) + "##";
				tempString = tempString + dtoTool.stringEncryption((getLetterStat() == null) ? "" : getLetterStat().Trim()) + "##";
				tempString = tempString + dtoTool.stringEncryption(Convert.ToString(getRecordId())) + "##";
				tempString = tempString + dtoTool.stringEncryption((getTemplateId() == null) ? "" : getTemplateId().Trim()) + "##";
				tempString = tempString + dtoTool.stringEncryption((getTemplateType() == null) ? "" : getTemplateType().Trim()) + "##";
				tempString = tempString + dtoTool.stringEncryption(Convert.ToString(getTemplateVersion())) + "##";
				// OfficeId is the final segment. A new field has to be added at the same position
				// here, in setObject and in numofFields.
				tempString = tempString + dtoTool.stringEncryption((OfficeId == null) ? "" : OfficeId.Trim()) + "##";
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return tempString;
		}

		/// <summary>
		/// Rebuilds the fields from a string made by getString, reading the decoded segments in
		/// order.
		/// </summary>
		public void setObject(string tempString)
		{
			// Must equal the twelve segments getString writes.
			int numofFields = 12;
			string[] tmpTempString = new string[numofFields];
			DtoEncryptDecrypt dtoTool = new DtoEncryptDecrypt();
			try
			{
				int index = 0;
				tmpTempString = dtoTool.stringDecryption(tempString, numofFields);
				setBatchInd(tmpTempString[index++]);
				// Convert.ToInt32 throws FormatException on an empty or non-numeric segment;
				// getString always writes a number for the integer fields.
				setCan(Convert.ToInt32(tmpTempString[index++]));
				// index++ moves past the segment after the emptiness test, and index - 1 then
				// reads that same segment. An empty segment gives DateTime.MinValue.
				setCreateTs((!(tmpTempString[index++] == "")) ? Convert.ToDateTime(tmpTempString[index - 1]) : DateTime.MinValue);
				setLastUpdTs((!(tmpTempString[index++] == "")) ? Convert.ToDateTime(tmpTempString[index - 1]) : DateTime.MinValue);
				setLastUpdUserid(tmpTempString[index++]);
				setLetterId(Convert.ToInt32(tmpTempString[index++]));
				setLetterStat(tmpTempString[index++]);
				setRecordId(Convert.ToInt32(tmpTempString[index++]));
				setTemplateId(tmpTempString[index++]);
				setTemplateType(tmpTempString[index++]);
				setTemplateVersion(Convert.ToInt32(tmpTempString[index++]));
				// Stored as decoded, so a null OfficeId written by getString comes back as "".
				OfficeId = tmpTempString[index++];
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Holds string constants for letter status codes; only Active is defined.
		/// </summary>
		public class LetterStatuses
		{
			public const string Active = "A";
		}
	}
}
