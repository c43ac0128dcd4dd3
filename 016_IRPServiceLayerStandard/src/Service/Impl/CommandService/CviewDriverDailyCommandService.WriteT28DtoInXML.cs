/*
 * Writes one vehicle registration record to a caller-supplied XmlWriter as an IRP_REGISTRATION
 * element with a nested IRP_PRORATION element, and appends progress lines to a shared log
 * StringBuilder. The isForCviewCopy flag picks one of two paths. The copy path adds carrier and
 * address elements fetched through a carrier DAO and only logs. The other path stamps XmlGenTs on
 * the record and saves it back through the driver DAO. On any failure it logs the record keys and
 * a termination notice, then rethrows, so the caller decides how to stop the run.
 */
using System;
using System.Text;
using System.Xml;
using IRPDataLayer.Standard.Dao;
using Unity;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Ionic.Zip;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class CviewDriverDailyCommandService: ICommand.ICviewDriverDailyCommandService
    {
        /// <summary>
        /// Returns 1 on success; a failure always ends in a throw, so no other value is ever
        /// returned. The caller must have the writer positioned where a new element may start,
        /// because this method opens and closes its own elements.
        /// </summary>
        private int writeT28DtoInXML(McsCviewDriver28Dto T28Dto, StringBuilder logString, XmlWriter xw, bool isForCviewCopy)
        {
            // These keys are copied out before any XML is written so the catch block can name the
            // failing record. They keep 0 or empty if the failure comes before they are assigned,
            // for example when T28Dto is null.
            int irpAccountNumber = 0;
            int fleetNumber = 0;
            int fleetExpiryyear = 0;
            string vin = string.Empty;
            try
            {
                irpAccountNumber = T28Dto.IrpAccountNumber;
                fleetNumber = (int)T28Dto.FleetNumber;
                fleetExpiryyear = T28Dto.FleetExpCCYY;
                vin = T28Dto.Vin;

                // Child elements are written in a fixed order. This element stays open until the
                // second WriteEndElement below, so a failure part way through leaves a partial,
                // unclosed element in the writer.
                xw.WriteStartElement("IRP_REGISTRATION");
                xw.WriteElementString("VIN", T28Dto.Vin);
                xw.WriteElementString("TITLE_NUMBER", T28Dto.TitleNumber);
                xw.WriteElementString("TITLE_JURISDICTION", T28Dto.TitleJurisdiction);
                xw.WriteElementString("OWNER_NAME", T28Dto.OwnerName);
                xw.WriteElementString("MODEL_YEAR", T28Dto.ModelYear);
                xw.WriteElementString("MAKE", T28Dto.Make);
                xw.WriteElementString("TYPE", T28Dto.Type);
                xw.WriteElementString("MODEL",
                    T28Dto.Model);
                xw.WriteElementString("FUEL", T28Dto.Fuel);
                xw.WriteElementString("UNLADEN_WEIGHT", T28Dto.UnladenWeight.ToString());
                xw.WriteElementString("NUMBER_OF_AXLES", T28Dto.NumberOfAxles.ToString());
                xw.WriteElementString("LICENSE_PLATE_NUMBER", T28Dto.LicensePlateNumber);
                // The base country and state come from configuration, not from the record, and the
                // same jurisdiction fills both IRP_BASE_STATE and SENDING_STATE.
                xw.WriteElementString("IRP_BASE_COUNTRY", BaseConstants.BaseCountry);
                xw.WriteElementString("IRP_BASE_STATE", UtilSettings.BaseJuris);
                xw.WriteElementString("SENDING_STATE", UtilSettings.BaseJuris);
                xw.WriteElementString("VERIFICATION_SOURCE", UtilSettings.VerificationSourceValueForT0028VI3);
                // VERIFICATION_DATE reuses the registration start date rather than a verification
                // field on the record.
                xw.WriteElementString("VERIFICATION_DATE", StringUtil.ConvertToDateTime(
                    T28Dto.RegistrationStartDate).ToString(BasicFormats.DateFormat1.Trim()));
                xw.WriteElementString("UNIT_NUMBER", T28Dto.UnitNumber);
                // The current local time is used, so regenerating the same record gives a
                // different LAST_UPDATE_DATE.
                xw.WriteElementString("LAST_UPDATE_DATE",
                    DateTime.Now.ToString(BasicFormats.DateFormat1).Trim());
                // Every record is written with an INTERSTATE_FLAG of "0".
                xw.WriteElementString("INTERSTATE_FLAG", "0");
                xw.WriteElementString("IRP_STATUS_CODE", T28Dto.IrpStatusCode);
                xw.WriteElementString("IRP_STATUS_DATE",
                    StringUtil.ConvertToDateTime(T28Dto.IrpStatusDate).ToString(BasicFormats.DateFormat1.Trim()));
                xw.WriteElementString("IRP_ACCOUNT_NUMBER", T28Dto.IrpAccountNumber.ToString());
                xw.WriteElementString("IRP_FLEET_NUMBER", T28Dto.FleetNumber.ToString());
                xw.WriteElementString("REGISTRATION_START_DATE",
                    StringUtil.ConvertToDateTime(T28Dto.RegistrationStartDate)
                        .ToString(BasicFormats.DateFormat1.Trim()));
                xw.WriteElementString("REGISTRATION_EXPIRE_DATE",
                    StringUtil.ConvertToDateTime(T28Dto.RegistrationExpireDate)
                        .ToString(BasicFormats.DateFormat1.Trim()));
                xw.WriteElementString("OPERATOR_NAME", T28Dto.OperatorName);
                xw.WriteElementString("SAFETY_CARRIER", T28Dto.SafetyCarrier.ToString());
                // When the carrier id is zero or negative, the element is left out entirely. IFTA
                // below is handled differently and always emits its tag.
                if (T28Dto.IrpCarrierIdNumber > 0)
                {
                    xw.WriteElementString("IRP_CARRIER_ID_NUMBER", T28Dto.IrpCarrierIdNumber.ToString());
                }

                // A license number that converts to a positive integer is left-padded with zeros
                // to 9 characters and prefixed with the base jurisdiction. For example, "12345"
                // with jurisdiction XX becomes "XX000012345". Any other value produces an empty
                // IFTA_LICENSE_NUMBER element.
                if (StringUtil.ConvertToInt(T28Dto.IftaLicenseNumber) > 0)
                {
                    xw.WriteElementString("IFTA_LICENSE_NUMBER",
                        UtilSettings.BaseJuris + StringUtil.leftPad(T28Dto.IftaLicenseNumber, 9, '0'));
                }
                else
                {
                    xw.WriteElementString("IFTA_LICENSE_NUMBER",
                        string.Empty);
                }

                xw.WriteElementString("GVW", T28Dto.Gvw.ToString());
                xw.WriteElementString("GVW_EXPIRE_DATE",
                    StringUtil.ConvertToDateTime(T28Dto.GvwExpireDate).ToString(BasicFormats.DateFormat1.Trim()));

                // The carrier lookup is keyed by account, fleet number and the full
                // FleetExpireDate, not the FleetExpCCYY year used for logging.
                if (isForCviewCopy)
                {
                    var record = _mcsCviewDriver28CarrierDao.getMcsCviewDriver28CarrierDto(T28Dto.IrpAccountNumber,
                        (int) T28Dto.FleetNumber, T28Dto.FleetExpireDate);
                    // A missing carrier only skips these elements and writes a log line. The
                    // registration still completes and is later logged as a success.
                    if (record != null)
                    {
                        xw.WriteElementString("LEGAL_NAME", StringUtil.trimToEmpty(record.LegalName));
                        xw.WriteElementString("DBA_NAME", StringUtil.trimToEmpty(record.DbaName));
                        xw.WriteElementString("TIN", record.Tin.ToString());
                        xw.WriteElementString("CLIENT_STATUS", record.ClientStatus);
                        xw.WriteElementString("ACCOUNT_STATUS", record.AccountStatus);
                        xw.WriteElementString("FLEET_STATUS", record.FleetStatus);
                        // Physical address elements are always written, even when their values are
                        // empty.
                        xw.WriteElementString("PHY_STREET_LINE", record.PhyStreetLine1);
                        xw.WriteElementString("PHY_ZIP_CODE", record.PhyZipCode);
                        xw.WriteElementString("PHY_CITY", record.PhyCity);
                        xw.WriteElementString("PHY_COUNTY", record.PhyCounty);
                        xw.WriteElementString("PHY_STATE", record.PhyState);
                        xw.WriteElementString("PHY_COUNTRY", record.PhyCountry);
                        // Each mailing address element is emitted only when its value is not
                        // blank, and it is trimmed first.
                        if (StringUtil.isNotBlank(record.MailStreetLine1))
                        {
                            xw.WriteElementString("MAIL_STREET_LINE", StringUtil.trimToEmpty(record.MailStreetLine1));
                        }

                        if (StringUtil.isNotBlank(record.MailZipCode))
                        {
                            xw.WriteElementString("MAIL_ZIP_CODE", StringUtil.trimToEmpty(record.MailZipCode));
                        }

                        if (StringUtil.isNotBlank(record.MailCity))
                        {
                            xw.WriteElementString("MAIL_CITY", StringUtil.trimToEmpty(record.MailCity));
                        }

                        if (StringUtil.isNotBlank(record.MailCounty))
                        {
                            xw.WriteElementString("MAIL_COUNTY", StringUtil.trimToEmpty(record.MailCounty));
                        }

                        if (StringUtil.isNotBlank(record.MailState))
                        {
                            xw.WriteElementString("MAIL_STATE", StringUtil.trimToEmpty(record.MailState));
                        }

                        if (StringUtil.isNotBlank(record.MailCountry))
                        {
                            xw.WriteElementString("MAIL_COUNTRY", StringUtil.trimToEmpty(record.MailCountry));
                        }
                    }
                    else
                    {
                        logString.AppendLine("[" + DateTime.Now + "]" +
                                             "Carrier Not Found in driver table For CVIEW Intrastate T0028 file  :" +
                                             _iCviewDriverDailyQueryService.getRecordDetailForLog(T28Dto,
                                                 logString));
                    }
                }

                // Proration is nested inside the registration element. Its jurisdiction is "US"
                // followed by the base jurisdiction, the weight carried repeats the GVW, and the
                // expiry uses the fleet expire date.
                xw.WriteStartElement("IRP_PRORATION");
                xw.WriteElementString("IRP_JURISDICTION", "US" + UtilSettings.BaseJuris);
                xw.WriteElementString("IRP_WEIGHT_CARRIED", T28Dto.Gvw.ToString());
                xw.WriteElementString("IRP_WEIGHT_EXPIRE_DATE", StringUtil.ConvertToDateTime(T28Dto.FleetExpireDate)
                    .ToString(BasicFormats.DateFormat1.Trim()));
                // The first call closes IRP_PRORATION and the second closes IRP_REGISTRATION.
                xw.WriteEndElement();
                xw.WriteEndElement();
                // Only the non-copy path records XmlGenTs and persists the record. The copy path
                // leaves the stored record unchanged, so generating the copy does not affect the
                // generation stamp.
                if (!isForCviewCopy)
                {
                    logString.AppendLine("[" + DateTime.Now + "]" + "SUCCESS :" +
                                         _iCviewDriverDailyQueryService.getRecordDetailForLog(T28Dto, logString));
                    // XmlGenTs is set before the update call so that the saved row carries it.
                    T28Dto.XmlGenTs = DateTime.Now;
                    _mcsCviewDriver28Dao.updateMcsCviewDriver28Dto(T28Dto);
                }
                else
                {
                    logString.AppendLine("[" + DateTime.Now + "]" + "SUCCESS FOR CVIEW INTRASTATE :" +
                                         _iCviewDriverDailyQueryService.getRecordDetailForLog(T28Dto, logString));
                }
            }
            catch (Exception exception)
            {
                // The failure message uses the keys captured at the top, so values that were never
                // reached show as 0 or empty.
                logString.AppendLine("[" + DateTime.Now + "]" + "FAILED T0028 for Account No:" +
                                     irpAccountNumber.ToString() +
                                     ",fleet No.:" + fleetNumber.ToString() + " ,fleetExpiryyear: " +
                                     fleetExpiryyear.ToString() + ", VIN: " + vin);
                logString.AppendLine(exception.Message);
                // The log reports zero successful records regardless of how many records earlier
                // calls wrote to the same log.
                logString.AppendLine("Number of records written successfully. - " + 0.ToString());
                logString.AppendLine("Process terminated.");

                // Only the inner exception's message is carried into the new exception, prefixed
                // with this method's name.
                throw new Exception("Exception in writeT28DtoInXML:" + exception.Message);
            }

            return 1;
        }
    }
}
