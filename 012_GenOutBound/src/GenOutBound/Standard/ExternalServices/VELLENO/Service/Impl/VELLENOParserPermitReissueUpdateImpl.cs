/*
 * Builds the XML request for a VRSX01 permit reissue update and interprets the reply. The request
 * header carries a fixed channel, the context's mainframe user id and today's date. The body holds
 * either a vehicle or a plate element, chosen by the print option, followed by the same
 * SERVICEPROVIDER block as the registration update and a STOCKREISSUE element holding the old
 * permit number. On success the reply's timestamp goes into a new LcsResponse. On failure an
 * AppError is added and the error code and description are written to the caller's PhxRegFailDto.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.response;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
	/// <summary>
	/// With no access modifier this class is internal to its assembly, while the other two parsers
	/// here are public.
	/// </summary>
	class VELLENOParserPermitReissueUpdateImpl : VELLENOParserPermitReissueUpdate
	{
		private readonly TransLogDao _TransLogDao;
		private AppLogger logger = new AppLogger(typeof(VELLENOParserPermitReissueUpdateImpl));

		public VELLENOParserPermitReissueUpdateImpl(TransLogDao transLogDao)
		{
			_TransLogDao = transLogDao;
		}

		/// <summary>
		/// printOption "V" selects the vehicle element. Any other value, including null or a
		/// lowercase "v", selects the plate element, since == is an exact ordinal comparison.
		/// isReprint takes effect only in the plate branch.
		/// </summary>
		public string ConvertToXmlVRSX01PERMITREISSUEUPDATE(LcsVehicleDto vehicleDto, string printOption, bool isReprint, SessionContext context)
		{
			logger.debug("Entering VELLENOParserPermitReissueUpdateImpl.convertToXmlVRSX01PERMITREISSUEUPDATE()");
			string xml = string.Empty;
			try
			{

				GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.request.VRSX01PERMITREISSUEUPDATE vrsX01 = new GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.request.VRSX01PERMITREISSUEUPDATE();

				vrsX01.HEADER = new GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.request.HEADER();
				vrsX01.HEADER.TRAN = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.request.HEADERTRAN.VRSX01;
				vrsX01.HEADER.FUNC = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.request.HEADERFUNC.PERMITREISSUEUPDATE;
				vrsX01.HEADER.CHANNEL = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.request.IRPCHANNELELEMENT.IRPMCS;
				vrsX01.HEADER.USERID = context.MainFrameUserId;
				// EFFDATE is the local date as eight digits in year, month, day order, taken from
				// DateTime.Now while BUSINESSDATE below uses DateTime.Today.
				vrsX01.HEADER.EFFDATE = System.DateTime.Now.ToString("yyyyMMdd");

				//Vehicle
				if (printOption == "V")
				{
					GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.request.VEH vehicle = new GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.request.VEH();
					vehicle.PERMIT = vehicleDto.PermitNbr;
					vehicle.SYSVIN = vehicleDto.SystemVin;
					vehicle.VERSIONNUM = vehicleDto.VersionNum;

					// Item holds exactly one of VEH or PLT, and the serializer writes whichever
					// element was assigned.
					vrsX01.Item = vehicle;
				}
				//plate
				else
				{
					GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.request.PLT plt = new GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.request.PLT();

					// This branch reads Plate, Permit and VersionNum from LcsPlateInfo, so
					// LcsPlateInfo must be non-null whenever printOption is not "V".
					plt.PLATE = vehicleDto.LcsPlateInfo.Plate;
					plt.PERMIT = vehicleDto.LcsPlateInfo.Permit;
					plt.VERSIONNUM = vehicleDto.LcsPlateInfo.VersionNum;

					if (isReprint)
					{
						// A reprint is sent with stock replacement reason SPOILED; a first print
						// leaves STOCKREPLACEREASON unset.
						plt.STOCKREPLACEREASON = "SPOILED";
					}
					vrsX01.Item = plt;
				}

				//Service Provider
				vrsX01.SERVICEPROVIDER = new GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.request.LCSSP();
				vrsX01.SERVICEPROVIDER.SERVICEPROVIDERID = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.request.LCSSPSERVICEPROVIDERID.IRP;
				vrsX01.SERVICEPROVIDER.BUSINESSDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);
				vrsX01.SERVICEPROVIDER.SHOPCARTREFERENCEID = context.getTransectionId().ToString();
				// The UID of the newest transaction log entry for the session becomes
				// TRANSACTIONREFERENCEID, so that entry must exist before this request is built.
				TransLogDto transLogDto = _TransLogDao.getDtobySessionNbrLastUID((long)context.getSessionNbr());
				vrsX01.SERVICEPROVIDER.TRANSACTIONREFERENCEID = transLogDto.getTransLogUid().ToString();
				vrsX01.SERVICEPROVIDER.CHANNELID = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.request.IRPCHANNELELEMENT.IRPMCS;

				//STOCKREISSUE
				vrsX01.STOCKREISSUE = new GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.request.STOCKREISSUE();
				// In the vehicle branch LcsPlateInfo is not read anywhere else and may be null. In
				// that case OLDPERMIT gets the value of StringUtil.repeat("0", 8) instead of a
				// plate's OldPermitNo.
				vrsX01.STOCKREISSUE.OLDPERMIT = vehicleDto.LcsPlateInfo != null ? vehicleDto.LcsPlateInfo.OldPermitNo : StringUtil.repeat("0", 8);
				xml = GratisUtil.getSerializedXml(typeof(GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.request.VRSX01PERMITREISSUEUPDATE), vrsX01);
			}
			catch (Exception e)
			{
				logger.fatal("Entering VELLENOParserPermitReissueUpdateImpl.convertToXmlVRSX01PERMITREISSUEUPDATE():" + e.Message, e);
				throw new Exception("Entering VELLENOParserPermitReissueUpdateImpl.convertToXmlVRSX01PERMITREISSUEUPDATE():" + e.Message, e);
			}
			logger.debug("Exiting VELLENOParserPermitReissueUpdateImpl.convertToXmlVRSX01PERMITREISSUEUPDATE()");
			return xml;
		}
		/// <summary>
		/// Always returns a new LcsResponse, and ServiceProviderTimestamp is set only on success.
		/// phxRegFailDto must be non-null because both branches write to it, and deserialization
		/// errors reach the caller unwrapped.
		/// </summary>
		public LcsResponse ConvertXmlToVRSX01PERMITREISSUEUPDATE(string xml, AppErrors appErrors, PhxRegFailDto phxRegFailDto)
		{
			logger.debug("Entering VELLENOParserPermitReissueUpdateImpl.convertXmlToVRSX01PERMITREISSUEUPDATE()");
			LcsResponse lcsResponse = new LcsResponse();
			XmlSerializer serializer = new XmlSerializer(typeof(GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.response.VRSX01PERMITREISSUEUPDATE));
			GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.response.VRSX01PERMITREISSUEUPDATE vellenoOject = (GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PERMITREISSUEUPDATE.response.VRSX01PERMITREISSUEUPDATE)serializer.Deserialize(new StringReader(xml));

			if (!StringUtil.isMessageStatusOK(vellenoOject.MSGS.STATUS))
			{
				// The text shown to the user looks up MSGNUM joined to MSGTXT with a hyphen and
				// uses the code E11, while RgErrorDesc below looks up MSGNUM alone.
				appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E11 " + UtilSettings.LcsErrorMessages("LCSGEN03", false) + UtilSettings.LcsErrorMessages(vellenoOject.MSGS.MSGNUM + "-" + vellenoOject.MSGS.MSGTXT, true), false));
				phxRegFailDto.RgErrorCode = vellenoOject.MSGS.MSGNUM;
				phxRegFailDto.RgErrorDesc = UtilSettings.LcsErrorMessages(vellenoOject.MSGS.MSGNUM, true);
			}
			else
			{
				lcsResponse.ServiceProviderTimestamp = vellenoOject.HEADER.TIMESTAMP;
				// Clearing both error fields on success means a PhxRegFailDto used across calls
				// keeps no code or description from an earlier failed reply.
				phxRegFailDto.RgErrorCode = "";
				phxRegFailDto.RgErrorDesc = "";
			}

			logger.debug("Exiting VELLENOParserPermitReissueUpdateImpl.convertXmlToVRSX01PERMITREISSUEUPDATE()");
			return lcsResponse;
		}
	}
}
