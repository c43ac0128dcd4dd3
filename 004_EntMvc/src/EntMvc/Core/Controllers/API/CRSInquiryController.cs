/*
 * Serves two inquiry endpoints: a customer lookup by customer id, USDOT or TIN, and a vehicle
 * lookup by VIN. Each call stamps the session context as user "CRSWEB" and serializes the request
 * to XML. It inserts that XML as a UIC master record, then builds the response and writes its
 * serialized XML back onto the same record. InsertIntoUicMaster and UpdateUicMaster share the
 * uicMaster field, so the insert must come first within a request. Validation and lookup failures
 * become errors set on the response DTO. An exception is logged with Serilog and returned as a
 * "FATAL" error rather than thrown.
 */
using EntServiceLayer.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core;
using Utility.Core.Util;
using Utility.Standard;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Serilog;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.CVIEW;
using Microsoft.AspNetCore.Http;

namespace EntMvc.Core.Controllers.API
{
	/// <summary>
	/// Controller fot CRS Inquiry.
	/// </summary>
	[Route("API/CRSInquiry")]
	[Controller]
	public class CRSInquiryController : ControllerBase
	{
		private readonly IEntClientQueryService _EntClientQueryService;
		private readonly ISessionQueryService _SessionQueryService;
		private readonly IUICMasterCommandService _UICMasterCommandService;

		private readonly IIRPQueryService _IrpQueryService;
		/// <summary>
		/// Read once from the HTTP session in the constructor. Each action then overwrites its
		/// office, user, workstation and IRP function before they are copied into the logged
		/// record.
		/// </summary>
		private readonly Utility.Core.Util.WebSessionContext webContext;
		private IAppUtil _AppUtil;
		private readonly IHttpContextAccessor _HttpContextAccessor;
		/// <summary>
		/// Holds the record inserted by InsertIntoUicMaster so that UpdateUicMaster can add the
		/// response XML to that same object.
		/// </summary>
		private Utility.Standard.Dto.UIC.UICMasterDto uicMaster = null;

		public CRSInquiryController(IEntClientQueryService ientClientQueryService,
			ISessionQueryService sessionQueryService,
			IUICMasterCommandService uICMasterCommandService,
			IIRPQueryService irpQueryService,
			Utility.Standard.Interface.IAppUtil appUtil,
			IHttpContextAccessor httpContextAccessor)
		{
			this._EntClientQueryService = ientClientQueryService;
			this._SessionQueryService = sessionQueryService;
			this._UICMasterCommandService = uICMasterCommandService;
			this._IrpQueryService = irpQueryService;
			// Needs a current HttpContext with session state at construction time, because the
			// context is read here rather than per action.
			this.webContext = httpContextAccessor.HttpContext.Session.GetSessionContext();
			this._AppUtil = appUtil;
			this._HttpContextAccessor = httpContextAccessor;
		}

		/// <summary>
		///description : To fetch customer details
		/// </summary>
		/// <param name="requestDto"></param>
		/// <returns></returns>
		[HttpPost]
		[Route("GetCustomerInformation")]
		public CRSCustomerInquiryResponseDto GetCustomerInformation(CRSCustomerInquryRequestDto requestDto)
		{
			EntClientDto[] lstCustomers = null;

			var objCrsCustomerInquiryResponseDto = new CRSCustomerInquiryResponseDto();
			DateTime reqTS = DateTime.Now;
			string RequestXml = string.Empty; string ResponseXml = string.Empty;
			// InsertIntoUicMaster replaces this object with the record it actually inserts.
			uicMaster = new Utility.Standard.Dto.UIC.UICMasterDto();

			AppErrors appErrors = new AppErrors();

			try
			{
				// These values become LastUpdUser, WorkStation and OfficeId of the UIC master
				// record.
				webContext.OfficeId = string.Empty; webContext.UserId = "CRSWEB"; webContext.WorkstationId = string.Empty; webContext.IrpFunction = string.Empty;
				RequestXml = GratisUtil.getSerializedXml(typeof(CRSCustomerInquryRequestDto), requestDto);
				// The request is logged before validation, so a rejected request still gets a
				// record.
				InsertIntoUicMaster(RequestXml, "CRSCustomerInquiry", webContext);


				// At least one key must be supplied. CUSTOMER_ID and USDOT count only when
				// positive, and TIN only when greater than zero. For example, all three at 0 adds
				// GEN1368 and the search is skipped.
				if (requestDto.CUSTOMER_ID <= 0 && requestDto.USDOT <= 0 && !(requestDto.TIN > 0))
				{

					appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1368));

				}

				// A null result from extractErrors means no error was recorded, and only then is
				// the search run.
				if (Constants.AppUtil.extractErrors(appErrors) == null)
				{
					lstCustomers = _EntClientQueryService.searchClient(requestDto.TIN, requestDto.USDOT, requestDto.CUSTOMER_ID);
					// More than one match is an ambiguity error. The ENTCLT280 message gets the
					// supplied positive criteria appended in brackets; for example, TIN 5 alone
					// appends "[" + lblTin + "# 5]".
					if (lstCustomers != null && lstCustomers.Count() > 1)
					{
						Dictionary<String, String> searchCriteria = new Dictionary<string, string>();

						if (requestDto.CUSTOMER_ID > 0)
						{
							searchCriteria.Add(AppResources.lblCustomer, AppResources.lblCustomer + "# " + requestDto.CUSTOMER_ID.ToString());
						}

						if (requestDto.TIN > 0)
						{
							searchCriteria.Add(AppResources.lblTin, AppResources.lblTin + "# " + requestDto.TIN.ToString());
						}

						if (requestDto.USDOT > 0)
						{
							searchCriteria.Add(AppResources.lblUsdot, AppResources.lblUsdot + "# " + requestDto.USDOT.ToString());
						}

						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT280", new string[] { AppResources.lblCustomer }).getMessage() + "[" + string.Join(",", searchCriteria.Values) + "]");
					}
					else if (lstCustomers == null || lstCustomers.Count() == 0)
					{
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1100));
					}
					else
					{
						// Exactly one match remains. Its CAN is used to fetch the full client
						// record with addresses, business data and NSF history.
						if (lstCustomers != null && lstCustomers.Count() > 0)
						{
							EntClientDto customersDto = _EntClientQueryService.getEntDetalsByCAN(lstCustomers[0].can);
							// The first address of type "P" is taken as physical and the first of
							// type "M" as mailing; either may be absent.
							EntClientAddressDto physicalAddress = customersDto.address.Where(a => a.addrType == "P").FirstOrDefault();
							EntClientAddressDto mailingAddress = customersDto.address.Where(a => a.addrType == "M").FirstOrDefault();

							objCrsCustomerInquiryResponseDto.Customer_Id = customersDto.can;
							objCrsCustomerInquiryResponseDto.USDOT = customersDto.usdotNo;
							objCrsCustomerInquiryResponseDto.TIN = customersDto.tin;
							objCrsCustomerInquiryResponseDto.Legal_Name = customersDto.bussClient.BussName;
							objCrsCustomerInquiryResponseDto.DBA_Name = customersDto.bussClient.dbaName;
							objCrsCustomerInquiryResponseDto.Customer_Status = customersDto.clientStatus;
							objCrsCustomerInquiryResponseDto.Contact_Name = customersDto.bussClient.contactName;
							objCrsCustomerInquiryResponseDto.EmailId = customersDto.bussClient.emailId;
							objCrsCustomerInquiryResponseDto.Primary_Phone = customersDto.bussClient.busPhone;
							objCrsCustomerInquiryResponseDto.Primary_Phone_Ext = customersDto.bussClient.busPhoneExt;

							objCrsCustomerInquiryResponseDto.Alternate_Phone = customersDto.bussClient.cellNo;
							objCrsCustomerInquiryResponseDto.Alternate_Phone_Ext = string.Empty;

							// Without a physical address these fields keep the DTO's defaults,
							// while the mailing fields below are explicitly blanked first.
							if (physicalAddress != null)
							{
								objCrsCustomerInquiryResponseDto.Street1 = physicalAddress.addrlineOne;
								objCrsCustomerInquiryResponseDto.City = physicalAddress.city;
								objCrsCustomerInquiryResponseDto.County = physicalAddress.county;
								objCrsCustomerInquiryResponseDto.Zip = physicalAddress.getZip();
								objCrsCustomerInquiryResponseDto.Jur = physicalAddress.getJuris();
								objCrsCustomerInquiryResponseDto.Country = physicalAddress.getCountry();
							}

							objCrsCustomerInquiryResponseDto.Mailing_Street1 = string.Empty;
							objCrsCustomerInquiryResponseDto.Mailing_City = string.Empty;
							objCrsCustomerInquiryResponseDto.Mailing_County = string.Empty;
							objCrsCustomerInquiryResponseDto.Mailing_Zip = string.Empty;
							objCrsCustomerInquiryResponseDto.Mailing_Jur = string.Empty;
							objCrsCustomerInquiryResponseDto.Mailing_Country = string.Empty;
							if (mailingAddress != null)
							{
								objCrsCustomerInquiryResponseDto.Mailing_Street1 = mailingAddress.addrlineOne;
								objCrsCustomerInquiryResponseDto.Mailing_City = mailingAddress.city;
								objCrsCustomerInquiryResponseDto.Mailing_County = mailingAddress.county;
								objCrsCustomerInquiryResponseDto.Mailing_Zip = mailingAddress.getZip();
								objCrsCustomerInquiryResponseDto.Mailing_Jur = mailingAddress.getJuris();
								objCrsCustomerInquiryResponseDto.Mailing_Country = mailingAddress.getCountry();
							}

							objCrsCustomerInquiryResponseDto.IRP_Jur = customersDto.bussClient.IrpJur;
							objCrsCustomerInquiryResponseDto.IFTA_Jur = customersDto.bussClient.IftaJur;
							// Each NSF check's date is formatted as MMddyyyy. A null check list
							// becomes an empty list, so the response never carries null here.
							objCrsCustomerInquiryResponseDto.NSF_Checks = customersDto.NsfCheck != null ? (customersDto.NsfCheck.Select(a => new CRSCustomerInquiryResponseDto.NsfCheckDto()
							{
								CheckDate = a.CheckDate.ToString("MMddyyyy"),
								CheckAmt = a.CheckAmt,
								CheckNo = a.CheckNo
							}).ToList<CRSCustomerInquiryResponseDto.NsfCheckDto>()) : (new List<CRSCustomerInquiryResponseDto.NsfCheckDto>());
							// The NSF, bankruptcy and cash-only flags are true when their source
							// value equals "Y" ignoring case.
							objCrsCustomerInquiryResponseDto.Current_NSF = customersDto.NSFFlag.equalsIgnoreCase("Y") ? true : false;
							// The date is written as MMddyyyy only when converting it through
							// StringUtil and back to text gives a non-blank string; otherwise the
							// field is an empty string. The bankruptcy date below follows the same
							// rule.
							objCrsCustomerInquiryResponseDto.Certified_Funds_Last_Date = StringUtil.ConvertToDateTime(customersDto.BadCheckLastDate).DateTimeToString().isNotBlank() ? customersDto.BadCheckLastDate.ToString("MMddyyyy") : string.Empty;
							objCrsCustomerInquiryResponseDto.Bankruptcy = customersDto.BankRPTCY_F.equalsIgnoreCase("Y") ? true : false;
							objCrsCustomerInquiryResponseDto.Bankruptcy_File_Date = StringUtil.ConvertToDateTime(customersDto.BankEndDate).DateTimeToString().isNotBlank() ? customersDto.BankEndDate.ToString("MMddyyyy") : string.Empty;
							objCrsCustomerInquiryResponseDto.Cash_Only = customersDto.CashOnly_F.equalsIgnoreCase("Y") ? true : false;
						}
					}
				}

				// Errors are attached only when at least one was recorded, so a successful lookup
				// carries none.
				if (Constants.AppUtil.extractErrors(appErrors) != null)
				{
					objCrsCustomerInquiryResponseDto.setErrors(appErrors);
				}

				// The logged response XML includes any errors attached above.
				ResponseXml = GratisUtil.getSerializedXml(objCrsCustomerInquiryResponseDto.GetType(), objCrsCustomerInquiryResponseDto);
				UpdateUicMaster(ResponseXml);
			}
			catch (Exception ex)
			{
				// On this path UpdateUicMaster is not reached, so the inserted record, if any,
				// keeps no response XML.
				Serilog.Log.Error(ex, "Exception in CRSInquiryController.GetCustomerInformation()");
				objCrsCustomerInquiryResponseDto.setErrors(new Error("1", "FATAL: " + ex.Message));

			}

			return objCrsCustomerInquiryResponseDto;
		}

		/// <summary>
		/// GetVehicleInformation
		/// </summary>
		/// <param name="vin"></param>
		/// <returns>Vehicle inquiry response</returns>
		[HttpGet]
		[Route("GetVehicleInformation")]
		public CRSVehicleInquiryResponseDto GetVehicleInformation(string vin)
		{
			VehicleDto vehicleDto = null;

			var objCRSVehicleInquiryResponseDto = new CRSVehicleInquiryResponseDto();

			DateTime reqTS = DateTime.Now;
			string RequestXml = string.Empty; string ResponseXml = string.Empty;
			uicMaster = new Utility.Standard.Dto.UIC.UICMasterDto();

			try
			{
				// The caller is stamped the same way as in GetCustomerInformation.
				webContext.OfficeId = string.Empty; webContext.UserId = "CRSWEB"; webContext.WorkstationId = string.Empty; webContext.IrpFunction = string.Empty;
				// The VIN is wrapped in a request object only so that it can be serialized to XML
				// for the log record.
				var objReqGetCRSVehicleQue = new getCRSVehicleRequest();
				objReqGetCRSVehicleQue.Vin = vin;
				RequestXml = GratisUtil.getSerializedXml(objReqGetCRSVehicleQue.GetType(), objReqGetCRSVehicleQue);
				InsertIntoUicMaster(RequestXml, "CRSVehicleInquiry", webContext);

				// A blank VIN sets GEN1368 and skips every lookup.
				if (StringUtil.isNotBlank(vin))
				{
					vehicleDto = _IrpQueryService.getVehicleDetails(vin);
					if (vehicleDto != null)
					{

						// The registrant is reached through the VIN inquiry's RegId. Without that
						// record, registrantDto stays null and GEN1101 is reported below.
						VINInquiryDto objVINInquiryDto = _IrpQueryService.getvehiclebyVIN(vin);
						RegistrantDto registrantDto = null;
						if (objVINInquiryDto != null)
						{
							registrantDto = _IrpQueryService.fetchRegistrantDetails(objVINInquiryDto.RegId);
						}

						// Vehicle fields are filled before the registrant check, so a GEN1101
						// response still carries them.
						objCRSVehicleInquiryResponseDto.VIN = vehicleDto.VIN;
						objCRSVehicleInquiryResponseDto.Year = vehicleDto.ModelCCYY.ConvertToInt();
						objCRSVehicleInquiryResponseDto.Body_Type = vehicleDto.BodyStyleInd;
						objCRSVehicleInquiryResponseDto.Make = vehicleDto.ModelMakeInd;
						objCRSVehicleInquiryResponseDto.Axles = (int)vehicleDto.Axles;
						objCRSVehicleInquiryResponseDto.Combined_Axles = (int)vehicleDto.CombinedAxles;
						objCRSVehicleInquiryResponseDto.Fuel_Type = vehicleDto.FuelTypeInd;
						objCRSVehicleInquiryResponseDto.Seats = (int)vehicleDto.Seats;
						objCRSVehicleInquiryResponseDto.Vehicle_Color = vehicleDto.Color;
						objCRSVehicleInquiryResponseDto.Unladen_Weight = vehicleDto.UnladenWeight;

						if (registrantDto != null)
						{
							objCRSVehicleInquiryResponseDto.Customer_Id = registrantDto.AccountNo;
							objCRSVehicleInquiryResponseDto.Safety_USDOT = registrantDto.UsdotNo;
							objCRSVehicleInquiryResponseDto.Safety_TIN = registrantDto.TIN;
							objCRSVehicleInquiryResponseDto.Unit_No = registrantDto.UnitNo;
							objCRSVehicleInquiryResponseDto.GVW = registrantDto.GrossWgtQ.ToString();
							// The purchase date uses the same MMddyyyy format as the customer
							// inquiry dates.
							objCRSVehicleInquiryResponseDto.Purchase_Date = registrantDto.PurchaseDt.ToString("MMddyyyy");
							objCRSVehicleInquiryResponseDto.Title_Jurisdiction = registrantDto.TitleJur;
							objCRSVehicleInquiryResponseDto.Title_No = registrantDto.TitleNo;
							objCRSVehicleInquiryResponseDto.Owner_Name = registrantDto.OwnerName;
							objCRSVehicleInquiryResponseDto.Plate_No = registrantDto.PlateNbr;
							objCRSVehicleInquiryResponseDto.Plate_Type = registrantDto.PlateType;
							objCRSVehicleInquiryResponseDto.Plate_Year = registrantDto.PlateCcYy;
						}
						else
						{
							objCRSVehicleInquiryResponseDto.setErrors(new Error("1", Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1101).Message));
						}
					}
					else
					{
						// No vehicle details for the VIN gives GEN1100, the same not-found message
						// the customer inquiry uses.
						objCRSVehicleInquiryResponseDto.setErrors(new Error("1", Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1100).Message));
					}
				}
				else
				{
					objCRSVehicleInquiryResponseDto.setErrors(new Error("1", Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1368).Message));
				}

				// Validation errors are set before this point and are included in the logged
				// response XML.
				ResponseXml = GratisUtil.getSerializedXml(objCRSVehicleInquiryResponseDto.GetType(), objCRSVehicleInquiryResponseDto);
				UpdateUicMaster(ResponseXml);
			}
			catch (Exception ex)
			{
				Serilog.Log.Error(ex, "Exception in CRSInquiryController.GetVehicleInformation()");
				objCRSVehicleInquiryResponseDto.setErrors(new Error("1", "FATAL: " + ex.Message));
			}

			return objCRSVehicleInquiryResponseDto;
		}

		/// <summary>
		/// Updates UICMaster table with the response XML
		/// </summary>
		/// <param name="responseXml"></param>
		private void UpdateUicMaster(string responseXml)
		{
			try
			{
				uicMaster.ResponseXml = responseXml;
				_UICMasterCommandService.UpdateUICMaster(uicMaster);
			}
			catch (Exception ex)
			{
				throw new Exception("Exception in CRSInquiryService.UpdateUicMaster():" + ex.Message, ex);
			}
		}

		/// <summary>
		/// Inserts  record in UICMaster
		/// </summary>
		/// <param name="requestXml"></param>
		/// <param name="Operation"></param>
		/// <param name="sessionContext"></param>
		private void InsertIntoUicMaster(string requestXml, string Operation, WebSessionContext sessionContext)
		{
			try
			{
				uicMaster = new Utility.Standard.Dto.UIC.UICMasterDto()
				{
					InterfaceType = "ENTINBOUND",
					Operation = Operation,
					RequestXml = requestXml,
					LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
					LastUpdUser = sessionContext.UserId,
					WorkStation = sessionContext.WorkstationId,
					OfficeId = sessionContext.OfficeId
				};

				_UICMasterCommandService.InsertUICMaster(uicMaster);
			}
			catch (Exception ex)
			{
				throw new Exception("Exception in CRSInquiryService.InsertIntoUicMaster():" + ex.Message, ex);
			}
		}
	}
}
