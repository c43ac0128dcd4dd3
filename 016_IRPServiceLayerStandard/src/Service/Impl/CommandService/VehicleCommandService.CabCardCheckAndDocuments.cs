/*
 * Decides whether a vehicle's cab card issue date can be carried over from its earlier record,
 * copies sticker data from the previous year's fleet for trailer renewals, compares a vehicle's
 * registrant, supplement and vehicle records with the renewal copies, and builds document rows and
 * checklist entries for a vehicle supplement. Most methods first look up an earlier record through
 * the query services and DAOs held by the partial class, and then compare or copy fields. Several
 * methods give their result by changing the DTOs passed in rather than by returning it. The
 * federal vehicle use tax logic reads the fleet's previous-year mileage jurisdictions and weight
 * selections to choose the flag written onto the vehicle supplement. Failures in the document
 * builders and in the delete wrapper are logged and rethrown wrapped, with the original as the
 * inner exception.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.Util;
using Utility.Standard.Dto;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;

using NPOI.HSSF.Util;
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Vo.IRP;
namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class VehicleCommandService : IVehicleCommandService
    {

        /// <summary>
        /// Indicator values for turning the dual flag on and off; as public static fields they are
        /// shared by every instance.
        /// </summary>
        public static String DUAL_ON = "A";
        public static String DUAL_OFF = "N";

        /// <summary>
        /// Keeps the old cab card issue date on registrantDto only when the vehicle's cab-card
        /// fields are unchanged from its earlier fleet record; every other path sets
        /// CabCardIssueDate to DateTime.MinValue. The method returns nothing, so callers read the
        /// outcome from registrantDto.
        /// </summary>
        public void checkCabCardFieldChangedOrNot(RegistrantDto registrantDto, VehicleSupplementDto vehSuppDto, VehicleDto vehicleDtonew, SessionContext irpSessionContext, int vehicleId)
        {
            FleetVehicleDto fleetVehicleDtoOld=null;
            // For the RWC function the earlier record is looked up under the session's old fleet
            // expiry year; every other function uses the current fleet expiry year and month.
            if(irpSessionContext.IrpFunction=="RWC")
            {
                fleetVehicleDtoOld = _iVehicleQueryService.getFleetVehicleDetail(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getOldFleetExpCcYy(), irpSessionContext.OldFleetExpMm, vehicleId);
            }
            else
            {
                fleetVehicleDtoOld = _iVehicleQueryService.getFleetVehicleDetail(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm, vehicleId);
            }
            
            // The old registrant, old vehicle supplement and old vehicle are fetched in a chain,
            // each lookup taking its keys from the previous result, so these calls must stay in
            // this order.
            RegistrantDto registrantDtoOld = _iVehicleQueryService.fetchRegistrantDetails(fleetVehicleDtoOld.getRegId());
            // The weight group row for the current supplement is read here and used later: the
            // date is kept only if no such row exists or if its group number differs from the new
            // weight group.
            WeightDto weightDto = _weightGroupSelectionDao.fetchWeightGroupEod(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm, irpSessionContext.getSupplementNbr());
            VehicleSupplementDto vehSuppDtoOld = _iVehicleQueryService.fetchVehicleSupplementDetails(registrantDtoOld.AccountNo,
                registrantDtoOld.FleetNo, registrantDtoOld.FlExpCcYy, registrantDtoOld.FltExpMm, registrantDtoOld.SupNo, registrantDtoOld.VehicleID);
            VehicleDto vehicleDtOld = _vehicleDao.fetchVehicleDetails(vehSuppDtoOld.getVehId(), vehSuppDtoOld.getSeqNo());

            // Set to true when the make counts as unchanged under one of the three cases below.
            bool modelMakeInd = false;

            // The VEHMAKE code table tells whether the old make indicator is a listed code or free
            // text.
            var modeMake= _iCodeTableQueryService.getAllCodeTable("VEHMAKE",irpSessionContext.UserLanguagePref);
            var modemakemakelist= Constants.AppUtil.getSelectListItemsWithCode(modeMake, true, "");
            // First case: the new make is OTH and the old indicator is not a listed code, so the
            // old indicator is compared with the new free-text description. Example: new OTH with
            // description ACME and old indicator ACME counts as unchanged.
            if ((StringUtil.equalsIgnoreCase(vehicleDtonew.ModelMakeInd,"OTH")) && ((modemakemakelist.Where(a => StringUtil.equalsIgnoreCase(a.Value, vehicleDtOld.ModelMakeInd)).Count()) == 0))
            {
                if (StringUtil.equalsIgnoreCase(vehicleDtonew.ModelMakeOtherDesc, vehicleDtOld.ModelMakeInd))
                {
                    modelMakeInd = true;
                }
            }
            else if (StringUtil.equalsIgnoreCaseAnd("OTH", vehicleDtonew.ModelMakeInd, vehicleDtOld.ModelMakeInd) && (StringUtil.equalsIgnoreCase(vehicleDtonew.ModelMakeOtherDesc, vehicleDtOld.ModelMakeOtherDesc)))
            {
                // Second case: equalsIgnoreCaseAnd matches OTH against both indicators and the two
                // free-text descriptions agree.
                modelMakeInd = true;
            }
            else if (StringUtil.equalsIgnoreCase(vehicleDtOld.getModelMakeInd(), vehicleDtonew.getModelMakeInd()))
            {
                // Plain case: the old and new make indicators match, ignoring case.
                modelMakeInd = true;
            }

            // plateMatch is true when an existing plate is reused and its number equals the old
            // registrant's plate; a true value later sets the date to DateTime.MinValue even if
            // every other field matches.
            bool plateMatch = false;
            if (StringUtil.equalsIgnoreCase(vehSuppDto.ExistingPlateF, "Y") && StringUtil.equalsIgnoreCase(vehSuppDto.ExistingPlateNbr, registrantDtoOld.PlateNbr))
            {
                plateMatch = true;
            }

            // Axle counts take part only when the base jurisdiction is DC; elsewhere both flags
            // stay true and never block carrying the date over.
            bool axles = true;
            bool combineAxles = true;
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
            {
                axles = vehicleDtOld.getAxles() == vehicleDtonew.getAxles();
                combineAxles = vehicleDtOld.getCombinedAxles() == vehicleDtonew.getCombinedAxles();
            }

            // Every listed field must match, no new plate may be flagged, and the weight group
            // number must be unchanged; text fields compare ignoring case, while USDOT number and
            // unladen weight use Equals.
            if (StringUtil.equalsIgnoreCase(registrantDtoOld.UnitNo, registrantDto.UnitNo)
                && StringUtil.equalsIgnoreCase(registrantDtoOld.TitleNo, registrantDto.TitleNo)
                && StringUtil.equalsIgnoreCase(registrantDtoOld.PlateNbr, registrantDto.PlateNbr)
                && !StringUtil.equalsIgnoreCase(vehSuppDto.getNewPlateF(), "Y")
                && StringUtil.equalsIgnoreCase(registrantDtoOld.OwnerName, registrantDto.OwnerName)
                && StringUtil.equalsIgnoreCase(vehSuppDtoOld.LEASEType, vehSuppDto.LEASEType)
                && StringUtil.equalsIgnoreCase(vehSuppDtoOld.OperationTypeCode, vehSuppDto.OperationTypeCode)
                && Equals(registrantDtoOld.UsdotNo, registrantDto.UsdotNo)
                && StringUtil.equalsIgnoreCase(vehicleDtOld.BodyStyleInd, vehicleDtonew.BodyStyleInd)
                && StringUtil.equalsIgnoreCase(registrantDtoOld.SpecialPMTF, registrantDto.SpecialPMTF)
                && StringUtil.equalsIgnoreCase(vehicleDtOld.getModelCcYy(), vehicleDtonew.getModelCcYy())
                && StringUtil.equalsIgnoreCase(vehicleDtOld.getFuelTypeInd(), vehicleDtonew.getFuelTypeInd())
                && Equals(vehicleDtOld.UnladenWeight, vehicleDtonew.UnladenWeight)
                && modelMakeInd
                && registrantDtoOld.WeightGroupNo == registrantDto.WeightGroupNo)
            {
                // Inner gates in order: the supplement's weight group row is absent or names
                // another group, then an intrastate fleet also needs an unchanged gross weight,
                // then axles must match and the plate must not be a reused match.
                if (weightDto == null || (weightDto != null && weightDto.WgtGroupNbr != registrantDto.WeightGroupNo))
                {
                    // A fleet that is not intrastate skips the gross weight check.
                    if ((irpSessionContext.IsIntrastateFleet && registrantDtoOld.GrossWgtQ == registrantDto.GrossWgtQ) || !irpSessionContext.IsIntrastateFleet)
                    {
                        if(axles && combineAxles && !plateMatch)
                        registrantDto.CabCardIssueDate = registrantDtoOld.CabCardIssueDate;
                        else
                            registrantDto.CabCardIssueDate = DateTime.MinValue;
                    }
                    else
                        registrantDto.CabCardIssueDate = DateTime.MinValue;


                }
                else
                    registrantDto.CabCardIssueDate = DateTime.MinValue;
            }
            else
                registrantDto.CabCardIssueDate = DateTime.MinValue;
        }


        /// <summary>
        /// For a trailer fleet renewal with AVE service on either the session or the supplement and
        /// an existing plate, copies the sticker number, year and issue date from the vehicle's
        /// paid registration in the previous year's fleet onto regdto and sets NewStkrF to N.
        /// Returns the same vehicleSupplementDto it was given. If the previous fleet, the VIN
        /// search, the paid supplement or the sticker number yields nothing, both objects are left
        /// unchanged.
        /// </summary>
        public VehicleSupplementDto checkTrailerFleetStickerAssignFlag(VehicleSupplementDto vehicleSupplementDto,VehicleDto vehicleDto,SessionContext context, RegistrantDto regdto)
        {
            //if Vehicle Existing plate checked and Trailer Fleet, check for Sticker Number, if Fleet No found for Active/Expires with same VIN, assign Sticker

            if (context.IsTrailerFleet && (StringUtil.equalsIgnoreCaseOr(context.getVehSupp(),"AVE") || StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.SrvcTypeInd,"AVE"))
                && (vehicleSupplementDto.ExistingPlateF == "Y"))
                {
                    
                //Old Fleet No
                FleetDto fleetDtoOld = _iFleetQueryService.fetchFleetDtoPreviousYear(context.AccountNumber,context.FleetNumber,context.FleetExpCcYy,context.FleetExpMm);
                if (fleetDtoOld != null)
                {
                    //Get VehicleDto by VIN

                    var vehicleDtoSearched = _iVehicleQueryService.getVehicleDtoByVinOrPlateNo(vehicleDto.VIN,string.Empty,string.Empty);

                    // Only the first vehicle returned for the VIN is used to find the paid
                    // supplement.
                    if (vehicleDtoSearched.Count > 0)
                    {
                        //Fetch the VehSupp for old Fleet with maxsuppNbr and last regId
                        VehicleSupplementDto vehicleSUppParentFleet = _vehicleSupplementDao.fetchVehicleSupplementisPaidSupplementFoundForVehicle(fleetDtoOld.AccountNbr, fleetDtoOld.FleetNbr, fleetDtoOld.FltExpYear, fleetDtoOld.FltExpMonth,vehicleDtoSearched[0].VehicleID);

                        if (vehicleSUppParentFleet != null)
                        {
                            //Fetch the registrant from the RegId fetched above
                            RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSUppParentFleet.RegId);

                            // A null or empty sticker number leaves the assign-sticker flag and
                            // regdto as they were.
                            if (registrantDto.StkrNbr != null && registrantDto.StkrNbr != string.Empty)
                            {
                                //Disable the Assign Sticker check box, set Sticker Num,Yr in Renewal 
                                vehicleSupplementDto.NewStkrF = "N";
                                regdto.setStkrNbr(registrantDto.getStkrNbr());
                                regdto.setStkrCcYy(registrantDto.getStkrCcYy());
                                regdto.StickerIssueDt = registrantDto.StickerIssueDt;
                            }
                        }
                    }
                }
            }
            return vehicleSupplementDto;
        }

        /// <summary>
        /// Returns true when any compared field differs between the old and renewal records. All
        /// three groups are always checked and each logs its own line, so one call can log up to
        /// three lines.
        /// </summary>
        private bool CompareVehicleDetailsWithPreviousYear(RegistrantDto regDtoOld, RegistrantDto regDtoRenewal, VehicleSupplementDto vehSuppDtoOld, VehicleSupplementDto vehSuppDtoRenewal, VehicleDto vehDtoOld, VehicleDto vehDtoRenewal)
        {
            // Each block tests whether not all listed fields are equal, or whether one extra field
            // differs; this amounts to any listed field differing. Purchase dates are compared as
            // strings formatted by DateToString, and PlateNbr uses Equals rather than the
            // case-insensitive helper.
            bool retVal = false;
            //compare the two reg
            if (!(StringUtil.equalsIgnoreCase(regDtoOld.UnitNo, regDtoRenewal.UnitNo) //Eom vs renewal
            && Equals(regDtoOld.WeightGroupNo, regDtoRenewal.WeightGroupNo)      //Eom vs renewal
            && Equals(regDtoOld.GrossWgtQ, regDtoRenewal.GrossWgtQ)       //Eom vs renewal
            && Equals(regDtoOld.FactoryPrice, regDtoRenewal.FactoryPrice)     //Eom vs renewal
            && StringUtil.equalsIgnoreCase(regDtoOld.SpecialPMTF, regDtoRenewal.SpecialPMTF) //Eom vs renewal
            && Equals(regDtoOld.PurchUsdM, regDtoRenewal.PurchUsdM)       //Eom vs renewal
            && StringUtil.equalsIgnoreCase(StringUtil.DateToString(regDtoOld.PurchaseDt), StringUtil.DateToString(regDtoRenewal.PurchaseDt)) //Eom vs renewal
            && StringUtil.equalsIgnoreCase(regDtoOld.TitleJur, regDtoRenewal.TitleJur)     //Eom vs renewal
            && StringUtil.equalsIgnoreCase(regDtoOld.TitleNo, regDtoRenewal.TitleNo)      //Eom vs renewal
            && StringUtil.equalsIgnoreCase(regDtoOld.OwnerName, regDtoRenewal.OwnerName)     //Eom vs renewal
            && StringUtil.equalsIgnoreCase(regDtoOld.OwnerPhoneNbr, regDtoRenewal.OwnerPhoneNbr) //Eom vs renewal
            && Equals(regDtoOld.UsdotNo, regDtoRenewal.UsdotNo)        //Eom vs renewal
            && Equals(regDtoOld.TIN, regDtoRenewal.TIN))               //Eom vs renewal
            || !Equals(regDtoOld.PlateNbr, regDtoRenewal.PlateNbr))
            {

                retVal = true;
                logger.info("reg Info Changed in prev. year for VehId " + regDtoRenewal.VehicleID);
            }
            //compare the two VehSupp
            if ((!(Equals(vehSuppDtoOld.HorsePower, vehSuppDtoRenewal.HorsePower) &&        //Eom vs renewal
           StringUtil.equalsIgnoreCase(vehSuppDtoOld.LuggageF, vehSuppDtoRenewal.LuggageF) &&   //Eom vs renewal
           StringUtil.equalsIgnoreCase(vehSuppDtoOld.LEASEType, vehSuppDtoRenewal.LEASEType) &&  //Eom vs renewal
           StringUtil.equalsIgnoreCase(vehSuppDtoOld.SafeF, vehSuppDtoRenewal.SafeF) &&      //Eom vs renewal
           StringUtil.equalsIgnoreCase(vehSuppDtoOld.CalrarioF, vehSuppDtoRenewal.CalrarioF) &&  //Eom vs renewal
           StringUtil.equalsIgnoreCase(vehSuppDtoOld.CalrarioTrlF, vehSuppDtoRenewal.CalrarioTrlF) && //Eom vs renewal
           StringUtil.equalsIgnoreCase(vehSuppDtoOld.RalrorelSpecialTrkInd, vehSuppDtoRenewal.RalrorelSpecialTrkInd) && //Eom vs renewal
           StringUtil.equalsIgnoreCase(vehSuppDtoOld.McoF, vehSuppDtoRenewal.McoF) &&       //Eom vs renewal
           vehSuppDtoOld.CountyCode == vehSuppDtoRenewal.CountyCode &&       //Eom vs renewal
           vehSuppDtoOld.HighwayDistCode == vehSuppDtoRenewal.HighwayDistCode))     //Eom vs renewal
           || !StringUtil.equalsIgnoreCase(vehSuppDtoOld.OperationTypeCode, vehSuppDtoRenewal.OperationTypeCode))   //Eom vs renewal
            {
                // Reached when horsepower, any supplement flag, county code, highway district code
                // or operation type differs.
                retVal = true;
                logger.info("Vehicle Supplement Info Changed prev. year for VehId " + vehSuppDtoOld.VehID);
            }
            //compare the two vehicle
            if ((!(StringUtil.equalsIgnoreCase(vehDtoOld.ModelCCYY, vehDtoRenewal.ModelCCYY)//Eom vs renewal
            && StringUtil.equalsIgnoreCase(vehDtoOld.BodyStyleInd, vehDtoRenewal.BodyStyleInd)   //Eom vs renewal
            && StringUtil.equalsIgnoreCase(vehDtoOld.getModelMakeInd(), vehDtoRenewal.getModelMakeInd()) //Eom vs renewal
            && Equals(vehDtoOld.Axles, vehDtoRenewal.Axles)   //Eom vs renewal
            && Equals(vehDtoOld.CombinedAxles, vehDtoRenewal.CombinedAxles)   //Eom vs renewal
            && StringUtil.equalsIgnoreCase(vehDtoOld.FuelTypeInd, vehDtoRenewal.FuelTypeInd) //Eom vs renewal
            && Equals(vehDtoOld.Seats, vehDtoRenewal.Seats)))    //Eom vs renewal
            || !Equals(vehDtoOld.UnladenWeight, vehDtoRenewal.UnladenWeight))
            {

                // Reached when model year, body style, make, axles, combined axles, fuel type,
                // seats or unladen weight differs.
                retVal = true;
                logger.info("Vehicle info for Changed prev. year VehId " + vehSuppDtoOld.VehID);
            }
            return retVal;
        }


        /// <summary>
        /// Builds the document header row for a vehicle document. A non-zero documentRefNo forces
        /// DocStatInd to C; otherwise doctTypeStat is used. Example: documentRefNo 0 keeps
        /// doctTypeStat as passed, while documentRefNo 5 gives C regardless of it.
        /// </summary>
        public McsDocumentDto getMcsDocumentDto(DocuTempDto docuTempDto, int doc_nur, SessionContext irpSessionContext, String docType, String doctTypeStat, int documentRefNo)
        {
            logger.debug("Entering VehicleCommandService.getMcsDocumentDto()");

            McsDocumentDto mcsDocumentDto = new McsDocumentDto();
            try
            {

                mcsDocumentDto.AccountNbr = docuTempDto.AccountNo;
                mcsDocumentDto.DocNbr = doc_nur;
                if (documentRefNo != 0)
                    mcsDocumentDto.DocStatInd = "C";
                else
                    mcsDocumentDto.DocStatInd = doctTypeStat;
                mcsDocumentDto.ApplicationType = "IRP";
                mcsDocumentDto.DocRefNbr = documentRefNo;
                // The timestamp comes from the local clock when the row is built.
                mcsDocumentDto.LastUpdTs = DateTime.Now;
                // The user id read needs the session to be a BaseSessionContext; a failed cast is
                // caught below and rethrown wrapped.
                mcsDocumentDto.LastUpdUserid = ((BaseSessionContext)irpSessionContext).UserId;
                mcsDocumentDto.OfficeId = irpSessionContext.OfficeId;

            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleCommandService.getMcsDocumentDto():" + e);
                throw new Exception("Exception in VehicleCommandService.getMcsDocumentDto():"
                    + e.Message, e);
            }

            logger.debug("Exiting VehicleCommandService.getMcsDocumentDto()");
            return mcsDocumentDto;
        }
        /// <summary>
        /// Builds the row that links a document number to the fleet, expiry, supplement and vehicle
        /// keys taken from docuTempDto. The row is tagged with module VEH and with the session's
        /// user, office and workstation.
        /// </summary>
        public McsDocumentRelIrpDto getMcsDocumentRelIrpDto(DocuTempDto docuTempDto, int doc_nur, SessionContext irpSessionContext, String docType, String doctTypeStat)
        {
            logger.debug("Entering VehicleCommandService.getMcsDocumentRelIrpDto()");

            McsDocumentRelIrpDto mcsDocumentRelIrpDto = new McsDocumentRelIrpDto();
            try
            {

                mcsDocumentRelIrpDto.AccountNbr = docuTempDto.AccountNo;
                mcsDocumentRelIrpDto.DocNbr = doc_nur;
                mcsDocumentRelIrpDto.FlExpCcyy = docuTempDto.FltExpCcYy;
                mcsDocumentRelIrpDto.FlExpMm = docuTempDto.FltExpMm;
                mcsDocumentRelIrpDto.FlNbr = docuTempDto.FleetNo;
                mcsDocumentRelIrpDto.SupNbr = docuTempDto.SupNo;
                mcsDocumentRelIrpDto.VehId = docuTempDto.VehicleId;
                mcsDocumentRelIrpDto.DocType = docType;
                mcsDocumentRelIrpDto.ModuleName = "VEH";
                mcsDocumentRelIrpDto.LastUpdTs = DateTime.Now;
                mcsDocumentRelIrpDto.LastUpdUserid = ((BaseSessionContext)irpSessionContext).UserId;
                mcsDocumentRelIrpDto.OfficeId = irpSessionContext.OfficeId;
                mcsDocumentRelIrpDto.WorkStationId = ((BaseSessionContext)irpSessionContext).WorkstationId;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleCommandService.getMcsDocumentRelIrpDto():" + e);
                throw new Exception("Exception in VehicleCommandService.getMcsDocumentRelIrpDto():"
                    + e.Message, e);
            }

            logger.debug("Exiting VehicleCommandService.getMcsDocumentRelIrpDto()");
            return mcsDocumentRelIrpDto;
        }

        /// <summary>
        /// Builds the document checklist, in which BOSL is always listed as outstanding. Example:
        /// suppDto null gives one entry, while an intrastate fleet in ID gives eight.
        /// </summary>
        private List<DocumentsVo> getDocumentVos(SessionContext irpSessionContext, SupplementDto suppDto = null)
        {
            var documentvoList = new List<DocumentsVo>();
            documentvoList.Add(getListofDocumetVo("BOSL", Constants.DocumentStatus.OUTSTANDING));
            if (suppDto != null)
            {
                // SRF, OPR and HVUT are added only in demo mode or for base jurisdictions ID, CT,
                // AB and BC, and each takes its status from the matching supplement flag.
                if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ID", "CT", "AB", "BC"))
                {
                    documentvoList.Add(getListofDocumetVo("SRF", suppDto.LeaseContractF));
                    documentvoList.Add(getListofDocumetVo("OPR", suppDto.InsuranceDocument));
                    documentvoList.Add(getListofDocumetVo("HVUT", suppDto.getFedVehUseTaxF()));
                    // Intrastate fleets add four more entries, all outstanding.
                    if (irpSessionContext.IsIntrastateFleet)
                    {

                        documentvoList.Add(getListofDocumetVo("EDS", Constants.DocumentStatus.OUTSTANDING));
                        documentvoList.Add(getListofDocumetVo("CBR", Constants.DocumentStatus.OUTSTANDING));
                        documentvoList.Add(getListofDocumetVo("POW", Constants.DocumentStatus.OUTSTANDING));
                        documentvoList.Add(getListofDocumetVo("INS", Constants.DocumentStatus.OUTSTANDING));
                    }
                }

            }
            return documentvoList;
        }

        /// <summary>
        /// The one string serves as both code and description; the document number and reference
        /// start at zero.
        /// </summary>
        private DocumentsVo getListofDocumetVo(string documentDesc, string status)
        {
            DocumentsVo documentsVo = new DocumentsVo
            {
                DocumentCode = documentDesc,
                DocumentDesc = documentDesc,
                Status = status,
                DocNo = 0,
                DocumentRefNo = "0"
            };



            return documentsVo;
        }

        /// <summary>
        /// Finds the vehicle's registrant in the previous year's fleet, using the VIN and the
        /// supplement with the highest supplement number. Returns null when the previous fleet, the
        /// vehicle or that supplement is not found.
        /// </summary>
        public RegistrantDto getOldYearRegistarntDto(VehicleSupplementDto currentVehicleSuppDto,VehicleDto vehicleDto)
        {
            RegistrantDto registrantDtoOld=null;
            FleetDto fleetDtoPreviousYear = _fleetDao.fetchFleetDtoPreviousYear(currentVehicleSuppDto.AccountNo,
                currentVehicleSuppDto.FleetNo, currentVehicleSuppDto.FltExpYr, currentVehicleSuppDto.FltExpM);
            VehicleDto vehicleDtoOld = _vehicleDao.getVehicleDetails(vehicleDto.VIN);
            
            if (fleetDtoPreviousYear != null && vehicleDtoOld != null)
            {
                VehicleSupplementDto vehicleSuppDtoOld = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(fleetDtoPreviousYear.AccountNbr,fleetDtoPreviousYear.FleetNbr,
                    fleetDtoPreviousYear.FltExpYear,fleetDtoPreviousYear.FltExpMonth, vehicleDtoOld.VehicleID);
                if (vehicleSuppDtoOld != null)
                {
                    registrantDtoOld = _registrantDao.fetchRegistrantDetails(vehicleSuppDtoOld.RegId);
                   
                }
            }
            return registrantDtoOld;
        }

        /// <summary>
        ///  This method deletes vehicle supplement for the primary key passed.
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <param name="vehicleId"></param>
        /// <param name="seqNo"></param>
        public void removeVehicleSuppDetail(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth,
            short suppNo, int vehicleId, int seqNo)
        {
            logger.debug("Entering VehicleCommandService.removeVehicleSuppDetail()");
            // Any DAO failure is logged as fatal and rethrown, with the original as the inner
            // exception.
            try
            {
                _vehicleSupplementDao.removeVehicleSuppDetail(accountNo, fleetNo
                    , fleetExpYear, fleetExpMonth, suppNo, vehicleId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleCommandService.removeVehicleSuppDetail() while removing VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleCommandService.removeVehicleSuppDetail() while removing VehicleSupplement : "
                    + e.Message, e);
            }
            logger.debug("exiting VehicleCommandService.removeVehicleSuppDetail()");
        }


        /// <summary>
        /// Sets the vehicle supplement's federal vehicle use tax flag. The value comes from the
        /// supplement's own flag and, for intrastate fleets, from the previous year's weights per
        /// jurisdiction. Afterwards the trimmed getMcs150F value is always copied into
        /// ChngSupEffDTF.
        /// </summary>
        private void FedVehDocumentForRenewal(VehicleSupplementDto vehicleSupplementDto, RegistrantDto registrantDto, bool isIntrastateFleet)
        {
            try
            {
                SupplementDto supplementDto = _supplementDao.getSupplement(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());
                string MC150F = supplementDto.getMcs150F();
                string FedVehUseTaxF = supplementDto.getFedVehUseTaxF();

                if (isIntrastateFleet)
                {
                    WeightGroupDto weightGroupDto = _weightGroupDao.fetchWeightGroup(System.Convert.ToInt32(supplementDto.getAccountNbr()), supplementDto.getFltNbr(),
                        registrantDto.getWgtGrpNo(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.getSuppNbr());

                    // Counts the jurisdictions under 55000; any jurisdiction at or above 55000
                    // resets the count to -1. Later rows add at most one each, so the count can
                    // equal the row count only if no row reached 55000. Example: rows under, over,
                    // under give 1, -1, 0, not 3. An empty mileage list gives 0, which equals
                    // length 0 and is treated as all under.
                    int cntMileageUnder55000 = 0;

                    MileageDto[] MileageDetailsPreviousYear = null;
                    // Mileage comes from the fleet's previous expiry year (current year minus one)
                    // with the same month.
                    MileageDetailsPreviousYear = _mileageDao.searchMileageForRenewal(System.Convert.ToInt32(supplementDto.getAccountNbr()),
                        supplementDto.getFltNbr(), System.Convert.ToInt16(supplementDto.getFltExpCcYy() - 1), supplementDto.getFltExpMm());

                    var maxGrossWgtWithJurisdictions = weightGroupDto.getMaxGrossWgtQ();

                    foreach (MileageDto mileageDto in MileageDetailsPreviousYear)
                    {
                        // Each jurisdiction's own weight selection is used when present; otherwise
                        // the weight group's maximum gross weight is compared instead.
                        WeightDto weightDto = _weightGroupSelectionDao.fetchWeightGroupSelection(Convert.ToInt32(supplementDto.getAccountNbr()), supplementDto.getFltNbr(),
                            weightGroupDto.getWgtGroupNbr(), mileageDto.getJur(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.getSuppNbr());
                        if (weightDto != null)
                        {
                            if (weightDto.getWgtQ() < 55000)
                            {
                                cntMileageUnder55000 += 1;
                            }
                            else
                            {
                                cntMileageUnder55000 = -1; // set to -1 , since its >= 55000
                            }

                        }
                        else
                        {
                            if (maxGrossWgtWithJurisdictions < 55000)
                            {
                                cntMileageUnder55000 += 1;
                            }
                            else
                            {
                                cntMileageUnder55000 = -1;
                            }
                        }
                    }

                    // All under 55000: a C or S flag is kept (trimmed), and any other flag becomes
                    // N.
                    if (cntMileageUnder55000 == MileageDetailsPreviousYear.Length)
                    {
                        if (((FedVehUseTaxF.Trim() == "C") || (FedVehUseTaxF.Trim() == "S")))
                        {
                            if (vehicleSupplementDto != null)
                            {
                                vehicleSupplementDto.setFedVehUseTaxF(FedVehUseTaxF.Trim());
                            }


                        }
                        else
                        {
                            if (vehicleSupplementDto != null)
                            {
                                vehicleSupplementDto.setFedVehUseTaxF("N");
                            }
                        }
                    }
                    else
                    {
                        // At least one jurisdiction at or above 55000: C or S is kept. Otherwise O
                        // is set only when the supplement effective date is more than 60 whole
                        // days after the purchase date, and the flag is left unchanged if not.
                        if (((FedVehUseTaxF.Trim() == "C") || (FedVehUseTaxF.Trim() == "S")))
                        {
                            vehicleSupplementDto.setFedVehUseTaxF(FedVehUseTaxF.Trim());
                        }
                        else
                        {
                            if (vehicleSupplementDto != null)
                            {
                                if (registrantDto != null)
                                {
                                    // Example: an effective date 61 days after purchase gives O,
                                    // while 60 days leaves the flag as it was.
                                    if (supplementDto.getSuppEffDate().Subtract(registrantDto.getPurDt()).Days > 60)
                                    {
                                        vehicleSupplementDto.setFedVehUseTaxF("O");
                                    }
                                }
                            }
                        }


                    }
                }

                // Runs for intrastate and other fleets alike.
                vehicleSupplementDto.setChngSupEffDTF(MC150F.Trim());

            }
            finally
            {
            }
        }
    }
}
