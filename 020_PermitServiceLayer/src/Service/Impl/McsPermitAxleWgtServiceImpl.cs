/*
 * Turns a permit's ordered list of axle weight records into bridge-formula and pavement results,
 * and updates the records it is given in place. Axle records are folded into per-vehicle
 * summaries, which are runs of consecutive axles with the same equipment type. They are also
 * folded into axle groups, which are runs of axles spaced more than 0 and under 2.5 apart.
 * computeNewBridgeFormula and computeAxleGroupRatio then fill allowable weights and
 * load-to-allowable ratios, reading allowable bridge weights from an XML table under the web
 * application's root. setBridgeFormulaUpdatedPermitAxleWgtDtoVos runs those steps in order and
 * copies the results back onto each axle record, and
 * GetBridgeCalcResultDtoFromBridgeFormulaSummaryCalcVos turns the labelled result rows into one
 * calculation record. The other methods fetch stored axle records through the DAO factory, reshape
 * their load columns by weight type, and render them as a delimited description string.
 */
using System.Collections.Generic;
using System.Linq;
using PermitDataLayer.Dao;
using System;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitGenUtil.Util;
using System.Xml.Linq;
using System.Web.Hosting;
using System.Web;
using PermitServiceLayer.Util;
using GenServiceLayer.service;
using GenUtil.Util.OO;
using System.Data;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// Description           This is the implementation class of all business methods related to MCS_PERMIT_AXLE_WGT dao, all the services will be created/implemented here
    /// </summary>
    public class McsPermitAxleWgtServiceImpl : McsPermitAxleWgtService
    {
        /// <summary>
        /// Static, so one logger serves every instance. Most methods here log entry and exit at
        /// debug level, and log a caught exception at fatal level before wrapping and rethrowing
        /// it.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsPermitAxleWgtServiceImpl));

        public List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid)
        {
            logger.debug("Entering " + " .getMcsPermitAxleWgtDtos()");

            List<PermitAxleWgtDtoVo> returnListOfMcsPermitAxleWgtList = null;

            try
            {
                // The list comes straight from the DAO, and nothing here replaces a null result
                // with an empty list, so callers must handle whatever the DAO returns.
                returnListOfMcsPermitAxleWgtList = odowDaoFactory.getMcsPermitAxleWgtDao().getMcsPermitAxleWgtDtos(axleUid);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in " + " .getMcsPermitAxleWgtDtos():" + ex);
                // The failure is rethrown as a plain Exception whose message appends the original
                // message and whose InnerException keeps the original, so callers see one
                // exception type from this method.
                throw new Exception("Exception in " + " .getMcsPermitAxleWgtDtos():" + ex.Message, ex);

            }

            logger.debug("Exiting " + " .getMcsPermitAxleWgtDtos()");
            return returnListOfMcsPermitAxleWgtList;
        }

        /// <summary>
        /// This method will be called only when any of the properties of BridgeFormulaAxleSummaryVos are changed during 
        /// slider is changed or value is changed. This will calculate the eastablished propertires and return BridgeFormulaAxleSummaryVos.
        /// Please pass the chkAllowReduceLoad,chkAllowExceptionalLoad to lread the values from UI reduce and exceptional chekbox.
        /// </summary>
        /// <returns></returns>
        public List<BridgeFormulaSummaryCalcVo> computeNewBridgeFormula(List<BridgeFormulaAxleSummaryVo> BridgeFormulaAxleSummaryVos
            , List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos
            , bool chkAllowReduceLoad, bool chkAllowExceptionalLoad)
        {
            // Preconditions: BridgeFormulaAxleSummaryVos must describe the same axles, in the same
            // order, as PermitAxleWgtDtoVos, and every record must be a McsPermitAxleWgtDto. There
            // must be at least two axles; the caller in this class only invokes it with two or
            // more. Nothing here catches exceptions. The summary objects are updated in place, and
            // the returned rows are built alongside them.
            List<BridgeFormulaSummaryCalcVo> LstBridgeFormulaSummaryCalcVos = new List<BridgeFormulaSummaryCalcVo>();

            // Holds each axle's distance from the first axle, indexed by 0-based axle number. It
            // is sized by the record count, so the summaries may not describe more axles than
            // there are records.
            decimal[] MAxleLocation = new decimal[PermitAxleWgtDtoVos.Count];
            int i = 0;
            int k = 0;
            decimal j = 0;
            // Per-axle weight table. Row 1 holds normal loads per axle, row 2 holds reduced or
            // exceptional loads, and row 3 holds exceptional loads. Columns are 1-based axle
            // numbers, so row 0 and column 0 are never used, and 4 rows by Count+1 columns is
            // exactly enough.
            decimal[,] wx = new decimal[4, PermitAxleWgtDtoVos.Count + 1];
            decimal[] AxleDistance = new decimal[PermitAxleWgtDtoVos.Count];
            // These per-case arrays use the same row number 1 to 3 as wx, and index 0 stays
            // unused. They are created on every call and start at zero, which the BendMoment, LHS
            // and RHS sums below rely on.
            decimal[] TotalWeight = new decimal[4];
            decimal[] BendMoment = new decimal[4];
            decimal[] Eqvntmoment = new decimal[4];
            int[] NearstAxle = new int[4];
            decimal dVarval = 0;
            decimal[] MomntArmWght = new decimal[4];
            decimal[] DriveAxleWt = new decimal[4];
            decimal[] RHS = new decimal[4];
            decimal[] LHS = new decimal[4];
            decimal[] AllGvwBrdg = new decimal[4];
            // Total axle count across all vehicle summaries. It bounds every axle loop below, and
            // it equals PermitAxleWgtDtoVos.Count when the summaries were built from the same
            // list.
            int ENoofAxles = BridgeFormulaAxleSummaryVos.Select(a => a.NoOfAxlePerVehicle).Sum();
            int NoOfVehicles = BridgeFormulaAxleSummaryVos.Count;
            decimal[] dblVehicleLength = new decimal[NoOfVehicles + 1];
            // The spacing stored on record s-1 is the gap to the next axle, so MAxleLocation[s]
            // accumulates those gaps while axle 0 stays at 0. Example: spacings 3.0, 1.2 and 1.2
            // on four axles give locations 0, 3.0, 4.2 and 5.4. The spacing on the last record is
            // never read here.
            for (int s = 1; s <= ENoofAxles - 1; s++)
            {
                AxleDistance[s] = ((McsPermitAxleWgtDto)PermitAxleWgtDtoVos[s - 1]).InterAxleSpacing;

                if (s > 1)
                {
                    MAxleLocation[s] = MAxleLocation[s - 1] + AxleDistance[s];
                }
                else
                {
                    MAxleLocation[s] = AxleDistance[s];
                }
                
            }

            // The last axle's location is the overall base length, 5.4 in the example above. It is
            // also a divisor in the drive-axle formula further down, so all-zero spacings make
            // that division throw.
            decimal DistOfRightMostAxlefromLeftMostAxle = MAxleLocation[ENoofAxles - 1];

            // Calculating Length of Maximum Equipment Base
            BridgeFormulaSummaryCalcVo lstBridgeFormulaCalcResult0 = new BridgeFormulaSummaryCalcVo();
            lstBridgeFormulaCalcResult0.PropertiesLable = OdowUtil.getResource(OdowUtil.ResourceKeys.RULES_BRIDGE_MAX_EQUI_BASE);
            // Only the normal and reduced columns of this row are filled; its exceptional column
            // is never set here.
            lstBridgeFormulaCalcResult0.NormalLoadValue = DistOfRightMostAxlefromLeftMostAxle.ToString() + string.Empty;
            lstBridgeFormulaCalcResult0.ReducedLoadValue = DistOfRightMostAxlefromLeftMostAxle.ToString() + string.Empty;

            int iNoAxle = 0;
            int iNoAxle1 = 0;
            int p, o;

            // iNoAxle1 tracks the 0-based index of each vehicle's first axle and iNoAxle tracks
            // its last, so a vehicle's length is the distance between them. Example with vehicles
            // of 2 and 3 axles: vehicle 1 spans indexes 0 to 1. After the increments at the bottom
            // both indexes are 2, and adding o-1 gives 2 to 4 for vehicle 2.
            for (p = 1; p <= NoOfVehicles; p++)
            {
                o = BridgeFormulaAxleSummaryVos[p - 1].NoOfAxlePerVehicle;
                iNoAxle = iNoAxle + o - 1;
                dblVehicleLength[p] = MAxleLocation[iNoAxle] - MAxleLocation[iNoAxle1];

                // The allowable weight comes from the UNIT_WEIGHT section of the XML table, keyed
                // by the vehicle's axle count and length. A count or length that matches no row
                // makes GrpWeightsXML throw.
                BridgeFormulaAxleSummaryVos[p - 1].AllowableBridgeWts = Math.Round(GrpWeightsXML(o, dblVehicleLength[p], false),2);

                // Each factor is the load divided by the allowable weight, rounded to two places;
                // for example 30000 over 24000 gives 1.25. An allowable weight of 0 makes the
                // decimal division throw DivideByZeroException. Reduced and exceptional factors
                // are only recomputed when their checkbox is on; otherwise they keep the value the
                // summary already had.
                BridgeFormulaAxleSummaryVos[p - 1].NormalBridgeFactor = Math.Round(BridgeFormulaAxleSummaryVos[p - 1].NormalLoad / BridgeFormulaAxleSummaryVos[p - 1].AllowableBridgeWts, 2);
                
                if (chkAllowReduceLoad)
                {
                    BridgeFormulaAxleSummaryVos[p - 1].ReducedBridgeFactor = Math.Round(BridgeFormulaAxleSummaryVos[p - 1].ReducedLoad / BridgeFormulaAxleSummaryVos[p - 1].AllowableBridgeWts, 2);
                }


                if(chkAllowExceptionalLoad)
                { 
                    BridgeFormulaAxleSummaryVos[p - 1].ExceptionalBridgeFactor = Math.Round(BridgeFormulaAxleSummaryVos[p - 1].ExceptionalLoad / BridgeFormulaAxleSummaryVos[p - 1].AllowableBridgeWts, 2);
                }

                // iNoAxle1 jumps by the vehicle's full axle count. iNoAxle sits on the vehicle's
                // last axle, so one step is enough to reach the next vehicle's first axle.
                iNoAxle1 += o;
                iNoAxle++;
            }

            // Pavement weights are summed per vehicle. iNoAxle2 walks the axle records once across
            // all vehicles, so the vehicles must be in the same order as the records.
            decimal intTotalPavementWeight =0;
            int iNoAxle2 =0;
            int q;
            

            // Calculate Alloweable Pavement Wts

            for (q = 0; q < NoOfVehicles; q++)
            {
                intTotalPavementWeight = 0;
                i = BridgeFormulaAxleSummaryVos[q].NoOfAxlePerVehicle;
                for (int u = 1; u <= i; u++)
                {
                    
                    // Tire widths under 25 are multiplied by 25.4, and wider values are used
                    // unchanged. Each axle then contributes width times tire count times 11.
                    // Example: width 11 with 4 tires gives 279.4 × 4 × 11 = 12293.6.
                    if (((McsPermitAxleWgtDto)PermitAxleWgtDtoVos[iNoAxle2]).TireWidth < 25)
                    {
                        j = ((McsPermitAxleWgtDto)PermitAxleWgtDtoVos[iNoAxle2]).TireWidth * 25.4M;
                    }
                    else
                    {
                        j = ((McsPermitAxleWgtDto)PermitAxleWgtDtoVos[iNoAxle2]).TireWidth;
                    }
                    intTotalPavementWeight = intTotalPavementWeight + (j * ((McsPermitAxleWgtDto)PermitAxleWgtDtoVos[iNoAxle2]).NbrOfTires * 11);
                    iNoAxle2++;
                }
                BridgeFormulaAxleSummaryVos[q].AllowablePvmntWts = intTotalPavementWeight;

                // The same pattern as the bridge factors: load over allowable pavement weight,
                // rounded to two places, with reduced and exceptional computed only when selected.
                // A vehicle whose tires sum to zero makes this division throw.
                BridgeFormulaAxleSummaryVos[q].NormalPvmntFactor = Math.Round(BridgeFormulaAxleSummaryVos[q].NormalLoad / BridgeFormulaAxleSummaryVos[q].AllowablePvmntWts, 2);

                if (chkAllowReduceLoad )
                {
                    BridgeFormulaAxleSummaryVos[q].ReducedPvmntFactor = Math.Round(BridgeFormulaAxleSummaryVos[q].ReducedLoad / BridgeFormulaAxleSummaryVos[q].AllowablePvmntWts, 2);
                }

                if (chkAllowExceptionalLoad)
                {
                    BridgeFormulaAxleSummaryVos[q].ExceptionalPvmntFactor = Math.Round(BridgeFormulaAxleSummaryVos[q].ExceptionalLoad / BridgeFormulaAxleSummaryVos[q].AllowablePvmntWts, 2);
                }
            }

            // Set the value of rows for normal reduce exceptional
            if (chkAllowReduceLoad & chkAllowExceptionalLoad)
            {
                i = 3;
            }
            else if (chkAllowReduceLoad)
            {
                i = 2;
            }
            else if (chkAllowExceptionalLoad)
            {
                i = 2;
            }
            else
            {
                i = 1;
            }

            // i is now the number of load cases, 1 to 3. Row 2 means reduced when reduced is on
            // and exceptional otherwise, and row 3 only exists with both boxes, as exceptional.
            // Every if/else chain below routes a row to its output column by this same rule. The
            // single & evaluates both flags but gives the same result as &&.
            int l = 1;
            int m = 1;
            int n;

            for(l = 1; l <= i; l++)
            {
                m = 1;
                int vehicleIndex = 0;
                int cc = 0;
            

                for (n = 1; n <= NoOfVehicles; n++)
                {
                    cc = BridgeFormulaAxleSummaryVos[n - 1].NoOfAxlePerVehicle;
                    // m is the 1-based number of the vehicle's first axle, and vehicleIndex always
                    // equals n - 1. Each vehicle's load is split evenly across its axles: a normal
                    // load of 20000 on a 2-axle vehicle puts 10000 in each of that vehicle's two
                    // columns.
                    for (int d = m; d < m + cc; d++)
                    {
                        if (l == 1)
                        {
                            wx[l, d] = BridgeFormulaAxleSummaryVos[vehicleIndex].NormalLoad / BridgeFormulaAxleSummaryVos[vehicleIndex].NoOfAxlePerVehicle;
                        }
                        else if (l == 2 & chkAllowReduceLoad)
                        {
                            wx[l, d] = BridgeFormulaAxleSummaryVos[vehicleIndex].ReducedLoad / BridgeFormulaAxleSummaryVos[vehicleIndex].NoOfAxlePerVehicle;
                        }
                        else if (l == 2 & chkAllowExceptionalLoad)
                        {
                            wx[l, d] = BridgeFormulaAxleSummaryVos[vehicleIndex].ExceptionalLoad / BridgeFormulaAxleSummaryVos[vehicleIndex].NoOfAxlePerVehicle;
                        }
                        else
                        {
                            // Reached only for row 3, which exists only when both boxes are
                            // checked, so it holds exceptional loads.
                            wx[l, d] = BridgeFormulaAxleSummaryVos[vehicleIndex].ExceptionalLoad / BridgeFormulaAxleSummaryVos[vehicleIndex].NoOfAxlePerVehicle;
                        }
                    }
                    m = m + cc;
                    vehicleIndex++;
                }
            }
            // Caluclate the Gross Vehicle Weight for normal reduce and exceptionan
            BridgeFormulaSummaryCalcVo lstBridgeFormulaCalcResult6 = new BridgeFormulaSummaryCalcVo();
            lstBridgeFormulaCalcResult6.PropertiesLable = OdowUtil.getResource(OdowUtil.ResourceKeys.RULES_BRIDGE_TK_GVTKWGT_NXP);
            // TotalWeight sums the per-axle shares, so it equals the sum of the vehicles' loads
            // for that case, apart from decimal rounding in the even split. It divides the
            // centroid and the ratio below, so a zero total makes those divisions throw.
            for (int p1 = 1; p1 <= i; p1++)
            {
                TotalWeight[p1] = 0;
                for (int p2 = 1; p2 <= ENoofAxles; p2++)
                {
                    TotalWeight[p1] = TotalWeight[p1] + wx[p1, p2];
                }
                if (p1 == 1)
                {
                    lstBridgeFormulaCalcResult6.NormalLoadValue = Math.Round(TotalWeight[p1], 2) + string.Empty;
                }
                else if (p1 == 2 & chkAllowReduceLoad)
                {
                    lstBridgeFormulaCalcResult6.ReducedLoadValue = Math.Round(TotalWeight[p1], 2) + string.Empty;
                }
                else if (p1 == 2 & chkAllowExceptionalLoad)
                {
                    lstBridgeFormulaCalcResult6.ExceptionalLoadValue = Math.Round(TotalWeight[p1], 2) + string.Empty;
                }
                else
                {
                    lstBridgeFormulaCalcResult6.ExceptionalLoadValue = Math.Round(TotalWeight[p1], 2) + string.Empty;
                }
            }

            //Calculating the Equivalent Bending Moment
            

            for (int p1 = 1; p1 <= i; p1++)
            {
                BendMoment[i] = 0;
                k = ENoofAxles - 1;
                // Each axle's weight is multiplied by its distance from the first axle. Axle 1 is
                // skipped because it sits at 0. wx column p3+1 pairs with location index p3
                // because wx is 1-based and locations are 0-based. Eqvntmoment is then the load
                // centroid measured from the first axle. Example: weights 5000, 10000, 10000 and
                // 10000 at 0, 3.0, 4.2 and 5.4 give 126000 / 35000 = 3.6.
                for (int p3 = 1; p3 <= k; p3++)
                {
                    BendMoment[p1] = BendMoment[p1] + wx[p1, p3 + 1] * MAxleLocation[p3];
                }
                Eqvntmoment[p1] = (BendMoment[p1] / TotalWeight[p1]);
            }

            // Calculating Equivalent Moment Arm
            BridgeFormulaSummaryCalcVo lstBridgeFormulaCalcResult5 = new BridgeFormulaSummaryCalcVo();
            lstBridgeFormulaCalcResult5.PropertiesLable = OdowUtil.getResource(OdowUtil.ResourceKeys.RULES_BRIDGE_EQUI_BENDING_MOM);
            BridgeFormulaSummaryCalcVo lstBridgeFormulaCalcResult1 = new BridgeFormulaSummaryCalcVo();
            lstBridgeFormulaCalcResult1.PropertiesLable = OdowUtil.getResource(OdowUtil.ResourceKeys.RULES_BRIDGE_EQUI_MOMENT_ARM);
            for (int p1= 1; p1 <= i;p1++)
            {
                k = 1; 
                // k stops at the first location that is not left of the centroid, so the centroid
                // lies between locations k-1 and k. With the example's 3.6, the loop passes 3.0
                // and stops at k = 2 (4.2). dVarval is half that gap, 0.6, which marks the
                // midpoint. The loop has no bound of its own and relies on the centroid not
                // passing the last axle, which holds while weights are not negative.
                for (; Eqvntmoment[p1] > MAxleLocation[k]; k++)
                {
                }
                dVarval = ((MAxleLocation[k] - MAxleLocation[k - 1]) / 2); 

                

                // The centroid is left of the midpoint, so the left axle, 1-based number k, is
                // nearest. The arm is the positive distance from that axle to the centroid.
                if (MAxleLocation[k] - dVarval > Eqvntmoment[p1])
                {
                    NearstAxle[p1] = k;
                    MomntArmWght[p1] = Eqvntmoment[p1] - MAxleLocation[NearstAxle[p1] - 1];
                    if (p1 == 1)
                    {
                        lstBridgeFormulaCalcResult5.NormalLoadValue = Math.Round(MomntArmWght[p1], 2) + string.Empty;
                    }
                    else if (p1 == 2 & chkAllowReduceLoad)
                    {
                        lstBridgeFormulaCalcResult5.ReducedLoadValue = Math.Round(MomntArmWght[p1], 2) + string.Empty;
                    }
                    else if (p1 == 2 & chkAllowExceptionalLoad)
                    {
                        lstBridgeFormulaCalcResult5.ExceptionalLoadValue = Math.Round(MomntArmWght[p1], 2) + string.Empty;
                    }
                    else
                    {
                        lstBridgeFormulaCalcResult5.ExceptionalLoadValue = Math.Round(MomntArmWght[p1], 2) + string.Empty;
                    }

                }
                else
                {
                    // The centroid is at or past the midpoint, so the right axle, 1-based number
                    // k+1, is nearest. In the example, 4.2 - 0.6 equals 3.6, so this branch runs
                    // and gives nearest axle 3 with an arm of 0.6. MomntArmWght stays positive for
                    // the formula below. The x - 2x form only negates the displayed value, so the
                    // row shows -0.6.
                    NearstAxle[p1] = k + 1;
                    MomntArmWght[p1] = MAxleLocation[NearstAxle[p1] - 1] - Eqvntmoment[p1];
                    if (p1 == 1)
                    {
                        lstBridgeFormulaCalcResult5.NormalLoadValue = Math.Round(MomntArmWght[p1] - ((2 * (MomntArmWght[p1]))), 2) + string.Empty;
                    }
                    else if (p1 == 2 & chkAllowReduceLoad)
                    {
                        lstBridgeFormulaCalcResult5.ReducedLoadValue = Math.Round(MomntArmWght[p1] - ((2 * (MomntArmWght[p1]))), 2) + string.Empty;
                    }
                    else if (p1 == 2 & chkAllowExceptionalLoad)
                    {
                        lstBridgeFormulaCalcResult5.ExceptionalLoadValue = Math.Round(MomntArmWght[p1] - ((2 * (MomntArmWght[p1]))), 2) + string.Empty;
                    }
                    else
                    {
                        lstBridgeFormulaCalcResult5.ExceptionalLoadValue = Math.Round(MomntArmWght[p1] - ((2 * (MomntArmWght[p1]))), 2) + string.Empty;
                    }
                }
                // NearstAxle is a 1-based axle number. This row, labelled with the moment-arm key,
                // carries it, and GetBridgeCalcResultDtoFromBridgeFormulaSummaryCalcVos reads that
                // label into the AxleNearestCog fields. The signed arm went into the row labelled
                // with the bending-moment key, which becomes the Eccentricity fields.
                if (p1 == 1)
                {
                    lstBridgeFormulaCalcResult1.NormalLoadValue = NearstAxle[p1] + string.Empty;
                }
                else if (p1 == 2 & chkAllowReduceLoad)
                {
                    lstBridgeFormulaCalcResult1.ReducedLoadValue = NearstAxle[p1] + string.Empty;
                }
                else if (p1 == 2 & chkAllowExceptionalLoad)
                {
                    lstBridgeFormulaCalcResult1.ExceptionalLoadValue = NearstAxle[p1] + string.Empty;
                }
                else
                {
                    lstBridgeFormulaCalcResult1.ExceptionalLoadValue = NearstAxle[p1] + string.Empty;
                }
            }

            // Calculate Both side of the Moment
            
            BridgeFormulaSummaryCalcVo lstBridgeFormulaCalcResult2 = new BridgeFormulaSummaryCalcVo();
            lstBridgeFormulaCalcResult2.PropertiesLable = OdowUtil.getResource(OdowUtil.ResourceKeys.RULES_BRIDGE_BM_RHS);

            BridgeFormulaSummaryCalcVo lstBridgeFormulaCalcResult3 = new BridgeFormulaSummaryCalcVo();
            lstBridgeFormulaCalcResult3.PropertiesLable = OdowUtil.getResource(OdowUtil.ResourceKeys.RULES_BRIDGE_BM_LHS);
            for (int p1 = 1; p1 <= i;p1++)
            {
                k = 1;
                k = 1;
                // LHS is the moment about the nearest axle of every axle up to and including it,
                // and RHS is the moment of every axle from it to the last. The nearest axle adds
                // zero to both. Example with nearest axle 3 at 4.2: LHS = 4.2 × 5000 + 1.2 × 10000
                // = 33000 and RHS = 1.2 × 10000 = 12000.
                for (; k <= NearstAxle[p1]; k++)
                {
                    LHS[p1] = ((MAxleLocation[NearstAxle[p1] - 1] - MAxleLocation[k - 1]) * wx[p1, k]) + LHS[p1];
                }
                k = NearstAxle[p1];
                k = NearstAxle[p1];
                for (; k <= ENoofAxles; k++)
                {
                    RHS[p1] = ((MAxleLocation[k - 1] - MAxleLocation[NearstAxle[p1] - 1]) * wx[p1, k]) + RHS[p1];
                }
                if (p1 == 1)
                {
                    lstBridgeFormulaCalcResult2.NormalLoadValue = Math.Round(RHS[p1], 2) + string.Empty;
                    lstBridgeFormulaCalcResult3.NormalLoadValue = Math.Round(LHS[p1], 2) + string.Empty;
                }
                else if (p1 == 2 & chkAllowReduceLoad)
                {
                    lstBridgeFormulaCalcResult2.ReducedLoadValue = Math.Round(RHS[p1], 2) + string.Empty;
                    lstBridgeFormulaCalcResult3.ReducedLoadValue = Math.Round(LHS[p1], 2) + string.Empty;
                }
                else if (p1 == 2 & chkAllowExceptionalLoad)
                {
                    lstBridgeFormulaCalcResult2.ExceptionalLoadValue = Math.Round(RHS[p1], 2) + string.Empty;
                    lstBridgeFormulaCalcResult3.ExceptionalLoadValue = Math.Round(LHS[p1], 2) + string.Empty;
                }
                else
                {
                    lstBridgeFormulaCalcResult2.ExceptionalLoadValue = Math.Round(RHS[p1], 2) + string.Empty;
                    lstBridgeFormulaCalcResult3.ExceptionalLoadValue = Math.Round(LHS[p1], 2) + string.Empty;
                }
            }

            // Calculating Allowable GVW

            BridgeFormulaSummaryCalcVo lstBridgeFormulaCalcResult8 = new BridgeFormulaSummaryCalcVo();
            lstBridgeFormulaCalcResult8.PropertiesLable = OdowUtil.getResource(OdowUtil.ResourceKeys.RULES_BRIDGE_VEH_ALLOWABLE_WGTS);

            BridgeFormulaSummaryCalcVo lstBridgeFormulaCalcResult9 = new BridgeFormulaSummaryCalcVo();
            lstBridgeFormulaCalcResult9.PropertiesLable = OdowUtil.getResource(OdowUtil.ResourceKeys.RULES_ALLOWABLE_GVW);

            BridgeFormulaSummaryCalcVo lstBridgeFormulaCalcResult10 = new BridgeFormulaSummaryCalcVo();
            lstBridgeFormulaCalcResult10.PropertiesLable = OdowUtil.getResource(OdowUtil.ResourceKeys.RULES_ALLOWABLE_GVW_RATIO);
           
            for (int p1 = 1; p1 <= i;p1++)
            {
                
                // DriveAxleWt is four times the summed side moments over the total weight, minus
                // 2(n-1) times the squared arm over base length times n, where n is ENoofAxles. In
                // the example, 4 × 45000 / 35000 ≈ 5.1429 minus 2 × 3 × 0.36 / (5.4 × 4) = 0.1
                // gives about 5.0429. A base length of 0 makes the second division throw.
                DriveAxleWt[p1] = ((4 * (RHS[p1] + LHS[p1])) / TotalWeight[p1]) - (((2 * (ENoofAxles - 1)) * (MomntArmWght[p1] * MomntArmWght[p1])) / ((MAxleLocation[ENoofAxles - 1]) * ENoofAxles));
                // Evaluates 20 + 3D - 0.325D² and scales the result by 1000; with D ≈ 5.0429 that
                // is about 26.864 × 1000 ≈ 26864. The square is taken in double by formatting D as
                // text and parsing it back, both in the current culture. The result is then
                // converted back to decimal, so this term carries double precision.
                AllGvwBrdg[p1] = (20 + (3 * DriveAxleWt[p1]) - (0.325M * Convert.ToDecimal(Math.Pow(double.Parse(DriveAxleWt[p1] + string.Empty), 2)))) * 1000;
                
                if (p1 == 1)
                {
                    lstBridgeFormulaCalcResult8.NormalLoadValue = Math.Round(DriveAxleWt[p1], 2) + string.Empty;

                    lstBridgeFormulaCalcResult9.NormalLoadValue = Math.Round(AllGvwBrdg[p1], 2) + string.Empty;

                    // The ratio is total weight over allowable GVW, 35000 / 26864 ≈ 1.3029 in the
                    // example. The "0.0000" format prints every column with four decimals.
                    lstBridgeFormulaCalcResult10.NormalLoadValue = Math.Round(Convert.ToDouble(TotalWeight[p1] / AllGvwBrdg[p1]), 5).ToString("0.0000");
                }
                else if (p1 == 2 & chkAllowReduceLoad)
                {
                    lstBridgeFormulaCalcResult8.ReducedLoadValue = Math.Round(DriveAxleWt[p1], 2) + string.Empty;

                    lstBridgeFormulaCalcResult9.ReducedLoadValue = Math.Round(AllGvwBrdg[p1], 2) + string.Empty;

                    lstBridgeFormulaCalcResult10.ReducedLoadValue = Math.Round(Convert.ToDouble(TotalWeight[p1] / AllGvwBrdg[p1]), 4).ToString("0.0000");
                }
                else if (p1 == 2 & chkAllowExceptionalLoad)
                {
                    lstBridgeFormulaCalcResult8.ExceptionalLoadValue = Math.Round(DriveAxleWt[p1], 2) + string.Empty;

                    lstBridgeFormulaCalcResult9.ExceptionalLoadValue = Math.Round(AllGvwBrdg[p1], 2) + string.Empty;

                    lstBridgeFormulaCalcResult10.ExceptionalLoadValue = Math.Round(Convert.ToDouble(TotalWeight[p1] / AllGvwBrdg[p1]), 4).ToString("0.0000");
                }
                else
                {
                    lstBridgeFormulaCalcResult8.ExceptionalLoadValue = Math.Round(DriveAxleWt[p1], 2) + string.Empty;

                    lstBridgeFormulaCalcResult9.ExceptionalLoadValue = Math.Round(AllGvwBrdg[p1], 2) + string.Empty;

                    lstBridgeFormulaCalcResult10.ExceptionalLoadValue = Math.Round(Convert.ToDouble(TotalWeight[p1] / AllGvwBrdg[p1]), 4).ToString("0.0000");
                }
            }
            // Rows are returned in this fixed order, not the order they were computed: base
            // length, right moment, left moment, drive-axle value, nearest axle, signed arm,
            // allowable GVW, total weight and ratio.
            // GetBridgeCalcResultDtoFromBridgeFormulaSummaryCalcVos finds rows by label, so it
            // does not rely on this order.
            LstBridgeFormulaSummaryCalcVos.Add(lstBridgeFormulaCalcResult0);

            LstBridgeFormulaSummaryCalcVos.Add(lstBridgeFormulaCalcResult2);

            LstBridgeFormulaSummaryCalcVos.Add(lstBridgeFormulaCalcResult3);

            LstBridgeFormulaSummaryCalcVos.Add(lstBridgeFormulaCalcResult8);

            LstBridgeFormulaSummaryCalcVos.Add(lstBridgeFormulaCalcResult1);

            LstBridgeFormulaSummaryCalcVos.Add(lstBridgeFormulaCalcResult5);

            LstBridgeFormulaSummaryCalcVos.Add(lstBridgeFormulaCalcResult9);

            LstBridgeFormulaSummaryCalcVos.Add(lstBridgeFormulaCalcResult6);

            LstBridgeFormulaSummaryCalcVos.Add(lstBridgeFormulaCalcResult10);

            

            return LstBridgeFormulaSummaryCalcVos;
        }

        
        /// <summary>
        /// Looks up an allowable weight in BridgeFormulaWgtGroup.xml, which is loaded from the web
        /// application's ~/XML folder on every call. It therefore needs a live HttpContext and
        /// loads the file once per vehicle or group. IsAxleGroup picks the GROUP_WEIGHT section,
        /// otherwise UNIT_WEIGHT is used. The first CD_BRIDGE_WGT row in document order whose axle
        /// and spread ranges both match wins. No match makes First throw InvalidOperationException.
        /// </summary>
        private decimal GrpWeightsXML(int intNoAxles, decimal sngSpread, bool IsAxleGroup)
        {
            decimal BridgeWeight;
            XDocument xmlDoc = XDocument.Load(HttpContext.Current.Server.MapPath("~/XML/BridgeFormulaWgtGroup.xml"));
            if (IsAxleGroup)
            {
                // A row matches when NO_OF_AXLE_FRM ≤ axles < NO_OF_AXLE_TO and SNG_SPREAD_FRM ≤
                // spread < SNG_SPREAD_TO. A blank upper bound is replaced by the value plus 1 so
                // the strict test passes, and a blank lower spread bound counts as 0. Example:
                // NO_OF_AXLE_FRM 3 with a blank NO_OF_AXLE_TO accepts 3 or more axles. A missing
                // element, rather than a blank one, throws at .Value.
                BridgeWeight = Decimal.Parse(
                    xmlDoc.Elements("CD_BRIDGE_WGT_List").Elements("GROUP_WEIGHT").Elements("CD_BRIDGE_WGT")
               .Where(a => intNoAxles >= int.Parse(a.Element("NO_OF_AXLE_FRM").Value) &&
               intNoAxles < int.Parse(a.Element("NO_OF_AXLE_TO").Value.Trim() == string.Empty ? (intNoAxles + 1).ToString() : a.Element("NO_OF_AXLE_TO").Value)
               ).Where(a => sngSpread >= Decimal.Parse(a.Element("SNG_SPREAD_FRM").Value.Trim() == string.Empty ? "0" : a.Element("SNG_SPREAD_FRM").Value.Trim()) &&
               sngSpread < (a.Element("SNG_SPREAD_TO").Value.Trim() == string.Empty ? sngSpread + Decimal.One : Decimal.Parse(a.Element("SNG_SPREAD_TO").Value))).First().Element("ALL_BRDG_WGT").Value.Trim());
            }
            else
            {
                // Applies the same matching rules to the UNIT_WEIGHT rows, which
                // computeNewBridgeFormula uses for whole vehicles.
                BridgeWeight = Decimal.Parse(
                xmlDoc.Elements("CD_BRIDGE_WGT_List").Elements("UNIT_WEIGHT").Elements("CD_BRIDGE_WGT")
               .Where(a => intNoAxles >= int.Parse(a.Element("NO_OF_AXLE_FRM").Value) &&
               intNoAxles < int.Parse(a.Element("NO_OF_AXLE_TO").Value.Trim() == string.Empty ? (intNoAxles + 1).ToString() : a.Element("NO_OF_AXLE_TO").Value)
               ).Where(a => sngSpread >= Decimal.Parse(a.Element("SNG_SPREAD_FRM").Value.Trim() == string.Empty ? "0" : a.Element("SNG_SPREAD_FRM").Value.Trim()) &&
               sngSpread < (a.Element("SNG_SPREAD_TO").Value.Trim() == string.Empty ? sngSpread + Decimal.One : Decimal.Parse(a.Element("SNG_SPREAD_TO").Value))).First().Element("ALL_BRDG_WGT").Value.Trim());
            }
            
            return BridgeWeight;
        }

        
        /// <summary>
        /// This method will take the PermitAxleWgtDtoVos(which is combination of weight axle and the mentained weight summary screen) from DB and
        /// return the vos in the new format called IList<BridgeFormulaAxleSummaryVo>
        /// Please pas the value IsBindFromDataBase to net get the established values  from DB but to get user input .
        /// </summary>
        /// <param name="PermitAxleWgtDtoVos"></param>
        /// <param name="IsBindFromDataBase"></param>
        /// <returns></returns>
        public List<BridgeFormulaAxleSummaryVo> getBridgeFormulaAxleSummaryVosFromPermitAxleWgtDtoVos(List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos, bool IsBindFromDataBase)
        {
            logger.debug("Entering McsPermitAxleWgtServiceImpl.getBridgeFormulaAxleSummaryVosFromPermitAxleWgtDtoVos()");


            List<BridgeFormulaAxleSummaryVo> BridgeFormulaAxleSummaryVos = new List<BridgeFormulaAxleSummaryVo>();
            // bfasv holds the summary of the current run between loop iterations; the
            // matching-type branch below adds to it without re-creating it.
            BridgeFormulaAxleSummaryVo bfasv = null;



            try
            {
                // Builds one summary per run of consecutive records whose EquipType matches,
                // ignoring case. A type that reappears after a different one starts a new summary.
                // Example: Tractor, tractor, Trailer and Tractor give three summaries of 2, 1 and
                // 1 axles. An empty list returns an empty list. In a list of two or more records,
                // a null EquipType throws through ToLower.
                for (int i = 0; i < PermitAxleWgtDtoVos.Count; i++)
                {
                    PermitAxleWgtDtoVo paw = PermitAxleWgtDtoVos[i];

                    if (i == 0)
                    {
                        bfasv = new BridgeFormulaAxleSummaryVo();

                        bfasv.EquipmentType = ((McsPermitAxleWgtDto)paw).EquipType;
                        bfasv.NoOfAxlePerVehicle = 1;
                        bfasv.NormalLoad = ((McsPermitAxleWgtDto)paw).NormalLoad;
                        bfasv.ReducedLoad = ((McsPermitAxleWgtDto)paw).ReducedLoad;
                        bfasv.ExceptionalLoad = ((McsPermitAxleWgtDto)paw).ExceptionalLoad;
                        bfasv.GAWR = ((McsPermitAxleWgtDto)paw).MfgRating;

                        // With IsBindFromDataBase, the stored factors and allowable weights come
                        // from the first record of each run only; later records in the run add
                        // loads but never overwrite them. Without it, those properties keep their
                        // defaults until computeNewBridgeFormula fills them.
                        if (IsBindFromDataBase)
                        {
                            bfasv.NormalBridgeFactor = ((McsPermitAxleWgtDto)paw).NormalBrdgFact;
                            bfasv.ReducedBridgeFactor = ((McsPermitAxleWgtDto)paw).ReducedBrdgFact;
                            bfasv.NormalPvmntFactor = ((McsPermitAxleWgtDto)paw).NormalPvmntFact;
                            bfasv.ReducedPvmntFactor = ((McsPermitAxleWgtDto)paw).ReducedPvmntFact;
                            bfasv.ExceptionalBridgeFactor = ((McsPermitAxleWgtDto)paw).ExceptionalBrdgFact;
                            bfasv.ExceptionalPvmntFactor = ((McsPermitAxleWgtDto)paw).ExceptionalPvmntFact;
                            bfasv.AllowableBridgeWts = ((McsPermitAxleWgtDto)paw).AllBrdgWgt;
                            bfasv.AllowablePvmntWts = ((McsPermitAxleWgtDto)paw).AllPvmntWgt;
                        }
                        BridgeFormulaAxleSummaryVos.Add(bfasv);
                    }
                    else
                    {
                        PermitAxleWgtDtoVo pawPrev = PermitAxleWgtDtoVos[i - 1];
                        if (((McsPermitAxleWgtDto)paw).EquipType.ToLower() == ((McsPermitAxleWgtDto)pawPrev).EquipType.ToLower())
                        {
                            // Loads and GAWR accumulate across the run, so a vehicle's NormalLoad,
                            // ReducedLoad and ExceptionalLoad are sums over its axles.
                            // computeNewBridgeFormula later splits them evenly back across the
                            // axles.
                            bfasv.NoOfAxlePerVehicle = bfasv.NoOfAxlePerVehicle + 1;
                            bfasv.NormalLoad = bfasv.NormalLoad + ((McsPermitAxleWgtDto)paw).NormalLoad;
                            bfasv.ReducedLoad = bfasv.ReducedLoad + ((McsPermitAxleWgtDto)paw).ReducedLoad;
                            bfasv.ExceptionalLoad = bfasv.ExceptionalLoad + ((McsPermitAxleWgtDto)paw).ExceptionalLoad;
                            bfasv.GAWR = bfasv.GAWR + ((McsPermitAxleWgtDto)paw).MfgRating;

                        }
                        else
                        {
                            bfasv = new BridgeFormulaAxleSummaryVo();

                            bfasv.EquipmentType = ((McsPermitAxleWgtDto)paw).EquipType;
                            bfasv.NoOfAxlePerVehicle = 1;
                            bfasv.NormalLoad = ((McsPermitAxleWgtDto)paw).NormalLoad;
                            bfasv.ReducedLoad = ((McsPermitAxleWgtDto)paw).ReducedLoad;
                            bfasv.ExceptionalLoad = ((McsPermitAxleWgtDto)paw).ExceptionalLoad;
                            bfasv.GAWR = ((McsPermitAxleWgtDto)paw).MfgRating;


                            if (IsBindFromDataBase)
                            {
                                bfasv.NormalBridgeFactor = ((McsPermitAxleWgtDto)paw).NormalBrdgFact;
                                bfasv.ReducedBridgeFactor = ((McsPermitAxleWgtDto)paw).ReducedBrdgFact;
                                bfasv.NormalPvmntFactor = ((McsPermitAxleWgtDto)paw).NormalPvmntFact;
                                bfasv.ReducedPvmntFactor = ((McsPermitAxleWgtDto)paw).ReducedPvmntFact;
                                bfasv.ExceptionalBridgeFactor = ((McsPermitAxleWgtDto)paw).ExceptionalBrdgFact;
                                bfasv.ExceptionalPvmntFactor = ((McsPermitAxleWgtDto)paw).ExceptionalPvmntFact;
                                bfasv.AllowableBridgeWts = ((McsPermitAxleWgtDto)paw).AllBrdgWgt;
                                bfasv.AllowablePvmntWts = ((McsPermitAxleWgtDto)paw).AllPvmntWgt;
                            }
                            BridgeFormulaAxleSummaryVos.Add(bfasv);
                        }


                    }

                }

                
                
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsPermitAxleWgtServiceImpl.getBridgeFormulaAxleSummaryVosFromPermitAxleWgtDtoVos():" + ex);
                // The original exception stays as InnerException. A record that is not a
                // McsPermitAxleWgtDto fails its cast and also ends up here.
                throw new Exception("Exception in McsPermitAxleWgtServiceImpl.getBridgeFormulaAxleSummaryVosFromPermitAxleWgtDtoVos():" + ex.Message, ex);
            }

            logger.debug("Exiting McsPermitAxleWgtServiceImpl.getBridgeFormulaAxleSummaryVosFromPermitAxleWgtDtoVos()");
            return BridgeFormulaAxleSummaryVos;
        }


        /// <summary>
        /// This method will return list of  BridgeFormulaAxleGroupVo. This method will be called when GO is presses or when any of the 
        /// UI controls in the axle group table is changed. 
        /// This method will return list of BridgeFormulaAxleGroup object 
        /// The importatnt properties of the  BridgeFormulaAxleGroup object  are listed below
        /// 1) AxleGroup 
        /// 2) AllowableGroupWeight 
        /// 3) NTotalWeightRequest 
        /// 4) RTotalWeightRequest 
        /// 5) ETotalWeightRequest
        /// 6) NAxleGroupRatio 
        /// 7) RAxleGroupRatio 
        /// 8) EAxleGroupRatio
        /// </summary>
        /// <param name="PermitAxleWgtDtoVos"></param>
        /// <returns></returns>
        public List<BridgeFormulaAxleGroupVo> getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVos(List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos, bool IsBindFromDataBase)
        {
            logger.debug("Entering McsPermitAxleWgtServiceImpl.getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVos()");
            SessionContext sessionContext = UtilSettings.SessionContext;

            List<BridgeFormulaAxleGroupVo> lstBridgeFormulaAxleGroupVo = new List<BridgeFormulaAxleGroupVo>();

            try
            {
                if (PermitAxleWgtDtoVos.Count > 0)
                {
                    // axleGroup numbers the groups from 1 in list order.
                    // currentBridgeFormulaAxleGroupVo is non-null only while a run of close-spaced
                    // axles is open.
                    short axleGroup = 1;
                    BridgeFormulaAxleGroupVo currentBridgeFormulaAxleGroupVo = null;
                    for (int i = 0; i < PermitAxleWgtDtoVos.Count; i++)
                    {
                        PermitAxleWgtDtoVo paw = PermitAxleWgtDtoVos[i];
                        // An axle whose spacing to the next axle is more than 0 and under 2.5, and
                        // which is not the last record, opens or extends a group with the axle
                        // after it. The last record always takes the else branch, so any open
                        // group is closed and every axle lands in a group. Example: spacings 3.0,
                        // 1.3, 1.3 and 0 give group 1 holding the first axle and group 2 holding
                        // three axles with a spread of 2.6.
                        if (((McsPermitAxleWgtDto)paw).InterAxleSpacing < 2.5M && ((McsPermitAxleWgtDto)paw).InterAxleSpacing > 0 &&
                                                i < PermitAxleWgtDtoVos.Count - 1)
                        {
                            // On opening, the count is set to 1 and immediately raised to 2,
                            // covering the current axle and the one it is spaced to. Each further
                            // close axle adds one. The closing axle in the else branch adds its
                            // loads but no count, because it was already counted.
                            if (currentBridgeFormulaAxleGroupVo == null)
                            {
                                // The session's language preference is passed to every new group
                                // object.
                                currentBridgeFormulaAxleGroupVo = new BridgeFormulaAxleGroupVo(sessionContext.UserLanguagePref);
                                currentBridgeFormulaAxleGroupVo.AxleGroup = axleGroup;
                                currentBridgeFormulaAxleGroupVo.NoOfAxle = 1;
                            }
                            currentBridgeFormulaAxleGroupVo.NoOfAxle = currentBridgeFormulaAxleGroupVo.NoOfAxle + 1;
                            currentBridgeFormulaAxleGroupVo.NTotalWeightRequest = currentBridgeFormulaAxleGroupVo.NTotalWeightRequest + ((McsPermitAxleWgtDto)paw).NormalLoad;
                            currentBridgeFormulaAxleGroupVo.RTotalWeightRequest = currentBridgeFormulaAxleGroupVo.RTotalWeightRequest + ((McsPermitAxleWgtDto)paw).ReducedLoad;
                            currentBridgeFormulaAxleGroupVo.ETotalWeightRequest = currentBridgeFormulaAxleGroupVo.ETotalWeightRequest + ((McsPermitAxleWgtDto)paw).ExceptionalLoad;
                            // Only spacings inside the group are summed; the closing axle's
                            // spacing is the gap to the next group and is left out. This spread
                            // and NoOfAxle are the keys computeAxleGroupRatio passes to the
                            // GROUP_WEIGHT lookup.
                            currentBridgeFormulaAxleGroupVo.CummulativeInterAxleSpacing = currentBridgeFormulaAxleGroupVo.CummulativeInterAxleSpacing + ((McsPermitAxleWgtDto)paw).InterAxleSpacing;

                            // Stored group values are copied from each record of the group in
                            // turn, in both branches, so the last record of the group decides
                            // them.
                            if (IsBindFromDataBase)
                            {
                                currentBridgeFormulaAxleGroupVo.AllowableGroupWeight = ((McsPermitAxleWgtDto)paw).GroupAllowableWgt;
                                currentBridgeFormulaAxleGroupVo.NAxleGroupRatio = ((McsPermitAxleWgtDto)paw).NAxleGroupRatio;
                                currentBridgeFormulaAxleGroupVo.RAxleGroupRatio = ((McsPermitAxleWgtDto)paw).RAxleGroupRatio;
                                currentBridgeFormulaAxleGroupVo.EAxleGroupRatio = ((McsPermitAxleWgtDto)paw).EAxleGroupRatio;

                            }
                        }
                        else
                        {
                            // A record reached with no open group forms a group on its own; its
                            // count is the constructor's starting value plus one.
                            if (currentBridgeFormulaAxleGroupVo == null)
                            {
                                currentBridgeFormulaAxleGroupVo = new BridgeFormulaAxleGroupVo(sessionContext.UserLanguagePref);
                                currentBridgeFormulaAxleGroupVo.AxleGroup = axleGroup;

                                currentBridgeFormulaAxleGroupVo.NoOfAxle = currentBridgeFormulaAxleGroupVo.NoOfAxle + 1;
                            }
                            currentBridgeFormulaAxleGroupVo.NTotalWeightRequest = currentBridgeFormulaAxleGroupVo.NTotalWeightRequest + ((McsPermitAxleWgtDto)paw).NormalLoad;
                            currentBridgeFormulaAxleGroupVo.RTotalWeightRequest = currentBridgeFormulaAxleGroupVo.RTotalWeightRequest + ((McsPermitAxleWgtDto)paw).ReducedLoad;
                            currentBridgeFormulaAxleGroupVo.ETotalWeightRequest = currentBridgeFormulaAxleGroupVo.ETotalWeightRequest + ((McsPermitAxleWgtDto)paw).ExceptionalLoad;

                            if (IsBindFromDataBase)
                            {
                                currentBridgeFormulaAxleGroupVo.AllowableGroupWeight = ((McsPermitAxleWgtDto)paw).GroupAllowableWgt;
                                currentBridgeFormulaAxleGroupVo.NAxleGroupRatio = ((McsPermitAxleWgtDto)paw).NAxleGroupRatio;
                                currentBridgeFormulaAxleGroupVo.RAxleGroupRatio = ((McsPermitAxleWgtDto)paw).RAxleGroupRatio;
                                currentBridgeFormulaAxleGroupVo.EAxleGroupRatio = ((McsPermitAxleWgtDto)paw).EAxleGroupRatio;

                            }
                            // Closing the group: it is added to the list, the group number
                            // advances, and the reference is cleared so the next close-spaced axle
                            // starts a fresh object.
                            lstBridgeFormulaAxleGroupVo.Add(currentBridgeFormulaAxleGroupVo);
                            axleGroup++;
                            currentBridgeFormulaAxleGroupVo = null;

                        }
                    }

                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsPermitAxleWgtServiceImpl.getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVos():" + ex);
                throw new Exception("Exception in McsPermitAxleWgtServiceImpl.getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVos():" + ex.Message, ex);
            }

            logger.debug("Exiting McsPermitAxleWgtServiceImpl.getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVos()");
            return lstBridgeFormulaAxleGroupVo;
        }
        /// <summary>
        /// Groups by a simpler rule. Every record raises the count and adds its NormalLoad and
        /// spacing. A record whose spacing is 2.5 or more closes the current group into the list
        /// and opens the next one. Spacings of 0 or less keep the group open. Only groups closed by
        /// such a record are returned, and reduced and exceptional loads are not summed.
        /// </summary>
        public List<BridgeFormulaAxleGroupVo> getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVosOld(List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos)
        {
            logger.debug("Entering McsPermitAxleWgtServiceImpl.getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVos()");
            SessionContext sessionContext = UtilSettings.SessionContext;

            List<BridgeFormulaAxleGroupVo> lstBridgeFormulaAxleGroupVo = new List<BridgeFormulaAxleGroupVo>();

            try
            {
                if (PermitAxleWgtDtoVos.Count > 0)
                {
                    short axleGroup = 1;
                    BridgeFormulaAxleGroupVo currentBridgeFormulaAxleGroupVo = null;
                    for (int i = 0; i < PermitAxleWgtDtoVos.Count; i++)
                    {
                        PermitAxleWgtDtoVo paw = PermitAxleWgtDtoVos[i];
                       
                        if (i == 0)
                        {
                            currentBridgeFormulaAxleGroupVo = new BridgeFormulaAxleGroupVo(sessionContext.UserLanguagePref);
                            currentBridgeFormulaAxleGroupVo.AxleGroup = axleGroup;
                        }
                        currentBridgeFormulaAxleGroupVo.NoOfAxle = currentBridgeFormulaAxleGroupVo.NoOfAxle+1;
                        currentBridgeFormulaAxleGroupVo.NTotalWeightRequest = currentBridgeFormulaAxleGroupVo.NTotalWeightRequest + ((McsPermitAxleWgtDto)paw).NormalLoad;
                        currentBridgeFormulaAxleGroupVo.CummulativeInterAxleSpacing = currentBridgeFormulaAxleGroupVo.CummulativeInterAxleSpacing + ((McsPermitAxleWgtDto)paw).InterAxleSpacing;
                        if (!(((McsPermitAxleWgtDto)paw).InterAxleSpacing < 2.5M))
                        {
                              lstBridgeFormulaAxleGroupVo.Add(currentBridgeFormulaAxleGroupVo);
                              axleGroup++;
                              currentBridgeFormulaAxleGroupVo = new BridgeFormulaAxleGroupVo(sessionContext.UserLanguagePref);
                              currentBridgeFormulaAxleGroupVo.AxleGroup = axleGroup;
                          }
                    }

                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsPermitAxleWgtServiceImpl.getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVos():" + ex);
                throw new Exception("Exception in McsPermitAxleWgtServiceImpl.getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVos():" + ex.Message, ex);
            }

            logger.debug("Exiting McsPermitAxleWgtServiceImpl.getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVos()");
            return lstBridgeFormulaAxleGroupVo;
        }
        /// <summary>
        /// This method has to be called onloading of the page when the user select the PermitWeightDetails from Payment Summary screen
        /// </summary>
        /// <param name="PermitAxleWgtDtoVos"></param>
        /// <returns></returns>
        public List<BridgeFormulaSummaryCalcVo> setBridgeFormulaUpdatedPermitAxleWgtDtoVos(List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos, bool chkAllowReduceLoad, bool chkAllowExceptionalLoad,ref List<BridgeFormulaAxleSummaryVo> BridgeFormulaAxleSummaryVos, ref List<BridgeFormulaAxleGroupVo> BridgeFormulaAxleGroupVos)
        {
            logger.debug("Entering McsPermitAxleWgtServiceImpl.setBridgeFormulaUpdatedPermitAxleWgtDtoVos()");
            List<BridgeFormulaSummaryCalcVo> LstBridgeFormulaSummaryCalcVos = new List<BridgeFormulaSummaryCalcVo>();
            try
            {
                  
                // With fewer than two records no work is done: an empty list is returned and both
                // ref lists stay as the caller passed them. Otherwise the summaries and groups are
                // rebuilt from scratch with IsBindFromDataBase false, so stored factors are
                // ignored and recomputed.
                if (PermitAxleWgtDtoVos.Count >= 2)
                {
                    BridgeFormulaAxleSummaryVos = getBridgeFormulaAxleSummaryVosFromPermitAxleWgtDtoVos(PermitAxleWgtDtoVos, false);

                    BridgeFormulaAxleGroupVos = getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVos(PermitAxleWgtDtoVos, false);
                    // The order matters. computeNewBridgeFormula fills the per-vehicle factors and
                    // allowable weights, and computeAxleGroupRatio fills the group allowables and
                    // ratios. Both need the lists built just above, and both must finish before
                    // the loops below copy their results onto the axle records.
                    LstBridgeFormulaSummaryCalcVos = computeNewBridgeFormula(BridgeFormulaAxleSummaryVos, PermitAxleWgtDtoVos, chkAllowReduceLoad, chkAllowExceptionalLoad);
                    computeAxleGroupRatio(BridgeFormulaAxleGroupVos);

                    int axleCounter =0,vehCounter = 0;
                    int j;
                    // axleCounter walks PermitAxleWgtDtoVos once, advancing by each summary's
                    // NoOfAxlePerVehicle, so every axle record receives the factors of its own
                    // vehicle. This works because the summaries were built from this same list in
                    // this same order.
                    for (int i = 0; i < BridgeFormulaAxleSummaryVos.Count; i++)
                    {
                        BridgeFormulaAxleSummaryVo bfasv = BridgeFormulaAxleSummaryVos[i];

                        for ( j = 0; j < bfasv.NoOfAxlePerVehicle; j++)
                        { 
                            McsPermitAxleWgtDto mpasv = (McsPermitAxleWgtDto)PermitAxleWgtDtoVos[axleCounter];

                            mpasv.NormalPvmntFact = bfasv.NormalPvmntFactor;
                            mpasv.NormalBrdgFact = bfasv.NormalBridgeFactor;
                            mpasv.ReducedPvmntFact = bfasv.ReducedPvmntFactor;
                            mpasv.ReducedBrdgFact = bfasv.ReducedBridgeFactor;
                            mpasv.ExceptionalPvmntFact = bfasv.ExceptionalPvmntFactor;
                            mpasv.ExceptionalBrdgFact = bfasv.ExceptionalBridgeFactor;
                            mpasv.AllPvmntWgt = bfasv.AllowablePvmntWts;  //for showing in the worksheet
                            mpasv.AllBrdgWgt = bfasv.AllowableBridgeWts;  // for showing in the worksheet
                            axleCounter++;
                        }
                    }


                  


                    // Walks the records again, with counter advancing by each group's NoOfAxle.
                    // The groups' counts must add up to the record count; otherwise records are
                    // skipped, or the index runs past the end and throws. Convert.ToInt32 rounds
                    // the allowable group weight to the nearest integer, sending halves to the
                    // even neighbour.
                    int counter = 0,k;
                    for (int i = 0; i < BridgeFormulaAxleGroupVos.Count; i++)
                    {
                        BridgeFormulaAxleGroupVo bfagv = BridgeFormulaAxleGroupVos[i];

                        for ( k = 0; k < bfagv.NoOfAxle; k++)
                        {
                            McsPermitAxleWgtDto mpasv = (McsPermitAxleWgtDto)PermitAxleWgtDtoVos[counter];
                            mpasv.GroupIndicator = bfagv.AxleGroup;
                            mpasv.GroupAllowableWgt = Convert.ToInt32(bfagv.AllowableGroupWeight);
                            mpasv.NAxleGroupRatio = bfagv.NAxleGroupRatio;
                            mpasv.RAxleGroupRatio = bfagv.RAxleGroupRatio;
                            mpasv.EAxleGroupRatio = bfagv.EAxleGroupRatio;

                            counter++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsPermitAxleWgtServiceImpl.setBridgeFormulaUpdatedPermitAxleWgtDtoVos():" + ex);
                throw new Exception("Exception in McsPermitAxleWgtServiceImpl.setBridgeFormulaUpdatedPermitAxleWgtDtoVos():" + ex.Message, ex);
            }

            logger.debug("Exiting McsPermitAxleWgtServiceImpl.setBridgeFormulaUpdatedPermitAxleWgtDtoVos()");
            return LstBridgeFormulaSummaryCalcVos;
        }

        /// <summary>
        /// Converts the labelled rows from computeNewBridgeFormula into one McsPermitBridgeCalcDto.
        /// Each row's PropertiesLable is compared with the resource text for each key, so the rows
        /// must have been labelled with the same resource text. Rows matching no key are ignored,
        /// and a blank or whitespace value becomes 0. Values are parsed in the current culture,
        /// which is also how computeNewBridgeFormula formatted them.
        /// </summary>
        public McsPermitBridgeCalcDto GetBridgeCalcResultDtoFromBridgeFormulaSummaryCalcVos(List<BridgeFormulaSummaryCalcVo> bridgeFormulaSummaryCalcVos)
        {
            logger.debug("Entering McsPermitAxleWgtServiceImpl.GetBridgeCalcResultDtoList()");

            McsPermitBridgeCalcDto mpbc = new McsPermitBridgeCalcDto();


            try
            {

                foreach (BridgeFormulaSummaryCalcVo bridgeFormulaSummaryCalcVo in bridgeFormulaSummaryCalcVos)
                {
                    if (bridgeFormulaSummaryCalcVo.PropertiesLable == OdowUtil.getResource(OdowUtil.ResourceKeys.RULES_BRIDGE_MAX_EQUI_BASE))
                    {
                        // Base length reads only the normal column; computeNewBridgeFormula writes
                        // the same number to the reduced column and never fills the exceptional
                        // one.
                        mpbc.BaseLength = (bridgeFormulaSummaryCalcVo.NormalLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.NormalLoadValue));
                    }
                    else if (bridgeFormulaSummaryCalcVo.PropertiesLable == OdowUtil.getResource(OdowUtil.ResourceKeys.RULES_BRIDGE_BM_RHS))
                    {
                        mpbc.NRightSideMoment = (bridgeFormulaSummaryCalcVo.NormalLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.NormalLoadValue));
                        mpbc.RRightSideMoment = (bridgeFormulaSummaryCalcVo.ReducedLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.ReducedLoadValue));
                        mpbc.ERightSideMoment = (bridgeFormulaSummaryCalcVo.ExceptionalLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.ExceptionalLoadValue));
                    }
                    else if (bridgeFormulaSummaryCalcVo.PropertiesLable == OdowUtil.getResource(OdowUtil.ResourceKeys.RULES_BRIDGE_BM_LHS))
                    {

                        mpbc.NLeftSideMoment = (bridgeFormulaSummaryCalcVo.NormalLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.NormalLoadValue));
                        mpbc.RLeftSideMoment = (bridgeFormulaSummaryCalcVo.ReducedLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.ReducedLoadValue));
                        mpbc.ELeftSideMoment = (bridgeFormulaSummaryCalcVo.ExceptionalLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.ExceptionalLoadValue));

                    }
                    else if (bridgeFormulaSummaryCalcVo.PropertiesLable == OdowUtil.getResource(OdowUtil.ResourceKeys.RULES_BRIDGE_VEH_ALLOWABLE_WGTS))
                    {
                        // The row under this label carries the DriveAxleWt values from
                        // computeNewBridgeFormula, and they are stored in the EquiBendMoment
                        // fields.
                        mpbc.NEquiBendMoment = (bridgeFormulaSummaryCalcVo.NormalLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.NormalLoadValue));
                        mpbc.REquiBendMoment = (bridgeFormulaSummaryCalcVo.ReducedLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.ReducedLoadValue));
                        mpbc.EEquiBendMoment = (bridgeFormulaSummaryCalcVo.ExceptionalLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.ExceptionalLoadValue));

                    }
                    else if (bridgeFormulaSummaryCalcVo.PropertiesLable == OdowUtil.getResource(OdowUtil.ResourceKeys.RULES_BRIDGE_EQUI_MOMENT_ARM))
                    {
                        // This row carries the nearest axle's 1-based number as an integer string,
                        // so Convert.ToInt32 parses it directly.
                        mpbc.NAxleNearestCog = (bridgeFormulaSummaryCalcVo.NormalLoadValue.Trim() == string.Empty ? 0 : Convert.ToInt32(bridgeFormulaSummaryCalcVo.NormalLoadValue));
                        mpbc.RAxleNearestCog = (bridgeFormulaSummaryCalcVo.ReducedLoadValue.Trim() == string.Empty ? 0 : Convert.ToInt32(bridgeFormulaSummaryCalcVo.ReducedLoadValue));
                        mpbc.EAxleNearestCog = (bridgeFormulaSummaryCalcVo.ExceptionalLoadValue.Trim() == string.Empty ? 0 : Convert.ToInt32(bridgeFormulaSummaryCalcVo.ExceptionalLoadValue));

                    }
                    else if (bridgeFormulaSummaryCalcVo.PropertiesLable == OdowUtil.getResource(OdowUtil.ResourceKeys.RULES_BRIDGE_EQUI_BENDING_MOM))
                    {
                        // This row carries the signed moment arm, which is negative when the
                        // nearest axle is right of the centroid, and it lands in the Eccentricity
                        // fields.
                        mpbc.NEccentricity = (bridgeFormulaSummaryCalcVo.NormalLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.NormalLoadValue));
                        mpbc.REccentricity = (bridgeFormulaSummaryCalcVo.ReducedLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.ReducedLoadValue));
                        mpbc.EEccentricity = (bridgeFormulaSummaryCalcVo.ExceptionalLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.ExceptionalLoadValue));
                    }
                    else if (bridgeFormulaSummaryCalcVo.PropertiesLable == OdowUtil.getResource(OdowUtil.ResourceKeys.RULES_ALLOWABLE_GVW))
                    {

                        mpbc.NAllowableGvw = (bridgeFormulaSummaryCalcVo.NormalLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.NormalLoadValue));
                        mpbc.RAllowableGvw = (bridgeFormulaSummaryCalcVo.ReducedLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.ReducedLoadValue));
                        mpbc.EAllowableGvw = (bridgeFormulaSummaryCalcVo.ExceptionalLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.ExceptionalLoadValue));
                    }
                    else if (bridgeFormulaSummaryCalcVo.PropertiesLable == OdowUtil.getResource(OdowUtil.ResourceKeys.RULES_BRIDGE_TK_GVTKWGT_NXP))
                    {
                        // Total weights are parsed as decimal and then rounded to a whole number
                        // by Convert.ToInt32, with halves going to the even neighbour.
                        mpbc.NTotalGvw = (bridgeFormulaSummaryCalcVo.NormalLoadValue.Trim() == string.Empty ? 0 : Convert.ToInt32(Convert.ToDecimal(bridgeFormulaSummaryCalcVo.NormalLoadValue)));
                        mpbc.RTotalGvw = (bridgeFormulaSummaryCalcVo.ReducedLoadValue.Trim() == string.Empty ? 0 : Convert.ToInt32(Convert.ToDecimal(bridgeFormulaSummaryCalcVo.ReducedLoadValue)));
                        mpbc.ETotalGvw = (bridgeFormulaSummaryCalcVo.ExceptionalLoadValue.Trim() == string.Empty ? 0 : Convert.ToInt32(Convert.ToDecimal(bridgeFormulaSummaryCalcVo.ExceptionalLoadValue)));
                    }
                    else if (bridgeFormulaSummaryCalcVo.PropertiesLable == OdowUtil.getResource(OdowUtil.ResourceKeys.RULES_ALLOWABLE_GVW_RATIO))
                    {
                        mpbc.NAgvwr = (bridgeFormulaSummaryCalcVo.NormalLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.NormalLoadValue));
                        mpbc.RAgvwr = (bridgeFormulaSummaryCalcVo.ReducedLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.ReducedLoadValue));
                        mpbc.EAgvwr = (bridgeFormulaSummaryCalcVo.ExceptionalLoadValue.Trim() == string.Empty ? 0 : Decimal.Parse(bridgeFormulaSummaryCalcVo.ExceptionalLoadValue));
                    }
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsPermitAxleWgtServiceImpl.GetBridgeCalcResultDtoList():" + ex);
                throw new Exception("Exception in McsPermitAxleWgtServiceImpl.GetBridgeCalcResultDtoList():" + ex.Message, ex);
            }

            logger.debug("Exiting McsPermitAxleWgtServiceImpl.GetBridgeCalcResultDtoList()");
            return mpbc;

        }
        /// <summary>
        /// Fills each group in place. The allowable weight comes from the GROUP_WEIGHT section of
        /// the XML table, keyed by NoOfAxle and CummulativeInterAxleSpacing. Each ratio is the
        /// requested total over that weight, rounded to two places; for example 30000 over 24000
        /// gives 1.25. All three ratios are computed whichever load cases are selected. An empty
        /// list does nothing, and a zero weight or an unmatched row throws.
        /// </summary>
        public void computeAxleGroupRatio(List<BridgeFormulaAxleGroupVo> bridgeFormulaAxleGroupVos)
        {
            logger.debug("Entering McsPermitAxleWgtServiceImpl.computeAxleGroupRatio()");
            try
            {
                foreach (BridgeFormulaAxleGroupVo bridgeFormulaAxleGroupVo in bridgeFormulaAxleGroupVos)
                {
                    bridgeFormulaAxleGroupVo.AllowableGroupWeight = GrpWeightsXML(bridgeFormulaAxleGroupVo.NoOfAxle, bridgeFormulaAxleGroupVo.CummulativeInterAxleSpacing, true);


                    bridgeFormulaAxleGroupVo.NAxleGroupRatio = Math.Round (bridgeFormulaAxleGroupVo.NTotalWeightRequest / bridgeFormulaAxleGroupVo.AllowableGroupWeight, 2);

                    bridgeFormulaAxleGroupVo.RAxleGroupRatio = Math.Round (bridgeFormulaAxleGroupVo.RTotalWeightRequest / bridgeFormulaAxleGroupVo.AllowableGroupWeight, 2);

                    bridgeFormulaAxleGroupVo.EAxleGroupRatio = Math.Round (bridgeFormulaAxleGroupVo.ETotalWeightRequest / bridgeFormulaAxleGroupVo.AllowableGroupWeight, 2);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsPermitAxleWgtServiceImpl.computeAxleGroupRatio():" + ex);
                throw new Exception("Exception in McsPermitAxleWgtServiceImpl.computeAxleGroupRatio():" + ex.Message, ex);
            }

            logger.debug("Exiting McsPermitAxleWgtServiceImpl.computeAxleGroupRatio()");
        }
        /// <summary>
        /// Fetches the axle records for a supplement's load dimension and rewrites their load
        /// columns so the chosen weight type sits in NormalLoad, changing the records in place. It
        /// returns null unless oDSupplementDto is given, its permit code is in the VCE category and
        /// a load dimension record exists.
        /// </summary>
        public List<PermitAxleWgtDtoVo> getExistingWeightDetails(string VCENbr, string WeightType, ODSupplementDto oDSupplementDto, bool withingHtaF)
        {
            logger.debug("Entering  " + " .getExistingWeightDetails()");
            SessionContext sessionContext = UtilSettings.SessionContext;
            List<PermitAxleWgtDtoVo> returnListOfMcsPermitAxleWgtList = null;

            try
            {

                if(oDSupplementDto!=null)
                { 
                    if (PermitServiceUtil.getPermitCategory(oDSupplementDto.PermitCode) == GenUtil.Util.OO.ODOWConstants.PermitCategory.VCE)
                    {
                        // The supplement's LdUid selects the load dimension record, whose AxleUid
                        // then selects the axle records.
                        var mcsPermitOdowLoadDimDto = odowDaoFactory.getODLoadDimensionDao().fetchLoadDimensionRecord(oDSupplementDto.LdUid);
                        if (mcsPermitOdowLoadDimDto != null)
                        {
                            returnListOfMcsPermitAxleWgtList = odowDaoFactory.getMcsPermitAxleWgtDao().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);

                            // A null or empty axle list is returned as fetched, and all rewriting
                            // is skipped.
                            if (returnListOfMcsPermitAxleWgtList != null && returnListOfMcsPermitAxleWgtList.Count > 0)
                            {
                                // property is a permit-definition value. When it equals OPT-1,
                                // ignoring case, every branch below clears ReducedLoad as well as
                                // ExceptionalLoad; otherwise only ExceptionalLoad is cleared.
                                var property =odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessionContext.PermitCd, 153, sessionContext.PermitSeqNbr).PropertyValue;

                                // WeightType is compared case-sensitively with N, R and E, and any
                                // other value leaves the loads as fetched. For R and E the chosen
                                // column is copied into NormalLoad and ReqWgtPerAxle before any
                                // clearing; clearing first would copy zeros. Example: under R, an
                                // axle with ReducedLoad 8000 ends with NormalLoad and
                                // ReqWgtPerAxle both 8000.
                                if (WeightType.Equals("N"))
                                {
                                    if (StringUtil.equalsIgnoreCase(property, "OPT-1"))
                                    {
                                        returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).ExceptionalLoad = 0);
                                        returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).ReducedLoad = 0);
                                    }
                                    else
                                    {
                                        returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).ExceptionalLoad = 0);
                                    }
                                }
                                else if (WeightType.Equals("R"))
                                {
                                    if (StringUtil.equalsIgnoreCase(property, "OPT-1"))
                                    {
                                        returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).NormalLoad = ((McsPermitAxleWgtDto)a).ReducedLoad);
                                        returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).ReqWgtPerAxle = ((McsPermitAxleWgtDto)a).ReducedLoad);
                                        returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).ReducedLoad = 0);
                                        returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).ExceptionalLoad = 0);
                                    }
                                    else
                                    {
                                        returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).NormalLoad = ((McsPermitAxleWgtDto)a).ReducedLoad);
                                        returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).ReqWgtPerAxle = ((McsPermitAxleWgtDto)a).ReducedLoad);
                                        returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).ExceptionalLoad = 0);
                                    }
                                    
                                }
                                else if (WeightType.Equals("E"))
                                {
                                    if (StringUtil.equalsIgnoreCase(property, "OPT-1"))
                                    {
                                        returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).NormalLoad = ((McsPermitAxleWgtDto)a).ExceptionalLoad);
                                        returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).ReqWgtPerAxle = ((McsPermitAxleWgtDto)a).ExceptionalLoad);
                                        returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).ReducedLoad = 0);
                                        returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).ExceptionalLoad = 0);
                                    }
                                    else
                                    {
                                        returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).NormalLoad = ((McsPermitAxleWgtDto)a).ExceptionalLoad);
                                        returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).ReqWgtPerAxle = ((McsPermitAxleWgtDto)a).ExceptionalLoad);
                                        returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).ExceptionalLoad = 0);
                                    }
                                   
                                }

                                // Stamps -1 into MfgRating, the tire fields, ReqWgtPerAxle and
                                // NormalLoad of every record; GetAxlesDescription writes a
                                // ReqWgtPerAxle of -1 as 0.
                                if (withingHtaF)
                                {
                                    returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).MfgRating = -1);
                                    returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).NbrOfTires = -1);
                                    returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).TireRating = -1);
                                    returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).TireWidth = -1);
                                    returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).ReqWgtPerAxle = -1);
                                    returnListOfMcsPermitAxleWgtList.ForEach(a => ((McsPermitAxleWgtDto)a).NormalLoad = -1);
                                }

                              
                            }
                        }
                    }

                }
                

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in " + " .getExistingWeightDetails():" + ex);
                throw new Exception("Exception in " + " .getExistingWeightDetails():" + ex.Message, ex);

            }

            logger.debug("Exiting " + " .getExistingWeightDetails()");
            return returnListOfMcsPermitAxleWgtList;
        }
        /// <summary>
        /// Renders the records as unit,weight,spacing entries joined by semicolons, with the
        /// mobile-crane flag written in front of each unit name. Lists of zero or one record return
        /// an empty string. Example: two records with isMCS N, weights printing as 5500 and 9000,
        /// and a first spacing of 3.2 give N,Power Unit,5500,3.2;N,Power Unit,9000,0.
        /// </summary>
        public string GetAxlesDescription(List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos, string sLoadType, string LoadCategory)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            string Axles = "";
            string value = string.Empty;
            string unit = "Power Unit";
            string isMCS = Constants.NO;
            var property = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessionContext.PermitCd, 153, sessionContext.PermitSeqNbr).PropertyValue;
            // isMCS starts as Constants.NO and becomes Constants.YES when the permit code is in
            // the comma-separated MobileCraneVCEApplication setting. The option then overrides it.
            // OPT-2 sets Y or N by comparing LoadCategory with the mobile-crane description,
            // ignoring case and outer spaces. OPT-1 sets Y only for the single mobile-crane load
            // type and otherwise keeps the earlier value.
            var isMobileCraneVCEAppValues = ODOWSettings.MobileCraneVCEApplication.Split(',').ToList();
            if (isMobileCraneVCEAppValues.Contains(sessionContext.PermitCd))
            {
                isMCS = Constants.YES;
            }

            if (StringUtil.equalsIgnoreCase(property, "OPT-2"))
            {
                var loadCategoryDesc = GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", GenUtil.Util.OO.ODOWConstants.LoadCategoryCodes.MOBILE_CRANES);

                if (LoadCategory.Trim().ToUpper() == loadCategoryDesc.Trim().ToUpper())
                {
                    isMCS = "Y";
                }
                else
                {

                    isMCS = "N";
                }

            }
            else if (StringUtil.equalsIgnoreCase(property, "OPT-1"))
            {
                if (sLoadType == GenUtil.Util.OO.ODOWConstants.LoadTypeCodes.MOBILE_CRANES_SINGLE)
                {
                    isMCS = "Y";
                }
            }

            if (PermitAxleWgtDtoVos.Count > 1)
            {
                for (int i = 0; i <= PermitAxleWgtDtoVos.Count - 1; i++)
                 {
                     // Unless isMCS is exactly Y, the first three records are labelled Power Unit
                     // and later ones Trailer; with Y, every record is a Power Unit.
                     if (isMCS != "Y")
                     {
                         if (i >= 0 && i < 3)
                         {
                             unit = isMCS + "," + "Power Unit";
                         }
                        
                        else

                         {
                            unit = isMCS + "," + "Trailer";
                        }
                     }
                     else
                     {
                         unit = isMCS + "," + "Power Unit";
                     }
                    
                    string NoOfaxle = "";
                    string InterAxleS = string.Empty;
                    string value1 = string.Empty;
                    // A ReqWgtPerAxle of -1 prints as 0, and so does an InterAxleSpacing of -1.
                    // The last record's spacing is always written as 0 because no axle follows it.
                    NoOfaxle = ((McsPermitAxleWgtDto)PermitAxleWgtDtoVos[i]).ReqWgtPerAxle.Equals(-1) ? "0" : ((McsPermitAxleWgtDto)PermitAxleWgtDtoVos[i]).ReqWgtPerAxle.ToString();
                    if (i != PermitAxleWgtDtoVos.Count - 1)
                    {
                        
                            InterAxleS = ((McsPermitAxleWgtDto)PermitAxleWgtDtoVos[i]).InterAxleSpacing.Equals(decimal.MinusOne) ? "0" : ((McsPermitAxleWgtDto)PermitAxleWgtDtoVos[i]).InterAxleSpacing.ToString();
                    }
                    else
                    {
                        InterAxleS = "0";
                    }
                    
                    if (i != PermitAxleWgtDtoVos.Count)
                    {
                        // Only the last entry omits the semicolon, so the entries are separated
                        // rather than terminated.
                        if (i == PermitAxleWgtDtoVos.Count - 1)
                        {
                            Axles = Axles + unit + "," + NoOfaxle + "," + InterAxleS;
                        }
                        else
                            Axles = Axles + unit + "," + NoOfaxle + "," + InterAxleS + ";";
                    }

                }
            }

            return Axles;

        }
  
    }
}
