/*
 * Works out which supporting documents are still outstanding for an IRP fleet, supplement or
 * vehicle, and checks the changes a user makes to document tracking rows. checkForDocuments loads
 * document links from the relation DAO at fleet, mileage, vehicle or customer level and loads the
 * document behind each link. It then matches each document's type and status against the required
 * list for the stage and supplement type, and adds any messages to the caller's AppErrors. The two
 * validateMcsDocumentTrackingVos overloads apply the same weight, lease, USDOT and purchase-date
 * rules to two row types and rewrite row statuses in place. validate compares the flag columns of
 * a temporary document row with the stored rows of its session, and the remaining methods stamp
 * audit fields or pass queries through to the relation DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Vo;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Query-side service whose only state is the injected collaborators and a logger. Every method
    /// works on locals and arguments, so calls do not depend on one another's order and nothing
    /// carries over between calls.
    /// </summary>
    public class DocumentTrackingQueryService : IDocumentTrackingQueryService
    {
        /// <summary>
        /// Logger bound to this type. Each public method writes a debug line on entry and exit, and
        /// writes a fatal line before it rethrows a failure.
        /// </summary>
        AppLogger Applogger = new AppLogger(typeof(DocumentTrackingQueryService));
        private readonly FleetDao _fleetDao;
        private readonly RegistrantDao _registrantDao;
        private readonly VehicleDao _vehicleDao;
        private readonly SupplementDao _supplementDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly CorrectionRegistrantDao _correctionRegistrantDao;
        private readonly CorrectionVehicleSupplementDao _correctionVehicleSupplementDao;
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;
        private readonly McsDocumentDao _mcsDocumentDao;
        private readonly McsDocumentRelIrpDao _mcsDocumentRelIrpDao;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IDocumentQueryService _iDocumentQueryService;
        private readonly CorrectionVehicleDao _correctionVehicleDao;
        private readonly IVehicleSupplementCommandSevice _iVehicleSupplementCommandSevice;
        private readonly DocuTempDao _docuTempDao;

        /// <summary>
        /// Stores each injected collaborator in its readonly field and does nothing else, so
        /// building the service touches no data. The assignment order has no effect.
        /// </summary>
        public DocumentTrackingQueryService(FleetDao fleetDao,
            RegistrantDao registrantDao,
            VehicleDao vehicleDao,
            VehicleSupplementDao vehicleSupplementDao,
            SupplementDao supplementDao,
            CorrectionRegistrantDao correctionRegistrantDao,
            CorrectionVehicleSupplementDao correctionVehicleSupplementDao,
            IWeightGroupQueryService iWeightGroupQueryService,
            IEntCustomerQueryService iEntCustomerQueryService,
            McsDocumentDao mcsDocumentDao,
            McsDocumentRelIrpDao mcsDocumentRelIrpDao,
            ICodeTableQueryService iCodeTableQueryService,
            IDocumentQueryService iDocumentQueryService,
            CorrectionVehicleDao correctionVehicleDao,
            IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice,
            DocuTempDao docuTempDao)
        {
            this._correctionVehicleDao = correctionVehicleDao;
            this._iDocumentQueryService = iDocumentQueryService;
            this._iCodeTableQueryService = iCodeTableQueryService;
            this._mcsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            this._mcsDocumentDao = mcsDocumentDao;
            this._iEntCustomerQueryService = iEntCustomerQueryService;
            this._fleetDao = fleetDao;
            this._supplementDao = supplementDao;
            this._registrantDao = registrantDao;
            this._vehicleDao = vehicleDao;
            this._vehicleSupplementDao = vehicleSupplementDao;
            this._correctionRegistrantDao = correctionRegistrantDao;
            this._correctionVehicleSupplementDao = correctionVehicleSupplementDao;
            this._iWeightGroupQueryService = iWeightGroupQueryService;
            this._iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;
            this._docuTempDao = docuTempDao;
        }

        /// <summary>
        /// This method returns a flag indicating whether there are any outstanding mandatory documents or not
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="suppNo"></param>
        /// <param name="fleetExpYr"></param>
        /// <param name="fleetExpMn"></param>
        /// <param name="moduleName"></param>
        /// <param name="suppType"></param>
        /// <param name="requiredDocStatus"></param>
        /// <param name="context"></param>
        /// <param name="irpErrors"></param>
        /// <param name="batchBillingAndCredential"></param>
        /// <param name="vehicleID"></param>
        /// <returns>True if there are no docs, else false</returns>
        public bool checkForDocuments(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn, string moduleName, string suppType, string requiredDocStatus, SessionContext context, ref AppErrors irpErrors, bool batchBillingAndCredential = false, int vehicleID = 0,bool isError = true, int erCorRegId= 0)
        {
            // mandatoryDocList alone decides the return value. missingDocList gathers one
            // vehicle's findings in the INVOICE stage before they are merged into it.
            // requiredDocList holds the ITA, IRF and SOU hits. hvutMissingFleet holds the same
            // three types in the CREDENTIALS stage, so they can get their own message before they
            // are merged.
            Applogger.debug("Entering DocumentTrackingServiceImpl.checkForDocuments()");
            List<string> mandatoryDocList = new List<string>();
            List<string> requiredDocList = new List<string>();
            List<string> missingDocList = new List<string>();
            List<string> hvutMissingFleet = new List<string>();
            List<McsDocumentDto> mcsDocumentDtos = new List<McsDocumentDto>();
            // Read once from configuration and never changed in this method, so every collection
            // check in a call takes the same branch. When the value equals "Y", only documents
            // present with an outstanding status are reported. Otherwise a type is reported unless
            // a document of that type exists in some other status.
            string documentCollectionStatus = Constants.UtilSettings.DocumentCollectionCollectedFlag;
            VehicleSupplementDto[] vehicleSuppDtos = null;
            // hvutDocReqLevel receives the vehicle-level label and docReqLevel the fleet-level
            // label, whenever a switch case fires. Together they make up the level text of the
            // IRPDOCT24/IRPDOCT27 messages. They are reset for each vehicle in the INVOICE loop.
            // In the CREDENTIALS stage they keep whatever the last matching case wrote.
            string hvutDocReqLevel = "";
            string docReqLevel = "";

            // Stays false until the final check. If an exception is thrown, the method rethrows
            // instead of returning it.
            bool result = false;
            try
            {
                // The fleet is loaded before anything else because its AccountNbr drives the
                // client lookup and its CMVFleetType picks the GVW source later. If the lookup
                // yields nothing, the first member access throws, and the catch below wraps that
                // exception.
                FleetDto fleetDto = _fleetDao.fetchFleetDto(accountNo, fleetNo, fleetExpYr, fleetExpMn);
                List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = new List<McsDocumentRelIrpDto>();
                // The client record is used only by the POA case of the INVOICE stage, where only
                // service-provider clients are charged with a missing POA.
                EntClientDto entClientDto = this._iEntCustomerQueryService.getEntClientDtoByCan(fleetDto.AccountNbr);

                // Fleet-level ("FLT") and mileage-level ("MLG") links are fetched on every call,
                // whatever the stage. Only INVOICE uses both, CREDENTIALS uses the fleet list
                // alone, and SEARCH and POSTPAYMENT use neither.
                var mcsDocumentRelIrpDtosFltLevel = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoList(accountNo,fleetNo,fleetExpYr,fleetExpMn,suppNo,"FLT");
                var mcsDocumentRelIrpDtosMlgLevel = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoList(accountNo, fleetNo, fleetExpYr, fleetExpMn, suppNo,"MLG");

                // Starts as a blank SupplementDto. When suppNo is -1, neither lookup below runs,
                // and the credential messages later compare against the blank object's SuppTypeInd
                // and SuppStateInd.
                SupplementDto supplementDto = new SupplementDto();

                // -1 marks an argument that was not supplied. With both month and supplement
                // given, the exact supplement is read. With the month at -1 and a supplement
                // number given, the supplement is found by searching the remaining keys.
                if (fleetExpMn != -1 && suppNo != -1)
                {
                    supplementDto = _supplementDao.getSupplement(accountNo, fleetNo, fleetExpYr, fleetExpMn, suppNo);
                }
                else if (fleetExpMn == -1 && suppNo != -1)
                {
                    supplementDto = _supplementDao.searchSupplementsFor(accountNo, fleetNo, fleetExpYr, fleetExpMn, suppNo);
                }
                // The stage picks which links are collected. INVOICE checks every vehicle of the
                // supplement, so it loads vehicle, fleet and mileage links together with all
                // vehicle supplement rows.
                if (requiredDocStatus.equalsIgnoreCase(RequiredDocumentStatus.INVOICE))
                {
                    var mcsDocumentRelIrpDtosVehicleLevel = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoList(accountNo,fleetNo,fleetExpYr,fleetExpMn,suppNo,"VEH");
                    vehicleSuppDtos = _vehicleSupplementDao.getVehicleSupplementFor(accountNo, fleetNo, fleetExpYr, fleetExpMn, suppNo);
                    // When the supplement has no live vehicle rows and the session's
                    // vehicle-supplement mode is "AXV", the rows come from the correction tables
                    // instead. This lookup takes its keys from the session context (including the
                    // old supplement number and correction id), not from the method arguments.
                    if (vehicleSuppDtos.Count() == 0)
                    {
                        if(context.getVehSupp().equalsIgnoreCase("AXV"))
                        {
                            vehicleSuppDtos = _correctionVehicleSupplementDao.fetchCorrVehDetails(context.getAccountNumber(), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getOldSupplementNbr(), context.getCorUid());
                        }
                    }
                    // The order of the appends only sets the order of mcsDocumentDtos below. All
                    // later matching goes by type, status and document number.
                    mcsDocumentRelIrpDtos.AddRange(mcsDocumentRelIrpDtosVehicleLevel);
                    mcsDocumentRelIrpDtos.AddRange(mcsDocumentRelIrpDtosFltLevel);
                    mcsDocumentRelIrpDtos.AddRange(mcsDocumentRelIrpDtosMlgLevel);
                }
                else if (requiredDocStatus.equalsIgnoreCase(RequiredDocumentStatus.CREDENTIALS))
                {
                    // CREDENTIALS concerns one vehicle, so only the vehicle links for vehicleID
                    // and the fleet-level links are gathered. Mileage-level documents play no part
                    // in this stage.
                    var mcsDocumentRelIrpDtosVehicleLevel = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(accountNo,fleetNo,fleetExpYr,fleetExpMn,suppNo,vehicleID,"VEH");
                    mcsDocumentRelIrpDtos.AddRange(mcsDocumentRelIrpDtosVehicleLevel);
                    mcsDocumentRelIrpDtos.AddRange(mcsDocumentRelIrpDtosFltLevel);

                }
                else if (requiredDocStatus.equalsIgnoreCase(RequiredDocumentStatus.SEARCH))
                {
                    // SEARCH works at customer level. The links come through the document query
                    // service with zeros for every fleet and supplement key, and module "CST".
                    var mcsDocumentRelIrpDtosCstLevel = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(accountNo, 0, 0, 0, 0, "CST");
                    mcsDocumentRelIrpDtos.AddRange(mcsDocumentRelIrpDtosCstLevel);
                }
                else if(requiredDocStatus.equalsIgnoreCase(RequiredDocumentStatus.POSTPAYMENT))
                { 
                    // POSTPAYMENT uses only the links with module "VEH", plus the vehicle
                    // supplement rows, with the same "AXV" correction-table fallback as INVOICE.
                    var mcsDocumentRelIrpDtosCstLevel = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoList(accountNo, fleetNo, fleetExpYr, fleetExpMn, suppNo, "VEH");
                    vehicleSuppDtos = _vehicleSupplementDao.getVehicleSupplementFor(accountNo, fleetNo, fleetExpYr, fleetExpMn, suppNo);
                    if (vehicleSuppDtos.Count() == 0)
                    {
                        if (context.getVehSupp().equalsIgnoreCase("AXV"))
                        {
                            vehicleSuppDtos = _correctionVehicleSupplementDao.fetchCorrVehDetails(context.getAccountNumber(), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getOldSupplementNbr(), context.getCorUid());
                        }
                    }
                    mcsDocumentRelIrpDtos.AddRange(mcsDocumentRelIrpDtosCstLevel);
                }

                // The list of document types to check for this stage and supplement type. The
                // CREDENTIALS stage may append PLRTN to it, so the returned object must accept
                // additions.
                var requiredDocs = RequiredDocumentList.getRequiredDocumnets(requiredDocStatus, suppType);


                // One DAO call per link. The document is loaded by the link's DocNbr, and its
                // DocType is then overwritten with the link's DocType, so all type matching below
                // uses the link's value.
                foreach (var dto in mcsDocumentRelIrpDtos)
                {
                    McsDocumentDto mcsDocumentDto = _mcsDocumentDao.getMcsDocumentDto(dto.DocNbr);
                    mcsDocumentDto.DocType = dto.DocType;
                    mcsDocumentDtos.Add(mcsDocumentDto);
                }

                // The loop index is shared by the INVOICE and POSTPAYMENT loops. The lambdas that
                // read vehicleSuppDtos[i] run at once through ToList, Any or Single, so each one
                // sees the current index.
                var i = 0;
                // Declared once for the whole method. The initial value is a new, non-null object,
                // so the registrant null test in the loops fails only when a lookup itself returns
                // null.
                var registrantDto = new RegistrantDto();

                if (requiredDocStatus.equalsIgnoreCase(RequiredDocumentStatus.INVOICE))
                {
                    // Rows with service type "DEV" are dropped before the loop, so device rows
                    // never produce INVOICE findings.
                    vehicleSuppDtos = vehicleSuppDtos.Where(x => x.SrvcTypeInd != "DEV").Select(x=>x).ToArray();
                    for (i = 0; i < vehicleSuppDtos.Length; i++)
                    {
                        // Reads the current detail row for this vehicle. A null result sends the
                        // registrant lookup to the correction tables, but only in "AXV" mode.
                        VehicleSupplementDto vehicleSupplementDto = this._vehicleSupplementDao.getVehicleSupplementDetails(accountNo, fleetNo, fleetExpYr, fleetExpMn, suppNo, vehicleSuppDtos[i].VehID);
                        // Selects the document numbers linked to this vehicle, then keeps the
                        // loaded documents with those numbers. Example: links (veh 10, doc 501)
                        // and (veh 11, doc 502) give vehicle 10 the list [501], so only document
                        // 501 is checked for it.
                        List<int> docnbr = mcsDocumentRelIrpDtos.Where(a => a.VehId == vehicleSuppDtos[i].VehID).Select(a => a.DocNbr).ToList();

                        List<McsDocumentDto> mcsDocumentDtoList = mcsDocumentDtos.Where(a => docnbr.Any(b => b.Equals(a.DocNbr))).ToList();
                        // Cleared for each vehicle so that level labels found for one vehicle do
                        // not show up in the next vehicle's results.
                        hvutDocReqLevel = string.Empty;
                        docReqLevel = string.Empty;
                        if (vehicleSupplementDto == null)
                        {
                            if (context.getVehSupp().equalsIgnoreCase("AXV"))
                            {
                                registrantDto = _correctionRegistrantDao.get(context.getCorUid(), vehicleSuppDtos[i].getRegId());
                            }
                        }
                        else
                        {
                            registrantDto = this._registrantDao.fetchRegistrantDetails(vehicleSupplementDto.RegId);
                        }

                        if (registrantDto != null)
                        {
                            // Non-intrastate fleets take GVW from the weight group through getGVW,
                            // using the base jurisdiction. Intrastate fleets use the registrant's
                            // own GrossWgtQ. The value is only read by the HVUT case.
                            int newGVW = 0;
                            if (!fleetDto.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE))
                            {
                                newGVW = _iVehicleSupplementCommandSevice.getGVW(registrantDto.getAccountNo(),
                                registrantDto.getFleetNo(), registrantDto.getFltExpCcYy(),
                                registrantDto.getFltExpMm(), registrantDto.getSupNo(),
                                registrantDto.getWgtGrpNo(), Constants.UtilSettings.BaseJuris);
                            }
                            else
                            {
                                newGVW = registrantDto.GrossWgtQ;
                            }
                            foreach (var documentRequired in requiredDocs)
                            {
                                // In collected mode, a type is considered only when this vehicle
                                // has a document of that type whose DocStatInd equals the literal
                                // "O". A vehicle with no linked documents yields no findings from
                                // this block.
                                if (documentCollectionStatus == "Y")
                                {
                                    if (mcsDocumentDtoList.Count > 0)
                                    {
                                        // Equals here is case-sensitive against "O", whereas the
                                        // fleet-wide check further down compares
                                        // case-insensitively with the OUTSTANDING constant.
                                        if (mcsDocumentDtoList.Any(a => a.DocType.Equals(documentRequired) && a.DocStatInd.Equals("O")))
                                        {
                                            // Most cases record the type as missing and set the
                                            // vehicle-level or fleet-level label. POR, POA, BOSL,
                                            // HVUT and POS first apply conditions, SRF goes
                                            // straight into mandatoryDocList, and any type without
                                            // a case is ignored here.
                                            switch (documentRequired)
                                            {
                                                case "POR":
                                                    // Proof of residency is not demanded from trailer
                                                    // fleets.
                                                    if (!context.IsTrailerFleet)
                                                        missingDocList.Add(documentRequired);
                                                    break;
                                                case "POA":
                                                    // On a trailer fleet with one of the listed
                                                    // supplement types, POA is waived. Otherwise it is
                                                    // reported only when the client type is service
                                                    // provider.
                                                    if (suppType.equalsIgnoreCaseOr(new string[] { "AJU", "CWT", "EOD", "EOU", "CFF", "CVF" }) && context.IsTrailerFleet)
                                                    {

                                                    }
                                                    else if (entClientDto.clientType.equalsIgnoreCase(Constants.ClientType.ServiceProvider))
                                                    {
                                                        missingDocList.Add(documentRequired);
                                                        docReqLevel = Constants.DocumentLevel.FleetLevel;
                                                    }
                                                    break;
                                                case "BOSL":
                                                    // Skipped only when both conditions hold: the
                                                    // supplement type is CMB and the vehicle's service
                                                    // type is CVF. Example: CMB with AVE is still
                                                    // reported, and AJU with CVF is reported too.
                                                    if (!suppType.equalsIgnoreCase("CMB") || !vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCase("CVF"))
                                                    {
                                                        missingDocList.Add(documentRequired);
                                                        hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    }
                                                    break;
                                                case "SGN":
                                                    missingDocList.Add(documentRequired);
                                                    docReqLevel = Constants.DocumentLevel.FleetLevel;
                                                    break;
                                                case "TTL":
                                                    missingDocList.Add(documentRequired);
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    break;
                                                case "SLT":
                                                    missingDocList.Add(documentRequired);
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    break;
                                                case "INS":
                                                    missingDocList.Add(documentRequired);
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    break;
                                                case "SRF":
                                                    // SRF goes straight to mandatoryDocList. It still
                                                    // makes the result false, but unlike the other types
                                                    // it does not count toward the VIN lookup that runs
                                                    // when missingDocList is non-empty.
                                                    mandatoryDocList.Add(documentRequired);
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    break;
                                                case "OPR":
                                                    missingDocList.Add(documentRequired);
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    break;
                                                case "DIC":
                                                    missingDocList.Add(documentRequired);
                                                    docReqLevel = Constants.DocumentLevel.FleetLevel;
                                                    break;
                                                case "INSF":
                                                    missingDocList.Add(documentRequired);
                                                    docReqLevel = Constants.DocumentLevel.FleetLevel;
                                                    break;
                                                case "IFC":
                                                    missingDocList.Add(documentRequired);
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    break;
                                                case "INR":
                                                    missingDocList.Add(documentRequired);
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    break;
                                                case "LSC":
                                                    missingDocList.Add(documentRequired);
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    break;
                                                case "FADI":
                                                    missingDocList.Add(documentRequired);
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    break;
                                                case "PLDT":
                                                    missingDocList.Add(documentRequired);
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    break;
                                                case "VI":
                                                    missingDocList.Add(documentRequired);
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    break;
                                                case "POW":
                                                    missingDocList.Add(documentRequired);
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    break;
                                                case "SLI":
                                                    missingDocList.Add(documentRequired);
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    break;
                                                case "PLRTN":
                                                    missingDocList.Add(documentRequired);
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    break;
                                                case "INQ":
                                                    missingDocList.Add(documentRequired);
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    break;
                                                case "HVUT":
                                                    // The GVW54999 setting is converted to an int
                                                    // threshold, and the comparison is strict. A GVW
                                                    // equal to the threshold does not require HVUT,
                                                    // while one unit above it does.
                                                    if (newGVW > StringUtil.ConvertToInt(Constants.UtilSettings.GVW54999))
                                                    {
                                                        missingDocList.Add(documentRequired);
                                                        hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    }
                                                    break;
                                                case "EDS":
                                                    missingDocList.Add(documentRequired);
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    break;
                                                case "CBR":
                                                    missingDocList.Add(documentRequired);
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                    break;
                                                case "POS":
                                                    // POS is required only for RWC supplements, and then
                                                    // at fleet level.
                                                    if (suppType.equalsIgnoreCase("RWC"))
                                                    {
                                                        missingDocList.Add(documentRequired);
                                                        docReqLevel = Constants.DocumentLevel.FleetLevel;
                                                    }
                                                    break;
                                            }
                                        }

                                    }
                                }
                                else
                                {
                                    // When the collection flag is not "Y", a type is missing
                                    // unless this vehicle has a document of that type in a status
                                    // other than "O". Example: the only TTL document is "O", so
                                    // TTL is added. A TTL in any other status stops it. No TTL at
                                    // all also adds it.
                                    if (!mcsDocumentDtoList.Any(a => a.DocType.Equals(documentRequired) && !a.DocStatInd.Equals("O")))
                                    {
                                        missingDocList.Add(documentRequired);
                                    }
                                }
                                // Runs for every required type and vehicle regardless of the
                                // collection flag. It scans all documents of the call, not just
                                // this vehicle's, so fleet-level documents are caught once per
                                // vehicle.
                                List<McsDocumentDto> outstandingDocuments = mcsDocumentDtos
                                .Where(a => StringUtil.equalsIgnoreCase(a.DocType, documentRequired) && StringUtil
                                .equalsIgnoreCase(a.DocStatInd, Constants.DocumentStatus.OUTSTANDING)).ToList();

                                // Fleet-level types are recorded here. POA, DIC and INSF also have
                                // cases in the vehicle switch above, so a single document can be
                                // listed twice. That does not change the result, which depends
                                // only on whether the list is empty.
                                if (outstandingDocuments.Count > 0)
                                {
                                    switch (documentRequired)
                                    {
                                        case "POA":
                                            missingDocList.Add(documentRequired);
                                            docReqLevel = Constants.DocumentLevel.FleetLevel;
                                            break;
                                        case "AMR":
                                        case "S15":
                                            missingDocList.Add(documentRequired);
                                            docReqLevel = Constants.DocumentLevel.FleetLevel;
                                            break;
                                        case "ITA":
                                        case "IRF":
                                        case "SOU":
                                            // ITA, IRF and SOU go into requiredDocList instead,
                                            // which later adds an IRPBILL89/IRPBILL90 message
                                            // besides making the result false.
                                            requiredDocList.Add(documentRequired);
                                            break;
                                        case "DIC":
                                            missingDocList.Add(documentRequired);
                                            docReqLevel = Constants.DocumentLevel.FleetLevel;
                                            break;
                                        case "INSF":
                                            missingDocList.Add(documentRequired);
                                            docReqLevel = Constants.DocumentLevel.FleetLevel;
                                            break;
                                        case "ELD":
                                            missingDocList.Add(documentRequired);
                                            docReqLevel = Constants.DocumentLevel.FleetLevel;
                                            break;
                                        case "IRP31":
                                            missingDocList.Add(documentRequired);
                                            docReqLevel = Constants.DocumentLevel.FleetLevel;
                                            break;
                                        case "VDOT":
                                            missingDocList.Add(documentRequired);
                                            docReqLevel = Constants.DocumentLevel.FleetLevel;
                                            break;
                                        case "VOSOS":
                                            missingDocList.Add(documentRequired);
                                            docReqLevel = Constants.DocumentLevel.FleetLevel;
                                            break;
                                        case "PPUCR":
                                            missingDocList.Add(documentRequired);
                                            docReqLevel = Constants.DocumentLevel.FleetLevel;
                                            break;
                                        case "IDOCP":
                                            missingDocList.Add(documentRequired);
                                            docReqLevel = Constants.DocumentLevel.FleetLevel;
                                            break;

                                    }
                                }
                            }
                            if (missingDocList.Count > 0)
                            {

                                // When this vehicle has findings, its vehicle record is loaded. If
                                // no live record exists, the correction copy matching the row's
                                // VehID and SeqNo is used instead.
                                VehicleDto vehicleDto = this._vehicleDao.getAllVehicleDetails(vehicleSuppDtos[i].getVehId());
                                if (vehicleDto == null)
                                {
                                    if (vehicleSuppDtos != null)
                                    {
                                        //Future Effective
                                        VehicleSupplementDto vehicleSupplementDto1 = vehicleSuppDtos.Single(a => a.VehID == vehicleSuppDtos[i].getVehId());
                                        vehicleDto = this._correctionVehicleDao.get(context.CorUid, vehicleSupplementDto1.VehID, vehicleSupplementDto1.SeqNo);
                                    }
                                }
                                
                            }
                        }

                        // Internal users get IRPBILL89 and others IRPBILL90. The caller's isError
                        // is passed as the message's flag.
                        if (requiredDocList.Count > 0)
                        {
                            mandatoryDocList.AddRange(requiredDocList);
                            irpErrors.addAppError(new AppError(
                              string.Format(Constants.UtilSettings.ErrorMessages(context.IsInternal
                                      ? Constants.ErrorMessages.IRPBILL89
                                      : Constants.ErrorMessages.IRPBILL90)), isError));
                        }
                        // Moves this vehicle's findings into the result list and starts a fresh
                        // list, so the vehicle lookup above is triggered only by the next
                        // vehicle's own findings.
                        mandatoryDocList.AddRange(missingDocList);
                        missingDocList = new List<string>();
                    }
                }
                else if (requiredDocStatus.equalsIgnoreCase(RequiredDocumentStatus.CREDENTIALS))
                {
                    // CREDENTIALS works on the single vehicleID passed in. A null row means the
                    // vehicle exists only in correction data, and the registrant is then taken
                    // from erCorRegId.
                    VehicleSupplementDto vehicleSupplementDto =
                       _vehicleSupplementDao.getVehicleSupplementDetails(accountNo, fleetNo, fleetExpYr,
                           fleetExpMn, suppNo, vehicleID);

                    // For an EOD supplement where this vehicle's service type is AXT, PLRTN is
                    // added to the required list. The Contains test keeps it from being added
                    // twice.
                    if (supplementDto.SuppTypeInd.equalsIgnoreCase("EOD"))
                    {
                        if (vehicleSupplementDto != null && vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCase("AXT") && !requiredDocs.Contains("PLRTN"))
                        {
                            requiredDocs.Add("PLRTN");
                        }
                    }
                    // A device row skips every credential check, but only when the
                    // plate-return-date flag is off and the base jurisdiction is not "ID". In all
                    // other cases devices are checked like any vehicle.
                    if (vehicleSupplementDto != null && vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCase("DEV") && !Constants.IsPlateReturnDate && !Constants.UtilSettings.BaseJuris.equalsIgnoreCase("ID"))
                    {
                        //No validations required for device
                    }
                    else
                    {
                        if (vehicleSupplementDto == null)
                        {
                            registrantDto = _correctionRegistrantDao.get(context.getCorUid(), erCorRegId);
                        }
                        else
                        {
                            registrantDto = this._registrantDao.fetchRegistrantDetails(vehicleSupplementDto.RegId);
                        }
                        var newGVW = 0;
                        if (!fleetDto.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE))
                        {
                            newGVW = _iVehicleSupplementCommandSevice.getGVW(registrantDto.getAccountNo(),
                            registrantDto.getFleetNo(), registrantDto.getFltExpCcYy(),
                            registrantDto.getFltExpMm(), registrantDto.getSupNo(),
                            registrantDto.getWgtGrpNo(), Constants.UtilSettings.BaseJuris);
                        }
                        else
                        {
                            newGVW = registrantDto.GrossWgtQ;
                        }
                        // Unlike INVOICE, this switch looks at all documents loaded for the call,
                        // which are this vehicle's links plus the fleet links. It has no branch
                        // for a collection flag other than "Y".
                        foreach (var documentRequired in requiredDocs)
                        {
                            if (documentCollectionStatus == "Y")
                            {
                                if (mcsDocumentDtos.Count > 0)
                                {

                                    // Compares with the OUTSTANDING constant rather than the
                                    // literal "O" used by the INVOICE and SEARCH stages.
                                    if (mcsDocumentDtos.Any(a => a.DocType.Equals(documentRequired) && a.DocStatInd.Equals(Constants.DocumentStatus.OUTSTANDING)))
                                    {
                                        switch (documentRequired)
                                        {
                                            // Same strict threshold as in INVOICE: HVUT counts
                                            // only when the GVW is above the converted GVW54999
                                            // value.
                                            case "HVUT":
                                                if (newGVW >
                                                    StringUtil.ConvertToInt(Constants.UtilSettings.GVW54999))
                                                {
                                                    mandatoryDocList.Add(documentRequired);
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                }

                                                break;
                                            case "BOSL":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "LSC":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "REG":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            // POS is counted as vehicle level when the base
                                            // jurisdiction is "ID" and as fleet level otherwise,
                                            // which changes the level text of the credential
                                            // message.
                                            case "POS":
                                                mandatoryDocList.Add(documentRequired);
                                                if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("ID"))
                                                {
                                                    hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;

                                                }
                                                else
                                                {
                                                    docReqLevel = Constants.DocumentLevel.FleetLevel;
                                                }
                                                break;
                                            case "CWR":
                                                mandatoryDocList.Add(documentRequired);
                                                docReqLevel = Constants.DocumentLevel.FleetLevel;
                                                break;
                                            case "DAU":
                                                mandatoryDocList.Add(documentRequired);
                                                docReqLevel = Constants.DocumentLevel.FleetLevel;
                                                break;
                                            case "SGN":
                                                mandatoryDocList.Add(documentRequired);
                                                docReqLevel = Constants.DocumentLevel.FleetLevel;
                                                break;
                                            case "POA":
                                                // POA is demanded only when the fleet has a non-zero
                                                // service provider id.
                                                if (fleetDto.SrvcProviderId != 0)
                                                {
                                                    mandatoryDocList.Add(documentRequired);
                                                    docReqLevel = Constants.DocumentLevel.FleetLevel;
                                                }
                                                break;
                                            case "PVT":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "PF4":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "SRF":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "OPR":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "IRF":
                                            case "SOU":
                                            case "ITA":
                                                // IRF, SOU and ITA are held apart in
                                                // hvutMissingFleet. They do not trigger the VIN
                                                // message, but they are merged into mandatoryDocList
                                                // afterwards, so they still make the result false.
                                                hvutMissingFleet.Add(documentRequired);
                                                break;
                                            case "TTL":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "DIC":
                                                mandatoryDocList.Add(documentRequired);
                                                docReqLevel = Constants.DocumentLevel.FleetLevel;
                                                break;
                                            case "INSF":
                                                mandatoryDocList.Add(documentRequired);
                                                docReqLevel = Constants.DocumentLevel.FleetLevel;
                                                break;
                                            case "INR":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "IFC":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "PLRTN":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "POW":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "SLI":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "FADI":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "PLDT":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "VI":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "LSA":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "INS":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "INQ":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "ELD":
                                                mandatoryDocList.Add(documentRequired);
                                                docReqLevel = Constants.DocumentLevel.FleetLevel;
                                                break;
                                            case "EDS":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "CBR":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "POT":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                            case "TRL":
                                                mandatoryDocList.Add(documentRequired);
                                                hvutDocReqLevel = Constants.DocumentLevel.VehicleLevel;
                                                break;
                                        }
                                    }

                                }
                            }
                        }
                        // The test holds whichever value IsInternal has, so this block runs
                        // whenever the vehicle is not a skipped device.
                        if (context.IsInternal || !context.IsInternal)
                        {
                            // Only the types already in mandatoryDocList count here. The
                            // separately held ITA/IRF/SOU types are added only after this check.
                            if (mandatoryDocList.Count > 0)
                            {

                                // The VIN for the message comes from the live vehicle record. If
                                // there is none, the session's correction supplement rows are
                                // reread and the single row for vehicleID supplies the correction
                                // vehicle.
                                VehicleDto vehicleDto = this._vehicleDao.getAllVehicleDetails(vehicleID);
                                if (vehicleDto == null)
                                {
                                    vehicleSuppDtos = _correctionVehicleSupplementDao.fetchCorrVehDetails(context.getAccountNumber(), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getOldSupplementNbr(), context.getCorUid());
                                    if (vehicleSuppDtos != null)
                                    {
                                        //Future Effective
                                        VehicleSupplementDto vehicleSupplementDto1 = vehicleSuppDtos.Single(a => a.VehID == vehicleID);
                                        vehicleDto = this._correctionVehicleDao.get(context.CorUid, vehicleSupplementDto1.VehID, vehicleSupplementDto1.SeqNo);
                                    }
                                }
                                // In batch billing and credentialing, a message is added only for
                                // a PAID supplement. The template is picked by user type, "[E]" in
                                // it is replaced with "[W]", and false is passed as the flag.
                                if (batchBillingAndCredential)
                                {
                                    if (supplementDto.SuppStateInd == Constants.InvoiceStatus.PAID)
                                    {
                                        // The level text depends on which labels are set. With
                                        // both set it is docReqLevel + " & " + hvutDocReqLevel.
                                        // For example, POS at fleet level together with TTL at
                                        // vehicle level gives "fleet label & vehicle label". With
                                        // only one set, that label alone is used.
                                        if (hvutDocReqLevel.isNotBlank() && docReqLevel.isNotBlank()) irpErrors.addAppError(new AppError(
                                            string.Format(
                                                Constants.UtilSettings
                                                    .ErrorMessages(context.IsInternal
                                                        ? Constants.ErrorMessages.IRPDOCT24
                                                        : Constants.ErrorMessages.IRPDOCT27)
                                                    .Replace("[E]", "[W]"), vehicleDto.VIN,
                                                docReqLevel + " & " + hvutDocReqLevel),false));
                                        else if (docReqLevel.isNotBlank()) irpErrors.addAppError(new AppError(
                                            string.Format(
                                                Constants.UtilSettings
                                                    .ErrorMessages(context.IsInternal
                                                        ? Constants.ErrorMessages.IRPDOCT24
                                                        : Constants.ErrorMessages.IRPDOCT27)
                                                    .Replace("[E]", "[W]"), vehicleDto.VIN,
                                                docReqLevel), false));
                                        else irpErrors.addAppError(new AppError(
                                            string.Format(
                                                Constants.UtilSettings
                                                    .ErrorMessages(context.IsInternal
                                                        ? Constants.ErrorMessages.IRPDOCT24
                                                        : Constants.ErrorMessages.IRPDOCT27)
                                                    .Replace("[E]", "[W]"), vehicleDto.VIN,
                                                hvutDocReqLevel), false));
                                    }
                                }
                                else
                                {
                                    // Interactive internal users get IRPDOCT24. For an INVOICED
                                    // supplement the flag is false, for a PAID one the
                                    // two-argument AppError is used, and any other state adds
                                    // nothing.
                                    if (context.IsInternal)
                                    {
                                        if (supplementDto.SuppStateInd == Constants.InvoiceStatus.INVOICED)
                                        {
                                            if (hvutDocReqLevel.isNotBlank() && docReqLevel.isNotBlank()) irpErrors.addAppError(new AppError(
                                                    string.Format(
                                                        Constants.UtilSettings
                                                            .ErrorMessages(Constants.ErrorMessages.IRPDOCT24),
                                                        vehicleDto.VIN, docReqLevel + " & " + hvutDocReqLevel), false));
                                            else if (docReqLevel.isNotBlank()) irpErrors.addAppError(new AppError(
                                                string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT24),
                                                    vehicleDto.VIN, docReqLevel),false));
                                            else irpErrors.addAppError(new AppError(
                                                string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT24),
                                                    vehicleDto.VIN, hvutDocReqLevel), false));
                                        }
                                        else if (supplementDto.SuppStateInd == Constants.InvoiceStatus.PAID)
                                        {
                                            if (hvutDocReqLevel.isNotBlank() && docReqLevel.isNotBlank()) irpErrors.addAppError(new AppError(
                                                string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT24),
                                                    vehicleDto.VIN, docReqLevel + " & " + hvutDocReqLevel)));
                                            else if (docReqLevel.isNotBlank()) irpErrors.addAppError(new AppError(
                                                string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT24),
                                                    vehicleDto.VIN, docReqLevel)));
                                            else irpErrors.addAppError(new AppError(
                                                string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT24),
                                                    vehicleDto.VIN, hvutDocReqLevel)));
                                        }
                                    }
                                    else
                                    {
                                        // For external users in WV with an INVOICED supplement,
                                        // IRPDOCT27 is added with false. This test stands apart
                                        // from the PAID/else pair below, so the same supplement
                                        // also reaches the else branch and gets a second IRPDOCT27
                                        // entry.
                                        if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("WV") && supplementDto.SuppStateInd == Constants.InvoiceStatus.INVOICED)
                                        {
                                            if (hvutDocReqLevel.isNotBlank() && docReqLevel.isNotBlank()) irpErrors.addAppError(new AppError(
                                                string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT27),
                                                    vehicleDto.VIN, docReqLevel + " & " + hvutDocReqLevel),false));
                                            else if (docReqLevel.isNotBlank()) irpErrors.addAppError(new AppError(
                                                string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT27),
                                                    vehicleDto.VIN, docReqLevel), false));
                                            else irpErrors.addAppError(new AppError(
                                                string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT27),
                                                    vehicleDto.VIN, hvutDocReqLevel), false));
                                        }
                                        // A PAID supplement gets IRPDOCT27 through the
                                        // two-argument AppError, with no flag given.
                                        if (supplementDto.SuppStateInd == Constants.InvoiceStatus.PAID)
                                        {
                                            if (hvutDocReqLevel.isNotBlank() && docReqLevel.isNotBlank()) irpErrors.addAppError(new AppError(
                                                string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT27),
                                                    vehicleDto.VIN, docReqLevel + " & " + hvutDocReqLevel)));
                                            else if (docReqLevel.isNotBlank()) irpErrors.addAppError(new AppError(
                                                string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT27),
                                                    vehicleDto.VIN, docReqLevel)));
                                            else irpErrors.addAppError(new AppError(
                                                string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT27),
                                                    vehicleDto.VIN, hvutDocReqLevel)));
                                        }
                                        else
                                        {
                                            // Every other state gets IRPDOCT27 with
                                            // errorOrWarning. It is true except in jurisdiction
                                            // "ID" with an INVOICED supplement, where it becomes
                                            // false. Unlike the branches above, nothing is added
                                            // when neither level label is set.
                                            bool errorOrWarning = true;
                                            if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("ID") && supplementDto.SuppStateInd == Constants.InvoiceStatus.INVOICED && !context.IsInternal)
                                            {
                                                errorOrWarning = false;
                                            }
                                            if (hvutDocReqLevel.isNotBlank() && docReqLevel.isNotBlank()) irpErrors.addAppError(new AppError(
                                                string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT27),
                                                    vehicleDto.VIN, docReqLevel + " & " + hvutDocReqLevel), errorOrWarning));
                                            else if (docReqLevel.isNotBlank()) irpErrors.addAppError(new AppError(
                                                string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT27),
                                                    vehicleDto.VIN, docReqLevel), errorOrWarning));
                                            else if(hvutDocReqLevel.isNotBlank())irpErrors.addAppError(new AppError(
                                                string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT27),
                                                    vehicleDto.VIN, hvutDocReqLevel), errorOrWarning));

                                        }
                                    }
                                }
                            }

                            // Merges the ITA/IRF/SOU hits and adds IRPBILL89 for internal users or
                            // IRPBILL90 for others, passing the caller's isError.
                            if (hvutMissingFleet.Count > 0)
                            {
                                mandatoryDocList.AddRange(hvutMissingFleet);
                                irpErrors.addAppError(new AppError(
                                  string.Format(Constants.UtilSettings.ErrorMessages(context.IsInternal
                                          ? Constants.ErrorMessages.IRPBILL89
                                          : Constants.ErrorMessages.IRPBILL90)), isError));
                            }
                        }
                    }

                }
                else if (requiredDocStatus.equalsIgnoreCase(RequiredDocumentStatus.SEARCH))
                {
                    // SEARCH checks customer-level documents. Each required type that has an
                    // outstanding ("O") document is recorded and gets its own IRPFLT122 message.
                    foreach (var documentRequired in requiredDocs)
                    {
                        if (documentCollectionStatus == "Y")
                        {
                            if (mcsDocumentDtos.Count > 0)
                            {
                                if (mcsDocumentDtos.Any(a => a.DocType.Equals(documentRequired) && a.DocStatInd.Equals("O")))
                                {
                                    mandatoryDocList.Add(documentRequired);
                                    // Only POR gets a readable name in the message. Every other
                                    // type fills the placeholder with an empty string.
                                    string doc_name =documentRequired == "POR"? "Proof Of Residency" : "";
                                    irpErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT122), doc_name), isError));

                                }
                            }
                        }
                        else
                        {
                            // Outside collected mode, the type is recorded when no document of
                            // that type exists in a status other than "O". No message is added in
                            // this case.
                            if (!mcsDocumentDtos.Any(a => a.DocType.Equals(documentRequired) && !a.DocStatInd.Equals("O")))
                            {
                                mandatoryDocList.Add(documentRequired);
                            }
                        }
                    }
                }
                else if (requiredDocStatus.equalsIgnoreCase(RequiredDocumentStatus.POSTPAYMENT))
                {
                    // POSTPAYMENT drops device rows like INVOICE does, then checks each remaining
                    // vehicle's linked documents.
                    vehicleSuppDtos = vehicleSuppDtos.Where(x => x.SrvcTypeInd != "DEV").Select(x => x).ToArray();
                    // Declared once for the whole loop, so the label set for one document type
                    // stays until another TTL, INS or SLT match overwrites it.
                    string documentType = string.Empty;
                    for (i = 0; i < vehicleSuppDtos.Length; i++)
                    {
                        VehicleSupplementDto vehicleSupplementDto = this._vehicleSupplementDao.getVehicleSupplementDetails(accountNo, fleetNo, fleetExpYr, fleetExpMn, suppNo, vehicleSuppDtos[i].VehID);
                        List<int> docnbr = mcsDocumentRelIrpDtos.Where(a => a.VehId == vehicleSuppDtos[i].VehID).Select(a => a.DocNbr).ToList();

                        List<McsDocumentDto> mcsDocumentDtoList = mcsDocumentDtos.Where(a => docnbr.Any(b => b.Equals(a.DocNbr))).ToList();


                        if (vehicleSupplementDto == null)
                        {
                            if (context.getVehSupp().equalsIgnoreCase("AXV"))
                            {
                              registrantDto = _correctionRegistrantDao.get(context.getCorUid(), vehicleSuppDtos[i].getRegId());
                            }
                        }
                        else
                        {
                          registrantDto = this._registrantDao.fetchRegistrantDetails(vehicleSupplementDto.RegId);
                        }

                        if (registrantDto != null)
                        {
                            foreach (var documentRequired in requiredDocs)
                            {
                                if (documentCollectionStatus == "Y")
                                {
                                    if (mcsDocumentDtoList.Count > 0)
                                    {

                                        // Here the type and the status comparison are both
                                        // case-insensitive against the OUTSTANDING constant.
                                        if (mcsDocumentDtoList.Any(a => StringUtil.equalsIgnoreCase(a.DocType, documentRequired) && StringUtil.equalsIgnoreCase(a.DocStatInd, Constants.DocumentStatus.OUTSTANDING)))
                                        {
                                            mandatoryDocList.Add(documentRequired);
                                            switch (documentRequired)
                                            {
                                                case "TTL":
                                                    documentType = "Title Document";
                                                    break;
                                                case "INS":
                                                    documentType = "Insurance Document";
                                                    break;
                                                case "SLT":
                                                    documentType = "Sales Tax Receipt";
                                                    break;
                                            }
                                            // Cuts the label at the first "Document". "Title
                                            // Document" becomes "Title " with its trailing space,
                                            // while "Sales Tax Receipt" has no such word and is
                                            // kept whole.
                                            documentType = documentType.Split(new string[] { "Document" }, System.StringSplitOptions.None)[0];
                                            irpErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT122), documentType), isError));
                                        }

                                    }
                                }
                                else
                                {
                                    // Outside collected mode, a type is recorded when this vehicle
                                    // has no document of that type in a non-outstanding status,
                                    // without adding a message.
                                    if (!mcsDocumentDtoList.Any(a => StringUtil.equalsIgnoreCase(a.DocType, documentRequired) && !StringUtil.equalsIgnoreCase(a.DocStatInd, Constants.DocumentStatus.OUTSTANDING)))
                                    {
                                        mandatoryDocList.Add(documentRequired);
                                    }
                                }
                            }
                        }
                    }

                }

                // The test holds for either value of IsInternal, so the return value is simply
                // whether mandatoryDocList is empty. True means nothing is outstanding.
                if (context.IsInternal || !context.IsInternal)
                {
                    if (mandatoryDocList.Count > 0)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // Logs the failure and rethrows a plain Exception that carries the original
                // message, with the original exception kept as the inner exception. Messages
                // already added to irpErrors stay there.
                Applogger.fatal("Exception occured in DocumentTrackingServiceImpl.checkForDocuments()-" + ex);
                throw new Exception("Exception @ DocumentTrackingServiceImpl.checkForDocuments() @ " + ex.Message, ex);
            }
            Applogger.debug("Exiting from DocumentTrackingServiceImpl.checkForDocuments()");
            return result;
        }

        /// <summary>
        /// Applies per-vehicle rules to edited document tracking rows and returns the resulting
        /// messages. It also rewrites DocStatus on rows in updatedDocuments. Those rows are class
        /// instances, since a property is assigned through a FirstOrDefault call, so the caller
        /// sees the new statuses. documentsFromDatabase is only read, for the system-collected
        /// comparison.
        /// </summary>
        public AppErrors validateMcsDocumentTrackingVos(List<McsDocumentTrackingVO> documentsFromDatabase, List<McsDocumentTrackingVO> updatedDocuments, SessionContext context,bool allDocs,bool allHvut2290)
        {
            Applogger.debug("Entering DocumentTrackingServiceImpl.validateMcsDocumentTrackingVos()");

            AppErrors appErrors = new AppErrors();

            try
            {
                // Each vehicle that appears in the edited rows is handled once, however many
                // document rows it has.
                foreach (int vehicleId in updatedDocuments.Select(a => a.VehId).Distinct())
                {
                    // When either allDocs or allHvut2290 is true, nothing inside runs and an empty
                    // AppErrors is returned.
                    if (!allDocs && !allHvut2290)
                    {
                        // The supplement keys come from the session context and the vehicle id
                        // from the rows. A missing row or a "DEV" service type skips every rule
                        // block but still reaches the system-collected check at the end.
                        VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr(), vehicleId);

                        int gvw = 0;
                        if (vehicleSupplementDto != null && !vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCase("DEV"))
                        {
                            RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.getRegId());
                            FleetDto fleetDto = _fleetDao.fetchFleet(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM);
                            // GVW comes from the vehicle's weight group for the base jurisdiction.
                            gvw = _iVehicleSupplementCommandSevice.getGVW(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo, Convert.ToInt32(registrantDto.WeightGroupNo), Constants.UtilSettings.BaseJuris);

                            // For intrastate fleets only, a zero GVW is replaced by the
                            // registrant's own gross weight. Non-intrastate vehicles with zero GVW
                            // fall into the below-55000 rules.
                            if (gvw == 0 && fleetDto.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE))
                            {
                                gvw = registrantDto.getGrossWgtQ();
                            }
                            DateTime currentDateTime = DateTime.Now;
                            // Date drops the time of day, so the 60-day cutoff is measured from
                            // midnight today.
                            currentDateTime = StringUtil.ConvertToDateTime(currentDateTime.Date);
                            DateTime thresholdDaysFromCurrentDateTime = currentDateTime.AddDays(-60);
                            // Nullable purchase date. With a null date, every > and < comparison
                            // against the cutoff is false, so none of the date-based HVUT paths
                            // below fire for that vehicle.
                            DateTime? registrantPurchaseDt = StringUtil.ConvertToDateTime(registrantDto.PurchaseDt);

                            // The first row of each document type for this vehicle is taken. Any
                            // later rows of the same type are left unchanged by the rules below.
                            McsDocumentTrackingVO McsDocumentVO003 = updatedDocuments.FirstOrDefault(a => a.VehId == vehicleId && a.DocType == "HVUT");
                            McsDocumentTrackingVO McsDocumentVO005 = updatedDocuments.FirstOrDefault(a => a.VehId == vehicleId && a.DocType == "REG");
                            McsDocumentTrackingVO McsDocumentVO006 = updatedDocuments.FirstOrDefault(a => a.VehId == vehicleId && a.DocType == "LSC");
                            McsDocumentTrackingVO McsDocumentVO008 = updatedDocuments.FirstOrDefault(a => a.VehId == vehicleId && a.DocType == "SRF");
                            McsDocumentTrackingVO McsDocumentVO009 = updatedDocuments.FirstOrDefault(a => a.VehId == vehicleId && a.DocType == "EDS");
                            McsDocumentTrackingVO McsDocumentVO010 = updatedDocuments.FirstOrDefault(a => a.VehId == vehicleId && a.DocType == "CBR");
                            McsDocumentTrackingVO McsDocumentVO011 = updatedDocuments.FirstOrDefault(a => a.VehId == vehicleId && a.DocType == "POW");
                            McsDocumentTrackingVO McsDocumentVO012 = updatedDocuments.FirstOrDefault(a => a.VehId == vehicleId && a.DocType == "INS");
                            McsDocumentTrackingVO McsDocumentVO013 = updatedDocuments.FirstOrDefault(a => a.VehId == vehicleId && a.DocType == "TTL");

                            // A vehicle with a non-zero county fee may not have its REG document
                            // marked not required. Example: a county fee of 12.50 with REG set to
                            // not required gives IRPVEH417.
                            if (vehicleSupplementDto.CntyFee != decimal.Zero && McsDocumentVO005 != null)
                            {
                                if (McsDocumentVO005.DocStatus == Constants.DocumentStatus.NOTREQUIRED)
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH417));
                                }
                            }
                            // Leased vehicles, with lease type "L" or "S", may not have the LSC
                            // document marked not required. Doing so gives IRPVEH418.
                            if (vehicleSupplementDto.LEASEType.equalsIgnoreCaseOr(new string[] { "L", "S" }) && McsDocumentVO006 != null)
                            {
                                if (McsDocumentVO006.DocStatus == Constants.DocumentStatus.NOTREQUIRED)
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH418));
                                }
                            }
                            // Applies when the fleet's USDOT number differs from the registrant's
                            // and an SRF row exists. For intrastate fleets the messages become
                            // warnings (false). Marking SRF not required then gives IRPVEH384 for
                            // that VIN.
                            if (fleetDto.UsdotNbr != StringUtil.ConvertToLongInt((long)registrantDto.UsdotNo) && McsDocumentVO008 != null)
                            {
                                bool errorOrWarning = true;
                                if (fleetDto.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE))
                                {
                                    errorOrWarning = false;
                                    if (McsDocumentVO008.DocStatus == Constants.DocumentStatus.OUTSTANDING)
                                    {
                                        // For intrastate fleets with SRF still outstanding, the
                                        // HVUT row's status is set to not required, and an
                                        // IRPWEBP46 warning names the safety responsibility form
                                        // and the VIN.
                                        McsDocumentVO003.DocStatus = Constants.DocumentStatus.NOTREQUIRED;
                                        appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP46, AppResources.lblSafetyResponsibilityForm, McsDocumentVO008.Vin).getMessage(), false));
                                    }
                                }
                                if (McsDocumentVO008.DocStatus == Constants.DocumentStatus.NOTREQUIRED)
                                {
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH384) + " For VIN ID: " + McsDocumentVO008.Vin + ".", errorOrWarning));
                                }
                            }
                            // For intrastate fleets of the three listed types with estimated
                            // mileage ("E"), marking EDS not required is rejected only at a gross
                            // weight of 62000 or more. Example: 62000 is rejected, 61999 passes.
                            if (context.IsIntrastateFleet && fleetDto.FltType.equalsIgnoreCaseOr(new string[] { Constants.CMVFleetTypes.Foreign_Power_Fleet, Constants.CMVFleetTypes.Full_Fee_Fleet, Constants.CMVFleetTypes.Full_Fee_Power }) && vehicleSupplementDto.MileageType.equalsIgnoreCase("E") && McsDocumentVO009.DocStatus.equalsIgnoreCase(Constants.DocumentStatus.NOTREQUIRED))
                            {
                                if (StringUtil.ConvertToInt(registrantDto.GrossWgtQ) >= 62000)
                                {
                                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH402), AppResources.lblEstimatedDistanceDocument) + " For VIN ID: " + McsDocumentVO009.Vin + ".");
                                }
                            }
                            // For intrastate foreign-power fleets, CBR may not be marked not
                            // required. The IRPVEH357 message includes the fleet type description
                            // from the "FLTTYPEI" code table.
                            if (context.IsIntrastateFleet && fleetDto.FltType.equalsIgnoreCase(Constants.CMVFleetTypes.Foreign_Power_Fleet) && McsDocumentVO010.DocStatus.equalsIgnoreCase(Constants.DocumentStatus.NOTREQUIRED))
                            {
                                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH357), AppResources.lblCurrentBaseStateRegDocument, _iCodeTableQueryService.getCodeTableDesc("FLTTYPEI", Constants.CMVFleetTypes.Foreign_Power_Fleet, context.UserLanguagePref)) + " For VIN ID: " + McsDocumentVO010.Vin + ".");
                            }
                            // For intrastate fleets other than foreign power, where the title
                            // jurisdiction is set and differs from the base jurisdiction, POW may
                            // not be marked not required. The message is IRPVEH358.
                            if (context.IsIntrastateFleet && !fleetDto.FltType.equalsIgnoreCaseOr(new string[] { Constants.CMVFleetTypes.Foreign_Power_Fleet }) && registrantDto.TitleJur.isNotBlank() && !registrantDto.TitleJur.equalsIgnoreCase(Constants.UtilSettings.BaseJuris) && McsDocumentVO011.DocStatus.equalsIgnoreCase(Constants.DocumentStatus.NOTREQUIRED))
                            {
                                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH358), AppResources.lblPrfOwnrshp, "ID", _iCodeTableQueryService.getCodeTableDesc("FLTTYPEI", fleetDto.FltType, context.UserLanguagePref)) + " For VIN ID: " + McsDocumentVO011.Vin + ".");
                            }
                            // For intrastate haul-for-hire operations, INS may not be marked not
                            // required. The IRPVEH352 message includes the operation type
                            // description.
                            if (context.IsIntrastateFleet && vehicleSupplementDto.OperationTypeCode.equalsIgnoreCase(Constants.OperationType.HaulForHire) && McsDocumentVO012.DocStatus.equalsIgnoreCase(Constants.DocumentStatus.NOTREQUIRED))
                            {
                                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH352), AppResources.lblInsuranceDocument, _iCodeTableQueryService.getCodeTableDesc("OPRTYPE", Constants.OperationType.HaulForHire, context.UserLanguagePref)) + " For VIN ID: " + McsDocumentVO012.Vin + ".");
                            }

                            // Below 55000 GVW, an outstanding HVUT on an external user's row is
                            // quietly set to not required. Internal users are handled by the later
                            // below-55000 block, which also adds a message.
                            if (StringUtil.ConvertToInt(gvw) < 55000)
                            {
                                if (McsDocumentVO003.DocStatus.equalsIgnoreCase(Constants.DocumentStatus.OUTSTANDING) && !context.IsInternal)
                                {
                                    McsDocumentVO003.DocStatus = Constants.DocumentStatus.NOTREQUIRED;
                                }
                            }
                            else if (StringUtil.ConvertToInt(gvw) >= 55000)
                            {
                                // Cutoff is midnight today minus 60 days. A purchase 30 days ago
                                // is after the cutoff and counts as recent, while one 90 days ago
                                // is before it.
                                DateTime currentDateTimePurchaseDt = DateTime.Now;
                                currentDateTimePurchaseDt = StringUtil.ConvertToDateTime(currentDateTimePurchaseDt.Date);
                                DateTime dateTimePurchaseDt = currentDateTimePurchaseDt.AddDays(-60);

                                if (McsDocumentVO003.DocStatus == Constants.DocumentStatus.OUTSTANDING)
                                {
                                    // An outstanding HVUT is waived when the 60-day flag is on,
                                    // the purchase date is after the cutoff, and the service type
                                    // is one of AVE, AAC, AFL, XFF, VCT, AXT or AFT or the IRP
                                    // function is EOD. Example: service AXT bought 30 days ago is
                                    // waived, and internal users get the IRPVEH411 warning.
                                    if ((registrantPurchaseDt > dateTimePurchaseDt && Constants.Is60DaysValidation) &&
                                        (vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr(new string[] { "AVE", "AAC", "AFL", "XFF", "VCT" }) ||
                                        (context.IrpFunction.equalsIgnoreCaseOr(new string[] { "RWC", "CMB" }) && vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr(new string[] { "AVE" })) ||
                                        vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr(new string[] { "AXT", "AVE", "AFT" }) ||
                                        context.IrpFunction.equalsIgnoreCaseOr(new string[] { "EOD" })))
                                    {
                                        McsDocumentVO003.DocStatus = Constants.DocumentStatus.NOTREQUIRED;
                                        if (context.IsInternal)
                                            appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH411).Message, false));
                                    }
                                }
                                // Checks an HVUT that is now not required, except on foreign-power
                                // and trailer-type fleets. The exemption test repeats the one
                                // above with CVF added to the service list. When it matches, the
                                // status stands.
                                if (McsDocumentVO003.DocStatus == Constants.DocumentStatus.NOTREQUIRED && !fleetDto.FltType.equalsIgnoreCaseOr(new string[] { Constants.CMVFleetTypes.Foreign_Power_Fleet, Constants.CMVFleetTypes.Annual_Trailer_Fleet, Constants.CMVFleetTypes.Logo_Fleet_Type, Constants.CMVFleetTypes.Permanent_Trailer_Fleet, Constants.CMVFleetTypes.Rental_Trailer_Fleet }))
                                {
                                    if ((registrantPurchaseDt > dateTimePurchaseDt && Constants.Is60DaysValidation) &&
                                        (vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr(new string[] { "AVE", "AAC", "AFL", "XFF", "CVF", "VCT" }) ||
                                        (context.IrpFunction.equalsIgnoreCaseOr(new string[] { "RWC", "CMB" }) && vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr(new string[] { "AVE" })) ||
                                        vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr(new string[] { "AXT", "AVE", "AFT" }) ||
                                        context.IrpFunction.equalsIgnoreCaseOr(new string[] { "EOD" })))
                                    {
                                    }
                                    else if ((registrantPurchaseDt < dateTimePurchaseDt) && Constants.Is60DaysValidation)
                                    {
                                        if (context.IsInternal && Constants.Is60DaysValidation)
                                        {
                                            // Internal users get IRPVEH344 for the VIN, unless the
                                            // service type is CFN, CFF, AJU or AUD.
                                            if (!vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr(new string[] { "CFN", "CFF", "AJU", "AUD" }))
                                                appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH344) + " For VIN ID: " + McsDocumentVO003.Vin + ".");
                                        }
                                        else
                                        {
                                            // For external users the status is put back to
                                            // outstanding instead of adding a message.
                                            McsDocumentVO003.DocStatus = Constants.DocumentStatus.OUTSTANDING;
                                        }
                                    }
                                    else if (!Constants.Is60DaysValidation)
                                    {
                                        if (context.IsInternal)
                                        {
                                            if (!vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr(new string[] { "CFN", "CFF", "AJU", "AUD" }))
                                                appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH344) + " For VIN ID: " + McsDocumentVO003.Vin + ".");
                                        }
                                        else
                                        {
                                            McsDocumentVO003.DocStatus = Constants.DocumentStatus.OUTSTANDING;
                                        }
                                    }
                                }
                            }

                            // Second below-55000 pass. For external users the earlier step has
                            // already flipped an outstanding HVUT, so nothing happens here. For
                            // internal users the HVUT is flipped now, and an IRPVEH367 message is
                            // built with the four-argument AppError.
                            if (gvw < 55000)
                            {
                                McsDocumentTrackingVO McsDocumentVO004 = updatedDocuments.FirstOrDefault(a => a.VehId == vehicleId && a.DocType == "HVUT");
                                if (McsDocumentVO004.DocStatus == Constants.DocumentStatus.OUTSTANDING)
                                {
                                    updatedDocuments.FirstOrDefault(a => a.VehId == vehicleId && a.DocType == "HVUT").DocStatus = Constants.DocumentStatus.NOTREQUIRED;
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH367) + " For VIN ID: " + McsDocumentVO004.Vin + ".", false, false, context.IsInternal));
                                }
                            }
                            // Only when the base jurisdiction is "CT": below 76500 GVW an
                            // outstanding PLDT is set to not required, with IRPVEH368. Example:
                            // 76499 is flipped, 76500 is kept.
                            if (gvw < 76500 && Constants.UtilSettings.BaseJuris.equalsIgnoreCase("CT"))
                            {
                                McsDocumentTrackingVO McsDocumentVO007 = updatedDocuments.FirstOrDefault(a => a.VehId == vehicleId && a.DocType == "PLDT");
                                if (McsDocumentVO007.DocStatus == Constants.DocumentStatus.OUTSTANDING)
                                {
                                    updatedDocuments.FirstOrDefault(a => a.VehId == vehicleId && a.DocType == "PLDT").DocStatus = Constants.DocumentStatus.NOTREQUIRED;
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH368) + " For VIN ID: " + McsDocumentVO007.Vin + ".", false, false, context.IsInternal));
                                }
                            }
                            if (fleetDto != null && fleetDto.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE))
                            {
                                if (vehicleSupplementDto != null)
                                {
                                    McsDocumentTrackingVO McsDocumentVO100 = updatedDocuments.FirstOrDefault(a => a.VehId == vehicleId && a.DocType == "EDS");
                                    // For intrastate vehicles with mileage type "A", an
                                    // outstanding EDS is set to not required, with IRPVEH471
                                    // naming the estimated distance document.
                                    if (vehicleSupplementDto.MileageType.equalsIgnoreCase("A"))
                                    {
                                        if (McsDocumentVO100.DocStatus == Constants.DocumentStatus.OUTSTANDING)
                                        {
                                            updatedDocuments.FirstOrDefault(a => a.VehId == vehicleId && a.DocType == "EDS").DocStatus = Constants.DocumentStatus.NOTREQUIRED;
                                            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH471), AppResources.lblEstimatedDistanceDocument) + " For VIN ID: " + McsDocumentVO100.Vin + ".", false, false, context.IsInternal));
                                        }
                                    }
                                    else if (fleetDto.FltType.equalsIgnoreCaseOr(new string[] { Constants.CMVFleetTypes.Annual_Trailer_Fleet, Constants.CMVFleetTypes.Permanent_Trailer_Fleet, Constants.CMVFleetTypes.Logo_Fleet_Type, Constants.CMVFleetTypes.Rental_Trailer_Fleet }) && McsDocumentVO100.DocStatus.equalsIgnoreCase(Constants.DocumentStatus.OUTSTANDING))
                                    {
                                        // Intrastate trailer-type fleets without mileage type "A"
                                        // likewise have an outstanding EDS set to not required,
                                        // here with an IRPWEBP46 warning.
                                        updatedDocuments.FirstOrDefault(a => a.VehId == vehicleId && a.DocType == "EDS").DocStatus = Constants.DocumentStatus.NOTREQUIRED;
                                        appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP46, AppResources.lblEstimatedDistanceDocument, McsDocumentVO100.Vin).getMessage(), false));
                                    }
                                }
                            }
                        }

                        // Runs for every vehicle, devices included. A row may not be switched to
                        // SYSTEMCOLLECTED by the user: when the stored row of the same type is not
                        // system collected but the edited one is, IRPDOCT04 names the type from
                        // the "VDOCTYP" code table.
                        foreach (McsDocumentTrackingVO documentFromDatabase in documentsFromDatabase.Where(a => a.VehId == vehicleId))
                        {
                            foreach (McsDocumentTrackingVO doc in updatedDocuments.Where(a => a.VehId == vehicleId))
                            {
                                if (doc.DocType == documentFromDatabase.DocType)
                                {
                                    if (doc.DocStatus.equalsIgnoreCase(Constants.DocumentStatus.SYSTEMCOLLECTED) && !documentFromDatabase.DocStatus.equalsIgnoreCase(Constants.DocumentStatus.SYSTEMCOLLECTED))
                                    {
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDesc("VDOCTYP", doc.DocType, context.UserLanguagePref)));
                                    }
                                    // Only the first edited row of the matching type is compared
                                    // with each stored row.
                                    break;
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs and rethrows wrapped. Statuses already changed in updatedDocuments keep
                // their new values.
                Applogger.fatal("Exception at DocumentTrackingServiceImpl.validateMcsDocumentTrackingVos(): ", ex);
                throw new Exception("Exception at DocumentTrackingServiceImpl.validateMcsDocumentTrackingVos(): " + ex.Message, ex);
            }

            Applogger.debug("exiting DocumentTrackingServiceImpl.validateMcsDocumentTrackingVos()");
            return appErrors;
        }

        /// <summary>
        /// Applies the same rules as the McsDocumentTrackingVO overload to DocuTempDto rows, where
        /// the vehicle key is VehicleId, the status is DocStatInd and the VIN is VinId. Status
        /// changes land on the caller's rows in the same way.
        /// </summary>
        public AppErrors validateMcsDocumentTrackingVos(List<DocuTempDto> documentsFromDatabase, List<DocuTempDto> updatedDocuments, SessionContext context, bool allDocs, bool allHvut2290)
        {
            Applogger.debug("Entering DocumentTrackingServiceImpl.validateMcsDocumentTrackingVos()");

            AppErrors appErrors = new AppErrors();

            try
            {
                // Each distinct VehicleId in the edited rows is processed once. An empty list
                // returns an empty AppErrors.
                foreach (int vehicleId in updatedDocuments.Select(a => a.VehicleId).Distinct())
                {
                    // Either bulk flag being true returns no messages and leaves every row
                    // untouched.
                    if (!allDocs && !allHvut2290)
                    {
                        VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr(), vehicleId);

                        int gvw = 0;
                        // Devices and vehicles with no current supplement row skip the rules but
                        // still get the system-collected comparison at the end.
                        if (vehicleSupplementDto != null && !vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCase("DEV"))
                        {
                            RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.getRegId());
                            FleetDto fleetDto = _fleetDao.fetchFleet(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM);
                            gvw = _iVehicleSupplementCommandSevice.getGVW(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo, Convert.ToInt32(registrantDto.WeightGroupNo), Constants.UtilSettings.BaseJuris);

                            // Only intrastate fleets fall back to the registrant's gross weight
                            // when getGVW returns zero.
                            if (gvw == 0 && fleetDto.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE))
                            {
                                gvw = registrantDto.getGrossWgtQ();
                            }
                            DateTime currentDateTime = DateTime.Now;
                            currentDateTime = StringUtil.ConvertToDateTime(currentDateTime.Date);
                            DateTime thresholdDaysFromCurrentDateTime = currentDateTime.AddDays(-60);
                            // With a null purchase date, the date conditions below are all false,
                            // so such a vehicle's HVUT status is decided only by the weight rules.
                            DateTime? registrantPurchaseDt = StringUtil.ConvertToDateTime(registrantDto.PurchaseDt);

                            DocuTempDto McsDocumentVO003 = updatedDocuments.FirstOrDefault(a => a.VehicleId == vehicleId && a.DocType == "HVUT");
                            DocuTempDto McsDocumentVO005 = updatedDocuments.FirstOrDefault(a => a.VehicleId == vehicleId && a.DocType == "REG");
                            DocuTempDto McsDocumentVO006 = updatedDocuments.FirstOrDefault(a => a.VehicleId == vehicleId && a.DocType == "LSC");
                            DocuTempDto McsDocumentVO008 = updatedDocuments.FirstOrDefault(a => a.VehicleId == vehicleId && a.DocType == "SRF");
                            DocuTempDto McsDocumentVO009 = updatedDocuments.FirstOrDefault(a => a.VehicleId == vehicleId && a.DocType == "EDS");
                            DocuTempDto McsDocumentVO010 = updatedDocuments.FirstOrDefault(a => a.VehicleId == vehicleId && a.DocType == "CBR");
                            DocuTempDto McsDocumentVO011 = updatedDocuments.FirstOrDefault(a => a.VehicleId == vehicleId && a.DocType == "POW");
                            DocuTempDto McsDocumentVO012 = updatedDocuments.FirstOrDefault(a => a.VehicleId == vehicleId && a.DocType == "INS");
                            DocuTempDto McsDocumentVO013 = updatedDocuments.FirstOrDefault(a => a.VehicleId == vehicleId && a.DocType == "TTL");

                            // A non-zero county fee makes REG mandatory, giving IRPVEH417 when it
                            // is marked not required.
                            if (vehicleSupplementDto.CntyFee != decimal.Zero && McsDocumentVO005 != null)
                            {
                                if (McsDocumentVO005.DocStatInd == Constants.DocumentStatus.NOTREQUIRED)
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH417));
                                }
                            }
                            if (vehicleSupplementDto.LEASEType.equalsIgnoreCaseOr(new string[] { "L", "S" }) && McsDocumentVO006 != null)
                            {
                                if (McsDocumentVO006.DocStatInd == Constants.DocumentStatus.NOTREQUIRED)
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH418));
                                }
                            }
                            // A USDOT mismatch with an SRF row present makes SRF mandatory. For
                            // intrastate fleets this is a warning, and if SRF is outstanding the
                            // HVUT row is set to not required.
                            if (fleetDto.UsdotNbr != StringUtil.ConvertToLongInt((long)registrantDto.UsdotNo) && McsDocumentVO008 != null)
                            {
                                bool errorOrWarning = true;
                                if (fleetDto.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE))
                                {
                                    errorOrWarning = false;
                                    if (McsDocumentVO008.DocStatInd == Constants.DocumentStatus.OUTSTANDING)
                                    {
                                        McsDocumentVO003.DocStatInd = Constants.DocumentStatus.NOTREQUIRED;
                                        appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP46, AppResources.lblSafetyResponsibilityForm, McsDocumentVO008.VinId).getMessage(), false));
                                    }
                                }
                                if (McsDocumentVO008.DocStatInd == Constants.DocumentStatus.NOTREQUIRED)
                                {
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH384) + " For VIN ID: " + McsDocumentVO008.VinId + ".", errorOrWarning));
                                }
                            }
                            // Estimated-mileage intrastate vehicles of 62000 or more gross weight
                            // on the listed fleet types must keep EDS.
                            if (context.IsIntrastateFleet && fleetDto.FltType.equalsIgnoreCaseOr(new string[] { Constants.CMVFleetTypes.Foreign_Power_Fleet, Constants.CMVFleetTypes.Full_Fee_Fleet, Constants.CMVFleetTypes.Full_Fee_Power }) && vehicleSupplementDto.MileageType.equalsIgnoreCase("E") && McsDocumentVO009.DocStatInd.equalsIgnoreCase(Constants.DocumentStatus.NOTREQUIRED))
                            {
                                if (StringUtil.ConvertToInt(registrantDto.GrossWgtQ) >= 62000)
                                {
                                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH402), AppResources.lblEstimatedDistanceDocument) + " For VIN ID: " + McsDocumentVO009.VinId + ".");
                                }
                            }
                            if (context.IsIntrastateFleet && fleetDto.FltType.equalsIgnoreCase(Constants.CMVFleetTypes.Foreign_Power_Fleet) && McsDocumentVO010.DocStatInd.equalsIgnoreCase(Constants.DocumentStatus.NOTREQUIRED))
                            {
                                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH357), AppResources.lblCurrentBaseStateRegDocument, _iCodeTableQueryService.getCodeTableDesc("FLTTYPEI", Constants.CMVFleetTypes.Foreign_Power_Fleet, context.UserLanguagePref)) + " For VIN ID: " + McsDocumentVO010.VinId + ".");
                            }
                            if (context.IsIntrastateFleet && !fleetDto.FltType.equalsIgnoreCaseOr(new string[] { Constants.CMVFleetTypes.Foreign_Power_Fleet }) && registrantDto.TitleJur.isNotBlank() && !registrantDto.TitleJur.equalsIgnoreCase(Constants.UtilSettings.BaseJuris) && McsDocumentVO011.DocStatInd.equalsIgnoreCase(Constants.DocumentStatus.NOTREQUIRED))
                            {
                                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH358), AppResources.lblPrfOwnrshp, "ID", _iCodeTableQueryService.getCodeTableDesc("FLTTYPEI", fleetDto.FltType, context.UserLanguagePref)) + " For VIN ID: " + McsDocumentVO011.VinId + ".");
                            }
                            if (context.IsIntrastateFleet && vehicleSupplementDto.OperationTypeCode.equalsIgnoreCase(Constants.OperationType.HaulForHire) && McsDocumentVO012.DocStatInd.equalsIgnoreCase(Constants.DocumentStatus.NOTREQUIRED))
                            {
                                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH352), AppResources.lblInsuranceDocument, _iCodeTableQueryService.getCodeTableDesc("OPRTYPE", Constants.OperationType.HaulForHire, context.UserLanguagePref)) + " For VIN ID: " + McsDocumentVO012.VinId + ".");
                            }

                            // For external users under 55000 GVW, an outstanding HVUT is dropped
                            // to not required without a message.
                            if (StringUtil.ConvertToInt(gvw) < 55000)
                            {
                                if (McsDocumentVO003.DocStatInd.equalsIgnoreCase(Constants.DocumentStatus.OUTSTANDING) && !context.IsInternal)
                                {
                                    McsDocumentVO003.DocStatInd = Constants.DocumentStatus.NOTREQUIRED;
                                }
                            }
                            else if (StringUtil.ConvertToInt(gvw) >= 55000)
                            {
                                DateTime currentDateTimePurchaseDt = DateTime.Now;
                                currentDateTimePurchaseDt = StringUtil.ConvertToDateTime(currentDateTimePurchaseDt.Date);
                                DateTime dateTimePurchaseDt = currentDateTimePurchaseDt.AddDays(-60);

                                // Recent purchases (after midnight today minus 60 days) on the
                                // listed service types, or with IRP function EOD, waive an
                                // outstanding HVUT when the 60-day flag is on.
                                if (McsDocumentVO003.DocStatInd == Constants.DocumentStatus.OUTSTANDING)
                                {
                                    if ((registrantPurchaseDt > dateTimePurchaseDt && Constants.Is60DaysValidation) &&
                                        (vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr(new string[] { "AVE", "AAC", "AFL", "XFF", "VCT" }) ||
                                        (context.IrpFunction.equalsIgnoreCaseOr(new string[] { "RWC", "CMB" }) && vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr(new string[] { "AVE" })) ||
                                        vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr(new string[] { "AXT", "AVE", "AFT" }) ||
                                        context.IrpFunction.equalsIgnoreCaseOr(new string[] { "EOD" })))
                                    {
                                        McsDocumentVO003.DocStatInd = Constants.DocumentStatus.NOTREQUIRED;
                                        if (context.IsInternal)
                                            appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH411).Message, false));
                                    }
                                }
                                // Non-trailer, non-foreign-power fleets with a not-required HVUT
                                // are checked again. CVF counts as exempt here although the waiver
                                // test above does not list it.
                                if (McsDocumentVO003.DocStatInd == Constants.DocumentStatus.NOTREQUIRED && !fleetDto.FltType.equalsIgnoreCaseOr(new string[] { Constants.CMVFleetTypes.Foreign_Power_Fleet, Constants.CMVFleetTypes.Annual_Trailer_Fleet, Constants.CMVFleetTypes.Logo_Fleet_Type, Constants.CMVFleetTypes.Permanent_Trailer_Fleet, Constants.CMVFleetTypes.Rental_Trailer_Fleet }))
                                {
                                    if ((registrantPurchaseDt > dateTimePurchaseDt && Constants.Is60DaysValidation) &&
                                        (vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr(new string[] { "AVE", "AAC", "AFL", "XFF", "CVF", "VCT" }) ||
                                        (context.IrpFunction.equalsIgnoreCaseOr(new string[] { "RWC", "CMB" }) && vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr(new string[] { "AVE" })) ||
                                        vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr(new string[] { "AXT", "AVE", "AFT" }) ||
                                        context.IrpFunction.equalsIgnoreCaseOr(new string[] { "EOD" })))
                                    {
                                    }
                                    else if ((registrantPurchaseDt < dateTimePurchaseDt) && Constants.Is60DaysValidation)
                                    {
                                        // Internal users with an older purchase get IRPVEH344
                                        // unless the service type is CFN, CFF, AJU or AUD.
                                        // External users' rows are put back to outstanding.
                                        if (context.IsInternal && Constants.Is60DaysValidation)
                                        {
                                            if (!vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr(new string[] { "CFN", "CFF", "AJU", "AUD" }))
                                                appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH344) + " For VIN ID: " + McsDocumentVO003.VinId + ".");
                                        }
                                        else
                                        {
                                            McsDocumentVO003.DocStatInd = Constants.DocumentStatus.OUTSTANDING;
                                        }
                                    }
                                    else if (!Constants.Is60DaysValidation)
                                    {
                                        // When the 60-day rule is switched off, the purchase date
                                        // plays no part and every non-exempt not-required HVUT is
                                        // challenged.
                                        if (context.IsInternal)
                                        {
                                            if (!vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr(new string[] { "CFN", "CFF", "AJU", "AUD" }))
                                                appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH344) + " For VIN ID: " + McsDocumentVO003.VinId + ".");
                                        }
                                        else
                                        {
                                            McsDocumentVO003.DocStatInd = Constants.DocumentStatus.OUTSTANDING;
                                        }
                                    }
                                }
                            }

                            // For internal users an outstanding HVUT under 55000 is flipped here,
                            // with IRPVEH367. External users' rows were already flipped above.
                            if (gvw < 55000)
                            {
                                DocuTempDto McsDocumentVO004 = updatedDocuments.FirstOrDefault(a => a.VehicleId == vehicleId && a.DocType == "HVUT");
                                if (McsDocumentVO004.DocStatInd == Constants.DocumentStatus.OUTSTANDING)
                                {
                                    updatedDocuments.FirstOrDefault(a => a.VehicleId == vehicleId && a.DocType == "HVUT").DocStatInd = Constants.DocumentStatus.NOTREQUIRED;
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH367) + " For VIN ID: " + McsDocumentVO004.VinId + ".", false, false, context.IsInternal));
                                }
                            }
                            // In base jurisdiction "CT", PLDT is waived below 76500 GVW.
                            if (gvw < 76500 && Constants.UtilSettings.BaseJuris.equalsIgnoreCase("CT"))
                            {
                                DocuTempDto McsDocumentVO007 = updatedDocuments.FirstOrDefault(a => a.VehicleId == vehicleId && a.DocType == "PLDT");
                                if (McsDocumentVO007.DocStatInd == Constants.DocumentStatus.OUTSTANDING)
                                {
                                    updatedDocuments.FirstOrDefault(a => a.VehicleId == vehicleId && a.DocType == "PLDT").DocStatInd = Constants.DocumentStatus.NOTREQUIRED;
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH368) + " For VIN ID: " + McsDocumentVO007.VinId + ".", false, false, context.IsInternal));
                                }
                            }
                            // For intrastate fleets the EDS row is read directly. Mileage type "A"
                            // waives it with IRPVEH471, and trailer-type fleets waive it with an
                            // IRPWEBP46 warning.
                            if (fleetDto != null && fleetDto.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE))
                            {
                                if (vehicleSupplementDto != null)
                                {
                                    DocuTempDto McsDocumentVO100 = updatedDocuments.FirstOrDefault(a => a.VehicleId == vehicleId && a.DocType == "EDS");
                                    if (vehicleSupplementDto.MileageType.equalsIgnoreCase("A"))
                                    {
                                        if (McsDocumentVO100.DocStatInd == Constants.DocumentStatus.OUTSTANDING)
                                        {
                                            updatedDocuments.FirstOrDefault(a => a.VehicleId == vehicleId && a.DocType == "EDS").DocStatInd = Constants.DocumentStatus.NOTREQUIRED;
                                            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH471), AppResources.lblEstimatedDistanceDocument) + " For VIN ID: " + McsDocumentVO100.VinId + ".", false, false, context.IsInternal));
                                        }
                                    }
                                    else if (fleetDto.FltType.equalsIgnoreCaseOr(new string[] { Constants.CMVFleetTypes.Annual_Trailer_Fleet, Constants.CMVFleetTypes.Permanent_Trailer_Fleet, Constants.CMVFleetTypes.Logo_Fleet_Type, Constants.CMVFleetTypes.Rental_Trailer_Fleet }) && McsDocumentVO100.DocStatInd.equalsIgnoreCase(Constants.DocumentStatus.OUTSTANDING))
                                    {
                                        updatedDocuments.FirstOrDefault(a => a.VehicleId == vehicleId && a.DocType == "EDS").DocStatInd = Constants.DocumentStatus.NOTREQUIRED;
                                        appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP46, AppResources.lblEstimatedDistanceDocument, McsDocumentVO100.VinId).getMessage(), false));
                                    }
                                }
                            }
                        }

                        // Rejects a user-made switch to SYSTEMCOLLECTED by comparing each stored
                        // row with the first edited row of the same type for this vehicle.
                        foreach (DocuTempDto documentFromDatabase in documentsFromDatabase.Where(a => a.VehicleId == vehicleId))
                        {
                            foreach (DocuTempDto doc in updatedDocuments.Where(a => a.VehicleId == vehicleId))
                            {
                                if (doc.DocType == documentFromDatabase.DocType)
                                {
                                    if (doc.DocStatInd.equalsIgnoreCase(Constants.DocumentStatus.SYSTEMCOLLECTED) && !documentFromDatabase.DocStatInd.equalsIgnoreCase(Constants.DocumentStatus.SYSTEMCOLLECTED))
                                    {
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDesc("VDOCTYP", doc.DocType, context.UserLanguagePref)));
                                    }
                                    break;
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs and rethrows wrapped, keeping the original as the inner exception.
                Applogger.fatal("Exception at DocumentTrackingServiceImpl.validateMcsDocumentTrackingVos(): ", ex);
                throw new Exception("Exception at DocumentTrackingServiceImpl.validateMcsDocumentTrackingVos(): " + ex.Message, ex);
            }

            Applogger.debug("exiting DocumentTrackingServiceImpl.validateMcsDocumentTrackingVos()");
            return appErrors;
        }

        /// <summary>
        /// Checks one edited DocuTempDto against the stored rows of its session that share its
        /// vehicle id, and returns field-bound messages. pageNo is not read.
        /// </summary>
        public AppErrors validate(DocuTempDto docuTempDto, SessionContext irpSessionContext, int pageNo)
        {
            Applogger.debug("Entering DocumentTrackingServiceImpl.validate()");
            AppErrors appErrors = new AppErrors();
          
            DocuTempDto[] documentsFromDatabase = null;
            try
            {
                // All stored rows for the session id are loaded. A null result skips both loops
                // and yields an empty AppErrors.
                documentsFromDatabase = _docuTempDao.fetchAllDetailsDocuTempDto(docuTempDto.getSessionId());
               
                // Every stored row with the same vehicle id is compared, so if the session holds
                // several rows for one vehicle, the messages repeat once per row.
                for (int i = 0; documentsFromDatabase != null && i < documentsFromDatabase.Length; i++)
                {
                    if (docuTempDto.getVehId() == documentsFromDatabase[i].getVehId())
                    {
                        // A flag that is "S" on the edited row but not on the stored row means the
                        // user set it to system collected. Each such flag gets its own message
                        // under the field key "documentTrackingDetails.<field>" and the code
                        // "IRPVH:00001". Example: a title flag changed from "Y" to "S" adds
                        // IRPDOCT07.
                        if (StringUtil.equalsIgnoreCase(docuTempDto.getAdvalorenF(), "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].getAdvalorenF(), "S"))
                        {
                            AppError appError = new AppError("documentTrackingDetails.AdvalorenF", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT04), "IRPVH:00001");
                            appErrors.addAppError(appError);
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.getFedVehUseTaxF(), "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].getFedVehUseTaxF(), "S"))
                        {
                            AppError appError = new AppError("documentTrackingDetails.FHUVT", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT05),
                                 "IRPVH:00001");
                            appErrors.addAppError(appError);
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.getMcs150F(), "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].getMcs150F(), "S"))
                        {
                            AppError appError = new AppError("documentTrackingDetails.mcs150F", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT06),
                                 "IRPVH:00001");
                            appErrors.addAppError(appError);
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.getTitleF(), "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].getTitleF(), "S"))
                        {
                            AppError appError = new AppError("documentTrackingDetails.TitleF", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT07),
                                 "IRPVH:00001");

                            appErrors.addAppError(appError);
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.getSalesTaxF(), "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].getSalesTaxF(), "S"))
                        {
                            AppError appError = new AppError("documentTrackingDetails.SalesTaxF", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT08),
                                 "IRPVH:00001");
                            appErrors.addAppError(appError);
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.getPlateReturnedF(), "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].getPlateReturnedF(), "S"))
                        {
                            AppError appError = new AppError("documentTrackingDetails.PlateReturnedF", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT09), "IRPVH:00001");
                            appErrors.addAppError(appError);
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.getCabCardReturnF(), "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].getCabCardReturnF(), "S"))
                        {
                            AppError appError = new AppError("documentTrackingDetails.CabCardReturnF", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT10),
                                 "IRPVH:00001");
                            appErrors.addAppError(appError);
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.getNonUseF(), "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].getNonUseF(), "S"))
                        {
                            AppError appError = new AppError("documentTrackingDetails.NonUseF", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT11),
                                "IRPVH:00001");
                            appErrors.addAppError(appError);
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.getMoreDocsF(), "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].getMoreDocsF(), "S"))
                        {
                            // The more-documents flag adds IRPDOCT20 without a field key or code.
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT20)));
                        }
                        // The remaining flags are named document types. Each adds IRPDOCT04 with
                        // the type's "VDOCTYP" description (the hyphenated form), in the user's
                        // language.
                        if (StringUtil.equalsIgnoreCase(docuTempDto.LAPV, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].LAPV, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "LAPV", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.BOSL, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].BOSL, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "BOSL", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.LRELS, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].LRELS, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "LRELS", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.OPOAT, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].OPOAT, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "OPOAT", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.OOSP, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].OOSP, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "OOSP", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.OSSCF, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].OSSCF, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "OSSCF", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.EMTST, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].EMTST, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "EMTST", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.ONVIS, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].ONVIS, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "ONVIS", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.OOPRV, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].OOPRV, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "OOPRV", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.OTLE, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].OTLE, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "OTLE", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.OCFO, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].OCFO, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "OCFO", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.OPCNL, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].OPCNL, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "OPCNL", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.OSTIN, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].OSTIN, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "OSTIN", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.SRLV6, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].SRLV6, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "SRLV6", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.OCSTF, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].OCSTF, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "OCSTF", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.IRPPL, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].IRPPL, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "IRPPL", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.PLCRP, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].PLCRP, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "PLCRP", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.PRSZP, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].PRSZP, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "PRSZP", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.STFMG, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].STFMG, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "STFMG", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.STRNU, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].STRNU, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "STRNU", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.ADENS, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].ADENS, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "ADENS", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.B3CSF, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].B3CSF, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "B3CSF", irpSessionContext.UserLanguagePref)));
                        }
                        if (StringUtil.equalsIgnoreCase(docuTempDto.OWGTS, "S") && !StringUtil.equalsIgnoreCase(documentsFromDatabase[i].OWGTS, "S"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT04, _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", "OWGTS", irpSessionContext.UserLanguagePref)));
                        }
                    }
                }

                // The second pass reports flags set to "X" on the edited row alone, with IRPDOCT12
                // to IRPDOCT19. The stored row only decides, by vehicle id, whether and how often
                // the check runs.
                for (int i = 0; documentsFromDatabase != null && i < documentsFromDatabase.Length; i++)
                {
                    if (docuTempDto.getVehId() == documentsFromDatabase[i].getVehId())
                    {
                        if (docuTempDto.getAdvalorenF() != null && StringUtil.equalsIgnoreCase(docuTempDto.getAdvalorenF(), "X"))
                        {

                            AppError appError = new AppError("documentTrackingDetails.AdvalorenF", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT12), "IRPVH:00001");
                            appErrors.addAppError(appError);

                        }
                        if (docuTempDto.getFedVehUseTaxF() != null && StringUtil.equalsIgnoreCase(docuTempDto.getFedVehUseTaxF(), "X"))
                        {

                            AppError appError = new AppError("documentTrackingDetails.FHUVT", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT13),
                                 "IRPVH:00001");
                            appErrors.addAppError(appError);

                        }
                        if (docuTempDto.getMcs150F() != null && StringUtil.equalsIgnoreCase(docuTempDto.getMcs150F(), "X"))
                        {

                            AppError appError = new AppError("documentTrackingDetails.mcs150F", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT14),
                                 "IRPVH:00001");
                            appErrors.addAppError(appError);

                        }
                        if (docuTempDto.getTitleF() != null && StringUtil.equalsIgnoreCase(docuTempDto.getTitleF(), "X"))
                        {

                            AppError appError = new AppError("documentTrackingDetails.TitleF", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT15),
                                 "IRPVH:00001");

                            appErrors.addAppError(appError);

                        }
                        if (docuTempDto.getSalesTaxF() != null && StringUtil.equalsIgnoreCase(docuTempDto.getSalesTaxF(), "X"))
                        {

                            AppError appError = new AppError("documentTrackingDetails.SalesTaxF", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT16),
                                 "IRPVH:00001");
                            appErrors.addAppError(appError);

                        }
                        if (docuTempDto.getPlateReturnedF() != null && StringUtil.equalsIgnoreCase(docuTempDto.getPlateReturnedF(), "X"))
                        {
                            AppError appError = new AppError("documentTrackingDetails.PlateReturnedF", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT17),
                                 "IRPVH:00001");
                            appErrors.addAppError(appError);

                        }
                        if (docuTempDto.getCabCardReturnF() != null && StringUtil.equalsIgnoreCase(docuTempDto.getCabCardReturnF(), "X"))
                        {

                            AppError appError = new AppError("documentTrackingDetails.CabCardReturnF", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT18),
                                 "IRPVH:00001");
                            appErrors.addAppError(appError);

                        }
                        if (docuTempDto.getNonUseF() != null && StringUtil.equalsIgnoreCase(docuTempDto.getNonUseF(), "X"))
                        {

                            AppError appError = new AppError("documentTrackingDetails.NonUseF", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT19),
                                 "IRPVH:00001");
                            appErrors.addAppError(appError);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs only the message and rethrows wrapped. Messages gathered before the failure
                // are lost with the discarded AppErrors.
                Applogger.fatal("Exception in DocumentTrackingServiceImpl.validate()--" + ex.Message);
                throw new Exception("Exception in DocumentTrackingServiceImpl.validate()--" + ex.Message, ex);
            }
            Applogger.debug("Exiting DocumentTrackingServiceImpl.validate()");
            return appErrors;
        }
        /// <summary>
        /// Picks the relation row to save and stamps it with the module and audit fields from the
        /// session. A previous row, when given, takes precedence over the incoming document.
        /// </summary>
        public McsDocumentRelIrpDto getMcsDocumentRelIrpDto(McsDocumentTrackingVO document, SessionContext context, McsDocumentRelIrpDto previousMcsDocumentRelIrpDto)
        {
            Applogger.debug("Entering DocumentTrackingServiceImpl.getMcsDocumentRelIrpDto()");
            McsDocumentRelIrpDto mcsDocumentRelIrpDto = new McsDocumentRelIrpDto();

            try
            {
                // When previousMcsDocumentRelIrpDto is null, the incoming document object itself
                // is used as the relation row, so its fields supply everything not stamped below.
                mcsDocumentRelIrpDto = previousMcsDocumentRelIrpDto != null ? previousMcsDocumentRelIrpDto : document;
                // Module is always "VEH", whichever row was chosen.
                mcsDocumentRelIrpDto.ModuleName = "VEH";
                // Last-update time, user, office and workstation come from the clock and the
                // session context.
                mcsDocumentRelIrpDto.LastUpdTs = DateTime.Now;
                mcsDocumentRelIrpDto.LastUpdUserid = context.UserId;
                mcsDocumentRelIrpDto.OfficeId = context.OfficeId;
                mcsDocumentRelIrpDto.WorkStationId = context.WorkstationId;
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DocumentTrackingServiceImpl.getMcsDocumentRelIrpDto():" + ex);
                throw new Exception("Exception in DocumentTrackingServiceImpl.getMcsDocumentRelIrpDto():" + ex.Message, ex);
            }
            Applogger.debug("Exiting DocumentTrackingServiceImpl.getMcsDocumentRelIrpDto()");
            return mcsDocumentRelIrpDto;
        }
        /// <summary>
        /// Builds a new McsDocumentDto ready to save from the edited row, keeping identity from the
        /// previously stored document when one is given.
        /// </summary>
        public McsDocumentDto getMcsDocumentDto(McsDocumentTrackingVO document, SessionContext context, McsDocumentDto previousMcsDocumentDto)
        {
            Applogger.debug("Entering DocumentTrackingServiceImpl.getMcsDocumentDto()");
            McsDocumentDto mcsDocumentDto = new McsDocumentDto();

            try
            {
                // Account and document numbers come from the previous document when there is one,
                // so an edit cannot move a stored document to other keys.
                mcsDocumentDto.AccountNbr = previousMcsDocumentDto != null ? previousMcsDocumentDto.AccountNbr : document.AccountNbr;
                mcsDocumentDto.DocNbr = previousMcsDocumentDto != null ? previousMcsDocumentDto.DocNbr : document.DocNbr;
                // A positive reference number on the edited row wins. Otherwise the previous
                // document's number is kept, or the row's own when there is no previous document.
                // Example: edited 0 with previous 77 gives 77.
                if (document.DocRefNbr > 0)
                {
                    mcsDocumentDto.DocRefNbr = document.DocRefNbr;
                }
                else
                {
                    mcsDocumentDto.DocRefNbr = previousMcsDocumentDto != null ? previousMcsDocumentDto.DocRefNbr : document.DocRefNbr;
                }
                // Any non-zero reference number on the edited row forces SATISFIED, otherwise the
                // row's own DocStatus is kept. Example: -5 keeps the previous number, since it is
                // not positive, but still marks the document SATISFIED.
                if (document.DocRefNbr != 0)
                {
                    mcsDocumentDto.DocStatInd = Constants.DocumentStatus.SATISFIED;
                }
                else
                {
                    mcsDocumentDto.DocStatInd = document.DocStatus;
                }
                // Application type is always "IRP". The audit fields come from the clock and
                // session, and QueueId is copied from the edited row.
                mcsDocumentDto.ApplicationType = "IRP";
                mcsDocumentDto.LastUpdTs = DateTime.Now;
                mcsDocumentDto.LastUpdUserid = context.UserId;
                mcsDocumentDto.OfficeId = context.OfficeId;
                mcsDocumentDto.WorkStationId = context.WorkstationId;
                mcsDocumentDto.QueueId = document.QueueId;
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DocumentTrackingServiceImpl.getMcsDocumentDto():" + ex);
                throw new Exception("Exception in DocumentTrackingServiceImpl.getMcsDocumentDto():" + ex.Message, ex);
            }
            Applogger.debug("Exiting DocumentTrackingServiceImpl.getMcsDocumentDto()");
            return mcsDocumentDto;
        }

        /// <summary>
        /// Passes the keys and module name straight to the relation DAO. Failures are logged and
        /// rethrown wrapped.
        /// </summary>
        public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListWithOutstandingstatus(int accountNbr, int fltNbr, int year, int month, int suppNbr, string moduleName)
        {
            Applogger.debug("Entering DocumentTrackingQueryService.getMcsDocumentRelIrpDtoListWithOutstandingstatus()");
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = new List<McsDocumentRelIrpDto>();

            try
            {
                mcsDocumentRelIrpDtos = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithOutstandingstatus(accountNbr, fltNbr, year, month, suppNbr, moduleName);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DocumentTrackingQueryService.getMcsDocumentRelIrpDtoListWithOutstandingstatus()" + ex);
                throw new Exception("Exception in DocumentTrackingQueryService.getMcsDocumentRelIrpDtoListWithOutstandingstatus()" + ex.Message, ex);
            }
            Applogger.debug("Exiting DocumentTrackingQueryService.getMcsDocumentRelIrpDtoListWithOutstandingstatus()");
            return mcsDocumentRelIrpDtos;
        }

        /// <summary>
        /// Passes the keys, module and status list to the relation DAO. Unlike the method above, a
        /// failure is only logged, and the empty list created first is returned in place of an
        /// exception.
        /// </summary>
        public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListWithStatus(int accountNbr, int fltNbr, int year, int month, int suppNbr, string moduleName, List<string> statusList)
        {
            Applogger.debug("Entering DocumentTrackingQueryService.getMcsDocumentRelIrpDtoListWithStatus()");
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = new List<McsDocumentRelIrpDto>();

            try
            {
                mcsDocumentRelIrpDtos = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithStatus(accountNbr, fltNbr, year, month, suppNbr, moduleName, statusList);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DocumentTrackingQueryService.getMcsDocumentRelIrpDtoListWithStatus()" + ex);
            }
            Applogger.debug("Exiting DocumentTrackingQueryService.getMcsDocumentRelIrpDtoListWithStatus()");
            return mcsDocumentRelIrpDtos;
        }

        /// <summary>
        /// Nested helper that exposes the document-type choices from the code table. It holds only
        /// its code table service.
        /// </summary>
        public class DocumntsReqBySupplements
        {
            #region Variables

            private readonly ICodeTableQueryService _iCodeTableQueryService;

            #endregion Variables

            #region Constructors

            public DocumntsReqBySupplements(ICodeTableQueryService iCodeTableQueryService)
            {
                _iCodeTableQueryService = iCodeTableQueryService;
            }

            #endregion
            /// <summary>
            /// Each read queries the "VDOCTYP" code table again and converts it with
            /// getSelectListItemsWithCode (passing false and ""), so callers get a fresh list every
            /// time. The empty list created first is discarded.
            /// </summary>
            public List<SelectListItemVo> DocuumentsReqForNewAccount
            {
                get
                {
                    var selectListItems = new List<SelectListItemVo>();
                    selectListItems = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable(null, "VDOCTYP"), false, "");
                    return selectListItems;
                }
            }
        }
    }
}
