/*
 * Serializes one account record of each of three kinds (an IFTA account, an IRP account and an IRP
 * fleet) into the caller's XmlWriter. Each kind becomes one element holding an optional DBA name
 * block and a mandatory legal name block, and each name block carries optional physical and
 * mailing addresses. After the element is written, each method appends a success line to the
 * shared log builder, stamps a generation timestamp on the DTO, persists it through its DAO and
 * returns 1. On any exception, each method appends failure lines to the same log and throws a new
 * Exception built from the original message. For the IRP and fleet writers, isForIDR switches the
 * status and update dates to UTC "Z" strings, caps street lines at 35 characters and chooses which
 * timestamp field is stamped.
 */
using System;
using System.Text;
using DataLayer = IRPDataLayer.Standard;
using Dao = IRPDataLayer.Standard.Dao;
using IRP = Utility.Standard.Dto.IRP;
using Constant = Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    using Util = Utility.Standard.Util;
	public partial class CviewDriverDailyCommandService : ICommand.ICviewDriverDailyCommandService
	{
		/// <summary>
		/// Writes one IFTA_ACCOUNT element for the record and returns 1 on success. The writer must
		/// be positioned where an account element may start, because the method opens and closes
		/// exactly its own elements.
		/// </summary>
		private int writeT19DtoInXML(IRP.McsCviewDriver19Dto T19Dto, StringBuilder logString, System.Xml.XmlWriter xw)
		{
			// Set to 1 only after the XML, the log line and the database update have all
			// succeeded, so the failure log always reports 0 for this record.
			int recordCountWrittenForT19 = 0;
			// Read before any XML is written so that the catch block can name the account. It
			// stays 0 if reading the DTO itself throws.
			int accountNumber = 0;

			try
			{
				accountNumber = T19Dto.IftaAccountNumber;
				
				xw.WriteStartElement("IFTA_ACCOUNT");
				// A carrier id of zero or less is treated as absent and the element is omitted.
				if (T19Dto.CarrierIdNumber > 0)
					xw.WriteElementString("IFTA_CARRIER_ID_NUMBER", T19Dto.CarrierIdNumber.ToString());
				xw.WriteElementString("IFTA_BASE_COUNTRY", T19Dto.IftaBaseCountry);
				xw.WriteElementString("IFTA_BASE_STATE", T19Dto.IftaBaseState);
				xw.WriteElementString("SENDING_STATE", T19Dto.SendingState);
				// The license is the base jurisdiction prefix followed by the number zero-padded
				// to nine digits. For example, 12345 gives the prefix plus "000012345".
				xw.WriteElementString("IFTA_LICENSE_NUMBER", Util.Constants.UtilSettings.BaseJuris + T19Dto.IftaLicenseNumber.ToString("000000000"));
				xw.WriteElementString("IFTA_STATUS_CODE", T19Dto.IftaStatusCode);
				// Each date takes its own path. The status date is parsed by
				// StringUtil.ConvertToDateTime, the issue and expire dates are converted to UTC
				// before formatting, and the update date goes through Convert.ToDateTime. All four
				// use DateFormat1 with the format string trimmed.
				xw.WriteElementString("IFTA_STATUS_DATE", Util.StringUtil.ConvertToDateTime(T19Dto.IftaStatusDate).ToString(Constant.BasicFormats.DateFormat1.Trim()));
				xw.WriteElementString("IFTA_ISSUE_DATE", T19Dto.IftaIssueDt.ToUniversalTime().ToString(Constant.BasicFormats.DateFormat1.Trim()));
				xw.WriteElementString("IFTA_EXPIRE_DATE", T19Dto.IftaExpireDt.ToUniversalTime().ToString(Constant.BasicFormats.DateFormat1.Trim()));
				xw.WriteElementString("IFTA_UPDATE_DATE", Convert.ToDateTime(T19Dto.IftaUpdateDate).ToString(Constant.BasicFormats.DateFormat1.Trim()));
				// The DBA name block is written only for a non-blank DBA name. It repeats the same
				// physical and mailing addresses that the legal name block writes below.
				if (Util.StringUtil.isNotBlank(T19Dto.DBAName))
				{
					xw.WriteStartElement("IFTA_NAME");
					xw.WriteElementString("NAME_TYPE", Util.Constants.FleetNameType.DB.Trim());
					xw.WriteElementString("NAME", T19Dto.DBAName);
					// Each address is emitted only when its type code is non-blank. Within it,
					// COUNTY is skipped when blank, while the street, city, state, zip and country
					// fields are written as they stand.
					if (Util.StringUtil.isNotBlank(T19Dto.AddrTypePhyCd))
					{
						xw.WriteStartElement("IFTA_ADDRESS");
						xw.WriteElementString("ADDRESS_TYPE", T19Dto.AddrTypePhyCd);
						xw.WriteElementString("STREET_LINE_1", T19Dto.PhyStreetLine1);
						xw.WriteElementString("STREET_LINE_2", T19Dto.PhyStreetLine2);
						xw.WriteElementString("CITY", T19Dto.PhyCity);
						xw.WriteElementString("STATE", T19Dto.PhyState);
						xw.WriteElementString("ZIP_CODE", T19Dto.PhyZipCode);
						if (Util.StringUtil.isNotBlank(T19Dto.PhyCounty))
							xw.WriteElementString("COUNTY", T19Dto.PhyCounty);
						xw.WriteElementString("COUNTRY", T19Dto.PhyCountry);
						// Closes the physical IFTA_ADDRESS. WriteEndElement always closes the
						// innermost open element, so these calls must stay paired with their
						// starts.
						xw.WriteEndElement();
					}
					if (Util.StringUtil.isNotBlank(T19Dto.AddrTypeMailCd))
					{
						xw.WriteStartElement("IFTA_ADDRESS");
						xw.WriteElementString("ADDRESS_TYPE", T19Dto.AddrTypeMailCd);
						xw.WriteElementString("STREET_LINE_1", T19Dto.MailStreetLine1);
						xw.WriteElementString("STREET_LINE_2", T19Dto.MailStreetLine2);
						xw.WriteElementString("CITY", T19Dto.MailCity);
						xw.WriteElementString("STATE", T19Dto.MailState);
						xw.WriteElementString("ZIP_CODE", T19Dto.MailZipCode);
						if (Util.StringUtil.isNotBlank(T19Dto.MailCounty))
							xw.WriteElementString("COUNTY", T19Dto.MailCounty);
						xw.WriteElementString("COUNTRY", T19Dto.MailCountry);
						xw.WriteEndElement();
					}
					// Closes the DBA IFTA_NAME before the legal name block opens as its sibling.
					xw.WriteEndElement();
				}
				// This name block is always written. Here NAME_TYPE comes from the DTO, whereas
				// the IRP and fleet writers use a fixed legal-name constant.
				xw.WriteStartElement("IFTA_NAME");
				xw.WriteElementString("NAME_TYPE", T19Dto.NameType);
				xw.WriteElementString("NAME", T19Dto.IftaName);
				if (Util.StringUtil.isNotBlank(T19Dto.AddrTypePhyCd))
				{
					xw.WriteStartElement("IFTA_ADDRESS");
					xw.WriteElementString("ADDRESS_TYPE", T19Dto.AddrTypePhyCd);
					xw.WriteElementString("STREET_LINE_1", T19Dto.PhyStreetLine1);
					xw.WriteElementString("STREET_LINE_2", T19Dto.PhyStreetLine2);
					xw.WriteElementString("CITY", T19Dto.PhyCity);
					xw.WriteElementString("STATE", T19Dto.PhyState);
					xw.WriteElementString("ZIP_CODE", T19Dto.PhyZipCode);
					if (Util.StringUtil.isNotBlank(T19Dto.PhyCounty))
						xw.WriteElementString("COUNTY", T19Dto.PhyCounty);
					xw.WriteElementString("COUNTRY", T19Dto.PhyCountry);
					xw.WriteEndElement();
				}
				if (Util.StringUtil.isNotBlank(T19Dto.AddrTypeMailCd))
				{
					xw.WriteStartElement("IFTA_ADDRESS");
					xw.WriteElementString("ADDRESS_TYPE", T19Dto.AddrTypeMailCd);
					xw.WriteElementString("STREET_LINE_1", T19Dto.MailStreetLine1);
					xw.WriteElementString("STREET_LINE_2", T19Dto.MailStreetLine2);
					xw.WriteElementString("CITY", T19Dto.MailCity);
					xw.WriteElementString("STATE", T19Dto.MailState);
					xw.WriteElementString("ZIP_CODE", T19Dto.MailZipCode);
					if (Util.StringUtil.isNotBlank(T19Dto.MailCounty))
						xw.WriteElementString("COUNTY", T19Dto.MailCounty);
					xw.WriteElementString("COUNTRY", T19Dto.MailCountry);
					xw.WriteEndElement();
				}
				// Closes the legal-name IFTA_NAME. The next call closes IFTA_ACCOUNT.
				xw.WriteEndElement();				
				xw.WriteEndElement();

				// The query service receives the DTO together with the log builder. Its returned
				// detail text is appended after the timestamped SUCCESS marker.
				logString.AppendLine("[" + DateTime.Now.ToString() + "]" + "SUCCESS :" +
					_iCviewDriverDailyQueryService.getRecordDetailForLog(T19Dto, logString));

				// The timestamp is set and saved only after the element is complete. If the update
				// throws, the element has already been written to the writer, yet the method still
				// reports failure.
				T19Dto.XmlGenTs = DateTime.Now;
				_mcsCviewDriver19Dao.updateMcsCviewDriver19Dto(T19Dto);
				recordCountWrittenForT19 = 1;
			}
			catch (Exception ex)
			{
				// The failure entry is a timestamped account line, then the exception message, the
				// written count and a termination notice.
				logString.AppendLine("[" + DateTime.Now.ToString() + "]" + "FAILED T0019 for Account No.:" + accountNumber.ToString());
				logString.AppendLine(ex.Message);
				logString.AppendLine("Number of records written successfully for T0019. - " + recordCountWrittenForT19.ToString());
				logString.AppendLine("Process terminated.");
				
				// Only the original message is carried over. The original exception is not
				// attached as an inner exception, so the caller sees a plain Exception whose text
				// starts with the method name.
				throw new Exception("Exception in writeT19DtoInXML-" + ex.Message);
			}

			return recordCountWrittenForT19;
		}

		/// <summary>
		/// Writes one IRP_ACCOUNT element. When isForIDR is true, the output uses UTC date strings,
		/// street lines capped at 35 characters and the IDR timestamp.
		/// </summary>
		private int writeT20DtoInXML(IRP.McsCviewDriver20Dto T20Dto, StringBuilder logString, System.Xml.XmlWriter xw, bool isForIDR)
		{
			int recordCountWrittenForT20 = 0;
			int accountNumber = 0;

			try
			{
				accountNumber = T20Dto.IrpAccountNumber;

				xw.WriteStartElement("IRP_ACCOUNT");

				// As in the IFTA writer, a carrier id of zero or less leaves IRP_CARRIER_ID_NUMBER
				// out.
				int iVal = T20Dto.IrpCarrierIdNumber;
				if (iVal > 0)
				{
					xw.WriteElementString("IRP_CARRIER_ID_NUMBER", iVal.ToString());
				}

				// Base country, base state and sending state come from configuration constants
				// rather than from the DTO, so every IRP account in a run carries the same values.
				xw.WriteElementString("IRP_BASE_COUNTRY", Util.Constants.BaseConstants.BaseCountry);
				xw.WriteElementString("IRP_BASE_STATE", Util.Constants.UtilSettings.BaseJuris);
				xw.WriteElementString("SENDING_STATE", Util.Constants.UtilSettings.BaseJuris);

				xw.WriteElementString("IRP_ACCOUNT_NUMBER", T20Dto.IrpAccountNumber.ToString());
				// The account type is a fixed constant, not a DTO field.
				xw.WriteElementString("IRP_ACCOUNT_TYPE", Util.Constants.GlobalIRPAccountTypeValues.IRPAccount);
				xw.WriteElementString("IRP_STATUS_CODE", T20Dto.IrpStatusCode);
				if (isForIDR)
				{
					// The IDR pattern quotes its separators and the trailing Z, so the output is
					// always shaped like yyyy-MM-ddTHH:mm:ssZ whatever the culture. The update
					// date is the current time, not a stored value.
					xw.WriteElementString("IRP_STATUS_DATE", Util.StringUtil.ConvertToDateTime(T20Dto.IrpStatusDate).ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'"));
					xw.WriteElementString("IRP_UPDATE_DATE", DateTime.Now.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'"));
				}
				else
				{
					xw.WriteElementString("IRP_STATUS_DATE", Util.StringUtil.ConvertToDateTime(T20Dto.IrpStatusDate).ToString(Constant.BasicFormats.DateFormat1.Trim()));
					// Unlike the line above it, this Trim applies to the formatted result rather
					// than to the format string.
					xw.WriteElementString("IRP_UPDATE_DATE", DateTime.Now.ToString(Constant.BasicFormats.DateFormat1).Trim());
				}
				// The DBA block appears only when the DBA name is non-blank, and it reuses the
				// physical and mailing address fields of the legal name block.
				if (Util.StringUtil.isNotBlank(T20Dto.DBAName))
				{
					xw.WriteStartElement("IRP_NAME");
					xw.WriteElementString("NAME_TYPE", Util.Constants.FleetNameType.DB.Trim());
					xw.WriteElementString("NAME", T20Dto.DBAName);
					if (Util.StringUtil.isNotBlank(T20Dto.AddrTypePhyCd))
					{
						xw.WriteStartElement("IRP_ADDRESS");
						xw.WriteElementString("ADDRESS_TYPE", T20Dto.AddrTypePhyCd);
						if (isForIDR)
						{
							xw.WriteElementString("STREET_LINE_1", (T20Dto.PhyStreetLine1.Length > 34 ? T20Dto.PhyStreetLine1.Substring(0, 35) : T20Dto.PhyStreetLine1));
							xw.WriteElementString("STREET_LINE_2", (T20Dto.PhyStreetLine2.Trim().Length > 34 ? T20Dto.PhyStreetLine2.Trim().Substring(0, 35) : T20Dto.PhyStreetLine2.Trim()));
						}
						else
						{
							xw.WriteElementString("STREET_LINE_1", T20Dto.PhyStreetLine1);
							xw.WriteElementString("STREET_LINE_2", T20Dto.PhyStreetLine2.Trim());
						}
						xw.WriteElementString("CITY", T20Dto.PhyCity);
						xw.WriteElementString("STATE", T20Dto.PhyState);
						xw.WriteElementString("ZIP_CODE", T20Dto.PhyZipCode);
						if (Util.StringUtil.isNotBlank(T20Dto.PhyCounty))
							xw.WriteElementString("COUNTY", T20Dto.PhyCounty);
						xw.WriteElementString("COUNTRY", T20Dto.PhyCountry);
						xw.WriteEndElement();
					}
					if (Util.StringUtil.isNotBlank(T20Dto.AddrTypeMailCd))
					{
						// The mailing address follows the same rules as the physical one: it is
						// gated on its type code, capped only for IDR and written without COUNTY
						// when the county is blank.
						xw.WriteStartElement("IRP_ADDRESS");
						xw.WriteElementString("ADDRESS_TYPE", T20Dto.AddrTypeMailCd);
						if (isForIDR)
						{
							xw.WriteElementString("STREET_LINE_1", (T20Dto.MailStreetLine1.Length > 34 ? T20Dto.MailStreetLine1.Substring(0, 35) : T20Dto.MailStreetLine1));
							xw.WriteElementString("STREET_LINE_2", (T20Dto.MailStreetLine2.Trim().Length > 34 ? T20Dto.MailStreetLine2.Trim().Substring(0, 35) : T20Dto.MailStreetLine2.Trim()));
						}
						else
						{
							xw.WriteElementString("STREET_LINE_1", T20Dto.MailStreetLine1);
							xw.WriteElementString("STREET_LINE_2", T20Dto.MailStreetLine2.Trim());
						}
						xw.WriteElementString("CITY", T20Dto.MailCity);
						xw.WriteElementString("STATE", T20Dto.MailState);
						xw.WriteElementString("ZIP_CODE", T20Dto.MailZipCode);
						if (Util.StringUtil.isNotBlank(T20Dto.MailCounty))
							xw.WriteElementString("COUNTY", T20Dto.MailCounty);
						xw.WriteElementString("COUNTRY", T20Dto.MailCountry);
						xw.WriteEndElement();
					}
					xw.WriteEndElement();
				}
				// The legal name block is always written, with the legal-name constant as
				// NAME_TYPE and LegalName as NAME.
				xw.WriteStartElement("IRP_NAME");
				xw.WriteElementString("NAME_TYPE", Util.Constants.FleetNameType.LG.Trim());
				xw.WriteElementString("NAME", T20Dto.LegalName);
				if (Util.StringUtil.isNotBlank(T20Dto.AddrTypePhyCd))
				{
					xw.WriteStartElement("IRP_ADDRESS");
					xw.WriteElementString("ADDRESS_TYPE", T20Dto.AddrTypePhyCd);
					if (isForIDR)
					{
						xw.WriteElementString("STREET_LINE_1", (T20Dto.PhyStreetLine1.Length > 34 ? T20Dto.PhyStreetLine1.Substring(0, 35) : T20Dto.PhyStreetLine1));
						xw.WriteElementString("STREET_LINE_2", (T20Dto.PhyStreetLine2.Trim().Length > 34 ? T20Dto.PhyStreetLine2.Trim().Substring(0, 35) : T20Dto.PhyStreetLine2.Trim()));
					}
					else
					{
						xw.WriteElementString("STREET_LINE_1", T20Dto.PhyStreetLine1);
						xw.WriteElementString("STREET_LINE_2", T20Dto.PhyStreetLine2);
					}
					xw.WriteElementString("CITY", T20Dto.PhyCity);
					xw.WriteElementString("STATE", T20Dto.PhyState);
					xw.WriteElementString("ZIP_CODE", T20Dto.PhyZipCode);
					if (Util.StringUtil.isNotBlank(T20Dto.PhyCounty))
						xw.WriteElementString("COUNTY", T20Dto.PhyCounty);
					xw.WriteElementString("COUNTRY", T20Dto.PhyCountry);
					xw.WriteEndElement();
				}
				if (Util.StringUtil.isNotBlank(T20Dto.AddrTypeMailCd))
				{
					xw.WriteStartElement("IRP_ADDRESS");
					xw.WriteElementString("ADDRESS_TYPE", T20Dto.AddrTypeMailCd);
					if (isForIDR)
					{
						xw.WriteElementString("STREET_LINE_1", (T20Dto.MailStreetLine1.Length > 34 ? T20Dto.MailStreetLine1.Substring(0, 35) : T20Dto.MailStreetLine1));
						xw.WriteElementString("STREET_LINE_2", (T20Dto.MailStreetLine2.Trim().Length > 34 ? T20Dto.MailStreetLine2.Trim().Substring(0, 35) : T20Dto.MailStreetLine2.Trim()));
					}
					else
					{
						xw.WriteElementString("STREET_LINE_1", T20Dto.MailStreetLine1);
						xw.WriteElementString("STREET_LINE_2", T20Dto.MailStreetLine2);
					}
					xw.WriteElementString("CITY", T20Dto.MailCity);
					xw.WriteElementString("STATE", T20Dto.MailState);
					xw.WriteElementString("ZIP_CODE", T20Dto.MailZipCode);
					if (Util.StringUtil.isNotBlank(T20Dto.MailCounty))
						xw.WriteElementString("COUNTY", T20Dto.MailCounty);
					xw.WriteElementString("COUNTRY", T20Dto.MailCountry);
					xw.WriteEndElement();
				}
				// Closes the legal-name IRP_NAME. The next call closes IRP_ACCOUNT.
				xw.WriteEndElement();				
				xw.WriteEndElement();
				

				logString.AppendLine("[" + DateTime.Now.ToString() + "]" + "SUCCESS :" + 
					_iCviewDriverDailyQueryService.getRecordDetailForLog(T20Dto, logString));
				// The IDR run and the regular run stamp different timestamp fields, so each run
				// records its own generation time. Both paths save through the same update call.
				if (isForIDR)
				{
					T20Dto.IDRXmlGenTs = DateTime.Now;
					_mcsCviewDriver20Dao.updateMcsCviewDriver20Dto(T20Dto);
				}
				else
				{
					T20Dto.XmlGenTs = DateTime.Now;
					_mcsCviewDriver20Dao.updateMcsCviewDriver20Dto(T20Dto);
				}

				recordCountWrittenForT20 = 1;
			}
			catch (Exception ex)
			{
				// The failure log names only the account number. It omits the written count that
				// the IFTA writer includes.
				logString.AppendLine("[" + DateTime.Now.ToString() + "]" + "FAILED T0020 for Account No:" + accountNumber.ToString());
				logString.AppendLine("Exception Message:" + ex.Message);
				logString.AppendLine("Process terminated.");
				// Rethrows a new Exception built only from the original message. The caller
				// receives no inner exception.
				throw new Exception("Excception while writingT20XML-" + ex.Message); 
			}
			return recordCountWrittenForT20;
		}

		/// <summary>
		/// Writes one FLEET_ACCOUNT element keyed by account number and fleet number. It follows
		/// the same name, address and isForIDR rules as the IRP writer.
		/// </summary>
		private int writeT21DtoInXML(IRP.McsCviewDriver21Dto T21Dto, StringBuilder logString, System.Xml.XmlWriter xw, bool isForIDR)
		{
			int recordCountWrittenForT21 = 0;
			int accountNumber = 0;
			// The fleet number and expiry date are captured up front for the failure log. They
			// stay 0 and DateTime.MinValue if the DTO cannot be read.
			int fleetNumber = 0;
			DateTime fleetExpiryDate = DateTime.MinValue;

			try
			{
				accountNumber = T21Dto.IrpAccountNumber;
				fleetNumber = T21Dto.FleetNumber;
				fleetExpiryDate = T21Dto.FleetExpireDate;

				// Unlike the other two writers, the fleet element has no carrier id. It starts
				// directly with the account number.
				xw.WriteStartElement("FLEET_ACCOUNT");
				xw.WriteElementString("IRP_ACCOUNT_NUMBER", T21Dto.IrpAccountNumber.ToString());
				xw.WriteElementString("IRP_BASE_COUNTRY", Util.Constants.BaseConstants.BaseCountry);
				xw.WriteElementString("IRP_BASE_STATE", Util.Constants.UtilSettings.BaseJuris);
				xw.WriteElementString("SENDING_STATE", Util.Constants.UtilSettings.BaseJuris);

				xw.WriteElementString("FLEET_NUMBER", T21Dto.FleetNumber.ToString());
				xw.WriteElementString("FLEET_STATUS_CODE", T21Dto.FleetStatusCode);
				// In IDR mode, the status and update dates are converted to UTC with the literal Z
				// pattern. The expire date uses DateFormat1 in both modes and is never converted
				// to UTC.
				if (isForIDR)
				{
					xw.WriteElementString("FLEET_STATUS_DATE", Util.StringUtil.ConvertToDateTime(T21Dto.FleetStatusDate).ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'"));
					xw.WriteElementString("FLEET_EXPIRE_DATE", Util.StringUtil.ConvertToDateTime(T21Dto.FleetExpireDate).ToString(Constant.BasicFormats.DateFormat1.Trim()));
					xw.WriteElementString("FLEET_UPDATE_DATE", DateTime.Now.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'"));
				}
				else
				{
					xw.WriteElementString("FLEET_STATUS_DATE", Util.StringUtil.ConvertToDateTime(T21Dto.FleetStatusDate).ToString(Constant.BasicFormats.DateFormat1.Trim()));
					xw.WriteElementString("FLEET_EXPIRE_DATE", Util.StringUtil.ConvertToDateTime(T21Dto.FleetExpireDate).ToString(Constant.BasicFormats.DateFormat1.Trim()));
					// The current time serves as the fleet update date. The trim applies to the
					// formatted string.
					xw.WriteElementString("FLEET_UPDATE_DATE", DateTime.Now.ToString(Constant.BasicFormats.DateFormat1).Trim());
				}
				if (Util.StringUtil.isNotBlank(T21Dto.DBAName))
				{
					xw.WriteStartElement("FLEET_NAME");
					xw.WriteElementString("NAME_TYPE", Util.Constants.FleetNameType.DB.Trim());
					xw.WriteElementString("NAME", T21Dto.DBAName);
					if (Util.StringUtil.isNotBlank(T21Dto.AddrTypePhyCd))
					{
						xw.WriteStartElement("FLEET_ADDRESS");
						xw.WriteElementString("ADDRESS_TYPE", T21Dto.AddrTypePhyCd);
						if (isForIDR)
						{
							xw.WriteElementString("STREET_LINE_1", (T21Dto.PhyStreetLine1.Length > 34 ? T21Dto.PhyStreetLine1.Substring(0, 35) : T21Dto.PhyStreetLine1));
							xw.WriteElementString("STREET_LINE_2", (T21Dto.PhyStreetLine2.Trim().Length > 34 ? T21Dto.PhyStreetLine2.Trim().Substring(0, 35) : T21Dto.PhyStreetLine2.Trim()));
						}
						else
						{
							xw.WriteElementString("STREET_LINE_1", T21Dto.PhyStreetLine1);
							xw.WriteElementString("STREET_LINE_2", T21Dto.PhyStreetLine2.Trim());
						}
						xw.WriteElementString("CITY", T21Dto.PhyCity);
						xw.WriteElementString("STATE", T21Dto.PhyState);
						xw.WriteElementString("ZIP_CODE", T21Dto.PhyZipCode);
						if (Util.StringUtil.isNotBlank(T21Dto.PhyCounty))
							xw.WriteElementString("COUNTY", T21Dto.PhyCounty);
						xw.WriteElementString("COUNTRY", T21Dto.PhyCountry);
						xw.WriteEndElement();
					}
					if (Util.StringUtil.isNotBlank(T21Dto.AddrTypeMailCd))
					{
						xw.WriteStartElement("FLEET_ADDRESS");
						xw.WriteElementString("ADDRESS_TYPE", T21Dto.AddrTypeMailCd);
						if (isForIDR)
						{
							xw.WriteElementString("STREET_LINE_1", (T21Dto.MailStreetLine1.Length > 34 ? T21Dto.MailStreetLine1.Substring(0, 35) : T21Dto.MailStreetLine1));
							xw.WriteElementString("STREET_LINE_2", (T21Dto.MailStreetLine2.Trim().Length > 34 ? T21Dto.MailStreetLine2.Trim().Substring(0, 35) : T21Dto.MailStreetLine2.Trim()));
						}
						else
						{
							xw.WriteElementString("STREET_LINE_1", T21Dto.MailStreetLine1);
							xw.WriteElementString("STREET_LINE_2", T21Dto.MailStreetLine2.Trim());
						}
						xw.WriteElementString("CITY", T21Dto.MailCity);
						xw.WriteElementString("STATE", T21Dto.MailState);
						xw.WriteElementString("ZIP_CODE", T21Dto.MailZipCode);
						if (Util.StringUtil.isNotBlank(T21Dto.MailCounty))
							xw.WriteElementString("COUNTY", T21Dto.MailCounty);
						xw.WriteElementString("COUNTRY", T21Dto.MailCountry);
						xw.WriteEndElement();
					}
					xw.WriteEndElement();
				}
				xw.WriteStartElement("FLEET_NAME");
				xw.WriteElementString("NAME_TYPE", Util.Constants.FleetNameType.LG.Trim());
				xw.WriteElementString("NAME", T21Dto.LegalName);
				if (Util.StringUtil.isNotBlank(T21Dto.AddrTypePhyCd))
				{
					xw.WriteStartElement("FLEET_ADDRESS");
					xw.WriteElementString("ADDRESS_TYPE", T21Dto.AddrTypePhyCd);
					if (isForIDR)
					{
						xw.WriteElementString("STREET_LINE_1", (T21Dto.PhyStreetLine1.Length > 34 ? T21Dto.PhyStreetLine1.Substring(0, 35) : T21Dto.PhyStreetLine1));
						xw.WriteElementString("STREET_LINE_2", (T21Dto.PhyStreetLine2.Trim().Length > 34 ? T21Dto.PhyStreetLine2.Trim().Substring(0, 35) : T21Dto.PhyStreetLine2.Trim()));
					}
					else
					{
						xw.WriteElementString("STREET_LINE_1", T21Dto.PhyStreetLine1);
						xw.WriteElementString("STREET_LINE_2", T21Dto.PhyStreetLine2);
					}
					xw.WriteElementString("CITY", T21Dto.PhyCity);
					xw.WriteElementString("STATE", T21Dto.PhyState);
					xw.WriteElementString("ZIP_CODE", T21Dto.PhyZipCode);
					if (Util.StringUtil.isNotBlank(T21Dto.PhyCounty))
						xw.WriteElementString("COUNTY", T21Dto.PhyCounty);
					xw.WriteElementString("COUNTRY", T21Dto.PhyCountry);
					xw.WriteEndElement();
				}
				if (Util.StringUtil.isNotBlank(T21Dto.AddrTypeMailCd))
				{
					xw.WriteStartElement("FLEET_ADDRESS");
					xw.WriteElementString("ADDRESS_TYPE", T21Dto.AddrTypeMailCd);
					if (isForIDR)
					{
						xw.WriteElementString("STREET_LINE_1", (T21Dto.MailStreetLine1.Length > 34 ? T21Dto.MailStreetLine1.Substring(0, 35) : T21Dto.MailStreetLine1));
						xw.WriteElementString("STREET_LINE_2", (T21Dto.MailStreetLine2.Trim().Length > 34 ? T21Dto.MailStreetLine2.Trim().Substring(0, 35) : T21Dto.MailStreetLine2.Trim()));
					}
					else
					{
						xw.WriteElementString("STREET_LINE_1", T21Dto.MailStreetLine1);
						xw.WriteElementString("STREET_LINE_2", T21Dto.MailStreetLine2);
					}
					xw.WriteElementString("CITY", T21Dto.MailCity);
					xw.WriteElementString("STATE", T21Dto.MailState);
					xw.WriteElementString("ZIP_CODE", T21Dto.MailZipCode);
					if (Util.StringUtil.isNotBlank(T21Dto.MailCounty))
						xw.WriteElementString("COUNTY", T21Dto.MailCounty);
					xw.WriteElementString("COUNTRY", T21Dto.MailCountry);
					xw.WriteEndElement();
				}
				// Closes the legal-name FLEET_NAME. The next call closes FLEET_ACCOUNT.
				xw.WriteEndElement();				
				xw.WriteEndElement();

				logString.AppendLine("[" + DateTime.Now.ToString() + "]" + "SUCCESS :" + 
					_iCviewDriverDailyQueryService.getRecordDetailForLog(T21Dto, logString));
				
				
				// As in the IRP writer, IDR runs stamp IDRXmlGenTs and regular runs stamp XmlGenTs
				// before the record is saved.
				if (isForIDR)
				{
					T21Dto.IDRXmlGenTs = DateTime.Now;
					_mcsCviewDriver21Dao.updateMcsCviewDriver21Dto(T21Dto);
				}
				else
				{
					T21Dto.XmlGenTs = DateTime.Now;
					_mcsCviewDriver21Dao.updateMcsCviewDriver21Dto(T21Dto);
				}
				recordCountWrittenForT21 = 1;
			}
			catch (Exception ex)
			{
				// The failure line identifies the fleet by account number, fleet number and expiry
				// date. Default values appear in it if the DTO could not be read.
				logString.AppendLine("[" + DateTime.Now.ToString() + "]" + "FAILED T0021 for Account No:" + accountNumber.ToString() +
					",fleet No.:" + fleetNumber.ToString() + " ,fleetExpiryDate: " + fleetExpiryDate.ToString());
				logString.AppendLine("Exception Message:" + ex.Message);
				logString.AppendLine("Process terminated.");
				// Only the original message is kept. The caller receives a plain Exception whose
				// text starts with a fixed prefix.
				throw new Exception("Excception while writingT21XML-" + ex.Message);
			}

			return recordCountWrittenForT21;
		}
	}
}
