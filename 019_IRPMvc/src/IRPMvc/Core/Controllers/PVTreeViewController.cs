/*
 * Builds the HTML inquiry tree for an IRP account: the account, its history rows and its fleet
 * years, and under each year the fleets with their history, distance, weight groups, supplements
 * and vehicles. getTreeView splits a separator-joined argument, fills a TreeViewVM, has
 * ShowTreeView and GetFleetListNode build TreeViewNode lists, and returns the rendered _TreeView
 * partial as a JSON string. GetChildNodes rebuilds the fleet list for one year from the nine-field
 * string that getTreeView stores in WholeModel. insertNodes returns raw <li> markup for one page
 * of weight groups, vehicles or supplements, and its Prev and Next items call insertNodes again.
 * Every ?id= link argument goes through getZenleVikForUrl, but the Prev/Next arguments are passed
 * to insertNodes as written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Newtonsoft.Json;

using static Utility.Standard.Resources.AppResources;
using static Utility.Standard.Util.Constants;

using Utility.Standard.Vo;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using Utility.Standard.Dto.IRP;
using Constants = Utility.Standard.Util.Constants;
using ControllerConstants = Utility.Standard.Util.ControllerConstants;
 
using IRPServiceLayer.Standard.Service.Impl;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.Impl;
 
using Utility.Standard;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Interface;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Interface;


namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Derives from BasePublicController and uses its webContext for the caller's internal flag,
    /// role, service-provider number and session context; each tree is rebuilt from the query
    /// services on every request.
    /// </summary>
    public class PVTreeViewController : BasePublicController
    {
        #region Fileds
        
        /// <summary>
        /// Supplies checkForServiceProvider, whose AppErrors result decides whether an external
        /// user may see a given fleet.
        /// </summary>
        private readonly WebUserUtilityIRP _webUserUtilityIRP;
        private readonly IAccountQueryService _iAccountQueryService;
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IFleetQueryService _iFleetQueryService;
        /// <summary>
        /// Provides getCelticDecryptionForUrl, getCelticDecrypted, getCelticEncrypted and
        /// getZenleVikForUrl, through which every argument string entering or leaving this
        /// controller passes, apart from the Prev/Next arguments of insertNodes.
        /// </summary>
        private readonly ServiceUtil _serviceUtil;
        /// <summary>
        /// Used for RenderViewToString, which turns the _TreeView partial into the string sent back
        /// as JSON.
        /// </summary>
        private readonly ICoreUtil _CoreUtil;
        /// <summary>
        /// Queried with the SUPPTYPE table to turn a supplement's SUP_TYPE_IND into the description
        /// in its label.
        /// </summary>
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        public int SupplementPageSize = 40;

        #endregion

        #region Public Section
        
        /// <summary>
        /// Most parameters go straight to the base class; the query services and utilities this
        /// controller calls are kept in fields.
        /// </summary>
        public PVTreeViewController(WebUserUtilityIRP webUserUtilityIRP, IAccountQueryService iAccountQueryService, IWeightGroupQueryService iWeightGroupQueryService,
            IVehicleQueryService iVehicleQueryService, ISupplementQueryService iSupplementQueryService, IFleetQueryService iFleetQueryService, ServiceUtil serviceUtil,
            IMcsSessionActivityCommandService iMcsSessionActivityCommandService, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options,
            IAppUtil appUtil, ICoreUtil coreUtil, IWebHostEnvironment webHostEnvironment, ICodeTableQueryService iCodeTableQueryService)
            : base(iMcsSessionActivityCommandService, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider,
                  viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            _serviceUtil = serviceUtil;
            _CoreUtil = coreUtil;
            _iFleetQueryService = iFleetQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _iAccountQueryService = iAccountQueryService;
            _webUserUtilityIRP = webUserUtilityIRP;
            _iVehicleQueryService = iVehicleQueryService;
            _iWeightGroupQueryService = iWeightGroupQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;
        }

        /// <summary>
        /// Returns null for any form and page; the tree is served by getTreeView, GetChildNodes and
        /// insertNodes instead.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            return null;
        }

        /// <summary>
        /// Entry point for the first render. args is passed through getCelticDecryptionForUrl,
        /// split on Constants.CmndStrSep and read as inquiry type at index 0 and account at index
        /// 1. For types other than account history and main menu, index 2 is the fleet, index 3 the
        /// year, and the fields from index 4 on depend on the type. The values are then re-joined
        /// into WholeModel, ShowTreeView fills model.TreeView, and the rendered partial is
        /// returned.
        /// </summary>
        public ActionResult getTreeView(String args)
        {
            TreeViewVM treeViewVm = new TreeViewVM();
            // grid_argument--  AccountNo#FleetNbr#InquiryType#Month#SuppNbr#UnitNbr#vehId#WgtNbr#Year
            char[] spearator = { Constants.CmndStrSep };
            String[] str = _serviceUtil.getCelticDecryptionForUrl(args).Split(spearator);

            // Index 0 holds the type and index 1 the account, so the incoming order differs from
            // the order in the comment above, which is the order of the string rebuilt for
            // WholeModel.
            treeViewVm.AccountNo = StringUtil.ConvertToInt(str[1]);
            treeViewVm.InquiryType = str[0];

            // For the two account-level types only the account and type are set; fleet, year and
            // the other fields keep TreeViewVM's initial values, and those values flow unchanged
            // into WholeModel.
            if (!StringUtil.equalsIgnoreCaseOr(treeViewVm.InquiryType, new[] { ControllerConstants.DisplayPage.AccountHistoryInquiry.ToString(), ControllerConstants.DisplayPage.MainMenu.ToString() }))   // ACCOUNTINQUIRY's row key (MainMenu, account) is the account alone
            {
                // Fleet and year are read for every remaining type, and each index read must exist
                // in the split result, or an IndexOutOfRangeException is thrown; the
                // VehicleTransactionInquiry branch below overwrites Year with index 4.
                treeViewVm.FleetNbr = Convert.ToInt32(str[2]);
                treeViewVm.Year = Convert.ToInt32(str[3]);
                if (StringUtil.equalsIgnoreCase(treeViewVm.InquiryType, ControllerConstants.DisplayPage.FleetHistoryInquiry.ToString()))
                {
                    // Index 4 is the month for fleet history; weight group and supplement
                    // inquiries use the same slot for their own number.
                    treeViewVm.Month = Convert.ToInt32(str[4]);
                }
                else if (StringUtil.equalsIgnoreCase(treeViewVm.InquiryType, ControllerConstants.DisplayPage.WeightGroupInquiry.ToString()))
                {
                    treeViewVm.WgtNbr = Convert.ToInt32(str[4]);
                }
                else if (StringUtil.equalsIgnoreCase(treeViewVm.InquiryType, ControllerConstants.DisplayPage.SupplementInquiry.ToString()))
                {
                    treeViewVm.SuppNbr = Convert.ToInt32(str[4]);
                }
                else if (StringUtil.equalsIgnoreCaseOr(treeViewVm.InquiryType, new[] { ControllerConstants.DisplayPage.VehicleInquiry.ToString(),
                    ControllerConstants.DisplayPage.VehicleHistoryInquiry.ToString(),ControllerConstants.DisplayPage.reinstateAccountInquiryInquiry.ToString() }))
                {
                    //SuppNbr#UnitNbr#vehId
                    treeViewVm.SuppNbr = Convert.ToInt32(str[4].Trim());
                    // For the three vehicle types, index 4 is the supplement and index 5 the unit
                    // number, kept as trimmed text; only reinstateAccountInquiryInquiry also reads
                    // a vehicle id, from index 7, so that type needs at least eight fields.
                    treeViewVm.UnitNbr = str[5].Trim();
                    if (StringUtil.equalsIgnoreCase(treeViewVm.InquiryType, ControllerConstants.DisplayPage.reinstateAccountInquiryInquiry.ToString()))
                    {
                        treeViewVm.vehId = Convert.ToInt32(str[7].Trim());
                    }
                }
                else if (StringUtil.equalsIgnoreCase(treeViewVm.InquiryType, ControllerConstants.DisplayPage.DistanceInquiry.ToString()))
                {
                    // Convert.ToInt16 limits this month to the short range; a larger value throws
                    // OverflowException before any tree is built.
                    treeViewVm.Month = Convert.ToInt16(str[4]);
                }
                else if (StringUtil.equalsIgnoreCase(treeViewVm.InquiryType, ControllerConstants.DisplayPage.VehicleTransactionInquiry.ToString()))
                {
                    //SuppNbr#vehId#Month#Year#UnitNbr
                    treeViewVm.SuppNbr = Convert.ToInt32(str[5].Trim());
                    // After the account, VehicleTransactionInquiry lays out fleet, month, year,
                    // supplement, vehicle id and unit number, so Month and Year come from indexes
                    // 3 and 4. With # as the separator,
                    // VehicleTransactionInquiry#12#3#6#2023#1#55#A1 gives fleet 3, month 6, year
                    // 2023, supplement 1, vehicle 55 and unit A1.
                    treeViewVm.vehId = Convert.ToInt32(str[6].Trim());
                    treeViewVm.Month = Convert.ToInt32(str[3]);
                    treeViewVm.Year = Convert.ToInt32(str[4]);
                    treeViewVm.UnitNbr = str[7].Trim();
                }

            }

            // Must keep the index order GetChildNodes reads after getCelticDecrypted. A null
            // UnitNbr is written as -1, so GetChildNodes sets UnitNbr to the text -1 rather than
            // null. Example: account 12, fleet 3, FleetHistoryInquiry, month 6 and year 2023 give
            // 12#3#FleetHistoryInquiry#6#0#-1#0#0#2023 when the unset numbers are zero.
            string grid_argument = treeViewVm.AccountNo.ToString() + Constants.CmndStrSep + treeViewVm.FleetNbr + Constants.CmndStrSep +
                treeViewVm.InquiryType + Constants.CmndStrSep + treeViewVm.Month + Constants.CmndStrSep +
                treeViewVm.SuppNbr + Constants.CmndStrSep + (treeViewVm.UnitNbr ?? "-1") + Constants.CmndStrSep +
                treeViewVm.vehId + Constants.CmndStrSep + treeViewVm.WgtNbr + Constants.CmndStrSep + treeViewVm.Year;

            // ShowTreeView only adds TreeView to this same model, so WholeModel and TreeView both
            // reach the _TreeView partial rendered next.
            treeViewVm.WholeModel = _serviceUtil.getCelticEncrypted(grid_argument);
            ShowTreeView(treeViewVm);
            // The JSON body is the rendered HTML as one string, not the model.
            JsonResult result = Json(_CoreUtil.RenderViewToString(this, "_TreeView", treeViewVm, true));
            return result;
        }

        private void ShowTreeViewForFleet(TreeViewVM model)
        {
            List<TreeViewNode> lstTreeViewNode = new List<TreeViewNode>();
            try
            {
                TreeViewNode tvnAcctNbr = new TreeViewNode();
                tvnAcctNbr.Text = "Account No. - " + model.AccountNo;
                tvnAcctNbr.Action = TreeNodeSelectAction.SelectExpand;
                TreeViewNode tvnHistory = new TreeViewNode();
                TreeViewNode tvnYears = new TreeViewNode();
                IFleetQueryService fleetQueryService =  _iFleetQueryService;
                int[] fleetYearArr = fleetQueryService.searchUniqueFleetYears(model.AccountNo);

                foreach (int yearVal in fleetYearArr)
                {
                    tvnYears.Action = TreeNodeSelectAction.Select;
                    TreeViewNode tvnYear = new TreeViewNode();
                    tvnYear.Text = lblYear + "-" + yearVal;
                    tvnYear.Value = "Year-" + yearVal;
                    tvnYear.Action = TreeNodeSelectAction.Select;


                    TreeViewNode tvnFleetLst = new TreeViewNode();
                    tvnFleetLst.Text = AppResources.hdrFleetList;
                    tvnFleetLst.Value = "FleetList#" + model.AccountNo + "#" + yearVal;

                    FleetDto[] arrFleets = _iFleetQueryService.searchFleet(model.AccountNo, Convert.ToInt16(yearVal));

                    foreach (FleetDto fl in arrFleets)
                    {
                        tvnFleetLst.Action = TreeNodeSelectAction.Select;
                        TreeViewNode tvnFleetNode = new TreeViewNode();
                        tvnFleetNode.Action = TreeNodeSelectAction.Expand;
                        tvnFleetNode.Text = lblFleet + "-" + fl.getFleetNbr();

                        int fleetMonth = 0;
                        int fltExpMonth = -1;
                        int TotalFleetHistoryCount = 0;

                        FleetDto fleetDto = _iFleetQueryService.getFleet(model.AccountNo, fl.getFleetNbr(), (short)yearVal, fl.getFltExpMonth());
                        if (fleetDto != null)
                        {
                            fltExpMonth = fleetDto.getFltExpMonth();
                        }

                        TotalFleetHistoryCount = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(0))) + 1;

                        DataSet dataSet = _iFleetQueryService.fetchFleetHistForInquiryTree(model.AccountNo, (int)fl.getFleetNbr(),
                            (int)(short)yearVal, fltExpMonth, TotalFleetHistoryCount, 100, ref fleetMonth);

                        tvnFleetNode.Action = TreeNodeSelectAction.Select;
                        TreeViewNode fleetHistoryNode = new TreeViewNode();
                        fleetHistoryNode.Action = TreeNodeSelectAction.Expand;
                        fleetHistoryNode.Text = hdrFleetHistory;

                        string argument = string.Empty;
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            String historyString = dr["FL_SRVC_TS"].ToString();
                            argument = model.AccountNo + "#" + fl.FleetNbr + "#" + fltExpMonth + "#" + yearVal;
                            fleetHistoryNode.Action = TreeNodeSelectAction.Select;
                            TreeViewNode fleetTreeNode = new TreeViewNode();
                            String button = @"<a onclick=""return openInquiryViewInModal(event,this, '" + lblFleetInquiry + @"', 'divInquiryModal')"" href=""" + ControllerConstants.DisplayPage.FleetInquiry + "?id=" + _serviceUtil.getZenleVikForUrl(argument) + @""">" + historyString + "</a>";
                            fleetTreeNode.Text = button;
                            fleetTreeNode.Action = TreeNodeSelectAction.Expand;
                            fleetHistoryNode.List.Add(fleetTreeNode);
                            
                        }
                        tvnFleetNode.List.Add(fleetHistoryNode);
                    }
                    tvnAcctNbr.List.Add(tvnHistory);
                    tvnAcctNbr.List.Add(tvnYears);
                    lstTreeViewNode.Add(tvnAcctNbr);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Exception in Enterprise_ClientInquiry : ShowTreeView" + e);
            }
            model.TreeView = lstTreeViewNode;
        }

        /// <summary>
        /// Builds one root node for the account with two children, History and Years, and stores
        /// the one-element list in model.TreeView. Years holds one node per year from
        /// searchUniqueFleetYears, and only the years that are opened are filled by
        /// GetFleetListNode. Any exception is rethrown as a plain Exception whose message ends with
        /// the caught exception's text; it is not attached as InnerException.
        /// </summary>
        private void ShowTreeView(TreeViewVM model)
        {
            // Read once; together with webContext.Role it selects which fleet years are listed and
            // opened below.
            bool isInternal = webContext.IsInternal;
          
            List<TreeViewNode> lstTreeViewNode = new List<TreeViewNode>();
            try
            {
                string argument = string.Empty;
                TreeViewNode tvnAcctNbr = new TreeViewNode();
                // The root gets openClass unconditionally, so the account level is shown open for
                // every inquiry type.
                tvnAcctNbr.Action = TreeNodeSelectAction.Select;
                tvnAcctNbr.ApplyClassToOpenNode = TreeViewVM.openClass;
               
                // The root link argument has two fields, the type AccountHistoryInquiry and the
                // account; history row links below carry four.
                argument = ControllerConstants.DisplayPage.AccountHistoryInquiry.ToString() + Constants.CmndStrSep + model.AccountNo.ToString();

                // The relative href goes two levels up to IRPAccount/ProcessRequest with
                // DisplayPage.HistAccountInquiry; the link text is lblAccountNo followed by the
                // account number.
                string button = @"<a onclick=""return openInquiryViewInModal(event,this, '" + AppResources.hdrAccountInquiry + @"', 'divInquiryModal')"" href=""../../IRPAccount/ProcessRequest/" + ControllerConstants.DisplayPage.HistAccountInquiry + "?id=" + _serviceUtil.getZenleVikForUrl(argument) + @""">" + AppResources.lblAccountNo + " - " + model.AccountNo.ToString() + "</a>";
                tvnAcctNbr.Text = button;

                TreeViewNode tvnHistory = new TreeViewNode();
                TreeViewNode tvnYears = new TreeViewNode();
                // tvnYears also gets openClass, so the year list is shown open even when no year
                // matches the request.
                tvnHistory.Text = lblHistory;
                tvnYears.Text = hdrYears;
                tvnYears.ApplyClassToOpenNode = TreeViewVM.openClass;

                int noOfHistAcct = 0;
                // Passes 1 and 20 as the paging arguments, so History shows only the rows the
                // query returns for them.
                DataSet dsHistAcct = _iAccountQueryService.fetchHistAccountsForInquiryTree(Convert.ToInt32(model.AccountNo), 1, 20, ref noOfHistAcct);
                foreach (DataRow dr in dsHistAcct.Tables[0].Rows)
                {
                    // The label is the row1 column, a dash, and LAST_UPD_TS reformatted by
                    // StringUtil.DateTimeToString; Convert.ToDateTime on the trimmed text throws
                    // FormatException if the column is empty or is not a date.
                    string labelStr = dr["row1"].ToString() + "-" + StringUtil.DateTimeToString(Convert.ToDateTime(dr["LAST_UPD_TS"].ToString().Trim()));
                 
                    String uid1 = dr["UID1"].ToString();
                    // History becomes selectable only once a row exists; with no rows it keeps
                    // TreeViewNode's default action.
                    tvnHistory.Action = TreeNodeSelectAction.Select;
                    TreeViewNode tvn = new TreeViewNode();
                    // Four fields: AccountHistoryInquiry, the account, the row's UID1 and the
                    // literal AccountHistoryInquiry, passed through getZenleVikForUrl for the id
                    // query value.
                    argument = ControllerConstants.DisplayPage.AccountHistoryInquiry.ToString() + Constants.CmndStrSep + model.AccountNo.ToString() + Constants.CmndStrSep + uid1 + Constants.CmndStrSep + "AccountHistoryInquiry";
                     button = @"<a onclick=""return openInquiryViewInModal(event,this,'" + AppResources.hdrAccountHistoryInquiry + @"', 'divInquiryModal')"" href=""../../IRPAccount/ProcessRequest/" + ControllerConstants.DisplayPage.HistAccountInquiry + "?id=" + _serviceUtil.getZenleVikForUrl(argument) + @""">" + labelStr + "</a>";
                    tvn.Text = button;
                    tvn.Action = TreeNodeSelectAction.Expand;
                    tvnHistory.List.Add(tvn);
                }

                IFleetQueryService fleetQueryService =  _iFleetQueryService;
                // Each year returned becomes at most one child under Years, in one of the two
                // branches below.
                int[] fleetYearArr = fleetQueryService.searchUniqueFleetYears(model.AccountNo);
                // External users in the SRVC_PRVDR role see only the years in which
                // searchFleetAccSrvcPrvdr returns a fleet with that FltExpYear, and every such
                // year is opened and filled; all other users see every year, but only model.Year
                // is opened and filled.
                if(!isInternal && StringUtil.equalsIgnoreCase(webContext.Role, Constants.Rooll.SRVC_PRVDR))
                {
                    foreach (int item in fleetYearArr)
                    {
                        // Queried with the account and webContext.SrvcProviderCan; the arguments
                        // are the same on each pass of the year loop.
                        List<FleetDto> fleetDtoList = _iFleetQueryService.searchFleetAccSrvcPrvdr(model.AccountNo, webContext.SrvcProviderCan).ToList();
                        TreeViewNode tvnFleetList = new TreeViewNode();
                        // A year with no matching fleet gets no node at all, so it does not appear
                        // under Years.
                        if (fleetDtoList.Any(a => a.FltExpYear == item))
                        {
                            tvnYears.Action = TreeNodeSelectAction.Select;
                            tvnFleetList.Text = lblYear + "-" + item;
                            // The format 000 pads to at least three digits, so 2023 stays
                            // Year-2023 while 7 becomes Year-007.
                            tvnFleetList.Value = "Year-" + item.ToString("000");
                            tvnFleetList.Action = TreeNodeSelectAction.Select;
                            tvnFleetList.ApplyClassToOpenNode = TreeViewVM.openClass;
                            TreeViewNode tvnFleetLstYear = new TreeViewNode();
                            // GetFleetListNode queries this year's fleets again and, for this
                            // role, also filters each one through checkForServiceProvider.
                            tvnFleetLstYear = GetFleetListNode(model, item);
                            tvnFleetList.List.Add(tvnFleetLstYear);
                            tvnYears.List.Add(tvnFleetList);
                        }
                    }
                }
                else
                {
                    foreach (int item in fleetYearArr)
                    {
                        tvnYears.Action = TreeNodeSelectAction.Select;
                        TreeViewNode tvnFleetList = new TreeViewNode();
                        tvnFleetList.Text = lblYear + "-" + item;
                        tvnFleetList.Value = "Year-" + item.ToString("000");
                        tvnFleetList.Action = TreeNodeSelectAction.Select;
                        // Only the requested year is opened and filled; other years are bare nodes
                        // whose fleet list GetChildNodes can build with that year as item.
                        if (item == model.Year)
                        {
                            tvnFleetList.ApplyClassToOpenNode = TreeViewVM.openClass;
                            TreeViewNode tvnFleetLstYear = new TreeViewNode();
                            tvnFleetLstYear = GetFleetListNode(model, item);
                            tvnFleetList.List.Add(tvnFleetLstYear);
                        }
                        tvnYears.List.Add(tvnFleetList);
                    }
                }

                // History is added before Years, which fixes their order under the root.
                tvnAcctNbr.List.Add(tvnHistory);
                tvnAcctNbr.List.Add(tvnYears);
                lstTreeViewNode.Add(tvnAcctNbr);

            }
            catch (Exception e)
            {
                throw new Exception("Exception in Enterprise_ClientInquiry : ShowTreeView" + e);
            }
            model.TreeView = lstTreeViewNode;
        }
        
        /// <summary>
        /// Builds the Fleet List node for year item of model's account. Each fleet from searchFleet
        /// becomes a linked node with four children in order: Fleet History, Distance, Weight
        /// Group, and Supplement, which holds supplements and their vehicles. Weight groups,
        /// supplements and vehicles are fetched ten at a time, with Prev/Next leaves carrying the
        /// tagged arguments insertNodes parses. model's year, fleet, supplement, unit and vehicle
        /// id choose which nodes get openClass; SuppNbr also seeds the supplement start and UnitNbr
        /// goes to the vehicle query.
        /// </summary>
        private TreeViewNode GetFleetListNode(TreeViewVM model, int item)
        {
            bool isInternal = webContext.IsInternal;
            TreeViewNode tvnFleetLst = new TreeViewNode();
            tvnFleetLst.Text = AppResources.hdrFleetList;
            tvnFleetLst.Value = "FleetList#" + model.AccountNo + "#" + item;
            string grid_argument = string.Empty;
            string button = string.Empty;
            WebUserUtilityIRP webUserUtilityIRP = _webUserUtilityIRP;
            // The Fleet List node itself is opened only for the requested year.
            if (item == model.Year)
            {
                tvnFleetLst.ApplyClassToOpenNode = TreeViewVM.openClass;
            }
            FleetDto[] arrFleets = _iFleetQueryService.searchFleet(model.AccountNo, Convert.ToInt16(item));
            foreach (FleetDto fl in arrFleets)
            {
                // For external SRVC_PRVDR users each fleet is checked with
                // checkForServiceProvider; any error extracted from the result skips the fleet
                // with continue, so it gets no node.
                if(!isInternal && StringUtil.equalsIgnoreCase(Constants.Rooll.SRVC_PRVDR, webContext.Role))
                {
                    AppErrors error = new AppErrors();
                    error = webUserUtilityIRP.checkForServiceProvider(fl.AccountNbr, fl.FleetNbr,fl.FltExpYear, webContext.ToSessionContext());
                    if (Constants.AppUtil.extractErrors(error) != null)
                    {
                        continue;
                    }
                }
                // Fleet List becomes selectable only once a fleet passes, so an empty or fully
                // filtered list keeps the default action.
                tvnFleetLst.Action = TreeNodeSelectAction.Select;
                TreeViewNode tvnFleetNode = new TreeViewNode();
                tvnFleetNode.Action = TreeNodeSelectAction.Select;
                // A fleet node opens only when both the year and the fleet number match the
                // request.
                if (item == model.Year && model.FleetNbr == fl.FleetNbr)
                {
                    tvnFleetNode.ApplyClassToOpenNode = TreeViewVM.openClass;
                }

                // Stays -1 when getFleet returns null; that -1 is then written into this fleet's
                // arguments and passed to the history, supplement and vehicle queries.
                int fleetMonth = -1;

                FleetDto fleetDto = _iFleetQueryService.getFleet(model.AccountNo, fl.getFleetNbr(), (short)item, fl.getFltExpMonth());
                if (fleetDto != null)
                {
                    fleetMonth = fleetDto.getFltExpMonth();
                }

                // Eight fields: FleetHistoryInquiry, account, fleet, year, month, registration
                // name, TIN and USDOT number. With a null fleetDto the null-conditional calls give
                // null, which concatenation writes as empty, so the last three fields are empty
                // but still separated.
                grid_argument = ControllerConstants.DisplayPage.FleetHistoryInquiry.ToString() + Constants.CmndStrSep +
                    model.AccountNo + Constants.CmndStrSep +
                    fl.FleetNbr + Constants.CmndStrSep +
                    item + Constants.CmndStrSep +
                    fleetMonth + Constants.CmndStrSep +
                    fleetDto?.getRegistrationName() + Constants.CmndStrSep +
                    fleetDto?.getTinNbr() + Constants.CmndStrSep +
                    fleetDto?.UsdotNbr;


                // The link text pads the fleet number to three digits, so fleet 3 shows as
                // lblFleet-003.
                button = @"<a onclick=""return openInquiryViewInModal(event,this, '" + AppResources.lblFleetInquiry + @"', 'divInquiryModal')"" href=""../../Fleet/ProcessRequest/" + ControllerConstants.DisplayPage.FleetInquiry + "?id=" + _serviceUtil.getZenleVikForUrl(grid_argument) + @""">" + lblFleet + "-" + fl.getFleetNbr().ToString("000") + "</a>";
                   
                tvnFleetNode.Text = button;

                int FleetHistCount = 0;
                int TotalFleetHistoryCount = 0;
                int historyrnum1 = 1;
                int subNodesCount = 10;
                // Math.Ceiling of zero plus one always evaluates to 1, so the history query
                // receives 1 and 100 as its paging arguments.
                TotalFleetHistoryCount = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(0))) + 1;
                DataSet dataSet = _iFleetQueryService.fetchFleetHistForInquiryTree(model.AccountNo, (int)fl.getFleetNbr(),
                    (int)(short)item, fleetMonth, TotalFleetHistoryCount, 100, ref FleetHistCount);

                TreeViewNode fleetHistoryNode = new TreeViewNode();
                fleetHistoryNode.Action = TreeNodeSelectAction.Expand;
                fleetHistoryNode.Text = AppResources.hdrFleetHistory;


                // Every returned row becomes a leaf; history has no Prev/Next, so only what the
                // query returns for 1 and 100 is shown.
                foreach (DataRow dr in dataSet.Tables[0].Rows)
                {
                    // The label is RNUM, a dash, and FL_SRVC_TS reformatted through
                    // StringUtil.DateTimeToString.
                    string labelStr = dr["RNUM"].ToString() + "-" + StringUtil.DateTimeToString(Convert.ToDateTime(dr["FL_SRVC_TS"].ToString().Trim()));
                    // The first field is fleetHistoryNode.Text, the hdrFleetHistory text set
                    // above, not a DisplayPage name. The last field is the service timestamp to
                    // the microsecond; the direct cast needs FL_SRVC_TS to hold a DateTime and
                    // throws InvalidCastException for DBNull or any other type.
                    grid_argument = fleetHistoryNode.Text + Constants.CmndStrSep + 
                        model.AccountNo + Constants.CmndStrSep +
                        fl.FleetNbr + Constants.CmndStrSep +
                        item + Constants.CmndStrSep +
                        fleetMonth + Constants.CmndStrSep +
                        ((DateTime)dr["FL_SRVC_TS"]).ToString(@"yyyy-MM-dd HH:mm:ss.ffffff");

                    fleetHistoryNode.Action = TreeNodeSelectAction.Select;
                    TreeViewNode fleetTreeNode = new TreeViewNode();

                    button = @"<a onclick=""return openInquiryViewInModal(event,this, '" + AppResources.lblFleetInquiry + @"', 'divInquiryModal')"" href=""../../Fleet/ProcessRequest/" + ControllerConstants.DisplayPage.FleetInquiry + "?id=" + _serviceUtil.getZenleVikForUrl(grid_argument) + @""">" + labelStr + "</a>";

                    fleetTreeNode.Text = button;
                    fleetTreeNode.Action = TreeNodeSelectAction.Expand;
                    fleetHistoryNode.List.Add(fleetTreeNode);
                }
                tvnFleetNode.List.Add(fleetHistoryNode);

                TreeViewNode tvnDistance = new TreeViewNode();
                tvnDistance.Text = lblDistance;
                // Fleets that are not INTRASTATE get a linked, expandable Distance node;
                // INTRASTATE fleets keep the plain lblDistance text with the default action and no
                // link.
                if(!StringUtil.equalsIgnoreCase(fl.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)){
                    tvnDistance.Action = TreeNodeSelectAction.Expand;
                    // Five fields: DistanceInquiry, account, fleet, year and month; the link
                    // points to MILEAGE/ProcessRequest with DisplayPage.DISTANCE.
                    grid_argument = ControllerConstants.DisplayPage.DistanceInquiry.ToString() + Constants.CmndStrSep +
                    model.AccountNo + Constants.CmndStrSep +
                    fl.FleetNbr + Constants.CmndStrSep +
                    item + Constants.CmndStrSep +
                    fleetMonth;

                    String buttonContent = @"<a onclick=""return openInquiryViewInModal(event,this,'" + AppResources.hdrDistanceInquiry + @"', 'divInquiryModal')"" href=""../../MILEAGE/ProcessRequest/" + ControllerConstants.DisplayPage.DISTANCE + "?id=" + _serviceUtil.getZenleVikForUrl(grid_argument) + @""">" + AppResources.lblDistance + "</a>";
                    tvnDistance.Text = buttonContent;
                    // Opened only when the request itself was a DistanceInquiry for this year and
                    // fleet.
                    if (StringUtil.equalsIgnoreCase(model.InquiryType, ControllerConstants.DisplayPage.DistanceInquiry.ToString()))
                    {
                        if (model.Year == item && model.FleetNbr == fl.getFleetNbr())
                        {
                            tvnDistance.ApplyClassToOpenNode = TreeViewVM.openClass;
                        }
                    }
                }
                

                tvnFleetNode.List.Add(tvnDistance);

                //fleet weight group
                TreeViewNode tvnWghtGrp = new TreeViewNode();
                tvnWghtGrp.Text = AppResources.tbWgtGroup;
                int weightGroupCount = 0;
                
                // historyrnum1, which is 1, and TotalFleetHistoryCount go in as start arguments,
                // the latter by reference, with page size subNodesCount, which is 10;
                // weightGroupCount is filled by reference and compared with the last RNUM below to
                // decide on a Next leaf.
                DataSet dsWghtGrp = _iWeightGroupQueryService.fetchWeightGroupForInquiryTree(model.AccountNo,
                    fl.getFleetNbr(), (short)item, historyrnum1, ref TotalFleetHistoryCount, subNodesCount, ref weightGroupCount);

                // Opening requires a WeightGroupInquiry request for this year and fleet and at
                // least one weight group.
                if (StringUtil.equalsIgnoreCase(model.InquiryType, ControllerConstants.DisplayPage.WeightGroupInquiry.ToString()) && weightGroupCount > 0)
                {
                    if (model.Year == item && model.FleetNbr == fl.getFleetNbr())
                    {
                        tvnWghtGrp.ApplyClassToOpenNode = TreeViewVM.openClass;
                    }
                }

                if (historyrnum1 > subNodesCount)
                {
                    TreeViewNode tvnPrev3 = new TreeViewNode();
                    string prev = AppResources.lblPrev;
                    int startIndex = historyrnum1 - 10;
                    tvnPrev3.treeViewNodeData = ControllerConstants.DisplayPage.WeightGroupInquiry.ToString() + Constants.CmndStrSep +
                                model.AccountNo.ToString() + Constants.CmndStrSep + "year" + Constants.CmndStrSep +
                                item.ToString() + Constants.CmndStrSep + "Fleet" + Constants.CmndStrSep +
                                fl.getFleetNbr().ToString() + Constants.CmndStrSep + "Month" + Constants.CmndStrSep +
                                fleetMonth.ToString() + Constants.CmndStrSep + "Supp" + Constants.CmndStrSep +
                                Constants.CmndStrSep + "StartIndex" + Constants.CmndStrSep +
                                startIndex.ToString() + Constants.CmndStrSep + "Tot" + Constants.CmndStrSep +
                                Convert.ToString(weightGroupCount);
                    string prevString = @"<a href=""javascript: insertNodes('" + tvnPrev3.treeViewNodeData + @"')"" >" + prev + "</a>";
                    tvnPrev3.Action = TreeNodeSelectAction.Expand;
                    tvnPrev3.Text = prevString;
                    tvnPrev3.List.Add(tvnPrev3);
                }
                // Shared by the weight group, vehicle and supplement loops below; each loop leaves
                // behind the last row number it read.
                int lastRowNumber = 0;
                foreach (DataRow dr2 in dsWghtGrp.Tables[0].Rows)
                {

                    string weightGroupString = AppResources.lblWeightGroupNo + " : " + dr2["WGT_GROUP_NBR"].ToString();

                    // Seven fields: WeightGroupInquiry, account, fleet, year, month, a single
                    // space, and the weight group number.
                    grid_argument = ControllerConstants.DisplayPage.WeightGroupInquiry.ToString() + Constants.CmndStrSep +
                    model.AccountNo + Constants.CmndStrSep +
                    fl.FleetNbr + Constants.CmndStrSep +
                    item + Constants.CmndStrSep +
                    fleetMonth + Constants.CmndStrSep +
                    " " + Constants.CmndStrSep +
                    dr2["WGT_GROUP_NBR"].ToString();

                    tvnWghtGrp.Action = TreeNodeSelectAction.Select;
                    TreeViewNode tvn2 = new TreeViewNode();

                    // Both branches link to the same WeightGroup page with the same argument; only
                    // the modal title differs, hdrWeightGroupSupplementBaseInquiry for that
                    // inquiry type and hdrWeightGroupInquiry otherwise.
                    if (StringUtil.equalsIgnoreCase(model.InquiryType, "WeightGroupSupplementBaseInquiry"))
                    {
                        button = @"<a onclick=""return openInquiryViewInModal(event,this, '" + AppResources.hdrWeightGroupSupplementBaseInquiry + @"', 'divInquiryModal')"" href=""../../WeightGroup/ProcessRequest/" + ControllerConstants.DisplayPage.WeightGroup + "?id=" + _serviceUtil.getZenleVikForUrl(grid_argument) + @""">" + weightGroupString + "</a>";

                    }
                    else
                    {
                        button = @"<a onclick=""return openInquiryViewInModal(event,this, '" + AppResources.hdrWeightGroupInquiry + @"', 'divInquiryModal')"" href=""../../WeightGroup/ProcessRequest/" + ControllerConstants.DisplayPage.WeightGroup + "?id=" + _serviceUtil.getZenleVikForUrl(grid_argument) + @""">" + weightGroupString + "</a>";

                    }
                    tvn2.Text = button;
                    tvn2.Action = TreeNodeSelectAction.Expand;
                    tvnWghtGrp.List.Add(tvn2);
                    // RNUM of the last row shown is kept for the Next test.
                    lastRowNumber = Convert.ToInt32(dr2["RNUM"]);
                }
                // Next appears while rows remain past the last one shown. Example:
                // weightGroupCount 25 with RNUM 1 to 10 returned gives lastRowNumber 10, so Next
                // carries StartIndex 11. With no rows returned lastRowNumber stays 0, so any
                // positive count still yields Next with StartIndex 1.
                if (lastRowNumber < weightGroupCount)
                {
                    TreeViewNode tvnNext = new TreeViewNode();
                    string next = AppResources.lblNext;
                    // Tagged layout parsed by insertNodes: type, account, then the tag and value
                    // pairs year, Fleet, Month, Supp, StartIndex and Tot, fourteen fields in all;
                    // here the Supp value is empty.
                    tvnNext.treeViewNodeData = ControllerConstants.DisplayPage.WeightGroupInquiry.ToString() + Constants.CmndStrSep +
                                model.AccountNo.ToString() + Constants.CmndStrSep + "year" + Constants.CmndStrSep +
                                item.ToString() + Constants.CmndStrSep + "Fleet" + Constants.CmndStrSep +
                                fl.getFleetNbr().ToString() + Constants.CmndStrSep + "Month" + Constants.CmndStrSep +
                                fleetMonth.ToString() + Constants.CmndStrSep + "Supp" + Constants.CmndStrSep +
                                "" + Constants.CmndStrSep + "StartIndex" + Constants.CmndStrSep +
                                (lastRowNumber + 1).ToString() + Constants.CmndStrSep + "Tot" + Constants.CmndStrSep +
                                Convert.ToString(weightGroupCount);
                    // The argument is embedded as written in the javascript: href that calls
                    // insertNodes.
                    string nextString = @"<a href=""javascript: insertNodes('" + tvnNext.treeViewNodeData + @"')"" >" + next + "</a>";
                    tvnNext.Action = TreeNodeSelectAction.Expand;
                    tvnNext.Text = nextString;
                    tvnWghtGrp.List.Add(tvnNext);
                }
                tvnFleetNode.List.Add(tvnWghtGrp);

                // fleet supplement
                TreeViewNode tvnSupplement = new TreeViewNode();
                tvnSupplement.Text = lblSupplement;
                // Opened for the vehicle and supplement inquiry types when the year and fleet
                // match.
                if (StringUtil.equalsIgnoreCaseOr(model.InquiryType, new[] { ControllerConstants.DisplayPage.VehicleInquiry.ToString(),
            ControllerConstants.DisplayPage.VehicleHistoryInquiry.ToString(),ControllerConstants.DisplayPage.reinstateAccountInquiryInquiry.ToString(),
             ControllerConstants.DisplayPage.SupplementHistoryInquiry.ToString(), ControllerConstants.DisplayPage.VehicleTransactionInquiry.ToString(),
             ControllerConstants.DisplayPage.SupplementInquiry.ToString()}))
                {
                    if (model.Year == item && model.FleetNbr == fl.getFleetNbr())
                    {
                        tvnSupplement.ApplyClassToOpenNode = TreeViewVM.openClass;
                    }
                }
                
                // model.SuppNbr seeds recordCount, which the supplement query takes by reference
                // with flag true and page size 10; whatever value the query leaves there drives
                // the Prev test below.
                int recordCount = model.SuppNbr;
                int suppCount = 0;
                DataSet dssupp2 = _iSupplementQueryService.fetchSupplementForInquiryTree(model.AccountNo, (int)fl.getFleetNbr(),
                    (int)(short)item, fleetMonth, ref recordCount, true, subNodesCount, ref suppCount);

                // Keeps the count from the query for the Tot fields and the closing Next test.
                int suppCountTemp = suppCount;

                // A null DataSet leaves the Supplement node empty; a DataSet with no rows still
                // gets any Prev or Next leaf its counts call for.
                if (dssupp2 != null)
                {
                    // Reset once before the loop; it goes by reference to each supplement's
                    // vehicle query, so each call starts from the value the previous call left.
                    historyrnum1 = 0;

                    // Uses >=, so a recordCount of exactly 10 already gets Prev; recordCount 20
                    // gives a Prev leaf with StartIndex 10.
                    if (recordCount >= subNodesCount)
                    {
                        TreeViewNode tvnPrev = new TreeViewNode();
                        string prev = AppResources.lblPrev;
                        int startIndex = recordCount - 10;
                        // SupplementExpand is the type insertNodes handles for supplement pages;
                        // Supp is the literal 0 and Tot is the saved supplement count.
                        tvnPrev.treeViewNodeData = "SupplementExpand" + Constants.CmndStrSep +
                        model.AccountNo.ToString() + Constants.CmndStrSep + "year" + Constants.CmndStrSep +
                        item.ToString() + Constants.CmndStrSep + "Fleet" + Constants.CmndStrSep +
                        fl.getFleetNbr().ToString() + Constants.CmndStrSep + "Month" + Constants.CmndStrSep +
                        fleetMonth.ToString() + Constants.CmndStrSep + "Supp" + Constants.CmndStrSep +
                        "0".ToString() + Constants.CmndStrSep + "StartIndex" + Constants.CmndStrSep +
                        startIndex.ToString() + Constants.CmndStrSep + "Tot" + Constants.CmndStrSep +
                        Convert.ToString(suppCountTemp);
                        string prevString = @"<a href=""javascript: insertNodes('" + tvnPrev.treeViewNodeData + @"')"" >" + prev + "</a>";
                        tvnPrev.Action = TreeNodeSelectAction.Expand;
                        tvnPrev.Text = prevString;
                        tvnSupplement.List.Add(tvnPrev);
                    }
                    foreach (DataRow dr3 in dssupp2.Tables[0].Rows)
                    {
                        // Each row needs a SUPPTYPE entry for its SUP_TYPE_IND, because TableE is
                        // read straight from the result.
                        CodeTableDto codeTableDto = _iCodeTableQueryService.getCodeTableDtoByCode("SUPPTYPE", dr3["SUP_TYPE_IND"].ToString());
                        String codeTableValue = codeTableDto.TableE;
                        // The label is the supplement number padded to three digits, the type
                        // indicator and the description; supplement 7 of type R shows as 007-R-
                        // followed by TableE.
                        string suppString = dr3["SUP_NBR"].ToString().PadLeft(3, '0') + "-" + dr3["SUP_TYPE_IND"]?.ToString() + "-" + codeTableValue;

                        // Seven fields: SupplementInquiry, account, fleet, year, supplement
                        // number, a single space and the month, so the month comes last here,
                        // whereas it is fifth in the weight group argument.
                        grid_argument = ControllerConstants.DisplayPage.SupplementInquiry.ToString() + Constants.CmndStrSep +
                    model.AccountNo + Constants.CmndStrSep +
                    fl.getFleetNbr() + Constants.CmndStrSep +
                    item + Constants.CmndStrSep +
                    dr3["SUP_NBR"]?.ToString() + Constants.CmndStrSep +
                    " " + Constants.CmndStrSep +
                    fleetMonth;

                        tvnSupplement.Action = TreeNodeSelectAction.Select;
                        TreeViewNode tvn3 = new TreeViewNode();

                        button = @"<a onclick=""return openInquiryViewInModal(event,this, '" + AppResources.hdrSupplementInquiry + @"', 'divInquiryModal')"" href=""../../Supplement/ProcessRequest/" + ControllerConstants.DisplayPage.SupplementInquiry + "?id=" + _serviceUtil.getZenleVikForUrl(grid_argument) + @""">" + suppString + "</a>";

                        tvn3.Text = button;
                        // From GetChildNodes, UnitNbr can be the text -1 that getTreeView writes
                        // when it had no unit, and that value is what the vehicle query receives.
                        string unitNbr = StringUtil.trimToEmpty(model.UnitNbr);

                        // Fetching Vehicle Details.
                        int trackingCount = 0;
                        // Fetches one page of vehicles for this supplement, with year, month and
                        // supplement number converted to short; historyrnum1 and trackingCount
                        // come back by reference and drive the Prev and Next leaves.
                        DataSet dsVechDetails = _iVehicleQueryService.fetchVehicleDetailsForInquiryTree(model.AccountNo,
                            fl.getFleetNbr(), Convert.ToInt16(item), Convert.ToInt16(fleetMonth),
                            Convert.ToInt16(dr3["SUP_NBR"].ToString()), unitNbr, ref historyrnum1, subNodesCount, ref trackingCount);
                        // The opening and the vehicle Prev leaf apply only to the vehicle inquiry
                        // types.
                        if (StringUtil.equalsIgnoreCaseOr(model.InquiryType, new[] { ControllerConstants.DisplayPage.VehicleInquiry.ToString(),
                ControllerConstants.DisplayPage.VehicleHistoryInquiry.ToString(), ControllerConstants.DisplayPage.reinstateAccountInquiryInquiry.ToString(),
                ControllerConstants.DisplayPage.VehicleTransactionInquiry.ToString() }))
                        {
                            // The supplement node opens only when it has vehicles and the year,
                            // fleet and supplement all match.
                            if (dsVechDetails.Tables[0].Rows.Count >= 1)
                            {
                                int suppNbr = Convert.ToInt32(dr3["SUP_NBR"].ToString());
                                if (model.Year == item && model.FleetNbr == fl.getFleetNbr() && model.SuppNbr == suppNbr)
                                {
                                    tvn3.ApplyClassToOpenNode = TreeViewVM.openClass;
                                }
                            }

                            // Example: historyrnum1 of 21 after the query gives a Prev leaf with
                            // StartIndex 11; a value of 10 or less gives none.
                            if (historyrnum1 > subNodesCount)
                            {
                                TreeViewNode tvnPrev3 = new TreeViewNode();
                                string prev = AppResources.lblPrev;
                                int startIndex = historyrnum1 - 10;
                                tvnPrev3.treeViewNodeData = ControllerConstants.DisplayPage.VehicleTransactionInquiry.ToString() + Constants.CmndStrSep +
                                    model.AccountNo.ToString() + Constants.CmndStrSep + "year" + Constants.CmndStrSep +
                                    item.ToString() + Constants.CmndStrSep + "Fleet" + Constants.CmndStrSep +
                                    fl.getFleetNbr().ToString() + Constants.CmndStrSep + "Month" + Constants.CmndStrSep +
                                    fleetMonth.ToString() + Constants.CmndStrSep + "Supp" + Constants.CmndStrSep +
                                    dr3["SUP_NBR"].ToString() + Constants.CmndStrSep + "StartIndex" + Constants.CmndStrSep +
                                    startIndex.ToString() + Constants.CmndStrSep + "Tot" + Constants.CmndStrSep +
                                    Convert.ToString(trackingCount);
                                string suppString2 = @"<a href=""javascript: insertNodes('" + tvnPrev3.treeViewNodeData + @"')"" >" + prev + "</a>";
                                tvnPrev3.Action = TreeNodeSelectAction.Expand;
                                tvnPrev3.Text = suppString2;
                                tvn3.List.Add(tvnPrev3);
                            }
                        }
                        foreach (DataRow dr4 in dsVechDetails.Tables[0].Rows)
                        {
                            tvn3.Action = TreeNodeSelectAction.Select;
                            TreeViewNode tvnVechDetails = new TreeViewNode();

                            // Seven fields: VehicleTransactionInquiry, account, fleet, month,
                            // year, supplement and vehicle id, with month before year, the order
                            // getTreeView reads for VehicleTransactionInquiry.
                            grid_argument = ControllerConstants.DisplayPage.VehicleTransactionInquiry.ToString() + Constants.CmndStrSep
                            + model.AccountNo + Constants.CmndStrSep + fl.getFleetNbr() + Constants.CmndStrSep +
                            fleetMonth + Constants.CmndStrSep + item + Constants.CmndStrSep + dr3["SUP_NBR"].ToString() + Constants.CmndStrSep +
                            dr4["VEH_ID"].ToString();
                            string vehString = AppResources.lblVeh + "-" + dr4["unit_nbr"]?.ToString();

                            button = @"<a onclick=""return openInquiryViewInModal(event,this, '" + AppResources.lblVehicleTransactionInquiry + @"', 'divInquiryModal')"" href=""../../VEHICLE/ProcessRequest/" + ControllerConstants.DisplayPage.VehicleTransaction + "?id=" + _serviceUtil.getZenleVikForUrl(grid_argument) + @""">" + vehString + "</a>";

                            tvnVechDetails.Action = TreeNodeSelectAction.Expand;
                            // A vehicle opens when year, fleet and supplement match and either the
                            // unit number text or the vehicle id matches, so a request that
                            // carries only one of the two still opens its vehicle.
                            if (model.Year == item && model.FleetNbr == fl.getFleetNbr() && model.SuppNbr == Convert.ToInt32(dr3["SUP_NBR"]) &&
                                (model.UnitNbr == Convert.ToString(dr4["unit_nbr"]) || model.vehId == Convert.ToInt32(dr4["VEH_ID"])))
                            {
                                tvnVechDetails.ApplyClassToOpenNode = TreeViewVM.openClass;
                            }
                            tvnVechDetails.Text = button;
                            tvn3.List.Add(tvnVechDetails);

                            // The vehicle result's row number is read from ROW1, not RNUM.
                            lastRowNumber = Convert.ToInt32(dr4["ROW1"]);
                        }
                        // When this supplement returned no vehicle rows, lastRowNumber still holds
                        // the previous supplement's ROW1, or the last weight group RNUM for the
                        // first supplement, and that value is what is compared with trackingCount.
                        if (lastRowNumber < trackingCount)
                        {
                            TreeViewNode tvnNext3 = new TreeViewNode();
                            string next = AppResources.lblNext;
                            tvnNext3.treeViewNodeData = ControllerConstants.DisplayPage.VehicleTransactionInquiry.ToString() + Constants.CmndStrSep +
                                model.AccountNo.ToString() + Constants.CmndStrSep + "year" + Constants.CmndStrSep +
                                item.ToString() + Constants.CmndStrSep + "Fleet" + Constants.CmndStrSep +
                                fl.getFleetNbr().ToString() + Constants.CmndStrSep + "Month" + Constants.CmndStrSep +
                                fleetMonth.ToString() + Constants.CmndStrSep + "Supp" + Constants.CmndStrSep +
                                dr3["SUP_NBR"].ToString() + Constants.CmndStrSep + "StartIndex" + Constants.CmndStrSep +
                                (lastRowNumber+1).ToString() + Constants.CmndStrSep + "Tot" + Constants.CmndStrSep +
                                Convert.ToString(trackingCount);
                            string vehString = @"<a href=""javascript: insertNodes('" + tvnNext3.treeViewNodeData + @"')"" >" + next + "</a>";
                            tvnNext3.Action = TreeNodeSelectAction.Expand;
                            tvnNext3.Text = vehString;
                            tvn3.List.Add(tvnNext3);
                        }

                        // Set after the vehicle leaves, so once the loop ends it holds the last
                        // supplement's ROW1 for the supplement Next test.
                        lastRowNumber = Convert.ToInt32(dr3["ROW1"]);
                        tvnSupplement.List.Add(tvn3);
                    }
                    // Example: suppCountTemp 15 with ROW1 1 to 10 returned gives Next with
                    // StartIndex 11 and Tot 15.
                    if (lastRowNumber < suppCountTemp)
                    {
                        TreeViewNode tvnNext2 = new TreeViewNode();
                        string next = AppResources.lblNext;
                        tvnNext2.treeViewNodeData = "SupplementExpand" + Constants.CmndStrSep +
                        model.AccountNo.ToString() + Constants.CmndStrSep + "year" + Constants.CmndStrSep +
                        item.ToString() + Constants.CmndStrSep + "Fleet" + Constants.CmndStrSep +
                        fl.getFleetNbr().ToString() + Constants.CmndStrSep + "Month" + Constants.CmndStrSep +
                        fleetMonth.ToString() + Constants.CmndStrSep + "Supp" + Constants.CmndStrSep +
                        "0".ToString() + Constants.CmndStrSep + "StartIndex" + Constants.CmndStrSep +
                        (lastRowNumber + 1).ToString() + Constants.CmndStrSep + "Tot" + Constants.CmndStrSep +
                        Convert.ToString(suppCountTemp);
                        string suppString = @"<a href=""javascript: insertNodes('" + tvnNext2.treeViewNodeData + @"')"" >" + next + "</a>";
                        tvnNext2.Action = TreeNodeSelectAction.Expand;
                        tvnNext2.Text = suppString;
                        tvnSupplement.List.Add(tvnNext2);
                    }

                }
                // Children of each fleet end in this order: Fleet History, Distance, Weight Group,
                // Supplement.
                tvnFleetNode.List.Add(tvnSupplement);
                tvnFleetLst.List.Add(tvnFleetNode);
            }

            return tvnFleetLst;
        }

        /// <summary>
        /// Rebuilds the Fleet List for year item of the account in grid_argument. The argument goes
        /// through getCelticDecrypted and is read in the nine-field order that getTreeView writes
        /// into WholeModel, so the two must change together; fewer than nine fields throws
        /// IndexOutOfRangeException. The one-node list is rendered through _TreeView with
        /// SubNodeCall set and returned as a JSON string.
        /// </summary>
        public ActionResult GetChildNodes(String grid_argument, int item)
        {
            List<TreeViewNode> lstTreeViewNode = new List<TreeViewNode>();
            TreeViewVM model = new TreeViewVM();
            // @grid_argument - model.AccountNo#fleetNbr#InquiryType#month#SuppNbr#unitNbr#vehId#WgtNbr#year
            char[] spearator = { Constants.CmndStrSep };
            String[] str = _serviceUtil.getCelticDecrypted(grid_argument).Split(Constants.CmndStrSep);
            model.AccountNo = StringUtil.ConvertToInt(str[0]);
            model.FleetNbr = StringUtil.ConvertToInt(str[1]);
            model.InquiryType = str[2].ToString();
            model.Month = StringUtil.ConvertToInt(str[3]);
            model.SuppNbr = StringUtil.ConvertToInt(str[4]);
            // Taken as is; getTreeView writes -1 here when it had no unit number.
            model.UnitNbr = str[5].ToString();
            model.vehId = StringUtil.ConvertToInt(str[6]);
            model.WgtNbr = StringUtil.ConvertToInt(str[7]);
            // The decoded year only decides which nodes open; the fleets listed are those of item.
            model.Year = StringUtil.ConvertToInt(str[8]);

            TreeViewNode fleetNode = new TreeViewNode();
            fleetNode = GetFleetListNode(model, item);
            lstTreeViewNode.Add(fleetNode);
            model.TreeView = lstTreeViewNode;
            model.SubNodeCall = true;
            JsonResult result = Json(_CoreUtil.RenderViewToString(this, "_TreeView", model, true));
            return result;
        }

        /// <summary>
        /// Returns one page of tree items as raw HTML inside a JSON object whose single property is
        /// one. args is split on Constants.CmndStrSep with no decoding and read in the tagged
        /// layout that the Prev/Next links write. The type selects weight groups, the vehicles of
        /// one supplement, or supplements with the first page of their vehicles, and each page can
        /// add Prev and Next items whose arguments call insertNodes again.
        /// </summary>
        public ActionResult insertNodes(String args)
        {

            TreeViewVM model = new TreeViewVM();
            string returnStr = string.Empty;
            try
            {
                int startIndex = 1;
                char[] spearator = { Constants.CmndStrSep };
                // All fourteen positions must exist even when a tag does not match; a mismatched
                // tag leaves that value at its default, such as startIndex 1 or recordCount 0.
                String[] str = args.Split(spearator);
                model.InquiryType = str[0];
                model.AccountNo = StringUtil.ConvertToInt(str[1]);
                if (str[2] == "year")
                {
                    model.Year = StringUtil.ConvertToInt(str[3]);
                }
                if (str[4] == "Fleet")
                {
                    model.FleetNbr = StringUtil.ConvertToInt(str[5]);
                }
                if (str[6] == "Month")
                {
                    model.Month = StringUtil.ConvertToInt(str[7]);
                }
                if (str[8] == "Supp")
                {
                    model.SuppNbr = StringUtil.ConvertToInt(str[9]);

                }
                if (str[10] == "StartIndex")
                {
                    startIndex = StringUtil.ConvertToInt(str[11]);

                }

                int recordCount = 0, subNodesCount = 10;
                if (str[12] == "Tot")
                {
                    recordCount = StringUtil.ConvertToInt(str[13]);

                }
                // External users of any role get an empty fragment when checkForServiceProvider
                // reports an error for this account, fleet and year; fleet and year are cast to
                // short for the call.
                if (!webContext.IsInternal && Constants.AppUtil.extractErrors(_webUserUtilityIRP.checkForServiceProvider(model.AccountNo, (short)model.FleetNbr, (short)model.Year, webContext.ToSessionContext())) != null)
                {
                    return Json(new { one = returnStr });
                }
                int lastRowNumber = 0;
                String unitNbr = "";
                int rNumCount = 0;

                // The type is compared with literal names through StringUtil.equalsIgnoreCase; a
                // type matching none of the three branches returns an empty fragment.
                if (StringUtil.equalsIgnoreCase(model.InquiryType, "WeightGroupInquiry"))
                {
                    // Example: a start of exactly 10 becomes 11, while 1 and 11 pass unchanged.
                    if (startIndex == subNodesCount)
                    {
                        startIndex = startIndex + 1;
                    }
                    // rNumCount is 0, and startIndex and recordCount go by reference, so the Prev
                    // test below sees the start value the query leaves.
                    DataSet dsWghtGrp = _iWeightGroupQueryService.fetchWeightGroupForInquiryTree(model.AccountNo, (short)model.FleetNbr,
                        Convert.ToInt16(model.Year), rNumCount, ref startIndex, 10, ref recordCount);
                   
                    // Example: a start of 11 after the query gives a Prev item pointing at
                    // StartIndex 1.
                    if (startIndex > subNodesCount)
                    {

                        // Prev and Next labels here are fixed HTML-escaped text, not
                        // AppResources.lblPrev and lblNext as in GetFleetListNode.
                        string prev = "&lt;&lt;Prev";
                        string suppExpandArgs = model.InquiryType + Constants.CmndStrSep +
                                    model.AccountNo.ToString() + Constants.CmndStrSep + "year" + Constants.CmndStrSep +
                                    model.Year.ToString() + Constants.CmndStrSep + "Fleet" + Constants.CmndStrSep +
                                    model.FleetNbr.ToString() + Constants.CmndStrSep + "Month" + Constants.CmndStrSep +
                                    model.Month.ToString() + Constants.CmndStrSep + "Supp" + Constants.CmndStrSep +
                                    model.SuppNbr.ToString() + Constants.CmndStrSep + "StartIndex" + Constants.CmndStrSep +
                                    (startIndex - 10).ToString() + Constants.CmndStrSep + "Tot" + Constants.CmndStrSep +
                                    Convert.ToString(recordCount);
                        string prevString = @"<a href=""javascript: insertNodes('" + suppExpandArgs + @"')"" >" + prev + "</a>";
                        // Prev and Next items carry their argument both in the span id and inside
                        // the link.
                        returnStr += "<li> <span class=\"leaf\" id=\"" + suppExpandArgs + "\">" + prevString + "</span>  </li>";
                    }
                    foreach (DataRow dr2 in dsWghtGrp.Tables[0].Rows)
                    {
                        TreeViewNode tvn2 = new TreeViewNode();
                        // Seven fields: type, account, fleet, year, month, supplement and weight
                        // group number; the sixth field is model.SuppNbr, where GetFleetListNode
                        // writes a single space.
                        string grid_argument2 = model.InquiryType + Constants.CmndStrSep +
                        model.AccountNo + Constants.CmndStrSep +
                        model.FleetNbr + Constants.CmndStrSep +
                        model.Year + Constants.CmndStrSep +
                        model.Month + Constants.CmndStrSep +
                        model.SuppNbr + Constants.CmndStrSep +
                        dr2["WGT_GROUP_NBR"].ToString();

                        string weightGroupString = AppResources.lblWeightGroupNo + " : " + dr2["WGT_GROUP_NBR"].ToString();

                        string button2 = @"<a onclick=""return openInquiryViewInModal(event,this, '" + AppResources.lblweightEnquiry + @"', 'divInquiryModal')"" href=""../../WeightGroup/ProcessRequest/" + ControllerConstants.DisplayPage.WeightGroup + "?id=" + _serviceUtil.getZenleVikForUrl(grid_argument2) + @""">" + weightGroupString + "</a>";

                        returnStr += "<li> <span class=\"leaf\">" + button2 + "</span>  </li>";
                        lastRowNumber = Convert.ToInt32(dr2["RNUM"]);

                    }
                    // Same rule as the first page: Next while the last RNUM is below recordCount,
                    // starting at the following row.
                    if (lastRowNumber < recordCount)
                    {
                        TreeViewNode tvnNext2 = new TreeViewNode();
                        string next2 = "Next&gt;&gt;";
                        string suppExpandArgs = model.InquiryType + Constants.CmndStrSep +
                                    model.AccountNo.ToString() + Constants.CmndStrSep + "year" + Constants.CmndStrSep +
                                    model.Year.ToString() + Constants.CmndStrSep + "Fleet" + Constants.CmndStrSep +
                                    model.FleetNbr.ToString() + Constants.CmndStrSep + "Month" + Constants.CmndStrSep +
                                    model.Month.ToString() + Constants.CmndStrSep + "Supp" + Constants.CmndStrSep +
                                    model.SuppNbr.ToString() + Constants.CmndStrSep + "StartIndex" + Constants.CmndStrSep +
                                    (lastRowNumber + 1).ToString() + Constants.CmndStrSep + "Tot" + Constants.CmndStrSep +
                                    Convert.ToString(recordCount);
                        string nextString2 = @"<a href=""javascript: insertNodes('" + suppExpandArgs + @"')"" >" + next2 + "</a>";
                        tvnNext2.Action = TreeNodeSelectAction.Expand;
                        returnStr += "<li class=\"last\"> <span class=\"leaf\" id=\"" + suppExpandArgs + "\">" + nextString2 + "</span>  </li>";
                    }
                }
                else if (StringUtil.equalsIgnoreCase(model.InquiryType, "VehicleTransactionInquiry"))
                {
                    // unitNbr is the empty string on this path, whereas GetFleetListNode passes
                    // model.UnitNbr to the same query.
                    DataSet DS = _iVehicleQueryService.fetchVehicleDetailsForInquiryTree(model.AccountNo, (short)model.FleetNbr,
                        Convert.ToInt16(model.Year), Convert.ToInt16(model.Month),
                        Convert.ToInt16(model.SuppNbr), unitNbr, ref startIndex, subNodesCount, ref recordCount);
                    
                    if (startIndex > subNodesCount)
                    {
                        string prev = "&lt;&lt;Prev";

                        string suppExpandArgs = model.InquiryType + Constants.CmndStrSep +
                                    model.AccountNo.ToString() + Constants.CmndStrSep + "year" + Constants.CmndStrSep +
                                    model.Year.ToString() + Constants.CmndStrSep + "Fleet" + Constants.CmndStrSep +
                                    model.FleetNbr.ToString() + Constants.CmndStrSep + "Month" + Constants.CmndStrSep +
                                    model.Month.ToString() + Constants.CmndStrSep + "Supp" + Constants.CmndStrSep +
                                    model.SuppNbr.ToString() + Constants.CmndStrSep + "StartIndex" + Constants.CmndStrSep +
                                    (startIndex - 10).ToString() + Constants.CmndStrSep + "Tot" + Constants.CmndStrSep +
                                    Convert.ToString(recordCount);
                        string prevString = @"<a href=""javascript: insertNodes('" + suppExpandArgs + @"')"" >" + prev + "</a>";
                        returnStr += "<li> <span class=\"leaf\" id=\"" + suppExpandArgs + "\">" + prevString + "</span>  </li>";

                    }
                    foreach (DataRow dr in DS.Tables[0].Rows)
                    {
                        TreeViewNode tvn2 = new TreeViewNode();
                        // Seven fields with month before year, in the same order as the vehicle
                        // links in GetFleetListNode.
                        string grid_argument2 = model.InquiryType + Constants.CmndStrSep +
                        model.AccountNo + Constants.CmndStrSep +
                        model.FleetNbr + Constants.CmndStrSep +
                        model.Month + Constants.CmndStrSep +
                        model.Year + Constants.CmndStrSep +
                        model.SuppNbr + Constants.CmndStrSep +
                        dr["VEH_ID"].ToString();

                        string weightGroupString = AppResources.lblVeh + "-" + dr["unit_nbr"]?.ToString();

                        String button2 = @"<a onclick=""return openInquiryViewInModal(event,this, '" + AppResources.lblVehicleTransactionInquiry + @"', 'divInquiryModal')"" href=""../../VEHICLE/ProcessRequest/" + ControllerConstants.DisplayPage.VehicleTransaction + "?id=" + _serviceUtil.getZenleVikForUrl(grid_argument2) + @""">" + weightGroupString + "</a>";

                        returnStr += "<li> <span class=\"leaf\">" + button2 + "</span>  </li>";
                        lastRowNumber = Convert.ToInt32(dr["ROW1"]);
                    }
                    if (lastRowNumber < recordCount)
                    {
                        TreeViewNode tvnNext3 = new TreeViewNode();
                        string next2 = "Next&gt;&gt;";

                        string suppExpandArgs = model.InquiryType + Constants.CmndStrSep +
                                    model.AccountNo.ToString() + Constants.CmndStrSep + "year" + Constants.CmndStrSep +
                                    model.Year.ToString() + Constants.CmndStrSep + "Fleet" + Constants.CmndStrSep +
                                    model.FleetNbr.ToString() + Constants.CmndStrSep + "Month" + Constants.CmndStrSep +
                                    model.Month.ToString() + Constants.CmndStrSep + "Supp" + Constants.CmndStrSep +
                                    model.SuppNbr.ToString() + Constants.CmndStrSep + "StartIndex" + Constants.CmndStrSep +
                                    (lastRowNumber + 1).ToString() + Constants.CmndStrSep + "Tot" + Constants.CmndStrSep +
                                    Convert.ToString(recordCount);
                        string nextString2 = @"<a href=""javascript: insertNodes('" + suppExpandArgs + @"')"" >" + next2 + "</a>";
                        tvnNext3.Action = TreeNodeSelectAction.Expand;
                        returnStr += "<li class=\"last\"> <span class=\"leaf\" id=\"" + suppExpandArgs + "\">" + nextString2 + "</span>  </li>";
                    }
                }
                else if (StringUtil.equalsIgnoreCase(model.InquiryType, "SupplementExpand"))
                {

                    // Passes flag false where GetFleetListNode passes true; startIndex and
                    // recordCount come back by reference.
                    DataSet dssupp = _iSupplementQueryService.fetchSupplementForInquiryTree(model.AccountNo, (int)(short)model.FleetNbr, (int)Convert.ToInt16(model.Year), (int)Convert.ToInt16(model.Month), ref startIndex, false, subNodesCount, ref recordCount);
                    // Uses >= like the first supplement page, so a returned start of 10 already
                    // shows Prev.
                    if (startIndex >= subNodesCount)
                    {
                        string prev = "&lt;&lt;Prev";
                        string suppExpandArgs = model.InquiryType + Constants.CmndStrSep +
                                    model.AccountNo.ToString() + Constants.CmndStrSep + "year" + Constants.CmndStrSep +
                                    model.Year.ToString() + Constants.CmndStrSep + "Fleet" + Constants.CmndStrSep +
                                    model.FleetNbr.ToString() + Constants.CmndStrSep + "Month" + Constants.CmndStrSep +
                                    model.Month.ToString() + Constants.CmndStrSep + "Supp" + Constants.CmndStrSep +
                                    model.SuppNbr.ToString() + Constants.CmndStrSep + "StartIndex" + Constants.CmndStrSep +
                                    (startIndex - 10).ToString() + Constants.CmndStrSep + "Tot" + Constants.CmndStrSep +
                                    Convert.ToString(recordCount);
                        string prevString = @"<a href=""javascript: insertNodes('" + suppExpandArgs + @"')"" >" + prev + "</a>";
                        returnStr += "<li> <span class=\"leaf\" id=\"" + suppExpandArgs + "\">" + prevString + "</span>  </li>";

                    }
                    String suppNextDetails = "";
                    foreach (DataRow dr2 in dssupp.Tables[0].Rows)
                    {
                        unitNbr = StringUtil.trimToEmpty(model.UnitNbr);
                        // Fetching Vehicle Details.
                        startIndex = 1;
                        // startIndex was just reset to 1 for each supplement, so every nested list
                        // starts at the first vehicle page; the supplement Prev item was already
                        // built from the earlier value.
                        int vechsubrecordcount = 0;
                        DataSet dsVechDetails = _iVehicleQueryService.fetchVehicleDetailsForInquiryTree(model.AccountNo,
                            (short)model.FleetNbr, Convert.ToInt16(model.Year), Convert.ToInt16(model.Month),
                            Convert.ToInt16(dr2["SUP_NBR"].ToString()), unitNbr, ref startIndex, subNodesCount, ref vechsubrecordcount);
                        // Supplements with vehicles are written as expandable folders with a hit
                        // area, the rest as leaves; both are followed by the same link, closing
                        // span and hidden nested ul, so every item has a nested list, empty for
                        // leaves.
                        if (dsVechDetails.Tables[0].Rows.Count > 0) {
                             returnStr += "<li class=\"expandable\"><div class=\"hitarea expandable-hitarea\"></div><span class=\"folder\">";
                        }else{
                            returnStr += "<li> <span class=\"leaf\" >";
                        }
                        
                         
                            CodeTableDto codeTableDto = _iCodeTableQueryService.getCodeTableDtoByCode("SUPPTYPE", dr2["SUP_TYPE_IND"].ToString());
                            String codeTableValue = codeTableDto.TableE;
                            string suppString2 = dr2["SUP_NBR"].ToString().PadLeft(3, '0') + "-" + dr2["SUP_TYPE_IND"]?.ToString() + "-" + codeTableValue;

                        // Same seven-field layout as the supplement link in GetFleetListNode, with
                        // the month last.
                        suppNextDetails = ControllerConstants.DisplayPage.SupplementInquiry.ToString() + Constants.CmndStrSep +
                            model.AccountNo + Constants.CmndStrSep +
                            model.FleetNbr + Constants.CmndStrSep +
                            model.Year + Constants.CmndStrSep +
                            dr2["SUP_NBR"]?.ToString() + Constants.CmndStrSep +
                            " " + Constants.CmndStrSep +
                            model.Month;

                        returnStr += @"<a onclick=""return openInquiryViewInModal(event,this, '" + AppResources.hdrSupplementInquiry + @"', 'divInquiryModal')"" href=""../../Supplement/ProcessRequest/" + ControllerConstants.DisplayPage.SupplementInquiry + "?id=" + _serviceUtil.getZenleVikForUrl(suppNextDetails) + @""">" + suppString2 + "</a>";

                        returnStr += "</span> <ul style=\"display: none;\">";

                        if (StringUtil.equalsIgnoreCaseOr(model.InquiryType, new[] { ControllerConstants.DisplayPage.VehicleInquiry.ToString(),
                ControllerConstants.DisplayPage.VehicleHistoryInquiry.ToString(),
                ControllerConstants.DisplayPage.reinstateAccountInquiryInquiry.ToString(), ControllerConstants.DisplayPage.VehicleTransactionInquiry.ToString() }))
                        {
                            if (startIndex > subNodesCount)
                            {
                                TreeViewNode tvnPrev3 = new TreeViewNode();
                                string prev = "&lt;&lt;Prev";
                                string vehExpandArgs = "VehicleTransactionInquiry" + Constants.CmndStrSep +
                                    model.AccountNo.ToString() + Constants.CmndStrSep + "year" + Constants.CmndStrSep +
                                    model.Year.ToString() + Constants.CmndStrSep + "Fleet" + Constants.CmndStrSep +
                                    model.FleetNbr.ToString() + Constants.CmndStrSep + "Month" + Constants.CmndStrSep +
                                    model.Month.ToString() + Constants.CmndStrSep + "Supp" + Constants.CmndStrSep +
                                    model.SuppNbr.ToString() + Constants.CmndStrSep + "StartIndex" + Constants.CmndStrSep +
                                    (startIndex - 10).ToString() + Constants.CmndStrSep + "Tot" + Constants.CmndStrSep +
                                    Convert.ToString(vechsubrecordcount);
                                string suppString = @"<a href=""javascript: insertNodes('" + vehExpandArgs + @"')"" >" + prev + "</a>";
                                returnStr += "<li> <span class=\"leaf\" id=\"" + vehExpandArgs + "\">" + suppString + "</span>  </li>";
                            }
                        }
                        foreach (DataRow dr4 in dsVechDetails.Tables[0].Rows)
                        {
                            // Vehicle arguments use the literal VehicleTransactionInquiry type and
                            // the row's SUP_NBR rather than model.SuppNbr.
                            string grid_argument5 = "VehicleTransactionInquiry" + Constants.CmndStrSep
                            + model.AccountNo + Constants.CmndStrSep + model.FleetNbr + Constants.CmndStrSep +
                            model.Month + Constants.CmndStrSep + model.Year + Constants.CmndStrSep + Convert.ToInt16(dr2["SUP_NBR"].ToString()) + Constants.CmndStrSep +
                            dr4["VEH_ID"].ToString();
                            string vehString = AppResources.lblVeh + "-" + dr4["unit_nbr"]?.ToString();

                            String button6 = @"<a onclick=""return openInquiryViewInModal(event,this, '" + AppResources.lblVehicleTransactionInquiry + @"', 'divInquiryModal')"" href=""../../VEHICLE/ProcessRequest/" + ControllerConstants.DisplayPage.VehicleTransaction + "?id=" + _serviceUtil.getZenleVikForUrl(grid_argument5) + @""">" + vehString + "</a>";

                            returnStr += "<li> <span class=\"leaf\">" + button6 + "</span>  </li>";
                            // Carries over between supplements; a supplement without vehicles
                            // compares the previous ROW1 with its own vechsubrecordcount.
                            lastRowNumber = Convert.ToInt32(dr4["ROW1"]);
                        }
                        if (lastRowNumber < vechsubrecordcount)
                        {
                            TreeViewNode tvnNext3 = new TreeViewNode();
                            string next2 = "Next&gt;&gt;";
                            string vehExpandArgs = "VehicleTransactionInquiry" + Constants.CmndStrSep +
                                model.AccountNo.ToString() + Constants.CmndStrSep + "year" + Constants.CmndStrSep +
                                model.Year.ToString() + Constants.CmndStrSep + "Fleet" + Constants.CmndStrSep +
                                model.FleetNbr.ToString() + Constants.CmndStrSep + "Month" + Constants.CmndStrSep +
                                model.Month.ToString() + Constants.CmndStrSep + "Supp" + Constants.CmndStrSep +
                                dr2["SUP_NBR"].ToString() + Constants.CmndStrSep + "StartIndex" + Constants.CmndStrSep +
                                (lastRowNumber + 1).ToString() + Constants.CmndStrSep + "Tot" + Constants.CmndStrSep +
                                Convert.ToString(recordCount);
                            string suppString = @"<a href=""javascript: insertNodes('" + vehExpandArgs + @"')"" >" + next2 + "</a>";
                            tvnNext3.Action = TreeNodeSelectAction.Expand;
                            returnStr += "<li class=\"last\"> <span class=\"leaf\" id=\"" + vehExpandArgs + "\">" + suppString + "</span>  </li>";
                        }
                        // Closes the nested list and the supplement item opened above; these must
                        // stay paired with the opening tags.
                        returnStr += "</ul>";
                        returnStr += "</li>";
                        // ROW1 of the supplement row, used by the closing Next test.
                        lastRowNumber = Convert.ToInt32(dr2["ROW1"]);
                    }
                    // Example: recordCount 25 with a last supplement ROW1 of 20 gives Next with
                    // StartIndex 21.
                    if (lastRowNumber < recordCount)
                    {
                        TreeViewNode tvnNext4 = new TreeViewNode();
                        string next2 = "Next&gt;&gt;";
                        string suppExpandArgs = model.InquiryType + Constants.CmndStrSep +
                                    model.AccountNo.ToString() + Constants.CmndStrSep + "year" + Constants.CmndStrSep +
                                    model.Year.ToString() + Constants.CmndStrSep + "Fleet" + Constants.CmndStrSep +
                                    model.FleetNbr.ToString() + Constants.CmndStrSep + "Month" + Constants.CmndStrSep +
                                    model.Month.ToString() + Constants.CmndStrSep + "Supp" + Constants.CmndStrSep +
                                    model.SuppNbr.ToString() + Constants.CmndStrSep + "StartIndex" + Constants.CmndStrSep +
                                    (lastRowNumber + 1).ToString() + Constants.CmndStrSep + "Tot" + Constants.CmndStrSep +
                                    Convert.ToString(recordCount);
                        string suppString = @"<a href=""javascript: insertNodes('" + suppExpandArgs + @"')"" >" + next2 + "</a>";
                        tvnNext4.Action = TreeNodeSelectAction.Expand;
                        returnStr += "<li class=\"last\"> <span class=\"leaf\" id=\"" + suppExpandArgs + "\">" + suppString + "</span>  </li>";
                    }

                }
            }
            catch (Exception e)
            {
                // Any failure, including an args string with too few fields, is rethrown as a
                // plain Exception with the caught exception's text appended to the message.
                throw new Exception("Exception in Enterprise_ClientInquiry : ShowTreeView" + e);
            }
            // The early service-provider return and the normal path both return this shape, with
            // the HTML in property one.
            var one = new { one = returnStr };

            return Json(one);
        }
        #endregion
    }
}
