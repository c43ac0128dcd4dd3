/*
 * Serves document lookups and updates for permits, mostly by forwarding to the general document
 * service from GenServiceFactory, and keeps a permit's set of Billing document links in step with
 * an edited list. The lookups differ only in where their filter values come from: fixed defaults,
 * the session context, or the caller's own arguments. insertUpdateDeleteDocuments is the one
 * method with logic of its own. Inside a single transaction it compares stored and incoming links
 * by DocType, deletes, inserts or updates documents and their link rows to match, and records each
 * change in the trans log. Failures are logged as fatal and rethrown as BusinessException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using GenServiceLayer.service;
using GenServiceLayer.service.Impl;
using GenServiceLayer.Util;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Util;
using GenUtil.Util.OO;

using GenDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class McsDocumentServiceImpl : McsDocumentService
    {
        /// <summary>
        /// Read once when the instance is built, then used by updateMcsDocumentDto for its audit
        /// stamps and by most catch blocks for the logged data. If the settings later hand out a
        /// different session object, this instance keeps the one it read.
        /// </summary>
        SessionContext context = ODOWSettings.SessionContext;
        private static AppLogger logger = new AppLogger(typeof(McsDocumentServiceImpl));

        /// <summary>
        /// Method to get mcsDocumentRelCparsDtoList
        /// </summary>
        public List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoListByAccountNbr(int accountNbr)
        {
            logger.debug("Entering in McsDocumentServiceImpl.getMcsDocumentRelCparsDtoListByAccountNbr()");
            List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList = new List<McsDocumentRelCparsDto>();
            // Every filter except the account number is passed as zero or an empty string; how the
            // document service treats those defaults is decided there, not here.
            short year=0; 
            string permitCd = "";
            int SeqNbr=0; 
            int suppNbr=0;
            string permitNo = "";
            short permitMm = 0;
            string moduleName = "";

            try
            {
                mcsDocumentRelCparsDtoList = GenServiceFactory.getDocumentService().getMcsDocumentRelCparsDtoList(accountNbr, year, permitCd,SeqNbr,suppNbr,permitNo,permitMm, moduleName);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching McsDocumentServiceImpl .getMcsDocumentRelCparsDtoListByAccountNbr -Data[" + StringUtil.InvokeMethods(context) + "]" + e.Message, e);
                throw new BusinessException("Exception while McsDocumentServiceImpl .getMcsDocumentRelCparsDtoListByAccountNbr from database." + e.Message, e);
            }
            logger.debug("Ending McsDocumentServiceImpl.getMcsDocumentRelCparsDtoListByAccountNbr()");
            return mcsDocumentRelCparsDtoList;
        }

        /// <summary>
        /// Method to get mcsDocumentRelCparsDtoList for given context with module name
        /// </summary>
        public List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoList(SessionContext context, string moduleName)
        {
            logger.debug("Entering in McsDocumentServiceImpl.getMcsDocumentRelCparsDtoList()");
            List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList = new List<McsDocumentRelCparsDto>();
            // All permit keys come from the context argument, which hides the context field inside
            // this method, so the lookup uses the caller's session rather than the one captured at
            // construction.
            int accountNbr = context.PermitAccountNo;
            short year = context.PermitCcYy;
            string permitCd = context.PermitCd;
            int SeqNbr = context.PermitSupSeqNo;
            int suppNbr = context.getSupplementNbr();
            string permitNo = context.getPermitNo();
            short permitMm = context.PermitMm;            

            try
            {
                // The permit-number slot receives string.Empty, so account, year, code, sequence,
                // supplement, month and module are the values sent to narrow the lookup.
                mcsDocumentRelCparsDtoList = GenServiceFactory.getDocumentService().getMcsDocumentRelCparsDtoList(accountNbr, year, permitCd, SeqNbr, suppNbr, string.Empty, permitMm, moduleName);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching McsDocumentServiceImpl .getMcsDocumentRelCparsDtoList -Data[" + StringUtil.InvokeMethods(context) + "]" + e.Message, e);
                throw new BusinessException("Exception while McsDocumentServiceImpl .getMcsDocumentRelCparsDtoList from database." + e.Message, e);
            }
            logger.debug("Ending McsDocumentServiceImpl.getMcsDocumentRelCparsDtoList()");
            return mcsDocumentRelCparsDtoList;
        }

        /// <summary>
        /// Method to get mcsDocumentRelCparsDtoList for account
        /// </summary>
        public List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoListForAccount(int accountNbr, string moduleName)
        {
            logger.debug("Entering in McsDocumentServiceImpl.getMcsDocumentRelCparsDtoListForAccount()");
            List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList = new List<McsDocumentRelCparsDto>();             
            try
            {
                // Account-wide lookup for one module; no permit-specific key is sent.
                mcsDocumentRelCparsDtoList = GenServiceFactory.getDocumentService().getMcsDocumentRelCparsDtoListForAccount(accountNbr, moduleName);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching McsDocumentServiceImpl .getMcsDocumentRelCparsDtoListForAccount -Data[" + StringUtil.InvokeMethods(context) + "]" + e.Message, e);
                throw new BusinessException("Exception while McsDocumentServiceImpl .getMcsDocumentRelCparsDtoListForAccount from database." + e.Message, e);
            }
            logger.debug("Ending McsDocumentServiceImpl.getMcsDocumentRelCparsDtoListForAccount()");
            return mcsDocumentRelCparsDtoList;
        }

        /// <summary>
        /// Method to get mcsDocumentDto by docNbr
        /// </summary>
        /// <returns>mcsDocumentDto</returns>
        public McsDocumentDto getMcsDocumentDto(int docNbr)
        {
            logger.debug("Entering in McsDocumentServiceImpl.getMcsDocumentDto()");
            Dictionary<string, Object> context = new Dictionary<string, object>();
            context.Add("docNbr", docNbr);
            // The placeholder is replaced by the document service's result, which is returned
            // unchanged, null included.
            McsDocumentDto mcsDocumentDto = new McsDocumentDto();
            try
            {
                mcsDocumentDto = GenServiceFactory.getDocumentService().getMcsDocumentDto(docNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching McsDocumentServiceImpl .getMcsDocumentDto -Data[" + StringUtil.GiveStringOfParas(context) + "]" + e.Message, e);
                throw new BusinessException("Exception while McsDocumentServiceImpl .getMcsDocumentDto from database." + e.Message, e);
            }
            logger.debug("Ending McsDocumentServiceImpl.getMcsDocumentDto()");
            return mcsDocumentDto;
        }

        /// <summary>
        /// Method to update mcsDocumentDto
        /// </summary>
        public void updateMcsDocumentDto(McsDocumentDto mcsDocumentDto)
        {
            logger.debug("Entering in McsDocumentServiceImpl.updateMcsDocumentDto()");            
            try
            {
                // Audit fields are overwritten on the caller's dto before the DAO update, using
                // the user and workstation from the session held in the field.
                mcsDocumentDto.LastUpdTs = System.DateTime.Now;
                mcsDocumentDto.LastUpdUserid = context.getUserId();
                mcsDocumentDto.WorkStationId = context.WorkstationId;

                // The write goes to the document DAO directly rather than through the general
                // document service used by the lookups.
                GenDaoFactory.getMcsDocumentDao().updateMcsDocumentDto(mcsDocumentDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching McsDocumentServiceImpl .updateMcsDocumentDto -Data[" + StringUtil.InvokeMethods(mcsDocumentDto) + "]" + e.Message, e);
                throw new BusinessException("Exception while McsDocumentServiceImpl .updateMcsDocumentDto from database." + e.Message, e);
            }
            logger.debug("Ending McsDocumentServiceImpl.updateMcsDocumentDto()");
        }

        /// <summary>
        /// Method to get mcsDocumentRelCparsDtoList
        /// </summary>
        /// <returns>mcsDocumentRelCparsDtoList</returns>
        public List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoList(int accountNbr, short year, string permitCd, int seqNbr, int suppNbr, string permitNo, short permitMm, string moduleName)
        {
            logger.debug("Entering in McsDocumentServiceImpl.getMcsDocumentRelCparsDtoList()");           
            List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList = new List<McsDocumentRelCparsDto>();
            try
            {
                // Passes all eight arguments through unchanged; the overloads above fill some of
                // these same slots from defaults or from the session.
                mcsDocumentRelCparsDtoList = GenServiceFactory.getDocumentService().getMcsDocumentRelCparsDtoList(accountNbr, year, permitCd, seqNbr, suppNbr, permitNo, permitMm, moduleName);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching McsDocumentServiceImpl .getMcsDocumentRelCparsDtoList -Data[" + StringUtil.InvokeMethods(context) + "]" + e.Message, e);
                throw new BusinessException("Exception while McsDocumentServiceImpl .getMcsDocumentRelCparsDtoList from database." + e.Message, e);
            }
            logger.debug("Ending McsDocumentServiceImpl.getMcsDocumentRelCparsDtoList()");
            return mcsDocumentRelCparsDtoList;
        }

        /// <summary>
        /// Method to insert/update/delete mcsDocumentDto
        /// </summary>
        public void insertUpdateDeleteDocuments(List<McsDocumentDto> mcsDocDtoList, List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList, SessionContext Context, string programGrpInd)
        {
            logger.debug("Entering in McsDocumentServiceImpl.insertUpdateDeleteDocuments()");
            TransLog transLog = new TransLog();
            TransactionOptions txnOption = new TransactionOptions();
            // ReadCommitted isolation and a four-minute timeout (TimeSpan(0, 4, 0)) apply to all
            // the deletes, inserts, updates and trans-log rows below, which commit or roll back
            // together.
            txnOption.IsolationLevel = IsolationLevel.ReadCommitted;
            txnOption.Timeout = new TimeSpan(0, 4, 0);
            try
            {
                // Required joins an ambient transaction if one exists and otherwise starts one. If
                // any step throws, the scope is disposed without Complete and the enlisted work is
                // rolled back.
                using (TransactionScope txns = new TransactionScope(TransactionScopeOption.Required, txnOption))
                {
                    string moduleName = "Billing";
                    // Loads the stored Billing links for the permit named by the Context argument
                    // through the service locator. This list is the baseline for both passes below
                    // and is not reloaded after the deletes.
                    var mcsDocumentRelCparsDtoListDB = odowServiceLocator.getMcsDocumentService().getMcsDocumentRelCparsDtoList(Context, moduleName);
                    foreach (var mcsDocumentRelCparsDto in mcsDocumentRelCparsDtoListDB)
                    {
                        // First pass: a stored link whose DocType is absent from the incoming
                        // links is dropped together with its document. Example: stored DocTypes
                        // {A, B} and incoming {B, C} delete A here; the second pass then updates B
                        // and inserts C.
                        if(!mcsDocumentRelCparsDtoList.Select( a => a.DocType).ToList().Contains(mcsDocumentRelCparsDto.DocType))
                        {
                            McsDocumentDto mcsDocumentDto = new McsDocumentDto();
                            // The document is read before anything is deleted so that its current
                            // text can still be written to the trans log.
                            mcsDocumentDto = GenServiceFactory.getDocumentService().getMcsDocumentDto(mcsDocumentRelCparsDto.DocNbr);

                            // The link row is removed before the document it points to, and each
                            // removal is preceded by a trans-log entry holding the stored row's
                            // text.
                            transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_DOCUMENT_REL_CPARS, "D", "B", programGrpInd, mcsDocumentRelCparsDto.getString());                            
                            GenDaoFactory.getMcsDocumentRelCparsDao().deleteMcsDocumentRelCparsDto(mcsDocumentRelCparsDto.DocNbr);
                        
                            transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_DOCUMENT, "D", "B", programGrpInd, mcsDocumentDto.getString());                          
                            GenServiceFactory.getDocumentService().deleteMcsDocumentDto(mcsDocumentRelCparsDto.DocNbr);
                        }
                    }

                    // The second pass walks the incoming documents by index and treats
                    // mcsDocumentRelCparsDtoList[i] as the link for mcsDocDtoList[i]. The two
                    // lists must therefore be paired by position, and the link list must be at
                    // least as long as the document list.
                    for (int i = 0; i < mcsDocDtoList.Count; i++)
                    {  
                        // A DocType not found among the stored links means a new document: the
                        // document is inserted first, then its link.
                        if (!mcsDocumentRelCparsDtoListDB.Select(a => a.DocType).ToList().Contains(mcsDocumentRelCparsDtoList[i].DocType))
                        {
                            // Audit fields here come from the Context argument, not from the
                            // context field.
                            mcsDocDtoList[i].LastUpdTs = System.DateTime.Now;
                            mcsDocDtoList[i].LastUpdUserid = Context.UserId;
                            mcsDocDtoList[i].OfficeId = Context.OfficeId;
                            mcsDocDtoList[i].WorkStationId = Context.WorkstationId;

                            GenServiceFactory.getDocumentService().insertMcsDocumentDto(mcsDocDtoList[i]);                             
                            transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_DOCUMENT, "I", "A", programGrpInd, mcsDocDtoList[i].getString());

                            mcsDocumentRelCparsDtoList[i].LastUpdTs = System.DateTime.Now;
                            mcsDocumentRelCparsDtoList[i].LastUpdUserid = Context.UserId;
                            mcsDocumentRelCparsDtoList[i].OfficeId = Context.OfficeId;
                            // The link takes its DocNbr from the document after
                            // insertMcsDocumentDto has run, which is why the link is written only
                            // after the document and points at the number the document carries
                            // then.
                            mcsDocumentRelCparsDtoList[i].DocNbr = mcsDocDtoList[i].DocNbr;

                            GenDaoFactory.getMcsDocumentRelCparsDao().insertMcsDocumentRelCparsDto(mcsDocumentRelCparsDtoList[i]);  
                            transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_DOCUMENT_REL_CPARS, "I", "A", programGrpInd, mcsDocumentRelCparsDtoList[i].getString());
                        }
                        else
                        {
                            McsDocumentRelCparsDto DBmcsDocumentRelCparsDto = new McsDocumentRelCparsDto();
                            // Finds the stored link for this DocType that also matches the
                            // session's account, permit code, year, sequence and supplement; its
                            // DocNbr identifies the stored document to update.
                            DBmcsDocumentRelCparsDto = mcsDocumentRelCparsDtoListDB.Find(a => a.AccountNbr == Context.PermitAccountNo && a.PermitCd == Context.PermitCd && a.PermitCcyy == Context.PermitCcYy && a.SeqNbr == Context.PermitSupSeqNo && a.SupNbr == Context.SupplementNbr && a.DocType == mcsDocumentRelCparsDtoList[i].DocType);

                            McsDocumentDto DBmcsDocumentDto = new McsDocumentDto();
                            DBmcsDocumentDto = GenServiceFactory.getDocumentService().getMcsDocumentDto(DBmcsDocumentRelCparsDto.DocNbr);

                            // The stored document's text is logged before the update, and the
                            // incoming text after it.
                            transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_DOCUMENT, "U", "B", programGrpInd, DBmcsDocumentDto.getString());                            
                            // Copying the stored DocNbr onto the incoming dto makes the update
                            // target the existing document rather than a new number.
                            mcsDocDtoList[i].DocNbr = DBmcsDocumentDto.DocNbr;
                            mcsDocDtoList[i].LastUpdTs = System.DateTime.Now;
                            mcsDocDtoList[i].LastUpdUserid = Context.UserId;
                            mcsDocDtoList[i].OfficeId = Context.OfficeId;
                            mcsDocDtoList[i].WorkStationId = Context.WorkstationId;
                            GenServiceFactory.getDocumentService().updateMcsDocumentDto(mcsDocDtoList[i]);
                            transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_DOCUMENT, "U", "A", programGrpInd, mcsDocDtoList[i].getString());

                            transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_DOCUMENT_REL_CPARS, "U", "B", programGrpInd, DBmcsDocumentRelCparsDto.getString());                          
                            mcsDocumentRelCparsDtoList[i].LastUpdTs = System.DateTime.Now;
                            mcsDocumentRelCparsDtoList[i].LastUpdUserid = Context.UserId;
                            mcsDocumentRelCparsDtoList[i].OfficeId = Context.OfficeId;
                            // The link keeps pointing at the same DocNbr, which is now also set on
                            // the incoming link before its update.
                            mcsDocumentRelCparsDtoList[i].DocNbr = mcsDocDtoList[i].DocNbr;
                            GenDaoFactory.getMcsDocumentRelCparsDao().updateMcsDocumentRelCparsDto(mcsDocumentRelCparsDtoList[i]);
                            transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_DOCUMENT_REL_CPARS, "U", "A", programGrpInd, mcsDocumentRelCparsDtoList[i].getString());
                        }
                    }
                    // Reached only when both passes finish without an exception, so the whole set
                    // of changes commits only then.
                    txns.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching McsDocumentServiceImpl .insertUpdateDeleteDocuments -Data[" + StringUtil.InvokeMethods(context) + "]" + e.Message, e);
                throw new BusinessException("Exception while McsDocumentServiceImpl .insertUpdateDeleteDocuments from database." + e.Message, e);
            }
            logger.debug("Ending in McsDocumentServiceImpl.insertUpdateDeleteDocuments()");
        }
    }
}
