/*
 * Serves small JSON lookups for the web submit page and holds document view objects and DTO
 * builders. GridHeaderIconCheck, EnableDisableDocSection and FaxDocChangeOrUploadDocument each
 * read uploaded-document rows for one account, fleet, expiry and supplement from the web process
 * document query service. They turn those rows into HTML icon markup, a "1"/"0" string or a
 * boolean. getVehicleVin briefly writes the fleet keys into the shared webContext so that the
 * vehicle query sees them through the session context, then sets them back to zero. The two
 * get...Dto methods copy the supplement keys and the session's user, office and workstation into
 * new document DTOs, each stamped with the current local time.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Transactions;

using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Core.Models.WebProcessing;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;

using static System.String;
using static Utility.Core.Models.WebProcessing.SubmitVM;
using static Utility.Standard.Util.AppErrors;
using Microsoft.AspNetCore.Hosting.Server.Features;


namespace IRPMvc.Core.Controllers
{
    public partial class WebSubmitController : BaseController
    {
        /// <summary>
        /// One logger is shared by every request to this controller, and the catch blocks below
        /// write to it.
        /// </summary>
        private static readonly AppLogger logger = new AppLogger(typeof(WebSubmitController));
        /// <summary>
        /// Matches any run of one or more whitespace characters.
        /// </summary>
        static readonly Regex sWhitespace = new Regex(@"\s+");

        /// <summary>
        /// Builds the header icon HTML for one document-type column of the vehicle document grid
        /// and returns it as a JSON string. The input is '#'-separated in this order: document
        /// type, account, fleet number, fleet expiry month, fleet expiry year and supplement. When
        /// no branch below picks an icon, the result is an empty string.
        /// </summary>
        public JsonResult GridHeaderIconCheck(string data)
        {
            string headerIcon = String.Empty;

            SessionContext lReasonCodeContext = webContext.ToSessionContext();

            // StringSplitOptions.None keeps empty fields, so the positions stay fixed. Input with
            // fewer than six fields throws inside the try, and the method then returns an empty
            // string.
            string[] separators = data.Split(new string[] { "#" }, StringSplitOptions.None);
            AppErrors lAppError = new AppErrors();

            try
            {
                // The document type is upper-cased here, so the exact == comparisons below only
                // match types that are stored in upper case.
                string docType = separators[0].ToUpper();
                int accountNo = StringUtil.ConvertToInt(separators[1]);
                short flNo = StringUtil.ConvertToShort(separators[2]);
                short flM = StringUtil.ConvertToShort(separators[3]);
                short flYr = StringUtil.ConvertToShort(separators[4]);
                short supp = StringUtil.ConvertToShort(separators[5]);

                List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoTempList = new List<McsDocumentRelIrpDto>();
                // These are the vehicle-module ("VEH") document requirements for the supplement,
                // kept only when their status is outstanding. At this point the list holds all
                // document types, and it is narrowed to docType only further down.
                mcsDocumentRelIrpDtoTempList = _iDocumentTrackingQueryService.getMcsDocumentRelIrpDtoListWithStatus(accountNo, flNo, flM, flYr, supp, "VEH", new List<string>()).Where(a => a.DocStatus.equalsIgnoreCaseOr(Constants.DocumentStatus.OUTSTANDING)).ToList();

                 List<int> mcsDocumentRelIrpDtoVehList = mcsDocumentRelIrpDtoTempList.Select(a => a.VehId).Distinct().ToList();

                // These are the rows already uploaded for the supplement. The PBQUE, LAUTH and
                // BSREG types are dropped, so they never affect the icons.
                List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtoTempList = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(accountNo, flM, flNo, supp, -1, "",flYr,"").Where(a => !a.DocType.equalsIgnoreCaseOr("PBQUE", "LAUTH", "BSREG")).ToList();

                mcsDocumentRelIrpDtoTempList = mcsDocumentRelIrpDtoTempList.Where(a => a.DocType == docType).ToList();

                List<int> mcsDocumentRelIrpDtoFilVehList = mcsDocumentRelIrpDtoTempList.Where(a => !a.DocStatus.equalsIgnoreCaseOr(Constants.DocumentStatus.OUTSTANDING)).Select(b => b.VehId).Distinct().ToList();

                List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtoList = mcsIrWebProcessDocDtoTempList.Where(a => a.DocType == docType).ToList();


                // The key is the literal "ALL" followed by account, fleet, month, year, supplement
                // and document type, with each field preceded by CmndStrSep. It is passed to
                // _submitUpload as its id.
                string key = "ALL" + Constants.CmndStrSep.ToString() + accountNo.ToString() + Constants.CmndStrSep.ToString() + flNo.ToString() + Constants.CmndStrSep.ToString() + flM.ToString() + Constants.CmndStrSep.ToString() + flYr.ToString() + Constants.CmndStrSep.ToString() + supp.ToString() + Constants.CmndStrSep.ToString() + docType;

                // For the "ALL" column the icon depends only on uploads of every type, not on
                // outstanding requirements.
                if (docType == "ALL")
                {
                    if (mcsIrWebProcessDocDtoTempList.Count > 0)
                    {
                        // An upload whose DocType is the all-vehicle label gives View and Delete
                        // links. Both links open the same _submitUpload modal with the same key.
                        if (mcsIrWebProcessDocDtoTempList.Where(a => a.DocType == AppResources.lblForAllVehicle).Count() > 0)
                        {
                            headerIcon = "<a title='View' class='btn btn-sm btn-outline btn-success grid-icon grid-icon-lg' href='_submitUpload?id=" + key + "\' onclick=\"return openViewInModal(event,$(this).attr('href'), \'Upload\', \'divInquiryModal\',null, true, false ,false);\"><i class='fa fa-eye fa-2x'></i></a>" +
                                "<a title='Delete' class='btn btn-sm btn-outline btn-success grid-icon grid-icon-lg' href='_submitUpload?id=" + key + "\' onclick=\"return openViewInModal(event,$(this).attr('href'), \'Upload\', \'divInquiryModal\',null, true, false ,false);\"><i class='fa fa-trash fa-2x'></i></a>";
                        }
                        else if (mcsIrWebProcessDocDtoTempList.Where(a => a.DocType == AppResources.lblForAllVehicle).Count() == 0)
                            headerIcon = "<a title='All Vehicle All Document' class='btn btn-sm btn-outline btn-success grid-icon icon-disable grid-icon-lg' href='javascript:;'><i class='fa fa-folder-open fa-2x' ></i></a>";
                    }
                    else
                    {
                        // With nothing uploaded yet, the column offers an active Upload link.
                        headerIcon = "<a title='Upload' class='btn btn-sm btn-outline btn-success grid-icon grid-icon-lg' href='_submitUpload?id=" + key + "\' onclick=\"return openViewInModal(event,$(this).attr('href'), \'Upload\', \'divInquiryModal\',null, true, false ,false);\"><i class='fa fa-folder-open fa-2x'></i></a>";
                    }
                }
                else
                {
                    // One all-vehicle upload covers every document column, so each single-type
                    // column shows a disabled icon.
                    if (mcsIrWebProcessDocDtoTempList.Count() == 1 && mcsIrWebProcessDocDtoTempList[0].DocType == AppResources.lblForAllVehicle && mcsIrWebProcessDocDtoTempList[0].VinId == AppResources.lblForAllVehicle)
                    {
                        headerIcon = "</br>" + "<a class='btn btn-sm btn-outline btn-success grid-icon grid-icon-lg icon-disable' title='' href='javascript:;'><i class='fa fa-folder-open fa-2x'></i></a>";
                    }
                    else
                    {
                        // Neither an upload nor an outstanding requirement exists for this type,
                        // so the folder icon is shown disabled.
                        if (mcsIrWebProcessDocDtoList.Count == 0 && mcsDocumentRelIrpDtoTempList.Count == 0)
                        {
                            headerIcon = "</br>" + "<a class='btn btn-sm btn-outline btn-success grid-icon grid-icon-lg white-bg icon-disable' title='' href='javascript:;'><i class='fa fa-folder-open fa-2x'></i></a>";
                        }
                        else if (mcsIrWebProcessDocDtoList.Count == 0 && mcsDocumentRelIrpDtoTempList.Count > 0)
                        {
                            // Outstanding requirements exist but nothing of this type has been
                            // uploaded, so an Upload link is offered.
                            headerIcon = "</br>" + "<a class='btn btn-sm btn-outline btn-success grid-icon grid-icon-lg white-bg' title='Upload' href='_submitUpload?id=" + key + "\' onclick=\"return openViewInModal(event,$(this).attr('href'), \'Upload\', \'divInquiryModal\',null, true, false ,false);\"><i class='fa fa-folder-open fa-2x' ></i></a>";
                        }
                        else if (mcsIrWebProcessDocDtoList.Count > 0)
                        {
                            // A single upload of this type that applies to all vehicles can be
                            // viewed or deleted from the header.
                            if (mcsIrWebProcessDocDtoList.Count == 1 && mcsIrWebProcessDocDtoList.Where(a => a.VinId == AppResources.lblForAllVehicle).Count() > 0)
                            {
                                headerIcon = "</br>" + "<a class='btn btn-sm btn-outline btn-success grid-icon grid-icon-lg white-bg' title='View' href='_submitUpload?id=" + key + "\' onclick=\"return openViewInModal(event,$(this).attr('href'), \'Upload\', \'divInquiryModal\',null, true, false ,false);\"><i class='fa fa-eye fa-2x'></i></a>" +
                                    "<a class='btn btn-sm btn-outline btn-success grid-icon grid-icon-lg white-bg' title='Delete' href='_submitUpload?id=" + key + "\' onclick=\"return openViewInModal(event,$(this).attr('href'), \'Upload\', \'divInquiryModal\',null, true, false ,false);\"><i class='fa fa-trash fa-2x'></i></a>";
                            }
                            else if (mcsDocumentRelIrpDtoFilVehList.Count > 0 || mcsIrWebProcessDocDtoList.Where(a => a.VinId == AppResources.lblForAllVehicle).Count() == 0)
                            {
                                headerIcon = "</br>" + "<a class='btn btn-sm btn-outline btn-success grid-icon grid-icon-lg white-bg icon-disable' title='' href='javascript:;'><i class='fa fa-folder-open fa-2x'></i></a>";
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // The failure is logged, and the client still receives a JSON string, empty unless
                // an icon was assigned before the exception.
                logger.fatal("Exception in WebSubmitController.GridHeaderIconCheck(): " + exp.Message, exp);
                lAppError.addAppError(new AppError("Exception in WebSubmitController.GridHeaderIconCheck(): " + exp.ToString()));
            }
            return Json(headerIcon);

        }

        /// <summary>
        /// Returns the server's local current time, formatted by the DateTimeToString extension.
        /// </summary>
        public ActionResult GetTimeStamp()
        {
            var now = DateTime.Now;
            return Json(now.DateTimeToString());
        }

        /// <summary>
        /// Returns true when at least one uploaded-document row of any type exists for the
        /// supplement. It returns false when the keys fail the range check or the query throws.
        /// </summary>
        public JsonResult FaxDocChangeOrUploadDocument(string AccountNo, string FleetNo, string FleetExpYear, string FleetExpMonth, string SupNbr)
        {
            bool flag = false;
            int accountNo = AccountNo.ConvertToInt();
            short fleetNo = FleetNo.ConvertToShort();
            short fleetExpYear = FleetExpYear.ConvertToShort();
            short supNbr = SupNbr.ConvertToShort();
            short FleetExpMm = FleetExpMonth.ConvertToShort();
            try
            {
                // Account, fleet, year and month must all be positive, while a supplement number
                // of 0 is accepted. For example, supplement 0 of account 1001 fleet 2 is still
                // queried.
                if (accountNo > 0 && fleetNo > 0 && fleetExpYear > 0 && FleetExpMm > 0 && supNbr >= 0)
                {
                    List<McsIrWebProcessDocDto> mcsDocumentRelIrpDtoTempList = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(accountNo, fleetExpYear, fleetNo, supNbr, -1, "", FleetExpMm, "");

                    if (mcsDocumentRelIrpDtoTempList.Count > 0)
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in WebSubmitController.FaxDocChangeOrUploadDocument(): " + exp.Message, exp);
            }
            return Json(flag);
        }

        /// <summary>
        /// Holds one vehicle's document data for the view. Besides a general type, name and path,
        /// it has a name and a path for each fixed vehicle document kind.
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
            public string LiabInsurance { get { return liabtInsurance; } set { liabtInsurance = value; } }
            public string LeaseContract { get { return leaseContract; } set { leaseContract = value; } }
            public string PoliceReport { get { return policeReport; } set { policeReport = value; } }
            public string HuvtfilePath { get { return huvtfilePath; } set { huvtfilePath = value; } }
            public string LiabInsfilePath { get { return liabInsfilePath; } set { liabInsfilePath = value; } }
            public string LesCntfilePath { get { return lesCntfilePath; } set { lesCntfilePath = value; } }
            public string PolRptfilePath { get { return polRptfilePath; } set { polRptfilePath = value; } }
            public string TitleDocument { get; set; }
            public string InsuranceDocument { get; set; }
            public string SalesTaxReceipt { get; set; }
            public long DocRefNbr { get; set; }
            public long QueueId { get; set; }
            public long DocNbr { get; set; }
            public string ViewDMSUrl { get; set; }
            public string DocStatus { get; set; }
            public string DocDescription { get; set; }
            public int VehId { get; set; }
            public string UnitNbr { get; set; }
        }

        /// <summary>
        /// Holds supporting-document data for the view, with numbered SP1 to SP5 slots plus named
        /// affidavit and HVUT entries.
        /// </summary>
        public class voSupportDocument
        {
            private string sp1;
            private string sp2;
            private string sp3;
            private string sp4;
            private string sp5;
            private string loststolenaffidavit;
            private string hvut;
            private string varianceAffidavit;
            public string DocumentType { get; set; }
            public string SP1 { get { return sp1; } set { sp1 = value; } }
            public string SP2 { get { return sp2; } set { sp2 = value; } }
            public string SP3 { get { return sp3; } set { sp3 = value; } }
            public string SP4 { get { return sp4; } set { sp4 = value; } }
            public string SP5 { get { return sp5; } set { sp5 = value; } }
            public string Loststolenaffidavit { get { return loststolenaffidavit; } set { loststolenaffidavit = value; } }
            public string DocDescription { get; set; }
            public string HVUT { get { return hvut; } set { hvut = value; } }
            public string VarianceAffidavit { get { return varianceAffidavit; } set { varianceAffidavit = value; } }
            public string FileName { get; set; }
            public string FilePath { get; set; }

            public long DocRefNbr { get; set; }
            public long QueueId { get; set; }
            public long DocNbr { get; set; }
            public string ViewDMSUrl { get; set; }
            public string DocStatus { get; set; }
        }

        /// <summary>
        /// Holds fleet-level document data for the view: names and paths for proof of insurance and
        /// power of attorney, plus other fleet document names.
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
            public string DocDescription { get; set; }
            public string FileName { get; set; }
            public string FilePath { get; set; }

            public long DocRefNbr { get; set; }
            public long QueueId { get; set; }
            public long DocNbr { get; set; }
            public string ViewDMSUrl { get; set; }
            public string DocStatus { get; set; }
        }

        /// <summary>
        /// Autocomplete source that returns up to count VINs matching prefixText for the given
        /// account, fleet, expiry and supplement, sorted as a JSON array.
        /// </summary>
        public ActionResult getVehicleVin(
            string prefixText,
            int count,
            int acc,
            string flNo,
            string flM,
            string flYr,
            string supp)
        {
            // A count of 0 means the caller gave no limit, and 20 is used instead.
            if (count == 0)
            {
                count = 20;
            }

            // The prefix is upper-cased and trimmed before the query, so "  1ab" is searched as
            // "1AB".
            prefixText = prefixText.upperCase().trimToEmpty();
           
            // The vehicle query reads its fleet keys from the session context, so they are placed
            // on webContext just for this call. short.Parse throws FormatException for any
            // non-numeric fleet field.
            webContext.AccountNumber = acc;
            webContext.FleetNumber =  short.Parse(flNo);
            webContext.FleetExpMm = short.Parse(flM);
            webContext.FleetExpCcYy = short.Parse(flYr);
            webContext.SupplementNbr = short.Parse(supp);

            DataSet dataSet = _iVehicleQueryService.getVehicleVinforAutoComplete(prefixText, count, webContext.ToSessionContext());
            List<string> vehicleList = new List<string>();
               
            // Only the first column of the first table is read, and each value is trimmed.
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                vehicleList.Add(row[0].ToString().Trim());
            }
            
             
            // The sort uses the default string comparer, not the order the query returned.
            List<string> vehicleNumbers = vehicleList.OrderBy(x => x).ToList();

            // The fleet keys are set back to zero so that later requests on this webContext do not
            // inherit this lookup's supplement.
            webContext.AccountNumber = 0;
            webContext.FleetNumber = 0;
            webContext.FleetExpMm = 0;
            webContext.FleetExpCcYy = 0;
            webContext.SupplementNbr = 0;

            return Json(vehicleNumbers);

        }



        /// <summary>
        /// Returns "1" when the supplement has uploaded documents other than PBQUE, LAUTH and
        /// BSREG, and "0" otherwise. Null input also returns "1".
        /// </summary>
        public JsonResult EnableDisableDocSection(string suppDetails)
        {
            string isDocEnable = "1";
            if (suppDetails != null)
            {
                 // Fields are read by position: account, fleet number, month, year and supplement.
                 // Split always yields at least one element, so the count test passes for any
                 // non-null input.
                 string[] vals = suppDetails.Split(char.Parse("#"));
                if (vals.Count() != 0)
                {
                    int acc = StringUtil.ConvertToInt(vals[0]);
                    short flno = StringUtil.ConvertToShort(vals[1]);
                    short flM = StringUtil.ConvertToShort(vals[2]);
                    short flYr = StringUtil.ConvertToShort(vals[3]);
                    short supp = StringUtil.ConvertToShort(vals[4]);

                    // The exclusion filter is the same one GridHeaderIconCheck applies, so the
                    // section is enabled exactly when that method would see uploaded rows.
                    List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtoTempList = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(acc, flM, flno, supp, -1, "", flYr, "").Where(a => !a.DocType.equalsIgnoreCaseOr("PBQUE", "LAUTH", "BSREG")).ToList();

                    if (mcsIrWebProcessDocDtoTempList.Count > 0 )
                    {
                        isDocEnable = "1";
                    }
                    else
                    {
                        isDocEnable = "0";
                    }

                }
            }

            return Json(isDocEnable);
        }

        /// <summary>
        /// Takes a comma-separated list of stored file names and returns the larger of the name
        /// count and the highest number in the seventh '_' field of any name. For example, two
        /// names whose seventh field converts to 5 give 5, while fields converting below 2 give 2.
        /// </summary>
        private int latestFileCount(string fileName)
        {
            int maxCount = 0;
            try
            {
                if (fileName.isNotBlank())
                {
                    // The name count is the starting value, so a list of three names never returns
                    // less than 3.
                    string[] filenames = fileName.Split(',');
                    maxCount = filenames.Length;
                    foreach (var name in filenames)
                    {
                        // A name with fewer than seven '_' fields throws here, and the method then
                        // returns the maximum reached so far.
                        string count = name.Split('_')[6];
                        if (count.ConvertToInt() > maxCount)
                        {
                            maxCount = count.ConvertToInt();
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in WebSubmitController.latestFileCount(): " + exp.Message, exp);
            }

            return maxCount;
        }

        /// <summary>
        /// Collects the comments to show for the supplement. It starts with those already in the
        /// view model and appends stored "SUB" comments for IRP.
        /// </summary>
        private List<CommentDtoVO> GetAllExternalUserComment(SubmitVM mdlSubmit)
        {
            List<CommentDtoVO> userCommentList = new List<CommentDtoVO>();

            userCommentList = mdlSubmit.commentsVM1 == null ? new List<CommentDtoVO>() : mdlSubmit.commentsVM1.getCommentList();

            // AccountNo.Value throws if the view model has no account number. The -1 arguments are
            // passed for the remaining filters.
            List<CommentDtoVO> comVo = _iCommentQueryService.getCommentDtosForIRP(-1, mdlSubmit.AccountNo.Value, StringUtil.ConvertToInt(mdlSubmit.FleetNbr), StringUtil.ConvertToInt(mdlSubmit.FltExpYear), StringUtil.ConvertToInt(mdlSubmit.FltExpMm), StringUtil.ConvertToInt(mdlSubmit.SupplementNo), -1, "SUB", AppType.IRP, -1);

            // Only stored comments last updated by the user in the static settings session, or
            // with access level "P", are kept.
            comVo = comVo.Where(a => a.LastUpdUserid.Equals(Constants.UtilSettings.SessionContext.UserId) || a.AccessLevel.Equals("P")).ToList();

            foreach (var com in comVo)
            {
                userCommentList.Add(com);
            }

            return userCommentList;
        }

        /// <summary>
        /// Builds a document-to-vehicle relation row for one document number. The keys come from
        /// the view model and the audit fields from the given session context, and the row is
        /// stamped with the current time. The module name "VEH" is the one GridHeaderIconCheck
        /// queries for.
        /// </summary>
        public McsDocumentRelIrpDto getMcsDocumentRelIrpDto(int doc_nur, SubmitVM mdlSubmit, SessionContext irpSessionContext, string docType, string doctTypeStat, int VehicleId)
        {
            logger.debug("Entering WebProcessingController.getMcsDocumentRelIrpDto()");
            McsDocumentRelIrpDto mcsDocumentRelIrp = new McsDocumentRelIrpDto();
            try
            {

                mcsDocumentRelIrp.AccountNbr = mdlSubmit.AccountNo.ConvertToInt();
                mcsDocumentRelIrp.DocNbr = doc_nur;
                mcsDocumentRelIrp.FlExpCcyy = mdlSubmit.FltExpYear.ConvertToShort();
                mcsDocumentRelIrp.FlExpMm = mdlSubmit.FltExpMm.ConvertToShort();
                mcsDocumentRelIrp.FlNbr = mdlSubmit.FleetNbr.ConvertToShort();
                mcsDocumentRelIrp.SupNbr = mdlSubmit.SupplementNo.ConvertToShort();
                mcsDocumentRelIrp.VehId = VehicleId;
                mcsDocumentRelIrp.DocType = docType;
                mcsDocumentRelIrp.ModuleName = "VEH";
                mcsDocumentRelIrp.LastUpdTs = DateTime.Now;
                mcsDocumentRelIrp.LastUpdUserid = irpSessionContext.UserId;
                mcsDocumentRelIrp.OfficeId = irpSessionContext.OfficeId;
                mcsDocumentRelIrp.WorkStationId = irpSessionContext.WorkstationId;

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WebProcessingController.getMcsDocumentRelIrpDto():" + ex);
                // Any conversion failure is logged and rethrown wrapped, with the original
                // exception kept as the inner exception.
                throw new Exception("Exception in WebProcessingController.getMcsDocumentRelIrpDto():" + ex.Message, ex);
            }
            logger.debug("Exiting WebProcessingController.getMcsDocumentRelIrpDto()");
            return mcsDocumentRelIrp;
        }

        /// <summary>
        /// Builds a document header row for one document number with the given status indicator.
        /// Unlike the relation row, its account number comes from the session context, not the view
        /// model.
        /// </summary>
        public McsDocumentDto getMcsDocumentDto(int doc_nur, SessionContext irpSessionContext, string docType, string doctTypeStat)
        {
            logger.debug("Entering WebProcessingController.getMcsDocumentDto()");
            McsDocumentDto mcsDocument = new McsDocumentDto();
            try
            {
                mcsDocument.AccountNbr = irpSessionContext.AccountNumber;
                mcsDocument.DocNbr = doc_nur;
                mcsDocument.DocStatInd = doctTypeStat;
                mcsDocument.ApplicationType = "IRP";
                // A reference number of 0 is written for every new header built here.
                mcsDocument.DocRefNbr = 0;
                mcsDocument.LastUpdTs = DateTime.Now;
                mcsDocument.LastUpdUserid = irpSessionContext.UserId;
                mcsDocument.OfficeId = irpSessionContext.OfficeId;
                mcsDocument.WorkStationId = irpSessionContext.WorkstationId;

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WebProcessingController.getMcsDocumentDto():" + ex);
                throw new Exception("Exception in WebProcessingController.getMcsDocumentDto():" + ex.Message, ex);
            }
            logger.debug("Exiting WebProcessingController.getMcsDocumentDto()");
            return mcsDocument;
        }

 
    }
}
