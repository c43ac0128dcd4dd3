/*
 * Builds XML search responses for permits, one found by a USDOT number and one by a permit number,
 * and supplies code-table, permit-type and session helpers for the permit layer. Both XML builders
 * append one element per line to a StringBuilder. They read account, permit and vehicle data
 * through the data-access factory and the service locator, split the stored route string into
 * origin and destination, and fill truck and trailer fields from the first two vehicles of each
 * permit. The dictionary properties and lookup methods read code tables and permit types for the
 * base jurisdiction, choosing French or English text from the session's language preference. Every
 * member is static and the class keeps no state of its own; CreateSessionObejct stores its list in
 * the HTTP session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenUtil.Util.OO;
using GenUtil.Util;
using GenServiceLayer.service;
using GenDataLayer.Dao;
using PermitDataLayer.Dao;
using GenServiceLayer;
using PermitServiceLayer.Service;
using System.Web;
using GenUtil.Dto.OO;
using System.Text;
using GenUtil.Dto;
using PermitDataLayer;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using GenOutBound;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;

namespace PermitServiceLayer.Util
{
    /// <summary>
    /// Static helper class with no fields; each call reads current data from the services again, so
    /// nothing is cached between calls.
    /// </summary>
    public class PermitServiceUtil
    {
        /// <summary>
        /// Returns a CVIEWPermitSearch document for a USDOT number. It finds the account, reads
        /// that account's address with type "P", and lists the permits for the address's account
        /// number. The carrier and address elements are written once, followed by one Permit
        /// element per permit. When no account matches, the same header elements are written empty
        /// with an N validation flag and a single empty Permit element, so the root element is
        /// present in both cases.
        /// </summary>
        public static String getXMLForUSDOTNumbet(int usdotNbr)
        {
            StringBuilder strBldr = new StringBuilder();
            // A null result from this lookup sends the method to the else branch; any other result
            // is treated as a found account.
            ODAccountDao accountDao = odowDaoFactory.getAccountDao();
            ODAccountDto odAccDto = accountDao.getDtoForAccCliUsdot(-1
                                                                    , -1
                                                                    , usdotNbr
                                                                    , "");
            strBldr.Append("<CVIEWPermitSearch>");
            strBldr.Append(Environment.NewLine);
            if (odAccDto != null)
            {
                // The permit list is requested with the account number taken from the address
                // record, not directly from the account record.
                ODClientAddrDto odClientAddrDto = accountDao.getAddressDetail(odAccDto.AccountNbr
                                                                   , "P");
                // An empty permit list still gives the full header with ValidationFlag Y, but no
                // Permit element.
                List<ODWebServiceDto> odWebServiceDtoForUsdot = odowServiceLocator.getODWebService().getPermitsForCan(odClientAddrDto.getAccountNbr());

                // Values are escaped before they are concatenated into the markup.
                strBldr.Append("<USDOT>" + System.Security.SecurityElement.Escape(Convert.ToString(odAccDto.getUSDOTNo())) + "</USDOT>");
                strBldr.Append(Environment.NewLine);
                // Y is written only in this branch, that is, only when an account row matched the
                // USDOT number.
                strBldr.Append("<ValidationFlag>Y</ValidationFlag>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<HAULER_NAME>" + System.Security.SecurityElement.Escape(Convert.ToString(odAccDto.getCarrierName())) + "</HAULER_NAME>");
                strBldr.Append(Environment.NewLine);
                // The TIN is written with nothing between it and the closing tag.
                strBldr.Append("<FEDERALID>" + System.Security.SecurityElement.Escape(Convert.ToString(odAccDto.getTIN())) + "</FEDERALID>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<STATE>" + System.Security.SecurityElement.Escape(Convert.ToString(odClientAddrDto.getJur())) + "</STATE>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<CITY>" + System.Security.SecurityElement.Escape(Convert.ToString(odClientAddrDto.getCity())) + "</CITY>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<STREET_ADDR>" + System.Security.SecurityElement.Escape(Convert.ToString(odClientAddrDto.getAddrlineOne())) + "</STREET_ADDR>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<ZIP_CODE>" + System.Security.SecurityElement.Escape(Convert.ToString(odClientAddrDto.getZip())) + "</ZIP_CODE>");
                strBldr.Append(Environment.NewLine);
                foreach (ODWebServiceDto odwsDto in odWebServiceDtoForUsdot)
                {
                    strBldr.Append("<Permit>");
                    strBldr.Append(Environment.NewLine);
                    // Convert.ToString turns a null value into an empty string, so a missing
                    // permit field yields an empty element rather than an exception.
                    strBldr.Append("<PERMIT_ID_NUMBER>" + Convert.ToString(odwsDto.getPERMIT_ID_NUMBER()) + "</PERMIT_ID_NUMBER>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<PERMIT_START_DATE>" + Convert.ToString(odwsDto.getPERMIT_START_DATE()) + "</PERMIT_START_DATE>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<PERMIT_EXPIRE_DATE>" + Convert.ToString(odwsDto.getPERMIT_EXPIRE_DATE()) + "</PERMIT_EXPIRE_DATE>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<USDOT>" + Convert.ToString(odwsDto.getUSDOTNO()) + "</USDOT>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<PERMIT_TYPE>" + Convert.ToString(odwsDto.getPERMIT_TYPE()) + "</PERMIT_TYPE>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<PERMIT_RESTRICTION>" + Convert.ToString(odwsDto.getPERMIT_RESTRICTION()) + "</PERMIT_RESTRICTION>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<PERMIT_FEE>" + Convert.ToString(odwsDto.getPERMIT_FEE()) + "</PERMIT_FEE>");
                    strBldr.Append(Environment.NewLine);
                    // ORIGIN holds ';'-separated segments. For example, "NOttawa;TKingston" gives
                    // origin "Ottawa" and destination "Kingston". A later segment with the same
                    // prefix replaces an earlier one, and a segment that is only "N" gives an
                    // empty origin. A null or blank ORIGIN leaves both values empty. Because
                    // RemoveEmptyEntries drops empty segments, str[0] always exists.
                    string origin = odwsDto.getORIGIN();
                    string oriOrigin = "";
                    string finalDest = "";
                    if (StringUtil.isNotBlank(origin))
                    {
                        char[] delimiterChars = { ';' };
                        string[] originArr = origin.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                        foreach (String str in originArr)
                        {
                            // Each segment is read by its first character: 'N' gives the origin
                            // and 'T' the destination, and any other prefix is ignored. Empty
                            // segments, as from "Nabc;;Txyz" or a trailing ';', are dropped by
                            // the split.
                            if (str[0] =='N')
                            {
                                oriOrigin = str.Substring(1);
                            }
                            else if (str[0]=='T')
                            {
                                finalDest = str.Substring(1);
                            }
                        }
                    }
                    // The same two parsed values fill both ORIGIN/ORIGINAL_ORIGIN and
                    // DESTINATION/FINAL_DESTINATION, so each pair always carries identical text.
                    strBldr.Append("<ORIGIN>" + oriOrigin + "</ORIGIN>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<DESTINATION>" + finalDest +  "</DESTINATION>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<ORIGINAL_ORIGIN>" + oriOrigin + "</ORIGINAL_ORIGIN>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<FINAL_DESTINATION>" + finalDest + "</FINAL_DESTINATION>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<NUMBER_OF_AXLES>" + Convert.ToString(odwsDto.getNUMBER_OF_AXLES()) + "</NUMBER_OF_AXLES>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<ISSUE_DATE>" + Convert.ToString(odwsDto.getISSUE_DATE()) + "</ISSUE_DATE>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<TEMP_RESTRICTION>" + Convert.ToString(odwsDto.getTEMP_RESTRICTION()) + "</TEMP_RESTRICTION>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<VEHICLE_LENGTH>" + Convert.ToString(odwsDto.getVEHICLE_LENGTH()) + "</VEHICLE_LENGTH>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<VEHICLE_WIDTH>" + Convert.ToString(odwsDto.getVEHICLE_WIDTH()) + "</VEHICLE_WIDTH>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<VEHICLE_HEIGHT>" + Convert.ToString(odwsDto.getVEHICLE_HEIGHT()) + "</VEHICLE_HEIGHT>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<VEHICLE_FRONT>" + Convert.ToString(odwsDto.getVEHICLE_FRONT()) + "</VEHICLE_FRONT>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<VEHICLE_REAR>" + Convert.ToString(odwsDto.getVEHICLE_REAR()) + "</VEHICLE_REAR>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<VEHICLE_WEIGHT>" + Convert.ToString(odwsDto.getVEHICLE_WEIGHT()) + "</VEHICLE_WEIGHT>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<VEHICLE_LOADS>" + Convert.ToString(odwsDto.getVEHICLE_LOADS()) + "</VEHICLE_LOADS>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<VEHICLE_SPACING>" + Convert.ToString(odwsDto.getVEHICLE_SPACING()) + "</VEHICLE_SPACING>");
                    strBldr.Append(Environment.NewLine);
                    // Vehicles are fetched by the permit's full key: account, permit code, year,
                    // sequence number and supplement number. One query runs for each permit in the
                    // loop.
                    List<ODVehicleDto> odVehicleDtoList = odowServiceLocator.getVehicleService().getVehiclesForLoadDimension(odwsDto.getAccountNbr()
                                                                    , odwsDto.getPermitCode()
                                                                    , odwsDto.getPermitYear()
                                                                    , odwsDto.getPermitSeqNbr()
                                                                    , odwsDto.getSuppNbr());

                    // These start empty, so any role without a matching vehicle is still written
                    // as an empty element.
                    String trkLicense = "";
                    String trkState = "";
                    String trkWeight = "";
                    String trlrLength = "";
                    String trlrState = "";
                    String trlrLicense = "";
                    // Truck and trailer fields are filled when at least one vehicle comes
                    // back.
                    if (odVehicleDtoList.Count > 0)
                    {
                        // Only the first two vehicles are examined. A vehicle whose PowerUnitF is
                        // "P" fills the truck fields; any other value, including null, fills the
                        // trailer fields. Example: roles [P, T, P] take the truck from index 0 and
                        // the trailer from index 1, and index 2 is ignored. With [P, P] the second
                        // power unit overwrites the first and the trailer fields stay empty.
                        for (int i = 0; i < odVehicleDtoList.Count && i < 2; i++)
                        {
                            if (odVehicleDtoList[i].PowerUnitF == "P")
                            {
                                trkLicense = odVehicleDtoList[i].LicenceNumber;
                                trkState = odVehicleDtoList[i].RegisteredState;
                                trkWeight = odVehicleDtoList[i].UnladenWeight.ToString();
                            }
                            else
                            {
                                trlrLength = odVehicleDtoList[i].VehLength.ToString();
                                trlrLicense = odVehicleDtoList[i].LicenceNumber;
                                trlrState = odVehicleDtoList[i].RegisteredState;
                            }
                        }
                    }
                    // The six truck and trailer elements are always written, in this fixed order,
                    // whether or not any vehicle was found.
                    strBldr.Append("<TRKLICENSE>" + trkLicense + "</TRKLICENSE>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<TRKSTATE>" + trkState + "</TRKSTATE>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<TRKWEIGHT>" + trkWeight + "</TRKWEIGHT>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<TRLRLENGTH>" + trlrLength + "</TRLRLENGTH>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<TRLRSTATE>" + trlrState + "</TRLRSTATE>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("<TRLRLICENSE>" + trlrLicense + "</TRLRLICENSE>");
                    strBldr.Append(Environment.NewLine);
                    strBldr.Append("</Permit>");
                    strBldr.Append(Environment.NewLine);
                }
            }
            else
            {
                strBldr.Append("<USDOT></USDOT>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<ValidationFlag> N</ValidationFlag>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<HAULER_NAME></HAULER_NAME>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<FEDERALID></FEDERALID>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<STATE></STATE>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<CITY></CITY>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<STREET_ADDR></STREET_ADDR>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<ZIP_CODE></ZIP_CODE>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<Permit>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("</Permit>");
                strBldr.Append(Environment.NewLine);
            }

            // The root is closed after either branch, so the caller always gets a complete
            // CVIEWPermitSearch element.
            strBldr.Append("</CVIEWPermitSearch>");
            strBldr.Append(Environment.NewLine);
            return strBldr.ToString();
        }

        /// <summary>
        /// Returns an ODOWPermitSearch document with one ODOWPermitSearchData element for a single
        /// permit number, or an empty string when no permit matches. The USDOT value comes from the
        /// account looked up by the permit's account number, not from the permit record. The other
        /// elements follow the USDOT variant's Permit element, with the same origin split and the
        /// same two-vehicle truck and trailer fill.
        /// </summary>
        public static String getXMLForPermitNumber(String permitNumber)
        {
            StringBuilder strBldr = new StringBuilder();
            ODWebServiceDto odwsDtoForPermit = odowServiceLocator.getODWebService().getPermitsForPermitNumber(permitNumber);
            if (odwsDtoForPermit != null)
            {
                // The account is read by the permit's account number only to supply the USDOT
                // element below.
                ODAccountDto odAccDto = odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(odwsDtoForPermit.getAccountNbr());

                strBldr.Append("<ODOWPermitSearch>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<ODOWPermitSearchData>");
                strBldr.Append(Environment.NewLine);
                // These values go in unescaped through Convert.ToString, which gives an empty
                // string for null fields.
                strBldr.Append("<PERMIT_ID_NUMBER>" + Convert.ToString(odwsDtoForPermit.getPERMIT_ID_NUMBER()) + "</PERMIT_ID_NUMBER>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<PERMIT_START_DATE>" + Convert.ToString(odwsDtoForPermit.getPERMIT_START_DATE()) + "</PERMIT_START_DATE>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<PERMIT_EXPIRE_DATE>" + Convert.ToString(odwsDtoForPermit.getPERMIT_EXPIRE_DATE()) + "</PERMIT_EXPIRE_DATE>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<USDOT>" + Convert.ToString(odAccDto.getUSDOTNo()) + "</USDOT>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<PERMIT_TYPE>" + Convert.ToString(odwsDtoForPermit.getPERMIT_TYPE()) + "</PERMIT_TYPE>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<PERMIT_RESTRICTION>" + Convert.ToString(odwsDtoForPermit.getPERMIT_RESTRICTION()) + "</PERMIT_RESTRICTION>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<PERMIT_FEE>" + Convert.ToString(odwsDtoForPermit.getPERMIT_FEE()) + "</PERMIT_FEE>");
                strBldr.Append(Environment.NewLine);

                // As in the USDOT variant, a later N or T segment replaces an earlier one, and a
                // null or blank ORIGIN leaves both values empty.
                string origin = odwsDtoForPermit.getORIGIN();
                string oriOrigin = "";
                string finalDest = "";
                if (StringUtil.isNotBlank(origin))
                {
                    char[] delimiterChars = { ';' };
                    string[] originArr = origin.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                    foreach (String str in originArr)
                    {
                        // Same N/T origin parsing as the USDOT variant; empty segments are
                        // dropped here too.
                        if (str[0] == 'N')
                        {
                            oriOrigin = str.Substring(1);
                        }
                        else if (str[0] == 'T')
                        {
                            finalDest = str.Substring(1);
                        }
                    }
                }
                strBldr.Append("<ORIGIN>" + oriOrigin + "</ORIGIN>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<DESTINATION>" + finalDest + "</DESTINATION>");
                strBldr.Append(Environment.NewLine);

                strBldr.Append("<ORIGINAL_ORIGIN>" + oriOrigin + "</ORIGINAL_ORIGIN>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<FINAL_DESTINATION>" + finalDest + "</FINAL_DESTINATION>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<NUMBER_OF_AXLES>" + Convert.ToString(odwsDtoForPermit.getNUMBER_OF_AXLES()) + "</NUMBER_OF_AXLES>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<ISSUE_DATE>" + Convert.ToString(odwsDtoForPermit.getISSUE_DATE()) + "</ISSUE_DATE>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<TEMP_RESTRICTION>" + Convert.ToString(odwsDtoForPermit.getTEMP_RESTRICTION()) + "</TEMP_RESTRICTION>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<VEHICLE_LENGTH>" + Convert.ToString(odwsDtoForPermit.getVEHICLE_LENGTH()) + "</VEHICLE_LENGTH>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<VEHICLE_WIDTH>" + Convert.ToString(odwsDtoForPermit.getVEHICLE_WIDTH()) + "</VEHICLE_WIDTH>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<VEHICLE_HEIGHT>" + Convert.ToString(odwsDtoForPermit.getVEHICLE_HEIGHT()) + "</VEHICLE_HEIGHT>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<VEHICLE_FRONT>" + Convert.ToString(odwsDtoForPermit.getVEHICLE_FRONT()) + "</VEHICLE_FRONT>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<VEHICLE_REAR>" + Convert.ToString(odwsDtoForPermit.getVEHICLE_REAR()) + "</VEHICLE_REAR>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<VEHICLE_WEIGHT>" + Convert.ToString(odwsDtoForPermit.getVEHICLE_WEIGHT()) + "</VEHICLE_WEIGHT>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<VEHICLE_LOADS>" + Convert.ToString(odwsDtoForPermit.getVEHICLE_LOADS()) + "</VEHICLE_LOADS>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<VEHICLE_SPACING>" + Convert.ToString(odwsDtoForPermit.getVEHICLE_SPACING()) + "</VEHICLE_SPACING>");
                strBldr.Append(Environment.NewLine);

                // The vehicle lookup uses the same five-part permit key as the USDOT variant.
                List<ODVehicleDto> odVehicleDtoList = odowServiceLocator.getVehicleService().getVehiclesForLoadDimension(odwsDtoForPermit.getAccountNbr()
                                                                , odwsDtoForPermit.getPermitCode()
                                                                , odwsDtoForPermit.getPermitYear()
                                                                , odwsDtoForPermit.getPermitSeqNbr()
                                                                , odwsDtoForPermit.getSuppNbr());
                String trkLicense = "";
                String trkState = "";
                String trkWeight = "";
                String trlrLength = "";
                String trlrState = "";
                String trlrLicense = "";
                // Needs one or more vehicles, the same as the USDOT variant.
                if (odVehicleDtoList.Count > 0)
                {
                    // This is the same rule as the USDOT variant: only the first two vehicles
                    // count, "P" fills the truck fields, any other value fills the trailer fields,
                    // and later entries overwrite earlier ones.
                    for (int i = 0; i < odVehicleDtoList.Count && i < 2; i++)
                    {
                        if (odVehicleDtoList[i].PowerUnitF == "P")
                        {
                            trkLicense = odVehicleDtoList[i].LicenceNumber;
                            trkState = odVehicleDtoList[i].RegisteredState;
                            trkWeight = odVehicleDtoList[i].UnladenWeight.ToString();
                        }
                        else
                        {
                            trlrLength = odVehicleDtoList[i].VehLength.ToString();
                            trlrLicense = odVehicleDtoList[i].LicenceNumber;
                            trlrState = odVehicleDtoList[i].RegisteredState;
                        }
                    }
                }
                strBldr.Append("<TRKLICENSE>" + trkLicense + "</TRKLICENSE>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<TRKSTATE>" + trkState + "</TRKSTATE>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<TRKWEIGHT>" + trkWeight + "</TRKWEIGHT>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<TRLRLENGTH>" + trlrLength + "</TRLRLENGTH>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<TRLRSTATE>" + trlrState + "</TRLRSTATE>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("<TRLRLICENSE>" + trlrLicense + "</TRLRLICENSE>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("</ODOWPermitSearchData>");
                strBldr.Append(Environment.NewLine);
                strBldr.Append("</ODOWPermitSearch>");
                strBldr.Append(Environment.NewLine);
            }
            // strBldr is still empty here when the permit lookup returned null. Callers therefore
            // receive an empty string, not a document with an empty root.
            return strBldr.ToString();
        }

        /// <summary>
        /// Maps each code of the named code table, trimmed, to its getTableE text in the order the
        /// service returns them. An empty table gives an empty dictionary. Two codes that are equal
        /// after trimming, such as "A" and "A ", make Add throw ArgumentException.
        /// </summary>
        public static Dictionary<string, string> getCdListByTableName(string tableName)
        {
            Dictionary<string, string> dauaForCountyCd = new Dictionary<string, string>();
            System.Collections.ArrayList codeTableList = GenServiceFactory.getCodeTableService().getFieldOptionsFor(tableName);

            foreach (CodeTableDto odpcTableDto in codeTableList)
            {
                dauaForCountyCd.Add(odpcTableDto.getTableCode().Trim(), odpcTableDto.getTableE());
            }
            return dauaForCountyCd;
        }

        /// <summary>
        /// Returns the upper-cased getTableE text for one code in one table, or an empty string
        /// when the service returns no row.
        /// </summary>
        public static string getCdTableNameDesc(string tableName, string tableCD)
        {
            string desc = "";
            CodeTableDto codeTable = GenServiceFactory.getCodeTableService().getCodeTableDesc(tableName, tableCD);
            if (codeTable != null)
            {
                desc = codeTable.getTableE().ToUpper();
            }

            return desc;
        }


        /// <summary>
        /// Builds the page header from the permit type found by base jurisdiction, function name
        /// and supplement sequence. A session language preference of exactly "F" selects the French
        /// name; any other value selects the English name. The chosen name is trimmed and then
        /// converted with StringUtil.ChangeToProperCase.
        /// </summary>
        public static string getPageHeader(string odowFunctionName, int permitSupSeqNo)
        {
            string text = "";
            CdPermitTypesDto cdPermitTypesDto = odowDaoFactory.getCdPermitTypesDao().getCdPermitTypesDto(ODOWSettings.BaseJuris, odowFunctionName, permitSupSeqNo);

            if (UtilSettings.SessionContext.UserLanguagePref.Equals("F"))
            {
                text = StringUtil.ChangeToProperCase(cdPermitTypesDto.PermitNameFr.Trim());
            }
            else
            {
                text = StringUtil.ChangeToProperCase(cdPermitTypesDto.PermitName.Trim());
            }

            return text;
        }

        /// <summary>
        /// Decodes the input with Base64Decoder.GetDecoded and returns the result. A null input
        /// returns null without creating a decoder.
        /// </summary>
        public static string GiveDecryptedString(string toDecrypt)
        {
            string DecryptedStr = null;

            if (toDecrypt != null)
            {
                Base64Decoder b = new Base64Decoder();
                DecryptedStr = b.GetDecoded(toDecrypt);
            }

            return DecryptedStr;
        }

        /// <summary>
        /// Appends value to a List&lt;string&gt; stored in the current HTTP session under
        /// sessionName, creating the list on first use. It needs an active HttpContext with session
        /// state. Repeated values are added again, and an object of another type under that key
        /// makes the cast throw InvalidCastException.
        /// </summary>
        public static void CreateSessionObejct(string sessionName, string value)
        {
            List<String> sessionList = null;
            if (HttpContext.Current.Session[sessionName] != null)
            {
                sessionList = (List<String>)HttpContext.Current.Session[sessionName];
            }
            else
            {
                sessionList = new List<string>();
            }
            sessionList.Add(value);
            // Writing the list back stores a newly created list. For an existing list it writes
            // the same reference back under the same key.
            HttpContext.Current.Session[sessionName] = sessionList;

        }
        /// <summary>
        /// Reads a permit definition property for the code in the base jurisdiction, with fixed
        /// arguments 101 and 1. It returns the trimmed property value, or an empty string when no
        /// definition exists.
        /// </summary>
        public static string getPermitCategory(string permitCode)
        {
            CdPermitDefinitionDto cpdDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris
              , permitCode
              , 101
              , 1);
            string permitTyp = "";
            if (cpdDto != null)
            {
                permitTyp = cpdDto.getPropertyValue().Trim();

            }
            return permitTyp;
        }

        /// <summary>
        /// Maps each permit code, upper-cased and trimmed, to the display text "CODE - NAME". For
        /// example, code " ab " with name "Trip" gives key "AB" and value "AB - TRIP". The
        /// dictionary is rebuilt on every get. ToDictionary throws ArgumentException if two codes
        /// match after upper-casing and trimming.
        /// </summary>
        public static Dictionary<string, string> PermitCD
        {
            get
            {
                // The session context is read once, and the lambda reuses it for every permit type
                // in the list.
                SessionContext sessionContext = UtilSettings.SessionContext;
                // The French and English names are both upper-cased and trimmed.
                return odowServiceLocator.getCdPermitTypesService().getPermitTypesDtoList(ODOWSettings.BaseJuris).ToDictionary(a => a.PermitCd.ToUpper().Trim(), a => a.PermitCd.ToUpper().Trim() + " - " + (sessionContext.UserLanguagePref.Equals(Constants.LanguagePreferences.FRENCH) ? a.PermitNameFr.ToUpper().Trim() : a.PermitName.ToUpper().Trim()));
            }
        }

        /// <summary>
        /// Uses the same keys as PermitCD, but the value is only the name in the session's
        /// language, upper-cased, without the code prefix. Duplicate normalized codes throw in the
        /// same way.
        /// </summary>
        public static Dictionary<string, string> PermitCDWoCode
        {
            get
            {
                SessionContext sessionContext = UtilSettings.SessionContext;
                return odowServiceLocator.getCdPermitTypesService().getPermitTypesDtoList(ODOWSettings.BaseJuris).ToDictionary(a => a.PermitCd.ToUpper().Trim(), a => (sessionContext.UserLanguagePref.Equals(Constants.LanguagePreferences.FRENCH) ? a.PermitNameFr.ToUpper() : a.PermitName.ToUpper().Trim()));
            }
        }

        public static bool isTripPermit(string permitCode)
        {
            return false; 
        }

        /// <summary>
        /// Uses the same keys as PermitCD, but the value is always the upper-cased, trimmed English
        /// name, whatever the session language.
        /// </summary>
        public static Dictionary<string, string> PermitType
        {
            get
            {
                return odowServiceLocator.getCdPermitTypesService().getPermitTypesDtoList(ODOWSettings.BaseJuris).ToDictionary(a => a.PermitCd.ToUpper().Trim(), a => a.PermitName.ToUpper().Trim());
            }
        }

        /// <summary>
        /// Appends "PermitReport/" to UtilSettings.ReportTemplate without adding a separator, so
        /// the setting must already end with one. For example, "C:/Reports/" becomes
        /// "C:/Reports/PermitReport/".
        /// </summary>
        public static string getReportTemplatePathForOO()
        {
            return GenUtil.Util.UtilSettings.ReportTemplate + "PermitReport/";

        }
    }
}
