/*
 * Builds the XML request for a VRSX01 original registration update and checks the service's reply
 * for failure. The request repeats the enquiry's HEADER, VEH and VEHICLETRANSFER mapping and adds
 * the permit number. It also adds a SERVICEPROVIDER block, whose transaction reference is the UID
 * of the latest transaction log entry for the current session, read through the injected
 * TransLogDao. The reply side produces no value: it deserializes the response and records an
 * AppError only when the status check fails.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
	public class VELLENOParserOrigRegUpdateImpl : VELLENOParserOrigRegUpdate
	{
		/// <summary>
		/// Supplied through the constructor; while the request is built, it is used only to fetch
		/// the newest transaction log entry for the session.
		/// </summary>
		private readonly TransLogDao _TransLogDao;
		private AppLogger logger = new AppLogger(typeof(VELLENOParserOrigRegUpdateImpl));

		public VELLENOParserOrigRegUpdateImpl(TransLogDao transLogDao)
		{
			_TransLogDao = transLogDao;
		}
		/// <summary>
		/// Requires lcsVehicleInfo with non-null LcsPlateInfo and SalesTaxInfo, and a context whose
		/// session already has a transaction log entry. Any exception along the way, including one
		/// from the DAO lookup, is logged as fatal and rethrown wrapped in a plain Exception.
		/// </summary>
		public string ConvertToXmlVRSX01ORIGINALREGISTRATIONUPDATE(LcsVehicleDto lcsVehicleInfo, SessionContext context)
		{
			logger.debug("Entering VELLENOParserOrigRegUpdateImpl.convertToXmlVRSX01ORIGINALREGISTRATIONUPDATE()");

			string xml = string.Empty;
			try
			{
                GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.request.VRSX01ORIGINALREGISTRATIONUPDATE vrsX01 = new GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.request.VRSX01ORIGINALREGISTRATIONUPDATE();

                vrsX01.HEADER = new GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.request.HEADER();
                vrsX01.HEADER.TRAN = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.request.HEADERTRAN.VRSX01;
                vrsX01.HEADER.FUNC = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.request.HEADERFUNC.VEHICLEREGISTRATIONUPDATE;

                //VEH
                vrsX01.VEH = new GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.request.VEH();
                vrsX01.VEH.AXLESNUM = lcsVehicleInfo.Axles;
                vrsX01.VEH.BODYTYPE = lcsVehicleInfo.BodtType;
                vrsX01.VEH.BRAND = lcsVehicleInfo.Brand;
                vrsX01.VEH.COLOUR = lcsVehicleInfo.Colour;
                vrsX01.VEH.EMPTYWEIGHTNUM = lcsVehicleInfo.EmptyWeight;
                vrsX01.VEH.MAKE = lcsVehicleInfo.Make;
                vrsX01.VEH.MODEL = lcsVehicleInfo.Model;
                vrsX01.VEH.MODELCCYY = lcsVehicleInfo.Year;

                //fuel type
                vrsX01.VEH.MOTIVEPOWER = lcsVehicleInfo.FuelType;

                //Permit Number
                vrsX01.VEH.PERMIT = lcsVehicleInfo.PermitNbr;

                //PLATE
                vrsX01.VEH.PLATE = lcsVehicleInfo.LcsPlateInfo.Plate;

                //VIN
                vrsX01.VEH.VIN = lcsVehicleInfo.Vin;

                //VehicleTransfer
                vrsX01.VEHICLETRANSFER = new GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.request.VEHICLETRANSFER();
                vrsX01.VEHICLETRANSFER.BUYERDEALER = lcsVehicleInfo.SalesTaxInfo.BuyerDealer;
                vrsX01.VEHICLETRANSFER.BUYEROVERRIDE = lcsVehicleInfo.SalesTaxInfo.BuyerDealerOverride;
                vrsX01.VEHICLETRANSFER.HSTJURISDICTION = lcsVehicleInfo.SalesTaxInfo.Jurisdiction;
                vrsX01.VEHICLETRANSFER.HSTREGISTRATIONNUM = lcsVehicleInfo.SalesTaxInfo.HstRegNum;
                vrsX01.VEHICLETRANSFER.HSTSALESTYPE = lcsVehicleInfo.SalesTaxInfo.HstSalesType;
                vrsX01.VEHICLETRANSFER.PURCHASEAMT = lcsVehicleInfo.SalesTaxInfo.PurchaseAmt;
                vrsX01.VEHICLETRANSFER.SALESTAXREASON = lcsVehicleInfo.SalesTaxInfo.SalesTaxReason;
                vrsX01.VEHICLETRANSFER.SELLERDEALER = lcsVehicleInfo.SalesTaxInfo.SellerDealer;
                // As in the enquiry, the seller override is filled from the seller dealer override.
                vrsX01.VEHICLETRANSFER.SELLEROVERRIDE = lcsVehicleInfo.SalesTaxInfo.SellerDealerOverride;

                //Service Provider
                vrsX01.SERVICEPROVIDER = new GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.request.LCSSP();
                vrsX01.SERVICEPROVIDER.SERVICEPROVIDERID = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.request.LCSSPSERVICEPROVIDERID.IRP;
                // BUSINESSDATE is today's local date with no time part, converted by
                // GratisUtil.DateToYYYYMMDDElement.
                vrsX01.SERVICEPROVIDER.BUSINESSDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);
                // The shopping-cart reference is the context's transaction id. The transaction
                // reference below is the UID of the newest log entry for the session number, so
                // that entry must be written before this method is called.
                vrsX01.SERVICEPROVIDER.SHOPCARTREFERENCEID = context.getTransectionId().ToString();
                TransLogDto transLogDto = _TransLogDao.getDtobySessionNbrLastUID((long)context.getSessionNbr());
                vrsX01.SERVICEPROVIDER.TRANSACTIONREFERENCEID = transLogDto.getTransLogUid().ToString();
                // CHANNELID is fixed to IRPMCS and SERVICEPROVIDERID to IRP; neither depends on
                // the input.
                vrsX01.SERVICEPROVIDER.CHANNELID = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.request.IRPCHANNELELEMENT.IRPMCS;

                xml = GratisUtil.getSerializedXml(typeof(GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.request.VRSX01ORIGINALREGISTRATIONUPDATE), vrsX01);
            }
			catch (Exception e)
			{
				logger.fatal("Exception in VELLENOParserOrigRegUpdateImpl.convertToXmlVRSX01ORIGINALREGISTRATIONUPDATE()" + e.Message, e);
				throw new Exception("Exception in VELLENOParserOrigRegUpdateImpl.convertToXmlVRSX01ORIGINALREGISTRATIONUPDATE()" + e.Message, e);
			}
			logger.debug("Exiting VELLENOParserOrigRegUpdateImpl.convertToXmlVRSX01ORIGINALREGISTRATIONUPDATE()");
			return xml;
		}

		/// <summary>
		/// Signals failure only through appErrors. A reply that passes the status check leaves no
		/// trace, and deserialization errors reach the caller unwrapped.
		/// </summary>
		public void ConvertXmlToVRSX01ORIGINALREGISTRATIONUPDATE(string xml, AppErrors appErrors)
		{
			logger.debug("Entering VELLENOParserOrigRegUpdateImpl.convertXmlToVRSX01ORIGINALREGISTRATIONUPDATE()");

			XmlSerializer serializer = new XmlSerializer(typeof(GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.response.VRSX01ORIGINALREGISTRATIONUPDATE));
			GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.response.VRSX01ORIGINALREGISTRATIONUPDATE vellenoOject =
				(GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.response.VRSX01ORIGINALREGISTRATIONUPDATE)serializer.Deserialize(new StringReader(xml));

			// The error text has the same shape as the enquiry's but uses LCSGEN03 in place of
			// LCSGEN02. MSGS must be present because STATUS and MSGNUM are read directly.
			if (!StringUtil.isMessageStatusOK(vellenoOject.MSGS.STATUS))
				appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E24 " + UtilSettings.LcsErrorMessages("LCSGEN03", false) + UtilSettings.LcsErrorMessages(vellenoOject.MSGS.MSGNUM, true), false));

			logger.debug("Exiting VELLENOParserOrigRegUpdateImpl.convertXmlToVRSX01ORIGINALREGISTRATIONUPDATE()");
		}
	}
}
