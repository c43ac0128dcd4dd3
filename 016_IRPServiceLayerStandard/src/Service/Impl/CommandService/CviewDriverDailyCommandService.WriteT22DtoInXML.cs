/*
 * Writes one vehicle registration record as an IRP_REGISTRATION element into a caller-supplied
 * XmlWriter, then adds namespace attributes to a finished XML file and compresses it for delivery.
 * The isForIDR flag picks one of two layouts: it changes element names, date formats, which
 * optional elements appear and how codes are translated. writeT22DtoInXML first checks mileage and
 * weight-group rows and rejects the record with 0 before writing anything. When the element is
 * written, it stamps a generation time on the record through the DAO and returns 1. editXMLfile
 * must run on a file that has already been written and closed, and createZipFiles then looks for
 * that file in the configured output folder. A shared StringBuilder collects the log lines from
 * each step.
 */
#region Using Directives
using System;
using System.Data;
using System.Text;
using System.Xml;
using System.IO;

using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;

using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;

using IRPDataLayer.Standard.Dao;

using IRPServiceLayer.Standard.Enterprise.Service.IQuery;

using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
#endregion Using Directives

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class CviewDriverDailyCommandService : ICviewDriverDailyCommandService
    {
        /// <summary>
        /// Returns 1 when the element was written and the record was stamped. Returns 0 when the
        /// record is rejected because there are no mileage rows, because a single mileage
        /// jurisdiction equals the title jurisdiction, or because there are no weight-group rows.
        /// Any exception is logged and rethrown as a new Exception. The caller must already have an
        /// open parent element in xw, because IRP_REGISTRATION is written as its child.
        /// </summary>
        private int writeT22DtoInXML(McsCviewDriver22Dto T22Dto, StringBuilder logString, XmlWriter xw, bool isForIDR)
        {
            // Only reported in the failure log inside the catch block.
            int counter = 0;

            // These keys are copied out before any lookup, so the catch block can log them. If
            // T22Dto is null, the next assignment throws and the log shows 0, 0, 0 and an empty
            // VIN.
            int accountNumber = 0;
            short fleetNumber = 0;
            int fleetExpiryYear = 0;

            string vin = string.Empty;
            try
            {
                accountNumber = T22Dto.IrpAccountNumber;
                fleetNumber = T22Dto.FleetNumber;
                fleetExpiryYear = T22Dto.FleetExpCCYY;
                vin = T22Dto.Vin;

                // Each mileage row is one jurisdiction of the fleet for this expiry year and
                // month, and each row later becomes one IRP_PRORATION element. The expiry year and
                // month are converted to int for the query.
                DataSet Milage = _cviewDailyDao.getTrT0022_Milage(T22Dto.IrpAccountNumber, T22Dto.FleetNumber, Convert.ToInt32(T22Dto.FleetExpCCYY),
                                                Convert.ToInt32(T22Dto.FleetExpMM));
                if (Milage.Tables[0].Rows.Count > 0)
                {
                    // The rejection applies only when there is exactly one mileage jurisdiction
                    // and Type is neither FT nor ST, compared case-insensitively. For example, one
                    // row "KS" with title jurisdiction "KS" and Type "TR" returns 0. The same data
                    // with Type "FT" goes on to be written.
                    if (Milage.Tables[0].Rows.Count == 1 && !StringUtil.equalsIgnoreCaseOr(T22Dto.Type, new[] { "FT", "ST" }))
                    {
                        // The cell is compared as an object against the string, so the match is
                        // exact and case-sensitive, and a DBNull cell never matches.
                        if (Milage.Tables[0].Rows[0]["IRP_JURISDICTION"].Equals(T22Dto.TitleJurisdiction))
                        {
                            logString.AppendLine("[" + DateTime.Now.ToString() + "]FAILED: Milage Jurisdiction is same as Title Jurisdiction for Account#" +
                                                 T22Dto.IrpAccountNumber + "Fleet# " + T22Dto.FleetNumber.ToString() +
                                                 "FleetExpYear#" + T22Dto.FleetExpCCYY + "FleetExpMonth#" + T22Dto.FleetExpMM);
                            return 0;
                        }
                    }
                    // The weight-group rows decide whether the record is written at all, and they
                    // also supply a default weight for each proration further down.
                    DataSet WgtGrp = _cviewDailyDao.getTrT0022_WeightGrp(T22Dto.IrpAccountNumber, T22Dto.FleetNumber,
                                                                       T22Dto.WgtGroupNbr);
                    if (WgtGrp.Tables[0].Rows.Count > 0)
                    {
                        

                        // Nothing has been written to xw before this point, so a rejected record
                        // leaves no partial element. From here on, the order of the writes is the
                        // element order in the output.
                        xw.WriteStartElement("IRP_REGISTRATION");
                        // For IDR Account
                        if (isForIDR)
                        {
                            // In the IDR layout TRANSACTION_ID is always emitted, empty when the
                            // ID converts to blank text.
                            if (StringUtil.isNotBlank(T22Dto.TransactionID.ToString()))
                            {
                                xw.WriteElementString("TRANSACTION_ID", T22Dto.TransactionID.ToString());
                            }
                            else
                            {

                                xw.WriteElementString("TRANSACTION_ID", string.Empty);
                            }
                        }

                        xw.WriteElementString("VIN", T22Dto.Vin);
						
                        // For IDR Account
                        if (isForIDR)
                        {
                            // The value is the same in both layouts; only the element name
                            // differs.
                            xw.WriteElementString("VEHICLE_TITLE_NUMBER", T22Dto.TitleNumber);
                        }
                        else
                        {
                            xw.WriteElementString("TITLE_NUMBER", T22Dto.TitleNumber);
					    }
					
                        xw.WriteElementString("TITLE_JURISDICTION", T22Dto.TitleJurisdiction);

                        if (isForIDR)
                        {
                            // In the IDR layout a blank owner name is replaced by the business
                            // name of the enterprise client looked up by account number. If no
                            // client is found, the blank owner name is written as it is.
                            if (StringUtil.isBlank(T22Dto.OwnerName))
                            {
                                EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(T22Dto.IrpAccountNumber);

                                if (entClientDto != null)
                                {
                                    xw.WriteElementString("OWNER_NAME", entClientDto.bussClient.BussName);
                                }
                                else
                                {
                                    xw.WriteElementString("OWNER_NAME", T22Dto.OwnerName);
                                }
                          
                            }
                            else
                            {
                                xw.WriteElementString("OWNER_NAME", T22Dto.OwnerName);

                            }
                            
                        }
                        else
                        {
                            xw.WriteElementString("OWNER_NAME", T22Dto.OwnerName);

                        }

                        xw.WriteElementString("MODEL_YEAR", T22Dto.ModelYear);
                        xw.WriteElementString("MAKE", T22Dto.Make);
                        if (isForIDR)
                        {
                            // The body type code is translated through a table indexed by Type:
                            // CHBodyStyle for IDR and BodyStyle otherwise.
                            xw.WriteElementString("TYPE", Constants.CHBodyStyle[T22Dto.Type]);
                        }
                        else
                        {
                            xw.WriteElementString("TYPE", Constants.BodyStyle[T22Dto.Type]);
                        }
				
                        // MODEL is always written empty, in both layouts.
                        xw.WriteElementString("MODEL", string.Empty);
                        if(isForIDR)
						{
							// IDR output translates the fuel code through the IDR fuel-code
							// mapping; the other layout writes the stored code unchanged.
							xw.WriteElementString("FUEL", Constants.AppUtil.getSaferCodesForFuelTypeForIDR(T22Dto.Fuel));
						}
                        else
                        {
                            xw.WriteElementString("FUEL", T22Dto.Fuel);
                        }
                        xw.WriteElementString("UNLADEN_WEIGHT", T22Dto.UnladenWeight.ToString());
                        xw.WriteElementString("NUMBER_OF_AXLES", T22Dto.NumberOfAxles.ToString());


                        // For IDR Account
                        if (!isForIDR)
                        {
                            // The non-IDR layout always writes LICENSE_PLATE_NUMBER and falls back
                            // to the temporary registration ID when the plate is blank. The IDR
                            // layout omits the element when the plate is blank and writes
                            // TEMP_REG_ID instead, further down.
                            if (StringUtil.isNotBlank(T22Dto.LicensePlateNumber))
                            {
                                xw.WriteElementString("LICENSE_PLATE_NUMBER", T22Dto.LicensePlateNumber);
                            }
                            else
                            {

                                xw.WriteElementString("LICENSE_PLATE_NUMBER", T22Dto.TempRegID);
                            }
                        }
                        else
                        {
                            if (StringUtil.isNotBlank(T22Dto.LicensePlateNumber))
                            {
                                xw.WriteElementString("LICENSE_PLATE_NUMBER", T22Dto.LicensePlateNumber);
                            }
                        }

                        // Base state and sending state both come from the configured base
                        // jurisdiction, and the verification source is fixed as "IRP".
                        xw.WriteElementString("IRP_BASE_COUNTRY", BaseConstants.BaseCountry);
                        xw.WriteElementString("IRP_BASE_STATE", UtilSettings.BaseJuris);
                        xw.WriteElementString("SENDING_STATE", UtilSettings.BaseJuris);
                        xw.WriteElementString("VERIFICATION_SOURCE", "IRP");

                        if (isForIDR)
                        {
                            // Both layouts format the registration start date with DateFormat1.
                            // IDR parses it through StringUtil.ConvertToDateTime, while the other
                            // layout uses Convert.ToDateTime.
                            xw.WriteElementString("VERIFICATION_DATE", StringUtil.ConvertToDateTime(T22Dto.RegistrationStartDate).ToString(BasicFormats.DateFormat1).Trim());
                        }
                        else
                        {
                            xw.WriteElementString("VERIFICATION_DATE", Convert.ToDateTime(T22Dto.RegistrationStartDate).ToString(BasicFormats.DateFormat1.Trim()));

                        }
                        xw.WriteElementString("UNIT_NUMBER", T22Dto.UnitNumber);

                        if (isForIDR)
                        {
                            // IDR writes the current time converted to UTC. The quoted literals in
                            // the pattern keep the '-', ':', 'T' and 'Z' characters fixed whatever
                            // the culture, so the output has the shape
                            // year-month-dayThour:minute:secondZ. The other layout writes local
                            // time in DateFormat1.
                            xw.WriteElementString("LAST_UPDATE_DATE", (StringUtil.ConvertToDateTime(System.DateTime.Now).ToUniversalTime()).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'").Trim());
                        }
                        else
                        {
                            xw.WriteElementString("LAST_UPDATE_DATE", System.DateTime.Now.ToString(BasicFormats.DateFormat1).Trim());

                        }

                        // INTERSTATE_FLAG is the constant "1" for every record.
                        xw.WriteElementString("INTERSTATE_FLAG", "1");
                        xw.WriteElementString("IRP_STATUS_CODE", T22Dto.IrpStatusCode);

                        if (isForIDR)
                        {
                            // ToUniversalTime treats a DateTime whose Kind is Unspecified as local
                            // time, so the status date is shifted by the server's UTC offset.
                            xw.WriteElementString("IRP_STATUS_DATE", (StringUtil.ConvertToDateTime(T22Dto.IrpStatusDate).ToUniversalTime()).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'").Trim());
                        }
                        else
                        {
                            xw.WriteElementString("IRP_STATUS_DATE", StringUtil.ConvertToDateTime(T22Dto.IrpStatusDate).ToString(BasicFormats.DateFormat1.Trim()));

                        }

                        xw.WriteElementString("IRP_ACCOUNT_NUMBER", T22Dto.IrpAccountNumber.ToString());
                        xw.WriteElementString("IRP_FLEET_NUMBER", T22Dto.FleetNumber.ToString());


                        if (isForIDR)
                        {
                            // IDR calls the period EFFECTIVE_DATE/EXPIRE_DATE and takes the end
                            // from FleetExpireDate. RegistrationExpireDate appears in IDR output
                            // only as ENFORCEMENT_DATE, further down.
                            xw.WriteElementString("EFFECTIVE_DATE", StringUtil.ConvertToDateTime(T22Dto.RegistrationStartDate).ToString(BasicFormats.DateFormat1.Trim()));
                            xw.WriteElementString("EXPIRE_DATE", StringUtil.ConvertToDateTime(T22Dto.FleetExpireDate).ToString(BasicFormats.DateFormat1.Trim()));
                        }
                        else
                        {
                            // The non-IDR layout reports the registration's own start and expiry
                            // dates under the REGISTRATION_ names.
                            xw.WriteElementString("REGISTRATION_START_DATE", StringUtil.ConvertToDateTime(T22Dto.RegistrationStartDate).ToString(BasicFormats.DateFormat1.Trim()));
                            xw.WriteElementString("REGISTRATION_EXPIRE_DATE", StringUtil.ConvertToDateTime(T22Dto.RegistrationExpireDate).ToString(BasicFormats.DateFormat1.Trim()));

                        }
                        
                        xw.WriteElementString("OPERATOR_NAME", T22Dto.OperatorName);

                        

                        if (isForIDR)
                        {
                            // The same SafetyCarrier value is written under an IDR-specific or a
                            // standard element name.
                            xw.WriteElementString("SAFETY_USDOT", T22Dto.SafetyCarrier.ToString());
                        }
                        else
                        {
                            xw.WriteElementString("SAFETY_CARRIER", T22Dto.SafetyCarrier.ToString());

                        }

                        // For IDR Account
                        if (T22Dto.IrpCarrierIdNumber > 0)
                        {
                            // The carrier ID element is emitted only when the number is positive;
                            // zero or a negative number omits it in both layouts.
                            if (isForIDR)
                            {
                                xw.WriteElementString("CARRIER_USDOT", T22Dto.IrpCarrierIdNumber.ToString());
                            }
                            else
                            {
                                xw.WriteElementString("IRP_CARRIER_ID_NUMBER", T22Dto.IrpCarrierIdNumber.ToString());
                            }
                        }
						
						if (!isForIDR)
						{
							 // The IFTA number is checked by its integer value. When it is
							 // positive, the base jurisdiction is prefixed to the number
							 // left-padded with zeros to nine characters, so 12345 becomes the
							 // base jurisdiction followed by 000012345. Otherwise the element is
							 // written empty.
							 if (StringUtil.ConvertToInt(T22Dto.IftaLicenseNumber) > 0)
							{
								xw.WriteElementString("IFTA_LICENSE_NUMBER", UtilSettings.BaseJuris + StringUtil.leftPad(T22Dto.IftaLicenseNumber, 9, '0'));
							}
							else
							{
								xw.WriteElementString("IFTA_LICENSE_NUMBER", string.Empty);
							}
                            // In the non-IDR layout GVW sits at registration level. IDR writes GVW
                            // inside each proration instead.
                            xw.WriteElementString("GVW", T22Dto.Gvw.ToString());
						}
                        

                        // GVW_EXPIRE_DATE is written in both layouts from GvwExpireDate.
                        xw.WriteElementString("GVW_EXPIRE_DATE", StringUtil.ConvertToDateTime(T22Dto.GvwExpireDate).ToString(BasicFormats.DateFormat1.Trim()));

                        if (isForIDR)
                        {
                            // ENFORCEMENT_DATE uses the registration expiry date.
                            xw.WriteElementString("ENFORCEMENT_DATE", StringUtil.ConvertToDateTime(T22Dto.RegistrationExpireDate).ToString(BasicFormats.DateFormat1.Trim()));

                            // TEMP_REG_ID appears only when the plate is blank and a temporary ID
                            // exists. This mirrors the IDR plate branch above, so at most one of
                            // the two identifiers is emitted.
                            if (StringUtil.isBlank(T22Dto.LicensePlateNumber) && StringUtil.isNotBlank(T22Dto.TempRegID))
                            {
                                xw.WriteElementString("TEMP_REG_ID", T22Dto.TempRegID);
                            }
                        }

                        // One IRP_PRORATION element is written per mileage row, in row order.
                        for (int k = 0; k < Milage.Tables[0].Rows.Count; k++)
                        {
                            string jur = Milage.Tables[0].Rows[k]["IRP_JURISDICTION"].ToString();
                            xw.WriteStartElement("IRP_PRORATION");
                            // Raw codes become country-prefixed codes. NL becomes CANF. Codes in
                            // the first list get CA ("QC" becomes "CAQC"), and codes in the second
                            // list get MX ("DF" becomes "MXDF"). Any other value gets US ("TX"
                            // becomes "USTX"), except "--" or an empty value, which become USKS.
                            // The switch matches the untrimmed value, so a code with trailing
                            // spaces falls to the default branch.
                            switch (jur)
                            {
                                case "NL":
                                    xw.WriteElementString("IRP_JURISDICTION", "CANF");
                                    break;
                                case "AB":
                                case "BC":
                                case "MB":
                                case "NB":
                                case "NT":
                                case "NS":
                                case "NU":
                                case "ON":
                                case "PE":
                                case "QC":
                                case "PQ":
                                case "SN":
                                case "SK":
                                case "YT":
                                    xw.WriteElementString("IRP_JURISDICTION", "CA" + jur.Trim());
                                    break;
                                case "AG":
                                case "BN":
                                case "BS":
                                case "CH":
                                case "CI":
                                case "CL":
                                case "CP":
                                case "CS":
                                case "DF":
                                case "DG":
                                case "GE":
                                case "GJ":
                                case "HD":
                                case "JA":
                                case "MC":
                                case "MR":
                                case "MX":
                                case "NA":
                                case "OA":
                                case "PU":
                                case "QE":
                                case "QI":
                                case "SI":
                                case "SL":
                                case "SO":
                                case "TA":
                                case "TB":
                                case "TL":
                                case "VC":
                                case "YU":
                                case "ZA":

                                    xw.WriteElementString("IRP_JURISDICTION", "MX" + jur.Trim());

                                    break;

                                default:
                                    if (jur == "--" || jur == string.Empty)
                                    {
                                        xw.WriteElementString("IRP_JURISDICTION", "USKS");
                                    }
                                    else
                                    {
                                        xw.WriteElementString("IRP_JURISDICTION", "US" + jur.Trim());
                                    }

                                    break;
                            }

                            // The weight for the jurisdiction is built in stages. It starts empty
                            // and takes a value from the weight-group rows. A single
                            // jurisdiction-specific weight row then overrides it. Finally, the
                            // record's Gvw is used if the result converts to 0.
                            string IRP_WEIGHT_CARRIED = string.Empty;

                            if (WgtGrp.Tables[0].Rows.Count > 0)
                            {
                                // Each weight-group row overwrites the value, so for jurisdictions
                                // other than QC the last row's value is kept.
                                for (int m = 0; m < WgtGrp.Tables[0].Rows.Count; m++)
                                {
                                    // For QC the value is CombinedAxles from the record when it is
                                    // positive. Otherwise the code looks up the vehicle supplement
                                    // by account, fleet, expiry, supplement number and VIN, then
                                    // looks up the vehicle by VehID and SeqNo. If either lookup
                                    // returns null, the value is left unchanged.
                                    if (jur == "QC")
                                    {
                                        if (T22Dto.CombinedAxles > 0)
                                        {
                                            IRP_WEIGHT_CARRIED = T22Dto.CombinedAxles.ToString();
                                        }
                                        else
                                        {
                                            VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.getVehicleSuppByVinId(T22Dto.IrpAccountNumber, T22Dto.FleetNumber, T22Dto.FleetExpCCYY, T22Dto.FleetExpMM, T22Dto.SupNbr, T22Dto.Vin);
                                            if (vehicleSupplementDto != null)
                                            {
                                                VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(vehicleSupplementDto.VehID, vehicleSupplementDto.SeqNo);
                                                if (vehicleDto != null)
                                                {
                                                    IRP_WEIGHT_CARRIED = vehicleDto.CombinedAxles.ToString();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // When the jurisdiction's country code is CA, the kilogram
                                        // maximum is converted to pounds and rounded half away
                                        // from zero. For example, 10000 kg times 2.20462262 gives
                                        // 22046.2262, which becomes 22046. A blank kilogram cell
                                        // leaves the value unchanged. Other countries copy the
                                        // pound column as text.
                                        if (StringUtil.equalsIgnoreCase(Constants.AppUtil.getCountryCode(jur), "CA"))
                                        {
                                            if (WgtGrp.Tables[0].Rows.Count > 0 && StringUtil.isNotBlank(WgtGrp.Tables[0].Rows[m]["MAX_GROSS_WGT_KGS"].ToString()))
                                            {
                                                IRP_WEIGHT_CARRIED = Math.Round(StringUtil.ConvertToInt(WgtGrp.Tables[0].Rows[m]["MAX_GROSS_WGT_KGS"].ToString()) * 2.20462262M, MidpointRounding.AwayFromZero).ToString();
                                            }
                                        }
                                        else
                                        {
                                            IRP_WEIGHT_CARRIED = WgtGrp.Tables[0].Rows[m]["MAX_GROSS_WGT_LBS"].ToString();
                                        }
                                    }
                                }
                            }

                            // The jurisdiction-specific weight is queried with the raw code, not
                            // the prefixed one. Zero rows keep the weight-group value. One row
                            // overrides it using the same QC, CA and pound rules. More than one
                            // row skips the jurisdiction.
                            DataSet Weight = _cviewDailyDao.getTrT0022_Weight(T22Dto.IrpAccountNumber, T22Dto.FleetNumber,
                                                                            T22Dto.WgtGroupNbr, jur);
                            if (Weight.Tables[0].Rows.Count == 1)
                            {
                                for (int m = 0; m < Weight.Tables[0].Rows.Count; m++)
                                {
                                    if (jur == "QC")
                                    {
                                        if (T22Dto.CombinedAxles > 0)
                                        {
                                            IRP_WEIGHT_CARRIED = T22Dto.CombinedAxles.ToString();
                                        }
                                        else
                                        {
                                            VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.getVehicleSuppByVinId(T22Dto.IrpAccountNumber, T22Dto.FleetNumber, T22Dto.FleetExpCCYY, T22Dto.FleetExpMM, T22Dto.SupNbr, T22Dto.Vin);
                                            if (vehicleSupplementDto != null)
                                            {
                                                VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(vehicleSupplementDto.VehID, vehicleSupplementDto.SeqNo);
                                                if (vehicleDto != null)
                                                {
                                                    IRP_WEIGHT_CARRIED = vehicleDto.CombinedAxles.ToString();                                                    
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (StringUtil.equalsIgnoreCase(Constants.AppUtil.getCountryCode(jur), "CA"))
                                        {
                                            if (Weight.Tables[0].Rows.Count > 0 && !StringUtil.isBlank(Weight.Tables[0].Rows[m]["WGT_KGS"].ToString()))
                                            {
                                                // This conversion uses Math.Round's default midpoint
                                                // rule, which rounds to even.
                                                IRP_WEIGHT_CARRIED = Math.Round(StringUtil.ConvertToInt(Weight.Tables[0].Rows[m]["WGT_KGS"].ToString()) * 2.20462262M).ToString();

                                            }

                                        }
                                        else
                                        {
                                            IRP_WEIGHT_CARRIED = Weight.Tables[0].Rows[m]["WGT_LBS"].ToString();
                                        }


                                    }


                                }
                            }
                            else if (Weight.Tables[0].Rows.Count > 1)
                            {
                                // The record is not rejected in this case; only this proration is
                                // cut short, and the method can still return 1.
                                logString.AppendLine("[" + DateTime.Now.ToString() + "]FAILED: Too Many Records for Weight for Account#" +
                                                     T22Dto.IrpAccountNumber + "Fleet# " + T22Dto.FleetNumber.ToString() +
                                                     "WeightGroup#" + T22Dto.WgtGroupNbr + "Jur#" + jur);

                                // The open IRP_PRORATION is closed before continue, so the writer
                                // stays balanced. The skipped element contains only
                                // IRP_JURISDICTION.
                                xw.WriteEndElement();
                                continue;
                            }

                            // When the resolved weight converts to 0, the record's Gvw is used
                            // instead. For example, a jurisdiction with no weight row and a blank
                            // weight-group kilogram cell falls back to Gvw.
                            if (StringUtil.ConvertToLongInt(IRP_WEIGHT_CARRIED) == 0)
                            {
                                IRP_WEIGHT_CARRIED = T22Dto.Gvw.ToString();
                            }
                            // For IDR Accounts
                            if (isForIDR)
                            {
                                // IDR reports the same value as both CGVW and GVW.
                                xw.WriteElementString("CGVW", IRP_WEIGHT_CARRIED.Trim());
                                xw.WriteElementString("GVW", IRP_WEIGHT_CARRIED.Trim());
                            }
                            else
                            {
                                xw.WriteElementString("IRP_WEIGHT_CARRIED", IRP_WEIGHT_CARRIED.Trim());
                            }
                           

                            if (!isForIDR)
                            {
                                // Only the non-IDR layout gives each proration an expiry date, and
                                // it uses the fleet expiry date.
                                xw.WriteElementString("IRP_WEIGHT_EXPIRE_DATE",
                                                  StringUtil.ConvertToDateTime(T22Dto.FleetExpireDate).ToString(BasicFormats.DateFormat1.Trim()));
                            }

                            // Write end element for IRP_PRORATION
                            xw.WriteEndElement();
                        }

                        // Write end element for IRP_REGISTRATION
                        xw.WriteEndElement();

                        // The success line is built by the query service from the record and the
                        // current log buffer.
                        logString.AppendLine("[" + DateTime.Now + "]SUCCESS :" + _iCviewDriverDailyQueryService.getRecordDetailForLog(T22Dto, logString));
                        // Each layout stamps its own timestamp field, IDRXmlGenTs or XmlGenTs,
                        // before the record is saved. A record written in one layout therefore
                        // does not get the other layout's timestamp.
                        if (isForIDR)
                        {
                            T22Dto.IDRXmlGenTs = DateTime.Now;
                            _mcsCviewDriver22Dao.updateMcsCviewDriver22Dto(T22Dto);
                        }
                        else
                        {
                            T22Dto.XmlGenTs = DateTime.Now;
                            _mcsCviewDriver22Dao.updateMcsCviewDriver22Dto(T22Dto);
                        }
                    }
                    else
                    {
                        // A fleet with mileage but no weight-group rows is rejected with 0, and
                        // nothing is written to xw.
                        logString.AppendLine("[" + DateTime.Now +
                                             "]FAILED: No data found in Weight group for Account#" +
                                             T22Dto.IrpAccountNumber + "Fleet# " + T22Dto.FleetNumber.ToString()
                                             + "WeightGroup#" +
                                             T22Dto.WgtGroupNbr + " ");
                        return 0;
                    }
                }
                else
                {
                    // The blank line separates this failure from earlier log entries.
                    logString.AppendLine(" ");
                    logString.AppendLine("[" + DateTime.Now + "]FAILED: No data found in Milage for Account#" +
                                         T22Dto.IrpAccountNumber + "Fleet# " + T22Dto.FleetNumber +
                                         "FleetExpYear#" + T22Dto.FleetExpCCYY + "FleetExpMonth#" + T22Dto.FleetExpMM);
                    return 0;
                }
            }
            catch (Exception e)
            {
                // The catch logs the keys captured before the lookups, because the record may have
                // been the cause of the failure.
                logString.AppendLine("[" + DateTime.Now + "]FAILED T0022 for Account No:" + accountNumber + ",fleet No.:" +
                                     fleetNumber + " ,fleetExpiryyear: " + fleetExpiryYear + ", VIN: " + vin);
                logString.AppendLine(e.Message);
                logString.AppendLine("Number of records written successfully. - " + counter.ToString());
                logString.AppendLine("Process terminated.");

                // The new exception carries only the original message text, so callers see this
                // wrapper type and message.
                throw new Exception("Exception in writeT22DtoInXML:" + e.Message);
            }
            return 1;
        }

        /// <summary>
        /// Reads the whole file and replaces every attribute-free "&lt;transType&gt;" start tag
        /// with one that carries namespace attributes, then writes the result to path. Closing tags
        /// start with "&lt;/" and are not matched. If the tag is absent, the text is written back
        /// unchanged. If the file does not exist, nothing is done.
        /// </summary>
        private void editXMLfile(FileInfo fileInfo, string transType, string path, bool isForIDR)
        {
            // Open buffer for reading
            if (fileInfo.Exists)
            {
                // The reader is closed before the writer opens, so path may be the same file that
                // was just read.
                StreamReader streamReader = new StreamReader(fileInfo.FullName);
                string xmlCache = streamReader.ReadToEnd();

                //Add schema attributes to generated xml file
                string xmlData = "";
                // For IDR Account
                if (isForIDR)
                {
                    // IDR output gets only a default namespace, built from transType with a V1
                    // suffix.
                    xmlData = xmlCache.Replace("<" + transType + ">", 
                                        "<" + transType + " xmlns=\"http://www.irpdata.org/namespaces/" + transType + "V1\">");
                }
                else
                {
                    // When the configured SAFERSCHEMA setting is "Y", T0022 gets a V3 schema
                    // location, T0028 takes its version from SaferVersion.T0028, and any other
                    // type gets V1. Without the setting, the root gets an xsi declaration and a
                    // schema location but no default namespace.
                    if (UtilSettings.SAFERSCHEMA == "Y")
                    {
                        if (StringUtil.equalsIgnoreCaseOr(transType, new[] { "T0022" }))
                        {
                            xmlData = xmlCache.Replace("<" + transType + ">",
                                "<" + transType + " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"  xsi:schemaLocation=\"http://www.safersys.org/namespaces/" + transType + "V3 " +
                                transType + "V3.xsd\"  xmlns=\"http://www.safersys.org/namespaces/" + transType + "V1\">");

                        }
                        else if (StringUtil.equalsIgnoreCaseOr(transType, new[] { "T0028" }))
                        {

                            xmlData = xmlCache.Replace("<" + transType + ">",
                                "<" + transType + " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"  xsi:schemaLocation=\"http://www.safersys.org/namespaces/" + transType + SaferVersion.T0028 + " " +
                                transType + SaferVersion.T0028 + ".xsd\"  xmlns=\"http://www.safersys.org/namespaces/" + transType + SaferVersion.T0028 + "\">");

                        }
                        else
                        {
                            xmlData = xmlCache.Replace("<" + transType + ">",
                                                   "<" + transType + " xmlns=\"http://www.safersys.org/namespaces/" + transType + "V1\"" +
                                                   " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" " +
                                                   "xsi:schemaLocation=\"http://www.safersys.org/namespaces/" + transType + "V1 " + transType + "V1.xsd\">");

                        }
                    }
                    else
                    {
                        xmlData = xmlCache.Replace("<" + transType + ">",
                        "<" + transType + " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" " +
                        "xsi:schemaLocation=\"http://www.jalrinex.com/namespaces/ " + transType + "V1.xsd\">");
                    }
                }
                

                streamReader.Close();
                streamReader.Dispose();

                // This constructor creates or overwrites the file at path and writes UTF-8.
                StreamWriter streamWriter = new StreamWriter(path);
                streamWriter.Write(xmlData);
                streamWriter.Flush();
                streamWriter.Close();
                streamWriter.Dispose();
            }
        }

        /// <summary>
        /// Zips a generated XML file into the matching output folder tree. With isForIDR set, it
        /// does nothing at all. The folder is CVIEW_INTRASTATE when isT0028ForCview is set,
        /// INTRASTATE for a T0028 transaction, and IRP otherwise. For example, transaction "T0022"
        /// with the flag off resolves to the IRP folder.
        /// </summary>
        private void createZipFiles(String filename, StringBuilder logString, StringBuilder logFilesString, String transaction, bool isForIDR, bool isT0028ForCview = false)
        {
            
            bool isFileCompressed = false;
            string zipFile = string.Empty;
            
            // For IDR Account
            if (!isForIDR)
            {
                try
                {
                    // isT0028ForCview takes priority, so a T0028 transaction with the flag set
                    // goes to CVIEW_INTRASTATE rather than INTRASTATE.
                    string outputFolder = isT0028ForCview ? "CVIEW_INTRASTATE" : (StringUtil.equalsIgnoreCase(transaction, "T0028") ? "INTRASTATE" : "IRP");
                    string fileSearchPath = _ConfigManager.getProperty("outPutFiles", "output.path") +
                                            "CviewDaily\\" + outputFolder + "\\" + UtilSettings.XmlFileFolderName + "\\";

                    FileInfo xmlFile = new FileInfo(fileSearchPath + "\\\\" + filename);

                    /*Check if a xml file with processing name exists!!*/
                    if (xmlFile.Exists)
                    {
                        // The flag is set before zipping. If any later step throws, the catch
                        // block clears it so the success lines are not logged.
                        isFileCompressed = true;
                        logString.AppendLine(string.Empty);
                        logString.AppendLine("Proceeding for Compressing file: " + filename);

                        DirectoryInfo xmlDirectory = new DirectoryInfo(fileSearchPath);
                        if (xmlDirectory.Exists)
                        {

                            string zipFilePath = _ConfigManager.getProperty("outPutFiles", "output.path") +
                                              "CviewDaily\\" + outputFolder + "\\" + UtilSettings.ZipFilesFolderName + "\\";

                            string mainFrameFilesFolderName = _ConfigManager.getProperty("outPutFiles", "output.path") +
                                              "CviewDaily\\" + UtilSettings.MainFrameFilesFolderName + "\\";


                            DirectoryInfo zipFileDirectory = new DirectoryInfo(zipFilePath);
                            
                            DirectoryInfo mainFrameFilesFolder = new DirectoryInfo(mainFrameFilesFolderName);

                            if (!zipFileDirectory.Exists) zipFileDirectory.Create();

                            // Every ".xml" is removed, case-sensitively, before the zip extension
                            // is added. For example, "abc.xml" becomes "abc" plus the ZIP
                            // extension.
                            zipFile = filename.Replace(".xml", string.Empty) + FileFormats.ZIP;
                            Constants.AppUtil.AddFileToZip(zipFilePath + zipFile, xmlFile.FullName);

                            // The extra copy to the shared mainframe folder is made only for T0022
                            // and only when the configured UseSendFileAPI setting is "Y".
                            // File.Copy without overwrite throws if that zip already exists, and
                            // the catch reports this as a compression failure.
                            if (StringUtil.equalsIgnoreCase(UtilSettings.UseSendFileAPI, "Y") && StringUtil.equalsIgnoreCase(transaction, "T0022"))
                            {
                                if (!mainFrameFilesFolder.Exists)
                                {
                                    mainFrameFilesFolder.Create();
                                }

                                File.Copy(zipFilePath + zipFile, mainFrameFilesFolderName + zipFile);
                            }
                        }
                    }


                }
                catch (Exception e)
                {
                    logString.AppendLine("Exception while compressing file: " + filename + ". Exception: " + e.Message);
                    isFileCompressed = false;
                }

                /*If File has been zipped successfully, add it to Processing.log file!!*/
                if (isFileCompressed)
                {
                    // On success, logString gets the progress line and logFilesString gets the
                    // archive entry naming the zip.
                    logString.AppendLine("Compressing file: " + filename + " successfully completed.");
                    logFilesString.AppendLine(filename + " file compressed and added to archive : " + zipFile);

                    logString.AppendLine(string.Empty);
                }
            }
        }
    }
}
