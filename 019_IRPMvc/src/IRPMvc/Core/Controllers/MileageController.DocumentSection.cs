/*
 * Moves the mileage screen's distance-declaration documents between stored document records and
 * the MileageVM view model. FillDocumentSection looks up each related document and copies its
 * status, number and reference number into the model for the EDDEC and IDDEC types. Going the
 * other way, FillDocumentDtosFromMainPnl and FillDocumentDtoRelIrpDtosFromMainPnl each build one
 * record per type from the model and webContext, but only when the base jurisdiction setting
 * matches "ON"; otherwise both return empty lists. fillDocumentDDl fills the document status
 * dropdown from the DOCSTAT code table in the user's language.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Configuration;
using GenServiceLayer.Standard;
using Utility.Core.Extensions;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Http;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Mvc.RazorPages;
using static Utility.Standard.Util.Constants;
using Utility.Core.Util;
using GenDataLayer;
using Utility.Standard.Dto;
using Utility.Standard.Resources;
using System.Net.NetworkInformation;
using Utility.Core.Models.Mileage;
using Utility.Core.Models.Comments;
using Utility.Core.Models;
using IRPUICOutbound.Standard.Service;
using RMSAgent.Standard.Dto;
using Microsoft.Extensions.Logging;

namespace IRPMvc.Core.Controllers
{
    public partial class MileageController : BaseController
    {
        private static readonly AppLogger logger = new AppLogger(typeof(MileageController));
        /// <summary>
        /// Copies document data into the model field by field, so model fields for a type with no
        /// related record keep whatever values they already had.
        /// </summary>
        private void FillDocumentSection(List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, MileageVM model)
        {
            foreach (var data in mcsDocumentRelIrpDtoList)
            {
                // The full document is fetched by DocNbr for every related record, before the type
                // is checked, so records of other types are fetched too.
                McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(data.DocNbr);
                // Only EDDEC and IDDEC change the model. If the list holds two records of the same
                // type, the later one overwrites the earlier.
                switch (data.DocType)
                {
                    case "EDDEC":
                        model.EstimatedDistanceDeclaration = mcsDocumentDto.DocStatInd;
                        model.EstimatedDistanceDeclarationDocNbr = mcsDocumentDto.DocNbr.ToString();
                        // A reference number of 0 is shown as an empty string rather than "0"; for
                        // example 0 gives "" and 1234 gives "1234".
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {

                            model.EstimatedDistanceDeclarationDocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.EstimatedDistanceDeclarationDocRefNbr = String.Empty;

                        }
                        break;
                    case "IDDEC":
                        model.InitialRegDistanceDeclaration = mcsDocumentDto.DocStatInd;
                        model.InitialRegDistanceDeclarationDocNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.InitialRegDistanceDeclarationDocRefNbr = mcsDocumentDto.DocRefNbr.ToString();

                        }
                        else
                        {
                            model.InitialRegDistanceDeclarationDocRefNbr = String.Empty;
                        }
                        break;

                    default:
                        break;
                }
            }

        }

        private List<McsDocumentDto> FillDocumentDtosFromMainPnl(MileageVM model)
        {

            List<McsDocumentDto> McsDocumentDtoList = new List<McsDocumentDto>();

            // Both records are added in the order EDDEC then IDDEC, the same order
            // FillDocumentDtoRelIrpDtosFromMainPnl uses.
            if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ON"))
            {
                // The model's reference number string is passed as hfValue and becomes DocRefNbr,
                // so an empty string shown for 0 in FillDocumentSection goes back through
                // ConvertToLongInt here.
                McsDocumentDtoList.Add(getMcsDocumentDto(AppResources.lblEstimatedDistanceDeclaration,
                    model.EstimatedDistanceDeclarationDocRefNbr, model.EstimatedDistanceDeclaration, model.EstimatedDistanceDeclarationDocNbr, "EDDEC"));
                McsDocumentDtoList.Add(getMcsDocumentDto(AppResources.lblInitialRegDistanceDeclaration,
                    model.InitialRegDistanceDeclarationDocRefNbr, model.InitialRegDistanceDeclaration, model.InitialRegDistanceDeclarationDocNbr, "IDDEC"));

            }
            return McsDocumentDtoList;

        }
        /// <summary>
        /// Builds a document record from the screen values plus account, office, user and
        /// workstation taken from webContext.
        /// </summary>
        private McsDocumentDto getMcsDocumentDto(string docRefNbr, string hfValue, string docStatusInd, string docNbr, string DocType)
        {
            McsDocumentDto mcsDocumentDto = new McsDocumentDto();
            mcsDocumentDto.AccountNbr = webContext.AccountNumber;
            mcsDocumentDto.ApplicationType = "IRP";
            mcsDocumentDto.DocRefNbr = StringUtil.ConvertToLongInt(hfValue);
            mcsDocumentDto.DocStatInd = docStatusInd;
            mcsDocumentDto.OfficeId = webContext.OfficeId;
            mcsDocumentDto.LastUpdTs = DateTime.Now; //not nullable only server side need to assign
            mcsDocumentDto.LastUpdUserid = webContext.UserId;
            // A blank document number becomes 0; for example "" gives 0 and "57" gives 57.
            mcsDocumentDto.DocNbr = (StringUtil.isNotBlank(docNbr)) ? StringUtil.ConvertToInt(docNbr) : 0;
            mcsDocumentDto.WorkStationId = webContext.WorkstationId;
            mcsDocumentDto.DocType = DocType;
            return mcsDocumentDto;

        }

        /// <summary>
        /// Builds the records that link each declaration document to the fleet and the mileage
        /// module, again only for the "ON" base jurisdiction.
        /// </summary>
        private List<McsDocumentRelIrpDto> FillDocumentDtoRelIrpDtosFromMainPnl(MileageVM model)
        {
            List<McsDocumentRelIrpDto> McsDocumentRelIrpDtoList = new List<McsDocumentRelIrpDto>();

            if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ON"))
            {
                // "MLG" is stored as ModuleName on both relation records.
                McsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "EDDEC", "MLG"));
                McsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "IDDEC", "MLG"));
            }
            return McsDocumentRelIrpDtoList;

        }
        /// <summary>
        /// Unlike getMcsDocumentDto, this method reads account, office, fleet, user and workstation
        /// through a SessionContext made from webContext; only the fleet expiry values are read
        /// from webContext directly.
        /// </summary>
        private McsDocumentRelIrpDto GetDocumentDtoFromMainPnl(MileageVM model, string DocType, string modulename)
        {

            McsDocumentRelIrpDto mcsDocumentDtoRelIrp = new McsDocumentRelIrpDto();

            SessionContext sessionContext = webContext.ToSessionContext();
            mcsDocumentDtoRelIrp.AccountNbr = sessionContext.AccountNumber;
            mcsDocumentDtoRelIrp.DocType = DocType;
            mcsDocumentDtoRelIrp.ModuleName = modulename;
            mcsDocumentDtoRelIrp.OfficeId = sessionContext.OfficeId;
            mcsDocumentDtoRelIrp.FlNbr = sessionContext.getFleetNumber();
            // Only the month part of the parsed FleetExpMm value is kept, cast to short; the next
            // line keeps only the year of FleetExpCcYy in the same way.
            mcsDocumentDtoRelIrp.FlExpMm = (short)Utility.Standard.Util.StringUtil.ConvertToDateTime(webContext.FleetExpMm).Month;
            mcsDocumentDtoRelIrp.FlExpCcyy = (short)Utility.Standard.Util.StringUtil.ConvertToDateTime(webContext.FleetExpCcYy).Year;
            mcsDocumentDtoRelIrp.LastUpdTs = DateTime.Now; //not nullable only server side need to assign
            mcsDocumentDtoRelIrp.LastUpdUserid = sessionContext.getUserId();
            mcsDocumentDtoRelIrp.WorkStationId = sessionContext.WorkstationId;
            return mcsDocumentDtoRelIrp;

        }

        private void fillDocumentDDl(MileageVM _mileageVM)
        {

            ICodeTableQueryService _iCodeTableQueryService = this._iCodeTableQueryService;
            // Code table rows are fetched in the user's preferred language and turned into select
            // list items, so the dropdown text follows that language.
            _mileageVM.CdTblDocumentStatus = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("DOCSTAT", webContext.UserLanguagePref), false, "").ToSelectListItems();

        }
    }
}
