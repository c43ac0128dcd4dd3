/*
 * Fills the customer update model, builds the document section, runs two input checks, and serves
 * JSON for the DMS link and two paged grids. FillCustomerDetailForUpdate copies the client DTO
 * into the model and marks the stored jurisdictions as selected. It then rebuilds the
 * returned-check rows, reloads comments while keeping any typed comment text, and appends
 * contacts. FillDocumentSection calls convertToDocumentsVo for each related document and routes
 * the results into model.Document by type code, while showDocument overlays document names held in
 * webContext. The validators append messages to the AppErrors they are given and return it. The
 * grid actions turn DataTables paging into a 1-based page for the dashboard service and project
 * rows to arrays.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Customer;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.OO;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Controllers
{
    public partial class CustomerController : BaseController
    {
        /// <summary>
        /// Rebuilds the model from MainClient for the update screen. It shares the "Y"-flag
        /// mapping, returned-check rules and jurisdiction marking with FillCustomerDetailForView.
        /// Unlike that method, it keeps comments unfiltered and preserves any comment text being
        /// typed.
        /// </summary>
        public CustomerDetailsVM FillCustomerDetailForUpdate(CustomerDetailsVM model, EntClientDto MainClient)
        {

            logger.debug("Entering CustomerController.FillCustomerDetailForUpdate()");
            // Clearing ModelState before the values are copied makes the form helpers render the
            // values set below, not the posted ones.
            ModelState.Clear();
            model.setCustomerModel(MainClient);
           
            // Marks the list entry matching the stored physical-address jurisdiction so the
            // dropdown opens on it. Single throws unless there is exactly one "P" address, and
            // Find returning null for that address would throw on JurList.
            if (model.Addressess.Find(a => a.AddressType == "P").JurList.Find(a => a.Value == model.Addressess.Single(x => x.AddressType == "P").Jur) != null)
                model.Addressess.Find(a => a.AddressType == "P").JurList.Find(a => a.Value == model.Addressess.Single(x => x.AddressType == "P").Jur).Selected = true;


            if (MainClient.bussClient.IrpJur != null)
            {
                // The stored IRP jurisdiction must be present in IRPJurList; otherwise Find
                // returns null and setting Selected throws.
                model.IRPJurList.Find(a => a.Value == MainClient.bussClient.IrpJur).Selected = true;
            }
            // The IFTA jurisdiction is marked only when the IFTA application is present and the
            // client has one. The same list-membership precondition as the IRP case applies.
            if (Constants.IsIFTAAppPresent)
                if (MainClient.bussClient.IftaJur != null)
                {
                    model.IFTAJurList.Find(a => a.Value == MainClient.bussClient.IftaJur).Selected = true;
                }
            // Stored flags map to true only for "Y"; any other value, including null, gives false.
            model.EscrowAllowed = MainClient.PrePaidF == "Y" ? true : false;
            model.CredLangPref = MainClient.CredLangPref;
            // The vendor id is copied only when it has non-whitespace text, so a blank stored
            // value leaves the model's current value in place.
            if (MainClient.bussClient.ApVendorId != null && MainClient.bussClient.ApVendorId.Trim() != "")
            {
                model.ApVendorId = MainClient.bussClient.ApVendorId;
            }
            if (MainClient.bussClient.ApVendorAddr > 0 && MainClient.bussClient.ApVendorAddr > 0)
            {
                // A zero or negative address id leaves ApAddressId unchanged.
                model.ApAddressId = MainClient.bussClient.ApVendorAddr;

            }
            model.cashOnly = MainClient.CashOnly_F == "Y" ? true : false;
            model.currentNSF = MainClient.NSFFlag == "Y" ? true : false;
            model.bankruptcy = MainClient.BankRPTCY_F == "Y" ? true : false;
            model.BankruptcyFileDate = StringUtil.DateToString(MainClient.BankEndDate);
            model.certiFundLastDate = StringUtil.DateToString(MainClient.BadCheckLastDate);
            model.CvorRinTypeID = MainClient.RinCoveInd;
            // The list is replaced, so any returned-check rows posted with the model are discarded
            // and rebuilt from MainClient.
            model.NsfClient = new List<NsfClientVM>();
            foreach (EntNsfCheckDto entnsfcheck in MainClient.NsfCheck)
            {
                NsfClientVM nsfclientvmobj = new NsfClientVM();
                // An amount of zero or less becomes null, so the field shows blank rather than 0.
                if (entnsfcheck.CheckAmt > 0)
                {
                    nsfclientvmobj.CheckAmt = entnsfcheck.CheckAmt;
                }
                else
                {
                    nsfclientvmobj.CheckAmt = null;
                }
                // DateTime.MinValue stands for "no date" and is shown as blank.
                if (entnsfcheck.CheckDate != DateTime.MinValue)
                {
                    nsfclientvmobj.CheckDate = entnsfcheck.CheckDate;
                }
                else
                {
                    nsfclientvmobj.CheckDate = null;
                }
                // A check number that is null or only whitespace is shown as blank.
                if (entnsfcheck.CheckNo != null && entnsfcheck.CheckNo.Trim() != "")
                {
                    nsfclientvmobj.CheckNbr = entnsfcheck.CheckNo.ToString();
                }
                else
                {
                    nsfclientvmobj.CheckNbr = null;
                }
                model.NsfClient.Add(nsfclientvmobj);
            }
            // With no stored rows, blank rows are added up to the NsfCheckEntry setting so the
            // screen offers entry slots. For example, a setting of "3" gives three empty rows.
            if (MainClient.NsfCheck.Count == 0)
            {
                for (int iNsfCheckCount = 0; iNsfCheckCount < Convert.ToInt32(Constants.UtilSettings.NsfCheckEntry); iNsfCheckCount++)
                {
                    NsfClientVM nsfclientvmobj1 = new NsfClientVM();
                    model.NsfClient.Add(nsfclientvmobj1);
                }
            }
            
            // The mailing address ("M") is optional and nothing is selected when it is absent.
            // When it is present, Single requires exactly one of that type.
            if (model.Addressess.Find(a => a.AddressType == "M") == null)
            {
            }
            else
            {
                if (model.Addressess.Single(a => a.AddressType == "M").JurList.Find(a => a.Value == model.Addressess.Single(x => x.AddressType == "M").Jur) != null)
                    model.Addressess.Single(a => a.AddressType == "M").JurList.Find(a => a.Value == model.Addressess.Single(x => x.AddressType == "M").Jur).Selected = true;

            }

            // Can must have a value here. All comments for the account are loaded and marked
            // editable, with no user or access-level filter as in the view fill.
            List<CommentDtoVO> commentdtolist = _CommentQueryService.getCommentDtosForCommon("ENT", StringUtil.numberToString(model.Can.Value), "ACCOUNTNO", "CLIENT");
            commentdtolist.ForEach(a => a.EditableComment = true);
            // On a first fill, a fresh CLIENT comment model is built and its list is sorted by
            // LastUpdTs, oldest first. Otherwise the existing model is kept and only the list is
            // reloaded. The text the user typed in editComment is saved and restored around that
            // reload, and the list is not re-sorted.
            if (model.commentsVM1 == null)
            {
                model.commentsVM1 = new CommentsVM
                {
                    editComment = new CommentsModel { commentType = "CLIENT" },

                    CommentList = new List<CommentsModel>()
                };
                model.commentsVM1.CommentList = model.commentsVM1.SetCommentList(commentdtolist);
                model.commentsVM1.CommentList = model.commentsVM1.CommentList.OrderBy(a => a.LastUpdTs).ToList();
            }
            else
            {
                string commenttext = model.commentsVM1.editComment.CommentTxt;
                model.commentsVM1.CommentList = model.commentsVM1.SetCommentList(commentdtolist);
                model.commentsVM1.editComment.CommentTxt = commenttext;
            }
            // Contacts are looked up by CAN and uid and appended to the existing ContactList,
            // which must already be non-null. The list is not cleared first.
            var contactlist = _entClientQueryService.getMcsPermitContactsDtoByAccountUid(MainClient.can, MainClient.uid);
            foreach (McsPermitContactsDto mcsPermitContacts in contactlist)
            {
                ContactVM mcsPermitContactsDtoVO = new ContactVM();
                mcsPermitContactsDtoVO.AccountNbr = mcsPermitContacts.AccountNbr;
                // Field names differ between the DTO and the view model. BusPhone becomes PhoneNo,
                // EmailId becomes Email and Fax becomes FaxNo.
                mcsPermitContactsDtoVO.PhoneNo = mcsPermitContacts.BusPhone;
                mcsPermitContactsDtoVO.Ext = mcsPermitContacts.BusPhoneExt;
                mcsPermitContactsDtoVO.CellPhoneNo = mcsPermitContacts.CellPhone;
                mcsPermitContactsDtoVO.Name = mcsPermitContacts.ContactName;
                mcsPermitContactsDtoVO.ContactTypeInd = mcsPermitContacts.ContactTypeInd;
                mcsPermitContactsDtoVO.ContactUid = mcsPermitContacts.ContactUid;
                mcsPermitContactsDtoVO.Email = mcsPermitContacts.EmailId;
                mcsPermitContactsDtoVO.FaxNo = mcsPermitContacts.Fax;
                mcsPermitContactsDtoVO.LastUpdTs = mcsPermitContacts.LastUpdTs;
                mcsPermitContactsDtoVO.LastUpdUserid = mcsPermitContacts.LastUpdUserid;
                mcsPermitContactsDtoVO.OfficeId = mcsPermitContacts.OfficeId;
                mcsPermitContactsDtoVO.AccountUid = mcsPermitContacts.AccountUid;
                model.ContactList.Add(mcsPermitContactsDtoVO);
            }

            if (!model.ClientType.Equals("S"))
            {
                if (StringUtil.ConvertToInt(model.GRATISCustomerID) > 0)
                {
                }
            }

            int ParentRin;
            Int32.TryParse(model.ParentRin, out ParentRin);

            logger.debug("Exiting CustomerController.FillCustomerDetailForUpdate()");
            return model;

        }

        /// <summary>
        /// Loads the full client DTO for a CAN through the entity client query service.
        /// </summary>
        private EntClientDto CollectEntFromDatabase(int CAN)
        {
            IEntClientQueryService entClientQueryService = _entClientQueryService;
            EntClientDto entClientDto = entClientQueryService.getEntDetalsByCAN(CAN);
            return entClientDto;
        }

        /// <summary>
        /// Looks up each related document, converts it, and writes its status, database number and
        /// reference number into model.Document by type code. Only PPACC, SPAUT, UACC and OTHER are
        /// used; other codes are ignored. A reference number of 0 means none: the reference field
        /// is not set and nothing is listed. For example, PPACC with reference 0 and UACC with
        /// reference 55 leave DocumentList holding one entry, 55.
        /// </summary>
        private void FillDocumentSection(List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, CustomerDetailsVM model)
        {
            List<CustomerDocumentVM> documentList = new List<CustomerDocumentVM>();
            foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDocumentRelIrpDtoList)
            {
                // Makes one service call per related document.
                McsDocumentDto mcsDocumentDto = _DocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                DocumentsVo convertedDocument = convertToDocumentsVo(mcsDocumentDto, mcsDocumentRelIrpDto);
                switch (convertedDocument.DocumentCode)
                {

                    case "PPACC":
                        // model.Document must already exist. A later document of the same type
                        // overwrites the fields set by an earlier one.
                        model.Document.PrePaidAccount = convertedDocument.Status;
                        model.Document.PPADBDocNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.Document.PPADocNumber = mcsDocumentDto.DocRefNbr.ToString();
                            documentList.Add(new CustomerDocumentVM() { DocRefNbr = mcsDocumentDto.DocRefNbr });
                        }
                        break;
                    case "SPAUT":
                        model.Document.ServiceProviderAuthorization = convertedDocument.Status;
                        model.Document.SPADBDocNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.Document.SPADocNumber = mcsDocumentDto.DocRefNbr.ToString();
                            documentList.Add(new CustomerDocumentVM() { DocRefNbr = mcsDocumentDto.DocRefNbr });
                        }
                        break;
                    case "UACC":
                        model.Document.UserAccount = convertedDocument.Status;
                        model.Document.UADBDocNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.Document.UADocNumber = mcsDocumentDto.DocRefNbr.ToString();
                            documentList.Add(new CustomerDocumentVM() { DocRefNbr = mcsDocumentDto.DocRefNbr });
                        }
                        break;
                    case "OTHER":
                        model.Document.Other = convertedDocument.Status;
                        model.Document.ODBDocNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.Document.ODocNumber = mcsDocumentDto.DocRefNbr.ToString();
                            documentList.Add(new CustomerDocumentVM() { DocRefNbr = mcsDocumentDto.DocRefNbr });
                        }
                        break;


                }

            }
            // DocumentList is replaced, not merged, and holds only documents that have a nonzero
            // reference number.
            model.DocumentList = documentList;

        }

        /// <summary>
        /// The type code comes from the relation row, and the numbers and status come from the
        /// document. The type description is looked up in the VDOCTYP code table only when the type
        /// is non-blank. The status text always comes from DOCSTAT. Both lookups use the user's
        /// language.
        /// </summary>
        private DocumentsVo convertToDocumentsVo(McsDocumentDto mcsDocumentDto, McsDocumentRelIrpDto mcsDocumentsRelIrpDto)
        {
            DocumentsVo documentsVO = new DocumentsVo();
            documentsVO.DocNo = mcsDocumentDto.DocNbr;
            documentsVO.DocumentRefNo = mcsDocumentDto.DocRefNbr.ToString();
            documentsVO.Status = mcsDocumentDto.DocStatInd;
            documentsVO.DocumentCode = mcsDocumentsRelIrpDto.DocType;
            if (StringUtil.isNotBlank(mcsDocumentsRelIrpDto.DocType))
            {
                documentsVO.DocumentDesc = _CodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", documentsVO.DocumentCode, webContext.UserLanguagePref);
            }
            documentsVO.DocumentStatuses = getDocumentStatues();
            documentsVO.ShowStatus = _CodeTableQueryService.getCodeTableDescWithHyphen("DOCSTAT", documentsVO.Status, webContext.UserLanguagePref);
            return documentsVO;
        }

        /// <summary>
        /// Builds an override-reason event log entry from the current session's account, fleet and
        /// supplement values, stamped with local time. Convert.ToInt32 throws when AccountNumber is
        /// not numeric.
        /// </summary>
        private McsEventLogDto makeEventLogForOverride(string overrideReason)
        {
            McsEventLogDto mcsEventLogDto = new McsEventLogDto();
            mcsEventLogDto.AccountNbr = Convert.ToInt32(webContext.AccountNumber);
            mcsEventLogDto.ApplicationType = "ENT";
            mcsEventLogDto.FlExpCcyy = webContext.FleetExpCcYy;
            mcsEventLogDto.FlExpMm = webContext.FleetExpMm;
            mcsEventLogDto.FlNbr = webContext.FleetNumber;
            mcsEventLogDto.SupNbr = (int)webContext.SupplementNbr; 
            mcsEventLogDto.SupType = "NCL";
            mcsEventLogDto.Eventdata = overrideReason;
            mcsEventLogDto.EventTs = DateTime.Now;
            mcsEventLogDto.EventType = Constants.EventLog.OVERRIDE_REASON;
            return mcsEventLogDto;
        }
        /// <summary>
        /// data holds six '#'-separated fields: action, registrant name, USDOT, TIN, supplement
        /// type and a document list. Missing fields cause an index error inside the try. Errors are
        /// logged and returned as messages, never thrown. The reply carries the messages and a
        /// script call that opens the DMS popup.
        /// </summary>
        public JsonResult DocumentTrackingFetchDmsLink(string data)
        {
            string dmsurl = string.Empty;
            logger.debug("Entering CustomerController.DocumentTrackingFetchDmsLink()");
            string[] combinedData = data.Split(new string[] { "#" }, StringSplitOptions.None);
            AppErrors appErrors = new AppErrors();
            try
            {
                string scanAction = combinedData[0].ToUpper();
                string registrantName = combinedData[1].ToUpper();
                string usdotNo = combinedData[2];
                string irpTinNo = combinedData[3];
                string suppType =combinedData[4];
                string docNbrAndStatusList = combinedData[5];
                string accountNbrWhenGenScan = string.Empty;
                string supNbrWhenGenScan = string.Empty;
                string initValueWhenGenScan = string.Empty;
                
                List<McsDocumentDto> listOfMcsDocsForGenScan = new List<McsDocumentDto>();
                // The document list has the form "type:status;type:status", and empty entries are
                // dropped. For example, "PPACC:A;UACC:B" gives two DTOs. An entry without ':'
                // throws when [1] is read, and the catch below reports it.
                string[] docNbrAndStatusArryForGenScan = docNbrAndStatusList.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string docNbrAndStatusForGenScan in docNbrAndStatusArryForGenScan)
                {
                    McsDocumentDto mcsDocDtoForGenScan = new McsDocumentDto();
                    mcsDocDtoForGenScan.DocType = docNbrAndStatusForGenScan.Split(new string[] { ":" }, StringSplitOptions.None)[0];
                    mcsDocDtoForGenScan.DocStatInd = docNbrAndStatusForGenScan.Split(new string[] { ":" }, StringSplitOptions.None)[1];
                    listOfMcsDocsForGenScan.Add(mcsDocDtoForGenScan);
                }
                Base64Encoder base64EncoderObj = new Base64Encoder();
                string resultDMSURL = string.Empty;
                // For SCAN, the registrant, TIN and USDOT are stored in webContext first, so the
                // session context passed to the service carries them. Non-numeric TIN or USDOT
                // text is converted by StringUtil.ConvertToInt.
                if (StringUtil.equalsIgnoreCase(scanAction, "SCAN"))
                {
                    webContext.RegistrantName = registrantName;
                    webContext.Tin = StringUtil.ConvertToInt(irpTinNo);
                    webContext.UsdotNo = StringUtil.ConvertToInt(usdotNo);
                        appErrors.addAppErrors(_DocumentQueryService.getDmsRedirectionUrlForScan(webContext.ToSessionContext(), listOfMcsDocsForGenScan, "ENT", "TIN", irpTinNo, out resultDMSURL));
                }
                else if (StringUtil.equalsIgnoreCase(scanAction, "VIEW"))
                {
                    // VIEW reads the document database number from the fifth field, the same
                    // position that carries the supplement type for SCAN. Any other action leaves
                    // the URL empty.
                    long viewDocDBNbr = StringUtil.ConvertToLongInt(combinedData[4].ToString());
                    appErrors.addAppErrors(_DocumentQueryService.getDmsRedirectionUrlForView(webContext.ToSessionContext(), viewDocDBNbr, out resultDMSURL));
                }
                // A blank URL leaves PostkenMessage empty, so the client gets messages only.
                if (StringUtil.isNotBlank(resultDMSURL))
                {
                    // The URL is placed in single quotes as it is, with no escaping.
                    dmsurl = "openPopupofDMS('" + resultDMSURL + "');";
                }

            }
            catch (Exception e)
            {
                // The full exception text goes into the returned message as well as the fatal log.
                logger.fatal("Exception in CustomerController.DocumentTrackingFetchDmsLink(): " + e.Message, e);
                appErrors.addAppError(new AppError("Exception in CustomerController.DocumentTrackingFetchDmsLink(): " + e));
            }

            logger.debug("Exiting CustomerController.DocumentTrackingFetchDmsLink()");

            return Json(new
            {
                ValMessages = Constants.AppUtil.extractString(Constants.AppUtil.extractErrors(appErrors)),
                PostkenMessage = dmsurl
            });

        }

        /// <summary>
        /// Each of the four known keys in webContext.DocumentNameArray gets its value as the
        /// reference number and its status set to SATISFIED; other keys are ignored. In
        /// FillCustomerDetailForView this runs before FillDocumentSection, so a stored document of
        /// the same type then overwrites the status.
        /// </summary>
        private void showDocument(CustomerDetailsVM model)
        {
            foreach (KeyValuePair<string, string> docNameArray in webContext.DocumentNameArray)
            {
                var key = docNameArray.Key;
                if (key == "PPACC")
                {
                    model.Document.PPADocNumber = docNameArray.Value;
                    model.Document.PrePaidAccount = Constants.DocumentStatus.SATISFIED;
                }
                if (key == "SPAUT")
                {
                    model.Document.SPADocNumber = docNameArray.Value;
                    model.Document.ServiceProviderAuthorization = Constants.DocumentStatus.SATISFIED;
                }
                if (key == "UACC")
                {
                    model.Document.UADocNumber = docNameArray.Value;
                    model.Document.UserAccount = Constants.DocumentStatus.SATISFIED;
                }
                if (key == "OTHER")
                {
                    model.Document.ODocNumber = docNameArray.Value;
                    model.Document.Other = Constants.DocumentStatus.SATISFIED;
                }
            }

        }

        /// <summary>
        /// Compares the first physical address with every invalid-address entry on line one,
        /// jurisdiction, zip and city, trimmed and ignoring case. ENTCLT213 is added once per
        /// matching entry. PhysAdd[0] requires at least one "P" address whenever the invalid list
        /// is non-empty.
        /// </summary>
        private AppErrors validateWithInvalidPhysicalAddr(CustomerDetailsVM model, AppErrors AppErrors)
        {
            List<EntClientAddressDto> InvalidPhysicalAddressesDtolist = new List<EntClientAddressDto>();
            InvalidPhysicalAddressesDtolist = _entClientQueryService.getInvalidPhysicalAddresses();
            List<AddressVM> PhysAdd = new List<AddressVM>();
            PhysAdd = model.Addressess.Where(a => a.AddressType.Equals("P")).ToList();

            if (InvalidPhysicalAddressesDtolist.Count > 0)
            {
                for (int i = 0; i < InvalidPhysicalAddressesDtolist.Count; i++)
                {
                    if ((StringUtil.equalsIgnoreCase(InvalidPhysicalAddressesDtolist[i].getAddrlineOne().Trim(), PhysAdd[0].AddrLine1.Trim())
                        && StringUtil.equalsIgnoreCase(InvalidPhysicalAddressesDtolist[i].getJuris().Trim(), PhysAdd[0].Jur.Trim())
                        && StringUtil.equalsIgnoreCase(InvalidPhysicalAddressesDtolist[i].getZip().Trim(), PhysAdd[0].Zip.Trim())
                        && StringUtil.equalsIgnoreCase(InvalidPhysicalAddressesDtolist[i].getCity().Trim(), PhysAdd[0].City.Trim())))
                    {
                        AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT213"));
                    }

                }
            }
            return AppErrors;
        }
        /// <summary>
        /// Checks at most NsfCheckEntry rows, and never past the list's end. A fully blank row is
        /// skipped, and a partly filled row adds ENTCLT215. A complete row is checked for a
        /// positive amount, a date not after today and an amount range. For example, an amount of 0
        /// adds both ENTCLT216 and IRPBILL55.
        /// </summary>
        private AppErrors validateNSFDetail(CustomerDetailsVM model, AppErrors AppErrors)
        {
            if (model.NsfClient != null && model.NsfClient.Count > 0)
            {
                for (int iNsfClient = 0; iNsfClient < Convert.ToInt32(Constants.UtilSettings.NsfCheckEntry) && iNsfClient < model.NsfClient.Count; iNsfClient++)
                {
                    if (model.NsfClient[iNsfClient].CheckAmt != null || model.NsfClient[iNsfClient].CheckDate != null || model.NsfClient[iNsfClient].CheckNbr != null)
                    {
                        if (model.NsfClient[iNsfClient].CheckAmt == null || model.NsfClient[iNsfClient].CheckDate == null || model.NsfClient[iNsfClient].CheckNbr == null)
                        {
                            AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT215"));
                        }
                        else
                        {
                            if (model.NsfClient[iNsfClient].CheckAmt <= 0)
                            {
                                AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT216"));
                            }
                            // The comparison is with today's date, so a check dated today passes.
                            if (model.NsfClient[iNsfClient].CheckDate > DateTime.Now.Date)
                            {
                                AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT218"));
                            }
                            if (model.NsfClient[iNsfClient].CheckNbr.Trim() != "")
                            {
                            }   
                            // The range is 0.01 to 9,999,999.99 inclusive.
                            if (model.NsfClient[iNsfClient].CheckAmt < .01M || model.NsfClient[iNsfClient].CheckAmt > 9999999.99M)
                            {
                                AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBILL55));
                            }


                        }
                    }
                }
            }
            return AppErrors;

        }

        /// <summary>
        /// Server-side DataTables handler for the fleet grid. A blank AccountNo in the form gives
        /// 0, and non-numeric text throws in Convert.ToInt32.
        /// </summary>
        public ActionResult getFleetDetails(JQueryDataTableParamModel param)
        {
            int AccountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["AccountNo"]);
            DataSet dataSetResult = null;
            int resultSetTotal = -1;

            SortDirection sortDirection = SortDirection.ASCENDING;
            string firstColumnName = string.Empty;
            string[] sortColumnName = {
                        "FL_NBR",
                        "FL_STATUS_IND",
                        "FL_EXP_MM",
                        "TOTAL_VEHICLE_COUNT"
                       };

            // The requested sort column is mapped through sortColumnName, and FL_NBR is used when
            // none is given.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortColumnName, out firstColumnName, out sortDirection);
            if (StringUtil.isBlank(firstColumnName))
            {
                firstColumnName = "FL_NBR";
            }
            // DataTables sends a row offset, which becomes a 1-based page. For example, start 20
            // with length 10 gives page 3. The length must be nonzero.
            int pageNumber = (param.iDisplayStart / StringUtil.ConvertToInt(param.iDisplayLength)) + 1;
            int pageSize = StringUtil.ConvertToInt(param.iDisplayLength);

            // The service returns the full row count through resultSetTotal, which starts at -1.
            dataSetResult = _dashboardQueryService.getIRPSummaryInfo(AccountNo, webContext.SrvcProviderCan, pageNumber, firstColumnName, sortDirection, pageSize, ref resultSetTotal, true/*AuditInfo*/);

            var result = new object();

            // With no rows, result stays a bare object. Otherwise the fleet number is left-padded
            // to three digits ("7" becomes "007"), the status is proper-cased, and the expiry
            // month is padded to two digits and joined to the year with "/".
            if (dataSetResult.Tables[0].Rows.Count > 0)
                result = from t in dataSetResult.Tables[0].AsEnumerable()
                         select new Object[] {
                               StringUtil.leftPad((t.Field<Object>("FL_NBR")??string.Empty).ToString(), 3, '0'),
                                t.Field<Object>("FL_STATUS_IND").ToString().ChangeToProperCaseForSpecialWords(),
                                StringUtil.leftPad(t.Field<Object>("FL_EXP_MM").ToString(), 2, '0') + "/" + t.Field<Object>("FL_EXP_CCYY").ToString(),
                                t.Field<Object>("TOTAL_VEHICLE_COUNT")
                };

            // Both totals report the full count so DataTables can page. maxCountValuationMethod is
            // true when the count exceeds CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = resultSetTotal,
                iTotalDisplayRecords = resultSetTotal,
                aaData = result,
                maxCountValuationMethod = resultSetTotal > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)? true : false
            });
        }

        /// <summary>
        /// Same paging and sorting flow as getFleetDetails, applied to invoiced IRP supplements.
        /// </summary>
        public ActionResult getIrpSuppInvDetails(JQueryDataTableParamModel param)
        {
            int AccountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["AccountNo"]);
            DataSet dataSetResult = null;
            int resultSetTotal = -1;

            SortDirection sortDirection = SortDirection.ASCENDING;
            string firstColumnName = string.Empty;
            string[] sortColumnName = {
                        "FL_NBR",
                        "FL_EXP_CCYY",
                        "SUP_NBR",
                        "SUP_TYPE_IND",
                        "SUP_STAT_IND",
                        "INVOICE_AMT_DUE_USD",
                        "INVOICE_DT"
                       };

            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortColumnName, out firstColumnName, out sortDirection);
            if (StringUtil.isBlank(firstColumnName))
            {
                firstColumnName = "FL_NBR";
            }
            int pageNumber = (param.iDisplayStart / StringUtil.ConvertToInt(param.iDisplayLength)) + 1;
            int pageSize = StringUtil.ConvertToInt(param.iDisplayLength);

            // Supplement status descriptions are loaded once in the user's language. Each row's
            // SUP_STAT_IND must be a key of this dictionary, or the indexer throws.
            Dictionary<string, string> supplementStatusDictionary = _CodeTableQueryService.getAllCodeTable("SUPPSTS", webContext.UserLanguagePref);

            dataSetResult = _dashboardQueryService.getInvoicedIRPSuppementInfo(AccountNo, webContext.SrvcProviderCan, pageNumber, firstColumnName, sortDirection, pageSize, ref resultSetTotal);

            var result = new object();

            // Fleet and supplement numbers are padded to three digits and the amount due is
            // formatted with two decimals. The status is shown as its code followed by " - " and
            // its description.
            if (dataSetResult.Tables[0].Rows.Count > 0)
                result = from t in dataSetResult.Tables[0].AsEnumerable()
                         select new string[] {
                               StringUtil.leftPad((t.Field<Object>("FL_NBR")??string.Empty).ToString(), 3, '0'),
                               StringUtil.leftPad(t.Field<Object>("FL_EXP_MM").ToString(), 2, '0') + "/" + t.Field<Object>("FL_EXP_CCYY").ToString(),
                               StringUtil.leftPad((t.Field<Object>("SUP_NBR")??string.Empty).ToString(), 3, '0'),
                               t.Field<Object>("SUP_TYPE_IND").ToString(),
                               t.Field<Object>("SUP_STAT_IND").ToString() + " - " + supplementStatusDictionary[t.Field<Object>("SUP_STAT_IND").ToString()],
                               StringUtil.ConvertToDecimal( t.Field<Object>("INVOICE_AMT_DUE_USD").ToString()).ToString("0.00"),
                               StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<Object>("INVOICE_DT")))
                };

            // The response uses the same shape as the fleet grid, with the totals and the
            // client-side record limit flag.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = resultSetTotal,
                iTotalDisplayRecords = resultSetTotal,
                aaData = result,
                maxCountValuationMethod = resultSetTotal > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS) ? true : false
            });
        }
    }
}
