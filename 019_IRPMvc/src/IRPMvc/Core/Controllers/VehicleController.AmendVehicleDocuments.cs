/*
 * Builds the amend-vehicle detail view model from registrant, vehicle, supplement and fleet data,
 * then attaches the status and reference number of each supporting document linked to the vehicle.
 * DtoToMainPnl is the entry point: it loads the fleet once, hands the DTOs to the other
 * panel-filling methods, reports a body style missing from the body-style list through
 * webContext.AppErrors, calls bindDocumentForAmendVehicle, and finally resolves the colour
 * selection. bindDocumentForAmendVehicle repeats one pattern per document type: pick the relation
 * list, fetch each document, and copy its status and reference number into the model. Every method
 * reads shared request state from webContext, such as IrpFunction, Action, VehSupp,
 * DocumentNameArray and AppErrors. The showDocument overloads instead take document names already
 * held in webContext.DocumentNameArray.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core.Models.Account;
using Utility.Core;
using Utility.Core.MVC;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using System.Diagnostics.Tracing;
using Utility.Standard.Dto.Enterprise;
using Microsoft.Extensions.Options;
using Unity;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Mvc.ViewFeatures;

using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.Extensions;
using Utility.Core.Models.Vehicle;
using bool_ = System.Boolean;
using string_ = System.String;
using float_ = System.Double;
using System.Xml.Serialization;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region Fields


        #endregion
        /// <summary>
        /// Fills the main panel in a fixed order: vehicle fields, registrant fields (with the
        /// fleet), supplement fields, owner address, then the body-style check, documents and
        /// colour. The AppErrors argument goes to the registrant and supplement helpers, while the
        /// body-style error below goes to webContext.AppErrors.
        /// </summary>
        private void DtoToMainPnl(VehicleDetailsVM vehicleDetailsVM, RegistrantDto registrantDto
            , VehicleDto vehicleDto, VehicleSupplementDto vehicleSupplementDto
            , bool fromCopyTo, bool fromPrevSupp, string flag, AppErrors AppErrors)
        {
            // The fleet is fetched once with the registrant's account, fleet number and fleet
            // expiry year and month. It feeds RegistrantDtoToMainPnl and the fleet-type text of
            // the body-style error below.
            FleetDto fleetDto= _iFleetQueryService.getFleet(registrantDto.AccountNo, registrantDto.FleetNo, registrantDto.FlExpCcYy, registrantDto.FltExpMm);
            VehicleDtoToMainPnl(vehicleDetailsVM, vehicleDto);
            RegistrantDtoToMainPnl(vehicleDetailsVM, registrantDto, fromCopyTo, fromPrevSupp, flag, AppErrors,fleetDto);
            vehicleSupplementDtoToMainPnl(vehicleDetailsVM, vehicleSupplementDto, fromCopyTo, fromPrevSupp, AppErrors);
            FillOwnerAddrMainPnl(vehicleDetailsVM, registrantDto);

            ICodeTableQueryService codeTableCache = this._iCodeTableQueryService;
            // CdTblBodyStyle is read here, so it must already be non-null when this line runs. The
            // error is raised only when no list item's Value equals the vehicle's body-style
            // indicator.
            if (vehicleDetailsVM.CdTblBodyStyle.Where(a => a.Value == vehicleDto.BodyStyleInd).FirstOrDefault() == null)
            {
                // Both texts take the form code, hyphen, code-table description in the user's
                // language. For example, an indicator "X" whose description is "Desc" gives
                // "X-Desc"; the fleet type is formatted the same way from the FLTTYPEI table.
                string bodyStyle = vehicleDto.BodyStyleInd + "-" + _iCodeTableQueryService.getCodeTableDesc("BDYSTYL", vehicleDto.BodyStyleInd, webContext.UserLanguagePref);
                string fltType = fleetDto.FltType + "-" + _iCodeTableQueryService.getCodeTableDesc("FLTTYPEI", fleetDto.FltType, webContext.UserLanguagePref);

                // The message template GEN1372 receives the body style and the fleet type, so the
                // user sees which body style the fleet type does not offer.
                AppError appError = new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1372), bodyStyle, fltType, false));
                webContext.AppErrors.AddAppError(appError);
            }
            // Document binding runs after the panel helpers, so any document fields they set are
            // overwritten here whenever a matching document relation exists.
            bindDocumentForAmendVehicle(vehicleDetailsVM, registrantDto);
            // A null colour is not equal to string.Empty, so it also enters this block; only an
            // empty string skips it.
            if (vehicleDto.Color != string.Empty)
            {
                bool white = false;
                // The colour list is rebuilt from the COLOUR code table in the user's language,
                // replacing whatever CdTblColor held before.
                vehicleDetailsVM.CdTblColor = AppUtil.getSelectListItemsWithCode(codeTableCache.getAllCodeTable("COLOUR", webContext.UserLanguagePref), true, "").ToSelectListItems();
                // The flag becomes true once any list item's Value equals the stored colour. The
                // loop does not stop early, but that does not change the result.
                foreach (SelectListItem item in vehicleDetailsVM.CdTblColor)
                {
                    if (vehicleDto.Color == item.Value)
                    {
                        white = true;
                    }
                }
                // A colour that is not a listed code is shown as the "O - Other" choice with the
                // raw value in the free-text field. For example, a stored colour "TEAL" that is
                // not in the table gives VehDtlColor "O - Other" and VehDtlColortxt "TEAL".
                if (!white)
                {
                    vehicleDetailsVM.VehDtlColor = "O - Other";
                    vehicleDetailsVM.VehDtlColortxt = vehicleDto.Color;
                    
                }

            }
        }

        /// <summary>
        /// For each document type, the list of vehicle document relations comes from one of two
        /// queries. In the AVE "VEHICLE REINSTATEMENT" case, the deleted-vehicle query is used and
        /// its result is filtered by type; otherwise, the last-update query is used for that single
        /// type. Each relation's document then sets the model's status field and, when non-zero,
        /// its reference number.
        /// </summary>
        private void bindDocumentForAmendVehicle(VehicleDetailsVM vehicleDetailsVM, RegistrantDto registrantDto)
        {
            // The same list variable is reassigned by every section below, so each section sees
            // only its own query result.
            List<McsDocumentRelIrpDto> mcsDoc = new List<McsDocumentRelIrpDto>();

            #region HVUT Document
            // The match on function and action ignores case. The deleted-vehicle query returns
            // relations of every type for the vehicle, which is why the result is filtered to HVUT
            // next.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunction.AVE) && StringUtil.equalsIgnoreCase(webContext.Action, "VEHICLE REINSTATEMENT"))
            {
                mcsDoc = this._iDocumentQueryService.getMcsDocumentRelIrpDtoListForDelVeh(registrantDto.AccountNo, (int)registrantDto.FleetNo, (int)registrantDto.FlExpCcYy, (int)registrantDto.FltExpMm, 0, registrantDto.VehicleID, Constants.VEH);
                mcsDoc = mcsDoc.Where(a => StringUtil.equalsIgnoreCaseOr(a.DocType, DocumentDocType.HVUT)).ToList();
            }
            else
            {
                mcsDoc = this._iDocumentQueryService.getMcsDocumentRelIrpLastUpdateDtoList(registrantDto.AccountNo, (int)registrantDto.FleetNo, (int)registrantDto.FlExpCcYy, (int)registrantDto.FltExpMm, registrantDto.VehicleID, DocumentDocType.HVUT);
            }

            // Each relation overwrites the same model fields, so the last document in the list
            // decides the status. The reference number is replaced only by a non-zero value: for a
            // list holding A (reference 123) then B (reference 0), the status comes from B and the
            // reference number stays 123.
            foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDoc)
            {
                // An empty list, or relations whose document lookup returns null, leave
                // HVUTForm2290 and HVUTDocNumber at whatever value they had before.
                McsDocumentDto mcsDocumentDto = this._iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                if (mcsDocumentDto != null)
                {
                    vehicleDetailsVM.HVUTForm2290 = mcsDocumentDto.DocStatInd;
                }
                // ConvertToLongInt turning the reference into 0 is treated as "no reference", so
                // it does not blank out an earlier value.
                if (mcsDocumentDto != null && StringUtil.ConvertToLongInt(mcsDocumentDto.DocRefNbr) != 0)
                {
                    vehicleDetailsVM.HVUTDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                }

            }
            #endregion

            #region LSC Document
            // The lease-contract documents use the same source rule and fill LeaseContract and
            // LeaseContractDocRefNbr.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunction.AVE) && StringUtil.equalsIgnoreCase(webContext.Action, "VEHICLE REINSTATEMENT"))
            {
                mcsDoc = this._iDocumentQueryService.getMcsDocumentRelIrpDtoListForDelVeh(registrantDto.AccountNo, (int)registrantDto.FleetNo, (int)registrantDto.FlExpCcYy, (int)registrantDto.FltExpMm, 0, registrantDto.VehicleID, Constants.VEH);
                mcsDoc = mcsDoc.Where(a => StringUtil.equalsIgnoreCaseOr(a.DocType, DocumentDocType.LSC)).ToList();
            }
            else
            {
                mcsDoc = this._iDocumentQueryService.getMcsDocumentRelIrpLastUpdateDtoList(registrantDto.AccountNo, (int)registrantDto.FleetNo, (int)registrantDto.FlExpCcYy, (int)registrantDto.FltExpMm, registrantDto.VehicleID, DocumentDocType.LSC);
            }
            foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDoc)
            {
                McsDocumentDto mcsDocumentDto = this._iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                if (mcsDocumentDto != null)
                {
                    vehicleDetailsVM.LeaseContract = mcsDocumentDto.DocStatInd;
                }
                if (mcsDocumentDto != null && StringUtil.ConvertToLongInt(mcsDocumentDto.DocRefNbr) != 0)
                {
                    vehicleDetailsVM.LeaseContractDocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                }
            }
            #endregion

            #region BOSL Document
            // The bill-of-sale documents use the same source rule and fill BillOfSale and
            // BillOfSaleDocRefNbr.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunction.AVE) && StringUtil.equalsIgnoreCase(webContext.Action, "VEHICLE REINSTATEMENT"))
            {
                mcsDoc = this._iDocumentQueryService.getMcsDocumentRelIrpDtoListForDelVeh(registrantDto.AccountNo, (int)registrantDto.FleetNo, (int)registrantDto.FlExpCcYy, (int)registrantDto.FltExpMm, 0, registrantDto.VehicleID, Constants.VEH);
                mcsDoc = mcsDoc.Where(a => StringUtil.equalsIgnoreCaseOr(a.DocType, DocumentDocType.BOSL)).ToList();

            }
            else
            {
                mcsDoc = this._iDocumentQueryService.getMcsDocumentRelIrpLastUpdateDtoList(registrantDto.AccountNo, (int)registrantDto.FleetNo, (int)registrantDto.FlExpCcYy, (int)registrantDto.FltExpMm, registrantDto.VehicleID, DocumentDocType.BOSL);

            }
            foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDoc)
            {
                McsDocumentDto mcsDocumentDto = this._iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                if (mcsDocumentDto != null)
                {
                    vehicleDetailsVM.BillOfSale = mcsDocumentDto.DocStatInd;
                }
                if (mcsDocumentDto != null && StringUtil.ConvertToLongInt(mcsDocumentDto.DocRefNbr) != 0)
                {
                    vehicleDetailsVM.BillOfSaleDocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                }
            }
            #endregion

            #region TTL Document
            // The title documents use the same source rule and fill TitleDocument and
            // TitleDocumentDocRefNbr.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunction.AVE) && StringUtil.equalsIgnoreCase(webContext.Action, "VEHICLE REINSTATEMENT"))
            {
                mcsDoc = this._iDocumentQueryService.getMcsDocumentRelIrpDtoListForDelVeh(registrantDto.AccountNo, (int)registrantDto.FleetNo, (int)registrantDto.FlExpCcYy, (int)registrantDto.FltExpMm, 0, registrantDto.VehicleID, Constants.VEH);
                mcsDoc = mcsDoc.Where(a => StringUtil.equalsIgnoreCaseOr(a.DocType, DocumentDocType.TTL)).ToList();
            }
            else
            {
                mcsDoc = this._iDocumentQueryService.getMcsDocumentRelIrpLastUpdateDtoList(registrantDto.AccountNo, (int)registrantDto.FleetNo, (int)registrantDto.FlExpCcYy, (int)registrantDto.FltExpMm, registrantDto.VehicleID, DocumentDocType.TTL);
            }

            foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDoc)
            {
                McsDocumentDto mcsDocumentDto = this._iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                if (mcsDocumentDto != null)
                {
                    vehicleDetailsVM.TitleDocument = mcsDocumentDto.DocStatInd;
                }
                // For base jurisdiction ID, function RWC and supplement type CVF, the title is
                // forced to NOTREQUIRED after each relation, whatever the document says. This
                // check sits inside the loop, so it only applies when at least one relation was
                // returned, even if that relation's document lookup gave null.
                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, Constants.JurisdictionCode.ID) && StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunction.RWC) && StringUtil.equalsIgnoreCaseOr(webContext.VehSupp, new string[] { "CVF" }))
                {
                    vehicleDetailsVM.TitleDocument = DocumentStatus.NOTREQUIRED;
                }
                if (mcsDocumentDto != null && StringUtil.ConvertToLongInt(mcsDocumentDto.DocRefNbr) != 0)
                {
                    vehicleDetailsVM.TitleDocumentDocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                }
            }
            #endregion

            #region INS Document
            // The insurance documents use the same source rule and fill InsuranceDocument and
            // InsuranceDocumentDocRefNbr.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunction.AVE) && StringUtil.equalsIgnoreCase(webContext.Action, "VEHICLE REINSTATEMENT"))
            {
                mcsDoc = this._iDocumentQueryService.getMcsDocumentRelIrpDtoListForDelVeh(registrantDto.AccountNo, (int)registrantDto.FleetNo, (int)registrantDto.FlExpCcYy, (int)registrantDto.FltExpMm, 0, registrantDto.VehicleID, Constants.VEH);
                mcsDoc = mcsDoc.Where(a => StringUtil.equalsIgnoreCaseOr(a.DocType, DocumentDocType.INS)).ToList();
            }
            else
            {
                mcsDoc = this._iDocumentQueryService.getMcsDocumentRelIrpLastUpdateDtoList(registrantDto.AccountNo, (int)registrantDto.FleetNo, (int)registrantDto.FlExpCcYy, (int)registrantDto.FltExpMm, registrantDto.VehicleID, DocumentDocType.INS);
            }
            foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDoc)
            {
                McsDocumentDto mcsDocumentDto = this._iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                if (mcsDocumentDto != null)
                {
                    vehicleDetailsVM.InsuranceDocument = mcsDocumentDto.DocStatInd;
                }
                if (mcsDocumentDto != null && StringUtil.ConvertToLongInt(mcsDocumentDto.DocRefNbr) != 0)
                {
                    vehicleDetailsVM.InsuranceDocumentDocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                }
            }
            #endregion

            // The safety-responsibility and owner-permission documents are bound only in demo mode
            // or when the base jurisdiction is ID, AB or BC. Both always use the last-update
            // query, with no reinstatement branch.
            if (Utility.Standard.Util.Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, new string[] { Constants.JurisdictionCode.ID, Constants.JurisdictionCode.AB, Constants.JurisdictionCode.BC }))
            {

                #region SRF Document
                mcsDoc = this._iDocumentQueryService.getMcsDocumentRelIrpLastUpdateDtoList(registrantDto.AccountNo, (int)registrantDto.FleetNo, (int)registrantDto.FlExpCcYy, (int)registrantDto.FltExpMm, registrantDto.VehicleID, DocumentDocType.SRF);
                foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDoc)
                {
                    McsDocumentDto mcsDocumentDto = this._iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                    if (mcsDocumentDto != null)
                    {
                        vehicleDetailsVM.SafetyResponsibilityForm = mcsDocumentDto.DocStatInd;
                    }
                    // This is the same ID/RWC/CVF override as for the title, so the
                    // safety-responsibility form shows NOTREQUIRED in that case.
                    if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, Constants.JurisdictionCode.ID) && StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunction.RWC) && StringUtil.equalsIgnoreCaseOr(webContext.VehSupp, new string[] { "CVF" }))
                    {
                        vehicleDetailsVM.SafetyResponsibilityForm = DocumentStatus.NOTREQUIRED;
                    }
                    if (mcsDocumentDto != null && StringUtil.ConvertToLongInt(mcsDocumentDto.DocRefNbr) != 0)
                    {
                        vehicleDetailsVM.SafetyResponsibilityFormRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                    }
                }
                #endregion

                #region OPR Document
                mcsDoc = this._iDocumentQueryService.getMcsDocumentRelIrpLastUpdateDtoList(registrantDto.AccountNo, (int)registrantDto.FleetNo, (int)registrantDto.FlExpCcYy, (int)registrantDto.FltExpMm, registrantDto.VehicleID, DocumentDocType.OPR);
                foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDoc)
                {
                    McsDocumentDto mcsDocumentDto = this._iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                    if (mcsDocumentDto != null)
                    {
                        vehicleDetailsVM.OwnerPermissionToRegister = mcsDocumentDto.DocStatInd;
                    }
                    // The owner-permission document takes the same ID/RWC/CVF override, again only
                    // when a relation exists.
                    if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, Constants.JurisdictionCode.ID) && StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunction.RWC) && StringUtil.equalsIgnoreCaseOr(webContext.VehSupp, new string[] { "CVF" }))
                    {
                        vehicleDetailsVM.OwnerPermissionToRegister = DocumentStatus.NOTREQUIRED;
                    }
                    if (mcsDocumentDto != null && StringUtil.ConvertToLongInt(mcsDocumentDto.DocRefNbr) != 0)
                    {
                        vehicleDetailsVM.OwnerPermissionToRegisterRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                    }
                }
                #endregion

            }

            // The remaining documents and the outstanding-document step run only in demo mode.
            if (Utility.Standard.Util.Constants.IsDemo)
            {
                #region POA Document
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunction.AVE) && StringUtil.equalsIgnoreCase(webContext.Action, "VEHICLE REINSTATEMENT"))
                {
                    mcsDoc = this._iDocumentQueryService.getMcsDocumentRelIrpDtoListForDelVeh(registrantDto.AccountNo, (int)registrantDto.FleetNo, (int)registrantDto.FlExpCcYy, (int)registrantDto.FltExpMm, 0, registrantDto.VehicleID, Constants.VEH);
                    mcsDoc = mcsDoc.Where(a => StringUtil.equalsIgnoreCaseOr(a.DocType, DocumentDocType.POA)).ToList();
                }
                else
                {
                    mcsDoc = this._iDocumentQueryService.getMcsDocumentRelIrpLastUpdateDtoList(registrantDto.AccountNo, (int)registrantDto.FleetNo, (int)registrantDto.FlExpCcYy, (int)registrantDto.FltExpMm, registrantDto.VehicleID, DocumentDocType.POA);
                }
                foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDoc)
                {
                    McsDocumentDto mcsDocumentDto = this._iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                    if (mcsDocumentDto != null)
                    {
                    }
                }
                #endregion

                #region VI Document
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunction.AVE) && StringUtil.equalsIgnoreCase(webContext.Action, "VEHICLE REINSTATEMENT"))
                {
                    mcsDoc = this._iDocumentQueryService.getMcsDocumentRelIrpDtoListForDelVeh(registrantDto.AccountNo, (int)registrantDto.FleetNo, (int)registrantDto.FlExpCcYy, (int)registrantDto.FltExpMm, 0, registrantDto.VehicleID, Constants.VEH);
                    mcsDoc = mcsDoc.Where(a => StringUtil.equalsIgnoreCaseOr(a.DocType, DocumentDocType.VI)).ToList();
                }
                else
                {
                    mcsDoc = this._iDocumentQueryService.getMcsDocumentRelIrpLastUpdateDtoList(registrantDto.AccountNo, (int)registrantDto.FleetNo, (int)registrantDto.FlExpCcYy, (int)registrantDto.FltExpMm, registrantDto.VehicleID, DocumentDocType.VI);
                }
                // The VIN-inspection documents set only the status; no reference number is copied
                // for this type.
                foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDoc)
                {
                    McsDocumentDto mcsDocumentDto = this._iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                    if (mcsDocumentDto != null)
                    {
                        vehicleDetailsVM.VinInspection = mcsDocumentDto.DocStatInd;
                    }
                }
                #endregion
                // The outstanding-document update runs only when the function is not RWC, not AVE,
                // and the action is not "VEHICLE REINSTATEMENT". For example, function AVE with
                // any action skips it, because the AVE test alone fails.
                if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunction.RWC))
                {
                    if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunction.AVE) && !StringUtil.equalsIgnoreCase(webContext.Action, "VEHICLE REINSTATEMENT"))
                    {
                        vehicleDetailsVM = updateTheOutstandingDocumentsToSystemCollcted(vehicleDetailsVM);
                    }
                }             
            }           
            
        }

        /// <summary>
        /// Marks documents that webContext.DocumentNameArray holds, keyed by document type. A BOSL
        /// entry puts its value in the bill-of-sale reference number and sets the status to
        /// SATISFIED; entries with any other key leave the model unchanged.
        /// </summary>
        private void showDocument(VehicleDetailsVM vehicleDetailsVM)
        {
            Base64Encoder encoder = new Base64Encoder();
            foreach (KeyValuePair<string, string> keyValue in webContext.DocumentNameArray)
            {
                string docType = keyValue.Key;

                switch (docType)
                {
                    case DocumentDocType.BOSL:
                        vehicleDetailsVM.BillOfSaleDocRefNbr = keyValue.Value;
                        vehicleDetailsVM.BillOfSale = DocumentStatus.SATISFIED;
                        break;
                }
            }
        }

        /// <summary>
        /// Walks webContext.DocumentNameArray only while ReplaceTagVMList is non-null, switching on
        /// each entry's key. The "County Registration" case and the count do not change the passed
        /// model.
        /// </summary>
        private void showDocument(ReplaceTagVM replacePlateVM)
        {
            Base64Encoder encoder = new Base64Encoder();
            int count = 0;
            foreach (KeyValuePair<string, string> keyValue in webContext.DocumentNameArray)
            {
                string docType = keyValue.Key;
                if (replacePlateVM.ReplaceTagVMList != null)
                {
                    switch (docType)
                    {
                        case "County Registration":
                            break;

                    }
                    count++;
                }
            }

        }
    }
}
