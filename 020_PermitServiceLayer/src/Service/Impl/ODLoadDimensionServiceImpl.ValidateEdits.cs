/*
 * Validates the load-dimension page by turning page data into named rule parameters, running rule
 * checks over them, and sorting failures into the hard-stop, overridable and warning collections
 * the caller passes in. The permit-definition property read near the start picks one of four
 * branches: OPT-1, OPT-2, OPT-3 or, failing those, the VCE permit-category branch. Each branch
 * fills the static parameters from getStaticParameters with values from the page DTO, the
 * axle-weight rows or the load chart rows. The parameters first go to validateEdits; then
 * bridge-formula parameters are added and, for one permit subtype, rule sets 126 to 132 run per
 * axle summary and axle group entry. Finally, the permit's own page rule sets are evaluated, plus
 * 120 or 121 under OPT-1.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using System.Text;
using GenServiceLayer.service;
using static PermitGenUtil.Util.SpecConditionConstants.XmlValidation;
using PermitGenUtil.Util;
using PermitServiceLayer.Service;
using static GenUtil.Util.OO.ODOWConstants;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODLoadDimensionServiceImpl : ODLoadDimensionService
    {
        /// <summary>
        /// Entry point for all page edits; it returns nothing and reports only by adding to
        /// appErrorsHardStop, overridableerrors and appErrorsWarning. axleNbr must be 1 or 2 for
        /// the axle label and for the override handling of rule 99 to apply, and hdfTotalReqWeight1
        /// and hdfTotalReqWeight2 are read only in that case. Both must be non-null when they are
        /// reached.
        /// </summary>
        public void validateEditsForLoadDimensionPage(AppErrors appErrorsHardStop, AppErrors appErrorsWarning,
            SessionContext context, int axleNbr, AppErrors overridableerrors, string VCENo, string GrossWeightHtaF,
            McsPermitOdowLoadDimDto odLoadDimensionDto, List<PermitRuleParamVo> PermitRuleParamVoListForSpcField,
            List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos, List<PermitLoadChartValDtoVo> PermitLoadChartValDtoVos,
            int NoOfAxlesPowerUnit, string NoOfItems, string hdfTotalReqWeight1, string hdfTotalReqWeight2,
            ODSupplementDto odSupplementDto)
        {


            // Loads text resources from the App_GlobalResources assembly; here they are used only
            // to build the axle description label, and Assembly.Load throws if that assembly
            // cannot be found.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Resources.Text", System.Reflection.Assembly.Load("App_GlobalResources"));

            SpecialConditionService spcService = odowServiceLocator.GetSpecialConditionService();




            string permitAcctNbr = context.getPermitAccountNo().ToString();

            string itemTypeCd = context.PermitCd.ToString();
            string fileCcYr = context.PermitCcYy.ToString();
            string fileMoNbr = context.PermitMm.ToString();

            int permitSupSeqNo = context.PermitSupSeqNo;

            int supplementNbr = context.getSupplementNbr();

            bool VCEApplied = false;
            int cumulativeReqWeight = 0;
            int cumulativeReqWeightReduced = 0;

            PermitRuleParamVo validateVCEApplyParam = new PermitRuleParamVo
            {
                DataType = "TEXT",
                ParamName = "SHOULD VALIDATE",
                ParamValue = "N"
            };
            // The string read here drives every branch below: "OPT-1", "OPT-2" and "OPT-3" each
            // fill parameters differently, and any other value falls through to the VCE category
            // branch or to no parameter filling at all.
            string VCEApplicableInloadDimension = odowServiceLocator.getCdPermitDefinitionService()
                .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 153, context.PermitSeqNbr)
                .PropertyValue;
            // Counts load chart rows whose WeightSpcOnly is exactly "Y"; under OPT-2 any count
            // above zero makes SPECIAL WEIGHT REQUESTED "Y".
            int SpecialWeightReq = PermitLoadChartValDtoVos.Where(a => a.WeightSpcOnly == "Y").Count();
            string axleDescription = string.Empty;

            // For OPT-2 and OPT-3 only, the VCE apply flag becomes "Y" when there is at least one
            // axle row, and axleDescription gets a label followed by " : ". For every other option
            // axleDescription stays empty, so {0} in rule messages formats to nothing.
            if (
                StringUtil.equalsIgnoreCaseOr(VCEApplicableInloadDimension, new string[] { "OPT-2", "OPT-3" })
            )
            {
                validateVCEApplyParam.ParamValue = PermitAxleWgtDtoVos.Count > 0 ? "Y" : "N";
                if (axleNbr == 1)
                {
                    axleDescription = rm.GetString("lblAxleDescription1") + " : ";
                }
                else
                {
                    axleDescription = rm.GetString("lblAxleDescription2") + " : ";
                }
            }

            // The combined parameter list starts with the special-field parameters; static, screen
            // and bridge-formula parameters are appended after it, in that order.
            List<PermitRuleParamVo> permitRuleParamVos = new List<PermitRuleParamVo>();
            permitRuleParamVos.AddRange(PermitRuleParamVoListForSpcField);

            List<PermitRuleParamVo> staticParameters = spcService.getStaticParameters(context, odSupplementDto);

            // OPT-2: load-chart maxima and summed axle weights feed the static parameters, and for
            // crane or road-building loads the weight totals are checked by validateWeightVCE
            // instead of by the rules.
            if (StringUtil.equalsIgnoreCase(VCEApplicableInloadDimension, "OPT-2"))
            {
                
                // VCEApplied is true when any load chart row's category, trimmed and upper-cased,
                // is MOBILE CRANES or ROAD BUILDING MACHINES. Only this branch can set it, and it
                // later also keeps rule 99 from becoming an overridable error.
                VCEApplied = PermitLoadChartValDtoVos.Where(a => a.LoadCategory.Trim().ToUpper() == "MOBILE CRANES" ||
                                     a.LoadCategory.Trim().ToUpper() == "ROAD BUILDING MACHINES").Count() > 0;
                if (PermitAxleWgtDtoVos.Count > 0)
                {
                    // A per-axle value of -1 is counted as 0 in the sum, so requested weights of
                    // 12000, -1 and 9000 give a total of 21000; the reduced-load total is built
                    // the same way.
                    cumulativeReqWeight = PermitAxleWgtDtoVos.
                                                Select(a => a.ReqWgtPerAxle.Equals(-1) ? 0 : a.ReqWgtPerAxle).Sum();

                    cumulativeReqWeightReduced = PermitAxleWgtDtoVos.
                                                Select(a => a.ReducedLoad.Equals(-1) ? 0 : a.ReducedLoad).Sum();
                }
                // PermitRuleParamVo is a reference type (the foreach variable is assigned to), so
                // each assignment in this loop changes the object held in staticParameters.
                foreach (PermitRuleParamVo ruleParamVo in staticParameters)
                {

                    if (ruleParamVo.ParamName == "SPECIAL WEIGHT REQUESTED")
                    {
                        if (SpecialWeightReq > 0)
                        {
                            ruleParamVo.ParamValue = "Y";
                        }
                        else
                        {
                            ruleParamVo.ParamValue = "N";
                        }
                    }
                    else if (ruleParamVo.ParamName == "OVER ALL LENGTH")
                    {

                        // Overall length is the largest AllwdLength over the load chart rows; Max
                        // needs at least one row.
                        ruleParamVo.ParamValue = (PermitLoadChartValDtoVos.
                                                Select(a => a.AllwdLength).Max()).ToString();
                    }
                    else if (ruleParamVo.ParamName == "TOTAL WEIGHT REQUESTED")
                    {
                        // The parameter is set to "0" first, so that when validateWeightVCE checks
                        // the total directly, the rules see no requested weight and do not report
                        // it a second time.
                        ruleParamVo.ParamValue = "0";
                        if (VCEApplied)
                        {
                            validateWeightVCE(cumulativeReqWeight, appErrorsHardStop,
                                axleDescription, GrossWeightHtaF);
                        }
                        else
                        {
                            ruleParamVo.ParamValue = cumulativeReqWeight.ToString();
                        }

                    }
                    else if (ruleParamVo.ParamName == "TOTAL WEIGHT REQUESTED REDUCED")
                    {
                        ruleParamVo.ParamValue = "0";
                        if (VCEApplied)
                        {
                            validateWeightVCE(cumulativeReqWeightReduced, appErrorsHardStop,
                                axleDescription, GrossWeightHtaF);
                        }
                        else
                        {
                            ruleParamVo.ParamValue = cumulativeReqWeightReduced.ToString();
                        }

                    }
                    else if (ruleParamVo.ParamName == "REAR OVERHANG")
                    {
                        

                        // Rear overhang is the largest RearOverhang among the load chart rows, not
                        // a value typed on the page.
                        ruleParamVo.ParamValue = (PermitLoadChartValDtoVos.
                                                Select(a => a.RearOverhang).Max()).ToString();
                    }
                    else if (ruleParamVo.ParamName == "REGISTERED GROSS VEHICLE WEIGHT")
                    {

                        ruleParamVo.ParamValue = odLoadDimensionDto.RegGrossVehWeight.ToString();
                    }
                    else if (ruleParamVo.ParamName == "ELRERIA CARRIER")
                    {
                        ruleParamVo.ParamValue = odLoadDimensionDto.ElreriaCarrierF;
                    }
                    else if (ruleParamVo.ParamName == "IS ELRERIA IRP APPORTIONED CABCARD")
                    {
                        ruleParamVo.ParamValue = odLoadDimensionDto.IrpApportionedCabcardF;
                    }
                }
            }
            else if (StringUtil.equalsIgnoreCase(VCEApplicableInloadDimension, "OPT-1"))
            {
                // OPT-1: page dimensions from the DTO are copied into the static parameters, with
                // an extra HTA_WEIGHT decimal parameter taken from settings.
                PermitRuleParamVo permitRuleParamVo = new PermitRuleParamVo();
                permitRuleParamVo.DataType = "DECIMAL";
                permitRuleParamVo.ParamName = "HTA_WEIGHT";
                permitRuleParamVo.ParamValue = ODOWSettings.HTA_WEIGHT;
                // HTA_WEIGHT is appended before the loop, but no branch below matches its name, so
                // it reaches the rules with the settings value unchanged.
                staticParameters.Add(permitRuleParamVo);
                foreach (PermitRuleParamVo ruleParamVo in staticParameters)
                {
                    if (ruleParamVo.ParamName == "TOTAL WEIGHT REQUESTED")
                    {
                        // Sums the requested axle weights with -1 counted as 0 and turns the total
                        // into a string by concatenating it with an empty string; no axle rows
                        // give "0".
                        ruleParamVo.ParamValue = PermitAxleWgtDtoVos.Select(a => a.ReqWgtPerAxle.Equals(-1) ? 0 : a.ReqWgtPerAxle)
                            .Sum() + string.Empty;
                    }
                    else if (ruleParamVo.ParamName == "VEHICLE LENGTH")
                    {
                        // A blank value falls back to a default. The vehicle and overall length,
                        // width and height parameters default to "0", while the load, trailer,
                        // rating, weight and overhang parameters default to "-1".
                        ruleParamVo.ParamValue = odLoadDimensionDto.VehLength.ToString().Trim() != string.Empty ? odLoadDimensionDto.VehLength.ToString().Trim() : "0";
                    }
                    else if (ruleParamVo.ParamName == "LOAD LENGTH")
                    {
                        ruleParamVo.ParamValue = odLoadDimensionDto.LoadLength.ToString().Trim() != string.Empty ? odLoadDimensionDto.LoadLength.ToString().Trim() : "-1";
                    }
                    else if (ruleParamVo.ParamName == "OVER ALL LENGTH")
                    {
                        ruleParamVo.ParamValue = odLoadDimensionDto.OverAllLength.ToString().Trim() != string.Empty ? odLoadDimensionDto.OverAllLength.ToString().Trim() : "0";
                    }
                    else if (ruleParamVo.ParamName == "TRAILER LENGTH")
                    {
                        ruleParamVo.ParamValue = odLoadDimensionDto.TrailerLength.ToString().Trim() != string.Empty ? odLoadDimensionDto.TrailerLength.ToString().Trim() : "-1";
                    }
                    else if (ruleParamVo.ParamName == "TRAILER WIDTH")
                    {
                        ruleParamVo.ParamValue = odLoadDimensionDto.TrailerWidth.ToString().Trim() != string.Empty ? odLoadDimensionDto.TrailerWidth.ToString().Trim() : "-1";
                    }
                    else if (ruleParamVo.ParamName == "LOAD WIDTH")
                    {
                        ruleParamVo.ParamValue = odLoadDimensionDto.LoadWidth.ToString().Trim() != string.Empty ? odLoadDimensionDto.LoadWidth.ToString().Trim() : "-1";
                    }
                    else if (ruleParamVo.ParamName == "OVER ALL WIDTH")
                    {
                        ruleParamVo.ParamValue = odLoadDimensionDto.OverAllWidth.ToString().Trim() != string.Empty ? odLoadDimensionDto.OverAllWidth.ToString().Trim() : "0";
                    }
                    else if (ruleParamVo.ParamName == "LOAD HEIGHT")
                    {
                        ruleParamVo.ParamValue = odLoadDimensionDto.LoadHeight.ToString().Trim() != string.Empty ? odLoadDimensionDto.LoadHeight.ToString().Trim() : "-1";
                    }
                    else if (ruleParamVo.ParamName == "OVER ALL HEIGHT")
                    {
                        ruleParamVo.ParamValue = odLoadDimensionDto.OverAllHeight.ToString().Trim() != string.Empty ? odLoadDimensionDto.OverAllHeight.ToString().Trim() : "0";
                    }
                    else if (ruleParamVo.ParamName == "MANUFACTURER’S RATED CAPACITY OF TRAILER")
                    {
                        ruleParamVo.ParamValue = odLoadDimensionDto.MfgRating.ToString().Trim() != string.Empty ? odLoadDimensionDto.MfgRating.ToString().Trim() : "-1";
                    }
                    else if (ruleParamVo.ParamName == "LOAD WEIGHT")
                    {
                        ruleParamVo.ParamValue = odLoadDimensionDto.LdWeigth.ToString().Trim() != string.Empty ? odLoadDimensionDto.LdWeigth.ToString().Trim() : "-1";
                    }
                    else if (ruleParamVo.ParamName == "REAR OVERHANG")
                    {
                        ruleParamVo.ParamValue = odLoadDimensionDto.RAROverhang.ToString().Trim() != string.Empty ? odLoadDimensionDto.RAROverhang.ToString().Trim() : "-1";
                    }
                    else if (ruleParamVo.ParamName == "REGISTERED GROSS VEHICLE WEIGHT")
                    {
                        ruleParamVo.ParamValue = odLoadDimensionDto.RegGrossVehWeight.ToString();
                    }
                    else if (ruleParamVo.ParamName == "ELRERIA CARRIER")
                    {
                        ruleParamVo.ParamValue = odLoadDimensionDto.ElreriaCarrierF;
                    }
                    else if (ruleParamVo.ParamName == "IS ELRERIA IRP APPORTIONED CABCARD")
                    {
                        ruleParamVo.ParamValue = odLoadDimensionDto.IrpApportionedCabcardF;
                    }
                    else if (ruleParamVo.ParamName == "DisassembleLoadF")
                    {
                        ruleParamVo.ParamValue = odLoadDimensionDto.DisassembleLoadF;
                    }
                    else if (ruleParamVo.ParamName == "GROSS WEIGHT WITHIN HTA")
                    {
                        ruleParamVo.ParamValue = GrossWeightHtaF;
                    }
                    else if (ruleParamVo.ParamName == "LOAD DESCRIPTION")
                    {
                        ruleParamVo.ParamValue = odLoadDimensionDto.LdDesc;
                    }
                    else if (ruleParamVo.ParamName == "IS_TRAILER_EXIST")
                    {
                        // A trailer is taken to exist when the number of axle rows differs from
                        // the power unit's axle count: 3 power-unit axles with 5 rows give YES,
                        // with 3 rows give NO, and with no rows give NO.
                        if (PermitAxleWgtDtoVos.Count > 0)
                        {
                            ruleParamVo.ParamValue = (NoOfAxlesPowerUnit != PermitAxleWgtDtoVos.Count) ? GenUtil.Util.Constants.YES : GenUtil.Util.Constants.NO;
                        }
                        else
                        {
                            ruleParamVo.ParamValue = GenUtil.Util.Constants.NO;
                        }
                    }
                    else if (ruleParamVo.ParamName == "NBR_OF_ARTICLE")
                    {
                        // A null or blank item count becomes "0", otherwise the trimmed text is
                        // passed on as is.
                        if (NoOfItems != null && NoOfItems.Trim() != string.Empty)
                        {
                            ruleParamVo.ParamValue = NoOfItems.Trim();
                        }
                        else
                        {
                            ruleParamVo.ParamValue = "0";
                        }
                    }
                }
            }
            else if (StringUtil.equalsIgnoreCase(VCEApplicableInloadDimension, "OPT-3"))
            {
                // OPT-3: with no VCE number, the weight totals go to the rules as parameters. With
                // a VCE number, the VCE apply flag is set to NO and validateWeightVCE checks the
                // totals directly, leaving the weight parameters at the values getStaticParameters
                // gave.
                foreach (PermitRuleParamVo ruleParamVo in staticParameters)
                {
                    if (ruleParamVo.ParamName == "TOTAL WEIGHT REQUESTED")
                    {
                        // A null VCENo is not equal to string.Empty, so it takes the
                        // validateWeightVCE path just as a non-empty number does.
                        if (VCENo == string.Empty)
                        {
                            ruleParamVo.ParamValue = PermitAxleWgtDtoVos.Select(a => a.ReqWgtPerAxle.Equals(-1) ? 0 : a.ReqWgtPerAxle)
                                .Sum() + string.Empty;
                        }
                        else
                        {
                            validateVCEApplyParam.ParamValue = GenUtil.Util.Constants.NO;
                            validateWeightVCE(PermitAxleWgtDtoVos.Select(a => a.ReqWgtPerAxle.Equals(-1) ? 0 : a.ReqWgtPerAxle)
                                .Sum(), appErrorsHardStop,
                                axleDescription, GrossWeightHtaF);
                        }
                    }
                    // These checks are separate ifs rather than else-ifs; since a parameter has a
                    // single name, at most one of them matches, so the result is the same.
                    if (ruleParamVo.ParamName == "TOTAL WEIGHT REQUESTED REDUCED")
                    {
                        if (VCENo == string.Empty)
                        {
                            ruleParamVo.ParamValue = PermitAxleWgtDtoVos.Select(a => a.ReducedLoad.Equals(-1) ? 0 : a.ReducedLoad)
                               .Sum() + string.Empty;
                        }
                        else
                        {
                            validateVCEApplyParam.ParamValue = GenUtil.Util.Constants.NO;
                            validateWeightVCE(PermitAxleWgtDtoVos.Select(a => a.ReducedLoad.Equals(-1) ? 0 : a.ReducedLoad)
                                .Sum(), appErrorsHardStop,
                                axleDescription, GrossWeightHtaF);
                        }
                    }
                    if (ruleParamVo.ParamName == "OVER ALL LENGTH")
                    {
                        ruleParamVo.ParamValue = PermitLoadChartValDtoVos.
                                                Select(a => a.AllwdLength).Max().ToString();

                    }

                    if (ruleParamVo.ParamName == "LOAD WIDTH")
                    {
                        // The load width parameter is the larger of the widest two-lane and widest
                        // multi-lane allowance. For example, 4.5 and 5.0 give "5.0"; if the two
                        // maxima are equal, the multi-lane value is used. Both Max calls need at
                        // least one load chart row.
                        decimal allwdWidthTwoLane = PermitLoadChartValDtoVos.Select(a => a.AllwdWidthTwoLane).Max();
                        decimal allwdWidthMultiLane = PermitLoadChartValDtoVos.Select(a => a.AllwdWidthMultiLane).Max();
                        ruleParamVo.ParamValue = allwdWidthTwoLane > allwdWidthMultiLane ? allwdWidthTwoLane.ToString() : allwdWidthMultiLane.ToString();
                    }
                    if (ruleParamVo.ParamName == "OVER ALL HEIGHT")
                    {
                        ruleParamVo.ParamValue = PermitLoadChartValDtoVos
                                                .Select(a => a.AllwdHeight).Max().ToString();

                    }
                    if (ruleParamVo.ParamName == "REAR OVERHANG")
                    {


                        ruleParamVo.ParamValue = (PermitLoadChartValDtoVos.
                                                Select(a => a.RearOverhang).Max()).ToString();
                    }
                }
            }
            else if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
            {
                foreach (PermitRuleParamVo ruleParamVo in staticParameters)
                {


                    // Contains compares each split entry with the permit code exactly, so an entry
                    // only matches when it has no surrounding spaces.
                    if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(context.PermitCd)
                        && ruleParamVo.ParamName == "BOOM SCOPED")
                    {

                        ruleParamVo.ParamValue = odLoadDimensionDto.BoomScoped.ToString().Trim();
                    }
                }
            }

            //edits for page
            permitRuleParamVos.AddRange(staticParameters);
            // Parameters defined for screen 301 are appended last, after the special-field and
            // static parameters.
            permitRuleParamVos.AddRange(odowServiceLocator.getPermitSpecialFieldService().getPermitRuleParamVoByScreen(new List<int> { 301 }));
            int permitDefinitionSeqNbr = odSupplementDto.PermitDefSeqNbr;
            // When the IRP function is "RWC", the definition sequence number comes from the
            // session context instead of the supplement DTO.
            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new String[] { "RWC" }))
            {
                permitDefinitionSeqNbr = context.PermitSeqNbr;
            }
            // validateEdits is given screen 302 and screen list 301 and 302, and it writes into
            // the same three error collections.
            spcService.validateEdits(appErrorsHardStop, overridableerrors, appErrorsWarning, context, permitRuleParamVos, permitDefinitionSeqNbr,
                302
                , new List<int> { 301,
                    302
                }, null, null);
            // The VCE apply flag is added only after validateEdits has run, so only the XML rule
            // sets evaluated below can see it.
            permitRuleParamVos.Add(validateVCEApplyParam);

            //bridge formula calculation
            PermitRuleParamVo permitRuleParamVoAGVWR = new PermitRuleParamVo();
            // AGVWR and NO_OF_AXLE are set once before the rule loops; the other four bridge
            // parameters are rewritten inside the loops for each axle summary or axle group entry.
            permitRuleParamVoAGVWR.ParamName = "AGVWR";
            permitRuleParamVoAGVWR.DataType = "DECIMAL";
            permitRuleParamVoAGVWR.ParamValue = "0";
            PermitRuleParamVo permitRuleParamVoNoOfAxlesX = new PermitRuleParamVo();
            permitRuleParamVoNoOfAxlesX.ParamName = "NO_OF_AXLE";
            permitRuleParamVoNoOfAxlesX.DataType = "DECIMAL";
            permitRuleParamVoNoOfAxlesX.ParamValue = "0";


            //bridge formula ruleset
            PermitRuleParamVo permitRuleParamVoNormalBridgeFactor = new PermitRuleParamVo();
            permitRuleParamVoNormalBridgeFactor.ParamName = "NormalBridgeFactor";
            permitRuleParamVoNormalBridgeFactor.DataType = "DECIMAL";
            permitRuleParamVoNormalBridgeFactor.ParamValue = "0";

            PermitRuleParamVo permitRuleParamVoNoOfAxlesPerGroup = new PermitRuleParamVo();
            permitRuleParamVoNoOfAxlesPerGroup.ParamName = "NO_OF_AXLE_PER_GROUP";
            permitRuleParamVoNoOfAxlesPerGroup.DataType = "INT";
            permitRuleParamVoNoOfAxlesPerGroup.ParamValue = "0";

            PermitRuleParamVo permitRuleParamVoNoOfAxlesPerVehicle = new PermitRuleParamVo();
            permitRuleParamVoNoOfAxlesPerVehicle.ParamName = "NO_OF_AXLE_PER_VEHICLE";
            permitRuleParamVoNoOfAxlesPerVehicle.DataType = "INT";
            permitRuleParamVoNoOfAxlesPerVehicle.ParamValue = "0";

            PermitRuleParamVo permitRuleParamVoNormalGroupRatio = new PermitRuleParamVo();
            permitRuleParamVoNormalGroupRatio.ParamName = "NormalGroupRatio";
            permitRuleParamVoNormalGroupRatio.DataType = "DECIMAL";
            permitRuleParamVoNormalGroupRatio.ParamValue = "0";

            McsPermitAxleWgtService mcsPermitAxleWgtService = odowServiceLocator.getMcsPermitAxleWgtService();
            // Reduced and exceptional modes are each on when at least one axle row has a positive
            // value for that load type.
            bool isReduced = PermitAxleWgtDtoVos.Where(a => a.ReducedLoad > 0).Count() > 0;
            bool isExceptional = PermitAxleWgtDtoVos.Where(a => a.ExceptionalLoad > 0).Count() > 0;
            List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVosZeros = new List<PermitAxleWgtDtoVo>();
            List<BridgeFormulaAxleSummaryVo> bridgeFormulaAxleSummary = new List<BridgeFormulaAxleSummaryVo>();
            List<BridgeFormulaAxleGroupVo> bridgeFormulaAxleGroup = new List<BridgeFormulaAxleGroupVo>();
            McsPermitBridgeCalcDto mcsPermitBridgeCalcDto = new McsPermitBridgeCalcDto();
            // The bridge calculation runs only when the raw requested weights, with -1 included,
            // sum to more than 0. Otherwise the summary and group lists stay empty, AGVWR comes
            // from a freshly built DTO, and the bridge rule loops evaluate nothing.
            if (PermitAxleWgtDtoVos.Sum(a => a.ReqWgtPerAxle) > 0)
            {
                // The bridge service is given a list of new objects built from each axle row, so
                // the adjustment by setMinusValuestoZero works on that list and not on
                // PermitAxleWgtDtoVos, whose -1 values the later code still relies on.
                PermitAxleWgtDtoVos.ForEach(a => { PermitAxleWgtDtoVosZeros.Add(new PermitAxleWgtDtoVo(a)); });
                PermitAxleWgtDtoVosZeros = setMinusValuestoZero(PermitAxleWgtDtoVosZeros);
                // Besides returning the summary rows, this call fills bridgeFormulaAxleSummary and
                // bridgeFormulaAxleGroup through ref; the rule loops below iterate over those two
                // lists.
                List<BridgeFormulaSummaryCalcVo> bridgeFormulaSummaryCalcVo =
                    mcsPermitAxleWgtService.setBridgeFormulaUpdatedPermitAxleWgtDtoVos(PermitAxleWgtDtoVosZeros, isReduced, isExceptional,
                    ref bridgeFormulaAxleSummary, ref bridgeFormulaAxleGroup);

                mcsPermitBridgeCalcDto =
                    mcsPermitAxleWgtService.GetBridgeCalcResultDtoFromBridgeFormulaSummaryCalcVos(bridgeFormulaSummaryCalcVo);
            }
            if (null != mcsPermitBridgeCalcDto)
            {
                permitRuleParamVoAGVWR.ParamValue = mcsPermitBridgeCalcDto.NAgvwr.ToString();
            }
            // NO_OF_AXLE counts every axle row, including rows whose weights are -1.
            permitRuleParamVoNoOfAxlesX.ParamValue = PermitAxleWgtDtoVos.Count().ToString();

            // These six parameter objects are added once; the loops below change their ParamValue
            // in place, and each evaluation reads the current values through this shared list.
            permitRuleParamVos.Add(permitRuleParamVoAGVWR);
            permitRuleParamVos.Add(permitRuleParamVoNoOfAxlesX);
            permitRuleParamVos.Add(permitRuleParamVoNoOfAxlesPerVehicle);
            permitRuleParamVos.Add(permitRuleParamVoNormalBridgeFactor);
            permitRuleParamVos.Add(permitRuleParamVoNoOfAxlesPerGroup);
            permitRuleParamVos.Add(permitRuleParamVoNormalGroupRatio);

            List<XElement> orderedRuleSetCollection = new List<XElement>();
            // Bridge-formula rule sets 126 to 132 are loaded in that order, and only for the
            // enhanced general-loads single-trip subtype; for other permits the list stays empty
            // and the next loop does nothing.
            if (StringUtil.equalsIgnoreCase(context.PermitCd,
                ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ENHANCED))
            {
                orderedRuleSetCollection.AddRange(spcService.GetRulsetCollection((XmlCollectionElement)GenUtil.Util.Constants.ZERO, (ExecutionType)GenUtil.Util.Constants.ONE, 126, false));
                orderedRuleSetCollection.AddRange(spcService.GetRulsetCollection((XmlCollectionElement)GenUtil.Util.Constants.ZERO, (ExecutionType)GenUtil.Util.Constants.ONE, 127, false));
                orderedRuleSetCollection.AddRange(spcService.GetRulsetCollection((XmlCollectionElement)GenUtil.Util.Constants.ZERO, (ExecutionType)GenUtil.Util.Constants.ONE, 128, false));
                orderedRuleSetCollection.AddRange(spcService.GetRulsetCollection((XmlCollectionElement)GenUtil.Util.Constants.ZERO, (ExecutionType)GenUtil.Util.Constants.ONE, 129, false));
                orderedRuleSetCollection.AddRange(spcService.GetRulsetCollection((XmlCollectionElement)GenUtil.Util.Constants.ZERO, (ExecutionType)GenUtil.Util.Constants.ONE, 130, false));
                orderedRuleSetCollection.AddRange(spcService.GetRulsetCollection((XmlCollectionElement)GenUtil.Util.Constants.ZERO, (ExecutionType)GenUtil.Util.Constants.ONE, 131, false));
                orderedRuleSetCollection.AddRange(spcService.GetRulsetCollection((XmlCollectionElement)GenUtil.Util.Constants.ZERO, (ExecutionType)GenUtil.Util.Constants.ONE, 132, false));
            }
            
            // Each bridge rule is evaluated once per axle summary entry and once per axle group
            // entry, so one rule can add several identical hard stops. While the summary entries
            // run, the group parameters still hold their last values, which are "0" for the first
            // rule.
            foreach (XElement xElement in orderedRuleSetCollection)
            {
                bool satisfied = false;
                XMLEditBusinessRuleVO xmlEditBusinessRuleVO = spcService.XEelementToXMLEditBusinessRuleVO(xElement, context);
                if (bridgeFormulaAxleSummary != null)
                {
                    for (int i = 0; i < bridgeFormulaAxleSummary.Count; i++)
                    {
                        permitRuleParamVoNoOfAxlesPerVehicle.ParamValue =
                            bridgeFormulaAxleSummary[i].NoOfAxlePerVehicle.ToString();
                        permitRuleParamVoNormalBridgeFactor.ParamValue = bridgeFormulaAxleSummary[i].NormalBridgeFactor.ToString();
                        AppErrors appErrorsInValidateXmlBusinessRuleVO = spcService.ValidateXMLEditBusinessRuleVO(xmlEditBusinessRuleVO, permitRuleParamVos, out satisfied);
                        if (satisfied)
                        {
                            // {0} in the rule message is filled with axleDescription; a satisfied
                            // bridge rule is always reported as a hard stop, whatever its action
                            // list says.
                            AppError ae = new AppError(String.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message, axleDescription, false));
                            appErrorsHardStop.addAppError(ae);
                        }
                    }
                }
                if (bridgeFormulaAxleGroup != null)
                {
                    for (int i = 0; i < bridgeFormulaAxleGroup.Count; i++)
                    {
                        permitRuleParamVoNoOfAxlesPerGroup.ParamValue = bridgeFormulaAxleGroup[i].NoOfAxle.ToString();
                        permitRuleParamVoNormalGroupRatio.ParamValue = bridgeFormulaAxleGroup[i].NAxleGroupRatio.ToString();
                        AppErrors appErrorsInValidateXmlBusinessRuleVO = spcService.ValidateXMLEditBusinessRuleVO(xmlEditBusinessRuleVO, permitRuleParamVos, out satisfied);
                        if (satisfied)
                        {
                            AppError ae = new AppError(String.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message, axleDescription, false));
                            appErrorsHardStop.addAppError(ae);
                        }
                    }
                }
            }

            // The bridge-formula rule sets (126 to 132) were evaluated above, so the list is
            // cleared before the page rule sets are loaded for the loop below.
            orderedRuleSetCollection.Clear();
            // Reuses the emptied list for the page rule sets, fetched by permit code and screen
            // "302" for sequential validation.
            orderedRuleSetCollection.AddRange(spcService.GetRulsetCollectionByPermit(XmlCollectionElement.Validation, ExecutionType.Sequential, context.PermitCd, 302.ToString(), false));

            // Under OPT-1 one extra rule set is added: 121 when any axle row has equipment type
            // "FBT", otherwise 120, which also covers the case with no axle rows.
            if (StringUtil.equalsIgnoreCase(VCEApplicableInloadDimension, "OPT-1"))
            {
                if (PermitAxleWgtDtoVos.Count > 0)
                {
                    if (PermitAxleWgtDtoVos.Where(a => a.EquipType == "FBT").ToList().Count > 0)
                    {
                        orderedRuleSetCollection.AddRange(spcService.GetRulsetCollection((XmlCollectionElement)GenUtil.Util.Constants.ZERO, (ExecutionType)GenUtil.Util.Constants.ONE, 121, false));
                    }
                    else
                    {
                        orderedRuleSetCollection.AddRange(spcService.GetRulsetCollection((XmlCollectionElement)GenUtil.Util.Constants.ZERO, (ExecutionType)GenUtil.Util.Constants.ONE, 120, false));
                    }
                }
                else
                {
                    orderedRuleSetCollection.AddRange(spcService.GetRulsetCollection((XmlCollectionElement)GenUtil.Util.Constants.ZERO, (ExecutionType)GenUtil.Util.Constants.ONE, 120, false));
                }

            }
            foreach (XElement xElement in orderedRuleSetCollection)
            {
                bool satisfied = false;
                XMLEditBusinessRuleVO xmlEditBusinessRuleVO = spcService.XEelementToXMLEditBusinessRuleVO(xElement, context);
                // Errors raised while evaluating a rule go straight to hard stops; the satisfied
                // flag then decides which message, if any, is added for the rule.
                appErrorsHardStop.addAppErrors(spcService.ValidateXMLEditBusinessRuleVO(xmlEditBusinessRuleVO, permitRuleParamVos, out satisfied));
                if (satisfied)
                {
                    // A satisfied rule whose action list contains "HS" is a hard stop except in
                    // two cases: rule 99 may become an overridable error, and rule 112 under OPT-1
                    // gets the formatted HTA weight in its message.
                    if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("HS"))
                    {
                        // Rule 99 becomes an overridable error only for internal annual permits
                        // without a crane or road-building load. In that case nothing at all is
                        // added when the hidden flag for the current axle is "Y" or when axleNbr
                        // is neither 1 nor 2.
                        if (StringUtil.equalsIgnoreCaseOr(xmlEditBusinessRuleVO.Id.ToString(), new string[] { "99" }) && context.PermitCategory.Trim().ToUpper() == ODOWConstants.PermitCategory.ANNUAL && context.IsInternal && !VCEApplied)
                        {
                            if (axleNbr == 1 && hdfTotalReqWeight1.Trim().ToUpper() != "Y".Trim().ToUpper())
                            {
                                // The formatted rule text is resolved through
                                // IrpSettings.ApplicationMessages and wrapped in an error keyed
                                // "OVERRIDE WEIGHT".
                                overridableerrors.addAppError((new AppError("OVERRIDE WEIGHT", IrpSettings.ApplicationMessages(string.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message, axleDescription, false)).getMessage(), false, true)));
                            }
                            else if (axleNbr == 2 && hdfTotalReqWeight2.Trim().ToUpper() != "Y".Trim().ToUpper())
                            {
                                overridableerrors.addAppError((new AppError("OVERRIDE WEIGHT", IrpSettings.ApplicationMessages(string.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message, axleDescription, false)).getMessage(), false, true)));
                            }

                        }
                        else if (StringUtil.equalsIgnoreCaseOr(xmlEditBusinessRuleVO.Id.ToString(), new string[] { "112" })
                            && StringUtil.equalsIgnoreCase(VCEApplicableInloadDimension, "OPT-1"))
                        {

                             // The HTA weight setting is converted to decimal and formatted with
                             // the "0,000" pattern, so 63500 shows as "63,500" using the current
                             // culture's group separator.
                             string msg=String.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message, Convert.ToDecimal(ODOWSettings.HTA_WEIGHT).ToString("0,000"), false);
                            AppError ae = new AppError(msg);
                            appErrorsHardStop.addAppError(ae);
                        }
                        else
                        {
                            AppError ae = new AppError(String.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message, axleDescription, false));
                            appErrorsHardStop.addAppError(ae);
                        }
                    }
                    else if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("WR"))
                    {
                        // A satisfied rule with "WR" and no "HS" gives a warning using EnMessage,
                        // which is not formatted, so no axle label is inserted.
                        AppError ae = new AppError(xmlEditBusinessRuleVO.XMLValCommonVOObj.EnMessage, false);
                        appErrorsWarning.addAppError(ae);
                    }
                }
            }

        }
    }
}
