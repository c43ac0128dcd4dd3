/*
 * Maps document type codes to display labels and prepares the web-submit page's document, comment
 * and vehicle-upload state. getDocumentFullName and getFleetDocumentDescription are switch
 * lookups, and for some codes the label depends on Constants.UtilSettings.BaseJuris. A code that
 * matches no case yields an empty string. setCommentsinModel loads submission comments of type
 * "SUB" into mdlSubmit.commentsVM1, and insertUpdateComments writes that same property back
 * through the comment command service. Vehicle_Upload_Select rebuilds the model from the
 * web-processing record, the document lists, the account owner and any uploaded documents, copies
 * collected messages into ModelState and renders the WebSubmitPage view. The '#'-separated
 * gridHiddenValues key is shared state that several of its steps read and rewrite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Hosting;
using System.Web;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;
using IRPServiceLayer.Standard.Service.IQuery;

using Utility.Core.Models;
using Utility.Core.Models.Comments;
using Utility.Core.Models.WebProcessing;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Utility.Standard.Dto.IRP;
using Utility.Core.Util;
using Utility.Core.Extensions;

using GenServiceLayer.Standard.Service.IQuery;

using Utility.Standard.Dto.Enterprise;
using IRPServiceLayer.Standard.Service.ICommand;
using static System.Net.Mime.MediaTypeNames;
using Utility.Core.Models.Document;
using Microsoft.Extensions.Configuration.UserSecrets;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using Unity.Policy;
using Microsoft.AspNetCore.Http.Extensions;

namespace IRPMvc.Core.Controllers
{
    public partial class WebSubmitController : BaseController
    {
        /// <summary>
        /// Turns one vehicle document code, or a comma-separated list when isMultiple is true, into
        /// display labels. Single mode returns one label. Multiple mode appends each label followed
        /// by a comma, so "TTL,VI" gives "Title Document,VIN Verification," with the trailing comma
        /// kept. Codes that match no case add nothing, and an unmatched single code returns the
        /// empty string.
        /// </summary>
        public string getDocumentFullName(string docCode, bool isMultiple = false)
        {
            // Stays empty when no case matches. In multiple mode it is the accumulator that every
            // matched code appends to.
            string docName = string.Empty;
            if (!isMultiple)
            {
                // Case-sensitive match on the raw code. A null docCode matches no case and returns
                // empty. Unlike the multiple branch, the code is not passed through sWhitespace
                // first.
                switch (docCode)
                {
                    case "HVUT":
                        // For CT the HVUT label comes from the resource file. Every other
                        // jurisdiction gets the fixed text "Form 2290".
                        if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("CT"))
                        {
                            docName = AppResources.lblTaxesPaid; break;
                        }
                        else
                        {
                            docName = "Form 2290"; break;
                        }
                    case "BOSL":
                        docName = DocumentNames.BillofSale; break;

                    case "LSC":
                        // DC and CT share the lease-agreement resource label. Other jurisdictions
                        // use DocumentNames.LeaseContract.
                        if (Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("DC", "CT"))
                        {
                            docName = AppResources.lblLeaseAgreement;
                        }
                        else
                        {
                            docName = DocumentNames.LeaseContract;
                        }
                        break;
                    case "REG":
                        // Only WV reads the county registration label from resources.
                        if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("WV"))
                        {
                            docName = AppResources.lblCountyRegDoc;
                        }
                        else
                        {
                            docName = DocumentNames.CountyRegistration;
                        }
                        break;
                    case "TTL":
                        docName = "Title Document";
                        break;
                    case "INS":
                        if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("CT"))
                        {
                            docName = AppResources.lblInsuranceDocument;
                        }
                        else
                        {
                            docName = "Insurance Document";
                        }
                        break;
                    case "PVT":
                        docName = "Privilege Tax"; break;
                    case "PF4":
                        docName = "PSC Form 4"; break;
                    case "SRF":
                        docName = "Safety Responsibility Form"; break;
                    case "OPR":
                        docName = "Owner Permission to Register"; break;
                    case "INR":
                        docName = "Inspection Report"; break;
                    case "POS":
                        // Only ID treats POS as proof of sale. The fleet lookup below maps POS to
                        // Property Tax regardless of jurisdiction.
                        if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("ID"))
                        {
                            docName = "Proof of Sale";
                        }
                        else
                            docName = "Property Tax"; break;
                    case "IFC":
                        docName = "Inspection Fee Compliance"; break;
                    case "FADI":
                        docName = "Federal Annual DOT Inspection"; break;
                    case "VI":
                        docName = "VIN Verification"; break;
                    case "INQ":
                        docName = "Inspector Qualifications"; break;
                    case "SLI":
                        docName = "Salvage Inspection"; break;
                    case "PLDT":
                        docName = "Permit Letter For Dump Trucks"; break;
                    case "POW":
                        docName = "Proof Of Ownership"; break;
                    case "PLRTN":
                        docName = AppResources.lblplatereturndocument; break;
                    case "EDS":
                        docName = AppResources.lblEstimatedDistanceDocument; break;
                    case "CBR":
                        docName = AppResources.lblCurrentBaseStateRegDocument; break;
                    case "TRL":
                        docName = "Terminated Lease"; break;
                    case "POT":
                        docName = "Proof of Totalled"; break;
                    case "AFD":
                        docName = AppResources.lblAffidavitDocF; break;
                    case "LSAFD":
                        docName = DocumentNames.LSAFD; break;
                }
            }
            else
            {
                // Splits on commas only. Empty parts from doubled or trailing commas match no case
                // and are skipped. A null docCode throws here, whereas single mode returns empty.
                string[] documentCodes = docCode.Split(",");
                for (int i = 0; i < documentCodes.Length; ++i)
                {
                    // Each part is cleaned with sWhitespace.Replace(…, "") before the switch. The
                    // case labels themselves contain no spaces.
                    switch (sWhitespace.Replace(documentCodes[i], ""))
                    {
                        case "HVUT":
                            // The jurisdiction checks in this loop mirror the single-code switch
                            // above, so a label change in one mode has to be repeated in the
                            // other.
                            if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("CT"))
                            {
                                docName += AppResources.lblTaxesPaid + ",";
                            }
                            else
                                docName += "Form 2290,";
                            break;
                        case "BOSL":
                            docName += DocumentNames.BillofSale + ",";
                            break;
                        case "LSC":
                            if (Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("DC", "CT"))
                            {
                                docName += AppResources.lblLeaseAgreement + ",";
                            }
                            else
                            {
                                docName += DocumentNames.LeaseContract + ",";
                            }
                            break;
                        case "REG":
                            if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("WV"))
                            {
                                docName += AppResources.lblCountyRegDoc + ",";
                            }
                            else
                            {
                                docName += DocumentNames.CountyRegistration + ",";
                            }
                            break;
                        case "TTL":
                            docName += "Title Document,";
                            break;
                        case "INS":
                            if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("CT"))
                            {
                                docName += AppResources.lblInsuranceDocument + ",";
                            }
                            else
                            {
                                docName += "Insurance Document,";
                            }
                            break;
                        case "PVT":
                            docName += "Privilege Tax,";
                            break;
                        case "PF4":
                            docName += "PSC Form 4,"; break;
                        case "SRF":
                            docName += "Safety Responsibility Form,";
                            break;
                        case "OPR":
                            docName += "Owner Permission to Register,";
                            break;
                        case "INR":
                            docName += "Inspection Report,";
                            break;
                        case "POS":
                            if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("ID"))
                            {
                                docName += "Proof of Sale,";
                            }
                            else
                                docName += "Property Tax,";
                            break;
                        case "IFC":
                            docName += "Inspection Fee Compliance,";
                            break;
                        case "FADI":
                            docName += "Federal Annual DOT Inspection,";
                            break;
                        case "VI":
                            docName += "VIN Verification,";
                            break;
                        case "INQ":
                            docName += "Inspector Qualifications,";
                            break;
                        case "SLI":
                            docName += "Salvage Inspection,";
                            break;
                        case "PLDT":
                            docName += "Permit Letter For Dump Trucks,";
                            break;
                        case "POW":
                            docName += "Proof Of Ownership,";
                            break;
                        case "PLRTN":
                            docName += AppResources.lblplatereturndocument + ",";
                            break;
                        case "EDS":
                            docName += AppResources.lblEstimatedDistanceDocument + ",";
                            break;
                        case "CBR":
                            docName += AppResources.lblCurrentBaseStateRegDocument + ",";
                            break;
                        case "TRL":
                            docName += "Terminated Lease,";
                            break;
                        case "POT":
                            docName += "Proof of Totalled,";
                            break;
                        case "AFD":
                            docName += AppResources.lblAffidavitDocF + ",";
                            break;
                        case "LSAFD":
                            docName += DocumentNames.LSAFD + ",";
                            break;
                    }
                }
            }
            // Multiple mode returns the labels with their trailing comma; callers receive the
            // string as built.
            return docName;
        }
        /// <summary>
        /// Maps a fleet-level document type to its display label, returning an empty string for
        /// unknown or null codes. Some codes overlap with getDocumentFullName but resolve
        /// differently. HVUT is always "Form 2290", INS is plain "Insurance" while INSF gets the CT
        /// resource label, POS is always Property Tax, and LSC takes the OH resource label instead
        /// of the DC/CT one.
        /// </summary>
        public string getFleetDocumentDescription(string docType)
        {
            string docName = string.Empty;
            switch (docType)
            {
                case "SGN":
                    // Under OH the SGN code shows the proof-of-insurance resource label rather
                    // than the signature page name.
                    if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("OH"))
                        docName = AppResources.lblproofofIns;
                    else
                        docName = DocumentNames.SignaturePage; break;
                case "POA":
                    docName = "Power Of Attorney"; break;
                case "AMR":
                    docName = "Agreement to Prepare and Maintain Records"; break;
                case "S15":
                    // CT reads the schedule label from resources; other jurisdictions use the
                    // fixed text.
                    if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("CT"))
                    {
                        docName = AppResources.lblIRPSchedule;
                    }
                    else
                    {
                        docName = "IRP Schedule A/E ";
                    }
                    break;
                case "POS":
                    docName = "Property Tax"; break;
                case "CWR":
                    docName = "Certification of Pellavel Established Place of Business or Residency"; break;
                case "DAU":
                    docName = "Designated Authority"; break;
                case "IRF":
                    docName = "IRP Requirements Form"; break;
                case "SOU":
                    docName = "Statement of Understanding"; break;
                case "ITA":
                    docName = "Installment Agreement"; break;
                case "DIC":
                    docName = "Distance Certification"; break;
                case "INSF":
                    if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("CT"))
                    {
                        docName = AppResources.lblInsuranceDocument;
                    }
                    else
                    {
                        docName = "Insurance Document";
                    }
                    break;
                case "ELD":
                    docName = "ELD Certification"; break;
                case "IRP31":
                    docName = "IRP - 31"; break;
                case "VDOT":
                    docName = "Verification of DOT"; break;
                case "VOSOS":
                    docName = "Verification of Secretary #/Proof of social Security#";
                    break;
                case "PPUCR":
                    docName = "Proof of Paid UCR"; break;
                case "IDOCP":
                    docName = "Driver's licence or ID of contact person"; break;
                case "INS":
                    docName = "Insurance"; break;
                case "HVUT":
                    docName = "Form 2290"; break;
                case "TTL":
                    docName = "Title Document"; break;
                case "LSC":
                    // Only OH takes the resource lease-contract label here.
                    if (Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("OH"))
                    {
                        docName = AppResources.lblLeaseContract;
                    }
                    else
                    {
                        docName = DocumentNames.LeaseContract;
                    }
                    break;
                case "LSAFD":
                    docName = DocumentNames.LSAFD; break;
                case "VI":
                    docName = "Vin Verification"; break;
                // SP1 to SP5 each map straight to their own DocumentNames entry.
                case "SP1":
                    docName = DocumentNames.SP1; break;
                case "SP2":
                    docName = DocumentNames.SP2; break;
                case "SP3":
                    docName = DocumentNames.SP3; break;
                case "SP4":
                    docName = DocumentNames.SP4; break;
                case "SP5":
                    docName = DocumentNames.SP5; break;
                case "PLRTN":
                    docName = AppResources.lblplatereturndocument; break;
                case "AFD":
                    docName = AppResources.lblAffidavitDocF; break;
                // PBQUE, LAUTH and BSREG have labels here, although Vehicle_Upload_Select drops
                // these types from its uploaded-document query.
                case "PBQUE":
                    docName = DocumentNames.PlaceOfBusinessQues; break;
                case "LAUTH":
                    docName = DocumentNames.LetterOfAuthentication; break;
                case "BSREG":
                    docName = DocumentNames.BusinessRegistration; break;

            }
            return docName;
        }
        /// <summary>
        /// Loads submission comments for the fleet and supplement in mdlSubmit into commentsVM1.
        /// AccountNo.Value needs a non-null account, which Vehicle_Upload_Select checks (account
        /// present and above zero) before calling. In both outcomes commentsVM1 ends up non-null,
        /// with an empty edit comment of type "SUB", so the view can always bind a new comment.
        /// </summary>
        public void setCommentsinModel(SubmitVM mdlSubmit)
        {
            // The query is keyed by account, fleet, expiry year and month, and supplement. The -1
            // arguments and the "SUB" type are passed to the comment service as shown.
            var commentDtos = _iCommentQueryService.getCommentDtosForIRP(-1, mdlSubmit.AccountNo.Value,
                mdlSubmit.FleetNbr.ConvertToInt(), StringUtil.ConvertToInt((int?)mdlSubmit.FltExpYear), mdlSubmit.FltExpMm.ConvertToInt(),
                StringUtil.ConvertToInt((int?)mdlSubmit.SupplementNo), -1, "SUB", AppType.IRP, -1);

            // External users see only comments they last updated themselves or whose access level
            // is "P". Internal users see every returned comment.
            if (!webContext.IsInternal)
                commentDtos = commentDtos.Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();

            // Both branches build the same empty view model. The list is replaced with converted
            // models only when comments exist.
            if (commentDtos.Count > 0)
            {
                mdlSubmit.commentsVM1 = new CommentsVM
                {
                    editComment = new CommentsModel { commentType = "SUB" },
                    CommentList = new List<CommentsModel>()
                };
                // Replaces the empty list created just above with the converted, filtered
                // comments.
                mdlSubmit.commentsVM1.CommentList = _iCommentQueryService.getCommentsModelList(commentDtos).ToVMs();
            }
            else
                mdlSubmit.commentsVM1 = new CommentsVM
                {
                    editComment = new CommentsModel { commentType = "SUB" },
                    CommentList = new List<CommentsModel>()
                };
        }
        /// <summary>
        /// Persists the comments held in commentsVM1 under type "SUB" and the VEHICLE transaction
        /// log, using the current web session. A null commentsVM1 sends an empty list rather than
        /// skipping the call, so the service is still invoked.
        /// </summary>
        public void insertUpdateComments(SubmitVM mdlSubmit)
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            List<CommentDtoVO> listCommentDto = mdlSubmit.commentsVM1 == null ? new List<CommentDtoVO>() : mdlSubmit.commentsVM1.getCommentList();
            _iCommentCommandService.insertupdateCommentDto(AppType.IRP, sessionContext, listCommentDto, -1, -1, "SUB",
                GenServiceLayer.Standard.Util.TransLog.VEHICLE);
        }

        #region HTTPEvent

        /// <summary>
        /// Rebuilds and renders the web-submit page for the supplement identified by mdlSubmit.
        /// Order matters here. The web-processing lookup settles gridHiddenValues and OfficeLoc
        /// before bindDocumentList runs. SupplementType is read from gridHiddenValues before the
        /// message checks and only afterwards overwritten from the record for external users.
        /// disablePropList is collected across several steps and applied at the end.
        /// ViewListClicked is passed unchanged to Submit_ViewList.
        /// </summary>
        [NonAction]
        private ActionResult Vehicle_Upload_Select(SubmitVM mdlSubmit, bool ViewListClicked = false)
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            if ((mdlSubmit.grid_target.equalsIgnoreCase("GridData")) || !sessionContext.IsInternal || sessionContext.IsInternal)
            {
                AppErrors appErrors = new AppErrors();

                // Runs before gridHiddenValues is touched, so for external users the posted
                // grid_argument then becomes the starting key.
                Submit_ViewList(mdlSubmit, ViewListClicked);
                if (!sessionContext.IsInternal)
                    mdlSubmit.gridHiddenValues = mdlSubmit.grid_argument;
                // Argument order is account, expiry year, fleet number, supplement number, then
                // the user id that scopes the lookup to the current user.
                var mcsIrWebProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(mdlSubmit.AccountNo.ConvertToInt(), mdlSubmit.FltExpYear.ConvertToShort(), mdlSubmit.FleetNbr.ConvertToShort(), mdlSubmit.SupplementNo.ConvertToShort(), sessionContext.UserId);
                if (mcsIrWebProcessDto != null)
                {
                    mdlSubmit.OfficeLoc = mcsIrWebProcessDto.SrvcLocation;
                    var fleet = _iFleetQueryService.getFleet(mcsIrWebProcessDto.AccountNbr, mcsIrWebProcessDto.FlNbr, mcsIrWebProcessDto.getFltExpCcyy(), mcsIrWebProcessDto.FlExpMm);
                    var fleetType = fleet is not null ? fleet.FltType : string.Empty;
                    // Rebuilds the '#'-separated key from the record. Index 0 is the account, 1
                    // the fleet, 2 the expiry CCYY, 3 the expiry month, 4 the supplement, 5 the
                    // supplement type and 6 the fleet type, which is empty when no fleet is found.
                    // Later steps read index 5 as SupplementType.
                    mdlSubmit.gridHiddenValues = mcsIrWebProcessDto.AccountNbr + "#" + mcsIrWebProcessDto.FlNbr + "#" +
                    mcsIrWebProcessDto.getFltExpCcyy() + "#" + mcsIrWebProcessDto.FlExpMm + "#" + mcsIrWebProcessDto.SupNbr + "#" + mcsIrWebProcessDto.SupTypeInd + "#" + fleetType;
                }
                else
                {
                    // These -1 defaults reach the lookup when gridHiddenValues is blank or has
                    // fewer than five parts.
                    int accountNbr = -1;
                    short flNbr = -1;
                    short fltExpCcyy = -1;
                    short supNbr = -1;
                    if (mdlSubmit.gridHiddenValues.isNotBlank())
                    {
                        string[] gridHiddenData = mdlSubmit.gridHiddenValues.Split("#");
                        // At least five parts are needed because index 4 holds the supplement
                        // number. Index 3, the month, is not used here.
                        if (gridHiddenData.Length > 4)
                        {
                            accountNbr = gridHiddenData[0].ConvertToInt();
                            flNbr = gridHiddenData[1].ConvertToShort();
                            fltExpCcyy = gridHiddenData[2].ConvertToShort();
                            supNbr = gridHiddenData[4].ConvertToShort();
                        }
                    }
                    // Retries the lookup with an empty user id, using the key parsed from
                    // gridHiddenValues instead of the model's fields. Only OfficeLoc is taken from
                    // the result.
                    var mWPStatus = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(accountNbr,
                            fltExpCcyy, flNbr, supNbr, "");
                    if (mWPStatus != null)
                    {
                        mdlSubmit.OfficeLoc = mWPStatus.SrvcLocation;
                    }
                }
                // Fills the three document name lists tested on the next line.
                bindDocumentList(mdlSubmit);

                // When no vehicle, fleet or supporting document names exist and the posted button
                // is doSubmit, the IRPDOCT28 error is added. Other buttons show the page without
                // it.
                if (mdlSubmit.documentNamelist.Count == 0 && mdlSubmit.fleetDocumentNameList.Count == 0 && mdlSubmit.supportDocumentNameList.Count == 0)
                {
                    if ((Buttons.doSubmit.ToString().equalsIgnoreCase(mdlSubmit.form_button_Name.ToString())
                         ))
                    {
                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPDOCT28))));
                    }
                }

                // LegalName is set only when a client is found for the account; otherwise it keeps
                // its posted value.
                EntClientDto entVehOwner = _iEntCustomerQueryService.getEntClientDtoByCan(mdlSubmit.AccountNo.ConvertToInt()); 
                if (entVehOwner is not null) mdlSubmit.LegalName = entVehOwner.bussClient.BussName;

                // SupplementType is taken from index 5 of the key only when the key has more than
                // five parts. Shorter keys leave the model's value alone.
                if (mdlSubmit != null && mdlSubmit.gridHiddenValues != null)
                {
                    var gridhiddenValues = mdlSubmit.gridHiddenValues;
                    var gridhiddenValuesArray = gridhiddenValues.Split('#');
                    string SupplementType = "";
                    if (gridhiddenValuesArray.Length > 5)
                    {
                        SupplementType = gridhiddenValuesArray[5];
                        mdlSubmit.SupplementType = SupplementType;
                    }
                }

                List<string> disablePropList = new List<string>();
                // These messages appear only when a vehicle or fleet document panel is displayed.
                if (mdlSubmit.isdisplayVehicleDocPanel || mdlSubmit.isdisplayFleetDocPanel)
                {
                    if (!sessionContext.IsInternal)
                    {
                        // The IRPWEBP66 message names the Proceed button for roles listed in
                        // SkipdocumentValidation and the Submit button otherwise. The role is
                        // upper-cased before the lookup.
                        var toolTipMsg = Constants.UtilSettings.SkipdocumentValidation.Contains(sessionContext.Role.ToUpper()) ?
                         AppResources.btnProceed : AppResources.btnSubmit;
                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWEBP66), toolTipMsg)));
                        // The GEN1285 text is filled with the configured upload size limit, and
                        // its "[E]" marker is replaced by "[I]".
                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1285), Constants.UtilSettings.MaxDocumentFileSizeUploadLimit).Replace("[E]", "[I]")));
                        // A supplement with status "C" gets btnProceed disabled for external
                        // users.
                        if (mdlSubmit.SupplementStatus.equalsIgnoreCase("C"))
                        {
                            disablePropList.Add("btnProceed");
                            mdlSubmit.setDisableProp(disablePropList);
                        }
                    }

                    // GEN1455 is added for roles that skip document validation. It is also added
                    // for external users on an "RWC" supplement, as read from the key above.
                    if (Constants.UtilSettings.SkipdocumentValidation.Contains(sessionContext.Role.ToUpper()) || (!sessionContext.IsInternal && mdlSubmit.SupplementType.equalsIgnoreCase("RWC")))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1455));
                    }
                }

                if (!sessionContext.IsInternal)
                {
                    // For external users, a record in status CLS or PEN marks the supplement as
                    // submitted. The record's supplement type then replaces the one parsed from
                    // the key, after the message checks have already used the older value.
                    if (mcsIrWebProcessDto != null && mcsIrWebProcessDto.StatusInd.equalsIgnoreCaseOr("CLS", "PEN"))
                    {
                        mdlSubmit.isSubmitted = true;
                    }
                    if (mcsIrWebProcessDto != null)
                        mdlSubmit.SupplementType = mcsIrWebProcessDto.SupTypeInd;
                }

                // Defaults to true and changes only when uploaded documents already exist.
                mdlSubmit.IsForAllDocument = true;
                if (mdlSubmit.AccountNo != null)
                {
                    // supNo holds the fleet number and supplement holds the supplement number. The
                    // query takes them in that order after the year, matching the web-processing
                    // lookup.
                    var accNo = mdlSubmit.AccountNo;
                    var supNo = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                    var expYear = (short)mdlSubmit.FltExpYear;
                    var expMonth = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                    var supplement = (short)(mdlSubmit.SupplementNo);

                    // PBQUE, LAUTH and BSREG documents are excluded, so they do not count as
                    // uploaded vehicle documents.
                    var docDtos = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(accNo ?? -1, expYear, supNo, supplement, -1, "", expMonth, "", false)
                        .Where(a => !a.DocType.equalsIgnoreCaseOr("PBQUE", "LAUTH", "BSREG")).ToList();
                    if (docDtos.Count > 0)
                    {
                        // True when any existing document is stored under the for-all-vehicles
                        // VinId. For example, documents that carry only specific VINs set it to
                        // false. The property is then disabled, so the choice cannot change once
                        // documents exist.
                        mdlSubmit.IsForAllDocument = docDtos.Where(a => a.VinId == AppResources.lblForAllVehicle).Select(a => a.VinId).Distinct().Count() != 0;
                        disablePropList.Add(nameof(mdlSubmit.IsForAllDocument));
                    }
                    else
                        disablePropList.Remove(nameof(mdlSubmit.IsForAllDocument));

                }
                // Applies every disabled property gathered above, including btnProceed when it was
                // added.
                mdlSubmit.setDisableProp(disablePropList);

                #region Set AppErrors to MVCError property
                // Model errors are copied only when extractMessages or extractErrors returns
                // non-null.
                if (Utility.Standard.Util.Constants.AppUtil.extractMessages(appErrors) != null ||
               Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                #endregion

                //Fill Comments
                if (mdlSubmit.AccountNo != null && mdlSubmit.AccountNo > 0)
                    setCommentsinModel(mdlSubmit);
                // Uses the session context from UtilSettings rather than the local sessionContext
                // built at the start.
                getIsPending(mdlSubmit, Utility.Standard.Util.Constants.UtilSettings.SessionContext);
                // Renders WebSubmitPage with the updated model, including the rebuilt
                // gridHiddenValues key.
                return View(ControllerConstants.DisplayPage.WebSubmitPage.ToString(), mdlSubmit);
            }
            else
            {
                // gvDocTrack_View and gvDocTrack_delete do nothing here; this branch renders the
                // same page with the model unchanged.
                switch (mdlSubmit.grid_target)
                {
                    case "gvDocTrack_View":
                        break;
                    case "gvDocTrack_delete":
                        break;
                }
                return View(ControllerConstants.DisplayPage.WebSubmitPage.ToString(), mdlSubmit);
            }
        }

        #endregion
    }
}
