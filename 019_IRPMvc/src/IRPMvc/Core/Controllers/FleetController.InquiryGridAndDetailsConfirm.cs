/*
 * Loads fleet search results and one fleet's details for the inquiry screens. BindGridandTree and
 * getFleetListForEnq both query _iFleetQueryService.getDsFleetDtoFor and read only the first table
 * of the returned DataSet: the first fills FleetModel.FleetList, and the second returns a paged
 * JSON grid that GetResultofFleetInqGrid builds. Grid rows carry a link token built from the fleet
 * key fields joined by CmndStrSep. FleetDetailsConfirm_Load splits a matching "id" query value
 * back into those fields, then filFleetInqiry loads the current and previous records so that
 * changed fields can be highlighted. FleetDetailsConfirm runs that load before it renders the
 * Fleet view.
 */
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using System.Web;
using Utility.Core.MVC;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using Utility.Core.Models;
using Utility.Core.Models.Fleet;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Interface;
using Utility.Standard.Dto.IRP;
using Utility.Core.Util;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Newtonsoft.Json.Linq;
using Microsoft.AspNetCore.Mvc.ViewComponents;
using Microsoft.AspNetCore.Localization;
using Microsoft.CSharp.RuntimeBinder;
using Utility.Standard.Dto.Enterprise;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;

namespace IRPMvc.Core.Controllers
{
	public partial class FleetController : BaseController
	{
        [NonAction]
        private void BindGridandTree(FleetModel FleetModel)
        {
            // Each filter that is absent becomes -1 (or an empty string for names) before it goes
            // to the query. Fleet number and expiry year also fall back to -1 here, while
            // getFleetListForEnq uses 0 for them.
            int accountNo = (FleetModel.AccountNo != null ? Convert.ToInt32(FleetModel.AccountNo) : -1);
            Int16 fltNo = (FleetModel.FleetNbr == null ? Convert.ToInt16(-1) : Convert.ToInt16(FleetModel.FleetNbr));
            Int16 fltExpYr = (FleetModel.FltExpYear == null ? Convert.ToInt16(-1) : Convert.ToInt16(FleetModel.FltExpYear));
            int tin = FleetModel.TinNbr != null ? Convert.ToInt32(FleetModel.TinNbr) : -1;
            int usdotNbr = FleetModel.UsdotNbr != null ? Convert.ToInt32(FleetModel.UsdotNbr) : -1;
            int ParentRin = FleetModel.ParentRin != null ? Convert.ToInt32(FleetModel.ParentRin) : -1;
            String nameLastName = StringUtil.isNotBlank(FleetModel.RegistrantName) ? FleetModel.RegistrantName.Trim() : String.Empty;
            // The trimmed DBA goes in the same argument position that getFleetListForEnq fills
            // with the DBA filter, even though the local is named firstName.
            String firstName = StringUtil.isNotBlank(FleetModel.DBA) ? FleetModel.DBA.Trim() : String.Empty;


            // Only the first page is requested, with a page size of BlockSize, sorted ascending by
            // ACCOUNT_NBR; totalRecs is filled by reference.
            int pageNo = 1;
            var PageSizeValue = Constants.UtilSettings.BlockSize;
            var recordsPerPage = PageSizeValue;
            System.Data.DataSet dt = null;
            int totalRecs = -1;
            dt = _iFleetQueryService.getDsFleetDtoFor(accountNo, tin, ParentRin, fltNo,
                                                      fltExpYr, firstName, string.Empty, string.Empty, pageNo,
                                                      "ACCOUNT_NBR", SortDirection.Ascending, recordsPerPage, ref totalRecs, nameLastName, false);
            // The grid flag is set before the result is checked, so it is true even when no rows
            // come back.
            FleetModel.isDisplayFlGrid = true;

            for (int i = 0; i < dt.Tables.Count; i++)
            {
                if (dt.Tables[0].Rows.Count > 0)
                {
                    List<TreeViewNode> treeNodes = new List<TreeViewNode>();

                    // A tree view is built only when the search matches exactly one account row.
                    if (dt.Tables[0].Rows.Count == 1)
                    {
                        int acNo = Convert.ToInt32(dt.Tables[0].Rows[0]["ACCOUNT_NBR"].ToString());
                        string legalName = dt.Tables[0].Rows[0]["REGISTRANT_NAME"].ToString();
                        treeNodes = ShowTreeView(acNo, legalName, FleetModel);
                        FleetModel.TreeView = treeNodes;
                    }


                    // FleetList is replaced only when rows exist; with zero rows the model keeps
                    // whatever list it already had.
                    FleetModel.FleetList = new List<FleetDto>();
                    FleetDto fleetDto = null;

                    foreach (DataRow dr in dt.Tables[0].Rows)
                    {
                        fleetDto = new FleetDto();
                        fleetDto.AccountNbr = Convert.ToInt32(dr["ACCOUNT_NBR"]);
                        fleetDto.FleetNbr = Convert.ToInt16(dr["FL_NBR"]);
                        fleetDto.FltExpYear = Convert.ToInt16(dr["FL_EXP_CCYY"]);
                        fleetDto.FltExpMonth = Convert.ToInt16(dr["FL_EXP_MM"]);
                        fleetDto.RegistrantName = dr["REGISTRANT_NAME"].ToString();
                        fleetDto.DBA = dr["FL_DBA_NAME"].ToString();
                        fleetDto.TinNbr = Convert.ToInt32(dr["TIN"]);
                        // The USDOT value is padded to nine digits and then parsed back to an int,
                        // so the stored number has no leading zeros.
                        fleetDto.UsdotNbr = Convert.ToInt32(dr["USDOT_NBR"].ToString().PadLeft(9,'0'));
                        FleetModel.FleetList.Add(fleetDto);
                    }
                }
            }
        }

        [NonAction]
        public List<TreeViewNode> ShowTreeView(int acNo, string legalName, FleetModel model)
        {
            List<TreeViewNode> treeNodes = new List<TreeViewNode>();
            try
            {
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in Enterprise_ClientInquiry : ShowTreeView" + ex);
            }
            return treeNodes;

        }

        #region Grid related code.
        public ActionResult getFleetListForEnq(JQueryDataTableParamModel param)
        {
            FleetModel FleetModel = new FleetModel();
            // Binds posted form and query values into the model, blocking until binding finishes,
            // before the filters are read from it.
            TryUpdateModelAsync(FleetModel).Wait();

            int accountNo = FleetModel.AccountNo != null ? Convert.ToInt32(FleetModel.AccountNo) : -1;
            // An empty fleet number or a null expiry year becomes 0 here rather than the -1 used
            // by BindGridandTree.
            Int16 fltNo = string.IsNullOrEmpty(FleetModel.FleetNbr) ? Convert.ToInt16(0) : Convert.ToInt16(FleetModel.FleetNbr);
            Int16 fltExpYr = FleetModel.FltExpYear == null ? Convert.ToInt16(0) : Convert.ToInt16(FleetModel.FltExpYear);
            int tin = FleetModel.TinNbr == null ? -1 : Convert.ToInt32(FleetModel.TinNbr);
            String nameLastName = FleetModel.RegistrantName != null ? FleetModel.RegistrantName.Trim() : "";
            String firstName = FleetModel.FirstName != null ? FleetModel.FirstName.Trim() : "";
            String lastName = FleetModel.LastName != null ? FleetModel.LastName.Trim() : "";
            int cvor = FleetModel.FlCvor == null ? -1 : Convert.ToInt32(FleetModel.FlCvor);
            string DBA = FleetModel.DBA != null ? FleetModel.DBA : string.Empty;
            int srRowcount = -1;
            SortDirection sortOrder = SortDirection.Descending;
            string sortExpression = string.Empty;
            // Candidate sort column names for the grid; they are handed to
            // _CoreUtil.getSortExpressionsForDataTable together with the request, and ACCOUNT_NBR
            // is used whenever that yields a blank expression.
            string[] getSortColumns = { "ACCOUNT_NBR", "FL_NBR", "FL_EXP_CCYY", "NAME",
                                      "FL_DBA_NAME", "FL_CARRIER_TYPE_IND", "FL_CVOR","TIN"};
            _CoreUtil.getSortExpressionsForDataTable(Request, param, getSortColumns, out sortExpression, out sortOrder);
            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "ACCOUNT_NBR";
            }
            System.Data.DataSet dt = null;
            dt = _iFleetQueryService.getDsFleetDtoFor(accountNo, tin, cvor, fltNo,
                                                      fltExpYr, DBA, firstName, lastName,
                                                      param.iDisplayStart / Constants.UtilSettings.BlockSize + 1,
                                                      sortExpression, sortOrder, param.iDisplayLength, ref srRowcount, nameLastName, false);

            var cmndStrSep = Utility.Standard.Util.Constants.CmndStrSep;
            // The extra load path stays empty unless exactly one row matches, so the client
            // receives a direct link only for a single hit.
            string welvidexAdd = string.Empty;
            if (dt.Tables[0].Rows.Count == 1)
            {
                // The token is built from the page name followed by account, fleet, expiry year,
                // expiry month, registrant, name, TIN and padded USDOT, each followed by
                // CmndStrSep; FleetDetailsConfirm_Load reads fields 1 to 5 of this layout.
                welvidexAdd = _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.FleetInquiry.ToString() + cmndStrSep
                         + dt.Tables[0].Rows[0]["ACCOUNT_NBR"] + cmndStrSep
                         + dt.Tables[0].Rows[0]["FL_NBR"] + cmndStrSep
                         + dt.Tables[0].Rows[0]["Fl_EXP_CCYY"] + cmndStrSep
                         + dt.Tables[0].Rows[0]["FL_EXP_MM"] + cmndStrSep
                         + dt.Tables[0].Rows[0]["REGISTRANT_NAME"] + cmndStrSep
                         + dt.Tables[0].Rows[0]["NAME"] + cmndStrSep + dt.Tables[0].Rows[0]["TIN"] + cmndStrSep + dt.Tables[0].Rows[0]["USDOT_NBR"].ToString().PadLeft(9,'0') + cmndStrSep);
            }

            var lstResult = GetResultofFleetInqGrid(dt);
            // iTotalRecords and iTotalDisplayRecords both use the count returned by the query.
            // PageThresholdReached is true when that count exceeds CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = srRowcount,
                iTotalDisplayRecords = srRowcount,
                aaData = lstResult,
                PageThresholdReached = srRowcount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS),
                xtraLoadPath = HttpUtility.UrlDecode(welvidexAdd)
            });
        }

        /// <summary>
        /// Turns each row of the first table into a ten-string array in grid column order. The
        /// cells are a blank first cell, account, fleet, expiry, registrant, DBA, carrier type,
        /// CVOR, TIN and the row's link token.
        /// </summary>
        private List<string[]> GetResultofFleetInqGrid(DataSet dt)
        {
            List<string[]> listResult = new List<string[]>();
            var cmndStrSep = Utility.Standard.Util.Constants.CmndStrSep;
            int colcount = dt.Tables[0].Columns.Count;
            int rowcount = dt.Tables[0].Rows.Count;
            for (int i = 0; i < rowcount; i++)
            {
                string hidden = "";
                // Appending an empty string turns a null or DBNull carrier type into "" before
                // ToUpper is called.
                hidden = dt.Tables[0].Rows[i]["FL_CARRIER_TYPE_IND"] + string.Empty;
                List<string> listString = new List<string>();
                listString.Add(string.Empty);
                listString.Add(dt.Tables[0].Rows[i]["ACCOUNT_NBR"] + string.Empty);
                // The fleet number is zero-padded to three characters, for example 7 becomes
                // "007".
                listString.Add(dt.Tables[0].Rows[i]["FL_NBR"].ToString().PadLeft(3, '0') + string.Empty);
                // Expiry is shown as year, slash, two-digit month; a month of 3 is written as
                // "03".
                listString.Add(dt.Tables[0].Rows[i]["FL_EXP_CCYY"] + "/" + Convert.ToInt32(dt.Tables[0].Rows[i]["FL_EXP_MM"]).ToString("00") + string.Empty);
                listString.Add(dt.Tables[0].Rows[i]["REGISTRANT_NAME"] + string.Empty);
                listString.Add(dt.Tables[0].Rows[i]["FL_DBA_NAME"] + string.Empty);
                // A CVOR of "0" is shown as a blank cell, and TIN follows the same rule below.
                string FlCvorVar = dt.Tables[0].Rows[i]["FL_CVOR"].ToString() == "0" ? string.Empty : dt.Tables[0].Rows[i]["FL_CVOR"].ToString();
                listString.Add(hidden.ToUpper());
                listString.Add(FlCvorVar);
                listString.Add(dt.Tables[0].Rows[i]["TIN"].ToString() == "0" ? string.Empty : dt.Tables[0].Rows[i]["TIN"].ToString());
                // Per-row link token with the same field layout as the single-row token in
                // getFleetListForEnq, so the details page can parse any row's link the same way.
                listString.Add(_serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.FleetInquiry.ToString() + cmndStrSep +
                    dt.Tables[0].Rows[i]["ACCOUNT_NBR"] + cmndStrSep +
                    dt.Tables[0].Rows[i]["FL_NBR"] + cmndStrSep +
                    dt.Tables[0].Rows[i]["FL_EXP_CCYY"] + cmndStrSep +
                    dt.Tables[0].Rows[i]["FL_EXP_MM"] + cmndStrSep +
                    dt.Tables[0].Rows[i]["REGISTRANT_NAME"] + cmndStrSep +
                    dt.Tables[0].Rows[i]["NAME"] + cmndStrSep + dt.Tables[0].Rows[i]["TIN"] + cmndStrSep + dt.Tables[0].Rows[i]["USDOT_NBR"].ToString().PadLeft(9,'0') + cmndStrSep));
                listResult.Add(listString.ToArray());
            }
            return listResult;
        }
        #endregion

        #region Fleet Details Confirm
        [NonAction]
        public ActionResult FleetDetailsConfirm(FleetModel FleetModel)
        {
            // IrpFunction is set here first, but FleetDetailsConfirm_Load overwrites it when a
            // valid id query value is present.
            FleetModel.IrpFunction = webContext.IrpFunction.ToString();
            FleetModel.isOverridenAddrFlag = true;
            FleetDetailsConfirm_Load(FleetModel);


            // Only the first three addresses get their zip converted, each by its own jurisdiction
            // and only when its zip is not null.
            if (FleetModel.Addressess.Count > 0)
            {
                if (FleetModel.Addressess[0].Zip != null)
                {
                    FleetModel.Addressess[0].Zip = Constants.AppUtil.convertZipCode(FleetModel.Addressess[0].Zip, FleetModel.Addressess[0].Jur);
                }
                if (FleetModel.Addressess.Count > 1 && FleetModel.Addressess[1].Zip != null)
                {
                    FleetModel.Addressess[1].Zip = Constants.AppUtil.convertZipCode(FleetModel.Addressess[1].Zip, FleetModel.Addressess[1].Jur);
                }
                if (FleetModel.Addressess.Count > 2 && FleetModel.Addressess[2].Zip != null)
                {
                    FleetModel.Addressess[2].Zip = Constants.AppUtil.convertZipCode(FleetModel.Addressess[2].Zip, FleetModel.Addressess[2].Jur);
                }
            }
            // The full user id goes to ViewBag before the model's copy is truncated, so the view
            // has both forms.
            ViewBag.LastUpdateUserId = FleetModel.LastUpdatedUserId;
            FleetModel.LastUpdatedUserId = Constants.AppUtil.TruncatedUserId(FleetModel.LastUpdatedUserId);
            return View(ControllerConstants.DisplayPage.Fleet.ToString(), FleetModel);

        }


        public void FleetDetailsConfirm_Load(FleetModel FleetModel)
        {
            // The id query value, when present, carries the key of the fleet to show in the
            // CmndStrSep layout built by the grid code.
            string Id = Utility.Standard.Util.Constants.AppUtil.getQueryStringValue("id");
            string Search = Utility.Standard.Util.Constants.AppUtil.getQueryStringValue("search"); ;
            FleetModel.isFleetInquiry = true;
            // Request binding runs before the id is parsed, so the account, fleet and expiry
            // values taken from the id replace any bound values.
            TryUpdateModelAsync(FleetModel).Wait();

            if (StringUtil.isNotBlank(Id))
            {
                // The id is HTML-decoded, passed to getCelticDecryptionForUrl, and the result is
                // split on CmndStrSep with empty entries kept so that field positions stay fixed.
                string dEncMessage = _serviceUtil.getCelticDecryptionForUrl(HttpUtility.HtmlDecode(Id));
                string[] searchQueryStrings = dEncMessage.Split(Utility.Standard.Util.Constants.CmndStrSep, StringSplitOptions.None);
                if (searchQueryStrings != null && searchQueryStrings.Length > 0)
                {
                    // Fields 1 to 4 are read whenever the split yields any entries. The fleet
                    // number is re-padded to three digits, for example 5 becomes "005".
                    FleetModel.AccountNo = StringUtil.ConvertToInt(searchQueryStrings[1]);
                    FleetModel.FleetNbr = StringUtil.ConvertToInt(searchQueryStrings[2]).ToString("000");
                    FleetModel.FltExpYear = StringUtil.ConvertToShort(searchQueryStrings[3]);
                    FleetModel.FltExpMonth = StringUtil.ConvertToShort(searchQueryStrings[4]);

                    // A first field equal to "Fleet History", ignoring case, selects the history
                    // lookup, which also needs field 5 as Name2. Any other first field loads the
                    // current fleet record.
                    if (StringUtil.equalsIgnoreCase(searchQueryStrings[0], "Fleet History"))
                    {
                        FleetModel.Name2 = searchQueryStrings[5];
                        filFleetInqiry(FleetModel, true);
                        FleetModel.IrpFunction = "Fleet History Inquiry";
                    }
                    else
                    {
                        filFleetInqiry(FleetModel, false);
                        FleetModel.IrpFunction = ControllerConstants.DisplayPage.FleetInquiry.ToString();
                    }

                }



            }

        }
        #endregion

        #region Methods
        /// <summary>
        /// Loads the record to display plus an earlier record, binds both into models and compares
        /// them. The CAN is looked up from the account number and used to fetch the client for the
        /// current record.
        /// </summary>
        public void filFleetInqiry(FleetModel FleetModel, bool isHistory)
        {
            Utility.Standard.Dto.IRP.FleetDto FleetDto = new FleetDto();
            FleetHistDto FleetHistDto = null;
            FleetHistDto PreviousFleetHistDto = null;
            EntClientDto EntClientDto = null;
            EntClientDto PreviousEntClientDto = null;
            FleetModel PreviousFleetModel = null;

            int CAN = _iAccountQueryService.getCan(StringUtil.ConvertToInt(FleetModel.AccountNo));

            if (isHistory)
            {
                // History mode fetches the history row matching Name2. It then uses that row's
                // FleetServiseTs to fetch the preceding history row and that row's AccountNumber
                // to fetch its client.
                FleetHistDto = _iFleetQueryService.getFleetHistryforInquiry(StringUtil.ConvertToInt(FleetModel.AccountNo),
                    Convert.ToInt16(FleetModel.FleetNbr), Convert.ToInt16(FleetModel.FltExpYear), Convert.ToInt16(FleetModel.FltExpMonth), FleetModel.Name2);

                EntClientDto = _iCustomerQueryService.getEntClientDtoByCan(CAN);

                if (FleetHistDto != null) PreviousFleetHistDto = _iFleetQueryService.getFleetHistryforInquiryByFlSrvcTs(StringUtil.ConvertToInt(FleetModel.AccountNo), Convert.ToInt16(FleetModel.FleetNbr), Convert.ToInt16(FleetModel.FltExpYear), Convert.ToInt16(FleetModel.FltExpMonth), FleetHistDto.FleetServiseTs);   
                if(FleetHistDto!=null) PreviousEntClientDto = _iCustomerQueryService.getEntClientDtoByCan(FleetHistDto.AccountNumber);
            }
            else
            {
                // Current mode reads the live fleet record. Its comparison record is the history
                // row returned when no timestamp is passed, and that row's client is loaded
                // through its AccountNumber.
                FleetDto = _iFleetQueryService.fetchFleetDto(StringUtil.ConvertToInt(FleetModel.AccountNo),
                    Convert.ToInt16(FleetModel.FleetNbr), Convert.ToInt16(FleetModel.FltExpYear), Convert.ToInt16(FleetModel.FltExpMonth));

                EntClientDto = _iCustomerQueryService.getEntClientDtoByCan(CAN);

                FleetHistDto = _iFleetQueryService.getFleetHistryforInquiryByFlSrvcTs(StringUtil.ConvertToInt(FleetModel.AccountNo), Convert.ToInt16(FleetModel.FleetNbr), Convert.ToInt16(FleetModel.FltExpYear), Convert.ToInt16(FleetModel.FltExpMonth), null);
                if (FleetHistDto != null) PreviousEntClientDto = _iCustomerQueryService.getEntClientDtoByCan(FleetHistDto.AccountNumber);
            }

            if (isHistory)
            {
                bindFleetDtoFleetModelInquiry(FleetModel, FleetHistDto, EntClientDto);
                // The previous model is built only when both the earlier fleet record and its
                // client were found; otherwise no comparison happens.
                if (PreviousFleetHistDto != null && PreviousEntClientDto != null)
                {
                    PreviousFleetModel = new FleetModel();
                    bindFleetDtoFleetModelInquiry(PreviousFleetModel, PreviousFleetHistDto, PreviousEntClientDto);
                }
            }
            else
            {
                bindFleetDtoFleetModelInquiry(FleetModel, FleetDto, EntClientDto);
                if (FleetHistDto != null && PreviousEntClientDto != null)
                {
                    PreviousFleetModel = new FleetModel();
                    bindFleetDtoFleetModelInquiry(PreviousFleetModel, FleetHistDto, PreviousEntClientDto);
                }
            }

            // Comparison runs before highlightedProperties is handed to the model, and both steps
            // are skipped when there is no previous model.
            if (FleetModel != null && PreviousFleetModel != null)
            {
                CompareModelsForHighlightFields(FleetModel, PreviousFleetModel);
                FleetModel.setHighlightedProps(highlightedProperties);
            }
        }


        #endregion
    }
}
