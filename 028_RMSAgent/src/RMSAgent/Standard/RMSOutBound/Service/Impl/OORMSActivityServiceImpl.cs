/*
 * Wraps the generated OORMSActivity proxy so that callers only see the application's own DTO
 * types. Each method calls getNewClient, waits on the proxy's async call, then passes the reply to
 * convertToCore on a newly created empty proxy-type instance. List results are then copied into a
 * new List. The only field is the logger, so the methods share no call state and need no
 * particular call order. The admin fee converter in RMSServiceImpl chains several of these calls:
 * category, then load, axle weights, route and, for holds, the previous supplement.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.OO.Vo;
using Utility.Standard.Dto.Routing;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace RMSAgent.Standard.RMSOutBound.Service.Impl
{
    /// <summary>
    /// Client for the permit RMS activity WCF service at the EndpointAddresses:RmsService setting.
    /// Every method opens a fresh client, makes one blocking call, converts the reply into the
    /// application's own records and closes the client; failures are logged and rethrown as a new
    /// Exception that keeps the original as InnerException.
    /// </summary>
    public class OORMSActivityServiceImpl : OORMSActivityService
    {
        /// <summary>
        /// This logger is the only field, and every method uses it for its entry, exit and failure
        /// lines.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(OORMSActivityServiceImpl));

        /// <summary>
        /// Builds a new client for each call, using the BasicHttpBinding_RMSService configuration
        /// and the address read from AppSettings.EndPointAEndpointAddress_RmsService. No client is
        /// reused.
        /// </summary>
        private OORMSActivity.RMSServiceClient getNewClient()
        {
            return new OORMSActivity.RMSServiceClient(OORMSActivity.RMSServiceClient.EndpointConfiguration.BasicHttpBinding_RMSService,
                AppSettings.EndPointAEndpointAddress_RmsService);
        }

        public ODSupplementDto getSupplemetDetailsByInvoiceNbr(int InvoiceNbr)
        {
            logger.debug("Entering OORMSActivityServiceImpl.getSupplemetDetailsByInvoiceNbr()");
            ODSupplementDto data = null;
            OORMSActivity.RMSServiceClient client = null;
            try
            {
                client = getNewClient();
                // Result blocks the calling thread until the reply arrives. A failed task surfaces
                // as an AggregateException that wraps the service error, and the catch below
                // receives that wrapper.
                data = new OORMSActivity.ODSupplementDto().convertToCore(client.getSupplemetDetailsByInvoiceNbrAsync(InvoiceNbr).Result);
            }
            catch (Exception ex)
            {
                // Concatenating ex calls its ToString, so the log keeps the stack trace and inner
                // exceptions, while the rethrown message carries only ex.Message.
                logger.fatal("Exception in OORMSActivityServiceImpl.getSupplemetDetailsByInvoiceNbr():" + ex);
                throw new Exception("Exception in OORMSActivityServiceImpl.getSupplemetDetailsByInvoiceNbr():" + ex.Message, ex);
            }
            finally
            {
                // The client is closed on success and on failure. A client whose creation threw
                // stays null and is skipped.
                if (client != null) client.Close();
            }
            // The exit line is logged only on success, because the catch always rethrows.
            logger.debug("Exiting OORMSActivityServiceImpl.getSupplemetDetailsByInvoiceNbr()");
            return data;
        }

        public List<ODSuppFeeDto> getSupplementFeeList(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            logger.debug("Entering OORMSActivityServiceImpl.getSupplementFeeList()");
            List<ODSuppFeeDto> data = null;
            OORMSActivity.RMSServiceClient client = null;
            try
            {
                client = getNewClient();
                // The new List copies the converted sequence. If the conversion gives null, the
                // List constructor throws ArgumentNullException, which the catch below logs and
                // wraps.
                data = new List<ODSuppFeeDto>(new OORMSActivity.ODSuppFeeDto().convertToCore(client.getSupplementFeeListAsync(accountNumber, permitCd, permitCcyy, seqNbr, supNbr, permitMm).Result));
            }
            catch (Exception ex)
            {
                // This catch takes every exception type, including conversion failures, not only
                // service faults.
                logger.fatal("Exception in OORMSActivityServiceImpl.getSupplementFeeList():" + ex);
                throw new Exception("Exception in OORMSActivityServiceImpl.getSupplementFeeList():" + ex.Message, ex);
            }
            finally
            {
                if (client != null) client.Close();
            }
            logger.debug("Exiting OORMSActivityServiceImpl.getSupplementFeeList()");
            return data;
        }

        public string getPermitCategoryByPermitCd(string PermitCd)
        {
            logger.debug("Entering OORMSActivityServiceImpl.getPermitCategoryByPermitCd()");
            string data = null;
            OORMSActivity.RMSServiceClient client = null;
            try
            {
                client = getNewClient();
                // The category text is returned without conversion. The admin fee converter
                // compares it exactly with values such as ANNUAL, PROJECT and SINGLE.
                data = client.getPermitCategoryByPermitCdAsync(PermitCd).Result;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OORMSActivityServiceImpl.getPermitCategoryByPermitCd():" + ex);
                throw new Exception("Exception in OORMSActivityServiceImpl.getPermitCategoryByPermitCd():" + ex.Message, ex);
            }
            finally
            {
                if (client != null) client.Close();
            }
            logger.debug("Exiting OORMSActivityServiceImpl.getPermitCategoryByPermitCd()");
            return data;
        }

        public McsPermitOdowLoadDimDto getMcsPermitOdowLoadDimDto(int LdUid)
        {
            logger.debug("Entering OORMSActivityServiceImpl.getMcsPermitOdowLoadDimDto()");
            McsPermitOdowLoadDimDto data = null;
            OORMSActivity.RMSServiceClient client = null;
            try
            {
                client = getNewClient();
                // The load dimension record is looked up by the load id. Its AxleUid is what
                // getMcsPermitAxleWgtDtos expects.
                data = new OORMSActivity.McsPermitOdowLoadDimDto().convertToCore(client.getMcsPermitOdowLoadDimDtoAsync(LdUid).Result);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OORMSActivityServiceImpl.getMcsPermitOdowLoadDimDto():" + ex);
                throw new Exception("Exception in OORMSActivityServiceImpl.getMcsPermitOdowLoadDimDto():" + ex.Message, ex);
            }
            finally
            {
                if (client != null) client.Close();
            }
            logger.debug("Exiting OORMSActivityServiceImpl.getMcsPermitOdowLoadDimDto()");
            return data;
        }

        public List<PermitLoadChartValDtoVo> getPermitLoadChartValDtoVoList(string basejurisdiction, string permitcode, int permitseqnbr, int loadchartuid, string LanguagePreference)
        {
            logger.debug("Entering OORMSActivityServiceImpl.getPermitLoadChartValDtoVoList()");
            List<PermitLoadChartValDtoVo> data = null;
            OORMSActivity.RMSServiceClient client = null;
            try
            {
                client = getNewClient();
                // All five arguments, including LanguagePreference, pass to the service unchanged
                // and in this order.
                data = new List<PermitLoadChartValDtoVo>(new OORMSActivity.PermitLoadChartValDtoVo().convertToCore(client.getPermitLoadChartValDtoVoListAsync(basejurisdiction, permitcode, permitseqnbr, loadchartuid, LanguagePreference).Result));
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OORMSActivityServiceImpl.getPermitLoadChartValDtoVoList():" + ex);
                throw new Exception("Exception in OORMSActivityServiceImpl.getPermitLoadChartValDtoVoList():" + ex.Message, ex);
            }
            finally
            {
                if (client != null) client.Close();
            }
            logger.debug("Exiting OORMSActivityServiceImpl.getPermitLoadChartValDtoVoList()");
            return data;
        }

        public List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid)
        {
            logger.debug("Entering OORMSActivityServiceImpl.getMcsPermitAxleWgtDtos()");
            List<PermitAxleWgtDtoVo> data = null;
            OORMSActivity.RMSServiceClient client = null;
            try
            {
                client = getNewClient();
                // The admin fee converter sums ReqWgtPerAxle over this list, so an empty reply
                // gives an empty list rather than null.
                data = new List<PermitAxleWgtDtoVo>(new OORMSActivity.PermitAxleWgtDtoVo().convertToCore(client.getMcsPermitAxleWgtDtosAsync(axleUid).Result));
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OORMSActivityServiceImpl.getMcsPermitAxleWgtDtos():" + ex);
                throw new Exception("Exception in OORMSActivityServiceImpl.getMcsPermitAxleWgtDtos():" + ex.Message, ex);
            }
            finally
            {
                if (client != null) client.Close();
            }
            logger.debug("Exiting OORMSActivityServiceImpl.getMcsPermitAxleWgtDtos()");
            return data;
        }

        public McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid)
        {
            logger.debug("Entering OORMSActivityServiceImpl.getMaxMcsPermitRouteDto()");
            McsPermitRouteDto data = null;
            OORMSActivity.RMSServiceClient client = null;
            try
            {
                client = getNewClient();
                // The converter reads TotalDist from this route and parses it as a decimal.
                data = new OORMSActivity.McsPermitRouteDto().convertToCore(client.getMaxMcsPermitRouteDtoAsync(routeUid).Result);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OORMSActivityServiceImpl.getMaxMcsPermitRouteDto():" + ex);
                throw new Exception("Exception in OORMSActivityServiceImpl.getMaxMcsPermitRouteDto():" + ex.Message, ex);
            }
            finally
            {
                if (client != null) client.Close();
            }
            logger.debug("Exiting OORMSActivityServiceImpl.getMaxMcsPermitRouteDto()");
            return data;
        }

        public ODSupplementDto getSupplement(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            logger.debug("Entering OORMSActivityServiceImpl.getSupplement()");
            ODSupplementDto data = null;
            OORMSActivity.RMSServiceClient client = null;
            try
            {
                client = getNewClient();
                // This takes the same six keys as getSupplementFeeList. For holds, the admin fee
                // converter calls it with SuppNbr - 1 to fetch the previous supplement.
                data = new OORMSActivity.ODSupplementDto().convertToCore(client.getSupplementAsync(accountNumber, permitCd, permitCcyy, seqNbr, supNbr, permitMm).Result);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OORMSActivityServiceImpl.getSupplement():" + ex);
                throw new Exception("Exception in OORMSActivityServiceImpl.getSupplement():" + ex.Message, ex);
            }
            finally
            {
                if (client != null) client.Close();
            }
            logger.debug("Exiting OORMSActivityServiceImpl.getSupplement()");
            return data;
        }
    }
}
