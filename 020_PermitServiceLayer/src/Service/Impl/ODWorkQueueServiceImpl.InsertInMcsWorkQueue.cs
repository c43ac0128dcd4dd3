/*
 * Puts a permit application into the work queue inside one ReadCommitted transaction scope. It
 * loads the supplement and the permit, then reuses the supplement's queue id or takes a new one.
 * It builds the queue entry with a status, a service location and a modified flag that compares
 * JSON summaries, then inserts or updates that entry. Next it writes the reasons, creates or
 * updates the queue assignment, saves the permit with history, and adds an e-mail notification for
 * the reviewer group. Any exception is logged and rethrown as BusinessException; work is kept only
 * when the scope reaches Complete.
 */
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using GenUtil.dto;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;
using PermitGenUtil;
using PermitGenUtil.Util;
using System;
using System.Collections.Generic;
using System.Transactions;

namespace PermitServiceLayer.Service.Impl
{
  
    public partial class ODWorkQueueServiceImpl : ODWorkQueueService 
    {
        /// <summary>
        /// The caller's odPermitDtoCurrent gives the supplement keys, while the permit row is read
        /// with keys from context, so both must name the same permit. mcsWorkQueueReasonsDtos must
        /// be non-null because it is iterated. reviewerName is set only when the workflow yields
        /// exactly one group. reviewerEmailId is always set on success. When no exception escapes
        /// the method returns true.
        /// </summary>
        public bool insertinMcsWorkQueue(SessionContext context, WorkflowParamVo workflowParamVo, List<McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtos, bool QueueHoldDays_F, bool isElegibleForQueue, ODPermitDto odPermitDtoCurrent, ref string reviewerName, ref string reviewerEmailId)
        {
            logger.debug("Entering ODWorkQueueServiceImpl.insertinMcsWorkQueue()");

            // Stays false until the transaction scope has been completed.
            bool ret = false;
            // One TransLog instance records every before (B) and after (A) audit row written in
            // this call.
            TransLog transLog = new TransLog();

            TransactionOptions tranOptions;
            tranOptions = new TransactionOptions();
            tranOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            // TimeSpan(hours, minutes, seconds), so ODOWSettings.TransactionTimeout is read as
            // minutes; a value of 5 gives a five minute timeout.
            tranOptions.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0); ;
            try
            {
                // Required joins any ambient transaction the caller already has, so Complete here
                // only votes for the commit. Disposing the scope without Complete rolls back every
                // write below.
                using (TransactionScope tranScope = new TransactionScope(TransactionScopeOption.Required, tranOptions))
                {

                ODWorkQueueDto odWorkQueueDto = new ODWorkQueueDto();
                ODSupplementDto odSupplementDto;
                ODPermitDto odPermitDtoNew;

                // The supplement's QueueId later decides between the new-queue path and the
                // existing-queue path.
                odSupplementDto = odowDaoFactory.getODSupplementDao().getSupplement(odPermitDtoCurrent.AccountNbr, odPermitDtoCurrent.PermitCD, odPermitDtoCurrent.PermitCCYY,
                    odPermitDtoCurrent.SeqNbr, odPermitDtoCurrent.SuppNbr, odPermitDtoCurrent.PermitMm);


                odPermitDtoNew = odowDaoFactory.getPermitDao().getPermitDto(Convert.ToInt32(context.getAccountNumber()), context.PermitCd,
                    context.PermitCcYy, context.getPermitSupSeqNo(), context.PermitMm);



                // The clone receives the status and timestamp changes and is the row written back.
                // odPermitDtoNew stays as loaded and serves as the before image for the trans log
                // and the history comparison.
                ODPermitDto odPermitDtoOld = (ODPermitDto)(AppUtil.MakeClone(odPermitDtoNew, typeof(ODPermitDto)));
                // A single timestamp is reused for the due date, create and update times, reasons
                // and notification, so all rows written here share it.
                DateTime dueDate = DateTime.Now;

                // create new ODWorkQueueDto
                int queueIdGenerated = 0;
                // A positive QueueId means the supplement is already linked to a queue entry. That
                // entry is updated further down instead of a new one being inserted.
                if (odSupplementDto.QueueId > 0)
                {
                    queueIdGenerated = odSupplementDto.QueueId;
                }                    
                else
                {
                    // The value returned by GetMaxQueueId is used directly as the id of the new
                    // entry.
                    queueIdGenerated = odowDaoFactory.getODWorkQueueDao().GetMaxQueueId();
                }
                

                    
                odWorkQueueDto.setQueueId(queueIdGenerated); //generated queue ID 
                // Copied into the context so code running after this call sees the queue id in
                // use.
                context.QueueId = queueIdGenerated;


                
                PermitWorkFlowEditMatrix permitWorkFlowEditMatrix = new PermitWorkFlowEditMatrix();
                List<string> doAssignmentService = new List<string>();

                // The permit category is the default queue type and feeds both the approval
                // workflow lookup and the hold days lookup.
                String queType = context.PermitCategory;
                //SUPERLOAD AUTO ISSUE SHOULD GET QUEUE TYPE OF SINGLE TRIP SUPERLOAD WHEN SUPERLOAD AUTO ISSUE IS Y AND IT IS SUPERLOAD
                if(workflowParamVo.SuperLoadAutoIssuance == "Y")
                {
                    queType = "SINGLE TRIP SUPERLOAD";
                }

                // The group names returned here drive the assignment group and, through the first
                // element, the reviewer e-mail lookup.
                doAssignmentService = permitWorkFlowEditMatrix.permitApprovalWorkFlow(queType);

                //Get QueueHoldDays from CD_DEFAULT_GROUP using queueType
                int qHoldDays = Convert.ToInt32(permitWorkFlowEditMatrix.getDefaultAssignmentForQueue(queType).QueueHoldDays);

                odWorkQueueDto.QueueHoldDays = qHoldDays;

                // Status choice: eligible and on hold gives HL, eligible and not on hold gives S,
                // not eligible gives A. The same code is put on the queue entry, on the clone to
                // be saved and on the caller's DTO.
                if (isElegibleForQueue)
                {

                    if (QueueHoldDays_F)
                    {
                        odWorkQueueDto.setStatus("HL");
                        odPermitDtoOld.PermitAppStatus = "HL";
                        odPermitDtoCurrent.PermitAppStatus = "HL";

                    }
                    else
                    {
                        odWorkQueueDto.setStatus("S");
                        odPermitDtoOld.PermitAppStatus = "S";
                        odPermitDtoCurrent.PermitAppStatus = "S";

                    }
                }
                else
                {
                    odWorkQueueDto.setStatus("A");
                    odPermitDtoOld.PermitAppStatus = "A";
                    odPermitDtoCurrent.PermitAppStatus = "A";
                }
               
                    odWorkQueueDto.setAccountNbr(Convert.ToInt32( context.getAccountNumber() ) );

                    odWorkQueueDto.setQueueType(queType);
                    odWorkQueueDto.setAltIndexType(context.getPermitType());
                    odWorkQueueDto.setAlternativeIndex("0");
                    odWorkQueueDto.setQueueAgent(context.getUserId());
                    // Every entry created here gets the fixed priority 3.
                    odWorkQueueDto.setQueuePriority(3);
                 odWorkQueueDto.setDueDate(dueDate);
                    odWorkQueueDto.setQueueRecipientAck("");


                // The cycle number is fetched for the chosen queue id, so a reused queue id gets
                // its own cycle value on each pass.
                int cycleNbr = odowDaoFactory.getODWorkQueueDao().getNewWorkQueueCycle(odWorkQueueDto.QueueId);
                    
                   odWorkQueueDto.setQueueCycle(cycleNbr);// based on the QUEUE ID

                    //Static Values
                    odWorkQueueDto.WorkStationId = context.WorkstationId;
                    odWorkQueueDto.setCreateTS(dueDate);
                    odWorkQueueDto.setCreateUserId(context.getUserId().ToUpper());
                    odWorkQueueDto.setLastUpdTs(dueDate);
                    odWorkQueueDto.setLastUpdUserId(context.getUserId().ToUpper());
                    odWorkQueueDto.setOfficeId(context.OfficeId);
                    odWorkQueueDto.setApplicationNo(Convert.ToInt32(context.getApplNbr()));
                     
                        odWorkQueueDto.setPermitNo(context.PermitNo);
                   
                    odWorkQueueDto.setVceFileNo(Convert.ToString(0));

                //Set LocationID If Internal
                String srvcLoc = null;
                // Internal users get head office when any of the five listed flags is Y. Otherwise
                // they get Thunder Bay when its flag is Y. Otherwise the pickup location is used
                // when issuer forwarding, ineligibility or hold applies. When none apply, srvcLoc
                // stays null. Non-internal users always get head office.
                if (context.IsInternal)
                {
                    if(workflowParamVo.ForwardToHOFlag == "Y" || workflowParamVo.AlwaysToHOFalg == "Y" ||
                        workflowParamVo.SublectToReviewFlag == "Y" || workflowParamVo.SuperLoadAutoIssuance == "Y" || 
                        workflowParamVo.NoOfElementsExceeded == "Y")
                    {
                        srvcLoc = Convert.ToString(GenServiceFactory.getCdLocationService().getLocId(ODOWSettings.HeadOfficeLocation));

                    }      
                    else if(workflowParamVo.AlwaysToThunderBayFalg == "Y")
                    {
                        srvcLoc = Convert.ToString(GenServiceFactory.getCdLocationService().getLocId(ODOWSettings.ThunderBayLocation));

                    }
                    else if (workflowParamVo.ForwardToIssuerFlag == "Y" || !isElegibleForQueue == true || QueueHoldDays_F == true)
                    {
                        string PDlocation = string.Empty;
                        if (!odSupplementDto.PickupLocation.isBlank())
                        {
                            PDlocation = odSupplementDto.PickupLocation;
                            char[] delimiterChars = { '-' };
                            // Only the text after the first hyphen is kept, up to any second
                            // hyphen. "X - Y" gives "Y", and "X - Y - Z" also gives "Y".
                            if (PDlocation.Contains("-"))
                            {
                                PDlocation = PDlocation.Split(delimiterChars)[1].Trim();
                            }
                            srvcLoc = Convert.ToString(GenServiceFactory.getCdLocationService().getLocId(PDlocation));

                        }
                        else
                        {
                            // With no pickup location the permit's current service location is
                            // kept as it is.
                            srvcLoc = odPermitDtoNew.SrvcLocation;
                        }
                    }
                }
                else
                {
                    srvcLoc = Convert.ToString(GenServiceFactory.getCdLocationService().getLocId(ODOWSettings.HeadOfficeLocation));
                }
                    odWorkQueueDto.ServiceLocationId = srvcLoc;

                    odWorkQueueDto.setFinalDispositionTime((DateTime)dueDate);
                    odWorkQueueDto.setFrInternalUserF("N");

                ApplicationSummaryVo appSummaryVoDb = null;
                ApplicationSummaryVo appSummaryVo = null;


                // For the HPT IRP function, compared ignoring case, no JSON summary is stored and
                // appSummaryVo stays null, which forces IsModified to NO below.
                if (!(StringUtil.equalsIgnoreCase(context.IrpFunction, "HPT")))
                {
                    //Set MCS_PRMT_JSON_DATA_DTO
                    int jsondataId = odowDaoFactory.getMcsPrmtJSonDataDao().GetMaxJsonDataId();

                   // The JSON data id is taken before the call and also set on the queue entry
                   // afterwards as JSonDataUid.
                   appSummaryVo = InsertQueueJsonString(context, odPermitDtoCurrent, odSupplementDto, transLog, odWorkQueueDto, jsondataId);


                     odWorkQueueDto.JSonDataUid = jsondataId;
                }

                int jsonId = 0;
                // IsModified is YES only when the queue already exists, a new summary was built,
                // the stored JSON row has Uid1 above zero and the two summaries differ. Every
                // other case gives NO.
                if (odSupplementDto !=null && odSupplementDto.QueueId > 0)
                {
                    //Step-1 Get the current workqueue entry from the Supplemnt retrieved
                    jsonId = getWorkQueueDto(odSupplementDto.QueueId).JSonDataUid;

                    //Step-2 : Get the Json Data For the retrieved Current workqueue entry
                    McsPrmtJsonDataDto mcsPrmtJsonDataDto = odowDaoFactory.getMcsPrmtJSonDataDao().getMcsPrmtJsonDataDto(jsonId);

                    if (appSummaryVo != null && mcsPrmtJsonDataDto != null && mcsPrmtJsonDataDto.Uid1 > 0)
                    {
                        //Step-3 : Move the DB retrived Summary Json data to VO
                        appSummaryVoDb = SerializationUtil.JsonDeSerializeObject<ApplicationSummaryVo>(mcsPrmtJsonDataDto.JsonData);
                        //Step 4 : Compare Db Retrieved Summary and New Created Summary
                        bool isMatch = appSummaryVo.IsApplicationSummaryVosSame(appSummaryVoDb);
                       
                        odWorkQueueDto.IsModified = (!isMatch) ? Constants.YES : Constants.NO;
                        
                    }
                    else
                    {
                        odWorkQueueDto.IsModified = Constants.NO;
                    }

                }
                else
                {
                    odWorkQueueDto.IsModified = Constants.NO;
                }

                // An existing entry is rewritten through updateWorkQueue. A new entry is inserted
                // and only its after image is logged.
                if (odSupplementDto.QueueId > 0)
                {
                    updateWorkQueue(context, odWorkQueueDto);

                }
                else
                {
                    odowDaoFactory.getODWorkQueueDao().insertWorkQueue(odWorkQueueDto);  // Instering new Queue entry

                    transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_WORK_QUEUE, "I", "A",
                        GenServiceLayer.Util.TransLog.BLANK, odWorkQueueDto.getString());

                }

                #region MCS_WORK_QUEUE_REASONS

                //reasons
                string loginID = context.UserId;
                string ofcID = context.OfficeId;
                ODWorkQueueReasonService odWorkQueueReasonService = odowServiceLocator.getWorkQueueReasonService();
                // Every reason inserted in this call shares this ReasonUid, fetched for the queue
                // id. The reasons differ by ReasonSeqNbr counting from 1, so three reasons get
                // sequence numbers 1, 2 and 3. An empty list inserts nothing.
                int reasonUidPrimaryKey = odWorkQueueReasonService.GetMaxReasonSeq(odWorkQueueDto.QueueId);
                int reasonSequenceNumber = 1;

                foreach (McsWorkQueueReasonsDto mcsWorkQueueReasonsDto in mcsWorkQueueReasonsDtos)
                {
                    // The caller's reason DTOs are changed in place before each one is inserted.
                    mcsWorkQueueReasonsDto.QueueId = odWorkQueueDto.QueueId;
                    mcsWorkQueueReasonsDto.CreateTs = dueDate;
                    mcsWorkQueueReasonsDto.CreateUserid = loginID;
                    mcsWorkQueueReasonsDto.LastUpdTs = dueDate;
                    mcsWorkQueueReasonsDto.LastUpdUserid = loginID;
                    mcsWorkQueueReasonsDto.OfficeId = ofcID;


                    mcsWorkQueueReasonsDto.ReasonUid = reasonUidPrimaryKey;
                    mcsWorkQueueReasonsDto.ReasonSeqNbr = reasonSequenceNumber++;
                    odWorkQueueReasonService.insertMcsWorkQueueReasonsDtos(context, mcsWorkQueueReasonsDto);

                }

                #endregion

                //MCS_WORK_QUEUE_ASSIGN
                if (odSupplementDto.QueueId <=0)
                {
                    // New queue path: an assignment row is created with status P, a blank user and
                    // the entry's service location. The supplement is then stamped with the queue
                    // id, so the next call takes the reuse path.
                    McsWorkQueueAssignDto mcsWorkQueueAssignDto = new McsWorkQueueAssignDto();
                    mcsWorkQueueAssignDto.setQueueId(odWorkQueueDto.QueueId);

                    int assignIdGenerated = odowDaoFactory.getMcsWorkQueueAssignDao().getMaxAssignId();
                    mcsWorkQueueAssignDto.setAssignId(assignIdGenerated);

                    // The group is set only when the workflow returns exactly one group. Otherwise
                    // the group stays unset and reviewerName keeps its incoming value.
                    if (doAssignmentService.Count == 1)
                    {
                        reviewerName = doAssignmentService[0];
                        mcsWorkQueueAssignDto.setAssigntoGroup(reviewerName);
                    }

                    mcsWorkQueueAssignDto.setAssigntoUser(" ");
                    mcsWorkQueueAssignDto.setSrvcLocId(odWorkQueueDto.ServiceLocationId);
                    mcsWorkQueueAssignDto.setStatus("P");
                    mcsWorkQueueAssignDto.setCommentNbr(0);
                    mcsWorkQueueAssignDto.setApprovalOrder(0);
                   

                    mcsWorkQueueAssignDto.setLastUpdTs((DateTime)dueDate);
                    mcsWorkQueueAssignDto.setLastUpdUserId(context.getUserId());
                    mcsWorkQueueAssignDto.setCreateUserId(context.getUserId());
                    mcsWorkQueueAssignDto.setCreateTS((DateTime)dueDate);
                    mcsWorkQueueAssignDto.setOfficeId(context.OfficeId);


                    odowServiceLocator.getMcsWorkQueueAssignService().insertinMcsWorkQueueAssign(context, mcsWorkQueueAssignDto);

                    //Update qId in MCS_PERMIT_ODOW_SUPPLEMENT
                    transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "B",
                    GenServiceLayer.Util.TransLog.BLANK, odSupplementDto.getString());

                    // The clone carries the new queue id, so the loaded supplement stays intact as
                    // the before image already logged.
                    ODSupplementDto odSupplementDtoNew = (ODSupplementDto)(AppUtil.MakeClone(odSupplementDto, typeof(ODSupplementDto)));

                    odSupplementDtoNew.setQueueId(odWorkQueueDto.QueueId);
                    odSupplementDtoNew.setLastUpdTs(dueDate);
                    odSupplementDtoNew.setLastUpdUserId(context.getUserId().ToUpper());

                    odowDaoFactory.getODSupplementDao().updateQIdinSupplementDto(odSupplementDtoNew);

                    transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "A",
                     GenServiceLayer.Util.TransLog.BLANK, odSupplementDtoNew.getString());

                }
                else
                {
                    //Update the Logic to fetch the primary WorkQueue entry and update the group 
                    McsWorkQueueAssignDto mcsWorkQueueAssignDto = odowDaoFactory.getMcsWorkQueueAssignDao().getPrimaryWorkQueueAssignDto(odWorkQueueDto.QueueId);

                    // Existing queue path: the primary assignment row is reloaded and its group is
                    // refreshed under the same one-group rule. Only the update stamp and office
                    // are changed besides the group.
                    if (doAssignmentService.Count == 1)
                    {
                        reviewerName = doAssignmentService[0];
                        mcsWorkQueueAssignDto.setAssigntoGroup(reviewerName);
                    }
                    mcsWorkQueueAssignDto.setLastUpdTs(dueDate);
                    mcsWorkQueueAssignDto.setLastUpdUserId(context.UserId);                   
                    mcsWorkQueueAssignDto.setOfficeId(context.OfficeId);
                    odowServiceLocator.getMcsWorkQueueAssignService().updateWorkQueueAssign(mcsWorkQueueAssignDto);

                }


                // The before image comes from odPermitDtoNew, which no step above has modified.
                transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, "U", "B",
                    GenServiceLayer.Util.TransLog.BLANK, odPermitDtoNew.getString());
                //Update MCS_PERMIT_ODOW
                odPermitDtoOld.AppStatusDate = DateTime.Now;
                // Each DateTime.Now call is separate, so AppStatusDate can differ slightly from
                // dueDate and between the two DTOs.
                odPermitDtoCurrent.AppStatusDate = DateTime.Now;

                
                odPermitDtoOld.setLastUpdTs(dueDate);
                odPermitDtoOld.setLastUpdUserId(context.getUserId().ToUpper());
                // The key columns come from the clone, which was copied from the row loaded with
                // context keys.
                odowDaoFactory.getPermitDao().UpdateForWorkflow(odPermitDtoOld.AccountNbr, odPermitDtoOld.PermitCD, odPermitDtoOld.PermitCCYY,
                                                    odPermitDtoOld.SeqNbr, odPermitDtoOld, odPermitDtoOld.PermitMm);


                // After the after image is logged, history is written by comparing the untouched
                // load with the saved clone.
                transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, "U", "A",
                    GenServiceLayer.Util.TransLog.BLANK,odPermitDtoOld.getString());


                //MCS_PERMIT_HIST We are inseting the history 
                odowServiceLocator.getPermitService().insertPermitHistIfChanged(odPermitDtoNew, odPermitDtoOld, GenServiceLayer.Util.TransLog.BLANK, context);

                //MCS_QUEUE_NOTIFICATION
                ODQueueNotificationDto newQNotificationDTO = new ODQueueNotificationDto();
                // The value from GetMaxNotificationId is used directly as the notification id.
                int notificationId = odowDaoFactory.getODQueueNotificationDao().GetMaxNotificationId();
                newQNotificationDTO.setNotificationId(notificationId);
                newQNotificationDTO.setQueueId(odWorkQueueDto.QueueId);
                newQNotificationDTO.setUserId(context.UserId.ToUpper().Trim());
                newQNotificationDTO.setUserName(context.UserName.ToUpper().Trim());
                newQNotificationDTO.setNotificationType("E-Email");
                newQNotificationDTO.setNotificationDate(dueDate);
                newQNotificationDTO.setAlertNotificationRec("Y");

                // The e-mail comes from the first role of the first workflow group. Both lists
                // must be non-empty here, or the indexing throws and the whole transaction rolls
                // back.
                List<WorkGroup> retWGrouplist =  permitWorkFlowEditMatrix.permitApprovalRoles(doAssignmentService[0]);
                reviewerEmailId = retWGrouplist[0].EmailId.Trim();

                newQNotificationDTO.setEmailID(reviewerEmailId);

                newQNotificationDTO.WorkStationId = context.WorkstationId;
                newQNotificationDTO.CreateTS = dueDate;
                newQNotificationDTO.LastUpdTs = dueDate;
                newQNotificationDTO.CreateUserId = context.UserId.ToUpper().Trim();
                newQNotificationDTO.setLastUpdUserId(context.getUserId().ToUpper());
                newQNotificationDTO.setOfficeId(context.OfficeId);

                odowServiceLocator.getODQueueNotifService().insertQueueNotification(context, newQNotificationDTO);

                // Complete is reached only when every step above succeeded. Any earlier exception
                // skips it, and disposing the scope undoes the writes.
                tranScope.Complete();
                ret = true;
                }

            }
            catch (Exception ex)
            {

                logger.fatal("Exception in ODWorkQueueServiceImpl.insertinMcsWorkQueue():" + ex);
                // The original exception is kept as the inner exception, and its message is
                // appended to the method name.
                throw new BusinessException("Exception in ODWorkQueueServiceImpl.insertinMcsWorkQueue()" + ex.Message, ex);
            }

            logger.debug("Ending ODWorkQueueServiceImpl.insertinMcsWorkQueue()");
            // Only true can reach this line, because every failure leaves the method by throwing.
            return ret;
        }
    }
}
