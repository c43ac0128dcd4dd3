using System;
using System.Collections.Generic;
using System.Web;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Standard.Vo.IRP
{
    /// <summary>
    ///Purpose : Defining a model view class for mileage.
    /// </summary>
    public class MileageVo
    {
        #region HeaderVariables
        /// <summary>
        /// Gets or sets AccounntNo.
        /// Desc : To Bind Account Number
        /// </summary>
        public string AccountNo { get; set; }

        /// <summary>
        /// Gets or sets FleetNo.
        /// Desc :To Bind Fleet Number
        /// </summary>
        public string FleetNo { get; set; }

        /// <summary>
        /// Gets or sets SupplementNo.
        /// Desc :To Bind Supplement Number.
        /// </summary>
        public string SupplementNo { get; set; }

        /// <summary>
        /// Gets or sets RegistrantName.
        /// Desc :To Bind Registrant Name.
        /// </summary>
        public string RegistrantName { get; set; }

        /// <summary>
        /// Gets or sets DBAName.
        /// Desc :To Bind DBA Name. 
        /// </summary>
        public string DBAName { get; set; }

        /// <summary>
        /// Gets or sets CMVFleetType.
        /// Desc :To Bind CMVFleetType. 
        /// </summary>
        public string CMVFleetType { get; set; }

        /// <summary>
        /// Gets or sets RegistrantType.
        /// Desc : To Bind RegistrantType.
        /// </summary>
        public string RegistrantType { get; set; }

        /// <summary>
        /// Gets or sets FltExpYear.
        /// Desc : To Bind Expiry Year.
        /// </summary>
        public string FltExpYear { get; set; }

        /// <summary>
        /// Gets or sets FltExpMonth.
        /// Desc : To Bind Expiry Month.
        /// </summary>
        public string FltExpMonth { get; set; }

        /// <summary>
        /// Gets or sets SupplementDesc.
        /// Desc : To Bind SupplementDesc.
        /// </summary>
        public string SupplementDesc { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether EstimatedDistanceChart.
        /// Desc : EstimatedDistanceChart.
        /// </summary>
        public bool EstimatedDistanceChart { get; set; }

        /// <summary>
        /// Gets or sets NoOfPowerVehicle.
        /// Desc : To Bind NoOfPowerVehicle. 
        /// </summary>
        public string NoOfPowerVehicle { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether OverrideContJur.
        /// Desc : OverrideContJur.
        /// </summary>
        public bool OverrideContJur { get; set; }

        /// <summary>
        /// Gets or sets EstimatedDistance.
        /// Desc : To Bind estimatedDistance for jurisdiction.
        /// </summary>
        public string EstimatedDistance { get; set; }

        /// <summary>
        /// Gets or sets EstimatedDistanceGen.
        /// Desc : To Bind estimatedDistance for General.
        /// </summary>
        public string EstimatedDistanceGen { get; set; }
        /// <summary>
        /// Gets or sets ActualDistance.
        /// Desc : To Bind ActualDistance for jurisdiction.
        /// </summary>
        public string ActualDistance { get; set; }

        /// <summary>
        /// Gets or sets ActualDistanceGen.
        /// Desc : To Bind ActualDistance for General.
        /// </summary>
        public string ActualDistanceGen { get; set; }

        /// <summary>
        /// Gets or sets TotalFleetDistance.
        /// Desc : To Bind TotalFleetDistance for jurisdiction.
        /// </summary>
        public string TotalFleetDistance { get; set; }
        /// <summary>
        /// Gets or sets TotalFleetDistanceGen.
        /// Desc : To Bind TotalFleetDistance for General.
        /// </summary>
        public string TotalFleetDistanceGen { get; set; }

        /// <summary>
        /// Jurisdiction override with scanning document.
        /// Desc : To Bind Scan Or Later.
        /// </summary>
        public string scanDocumentNowOrLater { get; set; }
        #endregion

        #region AddVehicalMilageDetails

        /// <summary>
        /// Gets or sets JurisdictionList.
        /// Desc : To Bind Jurisdiction List.
        /// </summary>
        public List<SelectListItemVo> JurisdictionList { get; set; }

        /// <summary>
        /// Gets or sets JurisdictionId.
        /// Desc : To Bind Jurisdiction Id.
        /// </summary>
        public string JurisdictionId { get; set; }

        /// <summary>
        /// Gets or sets Distance.
        /// Desc : To Bind Distance.
        /// </summary>
        public string Distance { get; set; }

        /// <summary>
        /// Gets or sets Type.
        /// Desc : To Bind Type.
        /// </summary>
        public List<SelectListItemVo> Type { get; set; }

        /// <summary>
        /// Gets or sets TypeId.
        /// Desc : To Bind TypeId.
        /// </summary>
        public string TypeId { get; set; }

        /// <summary>
        /// Gets or sets Jurisdiction.
        /// Desc : To Bind Jurisdiction.
        /// </summary>
        public string Jurisdiction { get; set; }

        /// <summary>
        /// Gets or sets NoOfJurisdiction.
        /// Desc : To Bind No of Jurisdiction.
        /// </summary>
        public string NoOfJurisdiction { get; set; }

        /// <summary>
        /// Gets or sets TotalPercentageLabelColor.
        /// Desc : To Bind Division by ZERO condition.
        /// </summary>
        public string TotalPercentageLabelColor { get; set; }

        /// <summary>
        /// Gets or sets TotalPercentage.
        /// Desc : To Bind Total Percentage.
        /// </summary>
        public string TotalPercentage { get; set; }

        /// <summary>
        /// Gets or sets MileageEffCCYY.
        /// Desc : To Bind Mileage Effective Year value
        /// </summary>
        public string MileageEffCCYY { get; set; }

        /// <summary>
        /// Gets or sets MileageEffMonth.
        /// Desc : To Bind Mileage Effective Month value.
        /// </summary>
        public string MileageEffMonth { get; set; }

        /// <summary>
        /// Gets or sets NoOfPowerVehicleForHidden.
        /// Desc : To Bind NoOfPowerVehicle For jqgrid. 
        /// </summary>
        public string NoOfPowerVehicleForHidden { get; set; }

        /// <summary>
        /// Gets or sets MileageDataVMList.
        /// Desc : Grid MOdel.
        /// </summary>
        public List<MileageDataVo> MileageDataVMList { get; set; }

        /// <summary>
        /// Gets or sets MileageDataVMOriList.
        /// Desc : Grid MOdel.
        /// </summary>
        public List<MileageDataVo> MileageDataVMOriList { get; set; }

        /// <summary>
        /// Gets or sets MileageDataVMObj.
        /// Desc : New VO for mileageDetails CR.
        /// </summary>
        public MileageDataVo MileageDataVMObj { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether MapVisible.
        /// Desc : To Show Map.
        /// </summary>
        public bool MapVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether mileage comment view1 is visible.
        /// </summary>
        public bool CommentVMView1 { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether mileage comment view2 is visible.
        /// </summary>
        public bool CommentVMView2 { get; set; }

        /// <summary>
        /// Gets or sets CommentsVM1.
        /// </summary>
        public CommentsVo CommentsVM1 { get; set; }

        /// <summary>
        /// Gets or sets mileageDetail file upload file path.
        /// </summary>
        public string UploadFilePath { get; set; }

        /// <summary>
        /// Gets or sets FirstYearEstimatedMileage.
        /// Desc : FirstYearEstimatedMileage.
        /// </summary>
        public string FirstYearEstimatedMileage { get; set; }

        /// <summary>
        /// Gets or sets SecondyearEstimatedMileage.
        /// Desc : SecondyearEstimatedMileage.
        /// </summary>
        public string SecondyearEstimatedMileage { get; set; }

        /// <summary>
        /// Gets or sets EstimatedDistanceDeclaration.
        /// Desc : EstimatedDistanceDeclaration.
        /// </summary>
        public string EstimatedDistanceDeclaration { get; set; }

        /// <summary>
        /// Gets or sets EstimatedDistanceDeclarationDocNbr.
        /// Desc : EstimatedDistanceDeclarationDocNbr.
        /// </summary>
        public string EstimatedDistanceDeclarationDocNbr { get; set; }

        /// <summary>
        /// Gets or sets EstimatedDistanceDeclarationDocRefNbr.
        /// Desc : EstimatedDistanceDeclarationDocRefNbr.
        /// </summary>
        public string EstimatedDistanceDeclarationDocRefNbr { get; set; }

        /// <summary>
        /// Gets or sets InitialRegDistanceDeclaration.
        /// Desc : InitialRegDistanceDeclaration.
        /// </summary>
        public string InitialRegDistanceDeclaration { get; set; }

        /// <summary>
        /// Gets or sets InitialRegDistanceDeclarationDocNbr.
        /// Desc : InitialRegDistanceDeclarationDocNbr.
        /// </summary>
        public string InitialRegDistanceDeclarationDocNbr { get; set; }

        /// <summary>
        /// Gets or sets InitialRegDistanceDeclarationDocRefNbr.
        /// Desc : InitialRegDistanceDeclarationDocRefNbr.
        /// </summary>
        public string InitialRegDistanceDeclarationDocRefNbr { get; set; }

        /// <summary>
        /// Gets or sets LetterOfAuthentication.
        /// Desc : LetterOfAuthentication.
        /// </summary>
        public string LetterOfAuthentication { get; set; }

        /// <summary>
        /// Gets or sets NonAportioned.
        /// Desc : NonAportioned.
        /// </summary>
        public string NonAportioned { get; set; }

        /// <summary>
        /// Gets or sets LastUpdatedUserId.
        /// Desc : LastUpdatedUserId.
        /// </summary>
        public string LastUpdatedUserId { get; set; }

        /// <summary>
        /// Gets or sets LastUpdatedTimeTs.
        /// Desc : LastUpdatedTimeTs.
        /// </summary>
        public string LastUpdatedTimeTs { get; set; }

        /// <summary>
        /// Gets or sets OfficeId.
        /// Desc : OfficeId.
        /// </summary>
        public string OfficeId { get; set; }

        /// <summary>
        /// Gets or sets CreateUserId.
        /// Desc : CreateUserId.
        /// </summary>
        public string CreateUserId { get; set; }

        /// <summary>
        /// Gets or sets CreateTs.
        /// Desc : CreateTs.
        /// </summary>
        public string CreateTs { get; set; }
        #endregion

        #region Code for Dynamic Grid

        /// <summary>
        /// Gets or sets ShowDataTable.
        /// Desc : ShowDataTable.
        /// </summary>
        public string ShowDataTable { get; set; }

        /// <summary>
        /// Gets or sets ShowMapLink.
        /// Desc : ShowMapLink.
        /// </summary>
        public string ShowMapLink { get; set; }

        /// <summary>
        /// Gets or sets Totaljuris.
        /// Desc : Totaljuris.
        /// </summary>
        public int Totaljuris { get; set; }

        /// <summary>
        /// Gets or sets ErroMessages.
        /// Desc : ErroMessages.
        /// </summary>
        public string ErroMessages { get; set; }
        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether isNotContiguous.
        /// Desc : isNotContiguous.
        /// </summary>
        public bool isNotContiguous { get; set; }

        /// <summary>
        /// Gets or sets SuppNoList.
        /// Desc : SuppNoList.
        /// </summary>
        public List<SelectListItemVo> SuppNoList { get; set; }

        /// <summary>
        /// Gets or sets FleetEffDate.
        /// Desc : FleetEffDate.
        /// </summary>
        public string FleetEffDate { get; set; }

        /// <summary>
        /// Gets or sets ReportingPeriodFrom.
        /// Desc : ReportingPeriodFrom.
        /// </summary>
        public string ReportingPeriodFrom { get; set; }

        /// <summary>
        /// Gets or sets ReportingPeriodTo
        /// Desc : ReportingPeriodTo.
        /// </summary>
        public string ReportingPeriodTo { get; set; }

        /// <summary>
        /// Gets or sets FRPMlgQuetion.
        /// Desc : FRPMlgQuetion.
        /// </summary>
        public string FRPMlgQuetion { get; set; }

        /// <summary>
        /// Gets or sets hdfE2Frpallow.
        /// Desc : hdfE2Frpallow.
        /// </summary>
        public string hdfE2Frpallow { get; set; }

        /// <summary>
        /// Gets or sets hdfIftaDistances.
        /// Desc : authority to edit IFTADistances.
        /// </summary>
        public string hdfIftaDistances { get; set; }

        /// <summary>
        /// Gets or sets hdfDistancesPercent.
        /// Desc : authority to edit hdfDistancesPercent.
        /// </summary>
        public string hdfDistancesPercent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether isIFTADistance.
        /// Desc : isIFTADistance.
        /// </summary>
        public bool isIFTADistance { get; set; }

        /// <summary>
        /// Gets or sets InfoMsg.
        /// Desc : InfoMsg.
        /// </summary>
        public string InfoMsg { get; set; }

        /// <summary>
        /// Gets or sets UsdotNbr.
        /// Desc : UsdotNbr.
        /// </summary>
        public string UsdotNbr { get; set; }

        /// <summary>
        /// Gets or sets DistanceType.
        /// Desc : DistanceType.
        /// </summary>
        public string DistanceType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether actualDistConfirmation.
        /// Desc : actual Distance Confirmation check box.
        /// </summary>
        public bool ActualDistConfirmation { get; set; }

        /// <summary>
        /// Gets or sets DistanceTypeList.
        /// Desc : DistanceTypeList.
        /// </summary>
        public List<SelectListItemVo> DistanceTypeList { get; set; }

        /// <summary>
        /// Gets or sets isFRP.
        /// Desc : isFRP flag.
        /// </summary>
        public bool isFRP { get; set; }

        /// <summary>
        /// Grid Model.
        /// </summary>
        public class MileageDataVo
        {
            /// <summary>
            /// Gets or sets ID.
            /// Desc : To Bind ID.
            /// </summary>
            public string ID { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether SelectFlag.
            /// Desc : To Bind SelectFlag.
            /// </summary>
            public bool SelectFlag { get; set; }

            /// <summary>
            /// Gets or sets JurCode.
            /// Desc : To Bind JurCode.
            /// </summary>
            public string JurCode { get; set; }

            /// <summary>
            /// Gets or sets Mileage
            /// Desc : To Bind Mileage.
            /// </summary>
            public string Mileage { get; set; }

            /// <summary>
            /// Gets or sets TypeIndex.
            /// Desc : To Bind TypeIndex.
            /// </summary>
            public string TypeIndex { get; set; }

            /// <summary>
            /// Gets or sets MonthNbr.
            /// Desc : To Bind Month Number
            /// </summary>
            public string MonthNbr { get; set; }

            /// <summary>
            /// Gets or sets YearNbr.
            /// Desc : To Bind Year Number 
            /// </summary>
            public string YearNbr { get; set; }

            /// <summary>
            /// Gets or sets Percent.
            /// Desc : To Bind Percentage.
            /// </summary>
            public string Percent { get; set; }

            /// <summary>
            /// Gets or sets VisibilityFlag.
            /// Desc :  To Bind Visibility Flag.
            /// </summary>
            public int VisibilityFlag { get; set; }

            /// <summary>
            /// Gets or sets RegistrantName.
            /// Desc :  To Bind Registrant Name.
            /// </summary>
            public string RegistrantName { get; set; }

            /// <summary>
            /// Gets or sets SuppNbr.
            /// Desc :  To Bind Supplement Number.
            /// </summary>
            public string SuppNbr { get; set; }

            /// <summary>
            /// Gets or sets MileageType.
            /// Desc :  To Bind Mileage Type.
            /// </summary>
            public string MileageType { get; set; }

            /// <summary>
            /// Gets or sets MileageTypeString.
            /// Desc : To Bind Mileage Type String.
            /// </summary>
            public string MileageTypeString { get; set; }

            /// <summary>
            /// Gets or sets MileageEffCCYY.
            /// Desc :To Bind Mileage Effective Year. 
            /// </summary>
            public string MileageEffCCYY { get; set; }

            /// <summary>
            /// Gets or sets MileageEffMonth.
            /// Desc : To Bind Mileage Effective Month. 
            /// </summary>
            public string MileageEffMonth { get; set; }

            /// <summary>
            /// Gets or sets Within100Per
            /// Desc : To Bind Apportioned Within 100 Percent.
            /// </summary>
            public string Within100Per { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether DisableMonthYear.
            /// </summary>
            public bool DisableMonthYear { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether DisableSelectChkBox.
            /// </summary>
            public bool DisableSelectChkBox { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether DisableDistanceAndType.
            /// </summary>
            public bool DisableDistanceAndType { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether DisableJur.
            /// </summary>
            public bool DisableJur { get; set; }

            /// <summary>
            /// Desc : added a boolean to key this attribute in the VO
            /// </summary>
            private bool isFRPPrevious = false;

            /// <summary>
            /// Gets or sets a value indicating whether isFRPPrevious.
            /// Desc : added this attribute in the VO
            /// </summary>
            public bool IsFRPPrevious
            {
                // The backing field starts as false, which is the same as the bool default. An
                // unset IsFRPPrevious therefore reads false.
                get { return this.isFRPPrevious; }
                set { this.isFRPPrevious = value; }
            }

            //// Desc : added to carry the jur name for re-generating the table in controller. 
            //// This attribute may also be used to replace key json element.

            /// <summary>
            /// Gets or sets JurName.
            /// </summary>
            public string JurName { get; set; }
        }
    }
}
