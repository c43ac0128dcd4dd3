/*
 * Builds the list of service fee type codes for a supplement invoice by copying matching entries
 * from the catalog in cdSrvcFeeTypeDtos into CdSrvcFeeTypeDtoListToInsert, and fills several ref
 * totals on the way. The base jurisdiction setting picks the base fee codes; for ID the fleet
 * record, its CMV and fleet type, the supplement type and the vehicle body styles narrow the
 * choice further. Credit totals then come either from correction records (audit or error
 * correction with a non-zero base fee) or from the current supplement's vehicle and permit credit
 * queries, followed by consumed GVW, county and county-state credit records. Foreign fees and
 * adjustments add the JRF and JRFCAD codes last.
 */
using Utility.Standard.Util;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    public partial class EntPaymentCommandService : IEntPaymentCommandService
    {
        #region getCdSrvcFeeTypesForSupplement
        /// <summary>
        /// Changes the caller's list in place and returns nothing. Entries already in
        /// CdSrvcFeeTypeDtoListToInsert before the call count in the Any checks and can be dropped
        /// by the Remove calls. Every code is added with AddRange over a Where on the catalog, so a
        /// code missing from the catalog adds nothing, and a code listed twice in the catalog is
        /// added twice.
        /// </summary>
        private void getCdSrvcFeeTypesForSupplement(SessionContext SessionContext, int AccNo, Int16 FltNo, Int16 fleetExpMm, Int16 fleetExpYear, Int16 suppNbr, int corUid, Int16 oldSuppNbr,
            EntInvoiceDto entinvoiceDto, List<BaseVehFeesDto> baseVehFeesDtos, decimal baseJurisFee, decimal cadForeignJurisFees, decimal usdForeignJurisFees,
            ref decimal countyCreditConsumedAmt,
            ref decimal countyStateCreditConsumedAmt,
            List<CdSrvcFeeTypeDto> cdSrvcFeeTypeDtos, List<CdSrvcFeeTypeDto> CdSrvcFeeTypeDtoListToInsert, ref decimal GVWCredit, ref decimal consumedCountyVehCred, ref decimal consumedCountyStateVehCred, ref decimal PermitConsVehCrd,
            bool isAuditOrErrorCorrection, decimal baseAdjustmentFee, decimal foreignAdjustmentFee)
        {

            // May be null. The ID branch and the manual adjustment check test for null before
            // reading it.
            FleetDto fltDto = _iFleetQueryService.getFleet(AccNo, FltNo, fleetExpYear, fleetExpMm);
            // Looked up by invoice number. Each SuppTypeInd "AUD" test below checks for null
            // first, so a missing supplement counts as not an audit.
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(entinvoiceDto.InvoiceNo);
            VehicleSupplementDto[] vehSuppDtos;
            List<VehiclePermitCreditDto> m_VehiclePermitCreditDtoList = null;
            CorrectionVehicleSupplementDto[] corrVehSuppDtos = null;
            List<McsIrVehCreditDto> mcs_IRVehCreditDtos;
            //Add CD Service Fees
            if (baseVehFeesDtos.Count > 0)
            {
                // A zero base fee skips every jurisdiction branch, so no base codes are added. JRB
                // in the else branch depends only on the vehicle fee list being empty.
                if (baseJurisFee != 0.00M)
                {
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
                    {
                        // WY adds REG and CREG with no Any check, unlike WV, so a REG already in
                        // the list is added again.
                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("REG")).ToList());
                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("CREG")).ToList());
                    }
                    else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WV"))
                    {
                        // The trailer flag comes from the session, not from the fleet record. A
                        // trailer fleet gets only TRL.
                        if (SessionContext.IsTrailerFleet)
                        {
                            CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => (a.SrvcFeeType.Equals("TRL"))).ToList());
                        }
                        else
                        {
                            // The Any check keeps a single REG when the caller's list already
                            // holds one. The base adjustment check further down relies on the same
                            // test.
                            if (!CdSrvcFeeTypeDtoListToInsert.Any(a => a.SrvcFeeType.Equals("REG")))
                            {
                                CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => (a.SrvcFeeType.Equals("REG"))).ToList());
                            }
                            if (!CdSrvcFeeTypeDtoListToInsert.Any(a => a.SrvcFeeType.Equals("ADVL")))
                            {
                                CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => (a.SrvcFeeType.Equals("ADVL"))).ToList());
                            }
                        }
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ID"))
                    {
                        // Ixtavan decides by the fleet record. If no fleet is found, no base fee
                        // code is added.
                        if (fltDto != null)
                        {
                            // IRP fleets get the same BF1 and BF2 pair as the demo, AB, BC and MO
                            // branch.
                            if (fltDto.CMVFleetType == Constants.CMV_FLEET_TYPES.IRP)
                            {
                                CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("BF1")).ToList());
                                CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("BF2")).ToList());
                            }
                            else if (fltDto.CMVFleetType != Constants.CMV_FLEET_TYPES.IRP)
                            {
                                if (StringUtil.equalsIgnoreCaseOr(fltDto.FltType, Constants.CMVFleetTypes.Full_Fee_Fleet,
                                    Constants.CMVFleetTypes.Full_Fee_Power, Constants.CMVFleetTypes.Foreign_Power_Fleet))
                                {
                                    // On an audit supplement, only Full_Fee_Power and
                                    // Foreign_Power_Fleet get FF1 and FF2 here. A Full_Fee_Fleet
                                    // audit gets them in the correction block instead.
                                    if (supplementDto != null && StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD") && !StringUtil.equalsIgnoreCaseOr(fltDto.FltType, Constants.CMVFleetTypes.Full_Fee_Fleet))
                                    {
                                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("FF1")).ToList());
                                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("FF2")).ToList());
                                    }
                                    // Together with the check above, FF1 and FF2 are added once
                                    // for every type in this group, except a Full_Fee_Fleet on an
                                    // audit supplement.
                                    if (!(supplementDto != null && StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD")))
                                    {
                                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("FF1")).ToList());
                                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("FF2")).ToList());
                                    }
                                    if (StringUtil.equalsIgnoreCaseOr(fltDto.FltType, Constants.CMVFleetTypes.Full_Fee_Fleet) && !isAuditOrErrorCorrection)
                                    {
                                        // Vehicle rows for the current supplement number. The
                                        // audit branch below counts correction rows by corUid
                                        // instead.
                                        var vehicleDtos = _vehicleDao.fetchNoOfVehicles(AccNo, FltNo, fleetExpYear, fleetExpMm, suppNbr).ToList();
                                        var passengerVehicleDtos = vehicleDtos.Where(x => x.BodyStyleInd == "PC").ToList();

                                        // Drops FF1 and FF2 when every vehicle has body style
                                        // "PC". For example, 3 vehicles that are all PC give 3 ==
                                        // 3, so both are removed and PC_REG_1 and PC_REG_2 are
                                        // added. With 3 vehicles and 1 PC, FF1 and FF2 stay and
                                        // the PC_REG codes are still added. With no vehicles, 0 ==
                                        // 0 also removes them, and no PC_REG code is added.
                                        if (vehicleDtos.Count == passengerVehicleDtos.Count)
                                        {
                                            // FirstOrDefault picks the first catalog match and
                                            // List.Remove drops only its first occurrence. When
                                            // the catalog has no FF1, null is passed and nothing
                                            // matching the code is removed.
                                            CdSrvcFeeTypeDtoListToInsert.Remove(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("FF1")).FirstOrDefault());
                                            CdSrvcFeeTypeDtoListToInsert.Remove(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("FF2")).FirstOrDefault());
                                        }

                                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("ACHD")).ToList());
                                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("HYBRID")).ToList());
                                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("ELECTRIC")).ToList());
                                        if (passengerVehicleDtos.Count > 0)
                                        {
                                            CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("PC_REG_1")).ToList());
                                            CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("PC_REG_2")).ToList());
                                        }
                                    }
                                    else if (StringUtil.equalsIgnoreCaseOr(fltDto.FltType, Constants.CMVFleetTypes.Full_Fee_Fleet) & isAuditOrErrorCorrection && supplementDto != null
                                        && !StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD"))
                                    {
                                        // Same rule as the branch above, but counted over the
                                        // correction vehicle rows for corUid.
                                        var vehicleDtos = _correctionVehicleSupplementDao.fetchNoOfVehiclesForAudit(AccNo, FltNo, fleetExpYear, fleetExpMm, corUid).ToList();
                                        var passengerVehicleDtos = vehicleDtos.Where(x => x.BodyStyleInd == "PC").ToList();

                                        if (vehicleDtos.Count == passengerVehicleDtos.Count)
                                        {
                                            CdSrvcFeeTypeDtoListToInsert.Remove(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("FF1")).FirstOrDefault());
                                            CdSrvcFeeTypeDtoListToInsert.Remove(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("FF2")).FirstOrDefault());
                                        }

                                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("ACHD")).ToList());
                                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("HYBRID")).ToList());
                                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("ELECTRIC")).ToList());

                                        if (passengerVehicleDtos.Count > 0)
                                        {
                                            CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("PC_REG_1")).ToList());
                                            CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("PC_REG_2")).ToList());
                                        }
                                    }
                                    else if (StringUtil.equalsIgnoreCaseOr(fltDto.FltType, Constants.CMVFleetTypes.Full_Fee_Power))
                                    {
                                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("ACHD")).ToList());
                                    }
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(fltDto.FltType, Constants.CMVFleetTypes.Annual_Trailer_Fleet,
                                    Constants.CMVFleetTypes.Permanent_Trailer_Fleet, Constants.CMVFleetTypes.Rental_Trailer_Fleet, Constants.CMVFleetTypes.Logo_Fleet_Type))
                                {
                                    // Each trailer fleet type maps to one code, except
                                    // Rental_Trailer_Fleet, which adds the TRLRTF1 and TRLRTF2
                                    // pair.
                                    if (StringUtil.equalsIgnoreCaseOr(fltDto.FltType, Constants.CMVFleetTypes.Annual_Trailer_Fleet))
                                    {
                                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("TRLATF")).ToList());
                                    }
                                    else if (StringUtil.equalsIgnoreCaseOr(fltDto.FltType, Constants.CMVFleetTypes.Permanent_Trailer_Fleet))
                                    {
                                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("TRLPTF")).ToList());
                                    }
                                    else if (StringUtil.equalsIgnoreCaseOr(fltDto.FltType, Constants.CMVFleetTypes.Rental_Trailer_Fleet))
                                    {
                                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("TRLRTF1")).ToList());
                                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("TRLRTF2")).ToList());
                                    }
                                    else if (StringUtil.equalsIgnoreCaseOr(fltDto.FltType, Constants.CMVFleetTypes.Logo_Fleet_Type))
                                    {
                                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("TRLLTF")).ToList());
                                    }
                                }
                            }
                        }
                    }
                    else if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "AB", "BC", "MO"))
                    {
                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("BF1")).ToList());
                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("BF2")).ToList());
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "DC", "CT"))
                    {
                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("JRB")).ToList());
                    }
                }
            }
            else
            {
                // With no base vehicle fees, JRB is added whatever the jurisdiction or base fee.
                CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("JRB")).ToList());
            }
            // Only a positive base adjustment adds REG. A negative adjustment adds nothing here.
            if (baseAdjustmentFee > 0.0M && !CdSrvcFeeTypeDtoListToInsert.Any(a => a.SrvcFeeType.Equals("REG")))
            {
                CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => (a.SrvcFeeType.Equals("REG"))).ToList());
            }

            // Any non-zero USD invoice adjustment, including a negative one, adds one manual
            // adjustment code. IRP fleets get MADJ and every other fleet type, or a missing
            // fleet record, gets MADJI.
            if (entinvoiceDto.InvoiceAdjAmtUsd != 0.00M)
            {
                if (fltDto != null && fltDto.CMVFleetType == Constants.CMV_FLEET_TYPES.IRP)
                    CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("MADJ")).ToList());
                else CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("MADJI")).ToList());
            }
            // vehSuppDtos has no initializer, so it must be assigned before the null test below.
            // All three are set to null so that each path fills only what it uses.
            vehSuppDtos = null;
            m_VehiclePermitCreditDtoList = null;
            corrVehSuppDtos = null;

            // The correction path needs both audit or error correction mode and a non-zero base
            // fee. Otherwise the current supplement's vehicle and permit credit rows are used.
            if (isAuditOrErrorCorrection && baseJurisFee != 0.00M)
            {
                // First tries the old supplement number, then retries with -1 for the same corUid
                // when nothing comes back.
                corrVehSuppDtos = _correctionVehicleSupplementDao.fetchCorrVehDetails(AccNo, FltNo, fleetExpYear, fleetExpMm, oldSuppNbr, corUid);
                if (corrVehSuppDtos == null || corrVehSuppDtos.Length == 0)
                {
                    corrVehSuppDtos = _correctionVehicleSupplementDao.fetchCorrVehDetails(AccNo, FltNo, fleetExpYear, fleetExpMm, -1, corUid);
                }

                // When correction rows exist, vehSuppDtos stays null, so the credit totals below
                // are read from corrVehSuppDtos and the correction permit credits.
                if (corrVehSuppDtos != null)
                {
                    // For an AUD supplement, the next block then removes one FF1, BF1 and PC_REG_1
                    // each and adds AUD_REG. For example, 4 vehicles with 1 PC first give FF1,
                    // FF2, PC_REG_1 and PC_REG_2, and end as FF2, PC_REG_2 and AUD_REG.
                    if (supplementDto != null && StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD")
                        && StringUtil.equalsIgnoreCaseOr(fltDto.FltType, Constants.CMVFleetTypes.Full_Fee_Fleet))
                    {
                        var vehicleDtos = _correctionVehicleSupplementDao.fetchNoOfVehiclesForAudit(AccNo, FltNo, fleetExpYear, fleetExpMm, corUid).ToList();
                        var passengerVehicleDtos = vehicleDtos.Where(x => x.BodyStyleInd == "PC").ToList();
                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("FF1")).ToList());
                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("FF2")).ToList());

                        if (vehicleDtos.Count == passengerVehicleDtos.Count)
                        {
                            CdSrvcFeeTypeDtoListToInsert.Remove(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("FF1")).FirstOrDefault());
                            CdSrvcFeeTypeDtoListToInsert.Remove(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("FF2")).FirstOrDefault());
                        }
                        if (passengerVehicleDtos.Count > 0)
                        {
                            CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("PC_REG_1")).ToList());
                            CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("PC_REG_2")).ToList());
                        }
                    }
                    // Applies to every fleet type with an AUD supplement, not only Full_Fee_Fleet,
                    // so a BF1 from the base jurisdiction branch is swapped out as well.
                    if (supplementDto != null && StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD"))
                    {
                        CdSrvcFeeTypeDtoListToInsert.Remove(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("FF1")).FirstOrDefault());
                        CdSrvcFeeTypeDtoListToInsert.Remove(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("BF1")).FirstOrDefault());
                        CdSrvcFeeTypeDtoListToInsert.Remove(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("PC_REG_1")).FirstOrDefault());
                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("AUD_REG")).ToList());
                    }
                }
                else
                {
                    vehSuppDtos = corrVehSuppDtos?.Select(a => (VehicleSupplementDto)a).ToArray();
                }
            }
            else
            {
                // The last argument to the permit credit fetch is 0 on this path, as it is in the
                // correction permit credit fetch below.
                vehSuppDtos = _iVehicleQueryService.fetchVehicleSuppDetails(AccNo, FltNo, fleetExpYear, fleetExpMm, suppNbr);
                m_VehiclePermitCreditDtoList = _iVehiclePermitCreditQueryService.
                 fetchVehiclePermitCreditDtoList(AccNo, FltNo, fleetExpYear, fleetExpMm, suppNbr, 0);
            }
            // Sum over an empty array gives 0, so a supplement with no rows resets the totals to
            // zero rather than leaving the caller's values.
            if (vehSuppDtos != null)
            {
                countyCreditConsumedAmt = vehSuppDtos.Select(a => a.CountyCreditConsumedAmt).Sum();
                countyStateCreditConsumedAmt = vehSuppDtos.Select(a => a.CntyStateCreditConAmt).Sum();
                // The permit credit total comes from the list fetched together with the vehicle
                // rows, not from the vehicle rows themselves.
                PermitConsVehCrd = m_VehiclePermitCreditDtoList.Select(a => a.ActualCreditPermitAmount).Sum();
            }
            else
            {
                // On this path countyStateCreditConsumedAmt is never assigned, so the SCRD check
                // below uses the value the caller passed in. It is also reached on the normal path
                // when fetchVehicleSuppDetails returns null.
                if (corrVehSuppDtos != null)
                {
                    countyCreditConsumedAmt = corrVehSuppDtos.Select(a => (VehicleSupplementDto)a).Sum(a => a.CountyCreditConsumedAmt);
                }
                // Correction permit credits are fetched with -1 and corUid whichever supplement
                // number the vehicle rows used. A null result leaves PermitConsVehCrd at the
                // caller's value.
                var permitCreditDtos = _correctionVehiclePermitCreditDao.
                 fetchCorrctionCorrectionVehiclePermitCreditDtoList(AccNo, FltNo, fleetExpYear, fleetExpMm, -1, 0, corUid);
                if (permitCreditDtos != null)
                {
                    PermitConsVehCrd = permitCreditDtos.Select(a => (VehiclePermitCreditDto)a).Sum(a => a.ActualCreditPermitAmount);
                }
            }
            // County credit and CCRD are checked here and again further down from the credit
            // records; the later check adds CCRD only when it is not already in the list. The
            // same holds for SCRD.
            if (countyCreditConsumedAmt != 0.00M)
            {
                CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("CCRD")).ToList());
            }

            if (countyStateCreditConsumedAmt != 0.00M)
            {
                CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("SCRD")).ToList());
            }

            // Reset before summing, so a credit type with no consumed records reports 0 instead of
            // a stale value from the caller.
            GVWCredit = 0.00M;
            consumedCountyVehCred = 0.00M;
            consumedCountyStateVehCred = 0.00M;

            // The three queries differ only in credit type. Each asks for consumed credits for
            // this fleet, supplement number and invoice.
            mcs_IRVehCreditDtos = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(AccNo, Constants.CREDIT.GVW_CREDIT,
                  fleetExpYear, fleetExpMm, FltNo, Constants.paymentStatusInd.Consumed, suppNbr,
                  entinvoiceDto.InvoiceNo, -1, -1, 0, 0);
            List<McsIrVehCreditDto> mcs_IRVehCountyCreditDtos = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(AccNo, Constants.CREDIT.CNTY_CREDIT,
                    fleetExpYear, fleetExpMm, FltNo, Constants.paymentStatusInd.Consumed, suppNbr,
                    entinvoiceDto.InvoiceNo, -1, -1, 0, 0);
            List<McsIrVehCreditDto> mcs_IRVehCountyStCreditDtos = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(AccNo, Constants.CREDIT.CNTY_STATE_CREDIT,
                    fleetExpYear, fleetExpMm, FltNo, Constants.paymentStatusInd.Consumed, suppNbr,
                    entinvoiceDto.InvoiceNo, -1, -1, 0, 0);

            // GVWCredit is the sum of ConCrdtM. A non-zero sum adds CGVW for every base
            // jurisdiction except CT, and this is the only place CGVW is added.
            if (mcs_IRVehCreditDtos.Count > 0)
            {
                GVWCredit = mcs_IRVehCreditDtos.Sum(m => m.ConCrdtM);
                if (GVWCredit != 0.00M)
                {
                    if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
                    {
                        CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("CGVW")).ToList());
                    }
                }
            }

            if (mcs_IRVehCountyCreditDtos.Count > 0)
            {
                consumedCountyVehCred = mcs_IRVehCountyCreditDtos.Sum(m => m.ConCrdtM);
                // The Any check stops a second CCRD when the county credit total from the vehicle
                // rows already added one.
                if (consumedCountyVehCred != 0.00M && !CdSrvcFeeTypeDtoListToInsert.Any(a => a.SrvcFeeType.Equals("CCRD")))
                {
                    CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("CCRD")).ToList());
                }
            }

            if (mcs_IRVehCountyStCreditDtos.Count > 0)
            {
                // Same rule as for CCRD, using the county-state credit records and SCRD.
                consumedCountyStateVehCred = mcs_IRVehCountyStCreditDtos.Sum(m => m.ConCrdtM);
                if (consumedCountyStateVehCred != 0.00M && !CdSrvcFeeTypeDtoListToInsert.Any(a => a.SrvcFeeType.Equals("SCRD")))
                {
                    CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("SCRD")).ToList());
                }
            }

            // A non-zero foreign adjustment adds both JRF and JRFCAD. For example, USD fees 0, CAD
            // fees 50 and adjustment 0 add only JRFCAD, while an adjustment of -10 adds both
            // codes.
            if (usdForeignJurisFees != .00M || foreignAdjustmentFee != 0.00M)
            {
                CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("JRF")).ToList());
            }
            if (cadForeignJurisFees != .00M || foreignAdjustmentFee != 0.00M)
            {
                CdSrvcFeeTypeDtoListToInsert.AddRange(cdSrvcFeeTypeDtos.Where(a => a.SrvcFeeType.Equals("JRFCAD")).ToList());
            }
            if (!isAuditOrErrorCorrection)
            {
                decimal InvoicedJurisAmt;
                decimal USBaseInvcAmt = 0.0M;
                // Runs once per row from fetchVehicleSuppDetails, passing each row to
                // GetTrailerFeesCalculation and adding the result into the local total.
                foreach (VehicleSupplementDto veh in vehSuppDtos)
                {
                    InvoicedJurisAmt = _iPaymentQueryService.GetTrailerFeesCalculation(veh);
                    USBaseInvcAmt = USBaseInvcAmt + InvoicedJurisAmt;
                }

            }
        }
        #endregion   //End-getCdSrvcFeeTypesForSupplement
    }
}
