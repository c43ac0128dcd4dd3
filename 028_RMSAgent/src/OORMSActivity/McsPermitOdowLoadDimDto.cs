using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace OORMSActivity
{
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DataContractAttribute(Name = "McsPermitOdowLoadDimDto", Namespace = "http://schemas.datacontract.org/2004/07/GenUtil.Dto.OO")]
    public class McsPermitOdowLoadDimDto
    {
        private string AuxillaryWinchFField;

        private string AxleSpacingField;

        private int AxleUidField;

        private string AxleWeightField;

        private short AxlesField;

        private string BillLadingNbrField;

        private string BoomFField;

        private string BoomScopedField;

        private string BoomScopedFField;

        private string CarrriersIdentificationField;

        private string CodeTypeField;

        private string CommentField;

        private string CounterWgtFField;
        
        private System.DateTime CraneWgtDateField;
        
        private string CraneWgtFField;

        private string CraneWgtLocField;

        private string DisassembleLoadFField;

        private double FNTDeckNotUsedField;

        private double FNTDeckUsedField;

        private double FNTOverhangField;

        private string GrossWeightHtaFField;

        private double GroupWeightField;

        private string HouseMoveLicNbrField;

        private string HouseMoverLicNbrField;

        private string IrpApportionedCabcardFField;

        private System.DateTime LastUpdTsField;

        private string LastUpdUserIdField;

        private string LdDescField;

        private int LdWeigthField;

        private int LoadChartUidField;

        private string LoadCodeField;

        private double LoadHeightField;

        private double LoadLengthField;

        private string LoadMfgField;

        private int LoadUIDField;

        private double LoadWidthField;

        private string MakeField;

        private int MfgRatingField;

        private string ModelNbrField;

        private int NbrOfAxlePwrUnitField;

        private int NoField;

        private string NoOfTiresField;

        private string OfficeIdField;

        private string ElreriaCarrierFField;

        private string OtherLoadTypeField;

        private string OutTriggerFField;

        private decimal OverAllHeightField;

        private decimal OverAllLengthField;

        private decimal OverAllWidthField;

        private string PlateNbrGroupField;

        private double RARDeckNotUsedField;

        private double RARDeckUsedField;

        private double RAROverhangField;

        private int RegGrossVehWeightField;

        private int SeqNoField;

        private string SerialNoField;

        private string SpecialWgtFField;

        private string TireRatingField;

        private string TireWidthField;

        private double TotalAxleSpacingField;

        private decimal TrailerLengthField;

        private decimal TrailerWidthField;

        private string UnitNbrGroupField;

        private string VceAnPermitNbrField;

        private string VceFileNbrField;

        private string VceWeightTypeField;

        private decimal VehLengthField;

        private string VehicleUnitNoField;

        private string VinGroupField;

        private string commentField;

        private string houseMoveLicNbrField;

        private string houseMoverLicNbrField;

        [DataMemberAttribute()]
        public string AuxillaryWinchF
        {
            get
            {
                return this.AuxillaryWinchFField;
            }
            set
            {
                this.AuxillaryWinchFField = value;
            }
        }

        [DataMemberAttribute()]
        public string AxleSpacing
        {
            get
            {
                return this.AxleSpacingField;
            }
            set
            {
                this.AxleSpacingField = value;
            }
        }

        [DataMemberAttribute()]
        public int AxleUid
        {
            get
            {
                return this.AxleUidField;
            }
            set
            {
                this.AxleUidField = value;
            }
        }

        [DataMemberAttribute()]
        public string AxleWeight
        {
            get
            {
                return this.AxleWeightField;
            }
            set
            {
                this.AxleWeightField = value;
            }
        }

        [DataMemberAttribute()]
        public short Axles
        {
            get
            {
                return this.AxlesField;
            }
            set
            {
                this.AxlesField = value;
            }
        }

        [DataMemberAttribute()]
        public string BillLadingNbr
        {
            get
            {
                return this.BillLadingNbrField;
            }
            set
            {
                this.BillLadingNbrField = value;
            }
        }

        [DataMemberAttribute()]
        public string BoomF
        {
            get
            {
                return this.BoomFField;
            }
            set
            {
                this.BoomFField = value;
            }
        }

        [DataMemberAttribute()]
        public string BoomScoped
        {
            get
            {
                return this.BoomScopedField;
            }
            set
            {
                this.BoomScopedField = value;
            }
        }

        [DataMemberAttribute()]
        public string BoomScopedF
        {
            get
            {
                return this.BoomScopedFField;
            }
            set
            {
                this.BoomScopedFField = value;
            }
        }

        [DataMemberAttribute()]
        public string CarrriersIdentification
        {
            get
            {
                return this.CarrriersIdentificationField;
            }
            set
            {
                this.CarrriersIdentificationField = value;
            }
        }

        [DataMemberAttribute()]
        public string CodeType
        {
            get
            {
                return this.CodeTypeField;
            }
            set
            {
                this.CodeTypeField = value;
            }
        }

        [DataMemberAttribute()]
        public string Comment
        {
            get
            {
                return this.CommentField;
            }
            set
            {
                this.CommentField = value;
            }
        }

        [DataMemberAttribute()]
        public string CounterWgtF
        {
            get
            {
                return this.CounterWgtFField;
            }
            set
            {
                this.CounterWgtFField = value;
            }
        }

        [DataMemberAttribute()]
        public System.DateTime CraneWgtDate
        {
            get
            {
                return this.CraneWgtDateField;
            }
            set
            {
                this.CraneWgtDateField = value;
            }
        }

        [DataMemberAttribute()]
        public string CraneWgtF
        {
            get
            {
                return this.CraneWgtFField;
            }
            set
            {
                this.CraneWgtFField = value;
            }
        }

        [DataMemberAttribute()]
        public string CraneWgtLoc
        {
            get
            {
                return this.CraneWgtLocField;
            }
            set
            {
                this.CraneWgtLocField = value;
            }
        }

        [DataMemberAttribute()]
        public string DisassembleLoadF
        {
            get
            {
                return this.DisassembleLoadFField;
            }
            set
            {
                this.DisassembleLoadFField = value;
            }
        }

        [DataMemberAttribute()]
        public double FNTDeckNotUsed
        {
            get
            {
                return this.FNTDeckNotUsedField;
            }
            set
            {
                this.FNTDeckNotUsedField = value;
            }
        }

        [DataMemberAttribute()]
        public double FNTDeckUsed
        {
            get
            {
                return this.FNTDeckUsedField;
            }
            set
            {
                this.FNTDeckUsedField = value;
            }
        }

        [DataMemberAttribute()]
        public double FNTOverhang
        {
            get
            {
                return this.FNTOverhangField;
            }
            set
            {
                this.FNTOverhangField = value;
            }
        }

        [DataMemberAttribute()]
        public string GrossWeightHtaF
        {
            get
            {
                return this.GrossWeightHtaFField;
            }
            set
            {
                this.GrossWeightHtaFField = value;
            }
        }

        [DataMemberAttribute()]
        public double GroupWeight
        {
            get
            {
                return this.GroupWeightField;
            }
            set
            {
                this.GroupWeightField = value;
            }
        }

        [DataMemberAttribute()]
        public string HouseMoveLicNbr
        {
            get
            {
                return this.HouseMoveLicNbrField;
            }
            set
            {
                this.HouseMoveLicNbrField = value;
            }
        }

        [DataMemberAttribute()]
        public string HouseMoverLicNbr
        {
            get
            {
                return this.HouseMoverLicNbrField;
            }
            set
            {
                this.HouseMoverLicNbrField = value;
            }
        }

        [DataMemberAttribute()]
        public string IrpApportionedCabcardF
        {
            get
            {
                return this.IrpApportionedCabcardFField;
            }
            set
            {
                this.IrpApportionedCabcardFField = value;
            }
        }

        [DataMemberAttribute()]
        public System.DateTime LastUpdTs
        {
            get
            {
                return this.LastUpdTsField;
            }
            set
            {
                this.LastUpdTsField = value;
            }
        }

        [DataMemberAttribute()]
        public string LastUpdUserId
        {
            get
            {
                return this.LastUpdUserIdField;
            }
            set
            {
                this.LastUpdUserIdField = value;
            }
        }

        [DataMemberAttribute()]
        public string LdDesc
        {
            get
            {
                return this.LdDescField;
            }
            set
            {
                this.LdDescField = value;
            }
        }

        [DataMemberAttribute()]
        public int LdWeigth
        {
            get
            {
                return this.LdWeigthField;
            }
            set
            {
                this.LdWeigthField = value;
            }
        }

        [DataMemberAttribute()]
        public int LoadChartUid
        {
            get
            {
                return this.LoadChartUidField;
            }
            set
            {
                this.LoadChartUidField = value;
            }
        }

        [DataMemberAttribute()]
        public string LoadCode
        {
            get
            {
                return this.LoadCodeField;
            }
            set
            {
                this.LoadCodeField = value;
            }
        }

        [DataMemberAttribute()]
        public double LoadHeight
        {
            get
            {
                return this.LoadHeightField;
            }
            set
            {
                this.LoadHeightField = value;
            }
        }

        [DataMemberAttribute()]
        public double LoadLength
        {
            get
            {
                return this.LoadLengthField;
            }
            set
            {
                this.LoadLengthField = value;
            }
        }

        [DataMemberAttribute()]
        public string LoadMfg
        {
            get
            {
                return this.LoadMfgField;
            }
            set
            {
                this.LoadMfgField = value;
            }
        }

        [DataMemberAttribute()]
        public int LoadUID
        {
            get
            {
                return this.LoadUIDField;
            }
            set
            {
                this.LoadUIDField = value;
            }
        }

        [DataMemberAttribute()]
        public double LoadWidth
        {
            get
            {
                return this.LoadWidthField;
            }
            set
            {
                this.LoadWidthField = value;
            }
        }

        [DataMemberAttribute()]
        public string Make
        {
            get
            {
                return this.MakeField;
            }
            set
            {
                this.MakeField = value;
            }
        }

        [DataMemberAttribute()]
        public int MfgRating
        {
            get
            {
                return this.MfgRatingField;
            }
            set
            {
                this.MfgRatingField = value;
            }
        }

        [DataMemberAttribute()]
        public string ModelNbr
        {
            get
            {
                return this.ModelNbrField;
            }
            set
            {
                this.ModelNbrField = value;
            }
        }

        [DataMemberAttribute()]
        public int NbrOfAxlePwrUnit
        {
            get
            {
                return this.NbrOfAxlePwrUnitField;
            }
            set
            {
                this.NbrOfAxlePwrUnitField = value;
            }
        }

        [DataMemberAttribute()]
        public int No
        {
            get
            {
                return this.NoField;
            }
            set
            {
                this.NoField = value;
            }
        }

        [DataMemberAttribute()]
        public string NoOfTires
        {
            get
            {
                return this.NoOfTiresField;
            }
            set
            {
                this.NoOfTiresField = value;
            }
        }

        [DataMemberAttribute()]
        public string OfficeId
        {
            get
            {
                return this.OfficeIdField;
            }
            set
            {
                this.OfficeIdField = value;
            }
        }

        [DataMemberAttribute()]
        public string ElreriaCarrierF
        {
            get
            {
                return this.ElreriaCarrierFField;
            }
            set
            {
                this.ElreriaCarrierFField = value;
            }
        }

        [DataMemberAttribute()]
        public string OtherLoadType
        {
            get
            {
                return this.OtherLoadTypeField;
            }
            set
            {
                this.OtherLoadTypeField = value;
            }
        }

        [DataMemberAttribute()]
        public string OutTriggerF
        {
            get
            {
                return this.OutTriggerFField;
            }
            set
            {
                this.OutTriggerFField = value;
            }
        }

        [DataMemberAttribute()]
        public decimal OverAllHeight
        {
            get
            {
                return this.OverAllHeightField;
            }
            set
            {
                this.OverAllHeightField = value;
            }
        }

        [DataMemberAttribute()]
        public decimal OverAllLength
        {
            get
            {
                return this.OverAllLengthField;
            }
            set
            {
                this.OverAllLengthField = value;
            }
        }

        [DataMemberAttribute()]
        public decimal OverAllWidth
        {
            get
            {
                return this.OverAllWidthField;
            }
            set
            {
                this.OverAllWidthField = value;
            }
        }

        [DataMemberAttribute()]
        public string PlateNbrGroup
        {
            get
            {
                return this.PlateNbrGroupField;
            }
            set
            {
                this.PlateNbrGroupField = value;
            }
        }

        [DataMemberAttribute()]
        public double RARDeckNotUsed
        {
            get
            {
                return this.RARDeckNotUsedField;
            }
            set
            {
                this.RARDeckNotUsedField = value;
            }
        }

        [DataMemberAttribute()]
        public double RARDeckUsed
        {
            get
            {
                return this.RARDeckUsedField;
            }
            set
            {
                this.RARDeckUsedField = value;
            }
        }

        [DataMemberAttribute()]
        public double RAROverhang
        {
            get
            {
                return this.RAROverhangField;
            }
            set
            {
                this.RAROverhangField = value;
            }
        }

        [DataMemberAttribute()]
        public int RegGrossVehWeight
        {
            get
            {
                return this.RegGrossVehWeightField;
            }
            set
            {
                this.RegGrossVehWeightField = value;
            }
        }

        [DataMemberAttribute()]
        public int SeqNo
        {
            get
            {
                return this.SeqNoField;
            }
            set
            {
                this.SeqNoField = value;
            }
        }

        [DataMemberAttribute()]
        public string SerialNo
        {
            get
            {
                return this.SerialNoField;
            }
            set
            {
                this.SerialNoField = value;
            }
        }

        [DataMemberAttribute()]
        public string SpecialWgtF
        {
            get
            {
                return this.SpecialWgtFField;
            }
            set
            {
                this.SpecialWgtFField = value;
            }
        }

        [DataMemberAttribute()]
        public string TireRating
        {
            get
            {
                return this.TireRatingField;
            }
            set
            {
                this.TireRatingField = value;
            }
        }

        [DataMemberAttribute()]
        public string TireWidth
        {
            get
            {
                return this.TireWidthField;
            }
            set
            {
                this.TireWidthField = value;
            }
        }

        [DataMemberAttribute()]
        public double TotalAxleSpacing
        {
            get
            {
                return this.TotalAxleSpacingField;
            }
            set
            {
                this.TotalAxleSpacingField = value;
            }
        }

        [DataMemberAttribute()]
        public decimal TrailerLength
        {
            get
            {
                return this.TrailerLengthField;
            }
            set
            {
                this.TrailerLengthField = value;
            }
        }

        [DataMemberAttribute()]
        public decimal TrailerWidth
        {
            get
            {
                return this.TrailerWidthField;
            }
            set
            {
                this.TrailerWidthField = value;
            }
        }

        [DataMemberAttribute()]
        public string UnitNbrGroup
        {
            get
            {
                return this.UnitNbrGroupField;
            }
            set
            {
                this.UnitNbrGroupField = value;
            }
        }

        [DataMemberAttribute()]
        public string VceAnPermitNbr
        {
            get
            {
                return this.VceAnPermitNbrField;
            }
            set
            {
                this.VceAnPermitNbrField = value;
            }
        }

        [DataMemberAttribute()]
        public string VceFileNbr
        {
            get
            {
                return this.VceFileNbrField;
            }
            set
            {
                this.VceFileNbrField = value;
            }
        }

        [DataMemberAttribute()]
        public string VceWeightType
        {
            get
            {
                return this.VceWeightTypeField;
            }
            set
            {
                this.VceWeightTypeField = value;
            }
        }

        [DataMemberAttribute()]
        public decimal VehLength
        {
            get
            {
                return this.VehLengthField;
            }
            set
            {
                this.VehLengthField = value;
            }
        }

        [DataMemberAttribute()]
        public string VehicleUnitNo
        {
            get
            {
                return this.VehicleUnitNoField;
            }
            set
            {
                this.VehicleUnitNoField = value;
            }
        }

        [DataMemberAttribute()]
        public string VinGroup
        {
            get
            {
                return this.VinGroupField;
            }
            set
            {
                this.VinGroupField = value;
            }
        }

        [DataMemberAttribute()]
        public string comment
        {
            get
            {
                return this.commentField;
            }
            set
            {
                this.commentField = value;
            }
        }

        [DataMemberAttribute()]
        public string houseMoveLicNbr
        {
            get
            {
                return this.houseMoveLicNbrField;
            }
            set
            {
                this.houseMoveLicNbrField = value;
            }
        }

        [DataMemberAttribute()]
        public string houseMoverLicNbr
        {
            get
            {
                return this.houseMoverLicNbrField;
            }
            set
            {
                this.houseMoverLicNbrField = value;
            }
        }

        public McsPermitOdowLoadDimDto convertToAspx(Utility.Standard.Dto.OO.McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto1)
        {
            McsPermitOdowLoadDimDto ret = null;

            if (mcsPermitOdowLoadDimDto1 != null)
            {
                ret = new McsPermitOdowLoadDimDto();

                ret.Axles = mcsPermitOdowLoadDimDto1.Axles;
                ret.AxleSpacing = mcsPermitOdowLoadDimDto1.AxleSpacing;
                ret.AxleWeight = mcsPermitOdowLoadDimDto1.AxleWeight;
                ret.Comment = mcsPermitOdowLoadDimDto1.Comment;
                ret.FNTDeckNotUsed = mcsPermitOdowLoadDimDto1.FNTDeckNotUsed;
                ret.FNTDeckUsed = mcsPermitOdowLoadDimDto1.FNTDeckUsed;
                ret.FNTOverhang = mcsPermitOdowLoadDimDto1.FNTOverhang;
                ret.GroupWeight = mcsPermitOdowLoadDimDto1.GroupWeight;
                ret.HouseMoveLicNbr = mcsPermitOdowLoadDimDto1.HouseMoveLicNbr;
                ret.HouseMoverLicNbr = mcsPermitOdowLoadDimDto1.HouseMoverLicNbr;
                ret.LastUpdTs = mcsPermitOdowLoadDimDto1.LastUpdTs;
                ret.LastUpdUserId = mcsPermitOdowLoadDimDto1.LastUpdUserId;
                ret.LoadCode = mcsPermitOdowLoadDimDto1.LoadCode;
                ret.LoadHeight = mcsPermitOdowLoadDimDto1.LoadHeight;
                ret.LoadLength = mcsPermitOdowLoadDimDto1.LoadLength;
                ret.LoadMfg = mcsPermitOdowLoadDimDto1.LoadMfg;
                ret.LoadUID = mcsPermitOdowLoadDimDto1.LoadUID;
                ret.LoadWidth = mcsPermitOdowLoadDimDto1.LoadWidth;
                ret.OtherLoadType = mcsPermitOdowLoadDimDto1.OtherLoadType;
                ret.RARDeckNotUsed = mcsPermitOdowLoadDimDto1.RARDeckNotUsed;
                ret.RARDeckUsed = mcsPermitOdowLoadDimDto1.RARDeckUsed;
                ret.RAROverhang = mcsPermitOdowLoadDimDto1.RAROverhang;
                ret.SerialNo = mcsPermitOdowLoadDimDto1.SerialNo;
                ret.TotalAxleSpacing = mcsPermitOdowLoadDimDto1.TotalAxleSpacing;
                ret.NoOfTires = mcsPermitOdowLoadDimDto1.NoOfTires;
                ret.TireWidth = mcsPermitOdowLoadDimDto1.TireWidth;
                ret.TireRating = mcsPermitOdowLoadDimDto1.TireRating;
                ret.OfficeId = mcsPermitOdowLoadDimDto1.OfficeId;

                ret.AxleUid = mcsPermitOdowLoadDimDto1.AxleUid;
                ret.LoadChartUid = mcsPermitOdowLoadDimDto1.LoadChartUid;
                ret.SpecialWgtF = mcsPermitOdowLoadDimDto1.SpecialWgtF;
                ret.CarrriersIdentification = mcsPermitOdowLoadDimDto1.CarrriersIdentification;
                ret.VceFileNbr = mcsPermitOdowLoadDimDto1.VceFileNbr;
                ret.UnitNbrGroup = mcsPermitOdowLoadDimDto1.UnitNbrGroup;
                ret.VinGroup = mcsPermitOdowLoadDimDto1.VinGroup;
                ret.PlateNbrGroup = mcsPermitOdowLoadDimDto1.PlateNbrGroup;
                ret.Make = mcsPermitOdowLoadDimDto1.Make;
                ret.ModelNbr = mcsPermitOdowLoadDimDto1.ModelNbr;
                ret.VceAnPermitNbr = mcsPermitOdowLoadDimDto1.VceAnPermitNbr;
                ret.LdDesc = mcsPermitOdowLoadDimDto1.LdDesc;
                ret.VehLength = mcsPermitOdowLoadDimDto1.VehLength;
                ret.TrailerWidth = mcsPermitOdowLoadDimDto1.TrailerWidth;
                ret.TrailerLength = mcsPermitOdowLoadDimDto1.TrailerLength;
                ret.LdWeigth = mcsPermitOdowLoadDimDto1.LdWeigth;
                ret.MfgRating = mcsPermitOdowLoadDimDto1.MfgRating;
                ret.BillLadingNbr = mcsPermitOdowLoadDimDto1.BillLadingNbr;
                ret.GrossWeightHtaF = mcsPermitOdowLoadDimDto1.GrossWeightHtaF;
                ret.RegGrossVehWeight = mcsPermitOdowLoadDimDto1.RegGrossVehWeight;
                ret.OverAllLength = mcsPermitOdowLoadDimDto1.OverAllLength;
                ret.OverAllWidth = mcsPermitOdowLoadDimDto1.OverAllWidth;
                ret.OverAllHeight = mcsPermitOdowLoadDimDto1.OverAllHeight;
                ret.DisassembleLoadF = mcsPermitOdowLoadDimDto1.DisassembleLoadF;
                ret.ElreriaCarrierF = mcsPermitOdowLoadDimDto1.ElreriaCarrierF;
                ret.IrpApportionedCabcardF = mcsPermitOdowLoadDimDto1.IrpApportionedCabcardF;
                ret.VceWeightType = mcsPermitOdowLoadDimDto1.VceWeightType;
                ret.CodeType = mcsPermitOdowLoadDimDto1.CodeType;
                ret.BoomF = mcsPermitOdowLoadDimDto1.BoomF;
                ret.CounterWgtF = mcsPermitOdowLoadDimDto1.CounterWgtF;
                ret.OutTriggerF = mcsPermitOdowLoadDimDto1.OutTriggerF;
                ret.AuxillaryWinchF = mcsPermitOdowLoadDimDto1.AuxillaryWinchF;
                ret.BoomScopedF = mcsPermitOdowLoadDimDto1.BoomScopedF;
                ret.BoomScoped = mcsPermitOdowLoadDimDto1.BoomScoped;
                ret.CraneWgtF = mcsPermitOdowLoadDimDto1.CraneWgtF;
                ret.CraneWgtLoc = mcsPermitOdowLoadDimDto1.CraneWgtLoc;
                ret.CraneWgtDate = mcsPermitOdowLoadDimDto1.CraneWgtDate;
                ret.NbrOfAxlePwrUnit = mcsPermitOdowLoadDimDto1.NbrOfAxlePwrUnit;
            }

            return ret;
        }

        public Utility.Standard.Dto.OO.McsPermitOdowLoadDimDto convertToCore(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto1)
        {
            Utility.Standard.Dto.OO.McsPermitOdowLoadDimDto ret = null;

            if (mcsPermitOdowLoadDimDto1 != null)
            {
                ret = new Utility.Standard.Dto.OO.McsPermitOdowLoadDimDto();

                ret.Axles = mcsPermitOdowLoadDimDto1.Axles;
                ret.AxleSpacing = mcsPermitOdowLoadDimDto1.AxleSpacing;
                ret.AxleWeight = mcsPermitOdowLoadDimDto1.AxleWeight;
                ret.Comment = mcsPermitOdowLoadDimDto1.Comment;
                ret.FNTDeckNotUsed = mcsPermitOdowLoadDimDto1.FNTDeckNotUsed;
                ret.FNTDeckUsed = mcsPermitOdowLoadDimDto1.FNTDeckUsed;
                ret.FNTOverhang = mcsPermitOdowLoadDimDto1.FNTOverhang;
                ret.GroupWeight = mcsPermitOdowLoadDimDto1.GroupWeight;
                ret.HouseMoveLicNbr = mcsPermitOdowLoadDimDto1.HouseMoveLicNbr;
                ret.HouseMoverLicNbr = mcsPermitOdowLoadDimDto1.HouseMoverLicNbr;
                ret.LastUpdTs = mcsPermitOdowLoadDimDto1.LastUpdTs;
                ret.LastUpdUserId = mcsPermitOdowLoadDimDto1.LastUpdUserId;
                ret.LoadCode = mcsPermitOdowLoadDimDto1.LoadCode;
                ret.LoadHeight = mcsPermitOdowLoadDimDto1.LoadHeight;
                ret.LoadLength = mcsPermitOdowLoadDimDto1.LoadLength;
                ret.LoadMfg = mcsPermitOdowLoadDimDto1.LoadMfg;
                ret.LoadUID = mcsPermitOdowLoadDimDto1.LoadUID;
                ret.LoadWidth = mcsPermitOdowLoadDimDto1.LoadWidth;
                ret.OtherLoadType = mcsPermitOdowLoadDimDto1.OtherLoadType;
                ret.RARDeckNotUsed = mcsPermitOdowLoadDimDto1.RARDeckNotUsed;
                ret.RARDeckUsed = mcsPermitOdowLoadDimDto1.RARDeckUsed;
                ret.RAROverhang = mcsPermitOdowLoadDimDto1.RAROverhang;
                ret.SerialNo = mcsPermitOdowLoadDimDto1.SerialNo;
                ret.TotalAxleSpacing = mcsPermitOdowLoadDimDto1.TotalAxleSpacing;
                ret.NoOfTires = mcsPermitOdowLoadDimDto1.NoOfTires;
                ret.TireWidth = mcsPermitOdowLoadDimDto1.TireWidth;
                ret.TireRating = mcsPermitOdowLoadDimDto1.TireRating;
                ret.OfficeId = mcsPermitOdowLoadDimDto1.OfficeId;

                ret.AxleUid = mcsPermitOdowLoadDimDto1.AxleUid;
                ret.LoadChartUid = mcsPermitOdowLoadDimDto1.LoadChartUid;
                ret.SpecialWgtF = mcsPermitOdowLoadDimDto1.SpecialWgtF;
                ret.CarrriersIdentification = mcsPermitOdowLoadDimDto1.CarrriersIdentification;
                ret.VceFileNbr = mcsPermitOdowLoadDimDto1.VceFileNbr;
                ret.UnitNbrGroup = mcsPermitOdowLoadDimDto1.UnitNbrGroup;
                ret.VinGroup = mcsPermitOdowLoadDimDto1.VinGroup;
                ret.PlateNbrGroup = mcsPermitOdowLoadDimDto1.PlateNbrGroup;
                ret.Make = mcsPermitOdowLoadDimDto1.Make;
                ret.ModelNbr = mcsPermitOdowLoadDimDto1.ModelNbr;
                ret.VceAnPermitNbr = mcsPermitOdowLoadDimDto1.VceAnPermitNbr;
                ret.LdDesc = mcsPermitOdowLoadDimDto1.LdDesc;
                ret.VehLength = mcsPermitOdowLoadDimDto1.VehLength;
                ret.TrailerWidth = mcsPermitOdowLoadDimDto1.TrailerWidth;
                ret.TrailerLength = mcsPermitOdowLoadDimDto1.TrailerLength;
                ret.LdWeigth = mcsPermitOdowLoadDimDto1.LdWeigth;
                ret.MfgRating = mcsPermitOdowLoadDimDto1.MfgRating;
                ret.BillLadingNbr = mcsPermitOdowLoadDimDto1.BillLadingNbr;
                ret.GrossWeightHtaF = mcsPermitOdowLoadDimDto1.GrossWeightHtaF;
                ret.RegGrossVehWeight = mcsPermitOdowLoadDimDto1.RegGrossVehWeight;
                ret.OverAllLength = mcsPermitOdowLoadDimDto1.OverAllLength;
                ret.OverAllWidth = mcsPermitOdowLoadDimDto1.OverAllWidth;
                ret.OverAllHeight = mcsPermitOdowLoadDimDto1.OverAllHeight;
                ret.DisassembleLoadF = mcsPermitOdowLoadDimDto1.DisassembleLoadF;
                ret.ElreriaCarrierF = mcsPermitOdowLoadDimDto1.ElreriaCarrierF;
                ret.IrpApportionedCabcardF = mcsPermitOdowLoadDimDto1.IrpApportionedCabcardF;
                ret.VceWeightType = mcsPermitOdowLoadDimDto1.VceWeightType;
                ret.CodeType = mcsPermitOdowLoadDimDto1.CodeType;
                ret.BoomF = mcsPermitOdowLoadDimDto1.BoomF;
                ret.CounterWgtF = mcsPermitOdowLoadDimDto1.CounterWgtF;
                ret.OutTriggerF = mcsPermitOdowLoadDimDto1.OutTriggerF;
                ret.AuxillaryWinchF = mcsPermitOdowLoadDimDto1.AuxillaryWinchF;
                ret.BoomScopedF = mcsPermitOdowLoadDimDto1.BoomScopedF;
                ret.BoomScoped = mcsPermitOdowLoadDimDto1.BoomScoped;
                ret.CraneWgtF = mcsPermitOdowLoadDimDto1.CraneWgtF;
                ret.CraneWgtLoc = mcsPermitOdowLoadDimDto1.CraneWgtLoc;
                ret.CraneWgtDate = mcsPermitOdowLoadDimDto1.CraneWgtDate;
                ret.NbrOfAxlePwrUnit = mcsPermitOdowLoadDimDto1.NbrOfAxlePwrUnit;
            }

            return ret;
        }
    }
}
