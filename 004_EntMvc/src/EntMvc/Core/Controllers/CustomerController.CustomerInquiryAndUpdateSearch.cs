/*
 * Partial CustomerController methods that drive the customer search, inquiry and update-search
 * pages and build the client history tree views. The search handlers bind the posted view model,
 * gather validation results in an AppErrors collection and copy them into ModelState. They then
 * either re-render the search view or set webContext state (CurrentData, AccountNumber,
 * IrpFunction) and redirect to ProcessRequest for the CustomerProfileDetails page. The tree
 * builders query enterprise client history and fill TreeViewNode lists whose Text is HTML anchor
 * markup carrying an encoded id for a CustomerHistoryDetails page opened in a modal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using EntServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.GRATIS;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Core.Models.Customer;
using Utility.Core.Util;
using Utility.Core.Extensions;
using Utility.Core.MVC;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;

namespace EntMvc.Core.Controllers
{
    public partial class CustomerController : BaseController
    {
        #region CustomerController Methods

        /// <summary>
        /// Handles a post from the customer search page. The inquiry is written to the event log
        /// before any validation, so rejected searches are logged too. The blank-name check adds
        /// ENTCLT105 only when the PROCEED button was pressed, while the redirect happens only for
        /// SEARCH. With SEARCH and both names blank, no error is added and the method still
        /// redirects. Any other button re-renders the CustomerSearch view, with IsDisplayGrid
        /// hidden when errors were found.
        /// </summary>
        private ActionResult CustomerNewSearch_Proceed(CustomerSearchVM mdlCustomerInquirySearch, IFormCollection incommingFormCollection)
        {
            // Runs first, and throws if the insert fails, so a logging failure stops the search
            // before any validation.
            SetMcsEventLog(mdlCustomerInquirySearch);
            AppErrors appErrors = new AppErrors();
            string LegalName = mdlCustomerInquirySearch.LegalName == "" ? string.Empty : mdlCustomerInquirySearch.LegalName;
            string DBA = mdlCustomerInquirySearch.DBA == null ? string.Empty : mdlCustomerInquirySearch.DBA;

            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                // Blank means empty or whitespace for both LegalName and DBA; a value in either
                // field is enough to pass.
                if (StringUtil.isEmptyTrim(LegalName) && StringUtil.isEmptyTrim(DBA) && mdlCustomerInquirySearch.form_button_Name == Buttons.PROCEED)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT105"));
                }


            }
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                // Moving the errors into ModelState is what makes ModelState.IsValid false further
                // down, so an invalid model skips writing CurrentData.
                _CoreUtil.setModelErrors(appErrors, ModelState);
                mdlCustomerInquirySearch.IsDisplayGrid = false;
            }
            else
            {
                mdlCustomerInquirySearch.IsDisplayGrid = true;
            }
            if (mdlCustomerInquirySearch.form_button_Name == Buttons.SEARCH)
            {
                // When ModelState is invalid, CurrentData keeps its previous value, yet the
                // redirect below still happens.
                if (ModelState.IsValid)
                {
                    // The command string is positional, with fields split by CmndStrSep.
                    // "CViewObject" comes first, LegalName third, and DBA after a long run of
                    // empty fields. Adding or dropping one separator shifts DBA to a different
                    // field for whatever splits CurrentData: the details page reads DBA at 19 and the TIN at 20 (one
                    // separator more put the DBA in the TIN field).
                    webContext.CurrentData = _ServiceUtil.getCelticEncrypted("CViewObject" + Constants.CmndStrSep + Constants.CmndStrSep + mdlCustomerInquirySearch.LegalName + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep + mdlCustomerInquirySearch.DBA + Constants.CmndStrSep);
                }
                // The profile details page reached through ProcessRequest reads the search
                // criteria from webContext.CurrentData, not from route values.
                return RedirectToAction("ProcessRequest", ControllerName, new { displayPage = DisplayPage.CustomerProfileDetails.ToString() });
            }
            else
            {
                return View(DisplayPage.CustomerSearch.ToString(), mdlCustomerInquirySearch);
            }

        }

        /// <summary>
        /// Prepares the customer inquiry page with a fresh view model and cleared ModelState. The
        /// client type list has two codes, "C" for carrier and "S" for service provider. For
        /// external users it pre-fills the search fields from the client record of their own
        /// account and locks those fields, so they can only look up themselves.
        /// </summary>
        private ActionResult CustomerInquiry()
        {
            CustomerInquirySearchVM clientInquiryVM = new CustomerInquirySearchVM();
            ModelState.Clear();
            Dictionary<string, string> items;
            items = new Dictionary<string, string>();
            items.Add("C", AppResources.hdrCarrier);
            items.Add("S", AppResources.lblServiceProvider);
            // The true and "" arguments are passed to getSelectListItemsWithCode along with the
            // two codes before the result is turned into select list items.
            clientInquiryVM.clientTypeList = Constants.AppUtil.getSelectListItemsWithCode(items, true, "").ToSelectListItems();

            if (!webContext.IsInternal)
            {
                // webContext.AccountNumber is converted with Convert.ToInt32, so a non-numeric
                // value throws FormatException here. No record found leaves the view model empty
                // and the grid hidden.
                EntClientDto clientDto = _entClientQueryService.getEntDetalsByCAN(Convert.ToInt32(webContext.AccountNumber));
                if (clientDto != null)
                {
                    clientInquiryVM.LegalName = clientDto.bussClient.BussName.Trim();
                    // A stored "0" means no value and is shown as an empty field. NscNo is
                    // compared after trimming but stored untrimmed when it is kept.
                    clientInquiryVM.NscNumber = clientDto.NscNo.Trim() == "0" ? string.Empty : clientDto.NscNo;
                    clientInquiryVM.ParentRin = clientDto.ParentRin.ToString().Trim() == "0" ? string.Empty : clientDto.ParentRin.ToString().Trim();
                    clientInquiryVM.BN = clientDto.tin.ToString().Trim() == "0" ? string.Empty : clientDto.tin.ToString().Trim();
                    List<string> disableFields = new List<string>();
                    // The disabled list holds the rendered HTML field names from cNameFor, so they
                    // match the input names the view emits for these four properties.
                    disableFields.Add(_HtmlHelperCustomerDetailsVM.cNameFor(x => x.LegalName).ToString());
                    disableFields.Add(_HtmlHelperCustomerDetailsVM.cNameFor(x => x.NscNumber).ToString());
                    disableFields.Add(_HtmlHelperCustomerDetailsVM.cNameFor(x => x.ParentRin).ToString());
                    disableFields.Add(_HtmlHelperCustomerDetailsVM.cNameFor(x => x.BN).ToString());
                    clientInquiryVM.setDisableProp(disableFields);
                    // The grid is shown straight away for external users, because their search
                    // criteria are already fixed.
                    clientInquiryVM.isDisplayGrid = true;
                }
            }
            return View(DisplayPage.CustomerInquiry.ToString(), clientInquiryVM);
        }


        /// <summary>
        /// Builds a single-root tree for an account. The root text is the account number and the
        /// HTML-encoded business name, for example "1234-Acme &amp;amp; Co". A "History" branch
        /// with one link per history row is added only when history exists. A final child links to
        /// the current record, and every node's Text is raw anchor markup.
        /// </summary>
        private List<TreeViewNode> ShowTreeView(int acNo, string legalName, CustomerDetailsVM model)
        {
            List<TreeViewNode> treeView = new List<TreeViewNode>();
            string Parameter = string.Empty;
            try
            {

                // The result is used without a null check; any exception in the try block is
                // rethrown as a plain Exception whose message has the original exception's text
                // appended.
                EntClientDto clientDto = _entClientQueryService.getEntDetalsByCAN(acNo);

                TreeViewNode root = new TreeViewNode();
                root.Text = acNo.ToString() + "-" + System.Text.Encodings.Web.HtmlEncoder.Default.Encode(clientDto.bussClient.BussName ?? string.Empty);
                root.Action = TreeNodeSelectAction.DoNothing;

                TreeViewNode historyNode = new TreeViewNode();
                historyNode.Text = "History";
                historyNode.Action = TreeNodeSelectAction.DoNothing;


                EntClientDto[] entClientHistory = _entClientQueryService.searchEntHistory(Convert.ToInt32(acNo));

                if (entClientHistory.Length > 0)
                {
                    if (entClientHistory.Length > 0)
                    {
                        foreach (EntClientDto history in entClientHistory)
                        {
                            TreeViewNode child = new TreeViewNode();
                            // The history id joins "History", the CAN and the last update time
                            // with "##" rather than CmndStrSep. The time is formatted to
                            // milliseconds (yyyy-MM-dd HH:mm:ss.fff) so the target page can find
                            // that exact history row, while the visible link text is the shorter
                            // StringUtil date form.
                            Parameter = "<a onclick=\"return openInquiryViewInModal(event,this, '" + AppResources.hdrCustomerInquiry + "', 'divInquiryModal')\" href=\"/" + ControllerName + "/ProcessRequest/" + DisplayPage.CustomerHistoryDetails.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl("History##" + history.can.ToString() + "##" + history.lastUpdTs.ToString("yyyy-MM-dd HH:mm:ss.fff")) + "\">" + StringUtil.DateTimeToString(history.getLastUpdTs()) + "</a>";
                            child.Text = Parameter;
                            child.Action = TreeNodeSelectAction.Navigate;
                            historyNode.List.Add(child);
                        }
                    }

                    root.List.Add(historyNode);
                }

                TreeViewNode childNode = new TreeViewNode();
                // The current record's link id carries only the CAN, with no timestamp, which
                // tells it apart from the history links above.
                Parameter = "<a onclick=\"return openInquiryViewInModal(event,this, '" + AppResources.hdrCustomerInquiry + "', 'divInquiryModal')\" href=\"/" + ControllerName + "/ProcessRequest/" + DisplayPage.CustomerHistoryDetails.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl(clientDto.can.ToString()) + "\">" + System.Net.WebUtility.HtmlEncode(clientDto.bussClient.BussName) + "</a>";
                childNode.Text = Parameter;
                childNode.Action = TreeNodeSelectAction.Navigate;
                root.List.Add(childNode);

                treeView.Add(root);

            }
            catch (Exception e)
            {
                throw new Exception("Exception in Enterprise_ClientInquiry : ShowTreeView" + e);
            }
            return treeView;

        }
        /// <summary>
        /// Writes a CUSTOMER_INQUIRY event for the inquiry view model. Eventdata is a
        /// CmndStrSep-joined list of "Inquiry", account number, TIN, USDOT number, legal name,
        /// first name and last name, with a trailing separator. The file number and expiry fields
        /// are fixed at zero. Any failure is logged as fatal and rethrown wrapped, so the calling
        /// request fails.
        /// </summary>
        public void SetMcsEventLog(CustomerInquirySearchVM mdlCustomerInquirySearch)
        {
            logger.debug("Entering CustomerController.SetMcsEventLog()");
            McsEventLogDto _McsEventLogDto = new McsEventLogDto();
            try
            {
                // A missing AccountNo becomes 0 through GetValueOrDefault.
                int AccountNbr = Convert.ToInt32(mdlCustomerInquirySearch.AccountNo.GetValueOrDefault());

                short FlNbr = Convert.ToInt16(0);
                short FlExpCcyy = Convert.ToInt16(0);
                // Convert.ToInt32 turns a null value into 0 and throws FormatException for
                // non-numeric text, which the catch below wraps.
                int TIN = Convert.ToInt32(mdlCustomerInquirySearch.TIN);
                int USDOTNo = Convert.ToInt32(mdlCustomerInquirySearch.USDOTNo);
                string LegalName = mdlCustomerInquirySearch.LegalName;
                string FirstName = mdlCustomerInquirySearch.FirstName;
                string LastName = mdlCustomerInquirySearch.LastName;

                short FlExpMm = Convert.ToInt16(0);
                _McsEventLogDto.AccountNbr = AccountNbr;
                _McsEventLogDto.FlNbr = FlNbr;
                _McsEventLogDto.FlExpCcyy = FlExpCcyy;
                _McsEventLogDto.FlExpMm = FlExpMm;
                // Null names are concatenated as empty text, so each field keeps its position in
                // the separated list.
                _McsEventLogDto.Eventdata = "Inquiry" + Constants.CmndStrSep + _McsEventLogDto.AccountNbr + Constants.CmndStrSep + TIN + Constants.CmndStrSep + USDOTNo + Constants.CmndStrSep + LegalName + Constants.CmndStrSep + FirstName + Constants.CmndStrSep + LastName + Constants.CmndStrSep;
                _McsEventLogDto.EventTs = DateTime.Now;
                _McsEventLogDto.EventType = Constants.EventLog.CUSTOMER_INQUIRY;
                _McsEventLogDto.ApplicationType = "ENT";
                _McsEventLogDto.WorkStationId = webContext.WorkstationId;

                _McsEventLogCommandService.insertMcsEventLogDto(_McsEventLogDto, webContext.ToSessionContext());
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CustomerController.SetMcsEventLog(): " + ex.Message, ex);
                throw new Exception("Exception in CustomerController.SetMcsEventLog(): " + ex.Message, ex);
            }
            logger.debug("Exiting CustomerController.SetMcsEventLog()");
        }
        /// <summary>
        /// Overload for the search view model. Its Eventdata has only four fields: "Inquiry", the
        /// DTO's AccountNbr as left by the constructor, FirstName and the DBA value held in
        /// LastName. TIN and USDOTNo are converted, so non-numeric input still throws, but they are
        /// not written.
        /// </summary>
        public void SetMcsEventLog(CustomerSearchVM mdlCustomerInquirySearch)
        {
            logger.debug("Entering CustomerController.SetMcsEventLog()");
            McsEventLogDto _McsEventLogDto = new McsEventLogDto();
            try
            {

                short FlNbr = Convert.ToInt16(0);
                short FlExpCcyy = Convert.ToInt16(0);
                int TIN = Convert.ToInt32(mdlCustomerInquirySearch.TIN);
                int USDOTNo = Convert.ToInt32(mdlCustomerInquirySearch.USDOTNo);
                string FirstName = mdlCustomerInquirySearch.FirstName;
                string LastName = mdlCustomerInquirySearch.DBA;

                short FlExpMm = Convert.ToInt16(0);

                _McsEventLogDto.Eventdata = "Inquiry" + Constants.CmndStrSep + _McsEventLogDto.AccountNbr + Constants.CmndStrSep + FirstName + Constants.CmndStrSep + LastName + Constants.CmndStrSep;
                _McsEventLogDto.EventTs = DateTime.Now;
                _McsEventLogDto.EventType = Constants.EventLog.CUSTOMER_INQUIRY;
                _McsEventLogDto.ApplicationType = "ENT";
                _McsEventLogDto.WorkStationId = webContext.WorkstationId;

                _McsEventLogCommandService.insertMcsEventLogDto(_McsEventLogDto, webContext.ToSessionContext());
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CustomerController.SetMcsEventLog(): " + ex.Message, ex);
                throw new Exception("Exception in CustomerController.SetMcsEventLog(): " + ex.Message, ex);
            }
            logger.debug("Exiting CustomerController.SetMcsEventLog()");
        }

        /// <summary>
        /// Loads the client record as it stood at historyTimeStamp for acNo and maps it into a
        /// CustomerDetailsVM. The mapped model returned by setCustomerModel is what the caller
        /// receives.
        /// </summary>
        protected CustomerDetailsVM CollectEntHistoryFromDatabase(int acNo, string historyTimeStamp)
        {
            EntClientDto clientDto = _entClientQueryService.searchEntClientUsingHistory(acNo, historyTimeStamp);
            CustomerDetailsVM viewModel = new CustomerDetailsVM();
            viewModel = viewModel.setCustomerModel(clientDto);
            return viewModel;
        }

        /// <summary>
        /// Returns the rendered _TreeView partial as JSON. args is decrypted with
        /// getCelticDecryptionForUrl and split on CmndStrSep. Field 0 is the inquiry type and field
        /// 1 the account number, so a value with fewer than two fields throws
        /// IndexOutOfRangeException.
        /// </summary>
        public ActionResult getTreeView(string args)
        {
            TreeViewVM treeViewVM = new TreeViewVM();
            string[] parameterList = _ServiceUtil.getCelticDecryptionForUrl(args).Split(Constants.CmndStrSep);
            treeViewVM.AccountNo = StringUtil.ConvertToInt(parameterList[1]);
            treeViewVM.InquiryType = parameterList[0];

            ShowTreeView(treeViewVM);

            return Json(_CoreUtil.RenderViewToString(this, "_TreeView", treeViewVM.TreeView, true));
        }
        /// <summary>
        /// Fills mdlTreeView.TreeView with one root whose link opens the account's inquiry. Under
        /// it sits a "History" node with one link per history row from searchEntHistoryForTree.
        /// Only the first block of rows (BLOCK_SIZE rows from row 1) is read. The assignment
        /// happens only after the whole tree is built; a failure is rethrown and TreeView is left
        /// unchanged.
        /// </summary>
        private void ShowTreeView(TreeViewVM mdlTreeView)
        {
            List<TreeViewNode> treeView = new List<TreeViewNode>();
            try
            {
                string Parameter = string.Empty;

                TreeViewNode root = new TreeViewNode();
                root.Action = TreeNodeSelectAction.DoNothing;
                root.ApplyClassToOpenNode = TreeViewVM.openClass;

                // The root link id has two CmndStrSep fields, the CustomerInquiry page name and
                // the account number. Its href is relative to the current page
                // ("../../Customer/...") instead of using ControllerName.
                Parameter = "<a onclick=\"return openInquiryViewInModal(event,this, '" + AppResources.lblClientHistoryEnquiry + "', 'divInquiryModal')\" href=\"../../Customer/ProcessRequest/" + DisplayPage.CustomerHistoryDetails.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl(DisplayPage.CustomerInquiry.ToString() + Constants.CmndStrSep + mdlTreeView.AccountNo.ToString()) + "\"> " + AppResources.lblAccountNo + "- " + mdlTreeView.AccountNo + "</a>";

                root.Text = Parameter;

                TreeViewNode inquiryNode = new TreeViewNode();
                TreeViewNode historyNode = new TreeViewNode();

                Parameter = AppResources.lblHistory;
                inquiryNode.Text = Parameter;

                // historyNode is given text and an open class but is never attached to the root;
                // only inquiryNode is added below.
                historyNode.Text = AppResources.hdrYears.ToString();
                historyNode.ApplyClassToOpenNode = TreeViewVM.openClass;
                int AC_NO = mdlTreeView.AccountNo;
                // Rows are sorted ascending by the "UID1" column; totalCount is passed by ref as
                // -1 for the service to fill, and it is not read afterwards.
                string sortColumn = "UID1";
                Utility.Standard.Vo.Enterprise.SortDirection sortDirection = SortDirection.Ascending;
                int startRow = 1;
                int pageNumber = 1;
                int totalCount = -1;
                int BLOCK_SIZE = StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE);
                DataSet dsHistory = _entClientQueryService.searchEntHistoryForTree(AC_NO, sortColumn, sortDirection, startRow, BLOCK_SIZE, ref totalCount);

                foreach (DataRow historyrow in dsHistory.Tables[0].Rows)
                {
                    // pageNumber starts at 1 and rises by one per row, so the labels run
                    // "1-<date>", "2-<date>" and so on in the sorted row order.
                    string treeIndex = pageNumber.ToString() + "-" + StringUtil.DateTimeToString(Convert.ToDateTime(historyrow["LAST_UPD_TS"].ToString()));
                    string LastUpdTimeStamp = StringUtil.DateTimeToString(Convert.ToDateTime(historyrow["LAST_UPD_TS"].ToString()));
                    inquiryNode.Action = TreeNodeSelectAction.DoNothing;
                    TreeViewNode childNode = new TreeViewNode();

                    // The child link id has four CmndStrSep fields: the CustomerInquiry page name,
                    // the account number, the formatted last update time and
                    // "CustomerHistoryInquiry". The receiving page relies on this field order.
                    string Parameter1 = DisplayPage.CustomerInquiry.ToString() + Constants.CmndStrSep + mdlTreeView.AccountNo.ToString() + Constants.CmndStrSep + LastUpdTimeStamp + Constants.CmndStrSep + "CustomerHistoryInquiry";
                    // This href is only the page name plus query, so it resolves relative to the
                    // URL of the page showing the tree.
                    Parameter = "<a onclick=\"return openInquiryViewInModal(event,this, '" + AppResources.lblClientHistoryEnquiry + "', 'divInquiryModal')\" href=\"" + DisplayPage.CustomerHistoryDetails.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl(Parameter1) + "\">" + treeIndex + "</a>";
                    childNode.Text = Parameter;
                    childNode.Action = TreeNodeSelectAction.Navigate;

                    inquiryNode.List.Add(childNode);
                    pageNumber++;
                }


                root.List.Add(inquiryNode);
                treeView.Add(root);

            }
            catch (Exception e)
            {
                throw new Exception("Exception in Enterprise_ClientInquiry : ShowTreeView" + e);
            }
            mdlTreeView.TreeView = treeView;

        }

        /// <summary>
        /// Entry point for the customer update search page. The form is bound into a new
        /// CustomerSearchVM by blocking on TryUpdateModelAsync. On postback, form_button_Name
        /// selects the handler and its result is returned. A first visit shows the empty search
        /// page, and then runs DoWebProLogicForIrpOO with the model name taken from that result.
        /// </summary>
        private ActionResult HandleCustomerUpdateSearch(IFormCollection incommingFormCollection)
        {
            CustomerSearchVM customerModel = new CustomerSearchVM();
            ActionResult returnResult = null;

            // Wait() blocks the request thread until binding finishes; binding errors go into
            // ModelState, which CustomerUpdateSearch_Proceed checks through ModelState.IsValid.
            base.TryUpdateModelAsync(customerModel).Wait();

            if (IsPostBack)
            {
                switch (customerModel.form_button_Name)
                {
                    case Buttons.ADD:

                        break;
                    case Buttons.CHANGE:

                        break;
                    case Buttons.DELETE:

                        break;
                    case Buttons.PROCEED:
                        returnResult = CustomerUpdateSearch_Proceed(customerModel, incommingFormCollection);
                        break;
                    case Buttons.QUIT:
                        returnResult = CustomerSearch_Quit();
                        break;
                    case Buttons.REFRESH:
                        returnResult = CustomerUpdateSearch_Refresh();
                        // Refresh passes the model name of its redirect result to
                        // DoWebProLogicForIrpOO, the same call made on a first visit below.
                        _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(returnResult), webContext);
                        break;
                    case Buttons.GRIDSELECT:
                        returnResult = CustomerUpdateSearch_GridSelect(customerModel);
                        break;
                }
                return returnResult;
            }
            else
            {
                returnResult = CustomerUpdateSearch();
                _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(returnResult), webContext);
                return returnResult;
            }
        }
        /// <summary>
        /// Copies the update search fields into a new EntClientDto, with a null ParentRin becoming
        /// 0 and the other fields copied as they are, nulls included.
        /// </summary>
        private EntClientDto ModelToDto(CustomerSearchVM model)
        {
            logger.debug("Entering CustomerController.ModelToDto()");
            EntClientDto dto = new EntClientDto();
            dto.ParentRin = model.ParentRin != null ? StringUtil.ConvertToInt(model.ParentRin) : 0;
            dto.NscNo = model.NscNumber;
            dto.LegalName = model.LegalName;
            dto.ChkExmpCode = model.ChkExempCode;
            logger.debug("Exiting CustomerController.ModelToDto()");
            return dto;
        }

        /// <summary>
        /// Fills CustomerTypeList from the "CUSTMTYP" code table in the user's preferred language,
        /// passing true and "" to getSelectListItemsWithCode along with the codes.
        /// </summary>
        private void bindDropDown(CustomerSearchVM model)
        {
            model.CustomerTypeList = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("CUSTMTYP", webContext.UserLanguagePref), true, "")
                                    .ToSelectListItems();
        }

        /// <summary>
        /// For external users only, puts the GENWEBP13 message into ModelState so it shows on the
        /// empty update search page. It is built as an AppError with false as its second argument
        /// and copied over only if extractMessages finds it.
        /// </summary>
        private void SetDefaultInfoMessage()
        {
            if (!webContext.IsInternal)
            {
                AppErrors appErrors = new AppErrors();
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GENWEBP13), false));
                }
                if (Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
        }


        /// <summary>
        /// Runs the update search. getWebProLogicForEnt is checked first, and only if it reports no
        /// errors are the form checks and TIN checks run. The client lookup returns at most one
        /// block of rows. Exactly one row sets webContext.AccountNumber and redirects to
        /// CustomerProfileDetails. Zero or several rows re-render the search view with the grid
        /// shown, and any error re-renders it with the grid hidden.
        /// </summary>
        public ActionResult CustomerUpdateSearch_Proceed(CustomerSearchVM model, IFormCollection formCollection)
        {
            logger.debug("Entering CustomerController.CustomerUpdateSearch_Proceed()");

            if (ModelState.IsValid)
            {
                AppErrors appErrors = new AppErrors();
                appErrors.addAppErrors(_utilityQueryService.getWebProLogicForEnt(model.Can.GetValueOrDefault(), StringUtil.ConvertToInt(model.USDOTNo), StringUtil.ConvertToInt(model.TIN), webContext.ToSessionContext(), false));

                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // Assigning here replaces the collection that held the getWebProLogicForEnt
                    // results, and validateTin's results are then added to the new one.
                    appErrors = ValidateCutomerUpdateSearch(model);

                    string tin = model.TIN;

                    appErrors.addAppErrors(validateTin(tin));

                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        logger.debug("Exiting CustomerController.CustomerUpdateSearch_Proceed()");
                        return View(DisplayPage.CustomerUpdateSearch.ToString(), model);
                    }

                    // Convert.ToInt32 on these strings throws FormatException for non-numeric
                    // text.
                    int usdot = (model.USDOTNo != null) ? Convert.ToInt32(model.USDOTNo) : 0;
                    int TIN = (model.TIN != null) ? Convert.ToInt32(model.TIN) : 0;
                    int can = (model.Can != null) ? Convert.ToInt32(model.Can) : 0;
                    string legalName = (model.LegalName != null) ? model.LegalName.Trim() : "";
                    string dba = (model.DBA != null) ? model.DBA.Trim() : string.Empty;
                    string firstname = (model.FirstName != null) ? model.FirstName : string.Empty;
                    string lastname = (model.LastName != null) ? model.LastName : string.Empty;
                    long legacyId = -1;
                    int count = -1;

                    int ParentRin = (model.ParentRin != null) ? Convert.ToInt32(model.ParentRin) : 0;
                    string NSCNo = model.NscNumber;
                    // The legal name is passed as the lookup's last-name argument. Together with
                    // CAN, TIN, USDOT, parent RIN and NSC number it filters the search, sorted
                    // ascending by "CAN" starting at row 1.
                    string LastName = model.LegalName;

                    DataSet ds = _entClientQueryService.getDsClientDtoFor(can, TIN, usdot, ParentRin, 0, LastName, NSCNo, "", 1, "CAN", SortDirection.Ascending, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref count);

                    // Only a unique match continues to the profile page; any other row count falls
                    // through with the search criteria kept in the model.
                    if (ds.Tables[0].Rows.Count == 1)
                    {
                        string LegacyCustID = ds.Tables[0].Rows[0]["LEGACY_CUST_ID"].ToString();
                        string regtype = ds.Tables[0].Rows[0]["REG_TYPE"].ToString();

                        MnFrmCustomerInqDto mnFrmCustomerInqDto = new MnFrmCustomerInqDto();
                        mnFrmCustomerInqDto.CustId = LegacyCustID;
                        // When StringUtil.equalsIgnoreCaseOr matches regtype against "I", CustType
                        // is "I"; any other REG_TYPE, including empty, gives "B".
                        mnFrmCustomerInqDto.CustType = StringUtil.equalsIgnoreCaseOr(regtype, "I") ? "I" : "B";
                        // customerUpdateSearchAppErrors is set to null and is not filled before
                        // the check below.
                        AppErrors customerUpdateSearchAppErrors = null;
                        if (Constants.AppUtil.extractErrors(customerUpdateSearchAppErrors) != null)
                        {

                            // When the first error message contains the text "3250", ENTCLT192 is
                            // added with the legacy customer id filled into its placeholder, ahead
                            // of the copied errors.
                            if (customerUpdateSearchAppErrors.IrpError[0].Message.Contains("3250"))
                            {
                                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT192"), LegacyCustID));
                            }
                            appErrors.addAppErrors(customerUpdateSearchAppErrors);
                        }
                        else
                        {
                            // The chosen account is stored in webContext.AccountNumber, which the
                            // profile details page reached through the redirect depends on.
                            webContext.AccountNumber = StringUtil.ConvertToInt(ds.Tables[0].Rows[0]["CAN"].ToString());
                            string clientType = ds.Tables[0].Rows[0]["CLIENT_TYPE"].ToString();
                            // Marks the session for the service provider flow when the CLIENT_TYPE
                            // column matches ClientType.ServiceProvider.
                            if (clientType.Equals(ClientType.ServiceProvider))
                            {
                                webContext.IrpFunction = "New Service Provider";
                            }
                            logger.debug("Exiting CustomerController.CustomerUpdateSearch_Proceed()");
                            return RedirectToAction("ProcessRequest", ControllerName, new { displayPage = DisplayPage.CustomerProfileDetails.ToString() });
                        }
                    }
                }

                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    model.IsDisplayGrid = false;
                    logger.debug("Exiting CustomerController.CustomerUpdateSearch_Proceed()");
                    return View(DisplayPage.CustomerUpdateSearch.ToString(), model);
                }
                else { model.IsDisplayGrid = true; }

            }
            logger.debug("Exiting CustomerController.CustomerUpdateSearch_Proceed()");
            return View(DisplayPage.CustomerUpdateSearch.ToString(), model);
        }

        /// <summary>
        /// Shows an empty update search page. ModelState is cleared first so values and errors from
        /// an earlier post are not rendered again, and then the default info message for external
        /// users is added.
        /// </summary>
        private ActionResult CustomerUpdateSearch()
        {
            CustomerSearchVM customerModel = new CustomerSearchVM();
            customerModel.IsDisplayGrid = false;
            ModelState.Clear();
            SetDefaultInfoMessage();
            return View(DisplayPage.CustomerUpdateSearch.ToString(), customerModel);
        }

        /// <summary>
        /// Checks the update search criteria. ENTCLT105 is added when ParentRin, Can, LegalName and
        /// NscNumber are all null; TIN and USDOT number are not part of this check. A Can of
        /// exactly 0 adds GEN1225 for the account number with the allowed range 1 to 999999999.
        /// </summary>
        private AppErrors ValidateCutomerUpdateSearch(CustomerSearchVM customermodel)
        {
            logger.debug("Entering CustomerController.ValidateCutomerUpdateSearch()");
            AppErrors aErrors = new AppErrors();

            if (customermodel.ParentRin == null && customermodel.Can == null && customermodel.LegalName == null && customermodel.NscNumber == null)
            {
                aErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT105"));
            }
            if (customermodel.Can != null && customermodel.Can == 0)
            {
                aErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, AppResources.lblAccountNo, "1", "999999999"));
            }


            logger.debug("Exiting CustomerController.ValidateCutomerUpdateSearch()");
            return aErrors;
        }

        /// <summary>
        /// Redirects to ProcessRequest for the CustomerUpdateSearch page instead of rendering it
        /// directly, so the browser loads the page again with a GET request.
        /// </summary>
        private ActionResult CustomerUpdateSearch_Refresh()
        {
            return RedirectToAction("ProcessRequest", ControllerName, new { displayPage = DisplayPage.CustomerUpdateSearch.ToString() });
        }
        #endregion


    }
}
