/*
 * Builds the VRSX17 plate denial enquiry for a parent RIN and turns its reply into LcsDenialInfo.
 * It also replaces the stored denial fee rows for the session's account, fleet and supplement.
 * ConvertToXml fills a header with a block size and reposition key, then serializes it. ConvertXml
 * deserializes the reply. On an OK status with both the denial and financial sections present, it
 * marks existing fee rows DEL, then adds one LcsDenial and inserts one ACT fee row for each
 * returned denial. Any other status becomes an application error.
 */
using GenDataLayer.Standard.Dao;
using System;
using Request = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX17PLATEDENIALENQUIRY.request;
using Response = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX17PLATEDENIALENQUIRY.response;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using System.Collections.Generic;
using Constants = Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
	public class VELLENOParserDenialEnquiryImpl : VELLENOParserDenialEnquiry
	{
		/// <summary>
		/// Fee detail data access, used here to read rows, mark them DEL, look up the highest Uid
		/// and insert new rows.
		/// </summary>
		private readonly McsDenialFeeDetailDao _McsDenialFeeDetailDao;
		private AppLogger logger = new AppLogger(typeof(VELLENOParserDenialEnquiryImpl));
		private int parentRinGlobal = 0;

		public VELLENOParserDenialEnquiryImpl(McsDenialFeeDetailDao mcsDenialFeeDetailDao)
		{
			_McsDenialFeeDetailDao = mcsDenialFeeDetailDao;
		}
		/// <summary>
		/// Serializes an enquiry for the denials of parentRin, asking for DenialBlockSize records
		/// from repositionKey onward. A failure while building or serializing is logged as fatal
		/// and rethrown as a plain Exception that carries the original message and keeps the
		/// original as the inner exception.
		/// </summary>
		public string ConvertToXmlVRSX17PLATEDENIALENQUIRY(int parentRin, string repositionKey)
		{

			logger.debug("Entering VELLENOParserDenialEnquiryImpl.convertToXmlVRSX17PLATEDENIALENQUIRY()");

			string messageXml = string.Empty;
			parentRinGlobal = parentRin;
			try
			{
				Request.VRSX17PLATEDENIALENQUIRY _VRSX17PLATEDENIALENQUIRY = new Request.VRSX17PLATEDENIALENQUIRY();
				_VRSX17PLATEDENIALENQUIRY.HEADER = new Request.HEADER();
				_VRSX17PLATEDENIALENQUIRY.HEADER.TRAN = Request.HEADERTRAN.VRSX17;
				_VRSX17PLATEDENIALENQUIRY.HEADER.FUNC = Request.HEADERFUNC.IRPDENIALENQUIRY;
				_VRSX17PLATEDENIALENQUIRY.HEADER.NUMBERRECORDS = Constants.IrpSettings.DenialBlockSize;
				_VRSX17PLATEDENIALENQUIRY.HEADER.REPOSITIONKEY = repositionKey;
				_VRSX17PLATEDENIALENQUIRY.DENIAL =  new Request.DENIAL();
				_VRSX17PLATEDENIALENQUIRY.DENIAL.IDENTIFIER1TYPE = Request.DENIALIDENTIFIER1TYPE.RIN;
				_VRSX17PLATEDENIALENQUIRY.DENIAL.IDENTIFIER1VALUE = parentRin;

                messageXml = GratisUtil.getSerializedXml(typeof(Request.VRSX17PLATEDENIALENQUIRY), _VRSX17PLATEDENIALENQUIRY);
			}
			catch (Exception e)
			{
				logger.fatal("Exception in VELLENOParserDenialEnquiryImpl.convertToXmlVRSX17PLATEDENIALENQUIRY()"
						 + e.Message, e);
				throw new Exception("Exception in VELLENOParserDenialEnquiryImpl.convertToXmlVRSX17PLATEDENIALENQUIRY()"
					 + e.Message, e);
			}

			logger.debug("Exiting VELLENOParserDenialEnquiryImpl.convertToXmlVRSX17PLATEDENIALENQUIRY()");
			return messageXml;
		}

		/// <summary>
		/// Deserialization is outside any try block, so malformed XML surfaces as the serializer's
		/// own exception. The ref lcsDenialInfo is created when null, updated in place and also
		/// returned. On a non-OK status it comes back exactly as passed, possibly null.
		/// </summary>
		public LcsDenialInfo ConvertXmlToVRSX17PLATEDENIALENQUIRY(string xml, AppErrors appErrors, ref LcsDenialInfo lcsDenialInfo, SessionContext context) 
		{
			logger.debug("Entering VELLENOParserDenialEnquiryImpl.convertXmlToVRSX17PLATEDENIALENQUIRY()");

			System.Xml.Serialization.XmlSerializer xs =
			new System.Xml.Serialization.XmlSerializer(typeof(Response.VRSX17PLATEDENIALENQUIRY));
			Response.VRSX17PLATEDENIALENQUIRY xmlVRSX17Platedenialenquiry =
			(Response.VRSX17PLATEDENIALENQUIRY)xs.Deserialize(new System.IO.StringReader(xml));

			if(StringUtil.isMessageStatusOK(xmlVRSX17Platedenialenquiry.MSGS.STATUS))
			{
				// If either section is missing, nothing is changed and no error is recorded, so
				// stored rows and RepositionKey stay as they were.
				if (xmlVRSX17Platedenialenquiry.DENIAL != null && xmlVRSX17Platedenialenquiry.FIN != null)
				{
					lcsDenialInfo ??= new LcsDenialInfo();
					lcsDenialInfo.TotalAmt = Convert.ToDecimal(xmlVRSX17Platedenialenquiry.FIN.TOTALDUEAMT);

					McsDenialFeeDetailDto mcsDenialFeeDetailDto = new McsDenialFeeDetailDto();
					short uidCnt = 0;

					List<McsDenialFeeDetailDto> mcsDenialFeeDetailDtoList = _McsDenialFeeDetailDao.getMcsDenialFeeDetailDto(Convert.ToInt32(context.getAccountNumber()), context.getFleetExpCcYy(),
						context.getFleetNumber(), context.getSupplementNbr(), false);
					if(mcsDenialFeeDetailDtoList.Count > 0)
					{
						// Every row not already DEL gets DEL with a fresh update time and user
						// before any insert. This runs even when the reply lists no denials, so
						// rows from earlier enquiries stop being active.
						foreach(McsDenialFeeDetailDto mcsDfgetMcsDenialFeeDetailDto in mcsDenialFeeDetailDtoList)
						{
							if(mcsDfgetMcsDenialFeeDetailDto.CmcsDenialStatus != "DEL")
							{
								mcsDfgetMcsDenialFeeDetailDto.CmcsDenialStatus = "DEL";
								mcsDfgetMcsDenialFeeDetailDto.LastUpdTs = DateTime.Now;
								mcsDfgetMcsDenialFeeDetailDto.LastUpdUserid = context.UserId;
								_McsDenialFeeDetailDao.updateMcsDenialFeeDetailDto(mcsDfgetMcsDenialFeeDetailDto);
							}
						}
					}
					// Each denial is copied into an LcsDenial for the caller and into the one fee
					// DTO created above, which is refilled and inserted once per denial.
					foreach (Response.LCSDENIAL xmlLcsEnquiryDenial in xmlVRSX17Platedenialenquiry.DENIAL)
					{
						LcsDenialInfo.LcsDenial lcsDenial = new LcsDenialInfo.LcsDenial();
						lcsDenial.Account = xmlLcsEnquiryDenial.ACCOUNT;
						lcsDenial.Identifier1Type = xmlLcsEnquiryDenial.IDENTIFIER1TYPE;
						lcsDenial.Identifier1Value = xmlLcsEnquiryDenial.IDENTIFIER1VALUE;
						lcsDenial.Identifier2Type = xmlLcsEnquiryDenial.IDENTIFIER2TYPE.ToString();
						lcsDenial.Identifier2Value = xmlLcsEnquiryDenial.IDENTIFIER2VALUE;
						lcsDenial.Amount = Convert.ToDecimal(xmlLcsEnquiryDenial.AMOUNT);
						lcsDenial.AdminFee = Convert.ToDecimal(xmlLcsEnquiryDenial.ADMINAMT);
						lcsDenial.PenaltyFee = Convert.ToDecimal(xmlLcsEnquiryDenial.PENALTYAMT);

						lcsDenialInfo.LcsDenials.Add(lcsDenial);

						// The key fields come from the session, not the reply, so every inserted
						// row has the same key that the DEL step used.
						mcsDenialFeeDetailDto.AccountNbr = Convert.ToInt32(context.getAccountNumber());
						mcsDenialFeeDetailDto.FlNbr = context.getFleetNumber();
						mcsDenialFeeDetailDto.FlExpCcyy = context.getFleetExpCcYy();
						mcsDenialFeeDetailDto.SupNbr = context.getSupplementNbr();
						mcsDenialFeeDetailDto.XmlIdentifierType1 = lcsDenial.Identifier1Type;
						mcsDenialFeeDetailDto.XmlIdentifierType2 = lcsDenial.Identifier1Value;
						mcsDenialFeeDetailDto.XmlIdentifierType3 = lcsDenial.Identifier2Type;
						mcsDenialFeeDetailDto.XmlIdentifierType4 = lcsDenial.Identifier2Value;
						mcsDenialFeeDetailDto.AdmFeeType = lcsDenial.Account;
						mcsDenialFeeDetailDto.XmlAccount = lcsDenial.Account;
						mcsDenialFeeDetailDto.XmlAuthority = xmlLcsEnquiryDenial.AUTHORITY;
						mcsDenialFeeDetailDto.XmlEffectiveDt = xmlLcsEnquiryDenial.EFFECTIVEDATE;
						mcsDenialFeeDetailDto.XmlNsfNotifDt = xmlLcsEnquiryDenial.NSFNOTIFICATIONDATE;
						mcsDenialFeeDetailDto.XmlReference = xmlLcsEnquiryDenial.REFERENCE;
						mcsDenialFeeDetailDto.CreateTs = DateTime.Now;
						mcsDenialFeeDetailDto.CreateUserid = context.getUserId();
						mcsDenialFeeDetailDto.OfficeId = context.getOfficeId();
						mcsDenialFeeDetailDto.CurrencyType = "CAD";
						mcsDenialFeeDetailDto.WorkStationId = context.WorkstationId;
						mcsDenialFeeDetailDto.SrvcTransId = context.getTransectionId();
						mcsDenialFeeDetailDto.XmlDenialType = lcsDenial.Account;
						mcsDenialFeeDetailDto.XmlDenialFeeTypeDesc = lcsDenial.Account;
						mcsDenialFeeDetailDto.LastUpdTs = DateTime.Now;
						mcsDenialFeeDetailDto.LastUpdUserid = context.getUserId();
						// With no earlier rows, a local counter numbers the denials 1, 2, 3 in
						// order. Otherwise the current highest Uid for the key is read before each
						// insert and raised by one, so a stored maximum of 5 gives 6.
						if(mcsDenialFeeDetailDtoList.Count == 0)
						{
							mcsDenialFeeDetailDto.Uid = ++uidCnt;
						}
						else
						{
							short maxCnt = _McsDenialFeeDetailDao.getMaxUid(mcsDenialFeeDetailDto.AccountNbr, mcsDenialFeeDetailDto.FlExpCcyy, 
							mcsDenialFeeDetailDto.FlNbr, mcsDenialFeeDetailDto.SupNbr);
							mcsDenialFeeDetailDto.Uid = ++maxCnt;
						}
						mcsDenialFeeDetailDto.XmlAmount = lcsDenial.Amount;
						// Negative penalty or admin amounts are not copied, so the field is left
						// at its default value.
						mcsDenialFeeDetailDto.XmlPenaltyAmount = default;
						mcsDenialFeeDetailDto.XmlAdminAmount = default;
						if (lcsDenial.PenaltyFee >= 0)
						{
							mcsDenialFeeDetailDto.XmlPenaltyAmount = lcsDenial.PenaltyFee;
						}
						if(lcsDenial.AdminFee >= 0)
						{
							mcsDenialFeeDetailDto.XmlAdminAmount = lcsDenial.AdminFee;
						}
						mcsDenialFeeDetailDto.CmcsDenialStatus = "ACT";
						_McsDenialFeeDetailDao.insertMcsDenialFeeDetailDto(mcsDenialFeeDetailDto);
					}
					// REPOSITIONKEY is set only on this path. ConvertToXml takes a repositionKey
					// with the same name for its header.
					lcsDenialInfo.RepositionKey = xmlVRSX17Platedenialenquiry.MSGS.REPOSITIONKEY;
				}
			}
			else
			{
				// The text joins the LCSGEN01 message, the literal E25, the LCSGEN02 message and
				// the message looked up for the reply's MSGNUM.
				appErrors.addAppError(new AppError(Constants.UtilSettings.LcsErrorMessages("LCSGEN01", false) +
					"E25 " + Constants.UtilSettings.LcsErrorMessages("LCSGEN02", false) + Constants.UtilSettings.LcsErrorMessages(xmlVRSX17Platedenialenquiry.MSGS.MSGNUM, true)));
			}
			return lcsDenialInfo;
		}
	}
}
