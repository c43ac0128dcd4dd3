/*
 * Writes permit records in two ways: insertPermitDetails creates or amends a permit row with its
 * supplement row, and newPermitAsyncUpdate revises an existing permit together with its request
 * address, vehicles and special field values. Both methods do their database work inside a
 * ReadCommitted TransactionScope whose timeout comes from settings. Every write is paired with a
 * TransLog entry tagged "I" or "U" and "A" or "B", where "B" carries the row's old image and "A"
 * its new one. The SessionContext is shared state: it supplies the permit keys, and InsertOdowSup
 * writes the final keys back into it, so the special-field step and the activity log that follow
 * it depend on that step running first.
 */
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;
using PermitServiceLayer.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using GenUtil.Dto.vo;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODPermitServiceImpl : ODPermitService
    {
        /// <summary>
        /// DAO handles are fetched once in the constructor and reused by every call on this
        /// instance.
        /// </summary>
        private ODPermitDao permitDao;
        private ODSupplementDao supplementDao;
        private ODPermitVehDao permitVehDao;
        private ODAccountDao accountDao;
        private ODAnnaulTripDao annualTripDao;
        private PermitWebProcessDao webProcessingDao;
        /// <summary>
        /// Takes each DAO from odowDaoFactory, so a service instance needs no other setup before
        /// use.
        /// </summary>
        public ODPermitServiceImpl()
        {
            this.permitDao = odowDaoFactory.getPermitDao();
            this.supplementDao = odowDaoFactory.getODSupplementDao();
            this.permitVehDao = odowDaoFactory.getpermitVehDao();
            this.accountDao = odowDaoFactory.getAccountDao();
            this.annualTripDao = odowDaoFactory.getAnnualTripDao();
            this.webProcessingDao = odowDaoFactory.getWebProcessDao();
        }


        /// <summary>
        /// Builds the permit row, writes it or updates it together with its supplement row, then
        /// stores comments, special fields and an activity entry. Any failure inside the scope
        /// rolls all of this back and is rethrown as a BusinessException. Post-payment calls skip
        /// the request defaults, keep the caller's requester number and take application number 0.
        /// </summary>
        public void insertPermitDetails(SessionContext Context, ODPermitDto permitDto, string remoteAddress, List<CommentDtoVO> commentList, List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos, bool isFromPostPayment,string programGrpInd, ODSupplementDto odSupplementDto)
        {
            // TimeSpan(0, n, 0) reads as hours, minutes, seconds, so TransactionTimeout is a
            // number of minutes. A setting of 5 gives a five-minute limit on the whole scope.
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);

            // Account number and permit code always come from the session and overwrite whatever
            // the caller put on the DTO.
            permitDto.AccountNbr = Context.Can;
            permitDto.PermitCD = Context.PermitCd;

            // A fresh request resets status, requester and routing fields to blanks and "N" flags.
            // A post-payment call keeps them and instead forces a single, non-original
            // application.
            if (!isFromPostPayment)
            {
                
                // Year and month of the effective date become key parts of the permit. An
                // effective date in March of year YYYY gives PermitCCYY = YYYY and PermitMm = 3,
                // and both are later passed to getNewSeqNbr and getPermitDto.
                permitDto.PermitCCYY = (System.Int16)permitDto.PermitEffDT.Year;
                permitDto.PermitMm = (System.Int16)permitDto.PermitEffDT.Month;
                permitDto.PermitStatus = "";
                permitDto.PermitStatusDT = DateTime.Now;
                permitDto.RequesterName = "";
                permitDto.RequestDt = DateTime.Now;
                permitDto.RequestType = "";
                permitDto.GrossWGT = 0;
                permitDto.IssueTo = "";
                permitDto.RoutingReqF = "N";
                permitDto.IsConsecutiveDays = "N";
                permitDto.EscortF = "N";
                permitDto.IssueToLimit = "N";
            }
            else
            {
                permitDto.OriginalApplicationF = "N";
                permitDto.IdenticalPermits = 1;
            }



            // Create and last-update stamps are taken separately, so they can differ by a few
            // ticks. InsertOdowSup copies both onto the supplement row.
            permitDto.CreateTS = DateTime.Now;
            permitDto.CreateUserId = Context.getUserId();
            permitDto.LastUpdTs = DateTime.Now;
            permitDto.LastUpdUserId = Context.getUserId();
            permitDto.OfficeId = Context.getOfficeId();
            // This read runs before the transaction scope opens and outside the try block. A
            // failure here reaches the caller unwrapped.
            int maxAccUID = accountDao.getMaxClientUID(Context.getPermitAccountNo());
            permitDto.setAccUID(maxAccUID);

            try
            {
                // TransactionScopeOption.Required joins an ambient transaction if the caller has
                // one and otherwise starts a new one.
                using ( TransactionScope trxScope = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    if (!isFromPostPayment)
                    {
                        // The requester number is only assigned for non-post-payment calls.
                        // Reading it inside the scope keeps the read in the same transaction as
                        // the insert that uses it.
                        permitDto.RequesterNbr = permitDao.getMaxRequestNbr();
                    }
                    // Sequence number choice: a renewal ("RWC", exact case, not post-payment)
                    // reuses the session's supplement sequence, hold and amend ("HPT", "CPR") keep
                    // the number already on the DTO so they address the existing row, and every
                    // other function asks the DAO for the next number for this account, code and
                    // year.
                    if (Context.getIrpFunction().Equals("RWC") && !isFromPostPayment)
                    {
                        permitDto.SeqNbr = Context.PermitSupSeqNo;
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(Context.getIrpFunction(), "HPT", "CPR"))
                    {
                        permitDto.SeqNbr = permitDto.SeqNbr;
                    }
                    else
                    {
                        permitDto.SeqNbr = permitDao.getNewSeqNbr(permitDto.getAccountNbr(), permitDto.getPermitCD(), permitDto.getPermitCCYY());
                    }

                    TransLog tLog = new TransLog();
                    // Hold and amend change an existing permit. The current row is read, a history
                    // copy is written (an amend marks that copy "A"), the old image and the
                    // history insert are logged, and the row is then updated with the caller's
                    // supplement number.
                    if (StringUtil.equalsIgnoreCaseOr(Context.getIrpFunction(), "HPT", "CPR"))
                    {
                        ODPermitDto dto = odowDaoFactory.getPermitDao().getPermitDto(permitDto.AccountNbr, permitDto.PermitCD, permitDto.PermitCCYY, permitDto.SeqNbr, permitDto.PermitMm);
                        ODPermitHistDto permitHistDto = this.convertToPermitHistDto(dto);
                        //Updated history 
                        if (StringUtil.equalsIgnoreCase(Context.getIrpFunction(), "CPR"))
                        {
                            permitHistDto.PermitStatus = "A";
                        }
                        odowDaoFactory.getPermitDao().insertPermitODOWHist(permitHistDto);
                        tLog.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_HIST, "I", "A", TransLog.BLANK, permitHistDto.getString());
                        tLog.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW, "U", "B", TransLog.BLANK, dto.getString());
                        
                        //update supplement number in mcspermitodow
                        permitDto.SuppNbr = odSupplementDto.SuppNbr;
                        // odSupplementDto must be non-null on this path, since its SuppNbr is read
                        // just before this update.
                        odowDaoFactory.getPermitDao().updateMcsPermitOdowDto(permitDto);
                        tLog.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW, "U", "A", TransLog.BLANK, permitDto.getString());
                    }
                    else
                    {
                        // New permits always start at supplement number 0. InsertOdowSup uses the
                        // same 0 for the supplement row.
                        permitDto.SuppNbr = 0;

                        // The new permit row is logged with programGrpInd, whereas the hold and
                        // amend entries above use TransLog.BLANK.
                        permitDao.insertPermitODOW(permitDto);
                        tLog.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW, "I", "A", programGrpInd, permitDto.getString());
                    }
                    //Insert Order Details
                    InsertOdowSup(Context, permitDto, tLog, remoteAddress, programGrpInd, isFromPostPayment, odSupplementDto);

                    // Insert Comments
                    if (commentList != null)
                    {
                        // Comments are stored under the "PERMIT" type only when a list is passed.
                        // A null list skips the step.
                        GenServiceFactory.getCommentService().insertupdateCommentDto(AppType.OO, Context, commentList, "PERMIT", programGrpInd);
                    }

                    // Insert Special Fields if any
                    if (McsPermitSpecialFieldValueDtos != null)
                    {
                        // Each special field takes its keys from the session values that
                        // InsertOdowSup just wrote, so they match the supplement row. The user id
                        // is stored upper-cased and trimmed.
                        foreach (McsPermitSpecialFieldValueDto permitSpecialFields in McsPermitSpecialFieldValueDtos)
                        {
                            permitSpecialFields.AccountNbr = Context.PermitAccountNo;
                            permitSpecialFields.PermitCcyy = Context.PermitCcYy; ;
                            permitSpecialFields.SupSeqNbr = Context.PermitSupSeqNo;
                            permitSpecialFields.SupNbr = Context.getSupplementNbr();
                            permitSpecialFields.LastUpdTs = DateTime.Now;
                            permitSpecialFields.LastUpdUserid = Context.UserId.ToUpper().Trim();
                            permitSpecialFields.OfficeId = Context.OfficeId;
                            permitSpecialFields.PermitMm = Context.PermitMm;
                        }
                        // The whole list is handed over in one call after the loop has stamped
                        // every entry.
                        odowServiceLocator.getPermitSpecialFieldValueService().InsertUpdateMcsPermitSpecialFieldValueDto(Context, McsPermitSpecialFieldValueDtos, programGrpInd);
                    }

                    //Inserrt In Activity Log
                    ActivityLog aLog = new ActivityLog();
                    // The activity entry reads ApplNbr and PermitSeqNbr from the session, which
                    // InsertOdowSup set within this same transaction.
                    aLog.addActivityToLog(Convert.ToChar(AppType.OO), Context.getUserId(), Context.getOfficeId(), Context.getWorkstationId(), remoteAddress, "PERMIT DETAILS", Context.getPermitAccountNo(), Context.SupplementNbr, Context.PermitCd,
                        Context.PermitCcYy, Context.PermitSeqNbr, Context.PermitSupSeqNo, Context.ApplNbr, Context.PermitNo, Context.PermitCategory, "", Context.PermitMm);
                    // Without Complete, disposing the scope rolls back every write made above.
                    trxScope.Complete();
                }
            }
            catch (Exception e)
            {
                // The log line serialises the session, permit, supplement and special-field inputs
                // for diagnosis. The rethrow then wraps the original exception.
                logger.fatal("Exception while inserting ODPermitServiceImpl.newPermitInsert() -Data[" + StringUtil.InvokeMethods(Context) + "," + StringUtil.InvokeMethods(permitDto) +
                    "," + StringUtil.InvokeMethods(odSupplementDto) + "," + StringUtil.InvokeMethods(McsPermitSpecialFieldValueDtos)
                    + " ] - " + e.Message, e);
                throw new BusinessException("Exception while updating ODPermitServiceImpl.insertPermitDetails() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Builds and inserts one supplement row for the permit, adds a web-processing entry for
        /// external requests, and copies the resulting keys into the session. Runs inside the
        /// caller's transaction scope.
        /// </summary>
        private void InsertOdowSup(SessionContext context, ODPermitDto permitDto, TransLog transLog, string remoteAddr, string programGrpInd, bool isFromPostPayment, ODSupplementDto odSupplementDto)
        {
            
           
            // Looks up the permit type definition for the base jurisdiction and the session's
            // permit code. Its PermitSeqNbr becomes both PermitDefSeqNbr and the session's
            // PermitSeqNbr.
            CdPermitTypesDto cdPermitTypesDto = odowDaoFactory.getCdPermitTypesDao().getCdPermitTypesDtoCompleteStatusInCurrentDate(ODOWSettings.BaseJuris, context.PermitCd);


            // A fresh DTO is filled field by field. Text fields from the caller fall back to ""
            // when the caller's DTO or the field is null.
            ODSupplementDto supplementDto = new ODSupplementDto();
            supplementDto.GenSvcPermitName = ((odSupplementDto == null || odSupplementDto.GenSvcPermitName == null) ? "": odSupplementDto.GenSvcPermitName);            
            supplementDto.AuthMvmtE = ((odSupplementDto == null || odSupplementDto.AuthMvmtE == null) ? "" : odSupplementDto.AuthMvmtE);           
            supplementDto.AuthMvmtF = ((odSupplementDto == null || odSupplementDto.AuthMvmtF == null) ? "" : odSupplementDto.AuthMvmtF);
            supplementDto.RefsAnPermitNbr = ((odSupplementDto == null || odSupplementDto.RefsAnPermitNbr == null) ? "" : odSupplementDto.RefsAnPermitNbr);
            supplementDto.TowTruckCertificatePath = ((odSupplementDto == null || odSupplementDto.TowTruckCertificatePath == null) ? "" : odSupplementDto.TowTruckCertificatePath);
            supplementDto.FleetPermitF = odSupplementDto.FleetPermitF;
            
            supplementDto.AccountNbr = permitDto.AccountNbr;
            supplementDto.PermitCode = permitDto.PermitCD;
            supplementDto.PermitYear = permitDto.PermitCCYY;
            supplementDto.PermitMm = permitDto.PermitMm;
            supplementDto.SupplimentSeqNbr = permitDto.SeqNbr;
            // Hold and amend keep the supplement number that insertPermitDetails copied onto
            // permitDto. All other functions use 0.
            if (StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(),
                    "HPT", "CPR"))
            {
                supplementDto.SuppNbr = permitDto.SuppNbr;
            }else{
            	supplementDto.SuppNbr = 0;
            }
            // The first matching case wins, so a renewal in the VCE category still gets
            // RENEW_PERMIT, and NEW_REQUEST applies only to VCE permits outside RWC, CPR and HPT.
            if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "RWC"))
            {
                supplementDto.SuppTypeInd = ODOWConstants.PermitSupplementType.RENEW_PERMIT;
            }
            else if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "CPR"))
            {
                supplementDto.SuppTypeInd = ODOWConstants.PermitSupplementType.AMEND_PERMIT;
            }
            else if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "HPT"))
            {
                supplementDto.SuppTypeInd = ODOWConstants.PermitSupplementType.HOLD_PERMIT;
            }
            else if(context.PermitCategory == ODOWConstants.PermitCategory.VCE)
            {
                supplementDto.SuppTypeInd = ODOWConstants.PermitSupplementType.NEW_REQUEST;
            }
            else
            {
                supplementDto.SuppTypeInd = ODOWConstants.PermitSupplementType.NEW_PERMIT;                
            }
            // A new supplement starts in state "O", effective at today's midnight, with MinValue
            // marking unset dates, zero amounts, payment mode "C" and "N" flags. Only TariffF and
            // ReportF come from the caller.
            supplementDto.SuppStateInd = "O";
            supplementDto.SuppEffDate = DateTime.Now.Date;
            supplementDto.StatusEffDate = DateTime.MinValue;
            supplementDto.FinancialTrans = 0;
            supplementDto.SessionNbr = context.SessionNbr;
            supplementDto.BillDate = DateTime.MinValue;
            supplementDto.InvoiceNbr = 0;
            supplementDto.InvoiceD = DateTime.MinValue;
            supplementDto.AdminFeeAmount = 0;
            supplementDto.WaiverF = "N";
            supplementDto.PaymentMode = "C";
            supplementDto.PaymentD = DateTime.MinValue;
            supplementDto.ShipmentD = DateTime.MinValue;
            supplementDto.DeliveryType = "";
            supplementDto.InsuranceF = "N";
            supplementDto.FinancialStatF = "N";
            supplementDto.TariffF = odSupplementDto.TariffF;
            supplementDto.ReportF = odSupplementDto.ReportF;
            supplementDto.SafetyCertF = "N";
            supplementDto.LdUid = 0;
            supplementDto.RouteUid = 0;

             

            // Trip permits (codes HIP, FTP, ITP or the TRIP category) record the trimmed session
            // permit type, or "" when it is null. Code "VCEP" can only get here through the TRIP
            // category, and it always gets "".
            if (StringUtil.equalsIgnoreCaseOr(context.getPermitCd(), "HIP", "FTP", "ITP") || StringUtil.equalsIgnoreCaseOr(context.PermitCategory,ODOWConstants.PermitCategory.TRIP))
            {
                if (!StringUtil.equalsIgnoreCase(context.getPermitCd(), "VCEP"))
                {
                    supplementDto.TripPermit = context.getPermitType() == null ? "" : context.getPermitType().Trim();
                }
                else
                {
                    supplementDto.TripPermit = "";
                }
            }
            else
            {
                supplementDto.TripPermit = "";
            }
            // An original application carries IdenticalPermits as its count. Any other value,
            // including the "N" forced on post-payment, gives 1.
            supplementDto.PermitCount = permitDto.OriginalApplicationF.Equals("Y") ? permitDto.IdenticalPermits : 1;
            // For trip permits of type "G", a range of permit numbers is reserved: the current
            // year's four digits followed by the start and end numbers. With a max of 57 and a
            // session PermitCount of 3, the range ends at 59. Non-trip permits leave both fields
            // unset.
            if (StringUtil.equalsIgnoreCaseOr(context.getPermitCd(), "HIP", "FTP", "ITP") || StringUtil.equalsIgnoreCaseOr(context.PermitCategory,ODOWConstants.PermitCategory.TRIP))
            {
                if (context.getPermitType() == "G")
                {
                    int startPermitNbr = odowDaoFactory.getPermitDao().getMaxPermitNbr();
                    string fromPermitnbr = DateTime.Now.Year.ToString() + startPermitNbr;
                    // PermitCount comes from the session here, while the supplement's own
                    // PermitCount above comes from permitDto.
                    int toPermitNbr = startPermitNbr + (context.PermitCount - 1);
                    string endPermitNbr = DateTime.Now.Year.ToString() + toPermitNbr;
                    supplementDto.StartPermitNbr = fromPermitnbr;
                    supplementDto.EndPermitNbr = endPermitNbr;
                }
                else
                {
                    supplementDto.StartPermitNbr = "";
                    supplementDto.EndPermitNbr = "";
                }
            }
            supplementDto.McsComment = " ";
            supplementDto.CreateUserId = context.UserId;
            supplementDto.CreateTS = permitDto.CreateTS;
            supplementDto.LastUpdUserId = context.UserId;
            supplementDto.LastUpdTs = permitDto.LastUpdTs;
            supplementDto.OfficeId = context.OfficeId;
            supplementDto.QueueId = 0;
            // This read needs the type lookup above to have found a row.
            supplementDto.PermitDefSeqNbr = cdPermitTypesDto.PermitSeqNbr;

            // Hold and amend reuse the caller's application number, post-payment uses 0, and any
            // other call draws the next value from the application-number sequence. The chosen
            // value goes into the session after the insert.
            if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "CPR") ||
                    StringUtil.equalsIgnoreCase(context.getIrpFunction(), "HPT"))
            {
                supplementDto.ApplicationNbr = odSupplementDto.ApplicationNbr;
            }
            else if (isFromPostPayment)
            {
                supplementDto.ApplicationNbr = 0;
            }
            else
            {
                supplementDto.ApplicationNbr = supplementDao.getApplicationNbrSequence();
            }

            // Only hold and amend carry the permit's own number, and renewal carries the caller's
            // number or an empty string. All other calls leave it blank.
            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction,"CPR","HPT"))
            {
                supplementDto.PermitNbr = permitDto.PermitNbr;
            }
            else if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RWC"))
            {
                supplementDto.PermitNbr = odSupplementDto.PermitNbr == null ? string.Empty : odSupplementDto.PermitNbr;
            }
            else
            {
                supplementDto.PermitNbr = "";
            }
            supplementDto.SrvcProviderCan = odSupplementDto.SrvcProviderCan;
            supplementDto.NoOfLoads = odSupplementDto.NoOfLoads;
            supplementDto.FarmPlateNbr = odSupplementDto.FarmPlateNbr;
            supplementDto.PreviousNbrOfPermitPurchased = odSupplementDto.PreviousNbrOfPermitPurchased;
            supplementDto.NoOfActivePermitsCreatedInPrevYear = odSupplementDto.NoOfActivePermitsCreatedInPrevYear;
            supplementDto.HoldStartDate = odSupplementDto.HoldStartDate;
            supplementDto.HoldEndDate = odSupplementDto.HoldEndDate;
            supplementDao.insertPermitSup(supplementDto);
            // The session is updated only after the insert succeeds. insertPermitDetails reads
            // PermitSeqNbr and ApplNbr for the activity log.
            context.PermitSeqNbr = cdPermitTypesDto.PermitSeqNbr;
            context.ApplNbr = supplementDto.ApplicationNbr;
            transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_SUP, "I", "A", programGrpInd, supplementDto.getString());

            //Insert into Mcs_Web_Process if this not internal call or external /
            if (!context.IsInternal && !isFromPostPayment)
            {
                PermitWebProcessDto webProcessDto = new PermitWebProcessDto();
                DateTime dt = DateTime.Now;

                webProcessDto.setAccountNbr(supplementDto.getAccountNbr());
                webProcessDto.setPermitCd(supplementDto.getPermitCode());
                webProcessDto.setPermitCcyy(supplementDto.getPermitYear());
                webProcessDto.setSeqNbr(supplementDto.SupplimentSeqNbr);
                webProcessDto.setSupNbr(supplementDto.getSuppNbr());
                webProcessDto.setSubmittedDt(dt);
                webProcessDto.setWebUserid(context.getUserId());
                webProcessDto.setCreateTs(dt);
                webProcessDto.setImagefile(string.Empty);
                webProcessDto.OfficeId = context.getOfficeId();
                webProcessDto.PermitMm = supplementDto.PermitMm;
                webProcessDto.SuppTypeInd = supplementDto.SuppTypeInd;
                webProcessDto.PriorityInd = ODOWConstants.WebprocessingPriority.LOW;
                webProcessDto.SrvcLocation = string.Empty;
                webProcessDto.ApplicationNbr = supplementDto.ApplicationNbr;
                webProcessDto.setStatusInd(ODOWConstants.WebprocessingStatus.InProcess);
                webProcessDto.setLastUpdTs(dt);
                webProcessDto.setLastUpdUserid(context.getUserId());
                webProcessingDao.insertMcsPermitWebProcessDto(webProcessDto);
                transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_WEB_PROCESS, "I", "A", programGrpInd, webProcessDto.getString());
            }
            // These session keys identify the new permit and supplement for everything the caller
            // does next in the same transaction.
            context.PermitAccountNo = permitDto.AccountNbr;
            context.PermitCcYy = permitDto.PermitCCYY;
            context.PermitMm = permitDto.PermitMm; 
            context.PermitSupSeqNo = permitDto.SeqNbr;
            context.SupplementNbr = supplementDto.SuppNbr;
            context.PermitStatus = permitDto.PermitStatus.Trim();
        }

        /// <summary>
        /// Revises an existing permit for the session's keys. It may add a new request address,
        /// writes a history row and an update when tracked fields change, replaces the vehicle
        /// list, and inserts or updates special field values. All of this runs in one transaction.
        /// </summary>
        public void newPermitAsyncUpdate(SessionContext context, ODPermitDto permitDto, ODVehicleDto[] vehicleDto,
            ODClientAddrDto requestToAddrDto, string remoteAddr, List<McsPermitSpecialFieldValueDto> permitSPFieldsValueList)
        {
            // inargs holds only the remote address and is used solely in the failure log.
            Dictionary<string, object> inargs = new Dictionary<string, object>();
            inargs.Add("remoteAddr", remoteAddr);

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);

            DateTime currentDt;

            // Keys are captured once at entry and used for the address lookup, permit read and
            // update, and vehicle delete, even after the supplement step below resets some session
            // values.
            int accountNo = context.getPermitAccountNo();
            short permitCCYY = context.getPermitCcYy();
            string permitCD = context.getPermitCd();
            int permitSupSeqNo = context.getPermitSupSeqNo();
            short supplementNbr = context.getSupplementNbr();
            short permitMm = context.PermitMm;//as per wiki there is wrong logic of connecting permit MM with astvspermits table which returns always blank.So changing the logic here.


            try
            {
                using (TransactionScope trxScope = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    TransLog tLog = new TransLog();

                    currentDt = DateTime.Now;

                    // Reads the account's "Q" address so that an unchanged request address is not
                    // stored again.
                    ODClientAddrDto existingAddress = odowServiceLocator.getAccountService().getAddressDetail(accountNo, 'Q');
                    // A new "Q" row is written only when the request has a first address line and
                    // it differs from the stored one. Each part is trimmed before it is compared,
                    // so values that differ only by trailing spaces count as equal and nothing is
                    // inserted.
                    if (requestToAddrDto != null && StringUtil.notNullNotEmpty(requestToAddrDto.getAddrlineOne()))
                    {
                        // An account with no "Q" address always takes the new address, and a
                        // missing second line compares as empty.
                        if (existingAddress == null ||
                            existingAddress.getAddrlineOne().Trim() != requestToAddrDto.getAddrlineOne().Trim() ||
                            (existingAddress.getAddrlineTwo() ?? "").Trim() != (requestToAddrDto.getAddrlineTwo() ?? "").Trim() ||
                            existingAddress.getCity().Trim() != requestToAddrDto.getCity().Trim() ||
                            existingAddress.getZip().Trim() != requestToAddrDto.getZip().Trim())
                        {
                            // The new address gets a fresh UID from a sequence. Its effective and
                            // expiry dates are the same instant, and country "US" and permit type
                            // "W" are fixed.
                            requestToAddrDto.setAccountNbr(context.getPermitAccountNo());
                            requestToAddrDto.setAddrUID(accountDao.getNewAccountAddrUIDSeqId());
                            requestToAddrDto.setAddrType("Q");
                            requestToAddrDto.setAddEffDate(currentDt);
                            requestToAddrDto.setAddExpDate(currentDt);
                            requestToAddrDto.setLastUpdTs(currentDt);
                            requestToAddrDto.setLastUpdUserId(context.getUserId().ToUpper());
                            requestToAddrDto.setCountry("US");
                            requestToAddrDto.setPermitTypeInd("W");
                            accountDao.insertClientAddr(requestToAddrDto);
                        }
                    }

                    // AccUID is read inside the transaction, after any address insert above.
                    int maxAccUid = accountDao.getMaxClientUID(context.getPermitAccountNo());
                    permitDto.setAccUID(maxAccUid);


                    permitDto.setCreateTS(currentDt);
                    permitDto.setCreateUserId(context.getUserId());
                    permitDto.setLastUpdTs(currentDt);
                    permitDto.setLastUpdUserId(context.getUserId());

                    /** Query 1 **/
                    ODPermitDto newdto = odowServiceLocator.getPermitService().getPermitDto(accountNo, permitCD, permitCCYY, permitSupSeqNo, permitMm);

                    // Requester, request type, status and the two authorisation numbers are
                    // compared trimmed, while the effective date and USDOT values are compared
                    // directly. If all of them match, no history row is written and the permit row
                    // is not updated, even though the audit stamps were set on permitDto.
                    if (!newdto.getRequestType().Trim().Equals(permitDto.getRequestType().Trim()) ||
                        !newdto.getRequesterName().Trim().Equals(permitDto.getRequesterName().Trim()) ||
                        !newdto.getPermitStatus().Trim().Equals(permitDto.getPermitStatus().Trim()) ||
                        !newdto.getIntraTravelAuthNbr().Trim().Equals(permitDto.getIntraTravelAuthNbr().Trim()) ||
                        !newdto.getSSRSExemptAuthNbr().Trim().Equals(permitDto.getSSRSExemptAuthNbr().Trim()) ||
                        newdto.getPermitEffDT() != permitDto.getPermitEffDT() ||
                        newdto.getSafetyUsdot() != permitDto.getSafetyUsdot())
                    {

                        // The history copy holds the stored row before the update, and the log
                        // records the history insert, the old image and the new image.
                        ODPermitHistDto permitHistDto = odowServiceLocator.getPermitService().convertToPermitHistDto(newdto);

                        permitDao.insertPermitODOWHist(permitHistDto);
                        permitDao.UpdateForAsyncUpdate(accountNo, permitCD, permitCCYY, permitSupSeqNo, permitDto, permitMm);

                        tLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_HIST, "I", "A", TransLog.BLANK, permitHistDto.getString());
                        tLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW, "U", "B", TransLog.BLANK, newdto.getString());
                        tLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW, "U", "A", TransLog.BLANK, permitDto.getString());
                    }

                    // Looks up the supplement with permitDto's keys and the session's supplement
                    // number. When found, the session is refreshed from it and from permitDto, and
                    // the later steps read those refreshed values.
                    ODSupplementDto supplementDto = null;
                    /** Query 2 **/
                    supplementDto = supplementDao.getSupplement(permitDto.getAccountNbr(), permitDto.getPermitCD(), permitDto.getPermitCCYY(), permitDto.getSeqNbr(), context.getSupplementNbr(), permitDto.PermitMm);

                    if (supplementDto != null)
                    {
                        context.setSupplementNbr(supplementDto.getSuppNbr());
                        context.setPermitSupSeqNo(supplementDto.getSupplimentSeqNbr());
                        context.setPermitCcYy(permitDto.getPermitCCYY());
                        context.PermitStatus = permitDto.getPermitStatus().Trim();
                        context.PermitMm = permitDto.PermitMm;
                    }


                    /**Query 3**/
                    permitVehDao.deleteOdowVehicle(accountNo, permitCD, permitCCYY, permitSupSeqNo, supplementNbr);
                    for (int cnt = 0; cnt < vehicleDto.Length; cnt++)
                    {
                        // Unit numbers follow each vehicle's position in the input, with "PU" for
                        // power units and "U" for others. A VIN not found for the account is
                        // skipped but still uses up its number, so if only the first and third are
                        // found they become 1 and 3.
                        int unitNbrTemp = cnt + 1;
                        /** Query 4 **/
                        ODVehicleDto vehDto = odowServiceLocator.getVehicleService().getVehicleByVIN(vehicleDto[cnt].getVIN(), accountNo);
                        if (vehDto != null)
                        {
                            ODPermitVehDto tmpPermitVeh = new ODPermitVehDto();
                            tmpPermitVeh.setAccountNbr(newdto.getAccountNbr());
                            tmpPermitVeh.setPermitCD(newdto.getPermitCD());
                            tmpPermitVeh.setPermitCCYY(newdto.getPermitCCYY());
                            tmpPermitVeh.setSeqNbr(newdto.getSeqNbr());
                            tmpPermitVeh.setAmendNbr(context.getSupplementNbr());

                            if (vehDto.getPowerUnitF() == ODOWConstants.VehicleType.PowerUnit)
                            {
                                tmpPermitVeh.setUnitNbr("PU" + unitNbrTemp.ToString());
                            }
                            else
                            {
                                tmpPermitVeh.setUnitNbr("U" + unitNbrTemp.ToString());
                            }

                            tmpPermitVeh.setVehID(vehDto.getVehID());
                            tmpPermitVeh.setVehUID(vehDto.getVehUID());
                            tmpPermitVeh.setVehStatusInd(vehDto.getVehStatusInd());
                            tmpPermitVeh.setVehStatusEffDt(vehDto.getVehStatusEffDt());
                            tmpPermitVeh.setVehComment("");
                            tmpPermitVeh.setLastUpdTs(currentDt);
                            tmpPermitVeh.setLastUpdUserId(context.getUserId());
                            permitVehDao.insertPermitVeh(tmpPermitVeh);

                            tLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_VEH, "I", "A", "", tmpPermitVeh.getString());
                        }
                    }

                    // Every special field is re-keyed from permitDto. The supplement number falls
                    // back to 0 when no supplement was found.
                    for (int cnt = 0; cnt < permitSPFieldsValueList.Count; cnt++)
                    {
                        permitSPFieldsValueList[cnt].setAccountNbr(permitDto.getAccountNbr());
                        permitSPFieldsValueList[cnt].setPermitCcyy(permitDto.getPermitCCYY());
                        permitSPFieldsValueList[cnt].PermitMm = permitDto.PermitMm;
                        permitSPFieldsValueList[cnt].setSupSeqNbr(permitDto.getSeqNbr());
                        permitSPFieldsValueList[cnt].setSupNbr(supplementDto == null ? (short)0 : supplementDto.getSuppNbr());
                        permitSPFieldsValueList[cnt].setLastUpdTs(DateTime.Now);
                        permitSPFieldsValueList[cnt].setLastUpdUserid(context.getUserId());

                        // The lookup uses the same keys that the row is written with, so it finds
                        // the row that the update below replaces.
                        McsPermitSpecialFieldValueDto existingPermitSpecialFileValue =
                            odowDaoFactory.getPermitSpecialFieldValueDao().getPermitSpecialFieldValueDto(permitSPFieldsValueList[cnt].AccountNbr, permitSPFieldsValueList[cnt].PermitCd, permitSPFieldsValueList[cnt].PermitCcyy, permitSPFieldsValueList[cnt].SupSeqNbr, permitSPFieldsValueList[cnt].SupNbr
                            , permitSPFieldsValueList[cnt].ScreenId, permitSPFieldsValueList[cnt].UserControlId, permitSPFieldsValueList[cnt].SpecialFieldId, permitSPFieldsValueList[cnt].RowId, permitSPFieldsValueList[cnt].PermitMm);
                        // An insert happens only for an amend with no existing row. In every other
                        // case the row is updated, and the before image is logged only when an
                        // existing value is found.
                        if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "CPR") && existingPermitSpecialFileValue == null)
                        {
                            odowDaoFactory.getPermitSpecialFieldValueDao().insertMcsPermitSpecialFieldValueDto(permitSPFieldsValueList[cnt]);
                            tLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_SPL_FIELD_VAL, "I", "A", "", permitSPFieldsValueList[cnt].getString());
                        }
                        else
                        {
                            odowDaoFactory.getPermitSpecialFieldValueDao().updateMcsPermitSpecialFieldValueDto(permitSPFieldsValueList[cnt]);
                            if (existingPermitSpecialFileValue != null)
                            {
                                tLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_SPL_FIELD_VAL, "U", "B", "", existingPermitSpecialFileValue.getString());
                            }
                            tLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_SPL_FIELD_VAL, "U", "A", "", permitSPFieldsValueList[cnt].getString());
                        }
                    }

                    // The activity entry uses the session values as refreshed by the supplement
                    // step.
                    ActivityLog aLog = new ActivityLog();
                    aLog.addActivityToLog(Convert.ToChar(AppType.OO), context.getUserId(), context.getOfficeId(), context.getWorkstationId(), remoteAddr, "PERMIT DETAILS", context.getPermitAccountNo(), context.SupplementNbr, context.PermitCd, context.PermitCcYy, context.PermitSeqNbr, context.PermitSupSeqNo, context.ApplNbr, context.PermitNo, context.PermitCategory,"",context.PermitMm);

                    // Committing here makes the address, permit, vehicle and special-field changes
                    // take effect together.
                    trxScope.Complete();
                }
            }
            catch (Exception e)
            {
                // The failure log lists the session, permit, vehicles, request address and remote
                // address before the exception is wrapped and rethrown.
                logger.fatal("Exception while inserting ODPermitServiceImpl.newPermitAsyncUpdate()-Data[" + StringUtil.InvokeMethods(context) + "," + StringUtil.InvokeMethods(permitDto) + "," + StringUtil.InvokeMethods(vehicleDto) + "," + StringUtil.InvokeMethods(requestToAddrDto) + "," +
                    StringUtil.GiveStringOfParas(inargs) + "]" + e.Message, e);
                throw new BusinessException("Exception while updating ODPermitServiceImpl.newPermitAsyncUpdate() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Returns the DAO's next sequence number for this account, code and year. Any error is
        /// logged with the three inputs and rethrown as a BusinessException, so the exit debug line
        /// appears only on success.
        /// </summary>
        public int getNewSeqNbr(int accountNo, string permitCD, int permitCCYY)
        {
            logger.debug("Entering ODPermitServiceImpl.getNewSeqNbr()");

            Dictionary<string, object> inargs = new Dictionary<string, object>();
            inargs.Add("accountNo", accountNo);
            inargs.Add("permitCD", permitCD);
            inargs.Add("permitCCYY", permitCCYY);

            int returnVal = 0;

            try
            {
                // No transaction scope is opened here, so the read joins the caller's ambient
                // transaction if one exists.
                returnVal = permitDao.getNewSeqNbr(accountNo, permitCD, permitCCYY);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching ODPermitServiceImpl.getNewSeqNbr()" + "-Data[" + StringUtil.GiveStringOfParas(inargs) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.getNewSeqNbr() from database." + e.Message, e);
            }

            logger.debug("Exiting ODPermitServiceImpl.getNewSeqNbr()");
            return returnVal;
        }

				
    }
}
