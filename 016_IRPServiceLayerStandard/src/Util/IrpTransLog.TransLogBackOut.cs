/*
 * Reverses the database changes recorded in a session's transaction-log entries, all inside one
 * ReadCommitted transaction scope. transLogBackOut loads the entries for a session, choosing the
 * DAO query by program group, and stores them in the shared tlogDtos field. It then walks them in
 * order, handing each to a table-specific back-out routine chosen by its trimmed table name, and
 * passes the loop index by reference so a routine that consumes a paired before-image entry can
 * move it forward. Licensing-update entries go to backoutLCS, which sends a BackOut request
 * through the UIC connector and marks the entry only if the reply carries no errors or messages.
 * Any failure, including an unknown table name, leaves the scope uncompleted so nothing is
 * committed, and the failure is rethrown wrapped.
 */
using System;
using System.Transactions;

using IRPDataLayer.Standard.Dao;

using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.UICService.Service.IQuery;

using GenServiceLayer.Standard.Util;

using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;

namespace IRPServiceLayer.Standard.Util
{
	public partial class IrpTransLog : TransLog
    {
        /// <summary>
        /// Returns the value from the last handler whose result is assigned to returnValue, or 0 if
        /// no such handler ran. A null errors argument is replaced by a fresh collector, so the LCS
        /// and gratis handlers below always receive a non-null one.
        /// </summary>
        public int transLogBackOut(long sessionNbr, long serviceTransID, string programGroupInd, SessionContext irpContext, AppErrors errors = null)
		{
			logger.debug("Entering TransLog.transLogBackOut()");
			
			int returnValue = 0;
			string db2TableName = null;
			// TimeSpan(hours, minutes, seconds) is used here, so the configured TransactionTimeout
			// is read as minutes; a setting of 5 gives a five-minute limit for the whole back-out.
			TransactionOptions transactionOptions = new TransactionOptions();
			transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
			transactionOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            if(errors == null) errors = new AppErrors();
            
			try
			{
				// Required joins an ambient transaction if one exists and otherwise starts a new
				// one. Work inside it is committed only if Complete below is reached before the
				// scope is disposed.
				using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
				{
					//Fetch the translog(s) from at most one transaction
					if (sessionNbr != -1)
					{
						// This block runs only when sessionNbr is not -1. With -1 nothing is
						// fetched, and the loop reuses whatever tlogDtos already holds from
						// earlier use of this object. programGroupInd must be non-null here
						// because Equals is called on it.
						if (programGroupInd.Equals("MIL"))
						{
							// MIL, FADJ and INV pass the group indicator itself as the filter,
							// while IVEH filters by serviceTransID instead.
							tlogDtos = _transLogDao.fetchTransLog(sessionNbr, "MIL");
						}
						else if (programGroupInd.Equals("FADJ"))
						{
							tlogDtos = _transLogDao.fetchTransLog(sessionNbr, "FADJ");
						}
						else if (programGroupInd.Equals("IVEH"))
						{
                            tlogDtos = _transLogDao.fetchTransLog(sessionNbr, serviceTransID);
						}
						else if (programGroupInd.Equals("INV"))
						{
							tlogDtos = _transLogDao.fetchTransLog(sessionNbr, "INV");
						}
						else if (programGroupInd.Equals(TransLog.MICRO_PAYMENT_PROCESS))
						{
							// For the micro-payment group a serviceTransID of 0 means no
							// transaction filter; any other value narrows the fetch to that
							// transaction.
							if (serviceTransID == 0)
							{
								tlogDtos = _transLogDao.fetchTransLog(sessionNbr, TransLog.MICRO_PAYMENT_PROCESS);
							}
							else
							{
								tlogDtos = _transLogDao.fetchTransLog(sessionNbr, serviceTransID, TransLog.MICRO_PAYMENT_PROCESS);
							}
						}
						else if (programGroupInd.StartsWith(TransLog.MICRO_PAYMENT_PROCESS))
						{
							// Any other indicator that begins with the micro-payment prefix is
							// passed through unchanged. An exact match was already handled by the
							// branch above.
							tlogDtos = _transLogDao.fetchTransLog(sessionNbr, programGroupInd);
						}
						else 
						{ 
							// Every other group fetches all entries for the session without a
							// filter.
							tlogDtos = _transLogDao.fetchTransLog(sessionNbr); 
						}
					}

					// The shared counter is reset, but the loop below advances its own local
					// index, which the handlers move through ref.
					transLogCounter = 0;
					// A null array gives zero iterations, so the scope still completes and the
					// method returns 0.
					for (int index = 0; tlogDtos != null&& index < tlogDtos.Length; index++)
					{
						TransLogDto transLogDto = tlogDtos[index];
						// Null entries are skipped without error and without being marked.
						if (transLogDto == null) continue;

						// Trimming lets padded names match the table constants. A null table name
						// would throw here and roll back the whole scope.
						db2TableName = transLogDto.getdb2TableName().Trim();

						// The first group of checks ignores case when comparing table names.
						if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_ADDRESS))
						{
							// Handlers receive index by ref so they can consume following entries.
							// For example, a handler called at index 4 that also reads its before
							// image at 5 leaves index at 5, and the loop's increment then moves on
							// to 6.
							returnValue = this.backOutAddress(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IRP_CLIENT))
						{
							returnValue = this.backOutAccount(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_FL))
						{
							returnValue = this.backOutFleet(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_FL_ADDRESS))
						{
							returnValue = this.backOutIftaFleetAddress(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_MI))
						{
							returnValue = this.backOutMileage(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_VEH))
						{
							returnValue = this.backOutVehicle(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_REG))
						{
							returnValue = this.backOutRegistrant(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_VEH_SUPP))
						{
							returnValue = this.backOutVehicleSupplement(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_WGT_GROUP))
						{
							returnValue = this.backOutWgtGroup(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_WGT))
						{
							returnValue = this.backOutWgt(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_SUP))
						{
							returnValue = this.backOutSupplement(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IRP_CLIENT_HIST))
						{
							returnValue = this.backOutClientHist(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_FL_HIST))
						{
							returnValue = this.backOutFleetHist(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_FL_VEH))
						{
							returnValue = this.backOutFleetVehicle(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_INVOICE))
						{
							// Invoice and several later tables are handled by routines of the base
							// TransLog class rather than this partial class.
							returnValue = base.backOutEntInvoice(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_REF_TRANS))
						{
							// Both refund-transaction table names are routed to the same
							// backOutRefundTrans routine.
							returnValue = this.backOutRefundTrans(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_SUP_FEE))
						{
							returnValue = this.backOutSuppFeeDto(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_SUP_FEE_USD))
						{
							returnValue = this.backOutSuppFeeUsdDto(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_COR_MLG))
						{
							returnValue = this.backOutCorMileage(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_COR_VEH_SUP))
						{
							returnValue = this.backOutCorVehSupp(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_CORRECTION))
						{
							returnValue = this.backOutCorrection(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_COR_SUP))
						{
							returnValue = this.backOutCorrSupp(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_COR_VEH))
						{
							returnValue = this.backOutCorrVeh(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_COR_REG))
						{
							returnValue = this.backOutCorrReg(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_COR_ORI_VEH))
						{
							returnValue = this.backOutCorrOriVeh(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_IR_WEB_PROCESS))
						{
							returnValue = this.backOutWebProcess(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MCS_IR_VEH_REFUND_FEE))
						{
							// From here on most names are compared with case-sensitive Equals,
							// unlike the checks above. A name that differs only in case falls
							// through to the exception at the end.
							returnValue = this.backOutVehicleRefundFee(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MCS_REFUND_TRANS))
						{
							returnValue = this.backOutRefundTrans(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MCS_INVENTORY))
						{
							returnValue = this.backOutMcsInv(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MCS_IR_COR_SUP_FEE))
						{
                            returnValue = this.backOutCorrSuppFeeDto(irpContext, transLogDto, ref index);
						}
						else if(db2TableName.Equals(DBTablesNames.MCS_PWR_ATTORNEY))
						{
                            returnValue = this.backOutPwrOfAttorney(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MCS_PMT_CLIENT))
						{
                            returnValue = backOutPermitClient(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MCS_PMT_SUP))
						{
                            returnValue = backOutPermitSup(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MCS_PMT_PERMIT))
						{
                            returnValue = backOutPermit(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MCS_IR_PHX_REG_FAIL))
						{
                            returnValue = backOutPhxRegFail(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MV_INVOICE_PAY))
						{
							// do nothing here - this is handled by MV_INVOICE
						}
						else if (db2TableName.Equals(DBTablesNames.MV_INVOICE))
						{
						}
						else if (db2TableName.Equals(DBTablesNames.MCS_DOCUMENT))
						{
                            returnValue = base.backOutMcsDocument(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MCS_DOCUMENT_REL_IRP))
						{
                            returnValue = base.backOutMcsDocumentRelIrp(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MCS_IR_REG_OWNER_ADDR))
						{
                            // The handler's result is not stored, so returnValue keeps whatever an
                            // earlier handler set.
                            backOutRegistrantOwnerAddr(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MCS_IR_VEH_SUP_FEE))
						{
                            backOutVehSuppFee(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MCS_COMMENT))
						{
                            base.backOutComment(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MCS_COMMENT_HIST))
						{
                            base.backOutCommentHist(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MCS_COMMENT_REL_IRP))
						{
                            base.backOutCommentRelIrpDto(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MCS_CLIENT))
						{
                            backOutMcsClientDto(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MV_CART_INVOICE_PAY))
						{
                            base.backOutMvcarinvoicePayDto(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MV_CUST_CR_ESCROW))
						{
                            base.backOutmvCustCrEscrowDto(irpContext, transLogDto, ref index);
						}
                        else if (db2TableName.Equals(DBTablesNames.MCS_IR_CRED_ASSIGN))
                        {
                            backOutCredentialAssignment(irpContext, transLogDto, ref index);
                        }
                        else if (db2TableName.Equals(DBTablesNames.MCS_IR_SALES_TAX_DETAIL))
                        {
                            backOutSalesTaxDetails(irpContext, transLogDto, ref index);
                        }
                        else if (db2TableName.Equals(DBTablesNames.CARDPAYMENTUPDATE))
                        {
                            // Do nothing. This have no table affects.
                        }
                        else if (db2TableName.Equals(DBTablesNames.MV_SRVC_TRANS_FEE))
                        {
                            backOutMvSrvcTransFee(irpContext, transLogDto, ref index);
                        }
                        else if (db2TableName.Equals(DBTablesNames.MCS_IR_COR_REG_OWNER_ADDR))
                        {
                            backOutCorrRegistrantOwnerAddr(irpContext, transLogDto, ref index);
                        }
                        else if (db2TableName.Equals(DBTablesNames.MCS_IR_COR_VEH_SUP_FEE))
                        {
                            backOutCorrVehicleSuppFee(irpContext, transLogDto, ref index);
                        }
                        else if (db2TableName.Equals(DBTablesNames.VEHICLESTATUSUPDATE))
                        {
                            // Do nothing. This have no table affects.
                        }
                        else if(db2TableName.Equals(DBTablesNames.MCS_IR_USDOT_ADDR_CHANGE))
                        {
                            backOutUsdotAddrChangeDto(irpContext, transLogDto, ref index);
                        }
                        else if (db2TableName.Equals(DBTablesNames.MCS_IR_VEH_CREDIT))
                        {
                            // The GVW variant is used only when the base jurisdiction is CT and
                            // the IRP function is not DEV, with both comparisons ignoring case.
                            // All other combinations use the plain credit back-out.
                            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT") && !StringUtil.equalsIgnoreCase(irpContext.IrpFunction, "DEV"))
                                backOutMcsIrVehCreditGVW(irpContext, transLogDto, ref index);
                            else
                                backOutMcsIrVehCredit(irpContext, transLogDto, ref index);
                        }
                        else if (db2TableName.Equals(DBTablesNames.MCS_IR_AUDIT_FEE_ADJUSTMENT))
                        {
                            returnValue = backOutAuditFeeAdjustment(irpContext, transLogDto, ref index);
                        }
                        else if (db2TableName.Equals(DBTablesNames.MCS_IR_CLIENT_AUDIT_PERCENT))
                        {
                            returnValue = backOutAuditPercent(irpContext, transLogDto, ref index);
                        }
                        else if (db2TableName.Equals(DBTablesNames.MCS_IR_PAYMENT_PLAN))
                        {
                            base.backOutMcsPaymentPlan(irpContext, transLogDto, ref index);
                        }
                        else if (db2TableName.Equals(DBTablesNames.MCS_IR_VEH_VOLPE))
                        {
                            returnValue = backOutVehVolpe(irpContext, transLogDto, ref index);
                        }
                        else if (db2TableName.Equals(DBTablesNames.REGISTRATION_UPDATE))
                        {
                            // The gratis routine receives the error collector instead of the
                            // index, so it handles exactly one entry and cannot skip ahead.
                            backoutGratis(irpContext, transLogDto, errors);
                        }
                        else if (db2TableName.Equals(DBTablesNames.MCS_BATCH))
						{
							backoutMcsBatch(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MCS_IR_VEH_PMT_CREDIT))
						{
							returnValue = backOutVehiclePermitCredit(irpContext, transLogDto, ref index);
						}
						else if (db2TableName.Equals(DBTablesNames.MCS_IR_COR_VEH_PMT_CREDIT))
						{
							returnValue = backOutCorrectionVehiclePermitCredit(irpContext, transLogDto, ref index);
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.MCS_COMMON_PAY))
						{
						}
						else if (StringUtil.equalsIgnoreCase(db2TableName, DBTablesNames.LCSINSERTFLEETUPDATE))
                        {                            
							// do nothing here - this is handled by LCSInsertFLEETUpdateDao
                        }
						else if (db2TableName.Equals(DBTablesNames.PLATERENEWALUPDATE))
						{
							// All nine licensing-update names route to backoutLCS with the shared
							// error collector. Each call handles one entry and does not move the
							// index.
							backoutLCS(irpContext, transLogDto, errors);
						}
						else if (db2TableName.Equals(DBTablesNames.VEHICLEDATALICENSINGUPDATE))
						{
							backoutLCS(irpContext, transLogDto, errors);
						}
                        else if (db2TableName.Equals(DBTablesNames.PLATETRANSFERUPDATE))
						{
							backoutLCS(irpContext, transLogDto, errors);
						}
						else if (db2TableName.Equals(DBTablesNames.VALTAGREISSEUPDATE))
						{
							backoutLCS(irpContext, transLogDto, errors);
						}
						else if (db2TableName.Equals(DBTablesNames.PLATEATTACHUPDATE))
						{
							backoutLCS(irpContext, transLogDto, errors);
						}
						else if (db2TableName.Equals(DBTablesNames.PLATESTATUSUPDATE))
						{
							backoutLCS(irpContext, transLogDto, errors);
						}
						else if (db2TableName.Equals(DBTablesNames.DENIALINFOUPDATE))
						{
							backoutLCS(irpContext, transLogDto, errors);
						}
						else if (db2TableName.Equals(DBTablesNames.PERMITREISSUEUPDATE))
						{
							backoutLCS(irpContext, transLogDto, errors);
						}
						else if (db2TableName.Equals(DBTablesNames.VEHICLETRANSFERUPDATE))
						{
							backoutLCS(irpContext, transLogDto, errors);
						}						
                        else
                        {
                            // An unrecognised name throws, and the catch below rethrows it.
                            // Complete is then never called, so changes already made by earlier
                            // handlers in this scope are rolled back.
                            throw new Exception("Trans log not implemented for " + db2TableName);
                        }
					}

					// Complete is reached only after every entry has been processed without an
					// exception. Disposing the scope at the end of the using block then commits
					// the work.
					scope.Complete();
				}
			}
			catch (Exception e)
			{
				// By the time this runs the using block has disposed the uncompleted scope. The
				// caller receives a wrapped exception with the original as its inner exception.
				logger.fatal("Error TransLog.transLogBackOut()t:" + e);
				returnValue = 2;
				throw new System.Exception("Exception in TransLog.transLogBackOut() :" + e.Message, e);
			}
			finally
			{
			}

			logger.debug("Exiting TransLog.transLogBackOut()");
			// Reached only on success, with the last assigned handler result.
			return returnValue;
		}

        /// <summary>
        /// An empty CurrentAction is not exempt; only the CART_PAYMENT action, compared without
        /// case, returns early. In that case no request is sent and the entry stays unmarked.
        /// </summary>
        protected void backoutLCS(SessionContext irpContext, TransLogDto transLogDto, AppErrors error)
        {
            if (StringUtil.equalsIgnoreCase(irpContext.CurrentAction, "CART_PAYMENT"))
                return;

            Utility.Standard.Dto.UIC.UICOutput uicOutput = null;
            long tranlogUid = transLogDto.getTransLogUid();
            // The service transaction ID is narrowed to int for the request.
            int tranid = (int)transLogDto.getServiceTransID();

            // The request also carries the caller's shared error collector, in addition to the
            // tranlog UID, transaction ID, mainframe user and IRP function.
            Utility.Standard.Dto.UIC.LCS.BackOutRequest request = new Utility.Standard.Dto.UIC.LCS.BackOutRequest()
            {
                tranlogUid = tranlogUid,
                tranid = tranid,
                mainFrameUserId = irpContext.MainFrameUserId,
                suppType = irpContext.IrpFunction,
                appErrors = error
            };

            // The call is addressed to the BackOut operation of the named interface under the
            // session's user ID.
            Utility.Standard.Dto.UIC.UICInput uicInput = new Utility.Standard.Dto.UIC.UICInput()
            {
                ParameterDto = request,
                InterfaceName = "VELLENOService",
                OperationName = "BackOut",
                UNAME = irpContext.UserId
            };

            uicOutput = _iUICConnectorQueryService.execute(uicInput, irpContext);            

            // A null reply adds no errors. Whether the entry is then marked depends only on what
            // this call returned, not on results from earlier entries in the shared object.
            AppErrors callErrors = new AppErrors();
            if (uicOutput != null)
            {
                callErrors.addAppErrors(uicOutput.AppErrors);
                // Reply errors go both into the per-call collector, which decides marking, and
                // into the caller's shared collector.
                error.addAppErrors(uicOutput.AppErrors);
            }
            // Either errors or messages in the reply block marking. When present they are copied
            // to the session's AppErrors so the entry stays open.
            if (appUtil.extractErrors(callErrors) != null || appUtil.extractMessages(callErrors) != null)
            {
                irpContext.AppErrors.addAppErrors(callErrors);
            }
            else 
            {
                // Only a reply with neither errors nor messages marks this entry as backed out,
                // under the current user.
                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
            }
        }

        /// <summary>
        /// Undoes one web-processing entry. It returns 0 on success and throws wrapped on any
        /// failure. For updates it consumes the next entry as the before image by advancing the
        /// caller's index.
        /// </summary>
        private int backOutWebProcess(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
		{
			logger.debug("Entering in TransLog.backOutWebProcess()");

			char tableActionIndicator;

			McsIrWebProcessDto transBeforeWebProcessDto = new McsIrWebProcessDto();
			McsIrWebProcessDto transAfterMcsIrWebProcessDto = new McsIrWebProcessDto();

			DateTime SYSDATE = DateTime.Now;
			int returnValue = 0;
			try
			{
				// The after image is rebuilt from the logged row text. Its key fields locate the
				// current row.
				transAfterMcsIrWebProcessDto.setObject(transLogDto.getRowImageText());

				// The account number comes from the session context, not from the logged image.
				int accountNbr = irpContext.getAccountNumber();
				short flNbr = transAfterMcsIrWebProcessDto.FlNbr;
				short flExpCcyy = transAfterMcsIrWebProcessDto.FlExpCcyy;
				short flExpMm = transAfterMcsIrWebProcessDto.FlExpMm;
				short supNbr = transAfterMcsIrWebProcessDto.SupNbr;
				string webUserId = transAfterMcsIrWebProcessDto.WebUserid;
				string appTypeInd = transAfterMcsIrWebProcessDto.AppTypeInd;
				string supTypeInd = transAfterMcsIrWebProcessDto.SupTypeInd;

				// Loads the row as it stands now, keyed by account, expiry year, fleet, supplement
				// and web user.
				transBeforeWebProcessDto = _mcsIrWebProcessDao.getMcsIrWebProcessDto(accountNbr, flExpCcyy, flNbr, supNbr, webUserId);

				// Only the first character of the action and image-type strings is used. An empty
				// string would throw and be wrapped below.
				tableActionIndicator = transLogDto.getTableActionInd()[0];
				switch (tableActionIndicator)
				{
					case 'I':
			  			// An insert is undone only from its after image ('A'): the current row is
			  			// deleted by its Uid1 and the entry is marked. Other image types do
			  			// nothing and stay unmarked.
			  			if (transLogDto.getRowImageTyeInd()[0] == 'A')
						{
							_webProcessingDao.delete(transBeforeWebProcessDto.Uid1);
							_transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
						}
						break;

					case 'U':
						if (transLogDto.getRowImageTyeInd()[0] == 'A')
						{
							// The before image must be the very next entry. Pre-incrementing moves
							// the caller's loop past it, so it is not dispatched again. If the
							// update entry is last in the array, this access throws and the whole
							// back-out rolls back.
							TransLogDto transLogDtoBefore = tlogDtos[++locTransLogCounter];
                            McsIrWebProcessDto transBeforeWebProcessDto1 = new McsIrWebProcessDto();
							transBeforeWebProcessDto1.setObject(transLogDtoBefore.getRowImageText());
                            McsIrWebProcessDto newMcsIrWebProcessDto = new McsIrWebProcessDto();
							// A false result means the current row's account number still matches
							// the after image, so the merged row is written.
							if (!margeWebProcessDto(transBeforeWebProcessDto, transAfterMcsIrWebProcessDto, transBeforeWebProcessDto1, newMcsIrWebProcessDto))//NOSONAR
							{
								// These audit fields overwrite whatever the merge produced for
								// them, stamping the back-out time, user and office.
								newMcsIrWebProcessDto.LastUpdTs = DateTime.Now;
								newMcsIrWebProcessDto.LastUpdUserid = irpContext.getUserId();
								newMcsIrWebProcessDto.OfficeId = irpContext.OfficeId;
								_mcsIrWebProcessDao.updateMcsIrWebProcessDto(newMcsIrWebProcessDto);
								// Both the after-image entry and its before-image entry are
								// marked. When the merge reports a change by another function,
								// nothing is written and neither entry is marked, though the index
								// has still moved past the before image.
								_transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
								_transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDtoBefore.getTransLogUid(), irpContext.getUserId());
							}
						}
			 			break;

					case 'D':

						// Deletes cannot be backed out and abort the whole back-out. Any indicator
						// other than I, U or D falls through and does nothing.
						throw new System.Exception("Not implemented.");
				}
			}
			catch (System.Exception e)
			{
				// The failure is logged and rethrown with the original as its inner exception, so
				// the caller's catch rolls back the scope.
				returnValue = 3;
				logger.fatal("Exception in TransLog.backOutWebProcess()");
				throw new System.Exception("Exception in TransLog.backOutWebProcess():" + e.Message, e);
			}

			logger.debug("Exiting from TransLog.backOutWebProcess()");

			return returnValue;
		}

		/// <summary>
		/// Arguments are, in order, the current stored row, the after image, the before image and
		/// the output DTO that receives the merged values. It returns true when the current row's
		/// account number differs from the after image.
		/// </summary>
		private bool margeWebProcessDto(McsIrWebProcessDto webProcessingDto, McsIrWebProcessDto transAfterWebProcessingDto, McsIrWebProcessDto transBeforeWebProcessDto, McsIrWebProcessDto newDto)
		{
			bool upDatedByOtherFunction = false;
            string updatedByOtherFunction = "";


			// Only AccountNbr is compared. Differences in any other field do not stop the caller
			// from writing.
			if (!StringUtil.isEqual(webProcessingDto.AccountNbr, transAfterWebProcessingDto.AccountNbr))
			{
				upDatedByOtherFunction = true;
				updatedByOtherFunction += "[accountNo]";
			}

			//--------------------Marge the dto-----------------//
			newDto.Uid1 = margeData(webProcessingDto.Uid1, transAfterWebProcessingDto.Uid1, transBeforeWebProcessDto.Uid1);
			// Every field, Uid1 included, is set from margeData applied to the current, after and
			// before values in that order. newDto is filled whether or not the flag is set.
			newDto.AccountNbr = margeData(webProcessingDto.AccountNbr, transAfterWebProcessingDto.AccountNbr, transBeforeWebProcessDto.AccountNbr);
			newDto.FlNbr = margeData(webProcessingDto.FlNbr, transAfterWebProcessingDto.FlNbr, transBeforeWebProcessDto.FlNbr);
			newDto.FlExpCcyy = margeData(webProcessingDto.FlExpCcyy, transAfterWebProcessingDto.FlExpCcyy, transBeforeWebProcessDto.FlExpCcyy);
			newDto.FlExpMm = margeData(webProcessingDto.FlExpMm, transAfterWebProcessingDto.FlExpMm, transBeforeWebProcessDto.FlExpMm);
			newDto.SupNbr = margeData(webProcessingDto.SupNbr, transAfterWebProcessingDto.SupNbr, transBeforeWebProcessDto.SupNbr);
			newDto.SubmittedDt = margeData(webProcessingDto.SubmittedDt, transAfterWebProcessingDto.SubmittedDt, transBeforeWebProcessDto.SubmittedDt);
			newDto.StatusInd = margeData(webProcessingDto.StatusInd, transAfterWebProcessingDto.StatusInd, transBeforeWebProcessDto.StatusInd);
            newDto.McsComment = margeData(webProcessingDto.McsComment, transAfterWebProcessingDto.McsComment, transBeforeWebProcessDto.McsComment);
			newDto.WebUserid = margeData(webProcessingDto.WebUserid, transAfterWebProcessingDto.WebUserid, transBeforeWebProcessDto.WebUserid);
			newDto.Imagefile = margeData(webProcessingDto.Imagefile, transAfterWebProcessingDto.Imagefile, transBeforeWebProcessDto.Imagefile);
			newDto.CreateTs = margeData(webProcessingDto.CreateTs, transAfterWebProcessingDto.CreateTs, transBeforeWebProcessDto.CreateTs);
			newDto.SupTypeInd = margeData(webProcessingDto.SupTypeInd, transAfterWebProcessingDto.SupTypeInd, transBeforeWebProcessDto.SupTypeInd);
			newDto.AppTypeInd = margeData(webProcessingDto.AppTypeInd, transAfterWebProcessingDto.AppTypeInd, transBeforeWebProcessDto.AppTypeInd);
			// On the write path the caller replaces the merged LastUpdTs, LastUpdUserid and
			// OfficeId with fresh audit values.
			newDto.LastUpdTs = margeData(webProcessingDto.LastUpdTs, transAfterWebProcessingDto.LastUpdTs, transBeforeWebProcessDto.LastUpdTs);
			newDto.LastUpdUserid = margeData(webProcessingDto.LastUpdUserid, transAfterWebProcessingDto.LastUpdUserid, transBeforeWebProcessDto.LastUpdUserid);
            newDto.OfficeId = margeData(webProcessingDto.OfficeId, transAfterWebProcessingDto.OfficeId, transBeforeWebProcessDto.OfficeId);
			newDto.PriorityInd = margeData(webProcessingDto.PriorityInd, transAfterWebProcessingDto.PriorityInd, transBeforeWebProcessDto.PriorityInd);
			newDto.WorkStationId = margeData(webProcessingDto.WorkStationId, transAfterWebProcessingDto.WorkStationId, transBeforeWebProcessDto.WorkStationId);

			// The caller writes newDto only when this returns false.
			return upDatedByOtherFunction;
		}
    }
}
