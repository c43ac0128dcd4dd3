/*
 * Holds the state of a mileage screen and converts it in both directions. Incoming MileageDataDto
 * rows go through setMileageDataDtoList, which calls setMileageDataDto once per row to build
 * nested MileageDataVM rows whose numbers are already turned into text. The caller then stores
 * that list in one of the row properties. Outgoing, TomileageVo copies the header fields into a
 * MileageVo. It converts the single row through ToMileageDataVo and the lists and dropdowns
 * through the ToVOs and ToSelectListItemVos extensions. The Display and custom input attributes
 * supply labels and input limits for the view; no method here reads them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Extensions;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Vo.IRP;

namespace Utility.Core.Models.Mileage;

/// <summary>
/// Most values are strings, including counts, distances and dates, so text such as a padded
/// supplement number passes between view and vo exactly as it was formatted.
/// </summary>
public class MileageVM : BaseViewModel
{
    /// <summary>
    /// Builds a new MileageVo by plain assignment, one property at a time. Only the comment section
    /// and the single row object go through their own converters, and each passes null along when
    /// it is null. Properties not assigned here never reach the vo: ParentRin, BN, Tin, Cvor,
    /// SupplementEffDate, CdTblDocumentStatus, supplementVM, EstimatedDistanceDeclarationDoc and
    /// InitialRegDistanceDeclarationDoc. A field added to both classes must therefore also be added
    /// to this list.
    /// </summary>
    public MileageVo TomileageVo()
    {
        MileageVo vo = new MileageVo();

        vo.AccountNo = AccountNo;
        vo.ActualDistance = ActualDistance;
        vo.ActualDistanceGen = ActualDistanceGen;
        vo.ActualDistConfirmation = ActualDistConfirmation;
        vo.CMVFleetType = CMVFleetType;
        // The null-conditional call leaves the vo's comments null when no comment section was
        // attached, instead of throwing.
        vo.CommentsVM1 = CommentsVM1?.ToCommentsVo();
        vo.CommentVMView1 = CommentVMView1;
        vo.CommentVMView2 = CommentVMView2;
        vo.CreateTs = CreateTs;
        vo.CreateUserId = CreateUserId;
        vo.DBAName = DBAName;
        // The vo's Distance receives DistanceType; this class's own Distance property is not
        // copied anywhere in this method.
        vo.Distance = DistanceType;
        // Unlike the two object conversions, the list conversions have no null-conditional, so
        // what a null list does here is decided by the extension methods.
        vo.DistanceTypeList = DistanceTypeList.ToSelectListItemVos();
        vo.ErroMessages = ErroMessages;
        vo.EstimatedDistance = EstimatedDistance;
        vo.EstimatedDistanceChart = EstimatedDistanceChart;
        vo.scanDocumentNowOrLater = scanDocumentNowOrLater;
        vo.EstimatedDistanceDeclaration = EstimatedDistanceDeclaration;
        vo.EstimatedDistanceDeclarationDocNbr = EstimatedDistanceDeclarationDocNbr;
        vo.EstimatedDistanceDeclarationDocRefNbr = EstimatedDistanceDeclarationDocRefNbr;
        vo.InitialRegDistanceDeclaration = InitialRegDistanceDeclaration;
        vo.InitialRegDistanceDeclarationDocNbr = InitialRegDistanceDeclarationDocNbr;
        vo.InitialRegDistanceDeclarationDocRefNbr = InitialRegDistanceDeclarationDocRefNbr;
        vo.EstimatedDistanceGen = EstimatedDistanceGen;
        vo.FirstYearEstimatedMileage = FirstYearEstimatedMileage;
        vo.FleetEffDate = FleetEffDate;
        vo.FleetNo = FleetNo;
        vo.FltExpMonth = FltExpMonth;
        vo.FltExpYear = FltExpYear;
        vo.FRPMlgQuetion = FRPMlgQuetion;
        vo.hdfDistancesPercent = hdfDistancesPercent;
        vo.hdfE2Frpallow = hdfE2Frpallow;
        vo.hdfIftaDistances = hdfIftaDistances;
        vo.InfoMsg = InfoMsg;
        vo.isFRP = isFRP;
        vo.isIFTADistance = isIFTADistance;
        vo.isNotContiguous = isNotContiguous;
        vo.Jurisdiction = Jurisdiction;
        vo.JurisdictionId = JurisdictionId;
        vo.JurisdictionList = JurisdictionList.ToSelectListItemVos();
        vo.LastUpdatedTimeTs = LastUpdatedTimeTs;
        vo.LastUpdatedUserId = LastUpdatedUserId;
        vo.LetterOfAuthentication = LetterOfAuthentication;
        vo.MapVisible = MapVisible;
        // The current rows and MileageDataVMOriList go through the same extension separately, so
        // the vo receives two lists kept apart.
        vo.MileageDataVMList = MileageDataVMList.ToVOs();
        // Only this single row calls ToMileageDataVo directly; a null row stays null in the vo.
        vo.MileageDataVMObj = MileageDataVMObj?.ToMileageDataVo();
        vo.MileageDataVMOriList = MileageDataVMOriList.ToVOs();
        vo.MileageEffCCYY = MileageEffCCYY;
        vo.MileageEffMonth = MileageEffMonth;
        vo.NonAportioned = NonAportioned;
        vo.NoOfJurisdiction = NoOfJurisdiction;
        vo.NoOfPowerVehicle = NoOfPowerVehicle;
        vo.NoOfPowerVehicleForHidden = NoOfPowerVehicleForHidden;
        vo.OfficeId = OfficeId;
        vo.OverrideContJur = OverrideContJur;
        vo.RegistrantName = RegistrantName;
        vo.RegistrantType = RegistrantType;
        vo.ReportingPeriodFrom = ReportingPeriodFrom;
        vo.ReportingPeriodTo = ReportingPeriodTo;
        vo.SecondyearEstimatedMileage = SecondyearEstimatedMileage;
        vo.ShowDataTable = ShowDataTable;
        vo.ShowMapLink = ShowMapLink;
        vo.SupplementDesc = SupplementDesc;
        vo.SupplementNo = SupplementNo;
        vo.SuppNoList = SuppNoList.ToSelectListItemVos();
        vo.TotalFleetDistance = TotalFleetDistance;
        vo.TotalFleetDistanceGen = TotalFleetDistanceGen;
        vo.Totaljuris = Totaljuris;
        vo.TotalPercentage = TotalPercentage;
        vo.TotalPercentageLabelColor = TotalPercentageLabelColor;
        vo.Type = Type.ToSelectListItemVos();
        vo.TypeId = TypeId;
        vo.UsdotNbr = UsdotNbr;
        vo.UploadFilePath = UploadFilePath;

        return vo;
    }
    
    /// <summary>
    /// These dropdown items stay on the view model side, since TomileageVo does not copy them.
    /// </summary>
    public List<SelectListItem> CdTblDocumentStatus { get; set; }

    
    /// <summary>
    /// Each Display attribute names a member of AppResources through nameof, so the label text is
    /// looked up in that resource class rather than written here.
    /// </summary>
    [Display(Name = $"{nameof(AppResources.lblAccountNo)}",
        ResourceType = typeof(AppResources))]
    public string AccountNo { get; set; }


    [cTextBoxMaxlength(3)]
    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    [Display(Name = $"{nameof(AppResources.lblFleetNo)}",
        ResourceType = typeof(AppResources))]
    public string FleetNo { get; set; }


    /// <summary>
    /// The "000" display pattern is the same one setMileageDataDto applies to each row's SuppNbr.
    /// </summary>
    [cTextBoxMaxlength(3)]
    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    [cDisplayFormat(DataFormatString = "{0:000}")]
    [Display(Name = $"{nameof(AppResources.lblSupplementNo)}",
        ResourceType = typeof(AppResources))]
    public string SupplementNo { get; set; }


    [Display(Name = $"{nameof(AppResources.lblAccountName)}",
        ResourceType = typeof(AppResources))]
    public string RegistrantName { get; set; }

    [cTextBoxMaxlength(72)]
    [Display(Name = $"{nameof(AppResources.lblDbaName)}",
        ResourceType = typeof(AppResources))]
    public string DBAName { get; set; }


    [cTextBoxMaxlength(55)]
    [Display(Name = $"{nameof(AppResources.lblFleetType)}",
        ResourceType = typeof(AppResources))]
    public string CMVFleetType { get; set; }


    [Display(Name = $"{nameof(AppResources.lblRegistrantType)}",
        ResourceType = typeof(AppResources))]
    public string RegistrantType { get; set; }


    /// <summary>
    /// Year and month are separate strings, and only the year carries a range attribute.
    /// </summary>
    [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
    [Display(Name = $"{nameof(AppResources.lblExpirationMonthYear)}",
        ResourceType = typeof(AppResources))]
    public string FltExpYear { get; set; }


    [Display(Name = $"{nameof(AppResources.lblFleetExpirationMonth)}",
        ResourceType = typeof(AppResources))]
    public string FltExpMonth { get; set; }


    [Display(Name = $"{nameof(AppResources.lblSupplementDesc)}",
        ResourceType = typeof(AppResources))]
    public string SupplementDesc { get; set; }


    [Display(Name = $"{nameof(AppResources.lblEstimatedDistanceChart)}",
        ResourceType = typeof(AppResources))]
    public bool EstimatedDistanceChart { get; set; }


    [cTextBoxMaxlength(4)]
    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    [Display(Name = $"{nameof(AppResources.lblNoOfPowerUnit)}",
        ResourceType = typeof(AppResources))]
    public string NoOfPowerVehicle { get; set; }


    [Display(Name = $"{nameof(AppResources.lblOverrideContiguousJur)}",
        ResourceType = typeof(AppResources))]
    public bool OverrideContJur { get; set; }


    /// <summary>
    /// The entered distances allow 13 characters while their Gen counterparts allow 15; all of them
    /// use the Numbers filter.
    /// </summary>
    [cTextBoxMaxlength(13)]
    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    [Display(Name = $"{nameof(AppResources.lblEstimatedDistance)}",
        ResourceType = typeof(AppResources))]
    public string EstimatedDistance { get; set; }

    [cTextBoxMaxlength(15)]
    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    public string EstimatedDistanceGen { get; set; }

    public string scanDocumentNowOrLater { get; set; }


    [cTextBoxMaxlength(13)]
    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    [Display(Name = $"{nameof(AppResources.lblActualDistance)}",
        ResourceType = typeof(AppResources))]
    public string ActualDistance { get; set; }

    [cTextBoxMaxlength(15)]
    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    public string ActualDistanceGen { get; set; }


    [cTextBoxMaxlength(13)]
    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    [Display(Name = $"{nameof(AppResources.lblTotalFleetDistance)}",
        ResourceType = typeof(AppResources))]
    public string TotalFleetDistance { get; set; }
    [cTextBoxMaxlength(15)]

    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    public string TotalFleetDistanceGen { get; set; }

    [Display(Name = $"{nameof(AppResources.lblJurisdictionList)}",
        ResourceType = typeof(AppResources))]
    public List<SelectListItem> JurisdictionList { get; set; }

    [Display(Name = $"{nameof(AppResources.lblJurisdictionList)}",
        ResourceType = typeof(AppResources))]
    public string JurisdictionId { get; set; }

    /// <summary>
    /// This header distance allows 10 characters, while each row's Mileage allows 9.
    /// </summary>
    [cTextBoxMaxlength(10)]
    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    [Display(Name = $"{nameof(AppResources.lblDistance)}", ResourceType = typeof(AppResources))]
    public string Distance { get; set; }

    [Display(Name = $"{nameof(AppResources.lblType)}", ResourceType = typeof(AppResources))]
    public List<SelectListItem> Type { get; set; }

    [Display(Name = $"{nameof(AppResources.lblType)}", ResourceType = typeof(AppResources))]
    public string TypeId { get; set; }

    [Display(Name = $"{nameof(AppResources.lblJurisdiction)}", ResourceType = typeof(AppResources))]
    public string Jurisdiction { get; set; }

    /// <summary>
    /// Two characters with the Numbers filter limit the entry to at most two digits.
    /// </summary>
    [cTextBoxMaxlength(2)]
    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    [Display(Name = $"{nameof(AppResources.lblNoOfJurisdiction)}", ResourceType = typeof(AppResources))]
    public string NoOfJurisdiction { get; set; }
    public string TotalPercentageLabelColor { get; set; }


    public string TotalPercentage { get; set; }

    /// <summary>
    /// The effective year and month also exist on every row; TomileageVo copies only these header
    /// values.
    /// </summary>
    public string MileageEffCCYY { get; set; }
    public string MileageEffMonth { get; set; }

    
    public string NoOfPowerVehicleForHidden { get; set; }
    public List<MileageDataVM> MileageDataVMList { get; set; }
    public List<MileageDataVM> MileageDataVMOriList { get; set; }
    
    
    public MileageDataVM MileageDataVMObj { get; set; }

    public bool MapVisible { get; set; }

    public bool CommentVMView1 { get; set; }

    public bool CommentVMView2 { get; set; }

    public CommentsVM? CommentsVM1 { get; set; }

    public string FirstYearEstimatedMileage { get; set; }
    public string SecondyearEstimatedMileage { get; set; }
    public string EstimatedDistanceDeclaration { get; set; }
    public string EstimatedDistanceDeclarationDoc { get; set; }
    public string EstimatedDistanceDeclarationDocNbr { get; set; }
    public string EstimatedDistanceDeclarationDocRefNbr { get; set; }
    public string InitialRegDistanceDeclaration { get; set; }
    public string InitialRegDistanceDeclarationDoc { get; set; }
    public string InitialRegDistanceDeclarationDocNbr { get; set; }
    public string InitialRegDistanceDeclarationDocRefNbr { get; set; }

    public string LetterOfAuthentication { get; set; }

    [Display(Name = $"{nameof(AppResources.lblNonApportion)}", ResourceType = typeof(AppResources))]
    public string NonAportioned { get; set; }

    public string LastUpdatedUserId { get; set; }
    public string LastUpdatedTimeTs { get; set; }
    public string OfficeId { get; set; }
    public string CreateUserId { get; set; }
    public string CreateTs { get; set; }
    public string ShowDataTable { get; set; }

    public string ShowMapLink { get; set; }

    /// <summary>
    /// Unlike the string counts above, this is an int, so it is 0 until something sets it.
    /// </summary>
    public int Totaljuris { get; set; }

    [cDisplayFormat(ConvertEmptyStringToNull = false)]
    public string ErroMessages { get; set; }
    public bool isNotContiguous { get; set; }

    public List<SelectListItem> SuppNoList { get; set; }

    /// <summary>
    /// Dates are held as strings of at most 10 characters and are copied to the vo without parsing.
    /// </summary>
    [Display(Name = $"{nameof(AppResources.lblFleetEfDt)}",
        ResourceType = typeof(AppResources))]
    [cTextBoxMaxlength(10)]
    public string FleetEffDate { get; set; }

    [Display(Name = $"{nameof(AppResources.lblReportPeriodFrom)}",
        ResourceType = typeof(AppResources))]
    [cTextBoxMaxlength(10)]
    public string ReportingPeriodFrom { get; set; }

    [Display(Name = $"{nameof(AppResources.lblReportPeriodTo)}",
        ResourceType = typeof(AppResources))]
    [cTextBoxMaxlength(10)]
    public string ReportingPeriodTo { get; set; }

    [Display(Name = $"{nameof(AppResources.lblFrpMlgQue)}",
        ResourceType = typeof(AppResources))]
    public string FRPMlgQuetion { get; set; }

    /// <summary>
    /// These hidden-field values are plain strings that TomileageVo passes to the vo unchanged.
    /// </summary>
    public string hdfE2Frpallow { get; set; }
    public string hdfIftaDistances { get; set; }
    public string hdfDistancesPercent { get; set; }
    public bool isIFTADistance { get; set; }

    public string InfoMsg { get; set; }

    /// <summary>
    /// Maps DTO rows to view rows in order through setMileageDataDto and returns a new list. It
    /// does not store the result, so the caller assigns it, for example to MileageDataVMList. Each
    /// element must be non-null, since setMileageDataDto reads its fields directly.
    /// </summary>
    public List<MileageDataVM> setMileageDataDtoList(List<MileageDataDto>? mileageDataDtos)
    {
        List<MileageDataVM> vmList = new List<MileageDataVM>();
        // A null list is treated as empty, since the parameter type allows null. An empty list
        // yields an empty, non-null row list. Row order follows the input order.
        foreach (MileageDataDto tmpMileageDataDto in mileageDataDtos ?? new List<MileageDataDto>())
        {
            vmList.Add(setMileageDataDto(tmpMileageDataDto));
        }
        return vmList;
    }

    [cTextBoxMaxlength(9)]
    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    [Display(Name = $"{nameof(AppResources.lblUSDotNo)}", ResourceType = typeof(AppResources))]
    public string UsdotNbr { get; set; }

    /// <summary>
    /// ParentRin and BN carry input attributes like UsdotNbr, but TomileageVo copies only UsdotNbr.
    /// </summary>
    [cTextBoxMaxlength(9)]
    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    [Display(Name = $"{nameof(AppResources.lblParentRin)}", ResourceType = typeof(AppResources))]
    public string ParentRin { get; set; }

    [cTextBoxMaxlength(9)]
    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    [Display(Name = $"{nameof(AppResources.lblBN)}", ResourceType = typeof(AppResources))]
    public string BN { get; set; }

    [Display(Name = $"{nameof(AppResources.lblDistanceType)}",
        ResourceType = typeof(AppResources))]
    public string DistanceType { get; set; }

    [Display(Name = $"{nameof(AppResources.lblActualDistConfirmation)}",
        ResourceType = typeof(AppResources))]
    public bool ActualDistConfirmation { get; set; }
    /// <summary>
    /// The only list declared nullable; TomileageVo still converts it through ToSelectListItemVos.
    /// </summary>
    public List<SelectListItem>? DistanceTypeList { get; set; }

    public SupplementVM? supplementVM { get; set; }

    [Display(Name = $"{nameof(AppResources.lblTin)}",
        ResourceType = typeof(AppResources))]
    public int? Tin { get; set; }

    /// <summary>
    /// Cvor is a plain int and defaults to 0, while Tin is nullable and stays null when no value is
    /// given.
    /// </summary>
    public int Cvor { get; set; }

    /// <summary>
    /// As a non-nullable DateTime, this holds DateTime.MinValue until it is set.
    /// </summary>
    [Display(Name = $"{nameof(AppResources.lblEffectiveDate)}", ResourceType = typeof(AppResources))]
    public DateTime SupplementEffDate { get; set; }

    [Display(Name = $"{nameof(AppResources.lblIftaFileUpload)}", ResourceType = typeof(AppResources))]
    public string? UploadFilePath { get; set; }

    /// <summary>
    /// Builds one view row from a DTO and turns its numbers into display text. SuppNbr is padded to
    /// at least three digits: 7 gives "007" and 1234 stays "1234". MonthNbr is padded to two
    /// digits, so 3 gives "03". Percent gets at least two integer digits and exactly five decimals:
    /// 5.25 gives "05.25000" and 100 gives "100.00000". Formatting uses the current culture, so the
    /// decimal separator in Percent follows it. ID and JurName are not set and stay null.
    /// </summary>
    public MileageDataVM setMileageDataDto(MileageDataDto mileageDataDto)
    {
        MileageDataVM vmTmp = new MileageDataVM();

        vmTmp.JurCode = mileageDataDto.JurCode;
        // Mileage, YearNbr and TypeIndex use plain ToString, so they get no padding or fixed
        // decimals.
        vmTmp.Mileage = mileageDataDto.Mileage.ToString();
        vmTmp.MileageType = mileageDataDto.MileageType.ToString();
        vmTmp.MileageTypeString = mileageDataDto.MileageTypeString;
        vmTmp.SuppNbr = mileageDataDto.SuppNbr.ToString("000");
        vmTmp.MonthNbr = mileageDataDto.MonthNbr.ToString("00");
        vmTmp.YearNbr = mileageDataDto.YearNbr.ToString();
        vmTmp.Percent = mileageDataDto.Percent.ToString("00.00000");
        // The Disable flags, IsFRPPrevious, VisibilityFlag and the remaining fields are copied as
        // they are, with no conversion.
        vmTmp.DisableJur = mileageDataDto.DisableJur;
        vmTmp.DisableDistanceAndType = mileageDataDto.DisableDistanceAndType;
        vmTmp.DisableMonthYear = mileageDataDto.DisableMonthYear;
        vmTmp.DisableSelectChkBox = mileageDataDto.DisableSelectChkBox;
        vmTmp.IsFRPPrevious = mileageDataDto.IsFRPPrevious;
        vmTmp.TypeIndex = mileageDataDto.TypeIndex.ToString();
        vmTmp.VisibilityFlag = mileageDataDto.VisibilityFlag;
        vmTmp.RegistrantName = mileageDataDto.RegistrantName;
        vmTmp.MileageEffCCYY = mileageDataDto.MileageEffCCYY;
        vmTmp.MileageEffMonth = mileageDataDto.MileageEffMonth;
        vmTmp.Within100Per = mileageDataDto.Within100Per;
        vmTmp.SelectFlag = mileageDataDto.SelectFlag;

        return vmTmp;
    }
    public bool isFRP { get; set; }

    /// <summary>
    /// One row of the distance grid as the view edits it. Numeric values are text so the padded
    /// forms from setMileageDataDto survive. Each row also carries bool flags and a SelectFlag that
    /// the view reads.
    /// </summary>
    public class MileageDataVM
    {
        /// <summary>
        /// Copies all 22 properties into a new MileageDataVo without conversion, so the strings go
        /// out exactly as the view holds them. Unlike setMileageDataDto, this also carries ID and
        /// JurName.
        /// </summary>
        public MileageVo.MileageDataVo ToMileageDataVo()
        {
            MileageVo.MileageDataVo vo = new MileageVo.MileageDataVo();

            vo.DisableDistanceAndType = DisableDistanceAndType;
            vo.DisableJur = DisableJur;
            vo.DisableMonthYear = DisableMonthYear;
            vo.DisableSelectChkBox = DisableSelectChkBox;
            vo.ID = ID;
            vo.IsFRPPrevious = IsFRPPrevious;
            vo.JurCode = JurCode;
            vo.JurName = JurName;
            vo.Mileage = Mileage;
            vo.MileageEffCCYY = MileageEffCCYY;
            vo.MileageEffMonth = MileageEffMonth;
            vo.MileageType = MileageType;
            vo.MileageTypeString = MileageTypeString;
            vo.MonthNbr = MonthNbr;
            vo.Percent = Percent;
            vo.RegistrantName = RegistrantName;
            vo.SelectFlag = SelectFlag;
            vo.SuppNbr = SuppNbr;
            vo.TypeIndex = TypeIndex;
            vo.VisibilityFlag = VisibilityFlag;
            vo.Within100Per = Within100Per;
            vo.YearNbr = YearNbr;
            return vo;

        }
        public string ID { get; set; }
        public bool SelectFlag { get; set; }


        /// <summary>
        /// The jurisdiction code allows at most two characters.
        /// </summary>
        [cTextBoxMaxlength(2)]
        [Display(Name = $"{nameof(AppResources.lblJur)}", ResourceType = typeof(AppResources))]
        public string JurCode { get; set; }

        /// <summary>
        /// Row distances are limited to 9 characters, one fewer than the header Distance.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = $"{nameof(AppResources.lblDistance)}", ResourceType = typeof(AppResources))]
        public string Mileage { get; set; }

        [Display(Name = $"{nameof(AppResources.lblType)}", ResourceType = typeof(AppResources))]
        public string TypeIndex { get; set; }

        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = $"{nameof(AppResources.lblMonth)}", ResourceType = typeof(AppResources))]
        public string MonthNbr { get; set; }

        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = $"{nameof(AppResources.lblYear)}", ResourceType = typeof(AppResources))]
        public string YearNbr { get; set; }

        /// <summary>
        /// Percent has no length limit here; text built by setMileageDataDto follows the "00.00000"
        /// pattern.
        /// </summary>
        [Display(Name = $"{nameof(AppResources.lblPercent)}", ResourceType = typeof(AppResources))]
        public string Percent { get; set; }
        /// <summary>
        /// VisibilityFlag is an int rather than a bool and is copied unchanged in both directions.
        /// </summary>
        public int VisibilityFlag { get; set; }
        public string RegistrantName { get; set; }
        public string SuppNbr { get; set; }
        public string MileageType { get; set; }

        [Display(Name = $"{nameof(AppResources.lblType)}", ResourceType = typeof(AppResources))]
        public string MileageTypeString { get; set; }
        public string MileageEffCCYY { get; set; }
        public string MileageEffMonth { get; set; }

        /// <summary>
        /// Within100Per is a string and is copied unchanged from the DTO and to the vo.
        /// </summary>
        [Display(Name = $"{nameof(AppResources.lblWithin100Percent)}", ResourceType = typeof(AppResources))]
        public string Within100Per { get; set; }

        public bool DisableMonthYear { get; set; }
        public bool DisableSelectChkBox { get; set; }
        public bool DisableDistanceAndType { get; set; }
        public bool DisableJur { get; set; }
        /// <summary>
        /// The backing field starts false, the same value an auto-property would have, until
        /// setMileageDataDto or a caller sets it.
        /// </summary>
        private Boolean isFRPPrevious = false;
        public Boolean IsFRPPrevious
        {
            get { return isFRPPrevious; }
            set { isFRPPrevious = value; }
        }
        public string JurName { get; set; }
    }

}
