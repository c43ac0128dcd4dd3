/*
 * Serves the escrow inquiry screen. The screen first loads with the search fields and the escrow
 * type dropdown, and a Proceed click validates the search criteria. A data-table request returns
 * matching escrow rows as JSON, and a tree view request decrypts a selected row's key and renders
 * the tree for that account. External users are pinned to their own account unless the web context
 * carries a service provider account number. Both page actions rebuild the escrow type dropdown
 * from the session's pay types each time they run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Payment;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Extensions;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        #region Create Views

        public ActionResult EscrowInquiry(EscrowInquiryVM model)
        {
            // Clearing ModelState lets values changed below, such as the account number, render
            // instead of the posted ones.
            ModelState.Clear();

            model.isDisplayGrid = false;

            List<string> lstDisableProp = new List<string>();
                        
            // Only external users get their client details prefilled and locked; internal users
            // search freely with the grid hidden.
            if (!webContext.IsInternal)
            {
                if (webContext.SrvcProviderCan <= 0)
                    model.AccountNo = webContext.AccountNumber;

                // The account number here is the session's own when there is no service provider
                // account, otherwise whatever the form carried.
                EntClientDto entrantDto = _entClientQueryService.getEntDetalsByCAN(Convert.ToInt32(model.AccountNo));

                if (entrantDto != null)
                {
                    model.LegalName = entrantDto.bussClient.BussName.Trim();                  
                    lstDisableProp.Add("LegalName");

                    model.NscNumber = entrantDto.NscNo;
                    lstDisableProp.Add("NscNumber");
                
                    // A zero parent RIN is shown as blank rather than "0".
                    model.ParentRin = entrantDto.ParentRin.ToString()=="0"? "":entrantDto.ParentRin.ToString();
                    lstDisableProp.Add("ParentRin");
                    // BN is filled only for a positive TIN, but the field is locked either way.
                    if (entrantDto.tin > 0)
                        model.BN = entrantDto.tin;
                    lstDisableProp.Add("BN");                  
                    // The grid is shown only when the client lookup returned a record.
                    model.isDisplayGrid = true;
                }
            }

            List<CdPayTypeDto> lstPayType = new List<CdPayTypeDto>();

            List<CdPayTypeDto> lstPayTypeDTO = _CdTabQueryService.getPayTypeDtos(webContext.ToSessionContext());

            //Remove the UIC Payment type and IEC
            lstPayTypeDTO = (from a in lstPayTypeDTO
                             where (a.PayType != "UICEF" && a.PayType != "UICHK" 
                             && a.PayType != "UICRD" && a.PayType != "UICSH"
                             && a.PayType != "UIECH")
                             select a).ToList();

            // The escrow types are matched without regard to case here, unlike the == comparisons
            // in EscrowInquiry_Proceed.
            List<CdPayTypeDto> irpPayType = (from a in lstPayTypeDTO
                                             where (StringUtil.equalsIgnoreCaseOr(a.PayType, new string[] { "UIESCCNG", "UIESCENT",
                                                              "UIESCLPG", "UIESCIFT", "UIESCPMT", "UIESCIRP" }))
                                             select a).ToList();

            // UIESCOPA joins the escrow group only when the license application is present, and
            // only its first match is taken.
            if (Constants.IsLicenseAppPresent)
            {
                List<CdPayTypeDto> webProPayType = (from a in lstPayTypeDTO
                                                    where (StringUtil.equalsIgnoreCase(a.PayType, "UIESCOPA"))
                                                    select a).ToList();
                if (webProPayType.IsNotNullOrEmpty())
                    irpPayType.Add(webProPayType.First());
            }
            
            List<CdPayTypeDto> iftaPayType = (from a in lstPayTypeDTO
                                              where (StringUtil.equalsIgnoreCaseOr(a.PayType, new string[] { "UIBNDCNG", "UIBNDLPG",
                                                               "UIBNDIFT", "UIBNDPMT" }))
                                             select a).ToList();

            List<CdPayTypeDto> pyrPayType = (from a in lstPayTypeDTO
                                             where (StringUtil.equalsIgnoreCase(a.PayType, "UIIPR"))
                                             select a).ToList();
            // lstPayType and irpPayType are the same list, so the final order is the escrow types,
            // then the bond types, then UIIPR.
            lstPayType = irpPayType;
            lstPayType.AddRange(iftaPayType);            
            lstPayType.AddRange(pyrPayType);
            

            Dictionary<String, String> dict = new Dictionary<String, String>();
            // ALL is added first so it leads the dropdown. Dictionary.Add throws if the service
            // returns the same pay type code twice.
            dict.Add("ALL", "ALL");

            foreach (var payType in lstPayType)
            {
                dict.Add(payType.PayType, payType.PayTypeDesc);
            }

            // A count of two or less means ALL plus at most one real type. ALL is then dropped,
            // because choosing among one option is pointless. For example, ALL and UIESCIRP give a
            // single UIESCIRP entry. With no matching types, the dropdown ends up empty.
            if (dict.Count <= 2)
            {
                dict.Remove("ALL");
                model.EscrowTypeList = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(dict, false,"").ToSelectListItems();
            }
            else
            {
                model.EscrowTypeList = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(dict, false,"ALL").ToSelectListItems();
            }
            
            model.setDisableProp(lstDisableProp);
            _CoreUtil.DoWebProLogicForIrpOO(false, false, model, webContext);
            return View("EscrowInquiry", model);
        }
        public ActionResult EscrowInquiry_Proceed(EscrowInquiryVM model)
        {
            if (ModelState.IsValid)
            {
                AppErrors appErrors = new AppErrors();
                // The five search fields are gathered as strings, with an absent account number or
                // BN becoming empty, to test whether any criterion was entered.
                string[] EncryptArgs = new string[] { !(model.AccountNo).HasValue?"": model.AccountNo.ToString() , model.LegalName, model.ParentRin, !(model.BN).HasValue ?"": model.BN.ToString(), model.NscNumber };
                // With no criterion given, IRP sessions get GEN1001 and other application types
                // get ENTCLT105.
                if (EncryptArgs.All(a => a.isBlank()))
                {
                    appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(StringUtil.equalsIgnoreCase(webContext.ApplicationType, "IRP") ? Utility.Standard.Util.Constants.ErrorMessages.GEN1001 : Utility.Standard.Util.Constants.ErrorMessages.ENTCLT105).getMessage());
                }

                #region Account No Validations
                // An account number that is present but converts to zero is rejected. A missing
                // one is not checked here.
                if (model.AccountNo != null && model.AccountNo.ConvertToInt() == 0)
                {
                    appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.ENTRFND06).getMessage());
                }
                #endregion
                #region US DotNo Validations
                if (model.USDOTNo != null && Convert.ToInt32(model.USDOTNo).Equals(0))
                {
                    appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.ENTCLT94, Utility.Standard.Resources.AppResources.lblUSDotNo).getMessage());
                }

                #endregion


                // Absent account, USDOT and TIN values are passed as zero to the service check.
                appErrors.addAppErrors(_utilityQueryService.getWebProLogicForEnt(model.AccountNo.GetValueOrDefault(), model.USDOTNo.GetValueOrDefault(), StringUtil.ConvertToInt(model.Tin.GetValueOrDefault()), webContext.ToSessionContext(),false));
  
                // Informational messages hide the grid just as errors do.
                if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                    model.isDisplayGrid = false;
                }
                else
                    model.isDisplayGrid = true;

                List<CdPayTypeDto> lstPayType = new List<CdPayTypeDto>();

                List<CdPayTypeDto> lstPayTypeDTO = _CdTabQueryService.getPayTypeDtos(webContext.ToSessionContext());

                //Remove the UIC Payment type and IEC
                lstPayTypeDTO = (from a in lstPayTypeDTO
                                 where (a.PayType != "UICEF" && a.PayType != "UICHK" 
                                 && a.PayType != "UICRD" && a.PayType != "UICSH"
                                 && a.PayType != "UIECH")
                                 select a).ToList();



                List<CdPayTypeDto> irpPayType = (from a in lstPayTypeDTO
                                                 where (a.PayType == "UIESCCNG" || a.PayType == "UIESCENT" || a.PayType == "UIESCLPG"
                                                         || a.PayType == "UIESCIFT" || a.PayType == "UIESCPMT"
                                                         || a.PayType == "UIESCIRP")
                                                 select a).ToList();

                if (Constants.IsLicenseAppPresent)
                {
                    CdPayTypeDto webProPayType = (from a in lstPayTypeDTO
                                                  where (a.PayType == "UIESCOPA")
                                                  select a).FirstOrDefault();
                    if (webProPayType != null)
                        irpPayType.Add(webProPayType);
                }

                List<CdPayTypeDto> iftaPayType = (from a in lstPayTypeDTO
                                                  where (a.PayType == "UIBNDCNG" || a.PayType == "UIBNDLPG" || a.PayType == "UIBNDIFT" || a.PayType == "UIBNDPMT")
                                                  select a).ToList();


                List<CdPayTypeDto> pyrPayType = (from a in lstPayTypeDTO
                                                 where (a.PayType == "UIIPR")
                                                 select a).ToList();

                lstPayType = irpPayType;
                lstPayType.AddRange(iftaPayType);
                
                lstPayType.AddRange(pyrPayType);
                

                Dictionary<String, String> dict = new Dictionary<String, String>();

                dict.Add("ALL", "ALL");

                foreach (var payType in lstPayType)
                {
                    dict.Add(payType.PayType, payType.PayTypeDesc);
                }

                if (dict.Count <= 2)
                {
                    dict.Remove("ALL");

                    model.EscrowTypeList = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(dict, false, "").ToSelectListItems();
                }
                else
                {
                    model.EscrowTypeList = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(dict, false, "ALL").ToSelectListItems();
                }
                
                model.EscrowTypeList = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(dict, false, "UIESCIRP").ToSelectListItems();

            }
            return View("EscrowInquiry", model);
           
        }
        #endregion
        #region Functions
        /// <summary>
        /// Gets the data for grid.
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public ActionResult getEscrowListForEnq(JQueryDataTableParamModel param)
        {
            // Blank form fields become -1, or an empty string for text, which the query receives
            // in place of a value. Non-numeric text in the numeric fields makes Convert.ToInt32
            // throw.
            int CAN = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["AccountNo"]);
            // For external users without a service provider account, the posted account number is
            // replaced by the session's own.
            if (!webContext.IsInternal && webContext.SrvcProviderCan <= 0)
                CAN = Convert.ToInt32(webContext.AccountNumber);
            int cvorNo = Request.Form["CVOR"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["CVOR"]);
            int TIN = Request.Form["BN"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["BN"]);
            string legalName = Request.Form["LegalName"].ToString().Trim() == string.Empty ? "" : Request.Form["LegalName"].ToString();
            int ParRIN = Request.Form["ParentRin"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["ParentRin"]);
            string nscNumber = Request.Form["NscNumber"].ToString().Trim() == string.Empty ? "" : Request.Form["NscNumber"].ToString();
            string providerDUNS = "";
           
            // All session pay types are used here, unfiltered, so any escrow type a row carries
            // can be labelled.
            List<CdPayTypeDto> lstPayType = _CdTabQueryService.getPayTypeDtos(webContext.ToSessionContext());

            Dictionary<String, String> EscrowType = new Dictionary<String, String>();

            // Each code maps to "code - description". ToDictionary throws on a duplicate code.
            EscrowType = lstPayType.ToDictionary(a => a.PayType, a => a.PayType + " - " + a.PayTypeDesc);

            // The service fills totalRecords through the ref argument.
            int totalRecords = -1;
                     
            string sortExp = String.Empty;
            SortDirection sortDir = SortDirection.ASC;
            // The names follow the grid's column order, so a sort column index from the request
            // maps to a database column.
            string[] strColNames = new string[] { "CAN", "BUS_NAME", "PARENT_RIN", "TIN", "NSC", "ESCROW_PAY_TYPE", "CR_AMT_CUR" };

            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, strColNames, out sortExp, out sortDir);

            // When the request gives no usable sort column, results are sorted by account number.
            if (StringUtil.isBlank(sortExp))
                sortExp = "CAN";
            DataSet myDataSet = _entClientQueryService.getDsClientDtoForEscrowInq(CAN, TIN, cvorNo, ParRIN, 0 , legalName.Trim(),
                nscNumber, providerDUNS, 1, sortExp, sortDir, 0, ref totalRecords);

            string encryptedURL = string.Empty;

            // A single match produces an encrypted key of account number, separator and escrow
            // type, returned as encryptedURL alongside the rows.
            if (myDataSet.Tables[0].Rows.Count == 1)
            {
                encryptedURL = _ServiceUtil.getZenleVikForUrl(myDataSet.Tables[0].Rows[0]["CAN"].ToString() + Constants.CmndStrSep + myDataSet.Tables[0].Rows[0]["ESCROW_PAY_TYPE"].ToString());
            }                
            // With IRP installed, the row carries parent RIN, TIN and NSC. Otherwise it carries
            // USDOT number and DBA name.
            if (Constants.IsIRPAppPresent)
            {
                // The first cell is the row key, encrypted and URL-encoded, which getTreeView
                // later decrypts. Zero numbers become blank, and others are left-padded to nine
                // digits, so TIN 12345 shows as "000012345". The escrow type lookup throws if a
                // row's type is not a session pay type.
                var GridData = myDataSet.Tables[0].AsEnumerable().Select(t => new string[]
                    {
                       HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(t.Field<int>("CAN").ToString() +Constants.CmndStrSep+t.Field<string>("ESCROW_PAY_TYPE")+Constants.CmndStrSep)),
                       t.Field<int>("CAN").ToString() , 
                       t.Field<string>("BUS_NAME").ToString() , 
                       t.Field<int>("PARENT_RIN").ToString() == "0" ? string.Empty: t.Field<int>("PARENT_RIN").ToString().PadLeft(9,'0') , 
                       t.Field<int>("TIN").ToString() == "0"?string.Empty : t.Field<int>("TIN").ToString().PadLeft(9,'0') , 
                       t.Field<string>("NSC").ToString() , 
                       EscrowType[t.Field<string>("ESCROW_PAY_TYPE")],
                       StringUtil.amtToString(StringUtil.ConvertToDecimal(t.Field<object>("CR_AMT_CUR").ToString()), false)
                    }
                    );
                // flgSort is true when the total exceeds CLIENT_SIDE_MAX_RECORDS.
                return Json(new
                {
                    param.sEcho,
                    iTotalDisplayRecords = totalRecords,
                    iTotalRecords = totalRecords,
                    flgSort = (totalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                    aaData = GridData,
                    encryptedURL = HttpUtility.UrlDecode(encryptedURL)
                });
            }
            else
            {
                var GridData = myDataSet.Tables[0].AsEnumerable().Select(t => new string[]
                    {
                       HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(t.Field<int>("CAN").ToString() +Constants.CmndStrSep+t.Field<string>("ESCROW_PAY_TYPE")+Constants.CmndStrSep)),
                       t.Field<int>("CAN").ToString() , 
                       t.Field<int>("USDOT_NBR").ToString() =="0"? string.Empty: t.Field<int>("USDOT_NBR").ToString().PadLeft(9,'0') , 
                       t.Field<string>("BUS_NAME").ToString() ,
                       t.Field<string>("DBA_NAME").ToString() , 
                       EscrowType[t.Field<string>("ESCROW_PAY_TYPE")] , 
                       StringUtil.amtToString(StringUtil.ConvertToDecimal(t.Field<object>("CR_AMT_CUR").ToString()), false)                    
                   }
                );
                return Json(new
                {
                    param.sEcho,
                    iTotalDisplayRecords = totalRecords,
                    iTotalRecords = totalRecords,
                    flgSort = (totalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                    aaData = GridData,
                    encryptedURL = HttpUtility.UrlDecode(encryptedURL)
                });
            }
           
        }

        /// <summary>
        /// Gets the tree view.
        /// </summary>
        /// <param name="args">The encrypted account number and escrow type.</param>
        /// <returns></returns>
        public ActionResult getTreeView(string args)
        {
            // The decrypted args hold the account number and escrow type joined by CmndStrSep.
            // With the trailing separator the grid key adds, a split of "1234", separator,
            // "UIESCIRP", separator gives three parts, the last one empty.
            char[] seperator = new char[] { Constants.CmndStrSep };
            string selectedId = Constants.AppUtil.getQueryStringValue("id");
            string[] Url = _ServiceUtil.getCelticDecryptionForUrl(args).Split(seperator);

            EscrowInquiryVM viewModel = new EscrowInquiryVM();
            // Posted form values are bound first, then the account number and escrow type from the
            // key override them.
            TryUpdateModelAsync<EscrowInquiryVM>(viewModel).Wait();

            viewModel.AccountNo = Convert.ToInt32(Url[0]);
            viewModel.EscrowType = Url[1];
            BindGridandTree(viewModel);

            // The _TreeView partial is rendered to a string and sent back inside JSON rather than
            // as a page.
            return Json(_CoreUtil.RenderViewToString(this, "_TreeView", viewModel.TreeView, true));
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Binds the grid and tree view.
        /// </summary>        
        [NonAction]
        private void BindGridandTree(EscrowInquiryVM model)
        {
            // A missing account number or USDOT number is sent to the query as zero.
            int CAN = model.AccountNo == null ? 0 : Convert.ToInt32(model.AccountNo);
            int DotNo = model.USDOTNo == null ? 0 : Convert.ToInt32(model.USDOTNo);

            int totalRecords = -1;
            // BLOCK_SIZE limits how many client rows the query returns.
            DataSet myDataSet = _entClientQueryService.getDsClientDtoFor(CAN, 0, DotNo, 0, "", "", "", "", 1, "", SortDirection.ASC, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref totalRecords);
            for (int i = 0; i < myDataSet.Tables.Count; i++)
            {
                if (myDataSet.Tables[0].Rows.Count > 0)
                {
                    List<TreeViewNode> lstNodes = new List<TreeViewNode>();

                    // The tree is built only when exactly one client row comes back. With none or
                    // several, model.TreeView keeps whatever value it already had.
                    if (myDataSet.Tables[0].Rows.Count == 1)
                    {
                        int accno = Convert.ToInt32(myDataSet.Tables[0].Rows[0]["CAN"].ToString());
                        string busName = myDataSet.Tables[0].Rows[0]["BUS_NAME"].ToString();

                        lstNodes = ShowTreeView(accno, busName, model.EscrowType);
                        model.TreeView = lstNodes;
                    }
                }
            }
        }
        #endregion
    }
}
