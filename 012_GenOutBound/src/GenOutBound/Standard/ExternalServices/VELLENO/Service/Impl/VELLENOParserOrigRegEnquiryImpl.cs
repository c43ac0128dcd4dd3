/*
 * Builds the XML request for a VRSX01 original registration enquiry from an LcsVehicleDto, and
 * turns the service's XML reply back into a new LcsVehicleDto. On the request side, a request
 * object graph with HEADER, VEH and VEHICLETRANSFER is filled and passed to
 * GratisUtil.getSerializedXml. On the reply side, XmlSerializer reads the XML into the response
 * graph, and a private helper then maps that graph field by field. Request and response types
 * share names in separate namespaces, which is why the request types are written with their full
 * namespace. A rejected reply yields null plus an entry in the caller's AppErrors rather than an
 * exception.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONENQUIRY.response;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
	public class VELLENOParserOrigRegEnquiryImpl : VELLENOParserOrigRegEnquiry
	{
		private AppLogger logger = new AppLogger(typeof(VELLENOParserOrigRegEnquiryImpl));

		/// <summary>
		/// Requires lcsVehicleInfo, its LcsPlateInfo and its SalesTaxInfo to be non-null. A null
		/// there throws inside the try, is logged as fatal and comes out as a plain Exception whose
		/// message is the method name followed by the original message, with the original kept as
		/// InnerException.
		/// </summary>
		public string ConvertToXmlVRSX01ORIGINALREGISTRATIONENQUIRY(LcsVehicleDto lcsVehicleInfo)
		{
			logger.debug("Entering VELLENOParserOrigRegEnquiryImpl.convertToXmlVRSX01ORIGINALREGISTRATIONENQUIRY()");

			// Every path that reaches the return has reassigned xml from getSerializedXml, because
			// the catch always rethrows.
			string xml = string.Empty;
			try
			{

                GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONENQUIRY.request.VRSX01ORIGINALREGISTRATIONENQUIRY vrsX01 = new GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONENQUIRY.request.VRSX01ORIGINALREGISTRATIONENQUIRY();

                vrsX01.HEADER = new GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONENQUIRY.request.HEADER();
                // TRAN and FUNC are fixed enum values that mark the message as a VRSX01 vehicle
                // registration enquiry, whatever the input.
                vrsX01.HEADER.TRAN = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONENQUIRY.request.HEADERTRAN.VRSX01;
                vrsX01.HEADER.FUNC = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONENQUIRY.request.HEADERFUNC.VEHICLEREGISTRATIONENQUIRY;

                //VEH
                vrsX01.VEH = new GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONENQUIRY.request.VEH();
                // Only descriptive vehicle fields are sent. Cylinders, PermitNbr, Status,
                // SystemVin and VehicleType are read back from the reply but never written to the
                // request.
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

                //PLATE
                vrsX01.VEH.PLATE = lcsVehicleInfo.LcsPlateInfo.Plate;

                //VIN
                vrsX01.VEH.VIN = lcsVehicleInfo.Vin;

                //VehicleTransfer
                vrsX01.VEHICLETRANSFER = new GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONENQUIRY.request.VEHICLETRANSFER();
                // Every transfer field dereferences SalesTaxInfo. The dealer names, GlCode and the
                // tax amount, rate and type are read from the reply only and are not sent.
                vrsX01.VEHICLETRANSFER.BUYERDEALER = lcsVehicleInfo.SalesTaxInfo.BuyerDealer;
                // The buyer override is taken from BuyerDealerOverride, and the seller override
                // below is taken from SellerDealerOverride.
                vrsX01.VEHICLETRANSFER.BUYEROVERRIDE = lcsVehicleInfo.SalesTaxInfo.BuyerDealerOverride;
                vrsX01.VEHICLETRANSFER.HSTJURISDICTION = lcsVehicleInfo.SalesTaxInfo.Jurisdiction;
                vrsX01.VEHICLETRANSFER.HSTREGISTRATIONNUM = lcsVehicleInfo.SalesTaxInfo.HstRegNum;
                vrsX01.VEHICLETRANSFER.HSTSALESTYPE = lcsVehicleInfo.SalesTaxInfo.HstSalesType;
                vrsX01.VEHICLETRANSFER.PURCHASEAMT = lcsVehicleInfo.SalesTaxInfo.PurchaseAmt;
                vrsX01.VEHICLETRANSFER.SALESTAXREASON = lcsVehicleInfo.SalesTaxInfo.SalesTaxReason;
                vrsX01.VEHICLETRANSFER.SELLERDEALER = lcsVehicleInfo.SalesTaxInfo.SellerDealer;
                // This mapping mirrors the reply side, which reads SELLEROVERRIDE back
                // into SellerDealerOverride.
                vrsX01.VEHICLETRANSFER.SELLEROVERRIDE = lcsVehicleInfo.SalesTaxInfo.SellerDealerOverride;

                // Serialization uses the request root type explicitly, not the response type
                // brought in by the using directive at the top of the file.
                xml = GratisUtil.getSerializedXml(typeof(GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONENQUIRY.request.VRSX01ORIGINALREGISTRATIONENQUIRY), vrsX01);

			}
			catch (Exception e)
			{
				logger.fatal("Exception in VELLENOParserOrigRegEnquiryImpl.convertToXmlVRSX01ORIGINALREGISTRATIONENQUIRY()" + e.Message, e);
				throw new Exception("Exception in VELLENOParserOrigRegEnquiryImpl.convertToXmlVRSX01ORIGINALREGISTRATIONENQUIRY()" + e.Message, e);
			}
			logger.debug("Exiting VELLENOParserOrigRegEnquiryImpl.convertToXmlVRSX01ORIGINALREGISTRATIONENQUIRY()");
			return xml;
		}

		/// <summary>
		/// Deserialization is not wrapped in a try, so malformed XML or an unexpected root element
		/// reaches the caller as the serializer's InvalidOperationException, and a null xml fails
		/// in the StringReader constructor.
		/// </summary>
		public LcsVehicleDto ConvertXmlToVRSX01ORIGINALREGISTRATIONENQUIRY(string xml, AppErrors appErrors)
		{
			logger.debug("Entering VELLENOParserOrigRegEnquiryImpl.convertXmlToVRSX01ORIGINALREGISTRATIONENQUIRY()");

			LcsVehicleDto lcsVehicleInfo = null;

			XmlSerializer serializer = new XmlSerializer(typeof(GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONENQUIRY.response.VRSX01ORIGINALREGISTRATIONENQUIRY));
			GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONENQUIRY.response.VRSX01ORIGINALREGISTRATIONENQUIRY vellenoOject =
				(GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONENQUIRY.response.VRSX01ORIGINALREGISTRATIONENQUIRY)serializer.Deserialize(new StringReader(xml));

			// All status checking and error reporting happen in the helper, and this method
			// returns its result unchanged, which may be null.
			lcsVehicleInfo = convertVELLENOObjectToLcsVehicleDto(vellenoOject, appErrors);

			logger.debug("Exiting VELLENOParserOrigRegEnquiryImpl.convertXmlToVRSX01ORIGINALREGISTRATIONENQUIRY()");
			return lcsVehicleInfo;
		}

		/// <summary>
		/// Returns null in two cases: vellenoObject is null, in which case nothing is added to
		/// appErrors, or the reply status fails the check, in which case one AppError is added.
		/// Only an accepted reply produces a populated DTO.
		/// </summary>
		private LcsVehicleDto convertVELLENOObjectToLcsVehicleDto(GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONENQUIRY.response.VRSX01ORIGINALREGISTRATIONENQUIRY vellenoObject, AppErrors appErrors)
		{
			logger.debug("Entering VELLENOParserOrigRegEnquiryImpl.convertVELLENOObjectToLcsVehicleDto()");

			LcsVehicleDto dto = null;
			LcsRegDto regDto = null;
			LcsSalesTaxDto lcsSalesTaxDto = null;

			if (vellenoObject != null)
			{
				// MSGS must be present because STATUS is read without a null check. The result of
				// StringUtil.isMessageStatusOK decides between mapping the reply and reporting an
				// error.
				if (StringUtil.isMessageStatusOK(vellenoObject.MSGS.STATUS))
				{
					dto = new LcsVehicleDto();
					//Parse xml file and set vehivleTypeDto
					dto.Axles = vellenoObject.VEH.AXLESNUM;
					dto.BodtType = vellenoObject.VEH.BODYTYPE;
					dto.Brand = vellenoObject.VEH.BRAND;
					dto.Colour = vellenoObject.VEH.COLOUR;
					dto.Cylinders = vellenoObject.VEH.CYLINDERSNUM;
					dto.EmptyWeight = vellenoObject.VEH.EMPTYWEIGHTNUM;
					dto.Make = vellenoObject.VEH.MAKE;
					dto.Model = vellenoObject.VEH.MODEL;
					dto.PermitNbr = vellenoObject.VEH.PERMIT;
					dto.Status = vellenoObject.VEH.STATUS;
					dto.SystemVin = vellenoObject.VEH.SYSVIN;
					dto.Vin = vellenoObject.VEH.VIN;
					dto.Year = vellenoObject.VEH.MODELCCYY;
					dto.VehicleType = vellenoObject.VEH.CLASS;
                    dto.FuelType = vellenoObject.VEH.MOTIVEPOWER;

					GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONENQUIRY.response.LCSREG regInfo = vellenoObject.REG;
					// REG is optional. When it is absent, dto.RegInfo stays null rather than
					// holding an empty LcsRegDto, so readers of RegInfo must check for null.
					if (regInfo != null)
					{
						regDto = new LcsRegDto();
						regDto.AddrLine1 = regInfo.ADDR;
						regDto.City = regInfo.CITY;
						regDto.CountyCd = regInfo.COUNTYCODE;
						regDto.Jur = regInfo.JUR;
						regDto.PostalCode = regInfo.POSTCODE;
						regDto.Rin = regInfo.RIN;
						regDto.Name = regInfo.NAME;
						regDto.MailAddrLine1 = regInfo.MAILADDR;
						regDto.MailCity = regInfo.MAILCITY;
						regDto.MailJur = regInfo.MAILJUR;
						regDto.MailPostalCode = regInfo.MAILPOSTCODE;
					}
					dto.RegInfo = regDto;

					// Unlike REG, VEHICLETRANSFER is read without a null check, so an accepted
					// reply is expected to contain it. The sales tax DTO is created on every
					// accepted reply.
					lcsSalesTaxDto = new LcsSalesTaxDto();

					lcsSalesTaxDto.BuyerDealer = vellenoObject.VEHICLETRANSFER.BUYERDEALER;
					lcsSalesTaxDto.BuyerDealerName = vellenoObject.VEHICLETRANSFER.BUYERDEALERNAME;
					lcsSalesTaxDto.BuyerDealerOverride = vellenoObject.VEHICLETRANSFER.BUYEROVERRIDE;
					lcsSalesTaxDto.GlCode = vellenoObject.VEHICLETRANSFER.GLCODE;
					lcsSalesTaxDto.HstRegNum = vellenoObject.VEHICLETRANSFER.HSTREGISTRATIONNUM;
					lcsSalesTaxDto.HstSalesType = vellenoObject.VEHICLETRANSFER.HSTSALESTYPE;
					lcsSalesTaxDto.Jurisdiction = vellenoObject.VEHICLETRANSFER.HSTJURISDICTION;
					lcsSalesTaxDto.PurchaseAmt = vellenoObject.VEHICLETRANSFER.PURCHASEAMT;
					lcsSalesTaxDto.SalesTaxReason = vellenoObject.VEHICLETRANSFER.SALESTAXREASON;
					lcsSalesTaxDto.SellerDealer = vellenoObject.VEHICLETRANSFER.SELLERDEALER;
					lcsSalesTaxDto.SellerDealerName = vellenoObject.VEHICLETRANSFER.SELLERDEALERNAME;
					lcsSalesTaxDto.SellerDealerOverride = vellenoObject.VEHICLETRANSFER.SELLEROVERRIDE;
					lcsSalesTaxDto.TaxAmount = vellenoObject.VEHICLETRANSFER.TAXAMOUNT;
					lcsSalesTaxDto.TaxRate = vellenoObject.VEHICLETRANSFER.TAXRATE;
					lcsSalesTaxDto.TaxType = vellenoObject.VEHICLETRANSFER.TAXTYPE;

					dto.SalesTaxInfo = lcsSalesTaxDto;
				}
				else
				{
					// The MSGS block is serialized again as an LCSMSGS element only for the info
					// log; the text shown to the user is assembled separately below.
					logger.info("Error from VELLENO: " + GratisUtil.getSerializedXml(typeof(LCSMSGS), vellenoObject.MSGS));
					// The error text joins four pieces in order: the LCSGEN01 lookup, the literal
					// "E24 ", the LCSGEN02 lookup and the lookup of the reply's MSGNUM.
					appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E24 " + UtilSettings.LcsErrorMessages("LCSGEN02", false) + UtilSettings.LcsErrorMessages(vellenoObject.MSGS.MSGNUM, true), false));
				}
			}

			logger.debug("Exiting VELLENOParserOrigRegEnquiryImpl.convertVELLENOObjectToLcsVehicleDto()");

			return dto;
		}
	}
}
