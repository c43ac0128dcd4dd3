/*
 * Builds the VRSX17 plate denial update request, which reports a paid amount against a parent RIN,
 * and reads its reply. The request carries the session's mainframe user and today's business date.
 * It also carries two references: the session transaction id and the transaction log uid. An OK
 * reply yields an LcsResponse with the service timestamp; any other status yields null plus an
 * application error.
 */
using Request = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX17PLATEDENIALUPDATE.request;
using Response = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX17PLATEDENIALUPDATE.response;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using System;
using Constants = Utility.Standard.Util.Constants;
using System.Xml;
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
	public class VELLENOParserDenialUpdateImpl : VELLENOParserDenialUpdate
	{
		private AppLogger logger = new AppLogger(typeof(VELLENOParserDenialUpdateImpl));

		/// <summary>
		/// totalPaidAmount is sent exactly as given, with no formatting or checking here. Failures
		/// are logged as fatal and rethrown wrapped, with the original kept as the inner exception.
		/// </summary>
		public string ConvertToXmlVRSX17PLATEDENIALUPDATE(int parentRin, long transLogUid, string totalPaidAmount, SessionContext context)
		{
			logger.debug("Entering VELLENOParserDenialUpdateImpl.convertToXmlVRSX17PLATEDENIALUPDATE()");

			string messageXml = string.Empty;
			try
			{
				Request.VRSX17PLATEDENIALUPDATE vrsx17PlatedenialUpdate = new Request.VRSX17PLATEDENIALUPDATE();

				vrsx17PlatedenialUpdate.HEADER = new Request.HEADER();
				vrsx17PlatedenialUpdate.HEADER.TRAN = Request.HEADERTRAN.VRSX17;
				vrsx17PlatedenialUpdate.HEADER.FUNC = Request.HEADERFUNC.IRPDENIALUPDATE;
				vrsx17PlatedenialUpdate.HEADER.CHANNEL = Request.IRPCHANNELELEMENT.IRPMCS;
				vrsx17PlatedenialUpdate.HEADER.USERID = context.MainFrameUserId;
				vrsx17PlatedenialUpdate.FIN = new Request.FIN();
				vrsx17PlatedenialUpdate.FIN.TOTALPAIDAMT = totalPaidAmount;
				vrsx17PlatedenialUpdate.DENIAL = new Request.DENIAL();
				vrsx17PlatedenialUpdate.DENIAL.IDENTIFIER1TYPE = Request.DENIALIDENTIFIER1TYPE.RIN;
				vrsx17PlatedenialUpdate.DENIAL.IDENTIFIER1VALUE = parentRin;
				vrsx17PlatedenialUpdate.SERVICEPROVIDER = new Request.LCSSP();
				vrsx17PlatedenialUpdate.SERVICEPROVIDER.SERVICEPROVIDERID = Request.LCSSPSERVICEPROVIDERID.IRP;
				// The business date is the local date at the moment of the call, formatted by
				// GratisUtil.
				vrsx17PlatedenialUpdate.SERVICEPROVIDER.BUSINESSDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);
				// The shop cart reference is the session transaction id and the transaction
				// reference is the log uid, both sent as strings.
				vrsx17PlatedenialUpdate.SERVICEPROVIDER.SHOPCARTREFERENCEID = context.getTransectionId().ToString();
				vrsx17PlatedenialUpdate.SERVICEPROVIDER.TRANSACTIONREFERENCEID = transLogUid.ToString();
				vrsx17PlatedenialUpdate.SERVICEPROVIDER.CHANNELID = Request.IRPCHANNELELEMENT.IRPMCS;


				messageXml = GratisUtil.getSerializedXml(typeof(Request.VRSX17PLATEDENIALUPDATE), vrsx17PlatedenialUpdate);
			}
			catch (Exception e)
			{
				logger.fatal("Exception in VELLENOParserDenialUpdateImpl.convertToXmlVRSX17PLATEDENIALUPDATE()"
						 + e.Message, e);
				throw new Exception("Exception in VELLENOParserDenialUpdateImpl.convertToXmlVRSX17PLATEDENIALUPDATE()"
					 + e.Message, e);
			}
			logger.debug("Exiting VELLENOParserDenialUpdateImpl.convertToXmlVRSX17PLATEDENIALUPDATE()");
			return messageXml;
		}

		/// <summary>
		/// Returns null when the status is not OK, so callers must check for null or for the error
		/// added to appErrors. Deserialization errors are not caught here.
		/// </summary>
		public LcsResponse ConvertXmlToVRSX17PLATEDENIALUPDATE(string xml, AppErrors appErrors)
		{
			logger.debug("Entering VELLENOParserDenialUpdateImpl.convertXmlToVRSX17PLATEDENIALUPDATE() ");
			LcsResponse lcsResponse = null;

			System.Xml.Serialization.XmlSerializer xs =
				new System.Xml.Serialization.XmlSerializer(typeof(Response.VRSX17PLATEDENIALUPDATE));
			Response.VRSX17PLATEDENIALUPDATE xVrsx17platedenialupdate =
				(Response.VRSX17PLATEDENIALUPDATE)xs.Deserialize(new System.IO.StringReader(xml));

			if (!StringUtil.isMessageStatusOK(xVrsx17platedenialupdate.MSGS.STATUS))
			{
				// Same message pattern as the denial enquiry, but with LCSGEN03 where the enquiry
				// uses LCSGEN02.
				appErrors.addAppError(new AppError(Constants.UtilSettings.LcsErrorMessages("LCSGEN01", false) +
					"E25 " + Constants.UtilSettings.LcsErrorMessages("LCSGEN03", false) + Constants.UtilSettings.LcsErrorMessages(xVrsx17platedenialupdate.MSGS.MSGNUM, true)));
			}
			else
			{
				lcsResponse = new LcsResponse();
				lcsResponse.ServiceProviderTimestamp = xVrsx17platedenialupdate.HEADER.TIMESTAMP;
			}

			logger.debug("Exiting VELLENOParserDenialUpdateImpl.convertXmlToVRSX17PLATEDENIALUPDATE() ");
			return lcsResponse;
		}
	}
}
