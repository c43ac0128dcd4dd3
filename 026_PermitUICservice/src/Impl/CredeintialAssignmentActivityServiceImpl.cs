/*
 * Loads credential-assignment rows for one or more request numbers and saves edited rows back, as
 * a WCF service. The read path splits the separator-joined request string into integers and passes
 * them to the DAO. It then enriches each returned row in place: the supplement status code becomes
 * its code-table description, and a permit type and display permit number are filled in. The
 * update path writes every row inside one transaction, so the rows are saved together or not at
 * all. Both paths log failures and rethrow them as BusinessException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;

using GenUtil.Dto.OO;

using GenUtil.Util.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenServiceLayer.Util;
using System.Transactions;
using PermitDataLayer.Dao;
using GenUtil;
using PermitServiceLayer.Util;
using GenServiceLayer.service;


namespace PermitUIC.service.Impl
{
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class CredeintialAssignmentActivityServiceImpl : ICredeintialAssignmentActivityService
    {

        private AppLogger logger = new AppLogger(typeof(PostPaymentActivityServiceImpl));



        public List<McsOoCredAssignDtoVo> getMcsOoCredAssignDtoVosByRequestNbr(string RequestNbr, bool fromRePrint, PostpaymentActivityRequest request)
        {
            logger.debug("Entering CredeintialAssignmentActivityServiceImpl.getMcsOoCredAssignDtoVosByPermit()");
            // Writes the caller's language preference into the static UtilSettings session
            // context, so this value is shared state rather than local to the call.
            GenUtil.Util.UtilSettings.SessionContext.UserLanguagePref = request.UserLangPref;
            // Used only to print the input in the fatal log message.
            Dictionary<string, Object> methodInputParams = new Dictionary<string, Object>();
            methodInputParams.Add("RequestNbr", RequestNbr);
            List<McsOoCredAssignDtoVo> result = null;
            string[] requestNrSplit = null;
            List<int> requestnbrs = new List<int>();
            char[] separators = new char[] { ODOWConstants.CmndStrSep };
            string str = ODOWConstants.CmndStrSep.ToString();
            int i = 0;




            try
            {
                // With separator S, "101S102" yields 101 and 102. An empty or non-numeric piece
                // makes Convert.ToInt32 throw, and the whole call then fails with
                // BusinessException.
                requestNrSplit = RequestNbr.Split(separators);
                foreach (string a in requestNrSplit)
                {
                    i = Convert.ToInt32(a);

                    requestnbrs.Add(i);
                }
                result = PermitDataLayer.Dao.odowDaoFactory.getMcsOoCredAssignDao().getMcsOoCredAssignDtoVosByRequestNbr(requestnbrs.ToArray(), fromRePrint);

                // An empty list is returned unchanged, with no enrichment.
                if (result.Count > 0)
                {
                    foreach (var col in result)

                    {
                        var prmcategory = PermitServiceUtil.getPermitCategory(col.PermitCd);

                        GenUtil.Dto.CodeTableDto codetable = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("SUPPSTS", col.SupStatInd);
                        // Overwrites the status code with its description taken from the "SUPPSTS"
                        // code table.
                        col.SupStatInd = codetable.TableE.Trim();
                        // The dictionary indexer throws for a permit code it does not hold, which
                        // fails the whole request.
                        col.PermitType = PermitServiceUtil.PermitCDWoCode[col.PermitCd.Trim().ToUpper()];
                        // Defaults the display number to the permit's own number. Only the case
                        // below changes it.
                        col.TempPermitNbr = col.PermitNbr;
                        // Ranges apply only to certificate rows of doc type "RPT" whose permit
                        // code is not listed in the SingleTripBatchCertificates setting, and never
                        // on a reprint.
                        if (prmcategory == ODOWConstants.PermitCategory.CERTIFICATE && col.DocType=="RPT" 
                            && !ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(col.PermitCd)
                            && !fromRePrint)
                        {
                            // Appends the number from the last row in the list sharing this row's
                            // DocRefNbr1. For rows 5 and 7 sharing a reference, row 5 shows "5 -
                            // 7" and row 7, being the last match, shows "7 - 7".
                            col.TempPermitNbr = col.PermitNbr + " - " + result.Where(a => a.DocRefNbr1 == col.DocRefNbr1).LastOrDefault().PermitNbr;
                        }
                    }
                   



                }


            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching CredeintialAssignmentActivityServiceImpl.getMcsOoCredAssignDtoVosByPermit() -Data[" + (StringUtil.GiveStringOfParas(methodInputParams)) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while inserting CredeintialAssignmentActivityServiceImpl.getMcsOoCredAssignDtoVosByPermit() to database." + ex.GetBaseException(), ex);

            }

            logger.debug("Exiting CredeintialAssignmentActivityServiceImpl.getMcsOoCredAssignDtoVosByPermit()");

            return result;
        }

        /// <summary>
        /// Each DTO goes through the DAO update in list order. An empty list commits an empty
        /// transaction.
        /// </summary>
        public void updateMcsOoCredAssignDtoVos(List<McsOoCredAssignDtoVo> mcsOoCredAssignDtoVos)
        {
            logger.debug("Entering CredeintialAssignmentActivityServiceImpl.updateMcsOoCredAssignDto()");
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            // TransactionTimeout from settings is read as minutes.
            transactionOptions.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            TransLog transLog = new TransLog();

            try
            {
                // Required joins a transaction already active on the caller's side, or starts a
                // new one.
                using (TransactionScope scope = new TransactionScope(
              TransactionScopeOption.Required, transactionOptions))
                {
                    foreach (var d in mcsOoCredAssignDtoVos)

                    {
                        PermitDataLayer.Dao.odowDaoFactory.getMcsOoCredAssignDao().updateMcsOoCredAssignDto(d);
                    }
                    // Complete is reached only if every update succeeded. An exception skips it,
                    // so disposing the scope rolls all updates back.
                    scope.Complete();
                }
            }
            catch (Exception ex)

            {
                logger.fatal("Exception while fetching CredeintialAssignmentActivityServiceImpl.updateMcsOoCredAssignDto() -" + ex.Message, ex);
                throw new BusinessException("Exception while inserting CredeintialAssignmentActivityServiceImpl.updateMcsOoCredAssignDto() to database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting CredeintialAssignmentActivityServiceImpl.updateMcsOoCredAssignDto()");
        }


    }
}
