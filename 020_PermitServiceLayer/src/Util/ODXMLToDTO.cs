/*
 * Parses XML response strings into DTOs. Each public method loads the string into an XmlDocument,
 * takes the child nodes of the document's first node (or of that node's first child), and copies
 * named values into a new DTO. The vehicle-record parsers read an error number and a message by
 * position, and fill vehicle fields only when the error number is exactly "0"; they collect child
 * elements into a name-to-text dictionary first. The carrier parsers and getSessionId look values
 * up by element name through getXmlValue, which gives "-1" for a name that is absent. All methods
 * are static and keep no state between calls.
 */
using GenUtil.Dto.OO;
using System;
using System.Collections.Generic;
using System.Xml;
using GenUtil.Util;

namespace PermitServiceLayer.Util
{
    public class ODXmlToDto
    {
        /// <summary>
        /// Builds a vehicle-check DTO. The error number and message always come from the first two
        /// children of the document's first node; vehicle fields stay unset unless that error
        /// number is "0".
        /// </summary>
        public static ODVinCheckDto xmlToVinCheckDto(String xmlString)
        {
            ODVinCheckDto odVinCheckDto = new ODVinCheckDto();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlString);
            // Access is positional, so a response with fewer than two children makes the indexer
            // return null, and the next line throws NullReferenceException.
            XmlNodeList xnList = xmlDoc.FirstChild.ChildNodes;
            odVinCheckDto.ErrorNumber = xnList[0].InnerText;
            odVinCheckDto.Message = xnList[1].InnerText;
            // The comparison is an exact string match, so " 0" or "00" counts as an error and no
            // vehicle fields are read.
            if (xnList[0].InnerText == "0")
            {
                // Vehicle data sits two levels below the second child, which is the same node
                // whose InnerText became Message, so on success Message holds the concatenated
                // text of the whole vehicle record.
                XmlNodeList vehicleInfoNodeList = xnList[1].FirstChild.FirstChild.ChildNodes;
                Dictionary<String, String> vehicleInfo = new Dictionary<string, string>();
                for (Int32 count = 0; count < vehicleInfoNodeList.Count; count++)
                {
                    // Dictionary.Add throws ArgumentException if two vehicle elements share a
                    // name, so a repeated tag fails the whole parse instead of keeping one value.
                    vehicleInfo.Add(vehicleInfoNodeList[count].Name, vehicleInfoNodeList[count].InnerText);
                }
                // Each lookup falls back to an empty string, so a missing tag leaves its field as
                // "" rather than null; tag names are matched case-sensitively.
                odVinCheckDto.Vin = vehicleInfo.ContainsKey("VIN") ? vehicleInfo["VIN"] : "";
                odVinCheckDto.Year = vehicleInfo.ContainsKey("Year") ? vehicleInfo["Year"] : "";
                odVinCheckDto.Make = vehicleInfo.ContainsKey("Make") ? vehicleInfo["Make"] : "";
                odVinCheckDto.NumberofAxlesOrSeats = vehicleInfo.ContainsKey("NumberOfAxlesOrSeats") ? vehicleInfo["NumberOfAxlesOrSeats"] : "";
                odVinCheckDto.Bodystyle = vehicleInfo.ContainsKey("BodyStyle") ? vehicleInfo["BodyStyle"] : "";
                odVinCheckDto.Fueltype = vehicleInfo.ContainsKey("FuelType") ? vehicleInfo["FuelType"] : "";
                odVinCheckDto.Unladenwgt = vehicleInfo.ContainsKey("UnladenWeight") ? vehicleInfo["UnladenWeight"] : "";
                odVinCheckDto.LessorName = vehicleInfo.ContainsKey("LessorName") ? vehicleInfo["LessorName"] : "";
                odVinCheckDto.VehicleStatusCode = vehicleInfo.ContainsKey("VehicleStatusCode") ? vehicleInfo["VehicleStatusCode"] : "";
                odVinCheckDto.PlateNumber = vehicleInfo.ContainsKey("PlateNumber") ? vehicleInfo["PlateNumber"] : "";
                odVinCheckDto.TitleNumber = vehicleInfo.ContainsKey("TitleNumber") ? vehicleInfo["TitleNumber"] : "";
                odVinCheckDto.TitleState = vehicleInfo.ContainsKey("TitleState") ? vehicleInfo["TitleState"] : "";
                odVinCheckDto.GVWR = vehicleInfo.ContainsKey("GVWR") ? vehicleInfo["GVWR"] : "";
            }

            return odVinCheckDto;

        }

        /// <summary>
        /// Same parsing pattern as the vehicle check, except that on success the vehicle record is
        /// read from the third child and one extra field, RegistrationDispositionDate, is mapped.
        /// </summary>
        public static ODTitleandRegistrationDto xmlToTitleandRegistrantDto(String xmlString)
        {
            ODTitleandRegistrationDto odTitleandRegistrationDto = new ODTitleandRegistrationDto();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlString);
            XmlNodeList xnList = xmlDoc.FirstChild.ChildNodes;
            odTitleandRegistrationDto.ErrorNumber = xnList[0].InnerText;
            odTitleandRegistrationDto.Message = xnList[1].InnerText;
            if (xnList[0].InnerText == "0")
            {
                // Here the record is one level below the third child, not two levels below the
                // second as in the vehicle check; changing either path affects only its own
                // method.
                XmlNodeList vehicleInfoNodeList = xnList[2].FirstChild.ChildNodes;
                Dictionary<String, String> vehicleInfo = new Dictionary<string, string>();
                for (Int32 count = 0; count < vehicleInfoNodeList.Count; count++)
                {
                    vehicleInfo.Add(vehicleInfoNodeList[count].Name, vehicleInfoNodeList[count].InnerText);
                }
                odTitleandRegistrationDto.Vin = vehicleInfo.ContainsKey("VIN") ? vehicleInfo["VIN"] : "";
                odTitleandRegistrationDto.Year = vehicleInfo.ContainsKey("Year") ? vehicleInfo["Year"] : "";
                odTitleandRegistrationDto.Make = vehicleInfo.ContainsKey("Make") ? vehicleInfo["Make"] : "";
                odTitleandRegistrationDto.NumberofAxlesOrSeats = vehicleInfo.ContainsKey("NumberOfAxlesOrSeats") ? vehicleInfo["NumberOfAxlesOrSeats"] : "";
                odTitleandRegistrationDto.Bodystyle = vehicleInfo.ContainsKey("BodyStyle") ? vehicleInfo["BodyStyle"] : "";
                odTitleandRegistrationDto.Fueltype = vehicleInfo.ContainsKey("FuelType") ? vehicleInfo["FuelType"] : "";
                odTitleandRegistrationDto.Unladenwgt = vehicleInfo.ContainsKey("UnladenWeight") ? vehicleInfo["UnladenWeight"] : "";
                odTitleandRegistrationDto.Lessorname = vehicleInfo.ContainsKey("LessorName") ? vehicleInfo["LessorName"] : "";
                odTitleandRegistrationDto.VehicleStatusCode = vehicleInfo.ContainsKey("VehicleStatusCode") ? vehicleInfo["VehicleStatusCode"] : "";
                odTitleandRegistrationDto.RegistrationDispositionDate = vehicleInfo.ContainsKey("RegistrationDispositionDate") ? vehicleInfo["RegistrationDispositionDate"] : "";
                odTitleandRegistrationDto.PlateNumber = vehicleInfo.ContainsKey("PlateNumber") ? vehicleInfo["PlateNumber"] : "";
                odTitleandRegistrationDto.TitleNumber = vehicleInfo.ContainsKey("TitleNumber") ? vehicleInfo["TitleNumber"] : "";
                odTitleandRegistrationDto.TitleState = vehicleInfo.ContainsKey("TitleState") ? vehicleInfo["TitleState"] : "";
                odTitleandRegistrationDto.GVWR = vehicleInfo.ContainsKey("GVWR") ? vehicleInfo["GVWR"] : "";
            }

            return odTitleandRegistrationDto;

        }

        /// <summary>
        /// Only the error number and message are read, by position, with no check of the error
        /// number's value.
        /// </summary>
        public static ODSecurityDto xmlToSecurityDto(String xmlString)
        {
            ODSecurityDto odSecurityDto = new ODSecurityDto();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlString);
            XmlNodeList xnList = xmlDoc.FirstChild.ChildNodes;
            odSecurityDto.ErrorNumber = xnList[0].InnerText;
            odSecurityDto.Message = xnList[1].InnerText;

            return odSecurityDto;
        }

        /// <summary>
        /// Returns the text of the "Message" child of the document's first node as the session id;
        /// through getXmlValue this is "-1" when no such child exists and "" when the node has no
        /// children.
        /// </summary>
        public static string getSessionId(string xmlString)
        {
            XmlDocument xmlDoc = new XmlDocument();
            string sessionId;
            xmlDoc.LoadXml(xmlString);
            XmlNodeList xnList = xmlDoc.FirstChild.ChildNodes;            
            sessionId = getXmlValue(xnList, "Message");
            return sessionId;
        }

        /// <summary>
        /// Maps carrier data from the children of the first child of the document's first node;
        /// FromCView is always set to true, whatever was found.
        /// </summary>
        public static CViewDto xmlToCViewDto(String xmlString)
        {
            CViewDto cViewDto = new CViewDto();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlString);
            XmlNodeList xnList = xmlDoc.FirstChild.FirstChild.ChildNodes;

            cViewDto.CARRIER_ID_NUMBER = getXmlValue(xnList, "USDOT");
            // TIN trace: text "123" gives 123; an empty TIN element gives "" and so -1; a missing
            // TIN gives "-1", which Convert.ToInt32 also turns into -1; text that is not an
            // integer throws FormatException.
            cViewDto.TAX_ID_NUMBER = getXmlValue(xnList, "TIN") == "" ? -1 : Convert.ToInt32(getXmlValue(xnList, "TIN"));
            cViewDto.VIN = getXmlValue(xnList, "VIN");
            cViewDto.ValidationFlag = getXmlValue(xnList, "ValidationFlag");
            cViewDto.MCSIP_LEVEL = getXmlValue(xnList, "MCSIP_LEVEL");
            cViewDto.MCMIS_STATUS = getXmlValue(xnList, "MCMIS_STATUS");
            cViewDto.ENTITY_TYPE = getXmlValue(xnList, "ENTITY_TYPE");
            cViewDto.CarrierStatus = getXmlValue(xnList, "StatusCode");
            cViewDto.CARRIER_INTERSTATE = getXmlValue(xnList, "CARRIER_INTERSTATE");
            cViewDto.CARRIER_INTRASTATE_HM = getXmlValue(xnList, "CARRIER_INTRASTATE_HM");
            cViewDto.CARRIER_INTRASTATE_NHM = getXmlValue(xnList, "CARRIER_INTRASTATE_NHM");
            cViewDto.FromCView = true;
            return cViewDto;

        }

        /// <summary>
        /// A reduced carrier mapping that reads five fields; CARRIER_ID_NUMBER comes from a
        /// CARRIER_ID_NUMBER element here, while the other carrier parsers read it from USDOT.
        /// </summary>
        public static CViewDto xmlToCViewUCRDto(String xmlString)
        {
            CViewDto cViewDto = new CViewDto();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlString);
            XmlNodeList xnList = xmlDoc.FirstChild.FirstChild.ChildNodes;
            
            cViewDto.CARRIER_ID_NUMBER = getXmlValue(xnList,"CARRIER_ID_NUMBER");           
            cViewDto.ValidationFlag = getXmlValue(xnList,"ValidationFlag");            
            cViewDto.MCMIS_STATUS = getXmlValue(xnList,"MCMIS_STATUS");
            cViewDto.ENTITY_TYPE = getXmlValue(xnList,"ENTITY_TYPE");
            cViewDto.CARRIER_INTERSTATE = getXmlValue(xnList,"CARRIER_INTERSTATE");
            cViewDto.FromCView = true;
            return cViewDto;

        }

        /// <summary>
        /// Finds the first node in the list whose local name matches xmlNodeText, comparing both
        /// sides upper-cased, and returns its text.
        /// </summary>
        private static string getXmlValue(XmlNodeList xmlNodeList, string xmlNodeText)
        {
            string result = "";
            // Trace: for nodes [A, B] and name "B", A sets "-1", then B matches and the loop
            // breaks; for name "C" the result stays "-1"; for an empty list the loop never runs
            // and "" is returned.
            for(int i=0;i< xmlNodeList.Count;i++)
            {
                // LocalName drops any namespace prefix, so "ns:VIN" and "VIN" both match "VIN".
                if (StringUtil.equalsIgnoreCase(xmlNodeList[i].LocalName.ToUpper(), xmlNodeText.ToUpper()))
                {
                    // InnerText has already decoded entities once, so this replacement changes
                    // only text that arrived encoded twice, such as "&amp;amp;".
                    result = xmlNodeList[i].InnerText.Replace("&amp;", "&");
                    break;
                }
                    
                else
                    result = "-1";
            }
            return result;
        }

        /// <summary>
        /// Builds a fuller carrier DTO with name, tax, address and contact fields; unlike
        /// xmlToCViewDto, an empty TIN becomes 0 instead of -1.
        /// </summary>
        public static CViewDto getDetailsFromXMLToCViewDto(String xmlString)
        {
            CViewDto cViewDto = new CViewDto();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlString);
            XmlNodeList xnList = xmlDoc.FirstChild.FirstChild.ChildNodes;
            cViewDto.CARRIER_ID_NUMBER = getXmlValue(xnList, "USDOT");
            cViewDto.TAX_ID_TYPE = getXmlValue(xnList, "TAX_ID_TYPE");
            // As in xmlToCViewDto, a missing TIN arrives as "-1" and so becomes -1; only an empty
            // TIN element or an empty list yields 0.
            cViewDto.TAX_ID_NUMBER = getXmlValue(xnList, "TIN") == "" ? 0 : Convert.ToInt32(getXmlValue(xnList, "TIN"));
            cViewDto.CarrierStatus = getXmlValue(xnList, "StatusCode");
            cViewDto.CARRIER_NAME = getXmlValue(xnList, "CARRIER_NAME");
            cViewDto.DBA_NAME= getXmlValue(xnList, "DBA_NAME");
            cViewDto.STREET = getXmlValue(xnList, "STREET");
            cViewDto.CITY = getXmlValue(xnList, "CITY");
            cViewDto.STATE = getXmlValue(xnList, "STATE");
            cViewDto.ZIP_CODE = getXmlValue(xnList, "ZIP_CODE");
            // This conversion has no empty-string guard, so an empty COUNTY_CODE element makes
            // Convert.ToInt32 throw FormatException, while a missing one gives -1.
            cViewDto.COUNTY_CODE = Convert.ToInt32(getXmlValue(xnList, "COUNTY_CODE"));
            cViewDto.PHONE_NO = getXmlValue(xnList, "TELEPHONE_NUMBER");
            cViewDto.FAX_NUMBER = getXmlValue(xnList, "FAX_NUMBER");
            cViewDto.EMAIL_ADDRESS = getXmlValue(xnList, "EMAIL_ADDRESS");
            cViewDto.MAIL_STREET = getXmlValue(xnList, "MAIL_STREET");
            cViewDto.MAIL_CITY = getXmlValue(xnList, "MAIL_CITY");
            cViewDto.MAIL_STATE = getXmlValue(xnList, "MAIL_STATE");
            cViewDto.MAIL_ZIP_CODE = getXmlValue(xnList, "MAIL_ZIP_CODE");
            // Same rule as COUNTY_CODE: an empty MAIL_COUNTY_CODE throws FormatException and a
            // missing one becomes -1.
            cViewDto.MAIL_COUNTY_CODE = Convert.ToInt32(getXmlValue(xnList, "MAIL_COUNTY_CODE"));
            cViewDto.FromCView = true;
            return cViewDto;                        

        }

       

    }
}
