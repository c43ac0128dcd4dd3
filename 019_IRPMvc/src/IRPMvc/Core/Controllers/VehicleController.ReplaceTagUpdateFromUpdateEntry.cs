/*
 * Validates a replace-tag submission from the entry grid and, when no errors remain, switches the
 * model to its confirmation view. ReplaceTagUpdateFromUpdateEntry builds the view result first,
 * then collects errors in one AppErrors object. Which checks run depends on webContext.IrpFunction
 * and Constants.UtilSettings.BaseJuris, and the checks draw on the fleet, vehicle and code-table
 * query services. It then rebinds the dropdowns through the helpers below and copies the errors
 * into ModelState. The helpers fill the model's select lists according to the IRP function code.
 */
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using Unity;
using Unity.Interception.ContainerIntegration;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
	public partial class VehicleController : BaseController
	{

		#region private Field


		#endregion

		#region private property

		#endregion



		#region private method
		[NonAction]
		private ActionResult ReplaceTagUpdateFromUpdateEntry(ReplaceTagVM model)
		{
			// The result is built before validation and holds the same model object, so later
			// changes to ViewType and ReplaceTagVMList still reach the rendered page.
			ActionResult actionResult = View(Utility.Standard.Util.ControllerConstants.DisplayPage.ReplaceTagPlates.ToString(), model);
			if (ModelState.IsValid)
			{
				// Clearing ModelState stops posted values from overriding the model in the view,
				// and leaves only the errors added at the end.
				ModelState.Clear();
				Utility.Standard.Util.AppErrors errors = new Utility.Standard.Util.AppErrors();
				List<ReplaceTagVM.ReplaceTagGridRowVM> replaceTagVmSelectedList = null;
				// Only rows with SelectFlag set count as selected; a null grid leaves the
				// selection null, which the next check reports as IRPBILL48.
				if (model.ReplaceTagVMList != null) replaceTagVmSelectedList = model.ReplaceTagVMList.Where(a => a.SelectFlag).ToList();
				if (replaceTagVmSelectedList == null || replaceTagVmSelectedList.Count == 0)
				{
					errors.addAppError(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPBILL48));
				}
				else
				{
					// The fleet is looked up from the account, fleet number and expiry kept in
					// webContext, not from the posted model.
					var selectedFleet = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
					if (webContext.IrpFunction.equalsIgnoreCaseOr("RTG", "RST"))
						if (replaceTagVmSelectedList != null && replaceTagVmSelectedList.Count > 0)
						{
							// Under RTG or RST, each selected row with reason OTHR and a blank
							// comment adds its own IRPVEH410 message naming the VIN.
							replaceTagVmSelectedList.Where(a => a.Reason.equalsIgnoreCase("OTHR") && a.Comment.isBlank()).ToList().ForEach(a => errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPVEH410, a.Vin)));
						}

					if (webContext.IrpFunction.equalsIgnoreCaseOr("RTG"))
					{
						if (replaceTagVmSelectedList != null && replaceTagVmSelectedList.Count > 0 && !model.isPermanentTrlFlt)
						{
							// Under RTG, each selected row with a blank reason adds IRPVEH407,
							// unless the model is flagged as a permanent trailer fleet.
							replaceTagVmSelectedList.Where(a => a.Reason.isBlank()).ToList().ForEach(a => errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPVEH407, a.Vin)));
						}
					}

					if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("ID") && webContext.IrpFunction.equalsIgnoreCase("RST") && selectedFleet != null)
					{
						if (selectedFleet.FltType.equalsIgnoreCase(CMVFleetTypes.Permanent_Trailer_Fleet))
						{
							if (model.ReplaceTagVMList != null && model.ReplaceTagVMList.Count > 0)
							{
								// This runs over every grid row, selected or not, and validates
								// each verification date that is present.
								model.ReplaceTagVMList.Where(a => a.VehicleVerificationDate != null).ToList().ForEach(a => errors.addAppErrors(Constants.AppUtil.ValidateDate(Utility.Standard.Resources.AppResources.lblVehicleVerificationDate, a.VehicleVerificationDate.ConvertToDateTime())));
							}
						}
					}

					if (webContext.IrpFunction.equalsIgnoreCaseOr("RCC"))
					{
						// Under RCC, selected rows with a blank plate number and Ta false are
						// gathered, and their VINs are joined into a single IRPVEH353 message.
						var emptyReplacePlateNumbersTas = model.ReplaceTagVMList.Where(a => a.PlateNbr.isBlank() && !a.Ta && a.SelectFlag).ToList();
						if (emptyReplacePlateNumbersTas.Count > 0)
						{
							errors.addAppError(new Utility.Standard.Util.AppError(String.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPVEH353),
								emptyReplacePlateNumbersTas.Select(a => a.Vin).ToList().getCommaSeparatedStringFromList())));
						}
					}

					if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("MO"))
					{
						if (webContext.IrpFunction.equalsIgnoreCase("RTG"))
						{
							if (model.ReplaceTagVMList != null && model.ReplaceTagVMList.Count > 0)
							{
								// This runs over every grid row; for each LILW row without a fee
								// override, the override is set to true and an IRPVEH485 message
								// with the reason description is added, so a row adds this message
								// only while its override is false.
								model.ReplaceTagVMList.Where(a => a.Reason.equalsIgnoreCase("LILW") && !a.ReplacementPlateFeeOverride).ToList()
									.ForEach(a =>
										{
											a.ReplacementPlateFeeOverride = true;
											errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPVEH485,
												_iCodeTableQueryService.getCodeTableDesc("PLATDISP", a.Reason, webContext.UserLanguagePref),
												a.Vin));
										});
							}
						}
					}
					errors.addAppErrors(validateVanityPlates(model, replaceTagVmSelectedList));

					// Plate checks run over the whole grid, not just the selected rows.
					foreach (ReplaceTagVM.ReplaceTagGridRowVM ReplaceTagGridRowVM in model.ReplaceTagVMList)
					{

						if (ReplaceTagGridRowVM.VanityPlateNbr.isNotBlank())
						{
							// Each row sharing a vanity number adds IRPSUPP73 once, so three rows
							// with the same number make three calls.
							var sameplate = model.ReplaceTagVMList.Where(x => x.VanityPlateNbr == ReplaceTagGridRowVM.VanityPlateNbr).ToList().Count();
							if (sameplate > 1)
							{
								errors.addAppError(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPSUPP73));
							}
							// The latest supplement for the vehicle is loaded with the model's
							// fleet keys, then marked with ExistingPlateF "Y" and the vanity
							// number so checkVanityPlate tests that plate for this vehicle.
							var requestData = _iVehicleQueryService.fetchVehicleSupplementWithMaxSupNbr(model.AccountNo.ConvertToInt(), model.FleetNo.ConvertToShort(), model.FltExpYear.ConvertToShort(), model.FltExpMonth.ConvertToShort(), ReplaceTagGridRowVM.VehId);
							requestData.ExistingPlateF = "Y";
							requestData.ExistingPlateNbr = ReplaceTagGridRowVM.VanityPlateNbr;
							var vehicleNote = _iVehicleQueryService.fetchVehicleDetails(requestData.VehID);
							var fleetNote = _iFleetQueryService.fetchFleetDto(requestData.getAccountNo(), requestData.getFleetNo(), requestData.getFltExpCcYy(), requestData.getFltExpMm());
							errors.addAppErrors(_iVehicleQueryService.checkVanityPlate(true, requestData, (int)webContext.SupplementNbr, vehicleNote.VIN));
						}
						if (ReplaceTagGridRowVM.ExistingPlate.isNotBlank())
						{
							var sameplate = model.ReplaceTagVMList.Where(x => x.ExistingPlate == ReplaceTagGridRowVM.ExistingPlate).ToList().Count();
							if (sameplate > 1)
							{
								errors.addAppError(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPSUPP73));
							}
							// The existing-plate path takes the fleet keys from selectedFleet
							// instead of from the model, and checks the number against the
							// vehicle's body style through validatePlateNbr.
							var requestData = _iVehicleQueryService.fetchVehicleSupplementWithMaxSupNbr(((int?)selectedFleet.AccountNbr).ConvertToInt(), ((short?)selectedFleet.FleetNbr).ConvertToShort(), ((short?)selectedFleet.FltExpYear).ConvertToShort(), ((short?)selectedFleet.FltExpMonth).ConvertToShort(), ReplaceTagGridRowVM.VehId);
							requestData.ExistingPlateF = "Y";
							requestData.ExistingPlateNbr = ReplaceTagGridRowVM.ExistingPlate;
							var vehicleNote = _iVehicleQueryService.fetchVehicleDetails(requestData.VehID);
							var fleetNote = _iFleetQueryService.fetchFleetDto(requestData.getAccountNo(), requestData.getFleetNo(), requestData.getFltExpCcYy(), requestData.getFltExpMm());
							errors.addAppErrors(validatePlateNbr(vehicleNote.BodyStyleInd, requestData.ExistingPlateNbr));

						}
					}
					// This ViewData flag is set on every path that reaches here, whether or not
					// errors were found.
					ViewData[_ReplaceTagVMHelper.cIdForController(m => m.SupplementType).ToString()] = true;
					// A null from extractErrors means no errors; the grid is then cut down to the
					// selected rows, so the confirmation page shows only those.
					if (Constants.AppUtil.extractErrors(errors) == null)
					{
						model.ReplaceTagVMList = replaceTagVmSelectedList;
						model.ViewType = ReplaceTagVM.ViewTypes.ConfirmPage;
					}
				}
				// The dropdowns are rebound whether errors were found or not; if ModelState was
				// invalid on entry, this step is skipped and the view is returned without
				// rebinding.
				ReplaceTagBindDropDownLists(model);
				ExistingPlateDropdownList(model);
				_CoreUtil.setModelErrors(errors, ModelState);
			}
			return actionResult;
		}

		/// <summary>
		/// Three supplement types are built, with the empty-value entry preselected as the default.
		/// </summary>
		private void SupplmentTypedDropDownLists(ReplaceTagVM model)
		{
			model.SupplementTypeList = new List<SelectListItem>();
			model.SupplementTypeList.Add(new SelectListItem { Text = Utility.Standard.Resources.AppResources.hdrReplaceCabCard, Value = "", Selected = true });
			model.SupplementTypeList.Add(new SelectListItem { Text = Utility.Standard.Resources.AppResources.lblNSFPayment, Value = "NSF" });
			model.SupplementTypeList.Add(new SelectListItem { Text = Utility.Standard.Resources.AppResources.lblReplecePermit, Value = "RPT" });
		}

		/// <summary>
		/// Only an exact, case-sensitive "RTG" sets the Y/N list; any other function leaves
		/// ExistingPlateList as it was.
		/// </summary>
		private void ExistingPlateDropdownList(ReplaceTagVM model)
		{
			if (webContext.IrpFunction.Equals("RTG"))
			{
				var existindPlateList = new List<SelectListItem>();

				existindPlateList.Add(new SelectListItem { Text = "N", Value = "N" });
				existindPlateList.Add(new SelectListItem { Text = "Y", Value = "Y" });
				model.ExistingPlateList = existindPlateList.ToList();
			}
		}
		/// <summary>
		/// The reason codes allowed depend on the function, and ToList copies the source list, so
		/// Insert never changes ReplacePlateReasonList itself.
		/// </summary>
		private void ReplaceTagBindDropDownLists(ReplaceTagVM model)
		{
			if (webContext.IrpFunction.Equals("RTG"))
			{
				var tempReplacePlateReasonList = ReplacePlateReasonList;
				if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("MO"))
				{
					// Under MO, RTG gets five reason codes plus a blank " " entry at the top;
					// other jurisdictions get the full list with no blank entry.
					model.ReplacePlateReasonList = tempReplacePlateReasonList.Where(a => a.Value.equalsIgnoreCaseOr("DMGD", "LILW", "LOST", "STLN", "OTHR")).ToList();
					model.ReplacePlateReasonList.Insert(0, new SelectListItem { Value = " ", Text = " " });
				}
				else
				{
					model.ReplacePlateReasonList = tempReplacePlateReasonList.ToList();
				}
			}
			else if (webContext.IrpFunction.Equals("RCC"))
			{
				var tempReplacePlateReasonList = ReplacePlateReasonList;
				model.ReplacePlateReasonList = tempReplacePlateReasonList.Where(a => a.Value.equalsIgnoreCaseOr("DMGD", "LOST", "STLN", "OTHR")).ToList();
				model.ReplacePlateReasonList.Insert(0, new SelectListItem { Value = " ", Text = " " });
			}
			else if (webContext.IrpFunction.Equals("RST"))
			{
				var tempReplacePlateReasonList = ReplacePlateReasonList;

				model.ReplacePlateReasonList = tempReplacePlateReasonList.Where(a => a.Value.equalsIgnoreCaseOr("DMGD", "LOST", "STLN", "OTHR")).ToList();
				model.ReplacePlateReasonList.Insert(0, new SelectListItem { Value = " ", Text = " " });
			}
		}

		private void PoliceVeryficationDropdownLists(ReplaceTagVM model)
		{
		}
		/// <summary>
		/// Loads the DOCSTAT code table; if any row has a null PoliceVeryfication, entries whose
		/// Value is "O" are moved to the front by a stable sort on a boolean key, e.g. [A, O, B]
		/// becomes [O, A, B]. Repeating the sort changes nothing, and with no such rows the
		/// code-table order is kept.
		/// </summary>
		private List<SelectListItem> policeVeryfication(List<ReplaceTagVM.ReplaceTagGridRowVM> models)
		{
			var db = _iCodeTableQueryService.getAllCodeTable("DOCSTAT", webContext.UserLanguagePref);
			var dbPolice = db.getSelectListItemsWithCode(false).ToSelectListItems();

			if (models != null)
			{
				foreach (ReplaceTagVM.ReplaceTagGridRowVM police in models)
				{
					if (police.PoliceVeryfication != null)
						continue;
					else
					{
						dbPolice = dbPolice.OrderBy(a => a.Value != "O").ToList();
					}
				}
			}
			return dbPolice;
		}


		#endregion

	}

}
