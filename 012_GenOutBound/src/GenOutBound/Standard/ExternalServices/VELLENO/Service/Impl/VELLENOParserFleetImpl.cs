/*
 * Builds the VRSR56 create-fleet-update request XML from a fleet, its address list and session
 * data, and reads the service's reply back into an LcsResponse plus the new fleet RIN. The request
 * side reads the UID of the session's last transaction-log row through the injected TransLogDao
 * and uses it as the transaction reference. The two methods do not call each other. The caller
 * sends the first method's string to the service and passes the reply text to the second. Both log
 * any failure as fatal and rethrow it wrapped in a new Exception.
 */
using Utility.Standard.Util;
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Dto.IRP;
using System.Collections.Generic;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01CREATEREGUPDATE.request;
using Response = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01CREATEREGUPDATE.response;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    public class VELLENOParserFleetImpl : VELLENOParserFleet
    {
        private AppLogger logger = new AppLogger(typeof(VELLENOParserFleetImpl));

        /// <summary>
        /// Used only while building the request, to look up the session's last transaction-log UID
        /// for TRANSACTIONREFERENCEID.
        /// </summary>
        private readonly TransLogDao _TransLogDao;
        public VELLENOParserFleetImpl(TransLogDao transLogDao)
        {
            _TransLogDao = transLogDao;
        }

        /// <summary>
        /// Returns the serialized request. The physical address is the first entry with TypeInd "P"
        /// and the mailing address is the first with "M", so any further entries of either type are
        /// ignored. fleetInfo.DBA becomes the operating name, and parentRin is copied as given.
        /// </summary>
        public string ConvertToXmlVRSX01FLEETUPDATE(FleetDto fleetInfo, List<AddressDto> addressInfo, int parentRin, string mainFrameUserid, SessionContext context) //MD_DriverAddress_CR
        {
            string requestString = string.Empty;
            logger.debug("Entering VELLENOParserFleetImpl.convertToXmlVRSX01FLEETUPDATE()");
            try
            {
                VRSR56CREATEFLEETUPDATE VRSR56request = new VRSR56CREATEFLEETUPDATE();
                VRSR56request.HEADER = new VRSR56CREATEFLEETUPDATEHEADER()
                {
                    TRAN = VRSR56CREATEFLEETUPDATEHEADERTRAN.VRSR56,
                    FUNC = VRSR56CREATEFLEETUPDATEHEADERFUNC.CREATEREGUPDATE,
                    USERID = mainFrameUserid,
                    CHANNEL = IRPCHANNELELEMENT.IRPMCS
                };
                VRSR56request.REG = new VRSR56CREATEFLEETUPDATEREG()
                {
                    TYPE = VRSR56CREATEFLEETUPDATEREGTYPE.P,
                    OPERNAME = fleetInfo.DBA

                };

                //MD_DriverAddress_CR start                
                AddressDto address = addressInfo.FirstOrDefault(x => x.TypeInd == "P");
                // mailAddress may be null. In that case the MAIL* fields below are never assigned
                // and keep their defaults.
                AddressDto mailAddress = addressInfo.FirstOrDefault(x => x.TypeInd == "M");

                //MD_DriverAddress_CR end
                VRSR56request.REG.ADDR = address.Line1;
                // address is read here, and on the ADDR line above, without a null check, so the
                // list needs a "P" entry. Without one a NullReferenceException is raised and
                // rethrown by the catch below.
                VRSR56request.REG.CITY = address.CityDesc;
                VRSR56request.REG.JUR = address.JUR;
                VRSR56request.REG.POSTCODE = address.ZIP;
                // In a leap year a February 29 expiry is sent one day earlier, so it goes
                // out as "0228". Other days are sent as given.
                if (DateTime.IsLeapYear((int)fleetInfo.FltExpYear) && fleetInfo.FltExpMonth == 2 && fleetInfo.FltExpDay == 29)
                {
                    VRSR56request.REG.STAGGERMMDD = fleetInfo.FltExpMonth.ToString("00") + (fleetInfo.FltExpDay-1).ToString("00");
                }
                else
                {
                    // Builds MMDD from two zero-padded parts, so month 7 and day 5 give "0705". A
                    // February 29 in a non-leap FltExpYear also takes this branch and is sent as
                    // "0229".
                    VRSR56request.REG.STAGGERMMDD = fleetInfo.FltExpMonth.ToString("00") + fleetInfo.FltExpDay.ToString("00");
                }
                // The business date is today's local date. The shopping-cart reference is the
                // session's transaction id, and the transaction reference is fetched from the DAO
                // at the moment the request is built.
                VRSR56request.SERVICEPROVIDER = new LCSSP()
                {
                    SERVICEPROVIDERID = LCSSPSERVICEPROVIDERID.IRP,
                    BUSINESSDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today),
                    SHOPCARTREFERENCEID = context.getTransectionId().ToString(),
                    TRANSACTIONREFERENCEID = _TransLogDao.getDtobySessionNbrLastUID(context.getSessionNbr()).getTransLogUid().ToString(),
                    CHANNELID = IRPCHANNELELEMENT.IRPMCS
                };

                //MD_DriverAddress_CR start
                if (mailAddress != null)
                {
                    VRSR56request.REG.MAILADDR = mailAddress.Line1;
                    VRSR56request.REG.MAILCITY = mailAddress.CityDesc;
                    VRSR56request.REG.MAILJUR = mailAddress.JUR;
                    VRSR56request.REG.MAILPOSTCODE = mailAddress.ZIP;
                }
                VRSR56request.REG.PARENTRIN = parentRin;
                //MD_DriverAddress-CR end
                requestString = GratisUtil.getSerializedXml(typeof(VRSR56CREATEFLEETUPDATE), VRSR56request);
            }
            catch (Exception e)
            {
                // Any failure, including a missing "P" address or a failed DAO lookup, is logged
                // and rethrown with the original as the inner exception.
                logger.fatal("Entering VELLENOParserFleetImpl.convertToXmlVRSX01FLEETUPDATE():" + e.Message, e);
                throw new Exception("Entering VELLENOParserFleetImpl.convertToXmlVRSX01FLEETUPDATE():" + e.Message, e);
            }
            return requestString;
        }

        /// <summary>
        /// fleetRin is written only when the reply status is OK. The returned LcsResponse is never
        /// null, but its timestamp is set only on an OK status, so callers must check appErrors for
        /// failure rather than the return value. A reply that deserializes to null adds no error at
        /// all.
        /// </summary>
        public LcsResponse ConvertXmlToVRSX01FLEETUPDATE(string xml, AppErrors appErrors, ref int fleetRin)
        {
            logger.debug("Entering VELLENOParserFleetImpl.convertXmlToVRSX01FLEETUPDATE()");
            LcsResponse VRSR56response = new LcsResponse(); // MD_Integrity_CR
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(Response.VRSR56CREATEFLEETUPDATE));
                Response.VRSR56CREATEFLEETUPDATE fleetUpdateResponseObject;
                fleetUpdateResponseObject = (Response.VRSR56CREATEFLEETUPDATE)ser.Deserialize(new StringReader(xml));

                if (fleetUpdateResponseObject != null)
                {
                    if (StringUtil.isMessageStatusOK(fleetUpdateResponseObject.MSGS.STATUS))
                    {
                        fleetRin = fleetUpdateResponseObject.REG.RIN;
                        //MD_Integrity_CR START
                        VRSR56response.ServiceProviderTimestamp = fleetUpdateResponseObject.HEADER.TIMESTAMP;
                        //MD_Integrity_CR END
                        if (fleetRin == 0)
                        {
                            // An OK status with RIN 0 is still reported as a failure. The error is
                            // added even though fleetRin is already 0 and the timestamp has been
                            // set.
                            appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E23 " + UtilSettings.LcsErrorMessages("ERRY60", false), true));
                        }
                    }
                    else
                    {
                        // On a non-OK status the message joins the general lookups, the code "E23"
                        // and the text looked up by the service's MSGNUM.
                        appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E23 " + UtilSettings.LcsErrorMessages("LCSGEN03", false) + UtilSettings.LcsErrorMessages(fleetUpdateResponseObject.MSGS.MSGNUM, true), true));
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Entering VELLENOParserFleetImpl.convertToXmlVRSX01FLEETUPDATE():" + e.Message, e);
                throw new Exception("Entering VELLENOParserFleetImpl.convertToXmlVRSX01FLEETUPDATE():" + e.Message, e);
            }
            return VRSR56response; //MD_Integrity_CR
        }
    }
}
