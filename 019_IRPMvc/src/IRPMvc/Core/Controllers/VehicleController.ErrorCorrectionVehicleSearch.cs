/*
 * Builds correction DTOs from the vehicle details page and drives the error-correction vehicle
 * search page, along with the cancel and back actions of the vehicle view during a correction.
 * Shared state lives in webContext: account, fleet, expiry, supplement numbers, correction id and
 * IRP function. The mappers read it, and the search handler both fills and consumes it. On first
 * display the handler loads the fleet, supplement and corrected vehicles into the view model. On
 * post-back it binds the form and dispatches by button name to the ErrorCorrVehSearch_* handlers,
 * then sets the Done and VehicleList flags from the vehicle count.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Html;
using System.Linq;
using Serilog;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Configuration;
using Serilog.Configuration;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using Serilog.Events;
using Microsoft.Extensions.Configuration.UserSecrets;
using System.Web;
using Microsoft.Extensions.Logging;
using Utility.Standard.Util;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Core.Models;
using Utility.Core.Models.Vehicle;
using Utility.Core.Util;

namespace IRPMvc.Core.Controllers
{
	public partial class VehicleController : BaseController
	{
		/// <summary>
		/// Maps up to three numbered permit slots into a list in slot order. A slot is included
		/// only when its permit number is not empty and its issue date converts to a value other
		/// than DateTime.MinValue. For example, if slot 2 has a number but a blank date, only slots
		/// 1 and 3 are returned. If no slot qualifies, the list is empty rather than null.
		/// </summary>
		List<CorrectionVehiclePermitCreditDto> MainPnlToCorrectionVehiclePermitCredtDto(VehicleDetailsVM vehicleDetailsVM)
		{
			List<CorrectionVehiclePermitCreditDto> lstVehicleCorrPermitdto = new List<CorrectionVehiclePermitCreditDto>();
			CorrectionVehiclePermitCreditDto tempdto = new CorrectionVehiclePermitCreditDto();
			if (StringUtil.isNotEmpty(vehicleDetailsVM.PermitNo1) && StringUtil.ConvertToDateTime(vehicleDetailsVM.PermitIssueDate1) != DateTime.MinValue)
			{
				// Each slot gets a new instance so that the list entries never share one object.
				tempdto = new CorrectionVehiclePermitCreditDto();
				tempdto.CreditPermitAmount = StringUtil.ConvertToDecimal(vehicleDetailsVM.CreditPermitAmount1);
				tempdto.PermitIssueDate = StringUtil.ConvertToDateTime(vehicleDetailsVM.PermitIssueDate1);
				tempdto.PermitNo = StringUtil.trimToEmpty(vehicleDetailsVM.PermitNo1);
				tempdto.ActualCreditPermitAmount = 0.00M; //set as zero insead of dto result during edit
				tempdto.setCorUid(webContext.CorUid);
				lstVehicleCorrPermitdto.Add(tempdto);
			}

			if (StringUtil.isNotEmpty(vehicleDetailsVM.PermitNo2) && StringUtil.ConvertToDateTime(vehicleDetailsVM.PermitIssueDate2) != DateTime.MinValue)
			{
				tempdto = new CorrectionVehiclePermitCreditDto();
				tempdto.CreditPermitAmount = StringUtil.ConvertToDecimal(vehicleDetailsVM.CreditPermitAmount2);
				tempdto.PermitIssueDate = StringUtil.ConvertToDateTime(vehicleDetailsVM.PermitIssueDate2);
				tempdto.PermitNo = StringUtil.trimToEmpty(vehicleDetailsVM.PermitNo2);
				tempdto.ActualCreditPermitAmount = 0.00M; //set as zero insead of dto result during edit
				tempdto.setCorUid(webContext.CorUid);
				lstVehicleCorrPermitdto.Add(tempdto);
			}

			if (StringUtil.isNotEmpty(vehicleDetailsVM.PermitNo3) && StringUtil.ConvertToDateTime(vehicleDetailsVM.PermitIssueDate3) != DateTime.MinValue)
			{
				tempdto = new CorrectionVehiclePermitCreditDto();
				tempdto.CreditPermitAmount = StringUtil.ConvertToDecimal(vehicleDetailsVM.CreditPermitAmount3);
				tempdto.PermitIssueDate = StringUtil.ConvertToDateTime(vehicleDetailsVM.PermitIssueDate3);
				tempdto.PermitNo = StringUtil.trimToEmpty(vehicleDetailsVM.PermitNo3);
				tempdto.ActualCreditPermitAmount = 0.00M; //set as zero insead of dto result during edit
				tempdto.setCorUid(webContext.CorUid);
				lstVehicleCorrPermitdto.Add(tempdto);
			}
			return lstVehicleCorrPermitdto;
		}

		/// <summary>
		/// Returns null when Constants.CaptureAddressOnVehiclePage is off, so callers must allow
		/// for a missing address. When the flag is on, only the first DomicileAddress entry is
		/// read, so the view model needs at least one entry.
		/// </summary>
		McsIrCorRegOwnerAddrDto FillMcsCorsIrRegOwnerAddrDtoFromMainpnl(VehicleDetailsVM vehicleDetailsVM)
		{
			McsIrCorRegOwnerAddrDto mcsIrCorRegOwnerAddrDto = null;
			if (Constants.CaptureAddressOnVehiclePage)
			{
				mcsIrCorRegOwnerAddrDto = new McsIrCorRegOwnerAddrDto();
				mcsIrCorRegOwnerAddrDto.AddressType = StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].AddressType);
				mcsIrCorRegOwnerAddrDto.AddrLine1 = StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].AddrLine1);
				mcsIrCorRegOwnerAddrDto.AddrLine2 = StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].AddrLine2);
				// Only the city name is carried; the city code is left empty.
				mcsIrCorRegOwnerAddrDto.CityCd = string.Empty;
				mcsIrCorRegOwnerAddrDto.Jur = StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].Jur);
				mcsIrCorRegOwnerAddrDto.Cnty = StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].County);
				// The county code is looked up from the trimmed county name, while the name itself
				// is also kept in Cnty.
				mcsIrCorRegOwnerAddrDto.CntyCd = _iCdCountyQueryService.getCntyCdByCntyName(StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].County));
				mcsIrCorRegOwnerAddrDto.City = StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].City);
				mcsIrCorRegOwnerAddrDto.Zip = StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].Zip);
				// The country text from the page is converted to a country code before storing.
				mcsIrCorRegOwnerAddrDto.Country = Constants.AppUtil.getCountryCode(StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].Country));
				mcsIrCorRegOwnerAddrDto.TownShipId = StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].TownShipId);
				mcsIrCorRegOwnerAddrDto.Township = SetTownShipName(vehicleDetailsVM.DomicileAddress[0].Township);
				// A null validation flag defaults to "V"; any other value, including an empty
				// string, is passed through unchanged.
				mcsIrCorRegOwnerAddrDto.ValidAddressInd = vehicleDetailsVM.hfAddrValidated == null ? "V" : vehicleDetailsVM.hfAddrValidated;
			}
			return mcsIrCorRegOwnerAddrDto;
		}

		/// <summary>
		/// Builds the supplement correction record keyed by account, fleet, expiry year and month,
		/// and the old supplement number from webContext. The stored supplement read with the same
		/// key supplies only the effective date. The method also writes the registrant and DBA
		/// names back into webContext as a side effect.
		/// </summary>
		CorrectionSupplementDto MainPnlToCorrectionSupplementdto(VehicleDetailsVM vehicleDetailsVM)
		{
			CorrectionSupplementDto supplementDto = new CorrectionSupplementDto();
			SupplementDto suppDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.OldSupplementNbr);

			supplementDto.setAccountNbr(Convert.ToInt32(webContext.AccountNumber));
			supplementDto.setFltNbr(webContext.FleetNumber);
			supplementDto.setFltExpCcYy(webContext.FleetExpCcYy);
			supplementDto.setFltExpMm(webContext.FleetExpMm);

			supplementDto.setSuppNbr(webContext.OldSupplementNbr);

			supplementDto.setCorUid(webContext.CorUid);
			supplementDto.setSuppTypeInd(webContext.VehSupp);
			supplementDto.setSuppStateInd(webContext.SupplementStatus);
			supplementDto.setCreateUserId(webContext.UserId);
			supplementDto.setSuppEffDate(suppDto.getSuppEffDate());
			// The create and last-update timestamps both take the local time, read separately.
			supplementDto.setCreateTS(DateTime.Now);
			supplementDto.setLastUpdTs(DateTime.Now);
			supplementDto.setLastUpdUserId(webContext.UserId);
			supplementDto.OfficeId = webContext.OfficeId;
			supplementDto.APPEALF = "";
			supplementDto.PwrAttorneyF = "";
			// These webContext values are set here so that later correction steps see the names as
			// trimmed from this page.
			webContext.RegistrantName = StringUtil.trimToEmpty(vehicleDetailsVM.LegalName);
			webContext.DbaName = StringUtil.trimToEmpty(vehicleDetailsVM.DbaName);
			return supplementDto;
		}

		/// <summary>
		/// Handles the vehicle search page for an error correction. The GET path fills the model
		/// from services, and the POST path routes the pressed button to a handler. Whatever
		/// handler runs, the button flags, the default view, UI state and errors are applied
		/// afterwards.
		/// </summary>
		private ActionResult HandleErrorCorrectionVehicleSearch(IFormCollection incomingFormCollection)
		{
			ActionResult actionResult = null;
			ErrorCorrectionVehicleSearchVM errorCorrectionVehicleSearchVM = new ErrorCorrectionVehicleSearchVM();
			// The model is initialised before the branch so that both first display and post-back
			// start from the same defaults.
			ErrorCorrVehSearch_InitModel(errorCorrectionVehicleSearchVM);
			if (!IsPostBack)
			{
				// Get the details of fleet
				FleetDto fleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
				// Get the fleet details from the context object and show it on the screen in the disable mode

				int accountNumber = Convert.ToInt32(webContext.AccountNumber);
				short fleetNumber = webContext.FleetNumber;
				short expCcYy = webContext.FleetExpCcYy;
				short expmm = webContext.FleetExpMm;

				short nextTransactionSuppelementNumber = webContext.OldSupplementNbr;
				// Vehicles are fetched by the old supplement number, which is copied here as the
				// last transaction supplement.
				short lastTransactionSuppleementNumber = nextTransactionSuppelementNumber;
				int corUid = webContext.CorUid;

				errorCorrectionVehicleSearchVM.AccountNo = accountNumber.ToString();
				// The "000" format zero-pads, so fleet 7 shows as "007", and supplement numbers
				// are padded the same way.
				errorCorrectionVehicleSearchVM.FleetNo = fleetNumber.ToString("000");
				errorCorrectionVehicleSearchVM.SupplementNo = nextTransactionSuppelementNumber.ToString("000");
				// A USDOT number of zero is shown blank; otherwise it is padded to nine digits, so
				// 12345 becomes "000012345".
				errorCorrectionVehicleSearchVM.UsdotNbr = fleetDto.UsdotNbr == 0 ? string.Empty : fleetDto.UsdotNbr.ToString("000000000");
				errorCorrectionVehicleSearchVM.Tin = fleetDto.FlCvor;
				errorCorrectionVehicleSearchVM.RegistrantName = StringUtil.isNotBlank(fleetDto.RegistrationName) ? fleetDto.RegistrationName : string.Empty;
				errorCorrectionVehicleSearchVM.DBA = StringUtil.isNotBlank(fleetDto.DBA) ? fleetDto.DBA : string.Empty;
				errorCorrectionVehicleSearchVM.FleetExpirationYear = webContext.FleetExpCcYy.ToString();
				errorCorrectionVehicleSearchVM.FleetExpirationMonth = StringUtil.ConvertToShort(webContext.FleetExpMm).ToString();

				// Intrastate fleets take their type description from the FLTTYPEI code table and
				// all others from FLTTYPE. The fleet type comparison ignores case.
				if (StringUtil.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE, fleetDto.CMVFleetType))
				{
					errorCorrectionVehicleSearchVM.FleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPEI", fleetDto.FltType, webContext.UserLanguagePref);
				}
				else
				{
					errorCorrectionVehicleSearchVM.FleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetDto.FltType, webContext.UserLanguagePref);
				}

				// For EOD and EOU, the header comes from resource labels. For any other function,
				// the stored webContext.SupplementDescHeader is used and must not be null, because
				// ToUpper is called on it.
				if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "EOD", "EOU" }))
				{
					string supplementDescHeader = "";

					if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOD"))
					{
						// EOD at vehicle operation level uses lblerrCorrDoVeh; EOD at any other
						// level uses lblerrCorrDodist.
						if (StringUtil.equalsIgnoreCaseOr(webContext.OperationLevel.ToUpper().Trim(), new string[] { Constants.ErrorCorrectionModule.Vehicle }))
						{
							supplementDescHeader = AppResources.lblerrCorrDoVeh;
						}
						else
						{
							supplementDescHeader = AppResources.lblerrCorrDodist;
						}
					}
					else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU"))
					{
						supplementDescHeader = AppResources.lblerrCorrUnDoVeh;
					}
					else if (webContext.OperationLevel == Constants.ErrorCorrectionModule.Fleet && webContext.IrpFunction == "EOD")
					{
						supplementDescHeader = "Do-Fleet";
					}
					else if (webContext.OperationLevel == Constants.ErrorCorrectionModule.Weight && webContext.IrpFunction == "EOD")
					{
						supplementDescHeader = "Do-Weight";
					}
					else if (webContext.OperationLevel == Constants.ErrorCorrectionModule.Mileage && webContext.IrpFunction == "EOD")
					{
						supplementDescHeader = "Do-Distance";
					}
					errorCorrectionVehicleSearchVM.SupplementDesc = supplementDescHeader.ToUpper();
				}
				else
				{
					errorCorrectionVehicleSearchVM.SupplementDesc = webContext.SupplementDescHeader.ToUpper();
				}

				// The effective date is read using the current SupplementNbr, not
				// OldSupplementNbr. If no supplement is found, the date keeps its initialised
				// value.
				SupplementDto suppDto = _iSupplementQueryService.getSupplement(webContext.AccountNumber, Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm), StringUtil.ConvertToShort(webContext.SupplementNbr));
				if (suppDto != null)
				{
					errorCorrectionVehicleSearchVM.SupplementEffDate = suppDto.SuppEffDate;
				}

				//updated for eod and eou
				int noOfVehicle = 0;
				// Counts corrected vehicles, skipping rows whose service type is "AXF". For
				// example, three rows with one AXF give a count of 2.
				CorrectionVehicleSupplementDto[] vehicleSuppDto = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(accountNumber, fleetNumber, expCcYy, expmm, lastTransactionSuppleementNumber, corUid);
				foreach (var vehicleSupp in vehicleSuppDto)
				{
					if (vehicleSupp.getSrvcTypeInd() != "AXF")//MACR11042 FIX
						noOfVehicle = noOfVehicle + 1;
				}

				errorCorrectionVehicleSearchVM.NoOfVehicle = noOfVehicle.ToString();

				//Issue - Vehicle Notification  - Starts
				errors.addAppErrors(_iSupplementQueryService.VerifiyVehicleNotification(
					StringUtil.ConvertToInt(errorCorrectionVehicleSearchVM.AccountNo),
					StringUtil.ConvertToShort(errorCorrectionVehicleSearchVM.FleetNo),
					errorCorrectionVehicleSearchVM.VehVIN, webContext.IsInternal));
				//Issue - Vehicle Notification  - Ends
				if (noOfVehicle == 0)
				{
					// With no vehicles, both program markers are set to ERROR_VEHICLE.
					webContext.FromProgram = "ERROR_VEHICLE";
					webContext.ToProgram = "ERROR_VEHICLE";
				}
				// A pending IrpMessage is moved into the page errors and then cleared, so it is
				// shown once.
				if (webContext.IrpMessage != null && (webContext.IrpMessage).Trim() != "")
				{
					errors.addAppError((webContext.IrpMessage));
					webContext.IrpMessage = "";
				}
				// Messages carried over from a previous request are shown and then cleared, such
				// as a successful backout from ErrorCorrVehSearch_Cancel or DoVehicleView_Cancel.
				errors.addAppErrors(webContext.AppErrors.Get());
				webContext.AppErrors.Clear();
				// The transaction id is refreshed from the session number on each first display.
				int transId = _iTransLogQueryService.getOldServiceTransId(webContext.SessionNbr);
				webContext.TransectionId = transId;
			}
			else
			{
				// The form is bound synchronously into the freshly initialised model, so on
				// post-back NoOfVehicle comes from the posted form.
				TryUpdateModelAsync(errorCorrectionVehicleSearchVM).GetAwaiter().GetResult();
				BindPreUIState(errorCorrectionVehicleSearchVM);
				// An unrecognised button name leaves actionResult null, so the search page is
				// simply redisplayed.
				switch (errorCorrectionVehicleSearchVM.form_button_Name)
				{
					case Buttons.EventName_Proceed:
					case Buttons.SEARCH:   // the page's search button (ERROR_CORR_VEHICLE_SEARCH.cshtml)
						actionResult = ErrorCorrVehSearch_Proceed(errorCorrectionVehicleSearchVM);
						break;

					case Buttons.EventName_Done:
					case Buttons.OK:   // the page's OK (ErrorCorrVehSearch.cshtml): the correction's vehicles done, on to its billing
						actionResult = ErrorCorrVehSearch_Done(errorCorrectionVehicleSearchVM);
						break;

					case Buttons.EventName_Cancel:
						actionResult = ErrorCorrVehSearch_Cancel(errorCorrectionVehicleSearchVM);
						break;

					case Buttons.EventName_VehicleList:
						actionResult = ErrorCorrVehSearch_VehicleList(errorCorrectionVehicleSearchVM);
						break;

					case Buttons.EventName_Refresh:
						actionResult = ErrorCorrVehSearch_Refresh(errorCorrectionVehicleSearchVM);
						break;

					case Buttons.EventName_Quit:
						actionResult = Quit();
						break;
				}
			}

			// A positive vehicle count sets the Done and VehicleList flags in bkb to false. A
			// count of zero sets both to true.
			if (StringUtil.ConvertToInt(errorCorrectionVehicleSearchVM.NoOfVehicle) > 0)
			{
				bkb[buttonPrefix + Buttons.EventName_Done.ToString()] = false;
				bkb[buttonPrefix + Buttons.EventName_VehicleList.ToString()] = false;
			}
			else
			{
				bkb[buttonPrefix + Buttons.EventName_Done.ToString()] = true;
				bkb[buttonPrefix + Buttons.EventName_VehicleList.ToString()] = true;
			}
			// Handlers that only add errors return null, which falls back to the search page view.
			if (actionResult == null)
			{
				actionResult = View(ControllerConstants.DisplayPage.ERROR_CORR_VEHICLE_SEARCH.ToString(), errorCorrectionVehicleSearchVM);
			}
			// These run for every outcome, including redirects, so UI state and errors are always
			// bound.
			BindPostUIState(errorCorrectionVehicleSearchVM);
			SetErrors(errors);
			return actionResult;
		}

		#region //MACR11210 Errorcorrection - To process IVIN/IMMR/IAXF/ISCN/IPMT Transaction
		/// <summary>
		/// Rebuilds the grid only when the posted model is valid. ModelState is cleared first so
		/// the view renders the updated model values rather than the posted ones.
		/// </summary>
		private ActionResult ErrorCorrVehSearch_Proceed(ErrorCorrectionVehicleSearchVM errorCorrectionVehicleSearchVM)
		{
			ActionResult actionResult = null;
			if (ModelState.IsValid)
			{
				ModelState.Clear();
				actionResult = ErrorCorrVehSearch_bindGrid(errorCorrectionVehicleSearchVM);
			}
			if (actionResult == null)
			{
				actionResult = View(ControllerConstants.DisplayPage.ERROR_CORR_VEHICLE_SEARCH.ToString(), errorCorrectionVehicleSearchVM);
			}
			return actionResult;
		}

		/// <summary>
		/// Leaves the choice of the next page entirely to the error program predictor, based on
		/// webContext. If it returns null, the search page is shown again.
		/// </summary>
		private ActionResult ErrorCorrVehSearch_Done(ErrorCorrectionVehicleSearchVM errorCorrectionVehicleSearchVM)
		{
			ActionResult actionResult = null;

			ErrorProgramPredictor errorProgramPredictor = _errorProgramPredictor;
			actionResult = errorProgramPredictor.getEditForwardErrorCorr(webContext);

			return actionResult;
		}

		/// <summary>
		/// Cancels the whole correction only when no vehicles remain on it; otherwise it adds
		/// IRPERRCORR04 and redisplays the page. On a successful backout, the returned messages go
		/// into webContext and the flow quits.
		/// </summary>
		private ActionResult ErrorCorrVehSearch_Cancel(ErrorCorrectionVehicleSearchVM errorCorrectionVehicleSearchVM)
		{
			ActionResult actionResult = null;
			SessionContext sessionContext = webContext.ToSessionContext();
			if (ModelState.IsValid)
			{
				ModelState.Clear();
				// Convert.ToInt32 gives 0 for a null count and throws on text that is not numeric.
				int noOfVehicle = Convert.ToInt32(errorCorrectionVehicleSearchVM.NoOfVehicle);
				if (noOfVehicle > 0)
				{
					errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR04));
				}
				else
				{
					// The transaction id is re-read just before the backout because the backout
					// call takes it from webContext.
					int transId = _iTransLogQueryService.getOldServiceTransId(webContext.SessionNbr);
					webContext.TransectionId = transId;
					// Call the Backout transction service method
					AppErrors appErrors = _iIrpTransLogCommandService.irpCorrBackOut(Convert.ToInt32(webContext.TransectionId), "", sessionContext, "", Constants.UtilSettings.BaseJuris, null);
					string ipAddress = webContext.IPAddress;
					string eventCd = "SUPPLEMENT CANCEL";
					// The "SUPPLEMENT CANCEL" activity is logged before the backout result is
					// checked.
					_activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(webContext.IsIntrastateFleet), webContext.UserId, webContext.OfficeId, webContext.WorkstationId, ipAddress, eventCd,
						StringUtil.ConvertToInt(webContext.AccountNumber), StringUtil.ConvertToInt(webContext.FleetNumber), StringUtil.ConvertToInt(webContext.FleetExpCcYy), StringUtil.ConvertToInt(webContext.FleetExpMm), sessionContext);

					// Hard errors are added to the page errors and the page is re-rendered. On
					// success the returned messages are kept there too, so the page after Quit can
					// show them.
					if (Constants.AppUtil.extractErrors(appErrors) != null)
						errors.addAppErrors(appErrors);
					else
					{
						webContext.AppErrors.AddAppErrors(appErrors);
						actionResult = Quit();
					}
				}
			}
			if (actionResult == null)
			{
				actionResult = View(ControllerConstants.DisplayPage.ERROR_CORR_VEHICLE_SEARCH.ToString(), errorCorrectionVehicleSearchVM);
			}
			return actionResult;
		}

		private ActionResult ErrorCorrVehSearch_VehicleList(ErrorCorrectionVehicleSearchVM errorCorrectionVehicleSearchVM)
		{
			ActionResult actionResult = null;

			// The edit results page is reached only when vehicles exist. Otherwise IRPERRCORR05 is
			// added and null is returned, so the caller redisplays the search page.
			if (Convert.ToInt32(errorCorrectionVehicleSearchVM.NoOfVehicle) > 0)
			{
				actionResult = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.ERROR_CORR_EDIT_VEHICLE_SEARCH_RESULTS });
			}
			else
			{
				errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR05));
			}
			return actionResult;
		}

		private ActionResult ErrorCorrVehSearch_Refresh(ErrorCorrectionVehicleSearchVM errorCorrectionVehicleSearchVM)
		{
			// Redirects to the same page so that the GET path runs and reloads the fleet,
			// supplement and vehicle count.
			ActionResult actionResult = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.ERROR_CORR_VEHICLE_SEARCH });
			return actionResult;
		}
		#endregion //MACR11210 Errorcorrection - To process IVIN/IMMR/IAXF/ISCN/IPMT Transaction

		/// <summary>
		/// Cancels one vehicle transaction in two passes. It returns null, doing nothing, when
		/// TransId is blank, and Convert.ToInt32 throws if TransId is not numeric.
		/// </summary>
		private ActionResult DoVehicleView_Cancel(VehicleDetailsVM vehicleDetailsVM)
		{
			ActionResult actionResult = null;
			AppErrors dtoErrors = new AppErrors();
			bool isValid = true;
			SessionContext sessionContext = webContext.ToSessionContext();
			if (!StringUtil.isBlank(vehicleDetailsVM.TransId))
			{
				int transId = 0;
				transId = Convert.ToInt32(StringUtil.trimToEmpty(vehicleDetailsVM.TransId));
				// First pass: for functions other than EOU, checkForTA checks the vehicle id and
				// its results are collected. Confirm pass: the view is shown again with Cancel
				// hidden and Proceed shown, and no backout runs.
				if (!StringUtil.equalsIgnoreCase(vehicleDetailsVM.CancelBtnText, Constants.cancelButtonText.ConfirmCancelVehilce))
				{
					if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU"))
					{
						dtoErrors.addAppErrors(_iIrpTransLogQueryService.checkForTA(sessionContext, Convert.ToInt32(vehicleDetailsVM.VehicleIdTxt)));
					}
				}
				else
				{
					vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.EventName_Cancel.ToString()] = false;
					vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.EventName_Proceed.ToString()] = true;
					// For EOU, the confirm view also hides the plate number field.
					if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU"))
						vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.PlatNo).ToString()] = false;

					actionResult = View(ControllerConstants.DisplayPage.VEHICLE_VIEW.ToString(), vehicleDetailsVM);
					return actionResult;
				}

				// For EOD and EOU, any errors or messages from the check go through the override
				// flow. An authenticated override attaches the overridable errors and lets the
				// cancel continue. Without one, the results become page errors and isValid is set
				// to false.
				if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "EOD", "EOU" }))
				{
					if (Constants.AppUtil.extractErrors(dtoErrors) != null || Constants.AppUtil.extractMessages(dtoErrors) != null)
					{
						vehicleDetailsVM.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
						// Expects an OverrideAuthenticatorVM in RouteData under
						// "overrideAuthenticatorVM", since IsAuthenticated is read from it
						// directly.
						OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)this.RouteData.Values["overrideAuthenticatorVM"];
						if (overrideAuthenticatorVM.IsAuthenticated)
						{
							overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(dtoErrors);
							vehicleDetailsVM.overrideAuthenticatorVM = overrideAuthenticatorVM;
							isValid = true;
							vehicleDetailsVM.VisiblePnlOverride = false;
						}
						else
						{
							errors.addAppErrors(dtoErrors);
							overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(errors);
							vehicleDetailsVM.overrideAuthenticatorVM = overrideAuthenticatorVM;
							isValid = false;
						}
					}

					// When only overridable errors or messages block the cancel, the button text
					// switches to the confirm text, so the next post takes the confirm pass.
					if (!isValid)
					{
						if (Constants.AppUtil.extractErrors(errors) != null)
						{
							//do nothing
						}
						else if (Constants.AppUtil.extractOverridableErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
						{
							vehicleDetailsVM.CancelBtnText = Constants.cancelButtonText.ConfirmCancelVehilce;
						}
					}

					// The "IVEH" backout runs only when the page errors hold neither hard errors
					// nor messages, and its results join dtoErrors.
					if (Constants.AppUtil.extractErrors(errors) == null && Constants.AppUtil.extractMessages(errors) == null)
					{
						dtoErrors.addAppErrors(_iIrpTransLogCommandService.irpCorrBackOut(transId, "IVEH", sessionContext, "", Constants.UtilSettings.BaseJuris, null));
					}
				}

				// Hard errors, or a failed override, stay on the current request and null is
				// returned. Otherwise the messages travel in webContext.AppErrors through the
				// redirect and are shown by the search page.
				if (Constants.AppUtil.extractErrors(dtoErrors) != null || !isValid)
				{
					errors.addAppErrors(dtoErrors);
				}
				else
				{
					if (webContext.IrpFunction == "EOU")
					{
						// For EOU, the document names and current data are reset before returning
						// to the search page.
						webContext.DocumentNameArray = new Dictionary<string, string>();
						webContext.CurrentData = null;
					}
					webContext.AppErrors.AddAppErrors(dtoErrors);
					actionResult = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.ERROR_CORR_VEHICLE_SEARCH });
				}
			}

			return actionResult;
		}

		/// <summary>
		/// Chooses the return page from the IRP function and ForUpdateChk. EOU goes to the search
		/// page when the flag is off and to the edit results when it is on. EOD goes to the edit
		/// results when the flag is on. Every other case renders VEHICLE_LIST with the same
		/// VehicleDetailsVM model.
		/// </summary>
		private ActionResult DoVehicleView_Back(VehicleDetailsVM vehicleDetailsVM)
		{
			ActionResult actionResult = null;
			string irpFunction = webContext.IrpFunction;
			if (irpFunction == "EOU")
			{
				if (!vehicleDetailsVM.ForUpdateChk)
				{
					actionResult = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.ERROR_CORR_VEHICLE_SEARCH });
				}
				else
				{
					actionResult = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.ERROR_CORR_EDIT_VEHICLE_SEARCH_RESULTS });
				}

			}
			else if (irpFunction == "EOD")
			{
				if (vehicleDetailsVM.ForUpdateChk)
				{
					actionResult = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.ERROR_CORR_EDIT_VEHICLE_SEARCH_RESULTS });
				}
				else
				{
					actionResult = View(ControllerConstants.DisplayPage.VEHICLE_LIST.ToString(), vehicleDetailsVM);
				}

			}
			else
			{
				actionResult = View(ControllerConstants.DisplayPage.VEHICLE_LIST.ToString(), vehicleDetailsVM);
			}
			return actionResult;
		}

	}
}
