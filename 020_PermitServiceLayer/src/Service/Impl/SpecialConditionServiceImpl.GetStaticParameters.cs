/*
 * Builds the named rule parameters that special-condition rules are checked against for one permit
 * supplement. Each parameter is a PermitRuleParamVo holding a name, a data type of TEXT, DECIMAL
 * or INT, and a string value. Every parameter is first given a default, then overwritten from
 * lookups that run only when their source exists: the permit record, the supplement's load
 * dimensions and load charts, its latest route, VIN special fields, the identical-permit
 * definition rows and the enterprise client. The permit definition row fetched with 153 selects
 * the OPT-1 or OPT-2/OPT-3 load-chart branches. All parameters are added to the result in one
 * fixed order only after every lookup has succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Routing.VO;
using PermitDataLayer.Dao;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenDataLayer.Dao;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitUICOutbound.Service;
using GenUtil.Dto;
using GenServiceLayer.service;
using Newtonsoft.Json;
using static GenUtil.Util.OO.ODOWConstants;
using System.Net.Mail;
using System.Runtime.Remoting.Messaging;

namespace PermitServiceLayer.Service.Impl
{
    public partial class SpecialConditionServiceImpl : SpecialConditionService
    {
        /// <summary>
        /// Method to get static parameters based on input provided.
        /// </summary>
        /// <param name="context">reference to session context.</param>
        /// <param name="odSupplementDto">reference to odSupplementDto object.</param>
        /// 
        /// <returns>Returns list of PermitRuleParamVo.</returns>
        public List<PermitRuleParamVo> getStaticParameters(SessionContext context, ODSupplementDto odSupplementDto)
        {
            logger.debug("Entering SpecialConditionServiceImpl.getStaticParameters()");//please use this wording for trace
            // The result stays empty until the final block adds every parameter, so a failure
            // anywhere before that block leaves nothing half-filled for the caller.
            List<PermitRuleParamVo> dataCollectionList = new List<PermitRuleParamVo>();
            try
            {
                // Read once from the session and compared three times further down:
                // case-insensitively against SINGLE and SVC, and with == against CERTIFICATE.
                string permitCategory = context.PermitCategory;

                // Added for PERMIT SYSPARAMTR.
                PermitRuleParamVo weekendParamVo = new PermitRuleParamVo();
                weekendParamVo.ParamName = "SPECIAL WEIGHT REQUESTED";
                weekendParamVo.DataType = "TEXT";
                weekendParamVo.ParamValue = string.Empty;

                // The DECIMAL dimension and weight parameters below default to "0" and are
                // replaced with the load dimension values whenever the supplement's load dimension
                // record is found.
                PermitRuleParamVo permitRuleParamVo3 = new PermitRuleParamVo();
                permitRuleParamVo3.ParamName = "TOTAL WEIGHT REQUESTED";
                permitRuleParamVo3.DataType = "DECIMAL";
                permitRuleParamVo3.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo4 = new PermitRuleParamVo();
                permitRuleParamVo4.ParamName = "VEHICLE LENGTH";
                permitRuleParamVo4.DataType = "DECIMAL";
                permitRuleParamVo4.ParamValue = "0";


                PermitRuleParamVo permitRuleParamVo77 = new PermitRuleParamVo();
                permitRuleParamVo77.ParamName = "TOTAL WEIGHT REQUESTED REDUCED";
                permitRuleParamVo77.DataType = "DECIMAL";
                permitRuleParamVo77.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo8 = new PermitRuleParamVo();
                permitRuleParamVo8.ParamName = "LOAD LENGTH";
                permitRuleParamVo8.DataType = "DECIMAL";
                permitRuleParamVo8.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo9 = new PermitRuleParamVo();
                permitRuleParamVo9.ParamName = "OVER ALL LENGTH";
                permitRuleParamVo9.DataType = "DECIMAL";
                permitRuleParamVo9.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo10 = new PermitRuleParamVo();
                permitRuleParamVo10.ParamName = "TRAILER LENGTH";
                permitRuleParamVo10.DataType = "DECIMAL";
                // Unlike most numeric parameters, TRAILER LENGTH and TRAILER WIDTH default to
                // "-1", and that value is what rules receive whenever no load dimension record
                // exists.
                permitRuleParamVo10.ParamValue = "-1";

                PermitRuleParamVo permitRuleParamVo11 = new PermitRuleParamVo();
                permitRuleParamVo11.ParamName = "TRAILER WIDTH";
                permitRuleParamVo11.DataType = "DECIMAL";
                permitRuleParamVo11.ParamValue = "-1";

                PermitRuleParamVo permitRuleParamVo12 = new PermitRuleParamVo();
                permitRuleParamVo12.ParamName = "LOAD WIDTH";
                permitRuleParamVo12.DataType = "DECIMAL";
                permitRuleParamVo12.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo13 = new PermitRuleParamVo();
                permitRuleParamVo13.ParamName = "OVER ALL WIDTH";
                permitRuleParamVo13.DataType = "DECIMAL";
                permitRuleParamVo13.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo16 = new PermitRuleParamVo();
                permitRuleParamVo16.ParamName = "LOAD HEIGHT";
                permitRuleParamVo16.DataType = "DECIMAL";
                permitRuleParamVo16.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo17 = new PermitRuleParamVo();
                permitRuleParamVo17.ParamName = "OVER ALL HEIGHT";
                permitRuleParamVo17.DataType = "DECIMAL";
                permitRuleParamVo17.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo20 = new PermitRuleParamVo();
                permitRuleParamVo20.ParamName = "MANUFACTURER’S RATED CAPACITY OF TRAILER";
                permitRuleParamVo20.DataType = "DECIMAL";
                // Also defaults to "-1" rather than "0" and is replaced only from the load
                // dimension MfgRating.
                permitRuleParamVo20.ParamValue = "-1";

                PermitRuleParamVo permitRuleParamVo23 = new PermitRuleParamVo();
                permitRuleParamVo23.ParamName = "LOAD WEIGHT";
                permitRuleParamVo23.DataType = "DECIMAL";
                permitRuleParamVo23.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo25 = new PermitRuleParamVo();
                permitRuleParamVo25.ParamName = "REAR OVERHANG";
                permitRuleParamVo25.DataType = "DECIMAL";
                permitRuleParamVo25.ParamValue = "0";

                PermitRuleParamVo weekendTravelParamVo = new PermitRuleParamVo();
                weekendTravelParamVo.ParamName = "WEEKEND TRAVEL REQUESTED";
                weekendTravelParamVo.DataType = "TEXT";
                // Empty by default and replaced by the permit's WeekendTravelF when the permit
                // record is found.
                weekendTravelParamVo.ParamValue = string.Empty;

                PermitRuleParamVo permitRuleParamVo26 = new PermitRuleParamVo();
                permitRuleParamVo26.ParamName = "REGISTERED GROSS VEHICLE WEIGHT";
                permitRuleParamVo26.DataType = "DECIMAL";
                permitRuleParamVo26.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo27 = new PermitRuleParamVo();
                permitRuleParamVo27.ParamName = "ELRERIA CARRIER";
                permitRuleParamVo27.DataType = "TEXT";
                permitRuleParamVo27.ParamValue = "";

                PermitRuleParamVo permitRuleParamVo28 = new PermitRuleParamVo();
                permitRuleParamVo28.ParamName = "IS ELRERIA IRP APPORTIONED CABCARD";
                permitRuleParamVo28.DataType = "TEXT";
                permitRuleParamVo28.ParamValue = "";

                PermitRuleParamVo permitRuleParamVo30 = new PermitRuleParamVo();
                permitRuleParamVo30.ParamName = "DisassembleLoadF";
                permitRuleParamVo30.DataType = "TEXT";
                permitRuleParamVo30.ParamValue = "";

                PermitRuleParamVo permitRuleParamVo32 = new PermitRuleParamVo();
                permitRuleParamVo32.ParamName = "PERMIT NAME";
                permitRuleParamVo32.DataType = "TEXT";
                permitRuleParamVo32.ParamValue = "";

                PermitRuleParamVo permitRuleParamVo34 = new PermitRuleParamVo();
                permitRuleParamVo34.ParamName = "GROSS WEIGHT WITHIN HTA";
                permitRuleParamVo34.DataType = "TEXT";
                permitRuleParamVo34.ParamValue = "";

                PermitRuleParamVo permitRuleParamVo36 = new PermitRuleParamVo();
                permitRuleParamVo36.ParamName = "ETR 407";
                permitRuleParamVo36.DataType = "TEXT";
                permitRuleParamVo36.ParamValue = "";

                PermitRuleParamVo permitRuleParamVo39 = new PermitRuleParamVo();
                permitRuleParamVo39.ParamName = "LOAD DESCRIPTION";
                permitRuleParamVo39.DataType = "TEXT";
                permitRuleParamVo39.ParamValue = "";

                PermitRuleParamVo permitRuleParamVo45 = new PermitRuleParamVo();
                permitRuleParamVo45.ParamName = "BOOM SCOPED";
                permitRuleParamVo45.DataType = "TEXT";
                // A TEXT parameter whose default is the string "0"; it is overwritten from the
                // load dimensions and, in the OPT-2/OPT-3 branch, from the BoomScoped of
                // supplements linked by VCE file number.
                permitRuleParamVo45.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo46 = new PermitRuleParamVo();
                permitRuleParamVo46.ParamName = "TRANSPONDER";
                permitRuleParamVo46.DataType = "TEXT";
                permitRuleParamVo46.ParamValue = string.Empty;

                PermitRuleParamVo permitRuleParamVo47 = new PermitRuleParamVo();
                permitRuleParamVo47.ParamName = "TRUCK PLATE";
                permitRuleParamVo47.DataType = "TEXT";
                permitRuleParamVo47.ParamValue = string.Empty;

                PermitRuleParamVo permitRuleParamVo48 = new PermitRuleParamVo();
                permitRuleParamVo48.ParamName = "TRAILER PLATE";
                permitRuleParamVo48.DataType = "TEXT";
                permitRuleParamVo48.ParamValue = string.Empty;

                PermitRuleParamVo permitRuleParamVo49 = new PermitRuleParamVo();
                permitRuleParamVo49.ParamName = "ROUTE STATUS";
                permitRuleParamVo49.DataType = "TEXT";
                permitRuleParamVo49.ParamValue = string.Empty;

                PermitRuleParamVo permitRuleParamVo50 = new PermitRuleParamVo();
                permitRuleParamVo50.ParamName = "ISWEEKEND ORHOLIDAY";
                permitRuleParamVo50.DataType = "TEXT";
                // The "N" flags below become "Y" only from checks on the permit's dates in the
                // block that runs when the permit record is found.
                permitRuleParamVo50.ParamValue = "N";

                PermitRuleParamVo permitRuleParamVo51 = new PermitRuleParamVo();
                permitRuleParamVo51.ParamName = "BILINGUAL_F";
                permitRuleParamVo51.DataType = "TEXT";
                permitRuleParamVo51.ParamValue = "N";

                PermitRuleParamVo permitRuleParamVo52 = new PermitRuleParamVo();
                permitRuleParamVo52.ParamName = "ISWEEKEND";
                permitRuleParamVo52.DataType = "TEXT";
                permitRuleParamVo52.ParamValue = "N";

                PermitRuleParamVo permitRuleParamVo54 = new PermitRuleParamVo();
                permitRuleParamVo54.ParamName = "LEGAL NAME";
                permitRuleParamVo54.DataType = "TEXT";
                permitRuleParamVo54.ParamValue = string.Empty;

                PermitRuleParamVo permitRuleParamVo60 = new PermitRuleParamVo();
                permitRuleParamVo60.ParamName = "IS_TRAILER_EXIST";
                permitRuleParamVo60.DataType = "TEXT";
                permitRuleParamVo60.ParamValue = string.Empty;

                PermitRuleParamVo permitRuleParamVo61 = new PermitRuleParamVo();
                permitRuleParamVo61.ParamName = "DUMMY";
                permitRuleParamVo61.DataType = "TEXT";
                // Nothing in this method reassigns DUMMY, so it is always sent as "1".
                permitRuleParamVo61.ParamValue = "1";

                PermitRuleParamVo permitRuleParamVo63 = new PermitRuleParamVo();
                permitRuleParamVo63.ParamName = "VCE WEIGHT TYPE";
                permitRuleParamVo63.DataType = "TEXT";
                permitRuleParamVo63.ParamValue = "";

                PermitRuleParamVo permitRuleParamVo66 = new PermitRuleParamVo();
                permitRuleParamVo66.ParamName = "AXLE WEIGHT";
                // INT parameter holding the largest axle load, taken from the axle weight rows
                // once load dimensions are found.
                permitRuleParamVo66.DataType = "INT";
                permitRuleParamVo66.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo131 = new PermitRuleParamVo();
                permitRuleParamVo131.ParamName = "NBR_OF_ARTICLE";
                permitRuleParamVo131.DataType = "INT";
                permitRuleParamVo131.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo61232 = new PermitRuleParamVo();
                permitRuleParamVo61232.ParamName = "EFFECTIVE DATE";
                permitRuleParamVo61232.DataType = "TEXT";
                permitRuleParamVo61232.ParamValue = "";

                PermitRuleParamVo permitRuleParamVo970795 = new PermitRuleParamVo();
                permitRuleParamVo970795.ParamName = "NBR_OF_RESTRICTION_PAGES";
                permitRuleParamVo970795.DataType = "INT";
                permitRuleParamVo970795.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo902016 = new PermitRuleParamVo();
                permitRuleParamVo902016.ParamName = "IS_ELIGIBLE_FOR_WEEKEND_TRAVEL";
                permitRuleParamVo902016.DataType = "TEXT";
                // Stays "N" unless the permit category is SINGLE and a route exists, in which case
                // the permit service decides eligibility.
                permitRuleParamVo902016.ParamValue = "N";

                

                PermitRuleParamVo permitRuleParamVo10012014 = new PermitRuleParamVo();
                permitRuleParamVo10012014.ParamName = "VIN MODEL YEAR";
                permitRuleParamVo10012014.DataType = "INT";
                permitRuleParamVo10012014.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo300420159 = new PermitRuleParamVo();
                permitRuleParamVo300420159.ParamName = "IS_EXTERNAL";
                permitRuleParamVo300420159.DataType = "TEXT";
                // Inverts the session flag: an internal session sends NO and any other session
                // sends YES.
                permitRuleParamVo300420159.ParamValue = context.IsInternal ? Constants.NO : Constants.YES;

                PermitRuleParamVo permitRuleParamVo30042015 = new PermitRuleParamVo();
                // This parameter and TIRE RATING, NORMAL LOAD, EXCEPTIONAL LOAD, TIRE_WIDTH and
                // PER_AXLE_WEIGHT are not reassigned anywhere in this method, so they always go
                // out with their "0" defaults.
                permitRuleParamVo30042015.ParamName = "NO. OF TIRES PER AXLE";
                permitRuleParamVo30042015.DataType = "DECIMAL";
                permitRuleParamVo30042015.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo300420152 = new PermitRuleParamVo();
                permitRuleParamVo300420152.ParamName = "TIRE RATING";
                permitRuleParamVo300420152.DataType = "DECIMAL";
                permitRuleParamVo300420152.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo7 = new PermitRuleParamVo();
                permitRuleParamVo7.ParamName = "NORMAL LOAD";
                permitRuleParamVo7.DataType = "DECIMAL";
                permitRuleParamVo7.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo8757 = new PermitRuleParamVo();
                permitRuleParamVo8757.ParamName = "EXCEPTIONAL LOAD";
                permitRuleParamVo8757.DataType = "DECIMAL";
                permitRuleParamVo8757.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo8758675 = new PermitRuleParamVo();
                permitRuleParamVo8758675.ParamName = "PER_VARIANCE_RULE";
                permitRuleParamVo8758675.DataType = "TEXT";
                // Starts as NO and becomes YES only when the identical-permit count variance check
                // returns true.
                permitRuleParamVo8758675.ParamValue = Constants.NO;

                PermitRuleParamVo permitRuleParamVo35 = new PermitRuleParamVo();
                permitRuleParamVo35.ParamName = "TIRE_WIDTH";
                permitRuleParamVo35.DataType = "DECIMAL";
                permitRuleParamVo35.ParamValue = "0";

                PermitRuleParamVo permitRuleParamVo100 = new PermitRuleParamVo();
                permitRuleParamVo100.ParamName = "PER_AXLE_WEIGHT";
                permitRuleParamVo100.DataType = "DECIMAL";
                permitRuleParamVo100.ParamValue = "0";

                // Remains null when no supplement is passed, which skips every permit-based
                // assignment in the next block.
                ODPermitDto odPermitDto = null;
                // Starts empty; once load dimensions are found it holds the axle rows for
                // loadDims.AxleUid, and the OPT-2/OPT-3 branch appends further rows to this same
                // list.
                List<PermitAxleWgtDtoVo> permitAxleWeightList = new List<PermitAxleWgtDtoVo>();
                // The PropertyValue of this definition row drives the load-chart branches below:
                // "OPT-1" enables the trailer-exists and article-count checks, while "OPT-2" or
                // "OPT-3" switch the dimensions to the load chart maximums. Both comparisons
                // ignore case.
                CdPermitDefinitionDto cdPermitdto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefDto(Constants.BASEJURIS, context.PermitCd, 153);
                // The full definition list for the session's permit code and sequence number,
                // searched later for the property rows 150, 151 and 152 used by the
                // identical-permit check.
                List<CdPermitDefinitionDto> cdPermitDefinitionList = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDtoList(
                Constants.BASEJURIS, context.PermitCd, context.PermitSeqNbr);
                if (odSupplementDto != null)
                {
                    // The permit is looked up with the supplement's account, permit code, year,
                    // supplement sequence number and month.
                    odPermitDto = odowServiceLocator.getPermitService().getPermitDto(odSupplementDto.AccountNbr, odSupplementDto.PermitCode,
                    odSupplementDto.PermitYear, odSupplementDto.SupplimentSeqNbr, odSupplementDto.PermitMm);
                }

                if (odPermitDto != null)
                {
                    // BILINGUAL_F is copied from the permit on the next line in the same way.
                    weekendTravelParamVo.ParamValue = odPermitDto.WeekendTravelF;
                    permitRuleParamVo51.ParamValue = odPermitDto.BilingualF;

                    //For PMT-822.

                    if (odPermitDto.PermitEffDt2 != System.DateTime.MinValue)
                    {
                        // Any second effective date other than DateTime.MinValue marks ISWEEKEND
                        // ORHOLIDAY as "Y"; it keeps its "N" default when that date is unset.
                        permitRuleParamVo50.ParamValue = "Y";
                    }
                    // ISWEEKEND is set from the result of ckeckdatesinWeekend for this permit and
                    // keeps its "N" default when that returns false.
                    if (ckeckdatesinWeekend(odPermitDto))
                    {
                        permitRuleParamVo52.ParamValue = "Y";

                    }
                    // EFFECTIVE DATE carries the permit effective date as formatted by
                    // StringUtil.DateToString, with DateTime.MinValue used as the fallback in the
                    // null branch.
                    permitRuleParamVo61232.ParamValue = StringUtil.DateToString(odPermitDto.PermitEffDT != null ? odPermitDto.PermitEffDT : System.DateTime.MinValue);
                }

                if (odSupplementDto != null)
                {
                    // All lookups in this block hang off the supplement: the load dimension record
                    // by its load uid, and the route by RouteUid through getMaxMcsPermitRouteDto.
                    int ldUid = odSupplementDto.getLdUid();
                    ODLoadDimensionService serviceODLoadDim = odowServiceLocator.getODLoadDimensionService();
                    McsPermitOdowLoadDimDto loadDims = serviceODLoadDim.fetchLoadDimensionRecord(ldUid);
                    McsPermitRouteDto mcsPermitRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(odSupplementDto.RouteUid);

                    short permitYear;
                    short permitMonth;
                    bool jo;
                    CdPermitDefinitionDto cdPermitLocation;

                    List<PermitLoadChartValDtoVo> aLoadChart;

                    // Without a load dimension record, every dimension parameter keeps its default
                    // and no load chart, axle or article logic runs.
                    if (loadDims != null)
                    {
                        // Numeric dimensions are sent as their ToString() text. OVER ALL WIDTH,
                        // OVER ALL HEIGHT, OVER ALL LENGTH, REAR OVERHANG and VCE WEIGHT TYPE can
                        // be replaced again by load chart maximums in the OPT-2/OPT-3 branch.
                        permitRuleParamVo3.ParamValue = loadDims.GroupWeight.ToString();
                        permitRuleParamVo4.ParamValue = loadDims.VehLength.ToString();
                        permitRuleParamVo8.ParamValue = loadDims.LoadLength.ToString();
                        permitRuleParamVo9.ParamValue = loadDims.OverAllLength.ToString();
                        permitRuleParamVo10.ParamValue = loadDims.TrailerLength.ToString();
                        permitRuleParamVo11.ParamValue = loadDims.TrailerWidth.ToString();
                        permitRuleParamVo12.ParamValue = loadDims.LoadWidth.ToString();
                        permitRuleParamVo13.ParamValue = loadDims.OverAllWidth.ToString();
                        permitRuleParamVo16.ParamValue = loadDims.LoadHeight.ToString();
                        permitRuleParamVo17.ParamValue = loadDims.OverAllHeight.ToString();
                        permitRuleParamVo20.ParamValue = loadDims.MfgRating.ToString();
                        permitRuleParamVo23.ParamValue = loadDims.LdWeigth.ToString();
                        permitRuleParamVo25.ParamValue = loadDims.RAROverhang.ToString();
                        permitRuleParamVo26.ParamValue = loadDims.RegGrossVehWeight.ToString();
                        permitRuleParamVo27.ParamValue = loadDims.ElreriaCarrierF;
                        permitRuleParamVo28.ParamValue = loadDims.IrpApportionedCabcardF;
                        permitRuleParamVo30.ParamValue = loadDims.DisassembleLoadF;
                        // Concatenating string.Empty turns a null flag into an empty string
                        // instead of leaving the value null.
                        permitRuleParamVo34.ParamValue = loadDims.GrossWeightHtaF + string.Empty;
                        permitRuleParamVo39.ParamValue = loadDims.LdDesc;

                        //For PMT-872
                        permitRuleParamVo45.ParamValue = loadDims.BoomScoped.ToString();

                        //For Single Trip with Variables and no weight scenario.
                        permitRuleParamVo63.ParamValue = loadDims.VceWeightType;

                        //For PMT-872
                        permitAxleWeightList = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(loadDims.AxleUid);
                        if (permitAxleWeightList.Count > 0)
                        {
                            // The largest NormalLoad among the axle rows becomes AXLE WEIGHT; for
                            // example, axle rows with 9000 and 11000 give "11000". An empty axle
                            // list keeps the "0" default.
                            permitRuleParamVo66.ParamValue = permitAxleWeightList.Max(a => a.NormalLoad).ToString();
                        }

                        // Load chart rows are read directly through the DAO using the base
                        // jurisdiction, the supplement's permit code and definition sequence, the
                        // load chart uid and the user's language. The OPT branches and the
                        // WeightSpcOnly check below read from these rows.
                        aLoadChart = PermitDataLayer.Dao.odowDaoFactory.getMcsPermitLoadChartValDao().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris,
                                odSupplementDto.PermitCode,
                                odSupplementDto.PermitDefSeqNbr,
                                loadDims.LoadChartUid,
                                context.UserLanguagePref);

                        //Issue ODOT-1422.
                        if (StringUtil.equalsIgnoreCaseOr(cdPermitdto.PropertyValue, new String[] { "OPT-2", "OPT-3" })) //CHANGE MADE ON THE BASIS OF HTA VARAINCE.
                        {
                            // OVER ALL WIDTH takes the larger of the widest two-lane and widest
                            // multi-lane allowed width over all chart rows. For example, two-lane
                            // maximum 4.3 and multi-lane maximum 3.9 give "4.3"; when the two are
                            // equal, the multi-lane value is used, which is the same number.
                            permitRuleParamVo13.ParamValue = (aLoadChart.Select(a=>a.AllwdWidthTwoLane).Max() > aLoadChart.Select(a => a.AllwdWidthMultiLane).Max()) ? aLoadChart.Select(a => a.AllwdWidthTwoLane).Max().ToString() : aLoadChart.Select(a => a.AllwdWidthMultiLane).Max().ToString(); //TO DISPLAY THE MAX WIDTH AMONG EXISTING LOAD CHARTS.

                            permitRuleParamVo17.ParamValue = aLoadChart.Select(a => a.AllwdHeight).Max().ToString(); //MAX HEIGHT AMONG EXISTING LOAD CHARTS TO DISPLAY IN REPORTS.
                            permitRuleParamVo9.ParamValue = aLoadChart.Select(a => a.AllwdLength).Max().ToString(); //MAX LENGTH.
                            permitRuleParamVo25.ParamValue = aLoadChart.Select(a => a.RearOverhang).Max().ToString(); //MAX OVERHANG.
                            // These maximums replace the values copied from the load dimension
                            // record earlier, so in OPT-2/OPT-3 the rules see chart maximums
                            // rather than the recorded dimensions.
                            permitRuleParamVo63.ParamValue = aLoadChart.Select(a => a.VceWeightType).Max().ToString(); //MAX WEIGHT TYPE.

                            //issue 872
                            string combinedVceBoomScoped = string.Empty;
                            // For each chart row that carries a VCE file number, the supplement
                            // with that number is found and its own load dimensions are read. The
                            // last non-blank BoomScoped met in the loop is kept.
                            foreach (PermitLoadChartValDtoVo loadChartDto in aLoadChart)
                            {
                                if (loadChartDto.VceFileNbr != null && StringUtil.isNotBlank(loadChartDto.VceFileNbr))
                                {
                                    ODSupplementDto otherSuppDto = odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(loadChartDto.VceFileNbr);
                                    if (otherSuppDto != null)
                                    {
                                        McsPermitOdowLoadDimDto otherLoadDims = serviceODLoadDim.fetchLoadDimensionRecord(otherSuppDto.LdUid);
                                        if (otherLoadDims != null && otherLoadDims.BoomScoped!=null && otherLoadDims.BoomScoped.Trim() != string.Empty)
                                        {
                                            combinedVceBoomScoped = otherLoadDims.BoomScoped;
                                        }
                                    }

                                }

                            }

                            // This assignment happens even when no linked supplement supplied a
                            // value, so BOOM SCOPED becomes an empty string in that case,
                            // replacing the value copied from the load dimensions.
                            permitRuleParamVo45.ParamValue = combinedVceBoomScoped;
                        }

                        // A single chart row whose trimmed WeightSpcOnly equals "Y" is enough to
                        // send YES; the comparison is case-sensitive, so "y" does not count.
                        if (aLoadChart.Count(a => a.WeightSpcOnly.Trim() == "Y") > 0)
                        {
                            weekendParamVo.ParamValue = Constants.YES;
                        }
                        else
                        {
                            weekendParamVo.ParamValue = Constants.NO;
                        }


                        //Issue ODOT-1422.
                        if (StringUtil.equalsIgnoreCaseOr(cdPermitdto.PropertyValue, new String[] { "OPT-1" }))
                        {
                            List<PermitAxleWgtDtoVo> axleWgtListTemp = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(loadDims.AxleUid);
                            // Compares the number of axle rows with the power-unit axle count on
                            // the first chart row. For example, 3 axle rows against
                            // NbrOfAxlePwrUnit 2 gives YES, and 2 against 2 gives NO.
                            permitRuleParamVo60.ParamValue = axleWgtListTemp.Count != aLoadChart[0].NbrOfAxlePwrUnit ? Constants.YES : Constants.NO;
                        }

                        //Issue ODOT-1422.
                        if (StringUtil.equalsIgnoreCaseOr(cdPermitdto.PropertyValue, new String[] { "OPT-2", "OPT-3" }))
                        {
                            List<PermitLoadChartValDtoVo> totalLoadCharts = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris,
                                odSupplementDto.PermitCode,
                                odSupplementDto.PermitDefSeqNbr,
                                loadDims.LoadChartUid,
                                context.UserLanguagePref);

                            // Only chart rows without a VCE file number add their axle rows. Those
                            // rows are appended to the list already holding the load dimension
                            // axles, so the maximum below covers both sets.
                            foreach (PermitLoadChartValDtoVo loadChartDto in aLoadChart)
                            {
                                if (loadChartDto.VceFileNbr == null || !StringUtil.isNotBlank(loadChartDto.VceFileNbr))
                                {
                                    List<PermitAxleWgtDtoVo> axleWgtListTemp = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(loadChartDto.AxleUid);
                                    permitAxleWeightList.AddRange(axleWgtListTemp);
                                }

                            }

                            if (permitAxleWeightList.Count > 0)
                            {
                                int normalMax = permitAxleWeightList.Max(a => a.NormalLoad);
                                int reducedMax = permitAxleWeightList.Max(a => a.ReducedLoad);
                                // AXLE WEIGHT takes whichever is larger, the highest normal load
                                // or the highest reduced load. For example, normal maximum 10000
                                // and reduced maximum 12000 give "12000"; on a tie the normal
                                // value is used.
                                permitRuleParamVo66.ParamValue = (reducedMax > normalMax) ? reducedMax.ToString() : normalMax.ToString();
                            }

                        }


                        //Issue ODOT-1422.
                        if (StringUtil.equalsIgnoreCaseOr(cdPermitdto.PropertyValue, new String[] { "OPT-1" }) || (permitCategory == ODOWConstants.PermitCategory.CERTIFICATE && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(odSupplementDto.PermitCode)))
                        {
                            // Runs for OPT-1 definitions and for certificate permits whose code
                            // appears in the comma-separated SingleTripBatchCertificates setting.
                            // The split items are matched exactly, so with a setting of "A,B" the
                            // code "B" matches but an item stored as " B" would not. The quantity
                            // is taken from the first chart row.
                            permitRuleParamVo131.ParamValue = aLoadChart[0].LoadTypeQuantity.ToString();
                        }
                    }



                    if (StringUtil.equalsIgnoreCase(permitCategory, GenUtil.Util.OO.ODOWConstants.PermitCategory.SINGLE) && mcsPermitRouteDto != null)
                    {
                        bool isEligiblewithin150 = false;
                        // The permit service decides weekend eligibility from the permit effective
                        // date, the load dimensions, the route lane type and the session, and its
                        // boolean result becomes YES or NO.
                        permitRuleParamVo902016.ParamValue = odowServiceLocator.getPermitService().SingleTripEligibleForWeekend(odPermitDto.PermitEffDT, loadDims, mcsPermitRouteDto.LaneType, context, out isEligiblewithin150) ? Constants.YES : Constants.NO;
                    }



                    if (mcsPermitRouteDto != null)
                    {
                        // Appending string.Empty keeps ETR 407, TRANSPONDER and TRUCK PLATE as
                        // empty strings when the route fields are null.
                        permitRuleParamVo36.ParamValue = mcsPermitRouteDto.Etr407F + string.Empty;
                        permitRuleParamVo46.ParamValue = mcsPermitRouteDto.TransponderNbr + string.Empty;
                        permitRuleParamVo47.ParamValue = mcsPermitRouteDto.TractorPlateNbr + string.Empty;
                        string tempTrailerPlateNbr = string.Empty;
                        // Up to three trailer plates are joined with ", ", skipping any that are
                        // null or blank. For example, "A","B","C" gives "A, " then "A, B, " then
                        // "A, B, C", and "A","","C" gives "A" then "A, C".
                        if (mcsPermitRouteDto.TrailerPlateNbr1 != null && !mcsPermitRouteDto.TrailerPlateNbr1.Trim().Equals(string.Empty))
                        {
                            tempTrailerPlateNbr = mcsPermitRouteDto.TrailerPlateNbr1 + ((mcsPermitRouteDto.TrailerPlateNbr2 != null && !mcsPermitRouteDto.TrailerPlateNbr2.Trim().Equals(string.Empty) == true) ? ", " : string.Empty);
                        }

                        if (mcsPermitRouteDto.TrailerPlateNbr2 != null && !mcsPermitRouteDto.TrailerPlateNbr2.Trim().Equals(string.Empty))
                        {
                            tempTrailerPlateNbr = tempTrailerPlateNbr + mcsPermitRouteDto.TrailerPlateNbr2 + ((mcsPermitRouteDto.TrailerPlateNbr3 != null && !mcsPermitRouteDto.TrailerPlateNbr3.Trim().Equals(string.Empty) == true) ? ", " : string.Empty);
                        }

                        if (mcsPermitRouteDto.TrailerPlateNbr3 != null && !mcsPermitRouteDto.TrailerPlateNbr3.Trim().Equals(string.Empty))
                        {
                            // The separator before the third plate is added here only when plate 1
                            // is non-blank and plate 2 is blank, because in that case neither
                            // earlier step has written a trailing ", ".
                            tempTrailerPlateNbr = tempTrailerPlateNbr + (mcsPermitRouteDto.TrailerPlateNbr1 != null && ((mcsPermitRouteDto.TrailerPlateNbr2 == null || (mcsPermitRouteDto.TrailerPlateNbr2 != null && mcsPermitRouteDto.TrailerPlateNbr2.Trim() == string.Empty)) && mcsPermitRouteDto.TrailerPlateNbr1.Trim().Equals(string.Empty) == false) == true ? ", " : string.Empty) + mcsPermitRouteDto.TrailerPlateNbr3;
                        }

                        permitRuleParamVo48.ParamValue = tempTrailerPlateNbr + string.Empty;
                        permitRuleParamVo49.ParamValue = mcsPermitRouteDto.RouteStatus;

                        // Restriction pages are counted only when the route has direction text.
                        // The route load object starts with zero width, height and weight and
                        // carries the supplement keys and the route reason.
                        if (mcsPermitRouteDto != null && mcsPermitRouteDto.RouteDirection != "")
                        {

                            RouteLoadInofVO voPermitRoute = new RouteLoadInofVO();
                            voPermitRoute.OverallWidth = 0.0M;
                            voPermitRoute.OverallHeight = 0.0M;
                            voPermitRoute.TotalWeightRqsted = 0.0M;
                            voPermitRoute.AccountNbr = odSupplementDto.AccountNbr;
                            voPermitRoute.PermitMm = odSupplementDto.PermitMm;
                            voPermitRoute.PermitYear = odSupplementDto.PermitYear;
                            voPermitRoute.PermitCode = odSupplementDto.PermitCode;
                            voPermitRoute.SupplimentSeqNbr = odSupplementDto.SupplimentSeqNbr;
                            voPermitRoute.SuppNbr = odSupplementDto.SuppNbr;
                            voPermitRoute.Comment = mcsPermitRouteDto.RouteReason;
                            List<RouteDirectionsVo> directions_vo = new List<RouteDirectionsVo>();
                            char[] delimiter = new char[] { '#' };
                            string[] delimiterRow = new string[] { "##" };

                            // RouteDirection holds steps separated by "##", with fields separated
                            // by "#": an order number, the direction text and an optional
                            // distance. For example, "1.#Head north#(2.5 KMS)" becomes order 1,
                            // "Head north" and distance 2.5.
                            foreach (string oneStep in mcsPermitRouteDto.RouteDirection.Split(delimiterRow, StringSplitOptions.RemoveEmptyEntries))
                            {
                                string[] dirMember = oneStep.Split(delimiter);
                                RouteDirectionsVo direcVo = new RouteDirectionsVo();
                                // Dots are removed before conversion, so "3." becomes 3; a value
                                // that still is not a number after this makes Convert.ToInt32
                                // throw, and the whole method fails.
                                direcVo.OrderNbr = Convert.ToInt32(dirMember[0].Replace(".", "").Trim());
                                direcVo.Direction = dirMember[1];
                                // A blank third field gives distance 0. Otherwise parentheses and
                                // "KMS" are removed, so "(12 KMS)" converts to 12.
                                if (dirMember[2].Trim() != "")
                                {
                                    dirMember[2] = dirMember[2].Replace("(", "");
                                    dirMember[2] = dirMember[2].Replace(")", "");
                                    direcVo.Distance = Convert.ToDecimal(dirMember[2].Replace("KMS", "").Trim());
                                }
                                else
                                {
                                    direcVo.Distance = 0.0M;
                                }
                                directions_vo.Add(direcVo);
                            }

                            Int32 numberOfMembers = 0;
                            // The parsed directions, the route uid and the route sequence number
                            // are passed to the routing report service along with numberOfMembers
                            // by ref.
                            PermitUICOutbound.Service.PermitUICFactory.getRouteService().GenerateRoutingDirectionandRestrictionReport( mcsPermitRouteDto.RouteUid,
                                                                                                                                      voPermitRoute,
                                                                                                                                      directions_vo,
                                                                                                                                      true,
                                                                                                                                      ref numberOfMembers,
                                                                                                                                      mcsPermitRouteDto.SeqNbr);
                            // NBR_OF_RESTRICTION_PAGES takes the count that the report call leaves
                            // in numberOfMembers, and stays "0" when the route has no direction
                            // text.
                            permitRuleParamVo970795.ParamValue = numberOfMembers.ToString();
                        }
                    }


                    // PERMIT NAME is taken from the supplement, and unlike the other
                    // supplement-based values it does not depend on load dimensions or a route.
                    permitRuleParamVo32.ParamValue = odSupplementDto.GenSvcPermitName;


                    // The VIN special fields are read only for SVC permits whose edit rules
                    // actually use VIN MODEL YEAR, so other categories keep the "0" default
                    // without the extra lookup.
                    if (StringUtil.equalsIgnoreCase(permitCategory, GenUtil.Util.OO.ODOWConstants.PermitCategory.SVC) && odowServiceLocator.GetSpecialConditionService().isParameterUsedinEditRule("VIN MODEL YEAR", odSupplementDto.PermitDefSeqNbr, odSupplementDto.PermitCode))
                    {
                        int maxYear = 0;
                        List<McsPermitSpecialFieldValueDto> spValueList = odowServiceLocator.getPermitSpecialFieldValueService().getPermitSpecialFieldValueList(odSupplementDto.AccountNbr,
                            odSupplementDto.PermitCode, odSupplementDto.PermitYear, odSupplementDto.SupplimentSeqNbr, odSupplementDto.SuppNbr, 306, 412, odSupplementDto.PermitMm);

                        // validateVIN receives the special field values and sets maxYear through
                        // ref, which then becomes VIN MODEL YEAR.
                        validateVIN(spValueList, ref maxYear);
                        permitRuleParamVo10012014.ParamValue = maxYear.ToString();
                    }



                    // For Identical Permits.
                    jo = false;
                    // The identical-permit check runs only when definition property 150 exists and
                    // equals YES ignoring case. Properties 151 and 152 then supply the month and
                    // year, converted to short, for CheckPermitCountVariance.
                    cdPermitLocation = cdPermitDefinitionList.Where(a => a.PropertyId == 150).FirstOrDefault();
                    if (cdPermitLocation != null)
                    {
                        if (StringUtil.equalsIgnoreCase(cdPermitLocation.PropertyValue, Constants.YES))
                        {
                            permitMonth = StringUtil.ConvertToShort(cdPermitDefinitionList.Where(a => a.PropertyId == 151).FirstOrDefault().PropertyValue);
                            permitYear = StringUtil.ConvertToShort(cdPermitDefinitionList.Where(a => a.PropertyId == 152).FirstOrDefault().PropertyValue);
                            // The variance check also compares the supplement's previous purchase
                            // count, the permit's identical-permit count and the number of active
                            // permits created in the previous year; a true result sets
                            // PER_VARIANCE_RULE to YES.
                            jo = odowServiceLocator.getODSupplementService().CheckPermitCountVariance(odSupplementDto.PreviousNbrOfPermitPurchased,
                                StringUtil.ConvertToShort(odPermitDto.IdenticalPermits.ToString()), permitMonth, permitYear, odSupplementDto.NoOfActivePermitsCreatedInPrevYear);
                        }

                        if (jo)
                        {
                            permitRuleParamVo8758675.ParamValue = Constants.YES;
                        }
                    }

                }
                // LEGAL NAME comes from the enterprise client found by the session's permit
                // account number, and runs whether or not a supplement was passed; with no client
                // it stays empty.
                EntClientDto clientDto = PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.PermitAccountNo);
                if (clientDto != null)
                {
                    permitRuleParamVo54.ParamValue = clientDto.bussClient.BussName;
                }


                // Each parameter built above is added exactly once, in this fixed order, which
                // differs from the order of construction; for example, TOTAL WEIGHT REQUESTED
                // REDUCED comes after ROUTE STATUS.
                dataCollectionList.Add(weekendParamVo);
                dataCollectionList.Add(permitRuleParamVo3);
                dataCollectionList.Add(permitRuleParamVo4);
                dataCollectionList.Add(permitRuleParamVo8);
                dataCollectionList.Add(permitRuleParamVo9);
                dataCollectionList.Add(permitRuleParamVo10);
                dataCollectionList.Add(permitRuleParamVo11);
                dataCollectionList.Add(permitRuleParamVo12);
                dataCollectionList.Add(permitRuleParamVo13);
                dataCollectionList.Add(permitRuleParamVo16);
                dataCollectionList.Add(permitRuleParamVo17);
                dataCollectionList.Add(permitRuleParamVo20);
                dataCollectionList.Add(permitRuleParamVo23);
                dataCollectionList.Add(permitRuleParamVo25);
                dataCollectionList.Add(weekendTravelParamVo);
                dataCollectionList.Add(permitRuleParamVo26);
                dataCollectionList.Add(permitRuleParamVo27);
                dataCollectionList.Add(permitRuleParamVo28);
                dataCollectionList.Add(permitRuleParamVo30);
                dataCollectionList.Add(permitRuleParamVo32);
                dataCollectionList.Add(permitRuleParamVo34);
                dataCollectionList.Add(permitRuleParamVo36);
                dataCollectionList.Add(permitRuleParamVo39);
                dataCollectionList.Add(permitRuleParamVo45);
                dataCollectionList.Add(permitRuleParamVo46);
                dataCollectionList.Add(permitRuleParamVo47);
                dataCollectionList.Add(permitRuleParamVo48);
                dataCollectionList.Add(permitRuleParamVo49);
                dataCollectionList.Add(permitRuleParamVo77);

                dataCollectionList.Add(permitRuleParamVo50);

                //For PMT-830.
                dataCollectionList.Add(permitRuleParamVo51);


                // For PMT-822
                dataCollectionList.Add(permitRuleParamVo52);

                dataCollectionList.Add(permitRuleParamVo54);
                dataCollectionList.Add(permitRuleParamVo60);
                dataCollectionList.Add(permitRuleParamVo61);
                dataCollectionList.Add(permitRuleParamVo63);
                dataCollectionList.Add(permitRuleParamVo66);
                dataCollectionList.Add(permitRuleParamVo131);
                dataCollectionList.Add(permitRuleParamVo61232);

                dataCollectionList.Add(permitRuleParamVo970795);

                dataCollectionList.Add(permitRuleParamVo902016);
                dataCollectionList.Add(permitRuleParamVo30042015);
                dataCollectionList.Add(permitRuleParamVo300420152);
                dataCollectionList.Add(permitRuleParamVo7);
                dataCollectionList.Add(permitRuleParamVo8757);
                dataCollectionList.Add(permitRuleParamVo10012014);
                dataCollectionList.Add(permitRuleParamVo300420159);

                dataCollectionList.Add(permitRuleParamVo8758675);
                dataCollectionList.Add(permitRuleParamVo35);
                dataCollectionList.Add(permitRuleParamVo100);
            }
            catch (Exception e)
            {
                // Any failure is logged and rethrown as a new Exception with the original kept as
                // its inner exception, so callers get either the complete list or an exception and
                // never a partial result.
                logger.fatal("Exception in SpecialConditionServiceImpl.getStaticParameters():" + e); //please use this wording for trace
                throw new Exception("Exception in SpecialConditionServiceImpl.getStaticParameters():" + e.Message, e);
            }

            // Reached only on success, because the catch block always rethrows.
            logger.debug("Exiting SpecialConditionServiceImpl.getStaticParameters()");//please use this wording for trace
            return dataCollectionList;
        }
    }
}
