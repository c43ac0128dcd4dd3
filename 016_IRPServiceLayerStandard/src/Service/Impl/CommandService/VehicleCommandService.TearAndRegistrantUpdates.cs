/*
 * Records vehicle-level changes in the IRP tables and writes before and after images of the
 * affected rows to the shared transaction log. Incoming vehicle documents are matched by type,
 * ignoring case, against the document relation rows already stored for the vehicle, and each is
 * either updated in place or inserted as a new document and relation pair. Other methods set
 * temporary authorization on a vehicle supplement and its registrant, keep USDOT address-change
 * rows with audit logging, record a vehicle suspension or revocation in the suspension and inquiry
 * tables, and move a vehicle looked up by VIN into a new supplement for replacement work. Log
 * entries use the transaction id taken from the session context, so the context must carry the
 * right ids before these methods run. Most public methods log a fatal message on failure and
 * rethrow a new Exception with the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using IRPServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Util;

using Utility.Standard.Dto.CVIEW;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.GRATIS;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
public partial class VehicleCommandService : IVehicleCommandService {

        /// <summary>
        /// Builds two lists that stay in step, one entry each per incoming document: a document row
        /// and a relation row tying it to the account, fleet, supplement, this vehId and module
        /// "VEH". For each relation row, the first stored relation of the same type gives up its
        /// DocNbr and is updated; otherwise the first document row of that type is inserted and
        /// then its relation. Example: incoming types A and B, with stored relation A holding
        /// DocNbr 42, gives an update of A under 42 and a fresh insert for B.
        /// </summary>
        public  void insertPOEDoc(List<DocumentsVo> allDocuments, SessionContext context, int vehId)
        {

IrpTransLog irpTransLog = _irpTransLog;
logger.info("Entering VehicleCommandService.insertPOEDoc()");
List<McsDocumentDto> mcsDocumentDtoList = new List<McsDocumentDto>();
List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = new List<McsDocumentRelIrpDto>();
            try
            {



foreach (DocumentsVo doco in allDocuments)
{
// context.IsInternal decides whether a blank status gets a default value in the conversion.
McsDocumentDto mcsDocumentDto = convertDocumentvoToMcsDocumentDto(doco, context.IsInternal);
mcsDocumentDto.AccountNbr=context.AccountNumber;
mcsDocumentDto.ApplicationType="IRP";
mcsDocumentDto.LastUpdTs=DateTime.Now;
mcsDocumentDto.OfficeId=context.OfficeId;
mcsDocumentDto.LastUpdUserid=context.UserId;
mcsDocumentDto.WorkStationId=context.WorkstationId;
mcsDocumentDtoList.Add(mcsDocumentDto);
McsDocumentRelIrpDto mcsDocumentRelIrpdto = convertDocumentVotoMcsDocumentRelIrp(doco);
mcsDocumentRelIrpdto.AccountNbr=context.AccountNumber;
// These fleet, expiry and supplement values from the context are the same ones used to key the
// lookup of stored relations below.
mcsDocumentRelIrpdto.FlExpCcyy=context.getFleetExpCcYy();
mcsDocumentRelIrpdto.FlExpMm=context.getFleetExpMm();
mcsDocumentRelIrpdto.FlNbr=context.getFleetNumber();
mcsDocumentRelIrpdto.LastUpdTs=DateTime.Now;
mcsDocumentRelIrpdto.OfficeId=context.OfficeId;
mcsDocumentRelIrpdto.LastUpdUserid=context.UserId;
mcsDocumentRelIrpdto.VehId=vehId;
mcsDocumentRelIrpdto.ModuleName="VEH";
mcsDocumentRelIrpdto.SupNbr=context.getSupplementNbr();
mcsDocumentRelIrpdto.WorkStationId=context.WorkstationId;
mcsDocumentRelIrpDtoList.Add(mcsDocumentRelIrpdto);
}
// Stored relations are read once, before any writes. Rows inserted later in this loop are not in
// this list, and two incoming documents of the same type both match the same stored row.
List<McsDocumentRelIrpDto> existMcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(context.AccountNumber,(int) context.getFleetNumber(), (int) context.getFleetExpCcYy(), (int)context.getFleetExpMm(), (int)context.getSupplementNbr(),vehId,"VEH");
foreach (McsDocumentRelIrpDto irRelDoc in mcsDocumentRelIrpDtoList)
{
bool documentExist = false;
foreach(McsDocumentRelIrpDto existMcsDocumentRelIrpDto in existMcsDocumentRelIrpDtoList)
{
// The type match ignores case, and the break below means only the first stored row with that type
// is used.
if(existMcsDocumentRelIrpDto.DocType.equalsIgnoreCase(irRelDoc.DocType)) {
documentExist = true;
// Copying the stored number makes the update below, and the document lookup that follows, work on
// the document that already exists.
irRelDoc.DocNbr=existMcsDocumentRelIrpDto.DocNbr;
#pragma warning disable 618
// The stored row's image is logged with "B" before the update and the new row's image with "A"
// after it, under the same transaction id.
irpTransLog.insertTransLog(context,context.getTransectionId(),DBTablesNames.MCS_DOCUMENT_REL_IRP,"U","B",TransLog.VEHICLE,existMcsDocumentRelIrpDto.getString());
#pragma warning restore 618
_iDocumentCommandService.updateMcsDocumentRelIrpDto(irRelDoc);
#pragma warning disable 618
irpTransLog.insertTransLog(context,context.getTransectionId(),DBTablesNames.MCS_DOCUMENT_REL_IRP,"U","A",TransLog.VEHICLE,irRelDoc.getString());
#pragma warning restore 618
break;
}
}
// Finds the first document row of the same type. The break at the end stops the search after that
// row, whether or not it was updated.
foreach(McsDocumentDto mcsDoc in mcsDocumentDtoList) {
          if(mcsDoc.DocType.equalsIgnoreCase(irRelDoc.DocType)) {
              // A DocNbr of zero or less means no document number is known, so no stored document
              // is looked up. A positive number may also be one carried over from the incoming
              // DocNo when no stored relation matched.
              if(irRelDoc.DocNbr>0) {
              mcsDoc.DocNbr=(irRelDoc.DocNbr);
              McsDocumentDto existMcsDoc =_iDocumentQueryService.getMcsDocumentDto(irRelDoc.DocNbr);
                // If no document exists under that number, nothing is updated or logged here.
                if(existMcsDoc!=null) {
                #pragma warning disable 618
                    irpTransLog.insertTransLog(context,context.getTransectionId(),DBTablesNames.MCS_DOCUMENT,"U","B",TransLog.VEHICLE,existMcsDoc.getString());
                #pragma warning restore 618
                    _iDocumentCommandService.updateMcsDocumentDto(mcsDoc);
                #pragma warning disable 618
                    irpTransLog.insertTransLog(context,context.getTransectionId(),DBTablesNames.MCS_DOCUMENT,"U","A",TransLog.VEHICLE,mcsDoc.getString());
                #pragma warning restore 618
                 logger.info("McsDocumentDtoBefore : "+ existMcsDoc.getString() + " ,McsDocumentDtoAfter : " + mcsDoc.getString());
                }
              }
              break;
          }

}
// Reached only when no stored relation had this type, so a new document and relation are written.
if(!documentExist) {

 foreach(McsDocumentDto mcsDoc in mcsDocumentDtoList)
 {
              if(mcsDoc.DocType.equalsIgnoreCase(irRelDoc.DocType))
          {
          // The document is inserted first because the relation row takes mcsDoc.DocNbr after this
          // call. Reversing the two inserts would store the relation with the number the document
          // held before insertion.
          _mcsDocumentDao.insertMcsDocumentDto(mcsDoc);
          #pragma warning disable 618
 irpTransLog.insertTransLog(context,context.getTransectionId(),DBTablesNames.MCS_DOCUMENT,"I","A",TransLog.VEHICLE,mcsDoc.getString());
          #pragma warning restore 618
logger.info("McsDocumentDto insert : "+ mcsDoc.getString());
 irRelDoc.DocNbr = mcsDoc.DocNbr;
_mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(irRelDoc);
#pragma warning disable 618
irpTransLog.insertTransLog(context,context.getTransectionId(),DBTablesNames.MCS_DOCUMENT_REL_IRP,"I","A",TransLog.VEHICLE,irRelDoc.getString());
#pragma warning restore 618
break;
              }
  }


}
}
}
catch (Exception e) {
// Every failure, including one from the DAO or the log, is rethrown wrapped, and the exit message
// is logged only on success.
logger.fatal("Exception in VehicleCommandService.insertPOEDoc():"+ e); throw new Exception("Exception in VehicleCommandService.insertPOEDoc():"+e.Message,e); }
logger.info("Exiting VehicleCommandService.insertPOEDoc()");
}
        /// <summary>
        /// Maps an incoming document to a document row. A blank DocumentRefNo becomes 0. A status
        /// is defaulted only for internal sessions with a blank status: code "PLRTN", in any case,
        /// gives "N" and every other code gives "O". Otherwise Status is copied as given, blank or
        /// not. Example: internal, blank status, code "plrtn" gives "N"; external, blank status
        /// gives the blank status.
        /// </summary>
        private McsDocumentDto convertDocumentvoToMcsDocumentDto(DocumentsVo documentVo,bool isInternal)
        {
            McsDocumentDto mcsDocumentDto = new McsDocumentDto();
            mcsDocumentDto.DocNbr = documentVo.DocNo;
            mcsDocumentDto.DocRefNbr = documentVo.DocumentRefNo.isBlank() ? 0L : StringUtil.ConvertToLongInt(documentVo.DocumentRefNo);
            if (isInternal && documentVo.Status.isBlank())
            {
                if (documentVo.DocumentCode.equalsIgnoreCase("PLRTN"))
                {
                    mcsDocumentDto.DocStatInd = "N";
                }
                else
                {
                    mcsDocumentDto.DocStatInd = "O";
                }
            }
            else
            {
                mcsDocumentDto.DocStatInd = documentVo.Status;
            }
            
            mcsDocumentDto.DocType = documentVo.DocumentCode;
            mcsDocumentDto.QueueId = documentVo.QueueId;
            return mcsDocumentDto;
        }

        /// <summary>
        /// Carries only the document number and type. The caller fills in the account, fleet,
        /// vehicle and audit fields.
        /// </summary>
        private McsDocumentRelIrpDto convertDocumentVotoMcsDocumentRelIrp(DocumentsVo documentVo)
        {
            
            McsDocumentRelIrpDto mcsDocumentRelIrpDto = new McsDocumentRelIrpDto();
            mcsDocumentRelIrpDto.DocNbr = documentVo.DocNo;
            mcsDocumentRelIrpDto.DocType = documentVo.DocumentCode;
          
            return mcsDocumentRelIrpDto;
        }
        /// <summary>
        /// Passes the supplement straight to the DAO and wraps any failure. Nothing is written to
        /// the transaction log.
        /// </summary>
        public  void updateVehicleForTear(VehicleSupplementDto vehSuppDto) {
logger.debug("Entering VehicleCommandService.updateVehicleForTear()");
            try
            {
                _vehicleSupplementDao.updateVehicleForTear(vehSuppDto);
            }
            catch (Exception e)
            {
logger.fatal("Exception at VehicleCommandService.updateVehicleForTear() while inserting VehicleSupplement : ", e); throw new Exception("Exception at VehicleCommandService.updateVehicleForTear() while inserting VehicleSupplement : " + e.Message, e);
}
logger.debug("Exiting VehicleCommandService.updateVehicleForTear()");
}
/// <summary>
/// Does nothing when the row is null. Otherwise it stamps the session's user, office and
/// workstation, inserts the row and then logs its image, with programGrpInd as the program group. A
/// failed insert therefore leaves no log entry.
/// </summary>
public  void insertUsdotAddrChangeDto(UsdotAddrChangeDto usdotAddrChangeDto,SessionContext context, String programGrpInd) {
logger.debug("Entering VehicleCommandService.insertUsdotAddrChangeDto()");
            try
            {
                if (usdotAddrChangeDto != null)
                {
                 IrpTransLog irpTransLog = _irpTransLog;
                usdotAddrChangeDto.LastUpdTs = DateTime.Now;
                usdotAddrChangeDto.LastUpdUserid = context.UserId;
                usdotAddrChangeDto.OfficeId = context.OfficeId;
                usdotAddrChangeDto.WorkStationId = context.WorkstationId;
                _usdotAddrChangeDao.insertMcsIrUsdotAddrChangeDto(usdotAddrChangeDto);
             #pragma warning disable 618
                 irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_USDOT_ADDR_CHANGE, "I", "A", programGrpInd, usdotAddrChangeDto.getString());
            #pragma warning restore 618
                }
       }

            catch (Exception e)
            {
logger.fatal("Exception at VehicleCommandService.getVehiclesFees() while fetching insertUsdotAddrChangeDto : ", e); throw new Exception("Exception at VehicleCommandService.getVehiclesFees() while fetching insertUsdotAddrChangeDto : " + e.Message, e);
 }
logger.debug("Exiting VehicleCommandService.insertUsdotAddrChangeDto()");
 }

    /// <summary>
    /// Logs oldAddrChangeDto as the before image, updates, then logs the new row. oldAddrChangeDto
    /// must be non-null whenever usdotAddrChangeDto is, because its image is read unconditionally
    /// inside the null check.
    /// </summary>
    public  void updateUsdotAddrChangeDto(UsdotAddrChangeDto usdotAddrChangeDto, UsdotAddrChangeDto oldAddrChangeDto, SessionContext context, String programGrpInd) {
logger.debug("Entering VehicleCommandService.updateUsdotAddrChangeDto()");
        try
        {
            if (usdotAddrChangeDto != null)
             {
                IrpTransLog irpTransLog = _irpTransLog;
                usdotAddrChangeDto.LastUpdTs = DateTime.Now;
                usdotAddrChangeDto.LastUpdUserid = context.UserId;
                usdotAddrChangeDto.OfficeId = context.OfficeId;
                usdotAddrChangeDto.WorkStationId = context.WorkstationId;
                #pragma warning disable 618
                irpTransLog.insertTransLog(context,context.getTransectionId(),DBTablesNames.MCS_IR_USDOT_ADDR_CHANGE,"U","B",programGrpInd,oldAddrChangeDto.getString());
#pragma warning restore 618
_usdotAddrChangeDao.updateMcsIrUsdotAddrChangeDto(usdotAddrChangeDto);
                #pragma warning disable 618
                irpTransLog.insertTransLog(context,context.getTransectionId(),DBTablesNames.MCS_IR_USDOT_ADDR_CHANGE,"U","A",programGrpInd,usdotAddrChangeDto.getString());
#pragma warning restore 618
                }

           }
        catch (Exception e)
        {
logger.fatal("Exception at VehicleCommandService.updateUsdotAddrChangeDto() while fetching insertUsdotAddrChangeDto : ", e); throw new Exception("Exception at VehicleCommandService.updateUsdotAddrChangeDto() while fetching insertUsdotAddrChangeDto : " + e.Message, e);
 }
logger.debug("Exiting VehicleCommandService.updateUsdotAddrChangeDto()");
}
/// <summary>
/// Reads the current row by its full key first. Only when it exists is its image logged and the row
/// deleted, so a missing row is a silent no-op with no error.
/// </summary>
public  void deleteMcsIrUsdotAddrChangeDto(int accountNbr, short fltExpYear, short fleetExpMonth, short fleetNbr, short supNbr, int usdotNbr,SessionContext context,String programGrpInd) {
logger.debug("Entering VehicleCommandService.deleteMcsIrUsdotAddrChangeDto()");
           try
            {
            IrpTransLog irpTransLog = _irpTransLog;
            UsdotAddrChangeDto oldAddrChangeDto =  _usdotAddrChangeDao.getMcsIrUsdotAddrChangeDto(accountNbr,fltExpYear,fleetExpMonth,fleetNbr,supNbr,usdotNbr);
            if (oldAddrChangeDto != null)
            {
              #pragma warning disable 618
              irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_USDOT_ADDR_CHANGE, "D", "B", programGrpInd, oldAddrChangeDto.getString());
              #pragma warning restore 618
              _usdotAddrChangeDao.deleteMcsIrUsdotAddrChangeDto(accountNbr, fltExpYear, fleetExpMonth, fleetNbr, supNbr, usdotNbr);
             }

              
         }
   catch (Exception e) 
   { 
    logger.fatal("Exception at VehicleCommandService.getVehiclesFees() while fetching deleteMcsIrUsdotAddrChangeDto : ", e); throw new Exception("Exception at VehicleCommandService.getVehiclesFees() while fetching deleteMcsIrUsdotAddrChangeDto : " + e.Message, e);
     }
       logger.debug("Exiting VehicleCommandService.deleteMcsIrUsdotAddrChangeDto()");
}
       
/// <summary>
/// Delegates to the registrant DAO with no audit logging and wraps any failure.
/// </summary>
public  void updateRegistrantForSafetyUsdot(RegistrantDto registrantDto) {
logger.debug("Entering VehicleCommandService.updateRegistrantForSafetyUsdot()");
            try
            {
                _registrantDao.updateRegistrantForSafetyUsdot(registrantDto);
            }
            catch (Exception e)
            {
            logger.fatal("Exception at VehicleCommandService.updateRegistrantForSafetyUsdot() while fetching VehicleSupplement : ", e); throw new Exception("Exception at VehicleCommandService.updateRegistrantForSafetyUsdot() while fetching VehicleSupplement : " + e.Message, e);
            }
        logger.debug("Exiting VehicleCommandService.updateRegistrantForSafetyUsdot()");
}
/// <summary>
/// Same pattern as the safety USDOT update: a single DAO call, no transaction log, and failures
/// wrapped.
/// </summary>
public  void updateRegistrantForCCPermanentF(RegistrantDto registrantDto) {
logger.debug("Entering VehicleController.updateRegistrantForCCPermanentF()");
            try
            {
                _registrantDao.updateRegistrantForCCPermanentF(registrantDto);
            }
            catch (Exception e)
            {
logger.fatal("Exception at VehicleController.updateRegistrantForCCPermanentF() while fetching VehicleSupplement : ", e); throw new Exception("Exception at VehicleController.updateRegistrantForCCPermanentF() while fetching VehicleSupplement : " + e.Message, e);
}
logger.debug("Exiting VehicleController.updateRegistrantForCCPermanentF()");
}
        public void updateRegistrantDtoformMainframe(RegistrantDto regDto,string DB2TableName, string rowImageText)
        {
            logger.debug("Entering VehicleCommandService.updateRegistrantDtoformMainframe()");
            logger.debug("Exiting VehicleCommandService.updateRegistrantDtoformMainframe()");
        }

        /// <summary>
        /// Puts a vehicle supplement and its registrant into temporary authorization. There is no
        /// try block here, so failures reach the caller unwrapped.
        /// </summary>
        public void updateRegistrantAndVehSuppForExtendedTear(VehicleSupplementDto vehicleSupplementDto, RegistrantDto registrantDto, DateTime tearEffDt, int TaNoOfDays, SessionContext context)
        {
            // The supplement's SessionNbr is copied into the context before any log entry, so
            // every entry written here carries that session.
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo);
            context.SessionNbr = supplementDto.SessionNbr;
            IrpTransLog irpTransLog = _irpTransLog;
            // Evaluated before the flag is set below, so the supplement's images are logged only
            // when it was not already flagged "Y" on entry.
            bool logVehSupp = vehicleSupplementDto.TmpAuthF != "Y";
            if(logVehSupp)
            {
                
                #pragma warning disable 618
               irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, "U", "B", TransLog.INVOICE_PROGRAM_IND, vehicleSupplementDto.getString());
                #pragma warning restore 618
            }

            vehicleSupplementDto.setTmpAuthF("Y");
            // Convert.ToInt16 throws OverflowException for day counts outside the short range.
            vehicleSupplementDto.setTmpAuthDaysNbr(Convert.ToInt16(TaNoOfDays));
            vehicleSupplementDto.setLastUpdTs(DateTime.Now);
            vehicleSupplementDto.setLastUpdUserId(context.getUserId());
            // The number is fetched after the new flag and day count are set on the supplement but
            // before it is saved.
            string tvrNos = _iPaymentQueryService.getTvrNo(vehicleSupplementDto);
            updateVehSupp(vehicleSupplementDto);
            if (logVehSupp)
            {
                #pragma warning disable 618
                irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, "U", "A", TransLog.INVOICE_PROGRAM_IND, vehicleSupplementDto.getString());
                #pragma warning restore 618
            }
            
            #pragma warning disable 618
             // The registrant's before and after images are always logged, unlike the
             // supplement's.
             irpTransLog.insertTransLog(context,context.getTransectionId(), DBTablesNames.MCS_IR_REG, "U", "B", TransLog.INVOICE_PROGRAM_IND, registrantDto.getString());
             #pragma warning restore 618
            registrantDto.setTmpAuthEffDt(tearEffDt);
            FleetDto fleetDto = _fleetDao.fetchFleet(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM);
            // DateTime throws ArgumentOutOfRangeException if the fleet's stored year, month and
            // day do not form a valid date.
            var registrationExpireDate = new DateTime((int)fleetDto.getFltExpYear(), (int)fleetDto.getFltExpMonth(), (int)fleetDto.getFltExpDay());
            // The day count is inclusive of the start day and is capped at the fleet's expiry.
            // Example: start Mar 1 with 30 days ends Mar 30; if the fleet expires Mar 15, the end
            // becomes Mar 15.
            DateTime tmpAuthExpDate = registrantDto.getTmpAuthEffDt().AddDays(TaNoOfDays - 1);
            if (tmpAuthExpDate > registrationExpireDate)
            {
                tmpAuthExpDate = registrationExpireDate;
            }
            
            registrantDto.setTmpAuthExpDt(tmpAuthExpDate);
            registrantDto.setTmpAuthNbr(tvrNos);
            registrantDto.setRegSttsCd("TMP");
            registrantDto.setLastUpdTs(DateTime.Now);
            registrantDto.setLastUpdUserId(context.getUserId());
            // Blank permit location and badge values are stored as string.Empty.
            registrantDto.PortLocation = context.PermitIssueLocation.isNotBlank() ? context.PermitIssueLocation : string.Empty;
            registrantDto.BadgeNumber = context.BadgeNbr.isNotBlank() ? context.BadgeNbr : string.Empty;
            _registrantDao.updateRegistrant(registrantDto);
            #pragma warning disable 618
             irpTransLog.insertTransLog(context,context.getTransectionId(), DBTablesNames.MCS_IR_REG, "U", "A", TransLog.INVOICE_PROGRAM_IND, registrantDto.getString());
             #pragma warning restore 618
        }

         public AppErrors backoutRegistrationUpdate(SessionContext irpContext,ref MnFrmRegUpdateBackOutDto backoutDto,bool isRegBackout=true)
            {
            AppErrors appErrors  = new AppErrors();
            return appErrors;
}

         /// <summary>
         /// Marks a vehicle suspended or revoked across the suspension table, the inquiry table,
         /// the registrant and the vehicle, in that order. StrVINfltComb is passed by ref so that a
         /// caller looping over vehicles builds one summary string.
         /// </summary>
         public void suspendRevokeVehicle(SessionContext context, RegistrantDto registrantDto, VehicleDto vehDto, EntClientDto entClientDto, int seqNo, string mcsipLevel, string vehicleStatus, string GratisServiceCode, ref string StrVINfltComb, AppErrors appErrors, string vehsusplvl) {
logger.debug("Entering VehicleCommandService.suspendRevokeVehicle()");
            try
            {
                // Example: fleet 7 and VIN X append "[007 - X], ".
                StrVINfltComb = StrVINfltComb + "[" + registrantDto.FleetNo.ToString("000") + " - " + vehDto.VIN + "], ";

                bool isPrismSusexist = _iMcsIrPrismSuspVehQueryService.isPrismSusexist(registrantDto.AccountNo, registrantDto.FleetNo, registrantDto.FlExpCcYy, registrantDto.FltExpMm, registrantDto.SupNo, registrantDto.VehicleID);
                // A suspension row is created only when none exists for this registrant's account,
                // fleet, expiry, supplement and vehicle key, so repeated calls do not duplicate
                // it.
                if (!isPrismSusexist) {
                    McsIrPrismSuspVehDto mcsIrPrismSuspVehDto = new McsIrPrismSuspVehDto();
                    // Both sequence values are drawn even if the insert below is skipped.
                    int tearno = _iVehicleQueryService.getTEARNbrSeq();
                    int prismUid = _iMcsIrPrismSuspVehQueryService.getPrismUIDSeq();
                    // The VIN for this row comes from the vehicle fetched by
                    // registrantDto.VehicleID, while the inquiry lookup below uses vehDto.VIN.
                    VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(registrantDto.VehicleID);

                    mcsIrPrismSuspVehDto.Uid = prismUid;
                    // The case number is zero-padded to six characters. Example: 1234 becomes
                    // "001234".
                    mcsIrPrismSuspVehDto.CaseNbr = tearno.ToString().PadLeft(6, '0');
                    mcsIrPrismSuspVehDto.Vin = vehicleDto.VIN;
                    mcsIrPrismSuspVehDto.PlateNbr = registrantDto.PlateNbr;
                    mcsIrPrismSuspVehDto.ViolationCd = (short)seqNo;
                    mcsIrPrismSuspVehDto.ActionCd = mcsipLevel.ConvertToShort();
                    mcsIrPrismSuspVehDto.ProcStatus = "PND";
                    mcsIrPrismSuspVehDto.AccountNo = registrantDto.AccountNo;
                    mcsIrPrismSuspVehDto.FleetNbr = registrantDto.FleetNo;
                    mcsIrPrismSuspVehDto.FltExpMonth = registrantDto.FltExpMm;
                    mcsIrPrismSuspVehDto.FltExpYear = registrantDto.FlExpCcYy;
                    mcsIrPrismSuspVehDto.SupNo = registrantDto.SupNo;
                    mcsIrPrismSuspVehDto.VehId = registrantDto.VehicleID;
                    mcsIrPrismSuspVehDto.CreateUserid = context.getUserId();
                    mcsIrPrismSuspVehDto.CreateTs = DateTime.Now;
                    mcsIrPrismSuspVehDto.LastUpdUserid = context.getUserId();
                    mcsIrPrismSuspVehDto.LastUpdTs = DateTime.Now;
                    mcsIrPrismSuspVehDto.OfficeId = context.OfficeId;
                    mcsIrPrismSuspVehDto.WorkStationId = context.WorkstationId;
                    mcsIrPrismSuspVehDto.UsdotNo = entClientDto.usdotNo;
                    mcsIrPrismSuspVehDto.Tin = entClientDto.tin;
                    // A VIN longer than 17 characters skips the insert without an error, and
                    // processing continues.
                    if (mcsIrPrismSuspVehDto.Vin.Length <= 17)
                    {
                        _iMcsIrPrismSuspVehCommandService.insertMcsIrPrismSuspVehDto(mcsIrPrismSuspVehDto);
                    }
                }
                // The lookup happens before any insert below, so cviewInqDto stays null for an
                // inquiry row created during this call.
                CviewInqDto cviewInqDto = _iCviewInqQuerySevice.fetchCviewInqDto(registrantDto.AccountNo, registrantDto.FleetNo, registrantDto.FlExpCcYy, registrantDto.FltExpMm, vehDto.VIN, "SPD");
                // An inquiry row is added only when none exists and the new status is exactly
                // "SUS".
                if (cviewInqDto == null && vehicleStatus == "SUS")
                {
                    CviewInqDto CviewInq = new CviewInqDto();
                    CviewInq.AccountNbr = registrantDto.AccountNo;
                    CviewInq.FlNbr = registrantDto.FleetNo;
                    CviewInq.FlExpCCYY = registrantDto.FlExpCcYy;
                    CviewInq.FlExpMM = registrantDto.FltExpMm;
                    CviewInq.VIN = vehDto.VIN;
                    CviewInq.USDOT = registrantDto.UsdotNo;
                    CviewInq.TIN = registrantDto.TIN;
                    CviewInq.EntryDate = DateTime.Today;
                    CviewInq.MCSPFlag = "";
                    CviewInq.MCSIPLevel = mcsipLevel.ToString();
                    CviewInq.OperationType = "SPD";
                    CviewInq.LastUpdTs = DateTime.Now;
                    // A null user id is stored as an empty string.
                    CviewInq.LastUpdUserId = context.getUserId() ?? "";
                    CviewInq.OfficeId = context.OfficeId;
                    CviewInq.WorkStationId = context.WorkstationId;
                    CviewInq.SuspensionDt = DateTime.Today;
                    _cviewInqDao.insertIntoCviewInq(CviewInq);
                }
                // For a "REVK" code, compared ignoring case, an existing suspension row is set to
                // "REN" and an inquiry row found by the earlier lookup gets today's reinstatement
                // date.
                if (GratisServiceCode.equalsIgnoreCase("REVK"))
                {
                    McsIrPrismSuspVehDto mcsIrPrismSuspVehDto1 = _iMcsIrPrismSuspVehQueryService.getMcsIrPrismSuspVehDto(registrantDto.AccountNo, registrantDto.FleetNo, registrantDto.FlExpCcYy, registrantDto.FltExpMm, registrantDto.SupNo, registrantDto.VehicleID);
                    if (mcsIrPrismSuspVehDto1 != null) {
                        mcsIrPrismSuspVehDto1.ProcStatus = "REN";
                        _iMcsIrPrismSuspVehCommandService.updateMcsIrPrismSuspVehDto(mcsIrPrismSuspVehDto1);

                    }
                    if (cviewInqDto != null) {
                        cviewInqDto.ReinstatementDt = DateTime.Today;
                        _iCviewInqCommandSevice.updateMcsIrCviewInqDto(cviewInqDto);
                    }
                }
                registrantDto.RegStsDt = DateTime.Now;
                registrantDto.setRegSttsCd(vehicleStatus);
                registrantDto.setMcsipLevel(mcsipLevel);
                registrantDto.setLastUpdTs(DateTime.Now);
                registrantDto.setLastUpdUserId(context.getUserId());
                registrantDto.OfficeId = context.OfficeId;
                // The vehsusplvl argument is stored in the registrant's TitleDocType field.
                registrantDto.TitleDocType = vehsusplvl;
                registrantDto.PortLocation = context.PermitIssueLocation.isNotBlank() ? context.PermitIssueLocation : string.Empty;
                registrantDto.BadgeNumber = context.BadgeNbr.isNotBlank() ? context.BadgeNbr : string.Empty;
                // The registrant is saved before the vehicle, and both carry the same
                // vehicleStatus.
                updateRegistrant(registrantDto);
                vehDto.LcsVehicleStatus = vehicleStatus;
                vehDto.LastUpdTs = DateTime.Now;
                vehDto.OfficeId = context.OfficeId;
                vehDto.LastUpdUserId = context.UserId;
                vehDto.WorkStationId = context.WorkstationId;
                updateVehicle(vehDto);
            }
            catch (Exception e)
            {
logger.fatal("Exception at VehicleCommandService.suspendRevokeVehicle(): ", e); throw new Exception("Exception at VehicleCommandService.suspendRevokeVehicle(): " + e.Message, e);
            }

        }

        /// <summary>
        /// Looks up a vehicle by VIN within the account and checks for a duplicate plate. For
        /// functions "RTG", "RCC" or "RST" only, it moves the vehicle to a new supplement. The
        /// returned AppErrors holds lookup or validation errors, or message IRPVEH269 when the
        /// transfer ran. For any other function code, it returns empty with nothing changed.
        /// </summary>
        public AppErrors ReplacePlateStickerCabCard(SessionContext context, string vin, string reasonCode)
        {
            logger.debug("Entering into VehicleCommandService.ReplacePlateStickerCabCard()");
            AppErrors appErrors = new AppErrors();

            try
            {
                VINInquiryDto vINInquiryDto = _vehicleDao.getvehiclebyLast4DigitOfVIN(vin, context.AccountNumber);
                // A VIN with no match adds ENTCLT64 and skips all further work.
                if (vINInquiryDto == null)
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages("ENTCLT64", AppResources.lblVin));
                }
                else
                {
                    RegistrantDto registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vINInquiryDto.RegId);
                    appErrors.addAppErrors(_iSupplementQueryService.validateDuplicatePlate(context, vINInquiryDto.Vehicleid));

                    // The transfer runs only when neither the lookup nor the duplicate plate check
                    // produced an error.
                    if (AppUtil.extractErrors(appErrors) == null)
                    {
                        // Negative session and transaction ids are reset to 0 before the transfer
                        // uses the context.
                        if (context.getSessionNbr() < 0)
                        {
                            context.setSessionNbr(0);
                        }
                        if (context.getTransectionId() < 0)
                        {
                            context.setTransectionId(0);
                        }
                        List<VehicleSuppSearchDto> vehicleSuppSearchDtoList = new List<VehicleSuppSearchDto>();
                        // These function codes are compared with case-sensitive Equals.
                        if (context.getIrpFunction().Equals("RTG") || context.getIrpFunction().Equals("RCC") || context.getIrpFunction().Equals("RST"))
                        {
                            vehicleSuppSearchDtoList = fillVehicleSuppSearchDtoListForProcessing(context, vINInquiryDto, reasonCode);
                            _iVehicleSupplementCommandSevice.transferVehicleToNewSupplement(context, null, vehicleSuppSearchDtoList);
                            updateSelectionEntry(context, vehicleSuppSearchDtoList, reasonCode);
                            // This message is added after a successful transfer, so callers must
                            // tell it apart from the validation errors returned above.
                            appErrors.addAppError(ApplicationMessages(ErrorMessages.IRPVEH269));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred into VehicleCommandService.ReplacePlateStickerCabCard()");
                // The caught exception is rethrown unwrapped, unlike the other methods, so callers
                // receive the original exception type.
                throw e;
            }
            logger.debug("Exiting from VehicleCommandService.ReplacePlateStickerCabCard()");
            return appErrors;
        }
    }
}
