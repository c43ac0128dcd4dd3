/*
 * Builds a VRSX50 plate-or-vehicle enquiry for one plate and maps the reply into an LcsVehicleDto
 * with its registration attached. ConvertXml deserializes the reply and converts the vehicle
 * section first. It converts the registration section only when a vehicle was produced. Both
 * converters check the same message status, so a failing status gives one application error and a
 * null result. Registration indicators are mapped so that 0 means true.
 */
using Request = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50PLTORVEHENQUIRYBYSEARCHDATE.request;
using Response = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50PLTORVEHENQUIRYBYSEARCHDATE.response;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using System;
using System.Linq;
using Constants = Utility.Standard.Util.Constants;
using System.Xml;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
	public class VELLENOParserEnquiryPlateVinbyDateImpl : VELLENOParserEnquiryPlateVinbyDate
	{
		private AppLogger logger = new AppLogger(typeof(VELLENOParserEnquiryPlateVinbyDateImpl));

		/// <summary>
		/// Only the plate from vehicleInfo.LcsPlateInfo is sent, placed in the request's Item
		/// choice. Any failure is logged as fatal and rethrown wrapped, with the original kept as
		/// the inner exception.
		/// </summary>
		public string ConvertToXmlVRSX50PLTORVEHENQUIRYBYSEARCHDATE(LcsVehicleDto vehicleInfo)
		{
			logger.debug("Entering VELLENOParserEnquiryPlateVinbyDateImpl.convertToXmlVRSX50PLTORVEHENQUIRYBYSEARCHDATE() ");
			string messageXml = string.Empty;
			try
			{
				Request.VRSX50PLTORVEHENQUIRYBYSEARCHDATE _Vrsx60PlateStatusinqReq = new Request.VRSX50PLTORVEHENQUIRYBYSEARCHDATE();
				_Vrsx60PlateStatusinqReq.HEADER = new Request.VRSX50PLTORVEHENQUIRYBYSEARCHDATEHEADER();
				_Vrsx60PlateStatusinqReq.HEADER.TRAN = Request.VRSX50PLTORVEHENQUIRYBYSEARCHDATEHEADERTRAN.VRSX59;
				_Vrsx60PlateStatusinqReq.HEADER.FUNC = Request.VRSX50PLTORVEHENQUIRYBYSEARCHDATEHEADERFUNC.PLTORVEHENQUIRYBYSEARCHDATE;
				Request.VRSX50PLTORVEHENQUIRYBYSEARCHDATEPLT plt = new Request.VRSX50PLTORVEHENQUIRYBYSEARCHDATEPLT();
				plt.PLATE = vehicleInfo.LcsPlateInfo.Plate;
				_Vrsx60PlateStatusinqReq.Item = plt;
				messageXml = GratisUtil.getSerializedXml(typeof(Request.VRSX50PLTORVEHENQUIRYBYSEARCHDATE), _Vrsx60PlateStatusinqReq);
			}
			catch (Exception e)
			{
				logger.fatal("Exception in VELLENOParserEnquiryPlateVinbyDateImpl.convertToXmlVRSX50PLTORVEHENQUIRYBYSEARCHDATE():" + e.Message);
				throw new Exception("Entering VELLENOParserPlateStatusUpdateImpl.convertToXmlVRSX01PLTSTATUSUPDATE():" + e.Message, e);
			}
			logger.debug("Exiting VELLENOParserEnquiryPlateVinbyDateImpl.convertToXmlVRSX50PLTORVEHENQUIRYBYSEARCHDATE() ");
			return messageXml;
		}
		/// <summary>
		/// Returns null when the status is not OK; by then the vehicle converter has already added
		/// the error. Deserialization errors propagate uncaught.
		/// </summary>
		public LcsVehicleDto ConvertXmlToVRSX50PLTORVEHENQUIRYBYSEARCHDATE(string xml, AppErrors appErrors)
		{
			logger.debug("Entering VELLENOParserEnquiryPlateVinbyDateImpl.convertXmlToVRSX50PLTORVEHENQUIRYBYSEARCHDATE()");
			LcsVehicleDto lcsVehicle = null;
			System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(Response.VRSX50PLTORVEHENQUIRYBYSEARCHDATE));
			Response.VRSX50PLTORVEHENQUIRYBYSEARCHDATE vrsx60PlatestatusinqResp = (Response.VRSX50PLTORVEHENQUIRYBYSEARCHDATE)xs.Deserialize(new System.IO.StringReader(xml));
			lcsVehicle = ConvertVELLENOObjectToLcsVehicleDto(vrsx60PlatestatusinqResp, appErrors);
			if (lcsVehicle != null)
			{
				// Reached only after the vehicle converter succeeded, which needs an OK status, so
				// RegInfo is filled from the REG section of the same reply.
				lcsVehicle.RegInfo = ConvertVELLENOObjectToLcsRegDto(vrsx60PlatestatusinqResp, appErrors);
			}
			logger.debug("Exiting VELLENOParserEnquiryPlateVinbyDateImpl.convertXmlToVRSX50PLTORVEHENQUIRYBYSEARCHDATE()");
			return lcsVehicle;
		}
		/// <summary>
		/// Maps the REG section into LcsRegDto when the status is OK. Otherwise it logs the
		/// serialized MSGS block at info level and adds an application error, leaving the result
		/// null.
		/// </summary>
		private LcsRegDto ConvertVELLENOObjectToLcsRegDto(Response.VRSX50PLTORVEHENQUIRYBYSEARCHDATE vellenoObject, AppErrors appErrors)
		{
			logger.debug("Entering VELLENOParserEnquiryPlateVinbyDateImpl.convertVELLENOObjectToLcsRegDto()");
			LcsRegDto lcsRegroResp = null;
			if (vellenoObject != null)
			{
				Response.LCSREG lcsRego = vellenoObject.REG;
				if (StringUtil.isMessageStatusOK(vellenoObject.MSGS.STATUS))
				{
					// Every indicator is mapped with == 0, so 0 becomes true and any other value
					// false: DENIALIND 0 gives DenialInd true, and 1 gives false. Dates, the
					// prorate percent and the vehicle count go through StringUtil converters.
					LcsRegDto lcsRegDto = new LcsRegDto()
					{
						AddrLine1 = lcsRego.ADDR,
						CarrierInd = (lcsRego.CARRIERIND == 0 ? true : false),
						City = lcsRego.CITY,
						CompHolderInd = (lcsRego.COMPHOLDERIND == 0 ? true : false),
						CountyCd = lcsRego.COUNTYCODE,
						DenialInd = (lcsRego.DENIALIND == 0 ? true : false),
						DenialOverrideDt = StringUtil.ConvertToDateTime(lcsRego.DENIALOVERRIDEDATE),
						Dob = StringUtil.ConvertToDateTime(lcsRego.BIRTHDATE),
						FleetOwnerInd = (lcsRego.FLEETOWNERIND == 0 ? true : false),
						JointParticipantInd = (lcsRego.JOINTPARTICIPANTIND == 0 ? true : false),
						Jur = lcsRego.JUR,
						LicenseeInd = (lcsRego.LICENSEEIND == 0 ? true : false),
						MailAddrLine1 = lcsRego.MAILADDR,
						MailCity = lcsRego.MAILCITY,
						MailJur = lcsRego.MAILJUR,
						MailPostalCode = lcsRego.MAILPOSTCODE,
						MailResidenceAddrSame = (lcsRego.MAILRESIDENTADDRESSSAMEIND == 0 ? true : false),
						Mergedt = StringUtil.ConvertToDateTime(lcsRego.MERGEDDATE),
						MunicipalityCd = lcsRego.MUNICIPALITYCODE,
						Name = lcsRego.NAME,
						NsfF = (lcsRego.NSFDENIALIND == 0 ? true : false),
						OfficeInd = (lcsRego.OFFICERIND == 0 ? true : false),
						OntAddrInd = (lcsRego.ONTADDRIND == 0 ? true : false),
						OntMailAddrInd = (lcsRego.ONTMAILADDRIND == 0 ? true : false),
						OperatingAs = lcsRego.OPERNAME,
						ParentRin = lcsRego.PARENTRIN,
						PlateRegDt = StringUtil.ConvertToDateTime(lcsRego.PLTREGDATE),
						PostalCode = lcsRego.POSTCODE,
						ProratePercent = StringUtil.ConvertToDecimal(lcsRego.PRORATEPERCENT),
						RegCarrierInd = (lcsRego.REGCARRIERIND == 0 ? true : false),
						RestictInd = (lcsRego.RESTRICTIND == 0 ? true : false),
						Rin = lcsRego.RIN,
						SecurityInd = (lcsRego.SECURITYIND == 0 ? true : false),
						Sex = lcsRego.SEX,
						SurvingRin = lcsRego.SURVIVINGRIN,
						VehCount = StringUtil.ConvertToInt(lcsRego.VEHICLECOUNT),
						VehRegDt = StringUtil.ConvertToDateTime(lcsRego.VEHREGDATE),
						XdcDenialInd = (lcsRego.XDCDENIALIND == 0 ? true : false)
					};
					lcsRegroResp = lcsRegDto;
				}
				else
				{
					logger.info("Error from VELLENO: " + GratisUtil.getSerializedXml(typeof(Response.LCSMSGS), vellenoObject.MSGS));
					// The text joins LCSGEN01, the literal E38, LCSGEN02 and the text for the
					// reply's MSGNUM. Here the string is passed straight to addAppError, and the
					// last lookup argument is false rather than true as in the vehicle converter.
					appErrors.addAppError(Constants.UtilSettings.LcsErrorMessages("LCSGEN01", false) +
						"E38 " + Constants.UtilSettings.LcsErrorMessages("LCSGEN02", false) + Constants.UtilSettings.LcsErrorMessages(vellenoObject.MSGS.MSGNUM, false));
				}
			}
			logger.debug("Exiting VELLENOParserEnquiryPlateVinbyDateImpl.convertVELLENOObjectToLcsRegDto()");
			return lcsRegroResp;
		}

		/// <summary>
		/// Maps the VEH section field by field into LcsVehicleDto when the status is OK;
		/// MOTIVEPOWER becomes FuelType and MODELCCYY becomes Year. Any other status logs the MSGS
		/// block and adds an application error, leaving the result null.
		/// </summary>
		private LcsVehicleDto ConvertVELLENOObjectToLcsVehicleDto(Response.VRSX50PLTORVEHENQUIRYBYSEARCHDATE vellenoObject, AppErrors appErrors)
		{
			logger.debug("Entering VELLENOParserEnquiryPlateVinbyDateImpl.convertVELLENOObjectToLcsVehicleDto()");
			LcsVehicleDto lcsVehicle = null;
			if (vellenoObject != null)
			{
				Response.LCSVEH lcsVeh = vellenoObject.VEH;
				if (StringUtil.isMessageStatusOK(vellenoObject.MSGS.STATUS))
				{
					lcsVehicle = new LcsVehicleDto()
					{
						Axles = lcsVeh.AXLESNUM,
						BodtType = lcsVeh.BODYTYPE,
						Brand = lcsVeh.BRAND,
						Colour = lcsVeh.COLOUR,
						Cylinders = lcsVeh.CYLINDERSNUM,
						EmptyWeight = lcsVeh.EMPTYWEIGHTNUM,
						FuelType = lcsVeh.MOTIVEPOWER,
						Make = lcsVeh.MAKE,
						Model = lcsVeh.MODEL,
						PermitNbr = lcsVeh.PERMIT,
						Status = lcsVeh.STATUS,
						SystemVin = lcsVeh.SYSVIN,
						VersionNum = lcsVeh.VERSIONNUM,
						Vin = lcsVeh.VIN,
						Year = lcsVeh.MODELCCYY
					};
				}
				else
				{
					// The serialized MSGS block is logged so the reply's status and message number
					// show up in the log next to the error.
					logger.info("Error from VELLENO: " + GratisUtil.getSerializedXml(typeof(Response.LCSMSGS), vellenoObject.MSGS));
					appErrors.addAppError(new AppError(Constants.UtilSettings.LcsErrorMessages("LCSGEN01", false) +
					"E38 " + Constants.UtilSettings.LcsErrorMessages("LCSGEN02", false) + Constants.UtilSettings.LcsErrorMessages(vellenoObject.MSGS.MSGNUM, true)));
				}
			}
			logger.debug("Exiting VELLENOParserEnquiryPlateVinbyDateImpl.convertVELLENOObjectToLcsVehicleDto()");
			return lcsVehicle;
		}
	}
}
