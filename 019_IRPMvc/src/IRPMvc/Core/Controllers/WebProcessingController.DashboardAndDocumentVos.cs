/*
 * Builds the web processing dashboard: a service location dropdown with four document metric
 * counts, plus JSON for user autocomplete and two pie charts, and the document and comment data
 * for a submission. HandleDashboard binds the posted form and picks a path: a first load goes to
 * Dashboard, which ignores its argument and builds a fresh default model, while a HandleCustom
 * postback from the ServiceLocation dropdown rebuilds the posted model. Both paths run
 * bindDropDowns before updateInfo, because updateInfo reads the ServiceLocation that bindDropDowns
 * fills in. The injected query and command services and webContext are shared by every method
 * here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using IRPServiceLayer.Standard.Util;
using System.Web;
using System.Transactions;
using Microsoft.AspNetCore.Mvc;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Microsoft.AspNetCore.Http;
using Utility.Core.Models.WebProcessing;
using Utility.Core.Extensions;
using Utility.Core.Models.Comments;
using Utility.Core;
using Utility.Core.Util;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using Utility.Standard.Resources;

namespace IRPMvc.Core.Controllers
{
    public partial class WebProcessingController : BaseController
    {
        private static AppLogger logger = new AppLogger(typeof(WebProcessingController));

        /// <summary>
        /// Autocomplete source that returns a JSON array of the UserId of each internal user
        /// matching the prefix, or an empty array when nothing matches.
        /// </summary>
        public ActionResult getInternalUserList(string prefixText)
        {
            List<MvUserDto> MvUserDtoList = _iMvUserQueryService.getInternalUsersAutoPopulate(prefixText);
            List<string> MvUserList = new List<string>();
            // The count check only skips the projection, so an empty service result still yields
            // an empty list.
            if (MvUserDtoList.Count > 0)
                MvUserList = MvUserDtoList.Select(a => a.UserId).ToList();
            return Json(MvUserList);
        }

        [NonAction]
        public ActionResult Dashboard(DashboardVM model)
        {
            // The incoming model is replaced, so values posted with it never reach the view on
            // this path.
            model = setDefaultPageDashboard();
            return View(ControllerConstants.DisplayPage.Dashboard.ToString(), model);
        }

        [NonAction]
        public ActionResult HandleDashboard(IFormCollection incommingFormCollection)
        {
            DashboardVM model = new DashboardVM();
            ActionResult actionResult = null;
            // Copies request values onto the new model, blocking on the async call; its success
            // flag is not checked, so properties that fail to bind keep their defaults.
            TryUpdateModelAsync<DashboardVM>(model).Wait();
            if (IsPostBack)
            {
                logger.info("Entering WebProcessingController.HandleDashboard(). IsPostBack");
                // Only HandleCustom is handled; any other button leaves actionResult null, and the
                // block below renders the bound model without rebuilding its dropdown or metrics.
                switch (model.form_button_Name)
                {
                    case Buttons.HandleCustom:
                        actionResult = Dashboard_Custom(incommingFormCollection, model);
                        break;
                }
            }
            else
            {
                logger.info("Entering WebProcessingController.HandleDashboard(). IsPostBack else");                
                actionResult = Dashboard(model);
                return actionResult;
            }
            if (actionResult == null){
                logger.info("Entering WebProcessingController.HandleDashboard(). if(actionResult == null)"); 
                actionResult = View(ControllerConstants.DisplayPage.Dashboard.ToString(), model);
            }
            return actionResult;
        }

        private DashboardVM setDefaultPageDashboard()
        {
            // Clearing ModelState makes the view render the freshly built values rather than stale
            // posted ones.
            ModelState.Clear();
            AppErrors appErrors = new AppErrors(); // start with empty error list
            DashboardVM model = new DashboardVM();
            // Order matters: bindDropDowns sets ServiceLocation, which updateInfo then uses to
            // filter the metrics.
            bindDropDowns(model);
            updateInfo(model);
            return model;
        }

        private void bindDropDowns(DashboardVM model)
        {
            Dictionary<string, string> locationDic = new Dictionary<string, string>();
            List<CdLocationDto> locationDtoList = _iCdLocationQueryService.getCdLocationDtoList("F");
            // Locations whose OffType is "W" are dropped, so they never appear as choices.
            locationDtoList.RemoveAll(a => a.OffType.Equals("W"));
            // "ALL" is added first so it heads the list; Dictionary.Add throws ArgumentException
            // if any location also uses the key "ALL" or two share a LocId.
            locationDic.Add("ALL", AppResources.txtAllOffice);
            foreach (CdLocationDto dto in locationDtoList)
            {
                locationDic.Add(dto.LocId, dto.LocName);
            }
            model.ServiceLocationList = Constants.AppUtil.getSelectListItemsWithCode(locationDic, false, "").ToSelectListItems();
            // A location already on the model, as on a postback, is kept; a fresh model falls back
            // to the user's own LocId.
            model.ServiceLocation =  model.ServiceLocation != null ? model.ServiceLocation : webContext.LocId.ToString();
        }

        private void updateInfo(DashboardVM model)
        {
            // The expression yields ServiceLocation unchanged either way, so "ALL" or a location
            // id is passed straight to the metrics query.
            string oid = model.ServiceLocation != "" ? model.ServiceLocation : "";

            List<McsIrWebProcessDocDto> metricsList = _iMcsIrWebProcessDocCommandService.getMcsIrWebProcessMetricsCount(oid);
            // All four counts start at zero, so any metric type missing from the result shows 0.
            model.Pending = 0; model.Approved = 0; model.Paid = 0; model.AvgProcessTime = 0;
            foreach (McsIrWebProcessDocDto mcsIrWebProcessDocDto in metricsList)
            {
                // Each row's code picks the field it fills; unknown codes are ignored, and if a
                // code repeats, the last row wins. A row with MetricsType "C" and MetricsCount 4
                // sets AvgProcessTime to 4.
                if (mcsIrWebProcessDocDto.MetricsType == "PEN")
                    model.Pending = mcsIrWebProcessDocDto.MetricsCount;
                else if (mcsIrWebProcessDocDto.MetricsType == "APR")
                    model.Approved = mcsIrWebProcessDocDto.MetricsCount;
                else if (mcsIrWebProcessDocDto.MetricsType == "P")
                    model.Paid = mcsIrWebProcessDocDto.MetricsCount;
                else if (mcsIrWebProcessDocDto.MetricsType == "C")
                    model.AvgProcessTime = mcsIrWebProcessDocDto.MetricsCount;
            }
        }

        private ActionResult Dashboard_Custom(IFormCollection incommingFormCollection, DashboardVM model)
        {
            ModelState.Clear();
            // Form_Dropdown_Name says which dropdown posted back; only ServiceLocation refreshes
            // the data, and any other value re-renders the posted model as it stands.
            switch (model.Form_Dropdown_Name)
            {
                case "ServiceLocation":
                    ReportTypeDdl_SelectedIndexChanged(incommingFormCollection, model);
                    break;
                default:
                    break;
            }
            return View(ControllerConstants.DisplayPage.Dashboard.ToString(), model);
        }

        /// <summary>
        /// Rebuilds the dropdown and metrics for the posted location; the form collection is not
        /// read.
        /// </summary>
        public void ReportTypeDdl_SelectedIndexChanged(IFormCollection incommingFormCollection, DashboardVM model)
        {
            bindDropDowns(model);
            updateInfo(model);
        }

        public JsonResult GetRenewalSubmissionMonthly(string Servicelocation)
        {
            SessionContext irpSessionContext = webContext.ToSessionContext();
            List<object> monthlyList = new List<object>();
            List<WidgetsVO> myList = _iMcsIrWebProcessDocCommandService.getRenewalSubmissionMonthlyCount(Servicelocation);
            // Each row becomes an anonymous pair, so a row with InvtType "R" and Count 7
            // serializes as item1 "R" and item2 "7" inside pieSeriesData.
            foreach (WidgetsVO tuple in myList)
            {
                var item = new
                {
                    item1 = tuple.InvtType,
                    item2 = tuple.Count.ToString()
                };
                monthlyList.Add(item);
            }
            var result = new { pieSeriesData = monthlyList };
            return Json(result);
        }

        public JsonResult GetTransactionDistribution(string Servicelocation)
        {
            List<WidgetsVO> _list = _iMcsIrWebProcessDocCommandService.getTransactionDistributionDto(Servicelocation);
            bool isAODATheme = webContext.UserThemePref == "AODATheme";
            int x = _list.Count;
            // Asks for exactly one color per row, passing true for the AODA theme; the loop below
            // indexes colors by row, so it relies on getting at least that many.
            List<string> colors = isAODATheme
                ? Constants.AppUtil.UniqColorList(x, true)
                : Constants.AppUtil.UniqColorList(x, false);
            for (int i = 0; i < _list.Count; i++)
            {
                _list[i].Color = colors[i];
            }
            // Each row becomes a four-string array of type, count, color and "True" or "False" for
            // the theme; with three rows the chart gets three such arrays, one color each.
            var TransDist = _list.AsEnumerable()
                .Select(t => new[]
                {
                    t.InvtType.ToString(),
                    t.Count.ToString(),
                    t.Color.ToString(),
                    isAODATheme.ToString()
                });
            var result = new { PieData = TransDist };
            return Json(result);
        }

        /// <summary>
        /// Merges the comments already held by the posted comments model with stored "SUB" comments
        /// for the submission's account, fleet, expiry and supplement, keeping only stored ones
        /// written by the current user or with AccessLevel "P". Posted comments come first in the
        /// result. AccountNo must have a value, or reading .Value throws InvalidOperationException.
        /// </summary>
        private List<CommentDtoVO> GetAllExternalUserComment(SubmitVM mdlSubmit)
        {
            List<CommentDtoVO> lstCmmDTOVO = mdlSubmit.commentsVM1 == null ? new List<CommentDtoVO>() : mdlSubmit.commentsVM1.getCommentList();
            List<CommentDtoVO> cmmnDTOLst = _iCommentQueryService.getCommentDtosForIRP(-1, mdlSubmit.AccountNo.Value, StringUtil.ConvertToInt(mdlSubmit.FleetNbr),
                                            StringUtil.ConvertToInt(mdlSubmit.FltExpYear), StringUtil.ConvertToInt(mdlSubmit.FltExpMm),
                                            StringUtil.ConvertToInt(mdlSubmit.SupplementNo), -1, "SUB", AppType.IRP, -1).Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();
            foreach (CommentDtoVO cmmnt in cmmnDTOLst)
            {
                lstCmmDTOVO.Add(cmmnt);
            }
            return lstCmmDTOVO;
        }

        /// <summary>
        /// Fills a relation record that ties a document number to one vehicle and the fleet, expiry
        /// and supplement keys taken from the submit model, under module "VEH", stamped with the
        /// session's user, office and workstation.
        /// </summary>
        public McsDocumentRelIrpDto getMcsDocumentRelIrpDto(int doc_nur, SubmitVM mdlSubmit, SessionContext irpSessionContext, string docType, string doctTypeStat,
            int VehicleId)
        {
            logger.debug("Entering WebProcessingController.getMcsDocumentRelIrpDto()");
            McsDocumentRelIrpDto mcsDocumentRelIrpDto = new McsDocumentRelIrpDto();
            // Any exception from the conversions is logged and rethrown with the method name in
            // the message, keeping the original as the inner exception.
            try
            {
                mcsDocumentRelIrpDto.AccountNbr = StringUtil.ConvertToInt(mdlSubmit.AccountNo);
                mcsDocumentRelIrpDto.DocNbr = doc_nur;
                mcsDocumentRelIrpDto.FlExpCcyy = StringUtil.ConvertToShort(mdlSubmit.FltExpYear);
                mcsDocumentRelIrpDto.FlExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                mcsDocumentRelIrpDto.FlNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                mcsDocumentRelIrpDto.SupNbr = StringUtil.ConvertToShort(mdlSubmit.SupplementNo);
                mcsDocumentRelIrpDto.VehId = VehicleId;
                mcsDocumentRelIrpDto.DocType = docType;
                mcsDocumentRelIrpDto.ModuleName = "VEH";
                // DateTime.Now stamps local server time, not UTC.
                mcsDocumentRelIrpDto.LastUpdTs = DateTime.Now;
                mcsDocumentRelIrpDto.LastUpdUserid = irpSessionContext.UserId;
                mcsDocumentRelIrpDto.OfficeId = irpSessionContext.OfficeId;
                mcsDocumentRelIrpDto.WorkStationId = irpSessionContext.WorkstationId;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in WebProcessingController.getMcsDocumentRelIrpDto():" + e.ToString());
                throw new System.Exception("Exception in WebProcessingController.getMcsDocumentRelIrpDto():" + e.Message, e);
            }
            logger.debug("Exiting WebProcessingController.getMcsDocumentRelIrpDto()");
            return mcsDocumentRelIrpDto;
        }

        /// <summary>
        /// Holds one vehicle document row for display: plate and VIN, the general document type,
        /// file name and path, and name and path pairs for the HUVT, liability insurance, lease
        /// contract and police report. The numeric ids default to 0 until set.
        /// </summary>
        public class voVehicleDocument
        {
            private string plateNo;
            private string vin;
            private string documentType;
            private string fileName;
            private string filePath;
            private string huvt;
            private string liabtInsurance;
            private string leaseContract;
            private string policeReport;
            private string huvtfilePath;
            private string liabInsfilePath;
            private string lesCntfilePath;
            private string polRptfilePath;
            public string PlateNo { get { return plateNo; } set { plateNo = value; } }
            public string Vin { get { return vin; } set { vin = value; } }
            public string DocumentType { get { return documentType; } set { documentType = value; } }
            public string FileName { get { return fileName; } set { fileName = value; } }
            public string FilePath { get { return filePath; } set { filePath = value; } }
            public string Huvt { get { return huvt; } set { huvt = value; } }
            public string TitleDocument { get; set; }
            public string LiabInsurance { get { return liabtInsurance; } set { liabtInsurance = value; } }
            public string InsuranceDocument { get; set; }
            public string LeaseContract { get { return leaseContract; } set { leaseContract = value; } }
            public string PoliceReport { get { return policeReport; } set { policeReport = value; } }
            public string SalesTaxReceipt { get; set; }
            public string HuvtfilePath { get { return huvtfilePath; } set { huvtfilePath = value; } }
            public string LiabInsfilePath { get { return liabInsfilePath; } set { liabInsfilePath = value; } }
            public string LesCntfilePath { get { return lesCntfilePath; } set { lesCntfilePath = value; } }
            public string PolRptfilePath { get { return polRptfilePath; } set { polRptfilePath = value; } }
            public long DocRefNbr { get; set; }
            public long QueueId { get; set; }
            public long DocNbr { get; set; }
            public string ViewDMSUrl { get; set; }
            public string DocStatus { get; set; }
        }
        /// <summary>
        /// Fleet-level counterpart to voVehicleDocument, with name and path pairs for proof of
        /// insurance and power of attorney plus names for the agreement, Section 15 safety and
        /// secretary documents.
        /// </summary>
        public class voFleetDocument
        {
            private string proofOfIns;
            private string powOfAtt;
            private string powOfAttFilePath;
            private string proofOfInsFilePath;
            public string ProofOfIns { get { return proofOfIns; } set { proofOfIns = value; } }
            public string PowOfAtt { get { return powOfAtt; } set { powOfAtt = value; } }
            public string PowOfAttFilePath { get { return powOfAttFilePath; } set { powOfAttFilePath = value; } }
            public string ProofOfInsFilePath { get { return proofOfInsFilePath; } set { proofOfInsFilePath = value; } }
            public string AgreementMaintainDocument { get; set; }
            public string Section15SafetyDocument { get; set; }
            public string ProofOfSecretaryDocument { get; set; }
            public string DocumentType { get; set; }
            public string FileName { get; set; }
            public string FilePath { get; set; }
            public long DocRefNbr { get; set; }
            public long QueueId { get; set; }
            public long DocNbr { get; set; }
            public string ViewDMSUrl { get; set; }
            public string DocStatus { get; set; }
        }

        /// <summary>
        /// Builds the document header record. Unlike getMcsDocumentRelIrpDto, the account number
        /// comes from the session rather than the submit model, and the passed status is stored as
        /// DocStatInd under application type "IRP".
        /// </summary>
        public McsDocumentDto getMcsDocumentDto(int doc_nur, SessionContext irpSessionContext, string docType, string doctTypeStat)
        {
            logger.debug("Entering WebProcessingController.getMcsDocumentDto()");
            McsDocumentDto mcsDocumentDto = new McsDocumentDto();
            try
            {
                mcsDocumentDto.AccountNbr = irpSessionContext.AccountNumber;
                mcsDocumentDto.DocNbr = doc_nur;
                mcsDocumentDto.DocStatInd = doctTypeStat;
                mcsDocumentDto.ApplicationType = "IRP";
                // The reference number is set to 0 here, so a header built this way carries no
                // document reference.
                mcsDocumentDto.DocRefNbr = 0;
                mcsDocumentDto.LastUpdTs = DateTime.Now;
                mcsDocumentDto.LastUpdUserid = irpSessionContext.UserId;
                mcsDocumentDto.OfficeId = irpSessionContext.OfficeId;
                mcsDocumentDto.WorkStationId = irpSessionContext.WorkstationId;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in WebProcessingController.getMcsDocumentDto():" + e.ToString());
                throw new System.Exception("Exception in WebProcessingController.getMcsDocumentDto():" + e.Message, e);
            }
            logger.debug("Exiting WebProcessingController.getMcsDocumentDto()");
            return mcsDocumentDto;
        }


    }
}
