/*
 * Supplies the helpers behind the IRP permit inquiry and handwritten permit report screens.
 * ShowTreeView builds a one-root tree for an account: a History branch with one modal link per
 * history record, then a link to the current record. ValidateApplicationInquiry and
 * validateHandwrittenPermitReport collect problems into AppErrors instead of throwing, and the
 * get...Desc helpers turn raw codes into display text through the code-table and location
 * services. The handwritten report flow starts in HandleHandWrittenPermitReport, which binds the
 * dropdowns, reads the posted model and dispatches on the pressed button.
 * HandWrittenPermitReport_Proceed then validates the input, generates the report through the
 * shared _EntGenerateReport and hands it to the chosen delivery path.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.Encodings.Web;
using System.Web;
using Utility.Core.Extensions;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using static Utility.Standard.Util.ControllerConstants;
using static Utility.Standard.Util.Constants;
using Utility.Core;
using Utility.Core.Models.Permit;
using Utility.Core.MVC;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using EntUICOutbound.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using Utility.Core.Models;
using Utility.Core.Models.Admin;
using Utility.Core.Interface;

namespace EntMvc.Core.Controllers
{
	public partial class IRPPermitController : BaseController
	{
		#region private/protected methods
		/// <summary>
		/// Returns a list holding one root node whose children are raw HTML anchor strings. Any
		/// exception is rethrown as a plain Exception whose message has the original exception's
		/// text appended, so callers can no longer catch by the original type.
		/// </summary>
		private List<TreeViewNode> ShowTreeView(int acNo, string legalName, PermitDetailsVM model)
		{
			List<TreeViewNode> nodes = new List<TreeViewNode>();
			String onClick = string.Empty;

			try
			{
				// The account's client record supplies both the root label and the can used in the
				// current-record link. A null BussName becomes an empty string before encoding.
				EntClientDto EntClientDto = _entClientQueryService.getEntDetalsByCAN(acNo);
				//Node1
				TreeViewNode node1 = new TreeViewNode();
				// The business name is HTML-encoded so markup characters show as text. For
				// example, acNo 1234 and BussName "A&B" give "1234-A&amp;B", and a null name gives
				// "1234-".
				node1.Text = acNo.ToString() + "-" + HtmlEncoder.Default.Encode(EntClientDto.bussClient.BussName ?? string.Empty);
				node1.Action = TreeNodeSelectAction.SetChecked;

				TreeViewNode hNode = new TreeViewNode();
				hNode.Text = "History";
				hNode.Action = TreeNodeSelectAction.SetChecked;

				// search History
				IEntClientQueryService entClientQueryService = _entClientQueryService;
				// The History branch is attached to the root only when this search returns at
				// least one record; otherwise the root has just the current-record link.
				var entClientDtodArray = entClientQueryService.searchEntHistory(Convert.ToInt32(acNo));

				if (entClientDtodArray.Length != 0)
				{
					if (entClientDtodArray.Length != 0)
					{
						foreach (EntClientDto entClientHistoryDto in entClientDtodArray)
						{
							TreeViewNode hNode2 = new TreeViewNode();
							// The link id is built as "History##<can>##<lastUpdTs as yyyy-MM-dd
							// HH:mm:ss.fff>" and passed through _ServiceUtil.getZenleVikForUrl.
							// The visible text is the same timestamp formatted by
							// StringUtil.DateTimeToString. The onclick handler returns the result
							// of openInquiryViewInModal, which decides whether the href is
							// followed.
							onClick = "<a onclick=\"return openInquiryViewInModal(event,this, '" + AppResources.lblPermitEnquiry +
							  "', 'divInquiryModal')\" href=\"/Customer/ProcessRequest/" +
								  DisplayPage.GenPermitInquiryCoreRe.ToString() + "?id=" + _ServiceUtil
												   .getZenleVikForUrl("History" + "##" + entClientHistoryDto.can + "##"
													+ entClientHistoryDto.lastUpdTs.ToString("yyyy-MM-dd HH:mm:ss.fff")) +
												   "\">"
												   + StringUtil.DateTimeToString(entClientHistoryDto.getLastUpdTs()) + "</a>";
							hNode2.Text = onClick;
							hNode2.Action = TreeNodeSelectAction.Expand;
							hNode.List.Add(hNode2);
						}
					}
					// History is added before the current-record link, so it appears first under
					// the root.
					node1.List.Add(hNode);
				}

				// searchByKeyEntName

				TreeViewNode searchNode = new TreeViewNode();
				// The current-record link uses the same modal handler and target page as the
				// history links. Its id holds only the can, with no "History" prefix or timestamp.
				onClick = "<a onclick=\"return openInquiryViewInModal(event,this, '" + AppResources.lblPermitEnquiry +
						   "', 'divInquiryModal')\" href=\"/Customer/ProcessRequest/" +
								  DisplayPage.GenPermitInquiryCoreRe.ToString() + "?id=" +
								  _ServiceUtil.getZenleVikForUrl
								  (EntClientDto.can.ToString()) + "\">" + HtmlEncoder.Default.Encode(EntClientDto.bussClient.BussName ?? string.Empty) + "</a>";

				searchNode.Text = onClick;
				searchNode.Action = TreeNodeSelectAction.Expand;

				node1.List.Add(searchNode);
				// Set Return Value

				nodes.Add(node1);
			}
			catch (Exception ex)
			{
				// The exception text is concatenated into the new message.
				throw new Exception("Exception in Enterprise_PermitInquiry : ShowTreeView" +
					 ex);
			}
			return nodes;
		}
		/// <summary>
		/// If all fifteen criteria are null, empty or whitespace, only GEN4001 is added and no date
		/// checks run. Otherwise each date rule below can add its own error, so several errors may
		/// come back together.
		/// </summary>
		private AppErrors ValidateApplicationInquiry(PermitInquiryVM mdlApplicationInquirySearch)
		{
			logger.debug("Entering in ApplicationController.ValidateApplicationInquiry()");
			AppErrors appErrors = new AppErrors();

			if (StringUtil.isEmptyTrim(mdlApplicationInquirySearch.AccountNo ?? string.Empty) &&
				StringUtil.isEmptyTrim(mdlApplicationInquirySearch.Cvor ?? string.Empty) &&
				StringUtil.isEmptyTrim(mdlApplicationInquirySearch.NscNumber ?? string.Empty) &&
				StringUtil.isEmptyTrim(mdlApplicationInquirySearch.LegalName ?? string.Empty) &&
				StringUtil.isEmptyTrim(mdlApplicationInquirySearch.PermitVCEType ?? string.Empty) &&
				StringUtil.isEmptyTrim(mdlApplicationInquirySearch.ApplicationNo ?? string.Empty) &&
				StringUtil.isEmptyTrim(mdlApplicationInquirySearch.ApplicationStatus ?? string.Empty) &&
				StringUtil.isEmptyTrim(mdlApplicationInquirySearch.IssuedLocation ?? string.Empty) &&
				StringUtil.isEmptyTrim(mdlApplicationInquirySearch.PermitNo ?? string.Empty) &&
				StringUtil.isEmptyTrim(mdlApplicationInquirySearch.PermitVCEStatus ?? string.Empty) &&
				StringUtil.isEmptyTrim(mdlApplicationInquirySearch.PermitYear ?? string.Empty) &&
				StringUtil.isEmptyTrim(mdlApplicationInquirySearch.FromPermitTravelDate ?? string.Empty) &&
				StringUtil.isEmptyTrim(mdlApplicationInquirySearch.ToPermitTravelDate ?? string.Empty) &&
				StringUtil.isEmptyTrim(mdlApplicationInquirySearch.IssuedFromDate ?? string.Empty) &&
				StringUtil.isEmptyTrim(mdlApplicationInquirySearch.IssuedToDate ?? string.Empty))
			{
				appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4001"));
			}
			else
			{
				// A From travel date later than the current moment adds GEN03 with that field's
				// label.
				if (!StringUtil.isEmptyTrim(mdlApplicationInquirySearch.FromPermitTravelDate ?? string.Empty))
				{
					if (StringUtil.ConvertToDateTime(mdlApplicationInquirySearch.FromPermitTravelDate ?? string.Empty) > DateTime.Now)
					{
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN03", new string[] { AppResources.lblFromPermitTravelDate }));
					}
				}
				// The order check runs only when both travel dates are filled in. The comparison
				// is strict, so equal From and To dates pass.
				if (!StringUtil.isEmptyTrim(mdlApplicationInquirySearch.FromPermitTravelDate ?? string.Empty) && !StringUtil.isEmptyTrim(mdlApplicationInquirySearch.ToPermitTravelDate ?? string.Empty))
				{
					if (StringUtil.ConvertToDateTime(mdlApplicationInquirySearch.FromPermitTravelDate ?? string.Empty) > StringUtil.ConvertToDateTime(mdlApplicationInquirySearch.ToPermitTravelDate ?? string.Empty))
					{
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4141", new string[] { AppResources.lblFromPermitTravelDate, AppResources.lblToPermitTravelDate }));
					}
				}

				// Issued From and Issued To are each checked against the current moment
				// independently, so both can add GEN03 in one pass.
				if (!StringUtil.isEmptyTrim(mdlApplicationInquirySearch.IssuedFromDate ?? string.Empty))
				{
					if (StringUtil.ConvertToDateTime(mdlApplicationInquirySearch.IssuedFromDate ?? string.Empty) > DateTime.Now)
					{
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN03", new string[] { AppResources.lblIssuedFromDate }));
					}
				}
				if (!StringUtil.isEmptyTrim(mdlApplicationInquirySearch.IssuedToDate ?? string.Empty))
				{
					if (StringUtil.ConvertToDateTime(mdlApplicationInquirySearch.IssuedToDate ?? string.Empty) > DateTime.Now)
					{
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN03", new string[] { AppResources.lblIssuedToDate }));
					}
				}
				// Like the travel dates, the issued range is compared only when both ends are
				// present, and equal dates are accepted.
				if (!StringUtil.isEmptyTrim(mdlApplicationInquirySearch.IssuedFromDate ?? string.Empty) && !StringUtil.isEmptyTrim(mdlApplicationInquirySearch.IssuedToDate ?? string.Empty))
				{
					if (StringUtil.ConvertToDateTime(mdlApplicationInquirySearch.IssuedFromDate ?? string.Empty) > StringUtil.ConvertToDateTime(mdlApplicationInquirySearch.IssuedToDate ?? string.Empty))
					{
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4141", new string[] { AppResources.lblIssuedFromDate, AppResources.lblIssuedToDate }));
					}
				}
			}
			logger.debug("Entering in ApplicationController.ValidateApplicationInquiry()");
			return appErrors;
		}
		/// <summary>
		/// A blank or whitespace code returns an empty string without calling the service.
		/// Otherwise the trimmed code goes to _ooQueryService.getcdPermitType.
		/// </summary>
		public string getPermitTypeDesc(string PERMIT_CD)
		{
			string permitTypeDesc = string.Empty;

			if (!StringUtil.isEmptyTrim(PERMIT_CD))
			{
				permitTypeDesc = _ooQueryService.getcdPermitType(PERMIT_CD.Trim());
			}

			return permitTypeDesc;
		}
		/// <summary>
		/// The first non-blank value wins, checked in the order DT3, DT2, DT. It is normalised by
		/// parsing with ConvertToDateTime and reformatting with DateToString. For example, with DT3
		/// blank and DT2 set, DT2 is returned and DT is ignored. All three blank gives an empty
		/// string.
		/// </summary>
		public string getProperExpDate(string PERMIT_EXP_DT, string PERMIT_EXP_DT2, string PERMIT_EXP_DT3)
		{
			string properExpDate = string.Empty;

			if (!StringUtil.isEmptyTrim(PERMIT_EXP_DT3))
			{
				properExpDate = StringUtil.DateToString(StringUtil.ConvertToDateTime(PERMIT_EXP_DT3));
			}
			else
			{
				if (!StringUtil.isEmptyTrim(PERMIT_EXP_DT2))
				{
					properExpDate = StringUtil.DateToString(StringUtil.ConvertToDateTime(PERMIT_EXP_DT2));
				}
				else if (!StringUtil.isEmptyTrim(PERMIT_EXP_DT))
				{
					properExpDate = StringUtil.DateToString(StringUtil.ConvertToDateTime(PERMIT_EXP_DT));
				}
				else
				{
					properExpDate = string.Empty;
				}
			}

			return properExpDate;
		}
		/// <summary>
		/// Looks up the trimmed status in the "OOAPPSTS" code table in the user's preferred
		/// language. A blank status returns an empty string.
		/// </summary>
		public string getApplicationStatusDesc(string PERMIT_APP_STATUS)
		{
			string applicationStatusDesc = string.Empty;

			if (!StringUtil.isEmptyTrim(PERMIT_APP_STATUS))
			{
				applicationStatusDesc = _CodeTableQueryService.getCodeTableDesc("OOAPPSTS", PERMIT_APP_STATUS.Trim(), webContext.UserLanguagePref);
			}
			return applicationStatusDesc;
		}
		/// <summary>
		/// Same pattern as the status lookup, using the "PMTTRNS" code table.
		/// </summary>
		public string getSupplementTypeDesc(string SUP_TYPE_IND)
		{
			string SupplementTypeDesc = string.Empty;

			if (!StringUtil.isEmptyTrim(SUP_TYPE_IND))
			{
				SupplementTypeDesc = _CodeTableQueryService.getCodeTableDesc("PMTTRNS", SUP_TYPE_IND.Trim(), webContext.UserLanguagePref);
			}
			return SupplementTypeDesc;
		}
		/// <summary>
		/// Returns "LocId-LocName" for the trimmed location code. A blank code, or a code the
		/// location service does not find, yields an empty string.
		/// </summary>
		public string getServiceLocationDesc(string SRVC_LOCATION)
		{
			string ServiceLocationDesc = string.Empty;

			if (!StringUtil.isEmptyTrim(SRVC_LOCATION))
			{
				CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(SRVC_LOCATION.Trim());
				if (cdLocationDto != null)
				{
					ServiceLocationDesc = cdLocationDto.LocId + "-" + cdLocationDto.LocName;
				}
			}
			return ServiceLocationDesc;
		}
		/// <summary>
		/// Same pattern as the application status lookup, but against the "OOPMTSTS" code table.
		/// </summary>
		public string getPermitStatusDesc(string PERMIT_STATUS)
		{
			string applicationStatusDesc = string.Empty;

			if (!StringUtil.isEmptyTrim(PERMIT_STATUS))
			{
				applicationStatusDesc = _CodeTableQueryService.getCodeTableDesc("OOPMTSTS", PERMIT_STATUS.Trim(), webContext.UserLanguagePref);
			}
			return applicationStatusDesc;
		}
		/// <summary>
		/// The permit-type filters apply one after another. The renewal function keeps only types
		/// with RenewalF "Y", and vendor mode then narrows to "HSP". With both active, the list
		/// holds HSP only if HSP is also renewable.
		/// </summary>
		private void bindAllDropDownInquiry(PermitInquiryVM model)
		{
			//Default permit type 
			var lstPermitType = GetPermitTypes(false, false);
			// The function name is compared without regard to case.
			if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "IRPRENEWALPERMIT"))
			{
				lstPermitType = lstPermitType.Where(p => StringUtil.equalsIgnoreCase(p.RenewalF, "Y")).ToArray();
			}
			if (model.VendorF)
				lstPermitType = lstPermitType.Where(p => p.PermitType == "HSP").ToArray();
			model.PermitTypeList = Constants.AppUtil.getPermitTypeSelectListItemsWithCode(lstPermitType, !model.VendorF, string.Empty).ToSelectListItems();

			// External users on the update or delete functions lose the "OTA" entry from the final
			// list. Internal users always keep it.
			if (!webContext.IsInternal)
			{
				if (model.PermitTypeList != null)
				{
					if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "IRPUPDATEPERMIT", "IRPDELETEPERMIT"))
					{
						model.PermitTypeList = model.PermitTypeList.Where(p => p.Value != "OTA").ToList(); ;
					}
				}
			}
		}
		/// <summary>
		/// Dropdowns are bound before TryUpdateModelAsync so that posted values, such as
		/// ServiceLocation, replace the defaults those binders set. The asynchronous binding is
		/// waited on synchronously. ModelState is cleared afterwards so that binding errors are not
		/// shown on the rendered page.
		/// </summary>
		[NonAction]
		private ActionResult HandleHandWrittenPermitReport(IFormCollection incommingFormCollection)
		{
			HandWrittenPermitReportVM hwPermitReport = new HandWrittenPermitReportVM();
			ActionResult transactionResult = null;
			bindPermitHandwrittenPermitReportDropDown(hwPermitReport);
			TryUpdateModelAsync(hwPermitReport).Wait();
			this.ModelState.Clear();
			// A first visit always gets a fresh page load; only a postback is routed by the name
			// of the button that was pressed.
			if (IsPostBack)
			{
				switch (hwPermitReport.form_button_Name)
				{
					case Buttons.ButtonProceed:
						transactionResult = HandWrittenPermitReport_Proceed(hwPermitReport);
						break;
					case Buttons.ButtonPageload:
						transactionResult = HandWrittenPermitReportPageload();
						break;
					case Buttons.ButtonQuit:
						transactionResult = Quit();
						break;
					case Buttons.ButtonDelete:
						break;
				}
			}
			else
			{
				transactionResult = HandWrittenPermitReportPageload();
			}
			// Runs after every branch, including Quit, using the model name taken from whichever
			// result was chosen.
			_CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(transactionResult), webContext);
			return transactionResult;
		}
		private void bindPermitHandwrittenPermitReportDropDown(HandWrittenPermitReportVM model)
		{
			showOfficeLocation(model);
			bindEletronicDeliveryTypes(model);
		}
		/// <summary>
		/// The dropdowns are rebound and the model re-read from the request, so the returned view
		/// always has its lists. Report generation happens only when model state is valid and the
		/// custom validation finds no errors.
		/// </summary>
		private ActionResult HandWrittenPermitReport_Proceed(HandWrittenPermitReportVM model)
		{
			AppErrors appErrors = new AppErrors();
			//Service Context
			SessionContext sessioncontext = webContext.ToSessionContext();

			bindPermitHandwrittenPermitReportDropDown(model);

			TryUpdateModelAsync(model).Wait();

			if (this.ModelState.IsValid)
			{
				this.ModelState.Clear();

				appErrors = validateHandwrittenPermitReport(model);

				if (Constants.AppUtil.extractErrors(appErrors) == null)
				{
					DateTime fromDate = DateTime.MinValue;
					DateTime toDate = DateTime.MinValue;
					string officeLocation = string.Empty;
					int noOfrecords = 0;
					string userLocation = string.Empty;
					string zipCode = string.Empty;
					// A null UserId is passed to the generator as an empty string.
					string userId = model.UserId == null ? string.Empty : model.UserId.ToString().Trim();
					string serviceLocation = model.ServiceLocation;
					string filePath = null;

					fromDate = StringUtil.ConvertToDateTime(model.IssuedFromDate);
					toDate = StringUtil.ConvertToDateTime(model.IssuedToDate);

					// The delivery type is set on the shared _EntGenerateReport before generation.
					// Printer details are copied only for type "P".
					_EntGenerateReport.ElectronicDeliveryType = model.SelectedElectronicDelieveryType;
					if (_EntGenerateReport.ElectronicDeliveryType == "P")
					{
						_EntGenerateReport.ElectronicDeliveryDetails = model.Printer;
					}
					string deliveryType = _EntGenerateReport.ElectronicDeliveryType.ToString();

					bool vendorLocation = false;
					vendorLocation = CheckForVendorLocation(webContext);

					string s = string.Empty;
					//Generate Permit Report
					s = _EntGenerateReport.generateHandWrittenPermitReport(webContext.ToSessionContext(), userId, fromDate, toDate, serviceLocation, ref noOfrecords, vendorLocation);

					if (deliveryType.Equals("D"))
					{
						// With zero records, the report is still passed to ShowOrPrintReport under
						// the report title. Its returned errors are discarded, and GEN1355 is
						// added with the false flag instead.
						if (noOfrecords.Equals(0))
						{
							_CoreUtil.ShowOrPrintReport(s, AppResources.lblHandwrittenPermitReport,
						   "D", Constants.UtilSettings.AppUrl, out filePath, webContext);
							webContext.FromSessionContextVO(sessioncontext);
							appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1355), false));
						}
						else
						{
							// With records present, the email-subject label is used as the title
							// and any errors ShowOrPrintReport returns are kept.
							appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(s, AppResources.lblHandwrittenPermitReportEmailSubject,
						  "D", Constants.UtilSettings.AppUrl, out filePath, webContext));
							webContext.FromSessionContextVO(sessioncontext);
						}
						// In both D branches, the file path returned through the out parameter is
						// handed to the view through ViewBag.JavaScript.
						ViewBag.JavaScript = filePath;
					}
					else if (deliveryType.Equals("E"))
					{
						appErrors.addAppErrors(email(s, model));
					}
					else if (deliveryType.Equals("F"))
					{
						appErrors.addAppErrors(fax(s, model));
					}
					else if (deliveryType.Equals("P"))
					{
						// For printer delivery, only a non-null Message left on the generator is
						// reported back.
						if (_EntGenerateReport.Message != null) appErrors.addAppError(new AppError(_EntGenerateReport.Message));
					}

				}
				// Both branches push into ModelState, so informational messages reach the page
				// even when there are no errors.
				if (Constants.AppUtil.extractErrors(appErrors) != null)
				{
					_CoreUtil.setModelErrors(appErrors, this.ModelState);
				}
				else
				{
					if (Constants.AppUtil.extractMessages(appErrors) != null)
					{
						_CoreUtil.setModelErrors(appErrors, this.ModelState);
					}
				}
			}
			// Every outcome, valid or not, re-renders the same report view with the posted model.
			return View(DisplayPage.GenHandwrittenPermitReport.ToString(), model);
		}
		[NonAction]
		private ActionResult HandWrittenPermitReportPageload()
		{
			// A new empty model is used, so page load shows only the defaults set by the dropdown
			// binding.
			HandWrittenPermitReportVM model = new HandWrittenPermitReportVM();
			bindPermitHandwrittenPermitReportDropDown(model);
			return View(DisplayPage.GenHandwrittenPermitReport.ToString(), model);
		}
		/// <summary>
		/// At least one of From date, To date or user id is required, and GEN1368 is the only check
		/// when all three are blank. A given user id must exist in _MvUserQueryService, or
		/// ENTUSER31 is added. The email and printer checks run whatever the date outcome.
		/// </summary>
		private AppErrors validateHandwrittenPermitReport(HandWrittenPermitReportVM mdlHandwrittenPermit)
		{
			AppErrors appErrors = new AppErrors();
			if (StringUtil.isBlank(mdlHandwrittenPermit.IssuedFromDate) &&
				StringUtil.isBlank(mdlHandwrittenPermit.IssuedToDate) && StringUtil.isBlank(mdlHandwrittenPermit.UserId))
			{
				appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1368));
			}
			else
			{
				if (!StringUtil.isEmptyTrim(mdlHandwrittenPermit.UserId ?? string.Empty))
				{
					var mvUserDto = _MvUserQueryService.getMvUserDto(mdlHandwrittenPermit.UserId);
					if (null == mvUserDto)
					{
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER31"));
					}

				}
				// The dates must come as a pair. For example, a From date with no To date adds
				// GEN4223 naming the To field.
				if (mdlHandwrittenPermit.IssuedFromDate != null && mdlHandwrittenPermit.IssuedToDate == null)
				{
					appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4223", new string[] { AppResources.lblIssuedToDate }));
				}
				else if (mdlHandwrittenPermit.IssuedFromDate == null && mdlHandwrittenPermit.IssuedToDate != null)
				{
					appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4223", new string[] { AppResources.lblIssuedFromDate }));
				}
				// Format checks run only when nothing earlier produced an error or message. The To
				// date format is checked only after the From date passes.
				if (mdlHandwrittenPermit.IssuedFromDate != null &&
					Constants.AppUtil.extractErrors(appErrors) == null && Constants.AppUtil.extractMessages(appErrors) == null)
				{
					if (!StringUtil.isDateInFormat(mdlHandwrittenPermit.IssuedFromDate))
					{
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN02", new string[] { AppResources.lblIssuedFromDate }));
					}
					else if (!StringUtil.isDateInFormat(mdlHandwrittenPermit.IssuedToDate))
					{
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN02", new string[] { AppResources.lblIssuedToDate }));
					}
				}
				// The future and order checks run only when every earlier check passed, so the
				// dates are known to be well formatted.
				if (Constants.AppUtil.extractErrors(appErrors) == null &&
					Constants.AppUtil.extractMessages(appErrors) == null)
				{
					if (mdlHandwrittenPermit.IssuedFromDate != null && StringUtil.ConvertToDateTime(mdlHandwrittenPermit.IssuedFromDate) > DateTime.Now)
					{
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY26", new string[] { AppResources.lblIssuedFromDate }));
					}
					if (mdlHandwrittenPermit.IssuedToDate != null && StringUtil.ConvertToDateTime(mdlHandwrittenPermit.IssuedToDate) > DateTime.Now)
					{
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY26", new string[] { AppResources.lblIssuedToDate }));
					}
					// The comparison is strict, so a single-day range with equal From and To dates
					// is accepted.
					if (StringUtil.ConvertToDateTime(mdlHandwrittenPermit.IssuedFromDate) > StringUtil.ConvertToDateTime(mdlHandwrittenPermit.IssuedToDate))
					{
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4141", new string[] { AppResources.lblIssuedFromDate, AppResources.lblIssuedToDate }));
					}
				}
				//229 start
				if (mdlHandwrittenPermit.SelectedElectronicDelieveryType == "E")
				{
					if (StringUtil.isEmptyTrim(mdlHandwrittenPermit.EmailId ?? string.Empty))
					{
						// Unlike the other additions here, this call passes the message text from
						// getMessage rather than the message object.
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4223", new string[] { AppResources.lblEmail }).getMessage());
					}
					else
					{
						appErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmail, mdlHandwrittenPermit.EmailId));
					}
				}
				//229 end

				//263-start
				if (StringUtil.equalsIgnoreCase(mdlHandwrittenPermit.SelectedElectronicDelieveryType, "P"))
				{
					if (StringUtil.isBlank(mdlHandwrittenPermit.Printer))
					{
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4223", new string[] { AppResources.lblPrinter }));
					}
				}
				//263-end
			}
			return appErrors;
		}
		[NonAction]
		private void showOfficeLocation(HandWrittenPermitReportVM model)
		{
			// The "O" All Office entry is appended here because false is passed.
			bindLocationDdl(false, model);
			// The default is the user's own LocId. Users whose role appears in the comma-separated
			// CollectionRoles setting default instead to "O", the All Office entry.
			model.ServiceLocation = webContext.LocId.ToString();
			if (StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.CollectionRoles.Split(',')))
			{
				model.ServiceLocation = "O";
			}

		}
		/// <summary>
		/// Loads the locations for "F", drops those with OffType "D" and sorts by LocName. Each
		/// item shows "LocId-LocName" with LocId as its value. The "O" All Office entry is appended
		/// last only when bindWebUserLoc is false.
		/// </summary>
		[NonAction]
		public void bindLocationDdl(bool bindWebUserLoc, HandWrittenPermitReportVM model)
		{
			List<CdLocationDto> cdLocationdto = _CdLocationQueryService.getCdLocationDtoList("F");
			cdLocationdto.RemoveAll(a => a.OffType.Equals("D"));
			model.ServiceLovationList = new List<SelectListItem>();
			cdLocationdto = cdLocationdto.OrderBy(a => a.LocName).ToList();
			foreach (CdLocationDto locationdto in cdLocationdto)
			{
				model.ServiceLovationList.Add(new SelectListItem()
				{
					Text = locationdto.LocId + "-" + locationdto.LocName,
					Value = locationdto.LocId.ToString()
				});
			}
			if (!bindWebUserLoc)
			{
				model.ServiceLovationList.Add(new SelectListItem()
				{
					Text = AppResources.txtAllOffice, Value = "O"
				});
			}
		}
		[NonAction]
		private void bindEletronicDeliveryTypes(HandWrittenPermitReportVM model)
		{
			// Starts from the full "DELTYPE" code table in the user's language and removes codes
			// by key.
			var deliveryTypes = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
			// "F" is kept only for the HandWrittenPermitReport function; every other function
			// loses it.
			if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "HandWrittenPermitReport"))
			{
				deliveryTypes.Remove("F");
			}
			// "X", "C" and "M" are always removed, so for the handwritten report outside the "ID"
			// jurisdiction, codes such as D, E, F and P stay when present.
			deliveryTypes.Remove("X");
			deliveryTypes.Remove("C");
			deliveryTypes.Remove("M");
			//245 start
			if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
			{
				deliveryTypes.Remove("P");
			}
			//245 end
			model.ElectronicDelieveryType = Constants.AppUtil.getSelectListItemsWithCode(deliveryTypes, false, string.Empty).ToSelectListItems();
		}
		#endregion
	}
}
