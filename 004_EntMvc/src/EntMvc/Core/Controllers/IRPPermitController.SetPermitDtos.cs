/*
 * Builds the DTOs a permit transaction is saved with, from the posted PermitDetailsVM and the web
 * session context. The set… builders each create a new DTO, copy or default its fields and stamp
 * it with audit values. On any exception they log the partly filled DTO as XML and throw a wrapped
 * exception. Temporary breakdown permits take fleet number and expiry year from the session's
 * fleet values, while other permits use fleet 0 and the year of the effective date, or the current
 * year. setPermitClientDto needs a client DTO that already has its uid, and setMcsPmtTrlVehSupDto
 * copies its keys and ids from a vehicle DTO built by setMcsPmtVehSupDto.
 */
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.Models.Permit;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using System.Text.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Utility.Core.Models.Supplement;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core.Models;
using Utility.Core.Util;
using Microsoft.AspNetCore.Mvc.Rendering;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Core.MVC;
using Microsoft.AspNetCore.Hosting.Server.Features;

namespace EntMvc.Core.Controllers
{
    public partial class IRPPermitController : BaseController
    {
        /// <summary>
        /// Returns the supporting-document link rows expected for the current supplement. The
        /// unladen weight permit gives five rows under module "UWT", and the temporary breakdown
        /// permit gives one "LA" row under module "TBT". Any other supplement description, or any
        /// base jurisdiction other than ON, gives an empty list. The result is never null, because
        /// resp is created up front and returned on every path.
        /// </summary>
        private List<McsDocumentRelIrpDto> FillDocumentDtoRelIrpDtosFromMainPnl(PermitDetailsVM model)
        {
            List<McsDocumentRelIrpDto> resp = new List<McsDocumentRelIrpDto>();
            // Supporting-document rows are only produced when the base jurisdiction is ON.
            // Everywhere else the list comes back empty.
            if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ON"))
            {
                // Supplement descriptions are compared with ==, so the match is exact and
                // case-sensitive. The IrpFunction checks in the builders below ignore case.
                if (webContext.SupplementDesc == "IRPUNLADENWGTPERMIT")
                {
                    // The five rows differ only in DocType. Account, fleet and audit values come
                    // from the same session context for each of them.
                    resp.Add(GetDocumentDtoFromMainPnl(model, "VPOP", "UWT"));
                    resp.Add(GetDocumentDtoFromMainPnl(model, "BOSL", "UWT"));
                    resp.Add(GetDocumentDtoFromMainPnl(model, "SA", "UWT"));
                    resp.Add(GetDocumentDtoFromMainPnl(model, "SD", "UWT"));
                    resp.Add(GetDocumentDtoFromMainPnl(model, "OTHER", "UWT"));
                }
                else if (webContext.SupplementDesc == "TEMPORARY BREAKDOWN PERMIT")
                {
                    // The breakdown permit gets a single row, so the list returned for it has
                    // exactly one element.
                    resp.Add(GetDocumentDtoFromMainPnl(model, "LA", "TBT"));
                }
            }
            // Callers get a list that may be empty but is never null, so they can iterate over it
            // without a check.
            return resp;
        }
        
        
        /// <summary>
        /// Fills one document link row entirely from the session context: account, office, fleet
        /// number, fleet expiry month and year, user and workstation. DocType and modulename are
        /// copied unchanged. Each call converts webContext with ToSessionContext again, so a list
        /// of five rows performs five conversions.
        /// </summary>
        private McsDocumentRelIrpDto GetDocumentDtoFromMainPnl(PermitDetailsVM model, string DocType, string modulename)
        {
            var mcsDocumentRelIrpDto = new McsDocumentRelIrpDto();
            var ctx = webContext.ToSessionContext();
            // Account and office come from the session context, not from the posted model, so
            // every row follows the session even when the form shows another account.
            mcsDocumentRelIrpDto.AccountNbr = ctx.AccountNumber;
            mcsDocumentRelIrpDto.DocType = DocType;
            mcsDocumentRelIrpDto.ModuleName = modulename;
            mcsDocumentRelIrpDto.OfficeId = ctx.OfficeId;
            // The fleet number is read through getFleetNumber, while the expiry month and year
            // below are parsed from the session's string values.
            mcsDocumentRelIrpDto.FlNbr = ctx.getFleetNumber();
            // Only the month of the fleet expiry month value and the year of the fleet expiry year
            // value are kept, each narrowed to a short.
            mcsDocumentRelIrpDto.FlExpMm = (short)StringUtil.ConvertToDateTime(ctx.FleetExpMm).Month;
            // Only the Year part of the parsed value is kept. The cast to short cannot overflow,
            // because DateTime years stay between 1 and 9999.
            mcsDocumentRelIrpDto.FlExpCcyy = (short)StringUtil.ConvertToDateTime(ctx.FleetExpCcYy).Year;
            // DateTime.Now is the server's local time, not UTC. The same holds for every LastUpdTs
            // and CreateTs set in this file.
            mcsDocumentRelIrpDto.LastUpdTs = DateTime.Now;
            mcsDocumentRelIrpDto.LastUpdUserid = ctx.getUserId();
            mcsDocumentRelIrpDto.WorkStationId = ctx.WorkstationId;
            return mcsDocumentRelIrpDto;
        }

        /// <summary>
        /// Builds a document header row for application type "ENT", reading account, office and
        /// user from webContext directly, without ToSessionContext. Unlike the five-argument
        /// overload it leaves WorkStationId and DocType unset, and it converts both numbers with
        /// ConvertToInt.
        /// </summary>
        private McsDocumentDto getMcsDocumentDto(string docRefNbr, string hfValue, string docStatusInd)
        {
            McsDocumentDto mcsDocumentDto = new McsDocumentDto();
            mcsDocumentDto.AccountNbr = webContext.AccountNumber;
            mcsDocumentDto.ApplicationType = "ENT";
            // In this overload the reference number comes from docRefNbr and the document number
            // from hfValue.
            mcsDocumentDto.DocRefNbr = StringUtil.ConvertToInt(docRefNbr);
            // The status indicator is passed through unchanged, so the caller decides which status
            // the document gets.
            mcsDocumentDto.DocStatInd = docStatusInd;
            mcsDocumentDto.OfficeId = webContext.OfficeId;
            mcsDocumentDto.LastUpdTs = DateTime.Now;
            mcsDocumentDto.LastUpdUserid = webContext.UserId;            
            // hfValue supplies the document number here, while the five-argument overload uses
            // hfValue as the reference number.
            mcsDocumentDto.DocNbr = StringUtil.ConvertToInt(hfValue);
            return mcsDocumentDto;
        }

        /// <summary>
        /// Builds the same header as the three-argument overload and also sets WorkStationId and
        /// DocType. The numeric fields are parsed differently: hfValue goes through
        /// ConvertToLongInt, and docNbr is converted only when it is not blank.
        /// </summary>
        private McsDocumentDto getMcsDocumentDto(string docRefNbr, string hfValue, string docStatusInd, string docNbr, string DocType)
        {
            McsDocumentDto mcsDocumentDto = new McsDocumentDto();
            mcsDocumentDto.AccountNbr = webContext.AccountNumber;
            mcsDocumentDto.ApplicationType = "ENT";
            // This overload takes the reference number from hfValue as a long and ignores
            // docRefNbr. A blank docNbr becomes 0.
            mcsDocumentDto.DocRefNbr = StringUtil.ConvertToLongInt(hfValue);
            mcsDocumentDto.DocStatInd = docStatusInd;
            mcsDocumentDto.OfficeId = webContext.OfficeId;
            mcsDocumentDto.LastUpdTs = DateTime.Now;
            mcsDocumentDto.LastUpdUserid = webContext.UserId;
            mcsDocumentDto.DocNbr = StringUtil.isNotBlank(docNbr) ? StringUtil.ConvertToInt(docNbr) : 0;
            // WorkStationId and DocType are set only by this overload. Rows from the other
            // overload carry neither.
            mcsDocumentDto.WorkStationId = webContext.WorkstationId;
            mcsDocumentDto.DocType = DocType;
            return mcsDocumentDto;
        }

        /// <summary>
        /// Builds a new carrier client record. Only CAN, USDOT number, office, legal name, DBA name
        /// and fax come from the model or session. Everything else gets fixed values: status "A",
        /// type "M", app type "T", TIN type "EIN", "N" flags, single-space text fields,
        /// DateTime.MinValue dates and zero legacy numbers. The webContext parameter hides the
        /// controller member of the same name, so the session values here come from the argument.
        /// </summary>
        private EntClientDto setEntClientDto(WebSessionContext webContext, PermitDetailsVM model)
        {
            // The Entering and Exiting debug lines form a pair. Exiting is logged only when the
            // build succeeds, because the catch block rethrows.
            logger.debug("Entering IRPPermitController.setEntClientDto()");
            var entClientDto = new EntClientDto();
            try
            {
                // The CAN is converted from the model string. Conversions for all the fields sit
                // inside the try, so any failure is logged together with the DTO built so far.
                entClientDto.setCan(StringUtil.ConvertToInt(model.Can));
                entClientDto.setTinType("EIN");
                // Dates with no value are stored as DateTime.MinValue rather than left null.
                entClientDto.setBadCheckLastDate(DateTime.MinValue);
                entClientDto.setBankRPCT_EndDate(DateTime.MinValue);
                entClientDto.setCash_Only_F("N");
                entClientDto.setClientAppType("T");
                entClientDto.setClientStatus("A");
                entClientDto.setClientType("M");
                // Text fields with no value are set to a single space rather than an empty string,
                // the same as ESCROW_ALLOWED_F, RecordRetentionF, RefundToEscrow_F and
                // Penalty_YR_QTR below.
                entClientDto.setComment(" ");
                entClientDto.setContactSupervisorF("N");
                // DupCan, IrpLegacyNbr and LegacyIRPNo are all fixed at 0 for a client created
                // here.
                entClientDto.setDupCan(0);
                entClientDto.setE_filer_Flg("N");
                entClientDto.setESCROW_ALLOWED_F(" ");
                entClientDto.setRecordRetentionF(" ");
                entClientDto.setRefundToEscrow_F(" ");
                entClientDto.setRetentionDate(DateTime.MinValue);
                entClientDto.setPenalty_YR_QTR(" ");
                entClientDto.setIR_Last_Date(DateTime.MinValue);
                entClientDto.setIrpLegacyNbr(0);
                // LastUpdTs is the full current time, and the user id comes from the webContext
                // argument.
                entClientDto.setLastUpdTs(DateTime.Now);
                entClientDto.setLastUpdUserId(webContext.UserId);
                entClientDto.setLegacyIRPNo(0);
                // A blank USDOT number is stored as 0. A non-numeric value throws.
                entClientDto.setUsdotNo(StringUtil.isBlank(model.USDOTNo) ? 0 : Convert.ToInt32(model.USDOTNo));
                entClientDto.OfficeId = webContext.OfficeId;
                // bussClient is used without a null check, so EntClientDto must already have
                // created it. Otherwise the catch below logs and wraps the NullReferenceException.
                entClientDto.bussClient.setBusName(model.LegalName);
                entClientDto.bussClient.dbaName = model.DbaName;
                entClientDto.bussClient.setBusFax(model.Fax);
            }
            catch (Exception ex)
            {
                // Failures are logged with the partially built DTO as XML, then wrapped and
                // rethrown so the caller sees which builder failed.
                logger.fatal("Exception in IRPPermitController.setEntClientDto():" + ex.Message + ">>" + StringUtil.getSerializedXml(typeof(EntClientDto), entClientDto), ex);
                // The original exception is kept as the inner exception, so the root cause and its
                // stack trace stay reachable from the wrapped exception.
                throw new Exception("Expeption in IRPPermitController.setEntClientDto():" + ex.Message, ex);
            }
            logger.debug("Exiting IRPPermitController.setEntClientDto()");
            return entClientDto;
        }

        /// <summary>
        /// Builds the permit client row that links the CAN to an existing client record. AcSeqNo
        /// and AcStatusInd come from entClientDto, AcType comes from the session's permit type, and
        /// audit and office values come from the webContext argument.
        /// </summary>
        private PermitClientDto setPermitClientDto(WebSessionContext webContext, EntClientDto entClientDto, PermitDetailsVM model)
        {
            logger.debug("Entering IRPPermitController.setPermitClientDto()");
            var permitClientDto = new PermitClientDto();
            try
            {
                // The CAN is taken from the model again, not from entClientDto, so both must hold
                // the same account for the link to be consistent.
                permitClientDto.setCan(StringUtil.ConvertToInt(model.Can));
                // Links the permit client to the client's uid and status, so entClientDto must
                // already carry its uid when passed in.
                permitClientDto.setAcSeqNo(entClientDto.getUid());
                // The client's status is copied as it is. For a DTO from setEntClientDto that
                // status is "A".
                permitClientDto.setAcStatusInd(entClientDto.getClientStatus());
                // The status effective date is date-only, while LastUpdTs below keeps the full
                // time.
                permitClientDto.setAcStatEffDt(DateTime.Now.Date);
                // AcType takes the session's PermitType as it is, not the three-character code
                // from the model.
                permitClientDto.setAcType(webContext.PermitType);
                permitClientDto.setComment(" ");
                permitClientDto.setLastUpdTs(DateTime.Now);
                permitClientDto.setLastUpdUserId(webContext.UserId);
                permitClientDto.WorkStationId = webContext.WorkstationId;
                permitClientDto.setOfficeId(webContext.OfficeId);
            }
            catch (Exception ex)
            {
                // The DTO serialized into the log is the one built so far, so fields after the
                // failing setter still hold their defaults.
                logger.fatal("Exception in IRPPermitController.setPermitClientDto(): " + ex.Message + ">>" + StringUtil.getSerializedXml(typeof(PermitClientDto), permitClientDto), ex);
                throw new Exception("Exception in IRPPermitController.setPermitClientDto(): " + ex.Message, ex);
            }
            logger.debug("Exiting IRPPermitController.setPermitClientDto()");
            return permitClientDto;
        }

        /// <summary>
        /// Builds the open supplement header for a permit transaction: fleet keys, supplement type
        /// and comment, effective date, a permit count of one, delivery settings and audit stamps.
        /// Invoice and payment fields start at 0 or DateTime.MinValue, except InvoiceDt, which is
        /// today's date.
        /// </summary>
        private PermitSuppDto setPermitSuppDto(WebSessionContext webContext, PermitDetailsVM model)
        {
            logger.debug("Entering IRPPermitController.setPermitSuppDto()");
            var permitSuppDto = new PermitSuppDto();
            try
            {
                permitSuppDto.setCan(StringUtil.ConvertToInt(model.Can));
                // For a temporary breakdown permit the supplement is keyed to the session's
                // current fleet number and old fleet expiry year. The casts to int cover the
                // session properties' numeric types.
                if (webContext.SupplementDesc == "TEMPORARY BREAKDOWN PERMIT")
                {
                    permitSuppDto.setFleetNbr((int)webContext.FleetNumber);
                    permitSuppDto.setFleetExpCcyy((int)webContext.OldFleetExpCcYy);
                }
                else
                {
                    // Every other supplement uses fleet number 0.
                    permitSuppDto.setFleetNbr(0);
                    if (StringUtil.isNotBlank(model.EffDate))
                    {
                        // Only the Year of the parsed effective date is used as the fleet expiry
                        // year.
                        var effDate = StringUtil.ConvertToDateTime(model.EffDate);
                        permitSuppDto.setFleetExpCcyy(effDate.Year);
                    }
                    else
                    {
                        // A blank effective date falls back to the current year.
                        permitSuppDto.setFleetExpCcyy(DateTime.Now.Year);
                    }
                }
                // SupNo, SessionNbr and FinancialTrans are left at 0. Nothing in this builder
                // assigns them.
                permitSuppDto.setSupNo(0);
                permitSuppDto.setSessionNbr(0);
                permitSuppDto.setFinancialTrans(0);
                // The supplement type code follows the IRP function: update gives UPMT, delete
                // gives DPMT, bulk or single renewal gives RPMT, and anything else gives NPMT. The
                // invoice text in setEntInvoiceDto maps the same functions and must be kept
                // aligned.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "IRPUPDATEPERMIT"))
                {
                    // Update, delete and renewal functions are matched case-insensitively with
                    // StringUtil.equalsIgnoreCase and equalsIgnoreCaseOr.
                    permitSuppDto.setSupTypeInd("UPMT");
                }
                else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "IRPDELETEPERMIT"))
                {
                    permitSuppDto.setSupTypeInd("DPMT");
                }
                else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "IRPBULKRENEWALPERMIT", "IRPRENEWALPERMIT"))
                {
                    permitSuppDto.setSupTypeInd("RPMT");
                }
                else
                {
                    // Any function not named above, including a null or empty IrpFunction, is
                    // treated as a new permit.
                    permitSuppDto.setSupTypeInd("NPMT");
                }
                // Every supplement built here starts in the OPEN status from IFTAConstants.
                permitSuppDto.setSupStatInd(IFTAConstants.SupplementStatusCode.OPEN);
                // A null or blank EffDate falls back to the current date, like the other
                // isNotBlank checks in this method.
                if (StringUtil.isNotBlank(model.EffDate))
                {
                    // A non-blank EffDate is parsed with ConvertToDateTime, so a time component,
                    // if any, is kept.
                    permitSuppDto.setSupEffDt(StringUtil.ConvertToDateTime(model.EffDate));
                }
                else
                {
                    // The fallback uses DateTime.Now.Date, which drops the time.
                    permitSuppDto.setSupEffDt(DateTime.Now.Date);
                }
                // Billing, original invoice and payment dates use DateTime.MinValue as the
                // no-value marker.
                permitSuppDto.setBillDt(DateTime.MinValue);
                permitSuppDto.setOrigInvNbr(0);
                permitSuppDto.setOrigInvDt(DateTime.MinValue);
                permitSuppDto.setInvoiceNbr(0);
                // InvoiceDt is today's date even though InvoiceNbr is still 0.
                permitSuppDto.setInvoiceDt(DateTime.Now.Date);
                permitSuppDto.setPaymentDt(DateTime.MinValue);
                // Only the first three characters of the permit type are stored. A PermitType
                // shorter than three characters throws.
                permitSuppDto.setPermitType(model.PermitType.Substring(0, 3));
                // TripPermit holds the session's permit type, while PermitType above holds the
                // model's three-character code.
                permitSuppDto.setTripPermit(webContext.PermitType);
                // PermitCount is fixed at 1 and the start and end permit numbers are empty,
                // whatever NumberOfPermits is. setPermitDto stores NumberOfPermits separately.
                permitSuppDto.setPermitCount(1);
                permitSuppDto.setStartPermitNbr("");
                permitSuppDto.setEndPermitNbr("");
                permitSuppDto.setShipmentDt(DateTime.MinValue);

                // The BRPMT comment is what distinguishes a bulk renewal from a single renewal,
                // because both share the RPMT supplement type.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "IRPBULKRENEWALPERMIT"))
                    permitSuppDto.setSupComment("BRPMT");
                else
                    permitSuppDto.setSupComment("");

                // The invoice-generated flag starts as an empty string, not "N".
                permitSuppDto.setInvGeneratedF("");
                // CreateTs and LastUpdTs are taken by separate DateTime.Now calls, so they can
                // differ slightly.
                permitSuppDto.setCreateTs(DateTime.Now);
                permitSuppDto.setCreateUserId(webContext.UserId);
                permitSuppDto.setLastUpdTs(DateTime.Now);
                permitSuppDto.setLastUpdUserId(webContext.UserId);
                permitSuppDto.setOfficeId(webContext.OfficeId);
                permitSuppDto.WorkStationId = webContext.WorkstationId;
               
                // The delivery type is copied from model.EDC as it is. Only "E" and "P" get a
                // delivery detail below.
                permitSuppDto.ElecDelType = model.EDC;
                // The ownership checkbox becomes "Y" or "N".
                permitSuppDto.VerifyOwnership = model.chkOwnership ? "Y" : "N";
                // The delivery detail holds the e-mail for E or the printer for P. Any other
                // delivery type leaves it unset.
                if (model.EDC == "E")
                {
                    // For e-mail delivery the detail is model.delEmail.
                    permitSuppDto.ElecDelDetail = model.delEmail;
                }
                else if (model.EDC == "P")
                {
                    // For printer delivery the detail is model.Printer.
                    permitSuppDto.ElecDelDetail = model.Printer;
                }
            }
            catch (Exception ex)
            {
                // As in the other builders, the partial DTO is serialized into the fatal log
                // before the wrapped exception is thrown.
                logger.fatal("Exception in IRPPermitController.setPermitSuppDto(): " + ex.Message + ">>" + StringUtil.getSerializedXml(typeof(PermitSuppDto), permitSuppDto), ex);
                throw new Exception("Exception in IRPPermitController.setPermitSuppDto(): " + ex.Message, ex);
            }
            logger.debug("Exiting IRPPermitController.setPermitSuppDto()");
            return permitSuppDto;
        }

        /// <summary>
        /// Builds the permit record itself from the model: permit number and three-character type,
        /// fleet keys, permit year, effective and expiry dates, requestor, lessor, contact, route
        /// and load details, and flags. Badge number and permit location come from the issuing
        /// user's record. PermitStatus is set to "A" whatever the IRP function is.
        /// </summary>
        private PermitDto setPermitDto(WebSessionContext webContext, PermitDetailsVM model)
        {
            logger.debug("Entering IRPPermitController.setPermitDto()");
            var permitDto = new PermitDto();
            try
            {
                // The permit number is copied from the model without conversion.
                permitDto.setPermitNbr(model.PermitNo);
                // Only the first three characters of the type are kept, as in setPermitSuppDto. A
                // null or shorter PermitType throws inside the try.
                permitDto.setPermitType(model.PermitType.Substring(0, 3));
                permitDto.setCan(StringUtil.ConvertToInt(model.Can));
                // The breakdown branch also records the disabled vehicle's id from the session.
                if (webContext.SupplementDesc == "TEMPORARY BREAKDOWN PERMIT")
                {
                    // Fleet number and old fleet expiry year come from the session, the same keys
                    // as the supplement row.
                    permitDto.setFleetNbr((int)webContext.FleetNumber);
                    permitDto.setFleetExpCcyy((int)webContext.OldFleetExpCcYy);
                    //Setting DisableVehicle ID
                    permitDto.DisabledVehID = Convert.ToInt32(webContext.OldVehId);
                }
                else
                {
                    // Other permits get fleet 0, and their fleet year follows the effective date
                    // as in setPermitSuppDto.
                    permitDto.setFleetNbr(0);
                    if (StringUtil.isNotBlank(model.EffDate))
                    {
                        var effDate = StringUtil.ConvertToDateTime(model.EffDate);
                        permitDto.setFleetExpCcyy(effDate.Year);
                    }
                    else
                    {
                        permitDto.setFleetExpCcyy(DateTime.Now.Year);
                    }
                    // No disabled vehicle is recorded for permits other than a temporary breakdown
                    // permit.
                    permitDto.DisabledVehID = 0;
                }
                // IdViewed becomes "Y" or "N" from the checkbox. The identification details below
                // fall back to a single space when null or empty, matching the space-filled text
                // defaults in setEntClientDto.
                if (model.IDViewed)
                    permitDto.IdViewed = "Y";
                else
                    permitDto.IdViewed = "N";
                //Setting Identification Method
                if (!string.IsNullOrEmpty(model.IdentificationDetails))
                    permitDto.IdentificationDetails = model.IdentificationDetails;
                else
                    permitDto.IdentificationDetails = " ";
                // The permit year follows the effective date's year, or the current year when the
                // effective date is blank.
                if (StringUtil.isNotBlank(model.EffDate))
                {
                    var effDate = StringUtil.ConvertToDateTime(model.EffDate);
                    permitDto.setPermitYear(effDate.Year);
                }
                else
                {
                    permitDto.setPermitYear(DateTime.Now.Year);
                }
                // SupNo and InvoiceNbr are 0 on the new permit.
                permitDto.setSupNo(0);
                permitDto.setInvoiceNbr(0);
                // The issue timestamp is the current time when the DTO is built, not the effective
                // date.
                permitDto.setPermitIssueTs(DateTime.Now);
                // Requestor comes from PermittingPerson and Lessor from model.Lessee. Both are
                // trimmed, and a null value becomes an empty string.
                permitDto.setRequestor(model.PermittingPerson == null ? string.Empty : model.PermittingPerson.Trim());
                permitDto.setLessor(model.Lessee == null ? string.Empty : model.Lessee.Trim());
                // Unlike the blank checks above, EffDate is converted here without a check, so a
                // blank value reaches ConvertToDateTime.
                permitDto.setPermitEffDate(StringUtil.ConvertToDateTime(model.EffDate));
                // An expiry date of DateTime.MinValue marks a permit with no expiry date given.
                if (StringUtil.isNotBlank(model.ExpDate))
                    permitDto.setPermitExpDate(StringUtil.ConvertToDateTime(model.ExpDate));
                else
                    permitDto.setPermitExpDate(DateTime.MinValue);
                // The creator and last updater are both the session user.
                permitDto.setCreateTs(DateTime.Now);
                permitDto.CreateUserId = webContext.UserId;
                permitDto.setLastUpdTs(DateTime.Now);
                permitDto.setLastUpdUserId(webContext.UserId);
                permitDto.setOfficeId(webContext.OfficeId);
                permitDto.WorkStationId = webContext.WorkstationId;
                // The USDOT number goes through StringUtil.ConvertToInt here, not through the
                // blank check and Convert.ToInt32 used in setEntClientDto.
                permitDto.UsdotNo = StringUtil.ConvertToInt(model.USDOTNo);
                // The e-mail address is copied as it is and may be null.
                permitDto.EmailAddr = model.Email;                
                // Dashes are removed from the fax number before it is stored.
                permitDto.Fax = model.Fax != null ? model.Fax.Replace("-", "") : "";
                // Free-text fields with ?? "" are stored as empty strings when null.
                // HandIssuedNbr, OverWeightType, PreviousPermitNbr and ShippingName are copied
                // without that fallback and may stay null.
                permitDto.Origin = model.Origin ?? "";
                permitDto.Destination = model.Destination ?? "";
                permitDto.Duration = model.Duration ?? "";
                // A null count is turned into "" before conversion, so ConvertToInt never gets
                // null for this field.
                permitDto.NumberOfPermits = StringUtil.ConvertToInt(model.NumberOfPermits ?? "");
                // Boolean model flags are stored as "Y" or "N".
                permitDto.HandIssuedF = model.HandIssuedF ? "Y" : "N";
                permitDto.HandIssuedNbr = model.HandIssuedNbr;
                permitDto.ExemtionType = model.ExemptionType ?? "";
                permitDto.Commodity = model.Commodity ?? "";
                permitDto.CitationNbr = model.CitationNbr ?? "";
                permitDto.DriverName = model.DriverName ?? "";
                // The overweight amount is converted without a blank or null check, so the result
                // depends on how ConvertToInt treats such input.
                permitDto.OverWeightAmt = StringUtil.ConvertToInt(model.OverWeightAmt);
                permitDto.OverWeightType = model.OverWeightType;
                // PermitStatus is "A" for every permit built here, including update, delete and
                // renewal.
                permitDto.PermitStatus = "A";
                permitDto.PreviousPermitNbr = model.PreviousPermitNbr;
                permitDto.ManifestNbr = model.ManifestNbr ?? "";
                permitDto.EpaNbr = model.EpaNbr ?? "";
                permitDto.ShippingName = model.ShippingName;
                // VendorF becomes "Y" or "N". In the weight line after it, a choice of "O" with
                // text "80000" stores 80000. A choice of "60000" stores 60000 whatever the text
                // holds.
                permitDto.VendorF = model.VendorF ? "Y" : "N";
                // When the weight-increased choice is "O" and a typed value is present, the typed
                // value is used. Otherwise the choice itself is converted to a number.
                permitDto.WgtIncreasedTo = StringUtil.ConvertToInt(StringUtil.equalsIgnoreCase(model.WgtIncreasedTo, "O") && StringUtil.isNotBlank(model.WgtIncreasedToTxt) ? model.WgtIncreasedToTxt : model.WgtIncreasedTo);
                                                                
				// PlateNbr takes model.Plate unchanged and may be null, unlike setMcsPmtVehSupDto,
				// which turns a null plate into an empty string.
				permitDto.PlateNbr = model.Plate;
                // Badge and permit location come from the issuing user's record. When no user
                // record is found, both are left at their defaults.
                var mvUserdto = _MvUserQueryService.getMvUserDto(webContext.UserId);
                // The user record is looked up once per call through _MvUserQueryService, using
                // the session's user id.
                if (mvUserdto != null)
                {
                    // ReportingServiceId becomes the badge number and PermitIssue becomes the
                    // permit location id, both through ConvertToInt.
                    permitDto.BadgeNbr = StringUtil.ConvertToInt(mvUserdto.ReportingServiceId);
                    permitDto.PermitLocId = StringUtil.ConvertToInt(mvUserdto.PermitIssue);
                }

            }
            catch (Exception ex)
            {
                // This log line records the stack trace instead of the message, unlike the other
                // builders.
                logger.fatal("Exception in IRPPermitController.setPermitDto(): " + ex.StackTrace + ">>" + StringUtil.getSerializedXml(typeof(PermitDto), permitDto), ex);
                // The wrapped exception carries the message even though the log line above records
                // the stack trace.
                throw new Exception("Exception in IRPPermitController.setPermitDto(): " + ex.Message, ex);
            }
            logger.debug("Exiting IRPPermitController.setPermitDto()");
            return permitDto;
        }

        /// <summary>
        /// Builds the power-unit vehicle row for the permit supplement. Breakdown permits reuse the
        /// session's fleet keys and old vehicle id. Other permits get fleet 0 and a VehId one above
        /// the highest stored for the same account, year, fleet, supplement and VIN. Owner and
        /// address fields default to empty strings when null, and the returned DTO is the base that
        /// setMcsPmtTrlVehSupDto copies trailer keys from.
        /// </summary>
        private McsPmtVehSupDto setMcsPmtVehSupDto(WebSessionContext webContext, PermitDetailsVM model)
        {
            logger.debug("Entering IRPPermitController.setMcsPmtVehSupDto()");
            var mcsPmtVehSupDto = new McsPmtVehSupDto();
            try
            {
                // AccountNbr comes from model.Can and SupNbr from model.SuppNo through
                // ConvertToShort. These keys are also used by the lookup below.
                mcsPmtVehSupDto.AccountNbr = StringUtil.ConvertToInt(model.Can);
                mcsPmtVehSupDto.SupNbr = StringUtil.ConvertToShort(model.SuppNo);
                mcsPmtVehSupDto.VinId = model.VIN;
                // effDate is declared outside the branches but is only assigned in the
                // non-breakdown branch.
                DateTime effDate;
                // A temporary breakdown permit is tied to the disabled vehicle's real fleet and
                // expiry year and reuses its vehicle id, so no id is looked up.
                if (webContext.SupplementDesc == "TEMPORARY BREAKDOWN PERMIT")
                {
                    // Fleet number and old expiry year are assigned from the session without a
                    // cast, while the other branch casts to short.
                    mcsPmtVehSupDto.FlNbr = webContext.FleetNumber;
                    mcsPmtVehSupDto.FlExpCcyy = webContext.OldFleetExpCcYy;
                    //setting VEHID :
                    mcsPmtVehSupDto.VehId = StringUtil.ConvertToInt(webContext.OldVehId);
                }
                else
                {
                    // Every other permit type is recorded against fleet 0, with the fleet year
                    // taken from the effective date's year, or the current year when the effective
                    // date is blank.
                    mcsPmtVehSupDto.FlNbr = (short)0;
                    // A blank effective date gives the current year as the fleet year, as in the
                    // other builders.
                    if (StringUtil.isNotBlank(model.EffDate))
                    {
                        effDate = StringUtil.ConvertToDateTime(model.EffDate);
                        // The cast to short cannot overflow, because calendar years stay far below
                        // 32767.
                        mcsPmtVehSupDto.FlExpCcyy = (short)effDate.Year;
                    }
                    else
                    {
                        mcsPmtVehSupDto.FlExpCcyy = (short)DateTime.Now.Year;
                    }
                    // Holds the stored row with the highest VehId, or null when the lookup finds
                    // nothing.
                    McsPmtVehSupDto GetActiveVehicle = null;
                    // Reads the existing vehicle rows for this account, fleet year, fleet 0,
                    // supplement and VIN, so that the next VehId can continue after the highest
                    // one already stored.
                    var mcsVehSupDtoList = _permitVehSupQueryService.getMcsPmtVehSupDtoListByVin(mcsPmtVehSupDto.AccountNbr,
                                                                                                 mcsPmtVehSupDto.FlExpCcyy,
                                                                                                 mcsPmtVehSupDto.FlNbr,
                                                                                                 mcsPmtVehSupDto.SupNbr,
                                                                                                 mcsPmtVehSupDto.VinId
                                                                                                 );
                    // The null check covers a lookup that returns null as well as one that returns
                    // an empty sequence.
                    if (mcsVehSupDtoList != null && mcsVehSupDtoList.Count() > 0)
                    {
                        // Takes the maximum rather than the count, so gaps in the stored ids
                        // cannot make the new id collide with an existing one.
                        var maxVehId = mcsVehSupDtoList.Max(a => a.VehId);
                        // If several rows share the maximum VehId, FirstOrDefault picks one of
                        // them, and the next id is the same in either case.
                        GetActiveVehicle = mcsVehSupDtoList.FirstOrDefault(p => p.VehId == maxVehId);
                    }
                    // Next VehId is the highest stored VehId plus one, or 1 when the VIN has no
                    // rows yet. For example, stored ids 1, 2 and 4 give 5.
                    mcsPmtVehSupDto.VehId = GetActiveVehicle != null ? GetActiveVehicle.VehId + 1 : 1;
                }
                // Make is trimmed without a null check, so a null Make throws and is logged by the
                // catch below.
                mcsPmtVehSupDto.ModelCcyy = model.modelYear;
                mcsPmtVehSupDto.Make = model.Make.Trim();
                mcsPmtVehSupDto.BodyType = model.BodyType;
                mcsPmtVehSupDto.UnitNbr = model.UnitNbr;
                // A null plate becomes an empty string.
                mcsPmtVehSupDto.PlateNbr = model.Plate != null ? model.Plate : string.Empty;
                // The registration jurisdiction comes from the model's TitleJur field.
                mcsPmtVehSupDto.RegJur = model.TitleJur;
                // A null unladen weight is stored as 0.
                mcsPmtVehSupDto.UnladenWgt = StringUtil.ConvertToInt(model.UnladenWgt != null ? model.UnladenWgt : "0");
                // Each owner field is stored as an empty string when null.
                mcsPmtVehSupDto.OwnerName = model.Owner != null ? model.Owner : string.Empty;
                mcsPmtVehSupDto.OwnerAddrLine1 = model.OwnerPhyAddr != null ? model.OwnerPhyAddr : string.Empty;
                mcsPmtVehSupDto.OwnerAddrLine2 = model.OwnerMailAddr != null ? model.OwnerMailAddr : string.Empty;
                mcsPmtVehSupDto.OwnerCity = model.OwnerCity != null ? model.OwnerCity : string.Empty;
                mcsPmtVehSupDto.OwnerJur = model.OwnerJur != null ? model.OwnerJur : string.Empty;
                // A non-null zip is passed through convertZipCodeForDatabase before it is stored.
                mcsPmtVehSupDto.OwnerZip = model.OwnerZip != null ? Constants.AppUtil.convertZipCodeForDatabase(model.OwnerZip) : string.Empty;
                mcsPmtVehSupDto.OwnerCnty = model.OwnerCounty != null ? model.OwnerCounty : string.Empty;
                mcsPmtVehSupDto.OwnerCountry = model.OwnerCountry != null ? model.OwnerCountry : string.Empty;
                // An address counts as valid ("V") only when an owner zip is present.
                mcsPmtVehSupDto.ValidAddressInd = StringUtil.isNotBlank(model.OwnerZip) ? "V" : string.Empty;
                // Create and update stamps both use the session user, office and workstation.
                mcsPmtVehSupDto.CreateTs = DateTime.Now;
                mcsPmtVehSupDto.CreateUserid = webContext.UserId;
                mcsPmtVehSupDto.LastUpdTs = DateTime.Now;
                mcsPmtVehSupDto.LastUpdUserid = webContext.UserId;
                mcsPmtVehSupDto.OfficeId = webContext.OfficeId;
                mcsPmtVehSupDto.WorkstationId = webContext.WorkstationId; ;

            }

            catch (Exception ex)
            {
                // The DTO in the log shows the VehId already chosen if the failure came after the
                // lookup.
                logger.fatal("Exception in IRPPermitController.setMcsPmtVehSupDto(): " + ex.Message + ">>" + StringUtil.getSerializedXml(typeof(McsPmtVehSupDto), mcsPmtVehSupDto), ex);
                throw new Exception("Exception in IRPPermitController.setMcsPmtVehSupDto(): " + ex.Message, ex);
            }
            logger.debug("Exiting IRPPermitController.setMcsPmtVehSupDto()");
            return mcsPmtVehSupDto;
        }

        /// <summary>
        /// Builds one trailer row attached to a power-unit row already built by setMcsPmtVehSupDto.
        /// Account, supplement, fleet keys and audit user, office and workstation are copied from
        /// that row. Make, VIN and model year come from the trailer row, and every other text field
        /// is empty with unladen weight 0.
        /// </summary>
        private McsPmtVehSupDto setMcsPmtTrlVehSupDto(int index, McsPmtVehSupDto model, PermitDetailsVM.TrailerDetailRow trailerDetailRow)
        {
            logger.debug("Entering IRPPermitController.setMcsPmtTrlVehSupDto()");
            var mcsPmtVehSupDto = new McsPmtVehSupDto();
            try
            {
                // The keys are copied from the vehicle DTO rather than recomputed, so the trailer
                // stays under the same account, supplement and fleet as its power unit.
                mcsPmtVehSupDto.AccountNbr = model.AccountNbr;
                mcsPmtVehSupDto.SupNbr = model.SupNbr;
                mcsPmtVehSupDto.FlNbr = model.FlNbr;
                mcsPmtVehSupDto.FlExpCcyy = model.FlExpCcyy;
                // TrailerMake is trimmed without a null check, so a null make throws inside the
                // try.
                mcsPmtVehSupDto.Make = trailerDetailRow.TrailerMake.Trim();
                mcsPmtVehSupDto.VinId = trailerDetailRow.TrailerVIN;
                mcsPmtVehSupDto.ModelCcyy = trailerDetailRow.TrailerModelYear;
                // Trailer ids are offset from the power unit's VehId by index. If the vehicle got
                // VehId 5 and trailers are passed with index 1, 2, …, they become 6, 7, …; an
                // index of 0 would reuse the vehicle's own id.
                mcsPmtVehSupDto.VehId = model.VehId + index;
                // Trailer rows carry no body type, unit number, plate, registration jurisdiction
                // or weight.
                mcsPmtVehSupDto.BodyType = string.Empty;
                mcsPmtVehSupDto.UnitNbr = string.Empty;
                mcsPmtVehSupDto.PlateNbr = string.Empty;
                mcsPmtVehSupDto.RegJur = string.Empty;
                mcsPmtVehSupDto.UnladenWgt = 0;
                // Owner and address fields are all blank on trailer rows, and ValidAddressInd is
                // empty, never "V".
                mcsPmtVehSupDto.OwnerName = string.Empty;
                mcsPmtVehSupDto.OwnerAddrLine1 = string.Empty;
                mcsPmtVehSupDto.OwnerAddrLine2 = string.Empty;
                mcsPmtVehSupDto.OwnerCity = string.Empty;
                mcsPmtVehSupDto.OwnerJur = string.Empty;
                mcsPmtVehSupDto.OwnerZip = string.Empty;
                mcsPmtVehSupDto.OwnerCnty = string.Empty;
                mcsPmtVehSupDto.OwnerCountry = string.Empty;
                mcsPmtVehSupDto.ValidAddressInd = string.Empty;
                // The timestamps are taken fresh here, while the user ids are copied from the
                // vehicle row.
                mcsPmtVehSupDto.CreateTs = DateTime.Now;
                mcsPmtVehSupDto.CreateUserid = model.CreateUserid;
                mcsPmtVehSupDto.LastUpdTs = DateTime.Now;
                mcsPmtVehSupDto.LastUpdUserid = model.LastUpdUserid;
                mcsPmtVehSupDto.OfficeId = model.OfficeId;
                mcsPmtVehSupDto.WorkstationId = model.WorkstationId;
            }
            catch (Exception ex)
            {
                // Failures are logged with the partial trailer DTO and rethrown wrapped, like the
                // other builders.
                logger.fatal("Exception in IRPPermitController.setMcsPmtTrlVehSupDto(): " + ex.Message + ">>" + StringUtil.getSerializedXml(typeof(McsPmtVehSupDto), mcsPmtVehSupDto), ex);
                throw new Exception("Exception in IRPPermitController.setMcsPmtTrlVehSupDto(): " + ex.Message, ex);
            }
            logger.debug("Exiting IRPPermitController.setMcsPmtTrlVehSupDto()");
            return mcsPmtVehSupDto;
        }

        /// <summary>
        /// Builds one fee row from one fee detail row of the model. Account, fleet keys and
        /// supplement number are derived the same way as in setMcsPmtVehSupDto, so the fee attaches
        /// to the same supplement as the vehicle.
        /// </summary>
        private McsPmtSupFeeDto setMcsPmtSupFeeDto(WebSessionContext webContext, PermitDetailsVM model, PermitDetailsVM.FeeDetailRow feeDetailRow)
        {
            logger.debug("Entering IRPPermitController.setMcsPmtSupFeeDto()");
            var mcsPmtSupFeeDto = new McsPmtSupFeeDto();
            try
            {
                mcsPmtSupFeeDto.AccountNbr = StringUtil.ConvertToInt(model.Can);
                // The breakdown branch uses the session's fleet number and old fleet expiry year
                // without a cast.
                if (webContext.SupplementDesc == "TEMPORARY BREAKDOWN PERMIT")
                {
                    mcsPmtSupFeeDto.FlNbr = webContext.FleetNumber;
                    mcsPmtSupFeeDto.FlExpCcyy = webContext.OldFleetExpCcYy;
                }
                else
                {
                    // Other permits use fleet 0 and the effective date's year, or the current year
                    // when the date is blank.
                    mcsPmtSupFeeDto.FlNbr = (short)0;
                    if (StringUtil.isNotBlank(model.EffDate))
                    {
                        var effDate = StringUtil.ConvertToDateTime(model.EffDate);
                        mcsPmtSupFeeDto.FlExpCcyy = (short)effDate.Year;
                    }
                    else
                    {
                        mcsPmtSupFeeDto.FlExpCcyy = (short)DateTime.Now.Year;
                    }
                }
                // The supplement number comes from model.SuppNo through ConvertToShort, matching
                // the vehicle row.
                mcsPmtSupFeeDto.SupNbr = StringUtil.ConvertToShort(model.SuppNo);
                // The fee type is copied from the row's SrvFeeType.
                mcsPmtSupFeeDto.AdmFeeType = feeDetailRow.SrvFeeType;
                // A waived fee is charged 0, but the original amount is still kept in OriFeeM for
                // reference.
                mcsPmtSupFeeDto.WaiveF = feeDetailRow.WaiveF ? "Y" : "N";
                // For a fee of 50 with an original amount of 60, a waived row stores AdmFeeM 0 and
                // OriFeeM 60, while an unwaived row stores 50 and 60.
                mcsPmtSupFeeDto.AdmFeeM = feeDetailRow.WaiveF ? 0 : feeDetailRow.FeeAmount;
                mcsPmtSupFeeDto.OriFeeM = feeDetailRow.OriginalFeeAmount;
                // The audit stamps come from the webContext argument.
                mcsPmtSupFeeDto.LastUpdTs = DateTime.Now;
                mcsPmtSupFeeDto.LastUpdUserid = webContext.UserId;
                mcsPmtSupFeeDto.OfficeId = webContext.OfficeId;
                mcsPmtSupFeeDto.WorkstationId = webContext.WorkstationId;
            }
            catch (Exception ex)
            {
                // The partial fee DTO is serialized into the fatal log before the wrapped
                // exception is thrown.
                logger.fatal("Exception in IRPPermitController.setMcsPmtSupFeeDto(): " + ex.Message + ">>" + StringUtil.getSerializedXml(typeof(McsPmtSupFeeDto), mcsPmtSupFeeDto), ex);
                throw new Exception("Exception in IRPPermitController.setMcsPmtSupFeeDto(): " + ex.Message, ex);
            }
            logger.debug("Exiting IRPPermitController.setMcsPmtSupFeeDto()");
            return mcsPmtSupFeeDto;
        }

        /// <summary>
        /// Builds the invoice header for the permit transaction. It holds the account from
        /// model.Can, fixed status "I", batch flag "N" and program area "IRP", a transaction text
        /// naming the permit and its action, today's invoice date, and the total amount due in the
        /// currency fields chosen by jurisdiction.
        /// </summary>
        private EntInvoiceDto setEntInvoiceDto(WebSessionContext webContext, PermitDetailsVM model)
        {
            logger.debug("Entering IRPPermitController.setEntInvoiceDto()");
            var entInvoiceDto = new EntInvoiceDto();
            // ptType is declared before the try and set on every branch of the chain below.
            string ptType = string.Empty;
            try
            {
                entInvoiceDto.setAccountNo(StringUtil.ConvertToInt(model.Can));
                // Status, batch flag and program area are fixed values for every invoice built
                // here.
                entInvoiceDto.setInvoiceStatus("I");
                entInvoiceDto.setBatchFlg("N");
                entInvoiceDto.setProgramArea("IRP");
                // Bulk and single renewal both map to "RENEW PERMIT", so the invoice text does not
                // carry the BRPMT distinction that the supplement comment holds.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "IRPUPDATEPERMIT"))
                {
                    ptType = "UPDATE PERMIT";
                }
                else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "IRPDELETEPERMIT"))
                {
                    ptType = "DELETE PERMIT";
                }
                else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "IRPBULKRENEWALPERMIT", "IRPRENEWALPERMIT"))
                {
                    ptType = "RENEW PERMIT";
                }
                else
                {
                    // Any other or missing function is invoiced as a new permit, the same fallback
                    // as the NPMT supplement type.
                    ptType = "NEW PERMIT";
                }
                // The transaction text has the form PMT;AC#:<can>;PMT#:<permit>;<full permit
                // name>-<action>, for example "PMT;AC#:123;PMT#:P1;<name>-NEW PERMIT".
                entInvoiceDto.setProgramTxn(string.Format("PMT;AC#:{0};PMT#:{1};{2}-{3}", model.Can, model.PermitNo, GetPermitFullName(model.PermitType), ptType));
                // The invoice date is date-only, while LastUpdTs below keeps the full time.
                entInvoiceDto.setInvoiceDt(DateTime.Now.Date);
                entInvoiceDto.setLastUpdTs(DateTime.Now);
                entInvoiceDto.setLastUpdUserId(webContext.UserId);
                entInvoiceDto.OfficeId = webContext.OfficeId;
                
                // The invoice amount goes into either the CAD or the USD fields, depending on the
                // jurisdiction. The other pair is never set.
                if (Constants.IsCanadianJurisdiction)
                {
                    // The same total goes into both the amount due and the original amount.
                    entInvoiceDto.InvoiceAmtDueCad = model.TotalAmtDue;
                    entInvoiceDto.OriginalInvoiceAmtCad = model.TotalAmtDue;
                }
                else
                {
                    // For non-Canadian jurisdictions the USD pair gets the total, and the CAD pair
                    // is not set.
                    entInvoiceDto.InvoiceAmtDueUsd = model.TotalAmtDue;
                    entInvoiceDto.OriginalInvoiceAmtUsd = model.TotalAmtDue;
                }
                // WorkStationId comes from the webContext argument, like the other audit values.
                entInvoiceDto.WorkStationId = webContext.WorkstationId;
            }
            catch (Exception ex)
            {
                // The partial invoice DTO is serialized into the fatal log before the wrapped
                // exception is thrown.
                logger.fatal("Exception in IRPPermitController.setEntInvoiceDto(): " + ex.Message + ">>" + StringUtil.getSerializedXml(typeof(EntInvoiceDto), entInvoiceDto), ex);
                throw new Exception("Exception in IRPPermitController.setEntInvoiceDto(): " + ex.Message, ex);
            }
            logger.debug("Exiting IRPPermitController.setEntInvoiceDto()");
            return entInvoiceDto;
        }
    }
}
