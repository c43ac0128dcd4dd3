/*
 * Holds one vehicle's permit credit data as auto-properties and turns it to and from an encrypted
 * "##"-separated string. getString converts, encrypts and appends the 17 values in a fixed order.
 * setObject decrypts a string into 17 slots and reads them back in that same order with a running
 * index. The order of the lines in the two methods must match.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
	/// <summary>
	/// This class has no Serializable attribute, unlike the other DTOs in this namespace, and each
	/// instance creates its own logger for getString and setObject.
	/// </summary>
	public class VehiclePermitCreditDto
	{
		//MEMBERS DECLARATIONS
		Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger(typeof(VehiclePermitCreditDto));

        //PROPERTY METHODS
        public int AccountNo { get; set; }
        public short FleetNo { get; set; }
        public short FltExpYr { get; set; }
        public short FltExpM { get; set; }
        public short SuppNo { get; set; }
        public int VehID { get; set; }
        public System.String PermitNo { get; set; }
        public int RegID { get; set; }
        public decimal CreditPermitAmount { get; set; }
        public decimal ActualCreditPermitAmount { get; set; }
        public System.DateTime PermitIssueDate { get; set; }
        public System.String WorkStationId { get; set; }
        public System.DateTime createTs { get; set; }
        public System.String CreateUserId { get; set; }
        public System.DateTime lastUpdTs { get; set; }
        public System.String LastUpdUserId { get; set; }
        public System.String OfficeId { get; set; }

        /// <summary>
        /// Encrypting the dto and putting the values into string
        /// </summary>
        /// <returns></returns>
        public System.String getString()
		{
			System.String info = "";
			Utility.Standard.Util.DtoEncryptDecrypt encDecrpt = new Utility.Standard.Util.DtoEncryptDecrypt();
			logger.debug("start - VehiclePermitCreditDto.getString()");
			try
			{
				// Segment order: account, fleet, expiry year and month, supplement, vehicle,
				// permit number, registration, the two credit amounts, issue date, workstation,
				// creation time and user, last update time and user, office.
				info = info + encDecrpt.stringEncryption( System.Convert.ToString( AccountNo)) + "##";
				info = info + encDecrpt.stringEncryption( System.Convert.ToString( FleetNo)) + "##";
				info = info + encDecrpt.stringEncryption( System.Convert.ToString( FltExpYr)) + "##";
				info = info + encDecrpt.stringEncryption( System.Convert.ToString( FltExpM)) + "##";
				info = info + encDecrpt.stringEncryption( System.Convert.ToString( SuppNo)) + "##";
				info = info + encDecrpt.stringEncryption( System.Convert.ToString( VehID)) + "##";
				info = info + encDecrpt.stringEncryption( PermitNo ) + "##";
				info = info + encDecrpt.stringEncryption( System.Convert.ToString( RegID)) + "##";
				info = info + encDecrpt.stringEncryption( System.Convert.ToString( CreditPermitAmount)) + "##";
				info = info + encDecrpt.stringEncryption( System.Convert.ToString( ActualCreditPermitAmount)) + "##";
				// Only PermitIssueDate maps DateTime.MinValue to an empty slot; createTs and
				// lastUpdTs are always passed through StringUtil.DateToString.
				info = info + encDecrpt.stringEncryption( PermitIssueDate != System.DateTime.MinValue ? StringUtil.DateToString(PermitIssueDate) : string.Empty) + "##";
				// A null string is written as "" and a non-null one is trimmed before it is
				// encrypted.
				info = info + encDecrpt.stringEncryption( WorkStationId == null ? string.Empty : WorkStationId.Trim()) + "##";
				info = info + encDecrpt.stringEncryption( StringUtil.DateToString( createTs)) + "##";
				info = info + encDecrpt.stringEncryption( CreateUserId == null ? "" : CreateUserId.Trim()) + "##";
				info = info + encDecrpt.stringEncryption( StringUtil.DateToString( lastUpdTs)) + "##";
				info = info + encDecrpt.stringEncryption( LastUpdUserId == null ? "" : LastUpdUserId.Trim()) + "##";
				info = info + encDecrpt.stringEncryption( OfficeId == null ? "" : System.Convert.ToString(OfficeId)) + "##";
			}
			catch (Exception e)
			{
				// The message text is built from GetBaseException, the innermost cause; the
				// original exception is then rethrown.
				logger.fatal("Exception - VehiclePermitCreditDto.getString() : " + e.GetBaseException(), e);
				throw e;
			}
			logger.debug("end - VehiclePermitCreditDto.getString()");
			return info;
		}

		/// <summary>
		/// Decrypting the passed string and setting the DTO Values
		/// </summary>
		/// <param name="VehiclePermitCreditString"></param>
		/// <returns></returns>
		public void setObject(System.String VehiclePermitCreditString)
		{
			// This must equal the number of segments that getString writes.
			int resultCount = 17;
			System.String[] result = new System.String[resultCount];
			Utility.Standard.Util.DtoEncryptDecrypt encDecrpt = new Utility.Standard.Util.DtoEncryptDecrypt();
			logger.debug("start - VehiclePermitCreditDto.setObject()");
			try
			{
				// Each assignment uses one slot and moves i forward. The date lines read result[i]
				// twice and only then move it with a separate i++, so those statements must stay
				// together when lines are reordered.
				int i = 0;
				result = encDecrpt.stringDecryption(VehiclePermitCreditString, resultCount);
				AccountNo								= StringUtil.ConvertToInt( result[i++] );
        		FleetNo									= StringUtil.ConvertToShort( result[i++] );
				FltExpYr								= StringUtil.ConvertToShort( result[i++] );
				FltExpM									= StringUtil.ConvertToShort( result[i++] );
				SuppNo									= StringUtil.ConvertToShort( result[i++] );
				VehID									= StringUtil.ConvertToInt( result[i++] );
				PermitNo								= result[i++];
				RegID									= StringUtil.ConvertToInt( result[i++] );
				CreditPermitAmount						= StringUtil.ConvertToDecimal( result[i++] );
				ActualCreditPermitAmount				= StringUtil.ConvertToDecimal( result[i++] );
				// An empty or whitespace-only slot gives DateTime.MinValue; Trim requires the slot
				// to be non-null.
				PermitIssueDate							= result[i].Trim()!= string.Empty ? StringUtil.ConvertToDateTime( result[i] ) : System.DateTime.MinValue ; i++;
				// String slots are stored as they come back, so a null written as "" returns as
				// "".
				WorkStationId							= result[i++];
				createTs								= result[i].Trim()!= string.Empty ? StringUtil.ConvertToDateTime( result[i] ) : System.DateTime.MinValue ; i++;
				CreateUserId							= result[i++];
				lastUpdTs								= result[i].Trim()!= string.Empty ? StringUtil.ConvertToDateTime( result[i] ) : System.DateTime.MinValue ; i++;
				LastUpdUserId							= result[i++];
				OfficeId								= result[i++];
			}
			catch (Exception e)
			{
				// Properties assigned before a failing slot keep their new values when the
				// exception is logged and rethrown.
				logger.fatal("Exception - VehiclePermitCreditDto.setObject() : " + e.GetBaseException(), e);
				throw e;
			}
			logger.debug("end - VehiclePermitCreditDto.setObject()");
		}
	}
}
