/*
 * Builds the outgoing VRSX13 BACKOUT request XML from transaction identifiers, and checks the
 * reply XML for a failing status. The request method fills a header with a fixed transaction,
 * function and channel, then the service provider references, then a backout section with the
 * given reason and financial indicator N, and serializes the result. The reply method deserializes
 * into a separate response type and reports a bad status through the caller's AppErrors instead of
 * throwing. The two methods share only the logger and can be called in any order.
 */
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX13BACKOUT.request;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using System;
using System.IO;
using System.Xml.Serialization;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
	public class VELLENOParserBackOutImpl : VELLENOParserBackOut
    {
        private AppLogger logger = new AppLogger(typeof(VELLENOParserBackOutImpl));
		/// <summary>
		/// method convertToXmlVRSX13BACKOUT()
		/// </summary>
		/// <param name="tranlogUid"></param>
		/// <param name="tranid"></param>
		/// <param name="serviceTimestamp"></param>
		/// <param name="mainFrameUserId"></param>
		/// <param name="suppType"></param>
		/// <exception cref="System.Exception"></exception>
		/// <returns></returns>
		public string ConvertToXmlVRSX13BACKOUT(long tranlogUid, int tranid, string serviceTimestamp, string mainFrameUserId, string suppType)
		{
			logger.debug("Entering VELLENOParserBackOutImpl.convertToXmlVRSX13BACKOUT() ");

			// Any exception inside the try is rethrown, so the empty value is never returned; the
			// caller gets either serialized XML or an exception.
			string returnXmlMessage = string.Empty;
            try
            {
                VRSX13BACKOUT vrsx13 = new VRSX13BACKOUT();
                vrsx13.HEADER = new HEADER();
                vrsx13.HEADER.TRAN = HEADERTRAN.VRSX13;
                vrsx13.HEADER.FUNC = HEADERFUNC.BACKOUT;
                vrsx13.HEADER.CHANNEL = IRPCHANNELELEMENT.IRPMCS;
                vrsx13.HEADER.USERID = mainFrameUserId;
                vrsx13.SERVICEPROVIDER = new LCSSP();
                // Both numeric ids are sent as plain decimal strings, so a tranlogUid of 12345
                // becomes "12345".
                vrsx13.SERVICEPROVIDER.TRANSACTIONREFERENCEID = Convert.ToString(tranlogUid);
                vrsx13.SERVICEPROVIDER.SHOPCARTREFERENCEID = Convert.ToString(tranid);
                vrsx13.SERVICEPROVIDER.TIMESTAMP = serviceTimestamp;
                // BUSINESSDATE is left unset when the timestamp is null or empty, while TIMESTAMP
                // above still carries the raw value.
                if (!string.IsNullOrEmpty(serviceTimestamp))
                {
                    // The first eight characters must be digits in yyyyMMdd order. A shorter
                    // timestamp makes Substring throw, and a month or day out of range makes the
                    // DateTime constructor throw. Both reach the catch below.
                    string date = serviceTimestamp.Substring(0, 8);
                    DateTime tempDate = new DateTime(Convert.ToInt32(date.Substring(0, 4)), Convert.ToInt32(date.Substring(4, 2)), Convert.ToInt32(date.Substring(6, 2)));
                    // Rebuilding through DateTime only validates the digits. For a valid input the
                    // reformatted text equals the first eight characters.
                    date = tempDate.ToString("yyyyMMdd");
                    vrsx13.SERVICEPROVIDER.BUSINESSDATE = date;
                }
                vrsx13.BACKOUT = new LCSBACKOUT();
                vrsx13.BACKOUT.REASON = suppType;
                vrsx13.BACKOUT.FinIndicator = LCSBACKOUTADJUSTFINANCIALSIND.N;

                returnXmlMessage = GratisUtil.getSerializedXml(typeof(VRSX13BACKOUT), vrsx13);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in VELLENOParserBackOutImpl.convertToXmlVRSX13BACKOUT():" + e.Message);
                // The original exception is kept as the inner exception, so callers can still
                // reach the underlying cause.
                throw new Exception("Entering VELLENOParserBackOutImpl.convertToXmlVRSX13BACKOUT():" + e.Message, e);
            }

			logger.debug("Exiting VELLENOParserBackOutImpl.convertToXmlVRSX13BACKOUT() ");

			return returnXmlMessage;
		}

		/// <summary>
		/// method convertXmlToVRSX13BACKOUT()
		/// </summary>
		/// <param name="xml"></param>
		/// <param name="appErrors"></param>
		/// <exception cref="System.Exception"></exception>
        public void ConvertXmlToVRSX13BACKOUT(string xml, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOParserBackOutImpl.convertXmlToVRSX13BACKOUT()");

            XmlSerializer serializer = new XmlSerializer(typeof(GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX13BACKOUT.response.VRSX13BACKOUT));
            // Deserialization runs outside any try, so malformed XML raises the serializer's
            // exception directly to the caller.
            GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX13BACKOUT.response.VRSX13BACKOUT vrsx13BACKOUT = (GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX13BACKOUT.response.VRSX13BACKOUT)serializer.Deserialize(new StringReader(xml));

            // A failing status is recorded, not thrown. The message joins two general texts around
            // the fixed code "E27 " and the text looked up for the returned message number.
            if ((!StringUtil.isMessageStatusOK(vrsx13BACKOUT.MSGS.STATUS)))
                appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E27 " + UtilSettings.LcsErrorMessages("LCSGEN03", false) + UtilSettings.LcsErrorMessages(vrsx13BACKOUT.MSGS.MSGNUM, true), false));

            logger.debug("Exiting VELLENOParserBackOutImpl.convertXmlToVRSX13BACKOUT()");
        }
    }
}
