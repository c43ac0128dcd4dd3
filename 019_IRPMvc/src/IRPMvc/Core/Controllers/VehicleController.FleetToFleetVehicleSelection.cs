/*
 * Builds two vehicle-selection screens. One is a DataTables JSON feed plus grid-click redirects
 * for error-correction supplements. The other is a fleet-to-fleet selection page that fills its
 * model from session, fleet, supplement and vehicle queries on first load and dispatches the
 * posted button on return. Selected grid rows come back as encrypted tokens that are decrypted,
 * split on '#' and forwarded as encrypted query values to ProcessRequest on the VEHICLE or BILLING
 * controller. The handlers share the controller's errors collection, webContext and load
 * dictionaries. FleetToFleetVehicleSelection_InitModelState runs before the first-load or postback
 * branch, and BindPostUIState and SetErrors run after either branch.
 */
namespace IRPMvc.Core.Controllers
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;

	using Microsoft.AspNetCore.Http;
	using Microsoft.AspNetCore.Mvc;
	using Microsoft.Extensions.Options;

	using GenServiceLayer.Standard.Service.ICommand;
	using GenServiceLayer.Standard.Service.IQuery;
	using GenServiceLayer.Standard.Util;

	using Utility.Standard.Dto;
	using Utility.Standard.Dto.IRP;
	using Utility.Standard.Util;
	using Utility.Standard.Resources;

	using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;

	using IRPServiceLayer.Standard.Service.IQuery;

	using Utility.Core.Interface;
	using Utility.Core.Util;
	using Utility.Core.MVC;
	using Utility.Core.Models;
	using Utility.Core.Models.Vehicle;
	using Utility.Standard.Dto.Errorcorrection;

	public partial class VehicleController : BaseController
	{
		/// <summary>
		/// Answers a DataTables server-side request with one JSON row per correction supplement
		/// vehicle, read from the error-correction tables for the account, fleet, expiration and
		/// old supplement held in webContext.
		/// </summary>
		public ActionResult GetErrorCorrVehicleList(JQueryDataTableParamModel param)
		{
			int start = 0;
			int size = Constants.UtilSettings.BlockSize;
			int sortedColIndex = Convert.ToInt32(Request.Query["iSortCol_0"]);
			var sortDirection = Request.Query["sSortDir_0"];
			string sortedColumn = null;
			// With no column list the sort name defaults to UNIT_NBR; otherwise the name is taken
			// from the comma list at the iSortCol_0 index, so "A,B,C" with index 1 gives "B".
			if (param.sColumns == null)
			{
				sortedColumn = "UNIT_NBR";
			}
			else
			{
				sortedColumn = param.sColumns.Split(',')[sortedColIndex];
			}

			int acctNo = Convert.ToInt32(webContext.AccountNumber);
			short fleetNo = webContext.FleetNumber;
			short fleetExpCcYy = webContext.FleetExpCcYy;
			short fleetExpMm = webContext.FleetExpMm;
			short supplementNbr = webContext.OldSupplementNbr;

			int corUid = webContext.CorUid;

			// The correction UID from the session narrows the rows to the correction being worked
			// on.
			CorrectionVehicleSupplementDto[] errCorrSuppDto = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(acctNo, fleetNo,
					fleetExpCcYy, fleetExpMm, supplementNbr, corUid);

			List<VehicleSelectionDto> vehicleReport = new List<VehicleSelectionDto>();

			for (int i = 0; i < errCorrSuppDto.Length; i++)
			{
				// Rows whose service type is AXF are left out of the grid entirely.
				if (errCorrSuppDto[i].getSrvcTypeInd() == "AXF")
				{
					continue;
				}

				VehicleDto vehicleData = null;
				RegistrantDto registrant = null;

				// Because && binds tighter than ||, the live vehicle and registrant tables are
				// read when the function is EOU with AVE, or whenever VehSupp is DEV regardless of
				// function; every other case reads the correction copies keyed by the row's
				// CorUid.
				if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU")
					&& StringUtil.equalsIgnoreCase(webContext.VehSupp, "AVE")
					|| StringUtil.equalsIgnoreCase(webContext.VehSupp, "DEV"))
				{
					vehicleData = _iVehicleQueryService.fetchVehicleDetails(errCorrSuppDto[i].getVehId(), errCorrSuppDto[i].getSeqNo());
					registrant = _iVehicleQueryService.fetchRegistrantDetails(errCorrSuppDto[i].getRegId());
				}
				else
				{
					vehicleData = _iVehicleErrorCorrectionQueryService.fetchCorVehicle(errCorrSuppDto[i].getCorUid(), errCorrSuppDto[i].getVehId(), errCorrSuppDto[i].getSeqNo());
					registrant = _iVehicleErrorCorrectionQueryService.fetchCorRegistrant(errCorrSuppDto[i].getCorUid(), errCorrSuppDto[i].getRegId());
				}

				VehicleSelectionDto rowData = new VehicleSelectionDto();
				// Missing vehicle or registrant data still yields a row, with empty strings and a
				// Phoenix id of 0 in place of the absent values.
				rowData.Vin = vehicleData != null ? vehicleData.getVin() : "";
				rowData.UnitNo = registrant != null ? registrant.getUnitNo() : "";
				rowData.PlateNo = registrant != null ? registrant.getPlateNbr() : "";
				rowData.VehicleId = errCorrSuppDto[i].getVehId();
				rowData.SeqNo = errCorrSuppDto[i].getSeqNo();
				rowData.TitleNo = registrant != null ? registrant.getTitleNo() : "";
				rowData.PhoenixVehId = vehicleData != null ? vehicleData.getPhoenixVehId() : 0;
				// ServiceTypeInd ends up holding the SUPPTYPE code-table description in the user's
				// language, not the raw code.
				String desc = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", errCorrSuppDto[i].getSrvcTypeInd(), webContext.UserLanguagePref);
				rowData.ServiceTypeInd = desc;
				vehicleReport.Add(rowData);
			}

			var totalRec = -1;
			if (vehicleReport.Count > 0)
			{
				totalRec = start;
			}

			/// Set an empty value to the Column 0, 
			/// so that the possible issue which arises when using 'Select All' checkbox with Column 0 check boxes.
			var rowResult = from t in vehicleReport
							select new[] {"", 
									t.UnitNo.ToString(), 
									t.Vin.ToString(), 
									t.TitleNo.ToString(), 
									t.VehicleId.ToString(), 
									t.PhoenixVehId.ToString(), 
									t.ServiceTypeInd.ToString(), 
									_serviceUtil.getCelticEncrypted(t.VehicleId.ToString() + "#" + t.ServiceTypeInd.ToString())
						};

			// Row columns are blank, unit, VIN, title, vehicle id, Phoenix id, service description
			// and an encrypted "vehicleId#description" token; the query is lazy, so the ToString
			// calls and encryption run only when Json serializes aaData.
			return Json(new { param.sEcho, iTotalRecords = totalRec, iTotalDisplayRecords = totalRec, aaData = rowResult });
		}

		/// <summary>
		/// Ignores the posted model and sends the user back to the correction supplement menu page.
		/// </summary>
		private ActionResult ErrorCorrVehSelect_Back(ErrorCorrectionVehicleSelectionVM errorCorrectionVehicleSelectionVM)
		{
			ActionResult result = null;
			result = this.RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.CORR_VEH_SUPP_MENU.ToString() });
			return result;
		}
		/// <summary>
		/// Handles a click in the gvVehicleSelection grid; any other grid target returns null.
		/// </summary>
		private ActionResult ErrorCorrVehSelect_GridSelect(ErrorCorrectionVehicleSelectionVM errorCorrectionVehicleSelectionVM)
		{
			ActionResult result = null;

			if (errorCorrectionVehicleSelectionVM.grid_target == "gvVehicleSelection")
			{
				// The decrypted argument is split on '#' and only the first part, the vehicle id,
				// is used, matching the "id#description" token built in GetErrorCorrVehicleList.
				var data = _serviceUtil.getCelticDecrypted(errorCorrectionVehicleSelectionVM.grid_argument).Split('#');
				int vehicleId = Convert.ToInt32(data[0]);
				// The vehicle id and the correction flag "Y" are re-encrypted on their own so the
				// correction supplement page receives them separately.
				result = this.RedirectToAction("ProcessRequest", "VEHICLE", new
				{
					displayPage = ControllerConstants.DisplayPage.CORRECT_VEH_SUPP.ToString(),
					Id = (_serviceUtil.getCelticEncrypted(vehicleId.ToString())),
					isCor = (_serviceUtil.getCelticEncrypted("Y"))
				});
			}

			return result;
		}

		/// <summary>
		/// On first load it fills the model from session and query services and may load the grid.
		/// On postback it binds the form and runs the handler for the pressed button. A null
		/// handler result falls through to rendering the FTOF_VEHSELECTION view.
		/// </summary>
		private ActionResult HandleFleetToFleetVehicleSelection(IFormCollection incomingFormCollection)
		{
			FleetToFleetVehicleSelectionVM fleetToFleetVehicleSelectionVM = new FleetToFleetVehicleSelectionVM();
			// Runs before the IsPostBack split so both first load and postback register the same
			// field ids.
			FleetToFleetVehicleSelection_InitModelState(fleetToFleetVehicleSelectionVM);
			ActionResult retValue = null;			

			if (!IsPostBack)
			{
				SessionContext sessionContext = webContext.ToSessionContext();

				fleetToFleetVehicleSelectionVM.AccountNo = Convert.ToString(sessionContext.getAccountNumber());
				fleetToFleetVehicleSelectionVM.FleetToNo = Convert.ToString(sessionContext.getFleetNumber());
				// Any message left in the session is moved into the model errors and then blanked,
				// so it shows on this render only.
				errors.addAppError(sessionContext.IrpMessage);

				_CoreUtil.setModelErrors(errors, ModelState);
				errors.clear();
				sessionContext.IrpMessage = "";
				// The find row stays hidden unless vehicles get loaded further down.
				fleetToFleetVehicleSelectionVM.VisiblePropDictionary["findRow"] = false;

				// For the RWC function the displayed expiration year is one less than the fleet's,
				// and that earlier year is also stored as the old fleet year; for a fleet year Y
				// both become Y-1.
				if (sessionContext.getIrpFunction() == "RWC")
				{
					fleetToFleetVehicleSelectionVM.ExpirationYear = Convert.ToString(sessionContext.getFleetExpCcYy() - 1);
					sessionContext.setOldFleetExpCcYy(Convert.ToInt16(sessionContext.getFleetExpCcYy() - 1));
				}
				else
				{
					fleetToFleetVehicleSelectionVM.ExpirationYear = Convert.ToString(sessionContext.getFleetExpCcYy());
				}

				fleetToFleetVehicleSelectionVM.SupplementNo = Convert.ToString(sessionContext.getSupplementNbr());
				fleetToFleetVehicleSelectionVM.LegalName = sessionContext.getRegistrantName();
				fleetToFleetVehicleSelectionVM.DbaName = sessionContext.DbaName;

				// The fleet record supplies the CMV fleet type description, USDOT number and TIN
				// shown on the page.
				FleetDto tmpfleetDtoObj = _iFleetQueryService.getFleet(sessionContext.AccountNumber,
						sessionContext.FleetNumber, sessionContext.FleetExpCcYy, sessionContext.FleetExpMm);

				fleetToFleetVehicleSelectionVM.CMVFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE",
						tmpfleetDtoObj.FltType, webContext.UserLanguagePref);

				fleetToFleetVehicleSelectionVM.SupplementDescription = sessionContext.SupplementDescHeader.ToUpper();
				fleetToFleetVehicleSelectionVM.ExpirationMonth = Convert.ToString(sessionContext.getFleetExpMm());

				// The USDOT number is zero-padded to nine digits, so 12345 becomes "000012345",
				// while zero or negative shows blank.
				fleetToFleetVehicleSelectionVM.UsdotNbr = (tmpfleetDtoObj.UsdotNbr > 0) ? tmpfleetDtoObj.UsdotNbr.ToString(format: "000000000") : "";

				fleetToFleetVehicleSelectionVM.Tin = tmpfleetDtoObj.TinNbr;

				SupplementDto supplementDtoObj = _iSupplementQueryService.getSupplement(Convert.ToInt32(sessionContext.getAccountNumber()),
						Convert.ToInt16(sessionContext.getFleetNumber()), sessionContext.getFleetExpCcYy(),
						sessionContext.getFleetExpMm(), sessionContext.getSupplementNbr());

				fleetToFleetVehicleSelectionVM.SuppEffectiveDate = StringUtil.DateToString(supplementDtoObj.getSuppEffDate());

				// Populating the Vehicle Grid
				
				var vehicleDto = _iVehicleQueryService.fetchVehicleSuppDetails(Convert.ToInt32(sessionContext.getAccountNumber()),
						sessionContext.getFleetNumber(), sessionContext.getFleetExpCcYy(), sessionContext.getFleetExpMm(), sessionContext.getSupplementNbr());

				// If the current supplement already has vehicles, the from-fleet number comes from
				// the first vehicle's transfer-from fleet, formatted to three digits (7 gives
				// "007"), and grid page 1 is loaded.
				if (vehicleDto.Length != 0)
				{
					fleetToFleetVehicleSelectionVM.FleetNo = vehicleDto[0].getTfrFrmFleetNbr().ToString("000");
					
                    // With multiple from-fleets allowed, FleetNo is also flagged in
                    // ControllerForLoadDictionary, in addition to its
                    // ControllerForLoadValueDictionary entry from InitModelState.
                    if (Constants.AllowMultipleFromFleetsInXFF)
                    {
                        ControllerForLoadDictionary[CelticGenericHtmlHelper.cIdForController<FleetToFleetVehicleSelectionVM, string>(
                        _FleetToFleetVehicleSelectionVMHelper, m => m.FleetNo).ToString()] = true;
                    }

					fleetToFleetVehicleSelectionVM.VisiblePropDictionary["findRow"] = true;
					fleetToFleetVehicleSelectionVM.CurrentPage = "1";
					loadVehiclesGrd(1, fleetToFleetVehicleSelectionVM);
					fleetToFleetVehicleSelectionVM.IsDisplayVehListBtn = true;
				}

				// With no vehicles yet, the from-fleet falls back to the decrypted FromFleet query
				// value and, if present, loads grid page 1 for it.
				if (StringUtil.isBlank(fleetToFleetVehicleSelectionVM.FleetNo))
				{
					var querystringFltTo = _serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("FromFleet"));

					if (StringUtil.isNotBlank(querystringFltTo))
					{
						fleetToFleetVehicleSelectionVM.CurrentPage = "1";
						fleetToFleetVehicleSelectionVM.FleetNo = querystringFltTo;
						fleetToFleetVehicleSelectionVM.VisiblePropDictionary["findRow"] = true;

						loadVehiclesGrd(1, fleetToFleetVehicleSelectionVM);

					}
				}




				// Session-level app errors are copied into this request's errors and then cleared
				// in both the session and webContext so they are not shown again.
				if (sessionContext.AppErrors != null)
				{
					errors.addAppErrors(sessionContext.AppErrors);
					sessionContext.AppErrors.clear();
					webContext.AppErrors.Clear();
				}
			}
			else
			{
				// The async model binding is awaited synchronously because this handler is not
				// async.
				TryUpdateModelAsync(fleetToFleetVehicleSelectionVM).GetAwaiter().GetResult();
				BindPreUIState(fleetToFleetVehicleSelectionVM);
				// Clearing ModelState drops binding errors, so the IsValid check below passes and
				// the button switch is reached.
				ModelState.Clear();

				if (ModelState.IsValid)
				{
					// A button not listed here leaves retValue null, which renders the page again.
					switch (fleetToFleetVehicleSelectionVM.form_button_Name)
					{
						case Buttons.SUBMIT:
							retValue = FleetToFleetVehicleSelection_Proceed(fleetToFleetVehicleSelectionVM);
							break;
						case Buttons.NEXT:
							retValue = FleetToFleetVehicleSelection_Done(fleetToFleetVehicleSelectionVM);
							break;
						case Buttons.BACK:
						case Buttons.CANCEL:
							retValue = FleetToFleetVehicleSelection_Cancel(fleetToFleetVehicleSelectionVM);
							break;
						// The PRINT button is wired to the refresh handler.
						case Buttons.PRINT:
							retValue = FleetToFleetVehicleSelection_Refresh(fleetToFleetVehicleSelectionVM);
							break;
						case Buttons.QUIT:
							retValue = Quit();
							break;
						case Buttons.HELP:
							retValue = FleetToFleetVehicleSelection_Help(fleetToFleetVehicleSelectionVM);
							break;
						case Buttons.COPY_ALL:
							retValue = FleetToFleetVehicleSelection_CopyForm(fleetToFleetVehicleSelectionVM);
							break;
						case Buttons.GRIDSELECT:
							retValue = FtoFVehicleSelection_Grid(fleetToFleetVehicleSelectionVM);
							break;
					}
				}
			}

			BindPostUIState(fleetToFleetVehicleSelectionVM);
			SetErrors(errors);

			if (retValue == null)
			{
				retValue = View(ControllerConstants.DisplayPage.FTOF_VEHSELECTION.ToString(), fleetToFleetVehicleSelectionVM);
			}

			return retValue;
		}

		/// <summary>
		/// Routes a grid postback by grid_target; only gvVehicleList is handled, and other targets
		/// return null.
		/// </summary>
		private ActionResult FtoFVehicleSelection_Grid(FleetToFleetVehicleSelectionVM fleetToFleetVehicleSelectionVM)
		{
			ActionResult retValue = null;

			if (ModelState.IsValid)
			{
				switch (fleetToFleetVehicleSelectionVM.grid_target)
				{
					case "gvVehicleList":
						retValue = FtoFVehicleSelection_GridVehicleSelection(fleetToFleetVehicleSelectionVM);
						break;
				}
			}
			else
			{
				retValue = View(ControllerConstants.DisplayPage.FTOF_VEHSELECTION.ToString(), fleetToFleetVehicleSelectionVM);
			}

			return retValue;
		}

		/// <summary>
		/// Opens vehicle details for the grid row whose encrypted argument decrypts to
		/// "vehicleId#seqNo", for example "1234#2" gives id 1234 and sequence 2.
		/// </summary>
		private ActionResult FtoFVehicleSelection_GridVehicleSelection(FleetToFleetVehicleSelectionVM fleetToFleetVehicleSelectionVM)
		{
			ActionResult retValue = null;

			if (ModelState.IsValid)
			{
				IVehicleQueryService vehicleQryService = _iVehicleQueryService;
				int vehicleId = 0;
				int seqNo;
				var data = _serviceUtil.getCelticDecrypted(fleetToFleetVehicleSelectionVM.grid_argument).Split('#');
				vehicleId = Convert.ToInt32(data[0]);
				seqNo = Convert.ToInt32(data[1]);

				var vehicleDto = vehicleQryService.fetchVehicleDetails(vehicleId, seqNo);

				if (vehicleDto != null)
				{
					// A vehicle in WRK or SUS status cannot be picked; IRPVEH254 is raised with
					// the status description and VIN, and the selection page is shown again.
					if (StringUtil.equalsIgnoreCaseOr(vehicleDto.LcsVehicleStatus, new string[] { "WRK", "SUS" }))
					{
						errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH254,
								new string[] {_iCodeTableQueryService.getCodeTableDescWithHyphen("VEHSTAT", vehicleDto.LcsVehicleStatus, webContext.UserLanguagePref),
								vehicleDto.VIN}));
						return View(ControllerConstants.DisplayPage.FTOF_VEHSELECTION.ToString(), fleetToFleetVehicleSelectionVM);
					}
				}

				// When the IsAync flag is set, the chosen VIN is kept in webContext for later
				// steps.
				if (webContext.IsAync && vehicleDto != null)
				{
					webContext.VinNo = vehicleDto.VIN;
				}

				// Id, sequence and the rewrite flag "N" travel encrypted in the redirect query, under the names the vehicle
				// page reads (VehicleId, SeqNo, Update: "N" loads the from-fleet's vehicle).
				string vehIdEncrypted = _serviceUtil.getCelticEncrypted(vehicleId.ToString());
				string seqNoEncrypted = _serviceUtil.getCelticEncrypted(seqNo.ToString());
				string rewriteEncrypted = _serviceUtil.getCelticEncrypted("N");

				retValue = this.RedirectToAction("ProcessRequest", "VEHICLE", new
				{
					displayPage = ControllerConstants.DisplayPage.VEHICLE_DETAILS.ToString(),
					VehicleId = vehIdEncrypted,
					SeqNo = seqNoEncrypted,
					Update = rewriteEncrypted
				});
			}

			if (retValue == null)
			{
				retValue = View(ControllerConstants.DisplayPage.FTOF_VEHSELECTION.ToString(), fleetToFleetVehicleSelectionVM);
			}

			return retValue;
		}

		/// <summary>
		/// SUBMIT handler: when validation adds no errors, grid page 1 is loaded for the entered
		/// fleet and the find row shown; otherwise the find row is hidden.
		/// </summary>
		private ActionResult FleetToFleetVehicleSelection_Proceed(FleetToFleetVehicleSelectionVM fleetToFleetVehicleSelectionVM)
		{
			ActionResult retValue = null;

			FleetToFleetVehicleSelection_validate(fleetToFleetVehicleSelectionVM);

			if (Constants.AppUtil.extractErrors(errors) == null)
			{
				fleetToFleetVehicleSelectionVM.CurrentPage = "1";
				fleetToFleetVehicleSelectionVM.VisiblePropDictionary["findRow"] = true;
				loadVehiclesGrd(1, fleetToFleetVehicleSelectionVM);
			}
			else
			{
				fleetToFleetVehicleSelectionVM.VisiblePropDictionary["findRow"] = false;
			}

			if (retValue == null)
			{
				retValue = View(ControllerConstants.DisplayPage.FTOF_VEHSELECTION.ToString(), fleetToFleetVehicleSelectionVM);
			}

			return retValue;
		}



		/// <summary>
		/// NEXT handler: proceeding needs at least one vehicle in the current supplement, otherwise
		/// IRPSUPP09 is shown on this page.
		/// </summary>
		private ActionResult FleetToFleetVehicleSelection_Done(FleetToFleetVehicleSelectionVM fleetToFleetVehicleSelectionVM)
		{
			ActionResult retValue = null;

			// Errors are cleared first so only this step's outcome is reported.
			errors.clear();

			var vehicleDto = _iVehicleQueryService.fetchVehicleSuppDetails(Convert.ToInt32(webContext.AccountNumber),
					webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

			if (vehicleDto == null || vehicleDto.Length == 0)
			{
				errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP09));
			}
			else
			{
				// Internal users in the XFF function go to the fleet-to-fleet fee edit page;
				// everyone else goes to the billing vehicle fees page.
				if (webContext.IsInternal && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "XFF" }))
				{
					retValue = this.RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.FTOF_EDITFEE });
				}
				else
				{
					retValue = this.RedirectToAction("ProcessRequest", "BILLING", new { displayPage = ControllerConstants.DisplayPage.VEHICLE_FEES });
				}
			}

			if (retValue == null)
			{
				retValue = View(ControllerConstants.DisplayPage.FTOF_VEHSELECTION.ToString(), fleetToFleetVehicleSelectionVM);
			}

			return retValue;
		}

		/// <summary>
		/// BACK and CANCEL handler: when both counts are non-zero the user goes on to the fleet fee
		/// page; otherwise the transaction is backed out.
		/// </summary>
		private ActionResult FleetToFleetVehicleSelection_Cancel(FleetToFleetVehicleSelectionVM fleetToFleetVehicleSelectionVM)
		{
			ActionResult retValue = null;

			TransLog transLog = _transLog;
			SessionContext sessionContext = webContext.ToSessionContext();
			int vehicleCount = getVehicleCount();

			int vehicleCountForSuppType = _iVehicleQueryService.getVehiclesCount(Convert.ToInt32(webContext.AccountNumber),
					Convert.ToInt16(webContext.FleetNumber),
					Convert.ToInt16(webContext.FleetExpCcYy),
					Convert.ToInt16(webContext.FleetExpMm),
					Convert.ToInt16(webContext.SupplementNbr));

			if (vehicleCount != 0 && vehicleCountForSuppType != 0)
			{
				retValue = this.RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.FLEET_FEE });
			}
			else
			{
				// The transaction to back out is looked up from the session number.
				int oldTransPk = Convert.ToInt32(_iTransLogQueryService.getOldServiceTransId(webContext.SessionNbr));

				AppErrors appErrors = _iIrpTransLogCommandService.backOut(oldTransPk, "", sessionContext, "",
						Constants.UtilSettings.BaseJuris, null);

				// A failed back-out stays on this page with the error text; a successful one
				// records the returned errors in webContext and quits.
				if (Constants.AppUtil.extractErrors(appErrors) != null)
				{
					errors.addAppError(Constants.AppUtil.extractString(appErrors));
				}
				else
				{
					if (webContext.AppErrors != null)
						webContext.AppErrors.AddAppErrors(appErrors);
					else
						webContext.AppErrors.AddAppErrors(appErrors);

					retValue = Quit();
				}
			}

			if (retValue == null)
			{
				retValue = View(ControllerConstants.DisplayPage.FTOF_VEHSELECTION.ToString(), fleetToFleetVehicleSelectionVM);
			}

			return retValue;
		}

		/// <summary>
		/// Redirects to ProcessRequest for this same page, so the browser makes a new request
		/// instead of reusing the posted model.
		/// </summary>
		private ActionResult FleetToFleetVehicleSelection_Refresh(FleetToFleetVehicleSelectionVM fleetToFleetVehicleSelectionVM)
		{
			ActionResult retValue = null;

			retValue = this.RedirectToAction("ProcessRequest", "VEHICLE",
					new { displayPage = ControllerConstants.DisplayPage.FTOF_VEHSELECTION });

			if (retValue == null)
			{
				retValue = View(ControllerConstants.DisplayPage.FTOF_VEHSELECTION.ToString(), fleetToFleetVehicleSelectionVM);
			}

			return retValue;
		}

		/// <summary>
		/// Help has no action of its own and simply redisplays the page.
		/// </summary>
		private ActionResult FleetToFleetVehicleSelection_Help(FleetToFleetVehicleSelectionVM fleetToFleetVehicleSelectionVM)
		{
			ActionResult retValue = null;
			if (retValue == null)
			{
				retValue = View(ControllerConstants.DisplayPage.FTOF_VEHSELECTION.ToString(), fleetToFleetVehicleSelectionVM);
			}

			return retValue;
		}

		/// <summary>
		/// COPY_ALL only validates the fleet number and redisplays the page with any resulting
		/// error.
		/// </summary>
		private ActionResult FleetToFleetVehicleSelection_CopyForm(FleetToFleetVehicleSelectionVM fleetToFleetVehicleSelectionVM)
		{
			ActionResult retValue = null;

			FleetToFleetVehicleSelection_validate(fleetToFleetVehicleSelectionVM);

			if (retValue == null)
			{
				retValue = View(ControllerConstants.DisplayPage.FTOF_VEHSELECTION.ToString(), fleetToFleetVehicleSelectionVM);
			}

			return retValue;
		}

		/// <summary>
		/// Adds GEN1226, formatted with the fleet number label, when FleetNo is blank; callers
		/// decide what to do by inspecting errors afterwards.
		/// </summary>
		private void FleetToFleetVehicleSelection_validate(FleetToFleetVehicleSelectionVM fleetToFleetVehicleSelectionVM)
		{
			if (StringUtil.isBlank(fleetToFleetVehicleSelectionVM.FleetNo))
			{
				errors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1226),
						AppResources.lblFleetNo));
			}
		}

		/// <summary>
		/// Registers the generated ids of the header fields in ControllerForLoadDictionary. FleetNo
		/// goes into ControllerForLoadValueDictionary instead, and VehicleDetailsVM's
		/// FltExpMonthYear is also flagged.
		/// </summary>
		private void FleetToFleetVehicleSelection_InitModelState(FleetToFleetVehicleSelectionVM fleetToFleetVehicleSelectionVM)
		{
			ControllerForLoadDictionary[CelticGenericHtmlHelper.cIdForController
				<FleetToFleetVehicleSelectionVM, string>(_FleetToFleetVehicleSelectionVMHelper, m => m.AccountNo).ToString()] = true;

			ControllerForLoadDictionary[CelticGenericHtmlHelper.cIdForController
				<FleetToFleetVehicleSelectionVM, string>(_FleetToFleetVehicleSelectionVMHelper, m => m.SupplementNo).ToString()] = true;

			ControllerForLoadDictionary[CelticGenericHtmlHelper.cIdForController
				<FleetToFleetVehicleSelectionVM, string>(_FleetToFleetVehicleSelectionVMHelper, m => m.LegalName).ToString()] = true;

			ControllerForLoadDictionary[CelticGenericHtmlHelper.cIdForController
				<FleetToFleetVehicleSelectionVM, string>(_FleetToFleetVehicleSelectionVMHelper, m => m.DbaName).ToString()] = true;

			ControllerForLoadDictionary[CelticGenericHtmlHelper.cIdForController
				<FleetToFleetVehicleSelectionVM, string>(_FleetToFleetVehicleSelectionVMHelper, m => m.CMVFleetType).ToString()] = true;

			ControllerForLoadDictionary[CelticGenericHtmlHelper.cIdForController
				<FleetToFleetVehicleSelectionVM, string>(_FleetToFleetVehicleSelectionVMHelper, m => m.ExpirationMonth).ToString()] = true;

			ControllerForLoadDictionary[CelticGenericHtmlHelper.cIdForController
				<FleetToFleetVehicleSelectionVM, string>(_FleetToFleetVehicleSelectionVMHelper, m => m.ExpirationYear).ToString()] = true;

			ControllerForLoadDictionary[CelticGenericHtmlHelper.cIdForController
				<FleetToFleetVehicleSelectionVM, string>(_FleetToFleetVehicleSelectionVMHelper, m => m.SupplementDescription).ToString()] = true;

			ControllerForLoadDictionary[CelticGenericHtmlHelper.cIdForController
				<FleetToFleetVehicleSelectionVM, string>(_FleetToFleetVehicleSelectionVMHelper, m => m.SuppEffectiveDate).ToString()] = true;

			ControllerForLoadValueDictionary[CelticGenericHtmlHelper.cIdForController
				<FleetToFleetVehicleSelectionVM, string>(_FleetToFleetVehicleSelectionVMHelper, m => m.FleetNo).ToString()] = true;

			ControllerForLoadDictionary[CelticGenericHtmlHelper.cIdForController
				<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.FltExpMonthYear).ToString()] = true;
		}
	}
}
