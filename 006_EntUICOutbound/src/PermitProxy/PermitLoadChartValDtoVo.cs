namespace PermitProxy {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "PermitLoadChartValDtoVo", Namespace = "http://schemas.datacontract.org/2004/07/GenUtil.Dto.OO.Vo")]
    public class PermitLoadChartValDtoVo : PermitProxy.McsPermitLoadChartValDto {
        
        private string ALoadTypeField;
        
        private string AllwAutoIssuanceField;
        
        private bool ChkDeleteField;
        
        private string EquipTypeField;
        
        private string LoadCategoryField;
        
        private string LoadCategoryEnField;
        
        private string LoadCategoryFrField;
        
        private string LoadSubCategoryField;
        
        private string SpcWgtNbrField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ALoadType {
            get {
                return this.ALoadTypeField;
            }
            set {
                this.ALoadTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AllwAutoIssuance {
            get {
                return this.AllwAutoIssuanceField;
            }
            set {
                this.AllwAutoIssuanceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ChkDelete {
            get {
                return this.ChkDeleteField;
            }
            set {
                this.ChkDeleteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EquipType {
            get {
                return this.EquipTypeField;
            }
            set {
                this.EquipTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoadCategory {
            get {
                return this.LoadCategoryField;
            }
            set {
                this.LoadCategoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoadCategoryEn {
            get {
                return this.LoadCategoryEnField;
            }
            set {
                this.LoadCategoryEnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoadCategoryFr {
            get {
                return this.LoadCategoryFrField;
            }
            set {
                this.LoadCategoryFrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoadSubCategory {
            get {
                return this.LoadSubCategoryField;
            }
            set {
                this.LoadSubCategoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SpcWgtNbr {
            get {
                return this.SpcWgtNbrField;
            }
            set {
                this.SpcWgtNbrField = value;
            }
        }

        public PermitLoadChartValDtoVo convertToAspx(Utility.Standard.Dto.OO.Vo.PermitLoadChartValDtoVo mcsPermitLoadChartVal)
        {
            PermitLoadChartValDtoVo permitLoadChartVal = null;

            if (mcsPermitLoadChartVal != null)
            {
                permitLoadChartVal = new PermitLoadChartValDtoVo();

                permitLoadChartVal.AllwdHeight = mcsPermitLoadChartVal.AllwdHeight;
                permitLoadChartVal.AllwdLength = mcsPermitLoadChartVal.AllwdLength;

                permitLoadChartVal.AllwdWidthMultiLane = mcsPermitLoadChartVal.AllwdWidthMultiLane;
                permitLoadChartVal.AllwdWidthTwoLane = mcsPermitLoadChartVal.AllwdWidthTwoLane;
                permitLoadChartVal.HeightHtaOnly = mcsPermitLoadChartVal.HeightHtaOnly;
                permitLoadChartVal.LastUpdTs = mcsPermitLoadChartVal.LastUpdTs;
                permitLoadChartVal.LastUpdUserid = mcsPermitLoadChartVal.LastUpdUserid;
                permitLoadChartVal.LengthHtaOnly = mcsPermitLoadChartVal.LengthHtaOnly;
                permitLoadChartVal.LoadChartUid = mcsPermitLoadChartVal.LoadChartUid;
                permitLoadChartVal.LoadId = mcsPermitLoadChartVal.LoadId;
                permitLoadChartVal.OfficeId = mcsPermitLoadChartVal.OfficeId;
                permitLoadChartVal.OtherLdCat = mcsPermitLoadChartVal.OtherLdCat;
                permitLoadChartVal.WeightHtaOnly = mcsPermitLoadChartVal.WeightHtaOnly;
                permitLoadChartVal.WeightSpcOnly = mcsPermitLoadChartVal.WeightSpcOnly;
                permitLoadChartVal.WeightStdOnly = mcsPermitLoadChartVal.WeightStdOnly;
                permitLoadChartVal.WidthHtaOnly = mcsPermitLoadChartVal.WidthHtaOnly;

                permitLoadChartVal.Make = mcsPermitLoadChartVal.Make;
                permitLoadChartVal.ModelNbr = mcsPermitLoadChartVal.ModelNbr;
                permitLoadChartVal.SerialNbr = mcsPermitLoadChartVal.SerialNbr;
                permitLoadChartVal.UnitNbr = mcsPermitLoadChartVal.UnitNbr;
                permitLoadChartVal.Vin = mcsPermitLoadChartVal.Vin;
                permitLoadChartVal.NbrOfAxle = mcsPermitLoadChartVal.NbrOfAxle;
                permitLoadChartVal.RearOverhang = mcsPermitLoadChartVal.RearOverhang;
                permitLoadChartVal.LoadType = mcsPermitLoadChartVal.LoadType;
                permitLoadChartVal.LoadTypeQuantity = mcsPermitLoadChartVal.LoadTypeQuantity;

                permitLoadChartVal.VehicleType = mcsPermitLoadChartVal.VehicleType;
                permitLoadChartVal.AxleUid = mcsPermitLoadChartVal.AxleUid;
                permitLoadChartVal.VceFileNbr = mcsPermitLoadChartVal.VceFileNbr;
                permitLoadChartVal.VceWeightType = mcsPermitLoadChartVal.VceWeightType;
                permitLoadChartVal.AuthorizingLoadDescE = mcsPermitLoadChartVal.AuthorizingLoadDescE;
                permitLoadChartVal.AuthorizingLoadDescF = mcsPermitLoadChartVal.AuthorizingLoadDescF;
                permitLoadChartVal.NbrOfAxlePwrUnit = mcsPermitLoadChartVal.NbrOfAxlePwrUnit;
                permitLoadChartVal.NbrOfAxleBoomDly = mcsPermitLoadChartVal.NbrOfAxleBoomDly;
            }
            return permitLoadChartVal;
        }

        public Utility.Standard.Dto.OO.Vo.PermitLoadChartValDtoVo[] convertToCore(PermitLoadChartValDtoVo[] mcsPermitLoadChartVal)
        {
            System.Collections.Generic.List<Utility.Standard.Dto.OO.Vo.PermitLoadChartValDtoVo> permitLoadChartVals =
                new System.Collections.Generic.List<Utility.Standard.Dto.OO.Vo.PermitLoadChartValDtoVo>();

            Utility.Standard.Dto.OO.Vo.PermitLoadChartValDtoVo permitLoadChartVal = null;

            foreach (PermitLoadChartValDtoVo permitLoadChartValDtoVo in mcsPermitLoadChartVal)
            {
                permitLoadChartVal = null;
                if (permitLoadChartValDtoVo != null)
                {
                    permitLoadChartVal = new Utility.Standard.Dto.OO.Vo.PermitLoadChartValDtoVo();

                    permitLoadChartVal.AllwdHeight = permitLoadChartValDtoVo.AllwdHeight;
                    permitLoadChartVal.AllwdLength = permitLoadChartValDtoVo.AllwdLength;

                    permitLoadChartVal.AllwdWidthMultiLane = permitLoadChartValDtoVo.AllwdWidthMultiLane;
                    permitLoadChartVal.AllwdWidthTwoLane = permitLoadChartValDtoVo.AllwdWidthTwoLane;
                    permitLoadChartVal.HeightHtaOnly = permitLoadChartValDtoVo.HeightHtaOnly;
                    permitLoadChartVal.LastUpdTs = permitLoadChartValDtoVo.LastUpdTs;
                    permitLoadChartVal.LastUpdUserid = permitLoadChartValDtoVo.LastUpdUserid;
                    permitLoadChartVal.LengthHtaOnly = permitLoadChartValDtoVo.LengthHtaOnly;
                    permitLoadChartVal.LoadChartUid = permitLoadChartValDtoVo.LoadChartUid;
                    permitLoadChartVal.LoadId = permitLoadChartValDtoVo.LoadId;
                    permitLoadChartVal.OfficeId = permitLoadChartValDtoVo.OfficeId;
                    permitLoadChartVal.OtherLdCat = permitLoadChartValDtoVo.OtherLdCat;
                    permitLoadChartVal.WeightHtaOnly = permitLoadChartValDtoVo.WeightHtaOnly;
                    permitLoadChartVal.WeightSpcOnly = permitLoadChartValDtoVo.WeightSpcOnly;
                    permitLoadChartVal.WeightStdOnly = permitLoadChartValDtoVo.WeightStdOnly;
                    permitLoadChartVal.WidthHtaOnly = permitLoadChartValDtoVo.WidthHtaOnly;

                    permitLoadChartVal.Make = permitLoadChartValDtoVo.Make;
                    permitLoadChartVal.ModelNbr = permitLoadChartValDtoVo.ModelNbr;
                    permitLoadChartVal.SerialNbr = permitLoadChartValDtoVo.SerialNbr;
                    permitLoadChartVal.UnitNbr = permitLoadChartValDtoVo.UnitNbr;
                    permitLoadChartVal.Vin = permitLoadChartValDtoVo.Vin;
                    permitLoadChartVal.NbrOfAxle = permitLoadChartValDtoVo.NbrOfAxle;
                    permitLoadChartVal.RearOverhang = permitLoadChartValDtoVo.RearOverhang;
                    permitLoadChartVal.LoadType = permitLoadChartValDtoVo.LoadType;
                    permitLoadChartVal.LoadTypeQuantity = permitLoadChartValDtoVo.LoadTypeQuantity;
                    permitLoadChartVal.VehicleType = permitLoadChartValDtoVo.VehicleType;

                    permitLoadChartVal.AxleUid = permitLoadChartValDtoVo.AxleUid;
                    permitLoadChartVal.VceFileNbr = permitLoadChartValDtoVo.VceFileNbr;
                    permitLoadChartVal.VceWeightType = permitLoadChartValDtoVo.VceWeightType;
                    permitLoadChartVal.AuthorizingLoadDescE = permitLoadChartValDtoVo.AuthorizingLoadDescE;
                    permitLoadChartVal.AuthorizingLoadDescF = permitLoadChartValDtoVo.AuthorizingLoadDescF;
                    permitLoadChartVal.NbrOfAxlePwrUnit = permitLoadChartValDtoVo.NbrOfAxlePwrUnit;
                    permitLoadChartVal.NbrOfAxleBoomDly = permitLoadChartValDtoVo.NbrOfAxleBoomDly;
                }

                permitLoadChartVals.Add(permitLoadChartVal);
            }

            return permitLoadChartVals.ToArray();
        }
    }
}
