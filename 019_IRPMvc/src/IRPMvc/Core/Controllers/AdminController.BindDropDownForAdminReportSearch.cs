/*
 * Fills the dropdown lists and field settings of an admin report search model according to the
 * report function held in the web context. Delivery-type, fleet-type, application-type and
 * distance-option code tables are read in the user's preferred language, and a printer list is
 * built from the location's default printers. A switch on the current function then decides which
 * subsets of those tables go into which list properties of the model. Most cases also name the
 * search fields the view must require, and a few name fields to disable. The method writes only
 * into the model passed in and returns nothing, so a function code with no case gets only the
 * printer list and whatever showHideDetails sets.
 */
#region References

using IRPMvc.Core.Util;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Admin;
using Utility.Core.Util;
using Utility.Core.Vo;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static System.Net.Mime.MediaTypeNames;
using static Utility.Standard.Resources.AppResources;
using Constants = Utility.Standard.Util.Constants;
#endregion References

namespace IRPMvc.Core.Controllers
{
	public partial class AdminController : BaseController
	{
		#region DropDownHelpers
		/// <summary>
		/// Mutates mdlAdminReportSearch in place. Each case assigns only the list properties it
		/// names, so properties that other cases fill keep whatever value the model already held
		/// when it arrived.
		/// </summary>
		private void bindDropDownforAdminReportSearch(AdminReportSearchVM mdlAdminReportSearch)
		{
			// ElectronicDevliveryType
			var lElectronicDevTypeDict = _iCodeTableQueryService.getAllCodeTable(CdTableName.DELTYPE.ToString(), webContext.UserLanguagePref);
			// Certified check is dropped from the shared delivery table before the switch. As a
			// result, no delivery list built below from lElectronicDevTypeDict offers it, and that
			// includes the unfiltered list given to the daily user report.
			lElectronicDevTypeDict.Remove(ERDlivTypes.CERTIFIED_CHECK.GetStringValue());

			// CMV FleetType

			var fleetTypes = _iCodeTableQueryService.getAllCodeTable(CdTableName.LTAPP.ToString(), webContext.UserLanguagePref);
			var cmvAppType = _iCodeTableQueryService.getAllCodeTable(CdTableName.FLTTYPE.ToString(), webContext.UserLanguagePref);
			var cmvAppTypeI = _iCodeTableQueryService.getAllCodeTable(CdTableName.FLTTYPEI.ToString(), webContext.UserLanguagePref);
			var lPrintOption = _iCodeTableQueryService.getAllCodeTable(CdTableName.MLGIRPIFT.ToString(), webContext.UserLanguagePref);

			//Print Option
			showHideDetails(mdlAdminReportSearch);

			// A leading empty entry gives the printer dropdown a blank first option. The
			// location's default printers come back as one comma-separated string that is split
			// without trimming, so "P1,P2" yields blank, P1, P2, while "P1, P2" keeps the space in
			// " P2".
			var prints = new List<string>();
			prints.Add(string.Empty);
			prints.AddRange(_serviceUtil.DefaultPrinters(webContext.LocId).Split(',').ToList());

			// The list is replaced, not appended to, so calling this again on the same model does
			// not duplicate printers. Each printer name serves as both the value and the text of
			// its item.
			mdlAdminReportSearch.PrinterList = new List<SelectListItem>();
			foreach (var x in prints)
			{
				mdlAdminReportSearch.PrinterList.Add(new SelectListItem() { Value = x, Text = x });
			}

			// Only the functions listed below get report-specific lists. The first three case
			// labels share one branch, and every other case ends in its own break.
			switch (webContext.IrpFunction)
			{
				// Annual active, CMV vehicle registration and inactive account reports all offer
				// secure email as their only delivery option.
				case IrpFunctionCodes.ANNUAL_REPORT_ACTIVE:
				case IrpFunctionCodes.CMV_VEHICLE_REG_REPORT:
				case IrpFunctionCodes.INACTIVE_ACCOUNT:				
					// Where plus ToDictionary builds a new dictionary and leaves the shared
					// delivery table untouched for later use. If the table holds no secure-email
					// code, the resulting list is empty.
					var eDevTypeH = lElectronicDevTypeDict.Where(a => a.Key == ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToDictionary(a => a.Key, a => a.Value);
					// The secure-email code is passed as the second argument for nearly every
					// delivery list in this switch. The IRP/IFTA case passes none, and the daily
					// user report passes the PDF code instead.
					mdlAdminReportSearch.ElecDevTypeList = eDevTypeH.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();
					break;

				case IrpFunctionCodes.CERTIFIED_CHEQUE_REP:
					// ToDictionary copies the whole table here, so removing fax, print and Excel
					// affects only this report's list and not lElectronicDevTypeDict.
					var eDevTypePT = lElectronicDevTypeDict.ToDictionary(a => a.Key, a => a.Value);
					eDevTypePT.Remove(ERDlivTypes.FAX.GetStringValue());
					eDevTypePT.Remove(ERDlivTypes.PRINT.GetStringValue());					
					eDevTypePT.Remove(ERDlivTypes.EXCEL.GetStringValue());
					mdlAdminReportSearch.ElecDevTypeList = eDevTypePT.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();
					// The CSV item is appended after the conversion, so it always sits last in the
					// list. Its text is its code, a dash and "CSV", and it is added whether or not
					// the code table holds a CSV entry.
					mdlAdminReportSearch.ElecDevTypeList.Add(new SelectListItem() { Text = ERDlivTypes.CSV.GetStringValue() + " - " + "CSV", Value = ERDlivTypes.CSV.GetStringValue() });					
					break;


				case IrpFunctionCodes.ACCOUNT_LIST:
					// Keeps only the secure-email and Excel entries, compared through
					// EqualsIgnoreCaseOr rather than ==.
					var eDevTypeACL = lElectronicDevTypeDict
												  .Where(a => a.Key.EqualsIgnoreCaseOr(ERDlivTypes.EMAIL_SECURE.GetStringValue(), ERDlivTypes.EXCEL.GetStringValue())).
												  ToDictionary(a => a.Key, a => a.Value);
					mdlAdminReportSearch.ElecDevTypeList = eDevTypeACL.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();
					// Counties are limited to those whose FIPS jurisdiction code matches the code
					// mapped from the base jurisdiction setting, so the county list shows only the
					// home jurisdiction's counties.
					var countyACL = _iCdCountyQueryService.getAllCountyDetails().Where(a => a.FipsJurCd == Constants.GetJurFipsCodeDic[Constants.UtilSettings.BaseJuris]).ToList();
					mdlAdminReportSearch.CountyDistributionList = countyACL.getCountySelectListItemsWithCode(true, "").ToSelectListItems();
					// The fleet application-type table is read here, inside the case, and is
					// converted with true and an empty string as arguments, the same way as in the
					// other cases that fill Fleettypes.
					var appTypeA = _iCodeTableQueryService.getAllCodeTable(CdTableName.FLTAPTYP.ToString(), webContext.UserLanguagePref);
					mdlAdminReportSearch.Fleettypes = appTypeA.getSelectListItemsWithCode(true, "").ToSelectListItems();
					break;

				case IrpFunctionCodes.TA_REPORT:
					var eDevTypeFA = lElectronicDevTypeDict.Where(a => a.Key == ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToDictionary(a => a.Key, a => a.Value);
					mdlAdminReportSearch.ElecDevTypeList = eDevTypeFA.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();

					mdlAdminReportSearch.ReportTypelist = new List<SelectListItem>();
					// The Paid option is always offered. The Not Paid and Both options below
					// appear only when TA generation from invoice is enabled, so with that flag
					// off the list has a single entry with value "P".
					mdlAdminReportSearch.ReportTypelist.Add(new SelectListItem() { Text = lblPaid, Value = "P" });

					if (Constants.IsTAGenerateFromInvoice)
					{
						mdlAdminReportSearch.ReportTypelist.Add(new SelectListItem() { Text = lblNotPaid, Value = "N" });
						mdlAdminReportSearch.ReportTypelist.Add(new SelectListItem() { Text = lblBoth, Value = "B" });
					}

					var tareportsettings = new List<string>();
					// cIdForController turns each model expression into the element id the view
					// uses. This makes the from and to dates required for the TA report.
					tareportsettings.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.FromDt).ToString());
					tareportsettings.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.ToDt).ToString());
					mdlAdminReportSearch.setRequiredProps(tareportsettings);
					break;
				case IrpFunctionCodes.NON_BILLED_TA:
					// The option enums are projected to their string codes before filtering, so
					// the list keeps secure email and Excel only.
					ERDlivTypes[] NonBilledTAOptions = { ERDlivTypes.EMAIL_SECURE, ERDlivTypes.EXCEL };

					var eDevTypeNonBilledTA = lElectronicDevTypeDict
										.Where(a => a.Key.EqualsIgnoreCaseOr(NonBilledTAOptions.Select(a => a.GetStringValue()).ToArray()))
										.ToDictionary(a => a.Key, a => a.Value);

					mdlAdminReportSearch.ElecDevTypeList = eDevTypeNonBilledTA.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();

					var reportsettings = new List<string>();
					reportsettings.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.FromDt).ToString());
					reportsettings.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.ToDt).ToString());
					mdlAdminReportSearch.setRequiredProps(reportsettings);
					break;

				case IrpFunctionCodes.PRISM_SUSPENSION_DENIAL:
					var eDevTypeFAx = lElectronicDevTypeDict.Where(a => a.Key == ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToDictionary(a => a.Key, a => a.Value);
					mdlAdminReportSearch.ElecDevTypeList = eDevTypeFAx.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();

					mdlAdminReportSearch.SupplementTypeList = new List<SelectListItem>();
					// Denial is preselected, and the list ends with the "A" option for all four
					// supplement kinds.
					mdlAdminReportSearch.SupplementTypeList.Add(new SelectListItem() { Text = lbldenialReport, Value = "D", Selected = true });
					mdlAdminReportSearch.SupplementTypeList.Add(new SelectListItem() { Text = lblSuspensionReport, Value = "S" });
					mdlAdminReportSearch.SupplementTypeList.Add(new SelectListItem() { Text = lblprism, Value = "Q" });
					mdlAdminReportSearch.SupplementTypeList.Add(new SelectListItem() { Text = lblAll, Value = "A" });

					var prismSR = new List<string>();
					// Literal names are passed here instead of ids from cIdForController, so they
					// must match the names the view expects.
					prismSR.Add("FromDt");
					prismSR.Add("ToDt");
					mdlAdminReportSearch.setRequiredProps(prismSR);
					break;
				case IrpFunctionCodes.VEHICLE_GVW_REPORT:

					// Of the LTAPP fleet types, only the entry whose value equals the IRP
					// fleet-type constant is kept, so this dropdown offers a single fleet type.
					mdlAdminReportSearch.CdTblCMVFleetType = fleetTypes.getSelectListItemsWithCode(false).Where(x=>x.Value == CodeTableConst.FleetType.IRP).ToList().ToSelectListItems();

					ERDlivTypes[] VehicleGVWOptions = { ERDlivTypes.EMAIL_SECURE, ERDlivTypes.EXCEL };
					var eDevTypePF = lElectronicDevTypeDict
										.Where(a => a.Key.EqualsIgnoreCaseOr(VehicleGVWOptions.Select(a => a.GetStringValue()).ToArray()))
										.ToDictionary(a => a.Key, a => a.Value);

					mdlAdminReportSearch.ElecDevTypeList = eDevTypePF.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();
					var reportsettingsvehgvw = new List<string>();
					// Literal "FromDate" and "ToDate" are used here, unlike the "FromDt" and
					// "ToDt" names required by the PRISM case.
					reportsettingsvehgvw.Add("FromDate");
					reportsettingsvehgvw.Add("ToDate");
					mdlAdminReportSearch.setRequiredProps(reportsettingsvehgvw);
					break;

				case IrpFunctionCodes.SUPPLEMENT_TRACKING:

					var eDevTypePF2 = lElectronicDevTypeDict.Where(a => a.Key == ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToDictionary(a => a.Key, a => a.Value);
					var fleetType1 = new List<SelectListItem>();

					// An ALL entry leads the list, with its constant used as the value and
					// repeated on both sides of a dash as the text.
					fleetType1.Add(new SelectListItem() { Text = Constants.FleetTypes.ALL + " - " + Constants.FleetTypes.ALL, Value = Constants.FleetTypes.ALL });

					// FLTTYPE entries follow the ALL entry in the order returned by the
					// conversion.
					fleetType1.AddRange(cmvAppType.getSelectListItemsWithCode(false).ToSelectListItems());

					var fleetType2 = new List<SelectListItem>();
					fleetType2.AddRange(cmvAppTypeI.getSelectListItemsWithCode(false).ToSelectListItems());

					// Each FLTTYPEI entry is copied into a new item whose text and value are
					// upper-cased, then appended after the FLTTYPE entries.
					foreach (var x in fleetType2)
					{
						SelectListItem newItem = new SelectListItem();
						newItem.Text = x.Text.ToUpper();
						newItem.Value = x.Value.ToUpper();

						fleetType1.Add(newItem);
					}
					mdlAdminReportSearch.CdTblCMVFleetType = fleetType1;
					mdlAdminReportSearch.ElecDevTypeList = eDevTypePF2.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();

					var reportsettingsvehsupptracking = new List<string>();
					reportsettingsvehsupptracking.Add("FromDate");
					reportsettingsvehsupptracking.Add("ToDate");
					// Besides the date range, this report requires the CMV fleet type and the
					// selected application type.
					reportsettingsvehsupptracking.Add("CMVFleetType");
					reportsettingsvehsupptracking.Add("SelectedApplicationType");
					mdlAdminReportSearch.setRequiredProps(reportsettingsvehsupptracking);
					break;

				case IrpFunctionCodes.JUR_DST_FEE_LISTING:
					var mdlReportSettings = new List<string>();
					// The jurisdiction fee listing requires both the account and fleet numbers,
					// and it offers only secure email for delivery.
					mdlReportSettings.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.AccountNO).ToString());
					mdlReportSettings.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.FleetNo).ToString());
					mdlAdminReportSearch.setRequiredProps(mdlReportSettings);
					ERDlivTypes[] PDFPrintOptions = { ERDlivTypes.EMAIL_SECURE };
					var eDevTypeCV = lElectronicDevTypeDict
										.Where(x => x.Key.EqualsIgnoreCaseOr(PDFPrintOptions.Select(a => a.GetStringValue()).ToArray()))
										.ToDictionary(a => a.Key, a => a.Value);
					mdlAdminReportSearch.ElecDevTypeList = eDevTypeCV.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();
					break;

				// The audit apportioned vehicle list has the same settings as the jurisdiction fee
				// listing above: it requires the account and fleet numbers and offers only secure
				// email.
				case IrpFunctionCodes.AUDIT_APPORT_VEH_LIST:
					var mdlAuditAppReportSettings = new List<string>();
					mdlAuditAppReportSettings.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.AccountNO).ToString());
					mdlAuditAppReportSettings.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.FleetNo).ToString());
					mdlAdminReportSearch.setRequiredProps(mdlAuditAppReportSettings);
					ERDlivTypes[] PDFPrintOptions1 = { ERDlivTypes.EMAIL_SECURE };
					var eDevTypeCV1 = lElectronicDevTypeDict
										.Where(a=>a.Key.EqualsIgnoreCaseOr(PDFPrintOptions1.Select(a => a.GetStringValue()).ToArray()))
										.ToDictionary(a => a.Key, a => a.Value);
					mdlAdminReportSearch.ElecDevTypeList = eDevTypeCV1.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();
					break;

				case IrpFunctionCodes.CARRIER_REPORT:
					var mdlRenewalpaperSettings = new List<string>();
					// Only the registration year is required here, and this case sets no delivery
					// list.
					mdlRenewalpaperSettings.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.RegistrationYear).ToString());
					mdlAdminReportSearch.setRequiredProps(mdlRenewalpaperSettings);
					break;

				case IrpFunctionCodes.NON_RENEWED_ACCOUNT_R:
					// Non-renewed accounts get the fleet application types and a secure-email or
					// Excel delivery choice, with no required fields set.
					var appType = _iCodeTableQueryService.getAllCodeTable(CdTableName.FLTAPTYP.ToString(), webContext.UserLanguagePref);
					mdlAdminReportSearch.Fleettypes = appType.getSelectListItemsWithCode(true, "").ToSelectListItems();

					ERDlivTypes[] NonRenewed = { ERDlivTypes.EMAIL_SECURE, ERDlivTypes.EXCEL };
					var eDevTypeNRT = lElectronicDevTypeDict
										.Where(a => a.Key.EqualsIgnoreCaseOr(NonRenewed.Select(a => a.GetStringValue()).ToArray()))
										.ToDictionary(a => a.Key, a => a.Value);
					mdlAdminReportSearch.ElecDevTypeList = eDevTypeNRT.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();
					break;

				case IrpFunctionCodes.YEAR_END_VEHICLE:
					// The year-end vehicle report fills only the fleet application types.
					var appTypeYearVeh = _iCodeTableQueryService.getAllCodeTable(CdTableName.FLTAPTYP.ToString(), webContext.UserLanguagePref);
					mdlAdminReportSearch.Fleettypes = appTypeYearVeh.getSelectListItemsWithCode(true, "").ToSelectListItems();
					break;
				case IrpFunctionCodes.JUR_FEE_RPT:

					var eDevTypeJFR = lElectronicDevTypeDict.Where(a => a.Key == ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToDictionary(a => a.Key, a => a.Value);
					mdlAdminReportSearch.ElecDevTypeList = eDevTypeJFR.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();

					var fleetType3 = new List<SelectListItem>();
					// This builds the same ALL-then-FLTTYPE-then-FLTTYPEI list as supplement
					// tracking, except that the FLTTYPEI items are added as converted, without
					// upper-casing.
					fleetType3.Add(new SelectListItem() { Text = Constants.FleetTypes.ALL + " - " + Constants.FleetTypes.ALL, Value = Constants.FleetTypes.ALL });
					fleetType3.AddRange(cmvAppType.getSelectListItemsWithCode(false).ToSelectListItems());
					fleetType3.AddRange(cmvAppTypeI.getSelectListItemsWithCode(false).ToSelectListItems());
					mdlAdminReportSearch.CdTblCMVFleetType = fleetType3;

					var resetfields = new List<string>();
					// Requires the from and to dates for the jurisdiction fee report.
					resetfields.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.FromDt).ToString());
					resetfields.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.ToDt).ToString());
					mdlAdminReportSearch.setRequiredProps(resetfields);
					break;
					case IrpFunctionCodes.LARGE_ACCOUNTS:

					var eDevTypeLA = lElectronicDevTypeDict
										.Where(a => a.Key == ERDlivTypes.EMAIL_SECURE.GetStringValue())
										.ToDictionary(a => a.Key, a => a.Value);
					// Excel is added by hand with the fixed text "EXCEL" rather than taken from
					// the code table, after the filter has kept only the secure-email entry.
					eDevTypeLA.Add(ERDlivTypes.EXCEL.GetStringValue(), "EXCEL");

					mdlAdminReportSearch.ElecDevTypeList = eDevTypeLA.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();
					var mdlLargeAccountSettings = new List<string>();
					mdlLargeAccountSettings.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.FleetExpYear).ToString());
					mdlLargeAccountSettings.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.NumberofVehicles).ToString());
					mdlAdminReportSearch.setRequiredProps(mdlLargeAccountSettings);
					break;
				case IrpFunctionCodes.GVW_GREATER_THAN54999:
					var eDevTypeGVWGreater = lElectronicDevTypeDict
										.Where(a => a.Key == ERDlivTypes.EMAIL_SECURE.GetStringValue())
										.ToDictionary(a => a.Key, a => a.Value);
					// This uses the same secure-email plus hand-added Excel pair as the large
					// accounts report. Only the fleet expiry year is required, and the fleet
					// application types are filled as well.
					eDevTypeGVWGreater.Add(ERDlivTypes.EXCEL.GetStringValue(), "EXCEL");
					mdlAdminReportSearch.ElecDevTypeList = eDevTypeGVWGreater.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();
					var mdlGVWGreaterSettings = new List<string>();
					mdlGVWGreaterSettings.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.FleetExpYear).ToString());
					var fleettypesettings = _iCodeTableQueryService.getAllCodeTable(CdTableName.FLTAPTYP.ToString(), webContext.UserLanguagePref);
					mdlAdminReportSearch.Fleettypes = fleettypesettings.getSelectListItemsWithCode(true, "").ToSelectListItems();
					mdlAdminReportSearch.setRequiredProps(mdlGVWGreaterSettings);
					break;

				case IrpFunctionCodes.SUPPLEMENT_REPORT:
					ERDlivTypes[] supplementrports = { ERDlivTypes.EMAIL_SECURE, ERDlivTypes.EXCEL };
					var eDevTypemdlSuppRptSettings = lElectronicDevTypeDict
										.Where(a => a.Key.EqualsIgnoreCaseOr(supplementrports.Select(a => a.GetStringValue()).ToArray()))
										.ToDictionary(a => a.Key, a => a.Value);
					mdlAdminReportSearch.ElecDevTypeList = eDevTypemdlSuppRptSettings.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();

					mdlAdminReportSearch.SupplementTypeList = new List<SelectListItem>();
					// Not Paid is preselected, and Paid But Not Completed is the only other
					// choice.
					mdlAdminReportSearch.SupplementTypeList.Add(new SelectListItem() { Text = lblNotPaid, Value = "N", Selected = true });
					mdlAdminReportSearch.SupplementTypeList.Add(new SelectListItem() { Text = lblPaidButNotCompleted, Value = "P" });
					var rrmdlSuppTypes = new List<string>();
					rrmdlSuppTypes.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.Year).ToString());
					rrmdlSuppTypes.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.Month).ToString());
					mdlAdminReportSearch.setRequiredProps(rrmdlSuppTypes);
					// Supplement_init runs after the delivery list, the supplement types and the
					// required year and month are set on the model.
					Supplement_init(mdlAdminReportSearch);

					break;

				case IrpFunctionCodes.DAILY_USER_REPORT_:

					var emdtlReportsettings = new List<string>();
					// The daily user report requires the inventory date.
					emdtlReportsettings.Add("InventoryDate");
					mdlAdminReportSearch.setRequiredProps(emdtlReportsettings);
					var serviceLocations = _iCdLocationQueryService.getCdLocationDtoList(CdLocation.TableType.Field);
					var countyListDRT = _iCdCountyQueryService.getAllCountyDetails();
					// This is the only case that offers the whole delivery table, minus certified
					// check, and it passes the PDF code as the second argument.
					mdlAdminReportSearch.ElecDevTypeList = lElectronicDevTypeDict.getSelectListItemsWithCode(false, ERDlivTypes.PDF.GetStringValue()).ToSelectListItems();
					mdlAdminReportSearch.ReportBylist = AppConstants.ReportByOptionsDict.getSelectListItemsWithCode(false).ToSelectListItems();
					// All counties are listed here, with no jurisdiction filter, unlike the
					// account list report.
					mdlAdminReportSearch.CountyList = countyListDRT.getCountySelectListItemsWithCode(true).ToSelectListItems();
					mdlAdminReportSearch.ServiceLocationList = serviceLocations.getLocationSelectListItemsWithCode().ToSelectListItems();
					break;
				case IrpFunctionCodes.ADMINISTRATION_FEE_REVENUE:
					// Starts a fresh location list so that the "ALL OFFICE" entry added below
					// comes first.
					mdlAdminReportSearch.ServiceLocationList = new List<SelectListItem>();

					var eDevTypeAFR = lElectronicDevTypeDict
										.Where(a => a.Key == ERDlivTypes.EMAIL_SECURE.GetStringValue())
										.ToDictionary(a => a.Key, a => a.Value);

					mdlAdminReportSearch.ElecDevTypeList = eDevTypeAFR.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();

					List<CdLocationDto> lServiceLocations = _iCdLocationQueryService.getCdLocationDtoList(CdLocation.TableType.Field);

					// Keeps only inter-office, back-office and wrap-around offices from the field
					// location table.
					lServiceLocations = lServiceLocations.Where(a => a.OffType == CdLocation.Field.OffType.INTER_OFFICES || a.OffType == CdLocation.Field.OffType.BACK_OFFICE || a.OffType == CdLocation.Field.OffType.WRAP_AROUND_OFFICE).ToList();

					// The "ALL OFFICE" choice uses value "O" and precedes the individual offices.
					mdlAdminReportSearch.ServiceLocationList.Add(new SelectListItem() { Disabled = false, Group = null, Selected = false, Text = "ALL OFFICE", Value = "O" });

					List<SelectListItem> dd = lServiceLocations.getLocationSelectListItemsWithCode().ToSelectListItems();
					// Each converted location item is copied with its disabled, group, selected,
					// text and value properties into the model's list.
					foreach (var Location in dd)
					{
						mdlAdminReportSearch.ServiceLocationList.Add(new SelectListItem() { Disabled = Location.Disabled, Group = Location.Group, Selected = Location.Selected, Text = Location.Text, Value = Location.Value });
					}

					// The user's own office becomes the default only when no location was set, so
					// a value already on the model is kept.
					if (mdlAdminReportSearch.ServiceLocation == null)
					{
						mdlAdminReportSearch.ServiceLocation = webContext.OfficeId;
					}
					break;
				case IrpFunctionCodes.OFFICE_STATISTICS:
					mdlAdminReportSearch.ServiceLocationList = new List<SelectListItem>();
					// An entry is kept when its key is the secure-email code or its value equals
					// the CSV code, so the second test looks at the description rather than the
					// key.
					var eDevTypeEX = lElectronicDevTypeDict
										.Where(a => a.Key == ERDlivTypes.EMAIL_SECURE.GetStringValue() || a.Value == ERDlivTypes.CSV.GetStringValue())
										.ToDictionary(a => a.Key, a => a.Value);

					// The CSV entry is added when any kept entry has a key other than the CSV
					// code. For example, if only secure email survives the filter, CSV is added
					// and the list has two options. If nothing survives, Any is false and no CSV
					// option is added.
					if (eDevTypeEX.Any(a=>a.Key != ERDlivTypes.CSV.GetStringValue()))
					{

						eDevTypeEX.Add(ERDlivTypes.CSV.GetStringValue(), "CSV");
					}

					mdlAdminReportSearch.ElecDevTypeList = eDevTypeEX.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();


					List<CdLocationDto> lServiceLocationsX = _iCdLocationQueryService.getCdLocationDtoList(CdLocation.TableType.Field);
					lServiceLocationsX = lServiceLocationsX.Where(a => a.OffType == CdLocation.Field.OffType.INTER_OFFICES || a.OffType == CdLocation.Field.OffType.BACK_OFFICE || a.OffType == CdLocation.Field.OffType.WRAP_AROUND_OFFICE).ToList();

					mdlAdminReportSearch.ServiceLocationList.Add(new SelectListItem() { Disabled = false, Group = null, Selected = false, Text = "ALL OFFICE", Value = "O" });

					List<SelectListItem> tt = lServiceLocationsX.getLocationSelectListItemsWithCode().ToSelectListItems();
					foreach (var Location in tt)
					{
						mdlAdminReportSearch.ServiceLocationList.Add(new SelectListItem() { Disabled = Location.Disabled, Group = Location.Group, Selected = Location.Selected, Text = Location.Text, Value = Location.Value });
					}

					if (mdlAdminReportSearch.ServiceLocation == null)
					{
						mdlAdminReportSearch.ServiceLocation = webContext.OfficeId;
					}
					mdlAdminReportSearch.ProccessModeList = new List<SelectListItem>();
					// Process modes come from the REPTYPE code table in the user's language and
					// replace the empty list assigned just above.
					var codes = _iCodeTableQueryService.getAllCodeTable(CdTableName.REPTYPE.ToString(), webContext.UserLanguagePref);
					var productCode = codes.getSelectListItemsWithCode(false).ToSelectListItems();
					mdlAdminReportSearch.ProccessModeList = productCode;
					mdlAdminReportSearch.ReportTypelist = new List<SelectListItem>();
					// Office statistics offers four fixed report types: all, supplement count,
					// vehicle count and user supplement count.
					mdlAdminReportSearch.ReportTypelist.Add(new SelectListItem() { Disabled = false, Group = null, Selected = false, Text = lblAll, Value = "A" });
					mdlAdminReportSearch.ReportTypelist.Add(new SelectListItem() { Disabled = false, Group = null, Selected = false, Text = ddlSuppcountReport, Value = "SC" });
					mdlAdminReportSearch.ReportTypelist.Add(new SelectListItem() { Disabled = false, Group = null, Selected = false, Text = ddlVehcountReport, Value = "VC" });
					mdlAdminReportSearch.ReportTypelist.Add(new SelectListItem() { Disabled = false, Group = null, Selected = false, Text = ddlUserSuppcountReport, Value = "UC" });

					// RestrictedUser is a comma-separated list of roles compared
					// case-insensitively with the current role. With a setting of "A,B", a user in
					// role "b" matches and keeps the location field editable, while any other role
					// gets ServiceLocation disabled.
					if (!utilSettings.RestrictedUser.Split(',').Any(a => a.EqualsIgnoreCase(webContext.Role)))
					{
						var jurList = new List<string>();
						jurList.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.ServiceLocation).ToString());
						mdlAdminReportSearch.setDisableProp(jurList);
					}
					break;
				case IrpFunctionCodes.ORIGINALS_NOT_PAID:
					// These two reports delegate all of their setup to dedicated init helpers and
					// set nothing else here.
					SupplementsNotPaid_init(mdlAdminReportSearch);
					break;
				case IrpFunctionCodes.SUPPLEMENTS_PAID_NOT_COMPLETED:
					SupplementsPaidNotCompleted_init(mdlAdminReportSearch);
					break;
				case IrpFunctionCodes.EQUIPMENT_BY_USDOT:
					// Equipment by USDOT offers secure email or Excel and requires the USDOT
					// number and fleet expiry year.
					var eDevTypeEquipmentByUsdot = lElectronicDevTypeDict
										.Where(a => a.Key.EqualsIgnoreCaseOr(ERDlivTypes.EMAIL_SECURE.GetStringValue(), ERDlivTypes.EXCEL.GetStringValue()))
										.ToDictionary(a => a.Key, a => a.Value);

					mdlAdminReportSearch.ElecDevTypeList = eDevTypeEquipmentByUsdot.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();
					var equipmentFields = new List<string>();
					equipmentFields.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.UsdotNo).ToString());
					equipmentFields.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.FleetExpYear).ToString());
					mdlAdminReportSearch.setRequiredProps(equipmentFields);
					break;
				case IrpFunctionCodes.SUPPLEMENT_KEYED:
					var eDevTypeTI = lElectronicDevTypeDict
										.Where(a => a.Key.EqualsIgnoreCaseOr(ERDlivTypes.EMAIL_SECURE.GetStringValue(), ERDlivTypes.EXCEL.GetStringValue()))
										.ToDictionary(a => a.Key, a => a.Value);
					mdlAdminReportSearch.ElecDevTypeList = eDevTypeTI.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();

					var fleettypesettingsSK = _iCodeTableQueryService.getAllCodeTable(CdTableName.FLTAPTYP.ToString(), webContext.UserLanguagePref);
					// A permit entry with key "P" is added to the application-type table before
					// conversion, so it appears among the fleet type choices.
					fleettypesettingsSK.Add("P", CdFleetApportionedType.PERMIT.ToUpper());
					mdlAdminReportSearch.Fleettypes = fleettypesettingsSK.getSelectListItemsWithCode(true, "").ToSelectListItems();
					var mdlSupplementKeyedsettings = new List<string>();
					mdlSupplementKeyedsettings.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.StartDate).ToString());
					mdlSupplementKeyedsettings.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.EndDate).ToString());
					mdlAdminReportSearch.setRequiredProps(mdlSupplementKeyedsettings);
					break;

				case IrpFunctionCodes.IRP_IFTA_REPORT:

					// Excel is the only delivery option for this report, and no second argument is
					// passed to the conversion.
					var eDevTypeTIX3 = lElectronicDevTypeDict
										.Where(a => a.Key.EqualsIgnoreCaseOr(ERDlivTypes.EXCEL.GetStringValue()))
										.ToDictionary(a => a.Key, a => a.Value);
					mdlAdminReportSearch.ElecDevTypeList = eDevTypeTIX3.getSelectListItemsWithCode(false).ToSelectListItems();
					// The distance type dropdown is built from the MLGIRPIFT table that was read
					// before the switch.
					mdlAdminReportSearch.DistanceTypeList = lPrintOption.getSelectListItemsWithCode(false).ToSelectListItems();

					// The IRP/IFTA report requires the account number, fleet number, fleet expiry
					// year and fleet expiry month.
					var IRPIFTAReport = new List<string>();
					IRPIFTAReport.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.AccountNO).ToString());
					IRPIFTAReport.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.FleetNo).ToString());
					IRPIFTAReport.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.FleetExpYear).ToString());
					IRPIFTAReport.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.FleetExpMonth).ToString());
					mdlAdminReportSearch.setRequiredProps(IRPIFTAReport);
					break;

				case IrpFunctionCodes.AGING_REPORT:
					var eDevTypeAR = lElectronicDevTypeDict
										.Where(a => a.Key.EqualsIgnoreCaseOr(ERDlivTypes.EMAIL_SECURE.GetStringValue(), ERDlivTypes.EXCEL.GetStringValue()))
										.ToDictionary(a => a.Key, a => a.Value);
					// The aging report fills the fleet application types and offers secure email
					// or Excel for delivery.
					var appTypeAging = _iCodeTableQueryService.getAllCodeTable(CdTableName.FLTAPTYP.ToString(), webContext.UserLanguagePref);
					mdlAdminReportSearch.Fleettypes = appTypeAging.getSelectListItemsWithCode(true, "").ToSelectListItems();
					mdlAdminReportSearch.ElecDevTypeList = eDevTypeAR.getSelectListItemsWithCode(false, ERDlivTypes.EMAIL_SECURE.GetStringValue()).ToSelectListItems();

					var agingReportFields = new List<string>();
					// RunDate is both required and disabled, so its value has to be present on the
					// model without the user entering it.
					agingReportFields.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.RunDate).ToString());
					mdlAdminReportSearch.setRequiredProps(agingReportFields);

					var agingReportDisableFields = new List<string>();
					agingReportDisableFields.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.RunDate).ToString());
					mdlAdminReportSearch.setDisableProp(agingReportDisableFields);
					break;
			}
		} 
		#endregion DropDownHelpers
	}
}
