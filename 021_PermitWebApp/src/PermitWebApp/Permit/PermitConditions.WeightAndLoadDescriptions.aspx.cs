/*
 * Builds the English and French permit-condition wording for vehicle weights and load descriptions
 * on the PermitConditions page. Each of the three methods loads axle weight rows for an axle uid
 * through the axle weight service and reads the "OEQUPTYP" code table. It then hands the rows, an
 * empty list and two zeroed ref totals to PermitReport.getAxlesforAll, reading tempHta as the
 * total weight and walking combinedAxleDtos afterwards. Per-axle phrases are built by position:
 * the first entry opens the sentence, the last closes it, and any others add comma clauses.
 * Results come back only through the ref string parameters, so callers supply the strings to be
 * replaced or extended.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;

#endregion

namespace PermitWebApp.Permit
{
    public partial class PermitConditions : McsPage
    {
        /// <summary>
        /// Builds annual weight wording for one load chart item into tempE/tempF and, when a
        /// reduced-period total exists, into tempReducedE/tempReducedF. Every cast to
        /// McsPermitLoadChartValDto throws InvalidCastException if item is some other
        /// PermitLoadChartValDtoVo.
        /// </summary>
        private void getWeightDescForAnnualProject(PermitLoadChartValDtoVo item, ref string tempE,
            ref string tempF, ref string tempReducedE, ref string tempReducedF, GenUtil.Util.SessionContext context)
        {
            // The flags are tested in order HTA, standard, enhanced, so if several are YES the
            // earliest wins. A matching flag replaces tempE/tempF outright with fixed wording,
            // skips the axle lookup entirely and leaves the reduced strings untouched.
            if (((McsPermitLoadChartValDto) item).WeightHtaOnly == Constants.YES)
            {
                tempE = ODOWConstants.AnnualPermitValue.PER_HTA;
                tempF = ODOWConstants.AnnualPermitValue.PER_HTA_F;
            }
            else if (((McsPermitLoadChartValDto) item).WeightStdOnly == Constants.YES)
            {
                tempE = ODOWConstants.AnnualPermitValue.PER_STD_ANNUAL;
                tempF = ODOWConstants.AnnualPermitValue.PER_STD_ANNUAL_F;
            }
            else if (((McsPermitLoadChartValDto) item).WeightEnhOnly == Constants.YES)
            {
                tempE = ODOWConstants.AnnualPermitValue.PER_ENH_ONLY_ANNUAL;
                tempF = ODOWConstants.AnnualPermitValue.PER_ENH_ONLY_ANNUAL_F;
            }
            else
            {
                // Reached only when none of the three flags is YES; axle rows are keyed by the
                // chart item's AxleUid.
                var axleDtoList =
                    odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(
                        ((McsPermitLoadChartValDto) item).AxleUid);
                // Read once per call and searched for every axle to turn equipment codes into
                // English and French descriptions.
                var codeTableDtos = GenServiceFactory.getCodeTableService().getAllCodeTable("OEQUPTYP");
                // tempHta and tempStd start at zero and are filled through ref by getAxlesforAll;
                // count is the 1-based position of the current axle and drives the
                // first/middle/last phrasing.
                var tempHta = 0;
                var tempStd = 0;
                var count = 0;
                PermitAxleWgtDtoVo tractor = null;
                var combinedAxleDtos = new List<PermitAxleWgtDtoVo>();
                // Passes the chart item's power-unit axle count, whereas getWeightDescForSingle
                // passes 0 for the same argument.
                new PermitReport().getAxlesforAll(axleDtoList,
                    tractor,
                    ref tempHta,
                    ref tempStd,
                    combinedAxleDtos,
                    ((McsPermitLoadChartValDto) item).NbrOfAxlePwrUnit, context);
                // The HTA total is the figure quoted as TOTAL WEIGHT; tempStd is used below as the
                // reduced-period total.
                var totalWgt = tempHta;
                _ = tempStd;
                // With an empty combined list nothing is appended. With exactly one entry only the
                // count == 1 branch runs, so the text gets no closing period or "<br>".
                foreach (var axleDto in combinedAxleDtos)
                {
                    var noramDrive = string.Empty;
                    var njusDrive = string.Empty;
                    // "DRA" equipment always uses the steer/drive word table, as do axle numbers 1
                    // and 2 of any type; higher numbers on other equipment use the other word
                    // table. For example, AxleNbr 3 on "DRA" reads NumberToSteerDriveWordE[3], but
                    // AxleNbr 3 on another code reads NumberToNoramWordE[3].
                    if (((McsPermitAxleWgtDto) axleDto).EquipType.Trim().Equals("DRA"))
                    {
                        noramDrive = ODOWConstants.NumberToSteerDriveWordE[((McsPermitAxleWgtDto) axleDto).AxleNbr];
                        njusDrive = ODOWConstants.NumberToSteerDriveWordF[((McsPermitAxleWgtDto) axleDto).AxleNbr];
                    }
                    else if (((McsPermitAxleWgtDto) axleDto).AxleNbr <= 2)
                    {
                        noramDrive = ODOWConstants.NumberToSteerDriveWordE[((McsPermitAxleWgtDto) axleDto).AxleNbr];
                        njusDrive = ODOWConstants.NumberToSteerDriveWordF[((McsPermitAxleWgtDto) axleDto).AxleNbr];
                    }
                    else
                    {
                        noramDrive = ODOWConstants.NumberToNoramWordE[((McsPermitAxleWgtDto) axleDto).AxleNbr];
                        njusDrive = ODOWConstants.NumberToNoramWordF[((McsPermitAxleWgtDto) axleDto).AxleNbr];
                    }

                    count++;
                    var equipType = ((McsPermitAxleWgtDto) axleDto).EquipType;
                    var equipTypeF = ((McsPermitAxleWgtDto) axleDto).EquipType;
                    // The lookup compares the untrimmed EquipType, unlike the trimmed "DRA" test
                    // above. When no code row matches, the raw code is shown in both languages;
                    // otherwise the first matching row's English and French text is used.
                    if (codeTableDtos.Where(a => a.TableCode == ((McsPermitAxleWgtDto) axleDto).EquipType).Count() > 0)
                    {
                        equipType = codeTableDtos.Find(a => a.TableCode == ((McsPermitAxleWgtDto) axleDto).EquipType)
                            .TableE;
                        equipTypeF = codeTableDtos.Find(a => a.TableCode == ((McsPermitAxleWgtDto) axleDto).EquipType)
                            .TableF;
                    }

                    // Figures use the "0,000" format, which forces at least four digits with a
                    // group separator: 45500 gives "45,500" and 500 gives "0,500" under a culture
                    // using a comma. Negative values are replaced by the literal "0,000".
                    if (count == 1)
                    {
                        // Appends to whatever tempE held on entry. Example with total 23000 and
                        // axles 5000, 9000, 9000: "TOTAL WEIGHT not to exceed 23,000 kg, provided
                        // weight does not exceed 5,000kg on a …", then ", 9,000 kg on a …", then
                        // ", and 9,000 kg on a ….<br>".
                        tempE = tempE + " TOTAL WEIGHT not to exceed " +
                                (totalWgt < 0 ? "0,000" : totalWgt.ToString("0,000")) + " kg, provided weight does not exceed " +
                                (((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle < 0
                                    ? "0,000"
                                    : ((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle.ToString("0,000")) + "kg on a " +
                                noramDrive + " axle " + equipType;

                        tempF = tempF + " POIDS TOTAL ne pas dépasser " +
                                (totalWgt < 0 ? "0,000" : totalWgt.ToString("0,000")) + " kg, poids prévue ne dépasse pas " +
                                (((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle < 0
                                    ? "0,000"
                                    : ((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle.ToString("0,000")) + " kg sur une " +
                                njusDrive + " essieu " + equipTypeF;
                        // Reduced-period text is written only when the reduced total is positive;
                        // otherwise tempReducedE/tempReducedF keep their incoming values.
                        if (tempStd > 0)
                        {
                            tempReducedE = tempReducedE +
                                           "TOTAL REDUCED PERIOD WEIGHT not to exceed " +
                                           (tempStd < 0 ? "0,000" : tempStd.ToString("0,000")) +
                                           " kg, provided weight does not exceed " +
                                           (((McsPermitAxleWgtDto) axleDto).ReducedLoad < 0
                                               ? "0,000"
                                               : ((McsPermitAxleWgtDto) axleDto).ReducedLoad.ToString("0,000")) +
                                           "kg on a " + noramDrive + " axle " + equipType;
                            tempReducedF = tempReducedF +
                                           "POIDS TOTAL période réduite ne pas dépasser " +
                                           (tempStd < 0 ? "0,000" : tempStd.ToString("0,000")) +
                                           " kg, poids prévue ne dépasse pas " +
                                           (((McsPermitAxleWgtDto) axleDto).ReducedLoad < 0
                                               ? "0,000"
                                               : ((McsPermitAxleWgtDto) axleDto).ReducedLoad.ToString("0,000")) +
                                           " kg sur une " + njusDrive + " essieu " + equipTypeF;
                        }
                    }
                    else if (count == combinedAxleDtos.Count)
                    {
                        // Last axle: English joins with ", and", closes with a period and an HTML
                        // line break so that following text starts on a new line when rendered.
                        tempE = tempE + ", and " +
                                (((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle < 0
                                    ? "0,000"
                                    : ((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle.ToString("0,000")) + " kg on a " +
                                noramDrive + " axle " + equipType + ".<br>";

                        tempF = tempF + ", et " +
                                (((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle < 0
                                    ? "0,000"
                                    : ((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle.ToString("0,000")) + " kg sur une " +
                                njusDrive + " essieu " + equipTypeF + ".<br>";
                        // The reduced-period closing clause joins with a plain ", " rather than ",
                        // and", but ends with the same ".<br>".
                        if (tempStd > 0)
                        {
                            tempReducedE = tempReducedE + ", " +
                                           (((McsPermitAxleWgtDto) axleDto).ReducedLoad < 0
                                               ? "0,000"
                                               : ((McsPermitAxleWgtDto) axleDto).ReducedLoad.ToString("0,000")) +
                                           " kg on a " + noramDrive + " axle " + equipType + ".<br>";

                            tempReducedF = tempReducedF + ", " +
                                           (((McsPermitAxleWgtDto) axleDto).ReducedLoad < 0
                                               ? "0,000"
                                               : ((McsPermitAxleWgtDto) axleDto).ReducedLoad.ToString("0,000")) +
                                           " kg sur une " + njusDrive + " essieu " + equipTypeF + ".<br>";
                        }
                    }
                    else
                    {
                        // Middle axles add a comma clause with no terminator; the sentence stays
                        // open for the last axle.
                        tempE = tempE + ", " +
                                (((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle < 0
                                    ? "0,000"
                                    : ((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle.ToString("0,000")) + " kg on a " +
                                noramDrive + " axle " + equipType;
                        tempF = tempF + ", " +
                                (((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle < 0
                                    ? "0,000"
                                    : ((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle.ToString("0,000")) + " kg sur une " +
                                njusDrive + " essieu " + equipTypeF;
                        // Kept under the same tempStd > 0 test as the opening clause, so reduced
                        // text is either built for every axle or for none.
                        if (tempStd > 0)
                        {
                            tempReducedE = tempReducedE + ", " +
                                           (((McsPermitAxleWgtDto) axleDto).ReducedLoad < 0
                                               ? "0,000"
                                               : ((McsPermitAxleWgtDto) axleDto).ReducedLoad.ToString("0,000")) +
                                           " kg on a " + noramDrive + " axle " + equipType;
                            tempReducedF = tempReducedF + ", " +
                                           (((McsPermitAxleWgtDto) axleDto).ReducedLoad < 0
                                               ? "0,000"
                                               : ((McsPermitAxleWgtDto) axleDto).ReducedLoad.ToString("0,000")) +
                                           " kg sur une " + njusDrive + " essieu " + equipTypeF;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds weight wording for a single-trip load dimension record. Unlike the annual
        /// version, the first axle overwrites tempE/tempF instead of appending, the text starts
        /// directly with the total figure, and it closes with "." and no "&lt;br&gt;". The
        /// tempReducedE/tempReducedF parameters are never assigned here.
        /// </summary>
        private void getWeightDescForSingle(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto,
            List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos, ref string tempE, ref string tempF,
            ref string tempReducedE, ref string tempReducedF, GenUtil.Util.SessionContext context)
        {
            // Axle rows are keyed by the load dimension record's AxleUid.
            var axleDtoList =
                odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto
                    .AxleUid);
            var codeTableDtos = GenServiceFactory.getCodeTableService().getAllCodeTable("OEQUPTYP");
            var tempHta = 0;
            var tempStd = 0;
            var count = 0;
            PermitAxleWgtDtoVo tractor = null;
            var combinedAxleDtos = new List<PermitAxleWgtDtoVo>();
            // Runs before the HTA test below, so the service and code table are queried even when
            // fixed HTA wording is chosen.
            new PermitReport().getAxlesforAll(axleDtoList,
                tractor,
                ref tempHta,
                ref tempStd,
                combinedAxleDtos, 0, context);
            var totalWgt = tempHta;
            _ = tempStd;
            // Trimmed and compared without regard to case, so " y " matches as well as "Y" if YES
            // is "Y". A match replaces tempE/tempF with fixed HTA wording and ignores every axle.
            if (StringUtil.equalsIgnoreCase(mcsPermitOdowLoadDimDto.GrossWeightHtaF.Trim(), Constants.YES))
            {
                tempE = ODOWConstants.AnnualPermitValue.PER_HTA;
                tempF = ODOWConstants.AnnualPermitValue.PER_HTA_F;
            }
            else
            {
                foreach (var axleDto in combinedAxleDtos)
                {
                    var noramDrive = string.Empty;
                    var njusDrive = string.Empty;
                    // Same word-table choice as in the annual method: "DRA" or axle numbers up to
                    // 2 use steer/drive words, the others use the other table.
                    if (((McsPermitAxleWgtDto) axleDto).EquipType.Trim().Equals("DRA"))
                    {
                        noramDrive = ODOWConstants.NumberToSteerDriveWordE[((McsPermitAxleWgtDto) axleDto).AxleNbr];
                        njusDrive = ODOWConstants.NumberToSteerDriveWordF[((McsPermitAxleWgtDto) axleDto).AxleNbr];
                    }
                    else if (((McsPermitAxleWgtDto) axleDto).AxleNbr <= 2)
                    {
                        noramDrive = ODOWConstants.NumberToSteerDriveWordE[((McsPermitAxleWgtDto) axleDto).AxleNbr];
                        njusDrive = ODOWConstants.NumberToSteerDriveWordF[((McsPermitAxleWgtDto) axleDto).AxleNbr];
                    }
                    else
                    {
                        noramDrive = ODOWConstants.NumberToNoramWordE[((McsPermitAxleWgtDto) axleDto).AxleNbr];
                        njusDrive = ODOWConstants.NumberToNoramWordF[((McsPermitAxleWgtDto) axleDto).AxleNbr];
                    }

                    count++;
                    var equipType = ((McsPermitAxleWgtDto) axleDto).EquipType;
                    var equipTypeF = ((McsPermitAxleWgtDto) axleDto).EquipType;
                    // An unmatched equipment code is shown raw in both languages.
                    if (codeTableDtos.Where(a => a.TableCode == ((McsPermitAxleWgtDto) axleDto).EquipType).Count() > 0)
                    {
                        equipType = codeTableDtos.Find(a => a.TableCode == ((McsPermitAxleWgtDto) axleDto).EquipType)
                            .TableE;
                        equipTypeF = codeTableDtos.Find(a => a.TableCode == ((McsPermitAxleWgtDto) axleDto).EquipType)
                            .TableF;
                    }

                    // Assignment, not concatenation: whatever the caller put in tempE/tempF is
                    // discarded. Example with total 30000 and a first axle of 6000: "30,000 kg,
                    // provided weight does not exceed 6,000kg on a …".
                    if (count == 1)
                    {
                        tempE = (totalWgt < 0 ? "0,000" : totalWgt.ToString("0,000")) +
                                " kg, provided weight does not exceed " +
                                (((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle < 0
                                    ? "0,000"
                                    : ((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle.ToString("0,000")) + "kg on a " +
                                noramDrive + " axle " + equipType;
                        tempF = (totalWgt < 0 ? "0,000" : totalWgt.ToString("0,000")) +
                                " kg, poids prévue ne dépasse pas " +
                                (((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle < 0
                                    ? "0,000"
                                    : ((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle.ToString("0,000")) + " kg sur une " +
                                njusDrive + " essieu " + equipTypeF;
                    }
                    else if (count == combinedAxleDtos.Count)
                    {
                        tempE = tempE +
                                ", and " + (((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle < 0
                                    ? "0,000"
                                    : ((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle.ToString("0,000")) + " kg on a " +
                                noramDrive + " axle " + equipType + (".");
                        tempF = tempF +
                                ", et " + (((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle < 0
                                    ? "0,000"
                                    : ((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle.ToString("0,000")) + " kg sur une " +
                                njusDrive + " essieu " + equipTypeF + (".");
                    }
                    else
                    {
                        // Middle axles add a comma clause and leave the sentence open for the last
                        // axle.
                        tempE = tempE + ", " + (((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle < 0
                                   ? "0,000"
                                   : ((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle.ToString("0,000")) + " kg on a " +
                                noramDrive + " axle " + equipType;
                        tempF = tempF + ", " + (((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle < 0
                                   ? "0,000"
                                   : ((McsPermitAxleWgtDto) axleDto).ReqWgtPerAxle.ToString("0,000")) + " kg sur une " +
                                njusDrive + " essieu " + equipTypeF;
                    }
                }
            }
        }

        /// <summary>
        /// Describes the vehicle or load configuration in words rather than weights. LdDesc selects
        /// the "T", "C" or "O" phrasing, and any other value leaves tempE/tempF as passed in. The
        /// first chart item supplies the load type and power-unit axle count, so an empty
        /// permitLoadChartValDtoVos throws ArgumentOutOfRangeException.
        /// </summary>
        private void getLoadDescForSingle(List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos,
            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto, ref string tempE, ref string tempF, GenUtil.Util.SessionContext context)
        {
            var axleDtoList =
                odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto
                    .AxleUid);
            var codeTableDtos = GenServiceFactory.getCodeTableService().getAllCodeTable("OEQUPTYP");
            var tempHta = 0;
            var tempStd = 0;
            var count = 0;
            PermitAxleWgtDtoVo tractor = null;
            var combinedAxleDtos = new List<PermitAxleWgtDtoVo>();
            // The power-unit axle count comes from the first chart item, not from the load
            // dimension record used further down.
            new PermitReport().getAxlesforAll(axleDtoList,
                tractor,
                ref tempHta,
                ref tempStd,
                combinedAxleDtos, ((McsPermitLoadChartValDto) permitLoadChartValDtoVos[0]).NbrOfAxlePwrUnit, context);
            var vehicleWord = "";
            var vehicleWordF = "";
            // A load type other than OTHER is described from the "SLOADTYP" code table. OTHER uses
            // the free-text OtherLdCat, untranslated, in both languages.
            if (((McsPermitLoadChartValDto) permitLoadChartValDtoVos[0]).LoadType !=
                ODOWConstants.LoadTypeCodes.OTHER)
            {
                var codeTableDto = GenServiceFactory.getCodeTableService()
                    .getCodeTableDesc("SLOADTYP", ((McsPermitLoadChartValDto) permitLoadChartValDtoVos[0]).LoadType);
                vehicleWord = codeTableDto.TableE;
                vehicleWordF = codeTableDto.TableF;
            }
            else
            {
                vehicleWord = ((McsPermitLoadChartValDto) permitLoadChartValDtoVos[0]).OtherLdCat;
                vehicleWordF = ((McsPermitLoadChartValDto) permitLoadChartValDtoVos[0]).OtherLdCat;
            }

            foreach (var axleDto in combinedAxleDtos)
            {
                var noramDrive = string.Empty;
                var njusDrive = string.Empty;
                if (((McsPermitAxleWgtDto) axleDto).EquipType.Trim().Equals("DRA"))
                {
                    noramDrive = ODOWConstants.NumberToSteerDriveWordE[((McsPermitAxleWgtDto) axleDto).AxleNbr];
                    njusDrive = ODOWConstants.NumberToSteerDriveWordF[((McsPermitAxleWgtDto) axleDto).AxleNbr];
                }
                else if (((McsPermitAxleWgtDto) axleDto).AxleNbr <= 2)
                {
                    noramDrive = ODOWConstants.NumberToSteerDriveWordE[((McsPermitAxleWgtDto) axleDto).AxleNbr];
                    njusDrive = ODOWConstants.NumberToSteerDriveWordF[((McsPermitAxleWgtDto) axleDto).AxleNbr];
                }
                else
                {
                    noramDrive = ODOWConstants.NumberToNoramWordE[((McsPermitAxleWgtDto) axleDto).AxleNbr];
                    njusDrive = ODOWConstants.NumberToNoramWordF[((McsPermitAxleWgtDto) axleDto).AxleNbr];
                }

                count++;
                var equipType = ((McsPermitAxleWgtDto) axleDto).EquipType;
                var equipTypeF = ((McsPermitAxleWgtDto) axleDto).EquipType;
                if (codeTableDtos.Where(a => a.TableCode == ((McsPermitAxleWgtDto) axleDto).EquipType).Count() > 0)
                {
                    equipType = codeTableDtos.Find(a => a.TableCode == ((McsPermitAxleWgtDto) axleDto).EquipType)
                        .TableE;
                    equipTypeF = codeTableDtos.Find(a => a.TableCode == ((McsPermitAxleWgtDto) axleDto).EquipType)
                        .TableF;
                }

                // The first entry opens the sentence and inserts its own AxleNbr into "a N axle".
                if (count == 1)
                {
                    // The LdDesc tests are case-sensitive exact matches, and a null LdDesc throws
                    // NullReferenceException.
                    if (mcsPermitOdowLoadDimDto.LdDesc.Equals("T"))
                    {
                        tempE = "Vehicle combination consisting of a " +
                                ((McsPermitAxleWgtDto) axleDto).AxleNbr + " axle commercial motor vehicle, bearing registration that is valid in Elreria";
                        tempF = "Combinaison de véhicules composé d'un véhicule à moteur " +
                                ((McsPermitAxleWgtDto) axleDto).AxleNbr + " essieu commerciale, l'enregistrement portant qui est valide en Elreria";
                    }
                    else if (mcsPermitOdowLoadDimDto.LdDesc.Equals("C"))
                    {
                        // "C" puts the load word from the code table or OtherLdCat in front of the
                        // vehicle combination wording.
                        tempE = vehicleWord + " on a vehicle combination consisting of a " +
                                ((McsPermitAxleWgtDto) axleDto).AxleNbr + " axle commercial motor vehicle, bearing registration valid in Elreria";
                        tempF = vehicleWordF + " sur un ensemble de véhicules constitué d'un " +
                                ((McsPermitAxleWgtDto) axleDto).AxleNbr +" essieu commerciale, d'enregistrement du véhicule moteur à roulement valide en Elreria";
                    }
                    else if (mcsPermitOdowLoadDimDto.LdDesc.Equals("O"))
                    {
                        // "O" describes a self-propelled unit using Make, ModelNbr and SerialNo
                        // from the load dimension record together with the load word.
                        tempE = "A " + ((McsPermitAxleWgtDto) axleDto).AxleNbr + " axle, self-propelled " + mcsPermitOdowLoadDimDto.Make + " " +
                            vehicleWord + ", Model # " + mcsPermitOdowLoadDimDto.ModelNbr + ", Serial # " +
                            mcsPermitOdowLoadDimDto.SerialNo;
                        tempF = "A " + ((McsPermitAxleWgtDto)axleDto).AxleNbr + " essieu, autopropulsés " + mcsPermitOdowLoadDimDto.Make + " " +
                            vehicleWordF + ", Modèle # " + mcsPermitOdowLoadDimDto.ModelNbr + ", Serial # " +
                            mcsPermitOdowLoadDimDto.SerialNo;

                        // If the combined list has only this one entry, the last-entry branch
                        // never runs, so the registration clause is added here. "T" and "C" have
                        // no such step and stay unterminated with a single entry.
                        if (count == combinedAxleDtos.Count)
                        {
                            tempE = tempE + ", bearing registration valid in Elreria (where applicable).";
                            tempF = tempF + ", portant l'immatriculation valide en Elreria (le cas échéant).";
                        }
                    }
                }
                else if (count == combinedAxleDtos.Count)
                {
                    // Last entry: "T" ends with a plain period after the final axle.
                    if (mcsPermitOdowLoadDimDto.LdDesc.Equals("T"))
                    {
                        tempE = tempE + ", and a " + ((McsPermitAxleWgtDto) axleDto).AxleNbr + " axle " + equipType +
                                (".");
                        tempF = tempF + ", et un " + ((McsPermitAxleWgtDto)axleDto).AxleNbr + " essieu " + equipTypeF +
                                (".");
                    }
                    else if (mcsPermitOdowLoadDimDto.LdDesc.Equals("C"))
                    {
                        // "C" ends by noting that the final unit is registered too.
                        tempE = tempE + ", and a " + ((McsPermitAxleWgtDto) axleDto).AxleNbr + " axle " + equipType +
                                " also bearing registration valid in Elreria (where applicable).";
                        tempF = tempF + ", et un " + ((McsPermitAxleWgtDto)axleDto).AxleNbr + " essieu " + equipTypeF +
                                " aussi portant l'immatriculation valide en Elreria (le cas échéant).";
                    }
                    else if (mcsPermitOdowLoadDimDto.LdDesc.Equals("O"))
                    {
                        // This test uses the raw axle row count and the load dimension record's
                        // NbrOfAxlePwrUnit, not the combined list. For example, 5 rows against 3
                        // power-unit axles appends ", and a N axle …" before the registration
                        // clause, while 3 rows against 3 appends only the registration clause.
                        if (axleDtoList.Count > mcsPermitOdowLoadDimDto.NbrOfAxlePwrUnit)
                        {
                            tempE = tempE + ", and a " + ((McsPermitAxleWgtDto) axleDto).AxleNbr + " axle " + equipType +
                                    ", bearing registration valid in Elreria (where applicable).";
                            tempF = tempF + ", et un " + ((McsPermitAxleWgtDto)axleDto).AxleNbr + " essieu " + equipTypeF +
                                    ", portant l'immatriculation valide en Elreria (le cas échéant).";
                        }
                        else
                        {
                            tempE = tempE +
                                    ", bearing registration valid in Elreria (where applicable).";
                            tempF = tempF +
                                    ", portant l'immatriculation valide en Elreria (le cas échéant).";
                        }
                    }
                }
                else if (mcsPermitOdowLoadDimDto.LdDesc.Equals("T"))
                {
                    tempE = tempE + ", and a " + ((McsPermitAxleWgtDto) axleDto).AxleNbr + " axle " + equipType;
                    tempF = tempF + ", et un " + ((McsPermitAxleWgtDto)axleDto).AxleNbr + " essieu " + equipTypeF;
                }
                else if (mcsPermitOdowLoadDimDto.LdDesc.Equals("C"))
                {
                    tempE = tempE + ", and a " + ((McsPermitAxleWgtDto) axleDto).AxleNbr + " axle " + equipType;
                    tempF = tempF + ", et un " + ((McsPermitAxleWgtDto)axleDto).AxleNbr + " essieu " + equipTypeF;
                }
                else if (mcsPermitOdowLoadDimDto.LdDesc.Equals("O") &&
                         axleDtoList.Count > mcsPermitOdowLoadDimDto.NbrOfAxlePwrUnit)
                {
                    tempE = tempE + ", and a " + ((McsPermitAxleWgtDto) axleDto).AxleNbr + " axle " + equipType;
                    tempF = tempF + ", et un " + ((McsPermitAxleWgtDto)axleDto).AxleNbr + " essieu " + equipTypeF;
                }
            }
        }
    }
}
