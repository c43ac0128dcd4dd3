/*
 * Wraps a WCF fuel tax service client behind the query service interface. Each service-backed
 * method creates a new client through getNewClient, blocks on the matching async operation with
 * .Result, and hands the client to the injected IAppUtil for closing in finally. Failures are
 * logged as fatal and rethrown in a new Exception that names the method and keeps the original as
 * the inner exception. doPostPayment is the exception: it logs and returns null. getFTAXFuelType
 * calls no service and only parses the invoice string passed to it.
 */
using FuelTaxProxy;
using GenOutbound.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace GenOutbound.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Holds no per-call state beyond the injected helper and the logger, so each public method is
    /// independent and can be called in any order.
    /// </summary>
    public class FTAXQueryService : IFTAXQueryService
    {
        /// <summary>
        /// Injected helper used only to close each service client in the finally blocks.
        /// </summary>
        private readonly IAppUtil appUtil;
        private AppLogger logger = new AppLogger(typeof(FTAXQueryService));

        public FTAXQueryService(IAppUtil appUtil)
        {
            this.appUtil = appUtil;
        }

        /// <summary>
        /// Chooses the IFuelTaxServiceLocal binding configuration, then replaces only its address
        /// with the configured fuel tax endpoint, so a new client with that address is built on
        /// every call.
        /// </summary>
        private FuelTaxServiceClient getNewClient()
        {
            FuelTaxServiceClient client = new FuelTaxServiceClient(FuelTaxServiceClient.EndpointConfiguration.IFuelTaxServiceLocal);
            client.Endpoint.Address = new EndpointAddress(AppSettings.EndPointAEndpointAddress_FuelTaxService);
            return client;
        }

        /// <param name="invoiceNo">Payment cart invoice no for a transaction</param>
        /// <returns> FT_TRANS_NBR table 
        /// PROG_AREA column to determine which program the transaction came from 
        /// If value = C : Commercial, P: PPVID, F: Fuel Tax, T: Trip Permit. U: TNC.
        /// </returns>
        public string ProgAreaFromInvoiceNo(int invoiceNo)
        {
            // As with most methods here, a failure is logged and rethrown, so callers can tell a
            // failed lookup from an empty program area.
            logger.debug("Entering FTAXServiceImpl.ProgAreaFromInvoiceNo()");
            // Stays empty only if the call succeeds without assigning it; on failure the method
            // throws instead of returning it.
            string progAreaRes = "";

            FuelTaxServiceClient client = null;
            try
            {
                client = getNewClient();
                // Blocking on .Result wraps service faults in an AggregateException, which the
                // catch below logs and rethrows.
                progAreaRes = client.ProgAreaFromInvoiceNoAsync(invoiceNo).Result;
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at FTAXServiceImpl.ProgAreaFromInvoiceNo()", exception);
                // The new message repeats the original message, and the original exception travels
                // as InnerException, so nothing from the service fault is lost.
                throw new Exception("Exception in FTAXServiceImpl.ProgAreaFromInvoiceNo():" + exception.Message, exception);
            }
            finally
            {
                // client is null here when getNewClient threw before assignment.
                appUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting FTAXServiceImpl.ProgAreaFromInvoiceNo()");
            return progAreaRes;
        }

        /// <param name="can">CAN</param>
        /// <param name="locNbr">Location Number</param>
        /// <returns>FtLocationDto</returns>
        public FtLocationDto getLocation(int can, int locNbr)
        {
            logger.debug("Entering in FTAXServiceImpl.getLocation()");
            // Returned as is, so a null DTO from the service reaches the caller unchanged.
            FtLocationDto ftLocations = null;
            FuelTaxServiceClient client = null;
            try
            {
                client = getNewClient();
                ftLocations = client.getFtLocationAsync(can, locNbr).Result;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching FTAXServiceImpl.getLocation() from database." + ex.Message, ex);
                throw new Exception("Exception in FTAXServiceImpl.getLocation():" + ex.Message, ex);
            }
            finally
            {
                appUtil.closeWebServiceClient(client);
            }
            logger.debug("Ending FTAXServiceImpl.getLocation()");
            return ftLocations;
        }

        /// <remarks>
        /// THIS IS LIKE A COMMON DO POST PAYMENT IMPLEMENTATION AS IT CAN BE USED BY ALL THE POST PAYMENT FOLDER IN HERE SINCE ONE OF THE PARAMETER WILL SPECIFY WHICH PROGRAM TO INVOKE
        /// </remarks>
        /// <param name="request">
        /// The request object with required data
        /// receiptNbr  Used for All
        /// paymentDate Used for All
        /// cartMap contain payment info 
        /// verifyProgInd  CPCA oe OTHR 
        /// progInd CPCA oe OTHR 
        ///  </param>
        /// <returns>PostPaymentActivityResponse</returns>
        public PostPaymentActivityResponse doPostPayment(PostpaymentActivityRequest request)
        {
            AppErrors errors = new AppErrors();
            logger.debug("Entering FTAXServiceImpl.doPostPayment()");
            PostPaymentActivityResponse postPaymentActivityResponse = null;
            FuelTaxServiceClient client = null;
            try
            {
                client = getNewClient();
                // The request passes through unchanged; any choice of which program's post-payment
                // logic runs is made on the service side, based on the request contents.
                postPaymentActivityResponse = client.doPostPaymentAsync(request).Result;
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in FTAXServiceImpl.doPostPayment():" + exception);
                // Unlike the other methods, the failure is not rethrown, so
                // postPaymentActivityResponse is still null and the method returns null; callers
                // have to check for null to detect a failed call.
                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1314, new string[] { exception.Message }));
            }
            finally
            {
                appUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting FTAXServiceImpl.doPostPayment()");
            return postPaymentActivityResponse;
        }

        /// <param name="invoiceNbrs">array of invoice numbers</param>
        /// <returns>FtTaxReturnDto[]</returns>
        public FtTaxReturnDto[] GetTaxReturnDtosForInvoiceNbrs(int[] invoiceNbrs)
        {
            logger.debug("Entering FTAXServiceImpl.GetTaxReturnDtosForInvoiceNbrs()");
            AppErrors errors = new AppErrors();
            FtTaxReturnDto[] ftTaxReturnList = null;
            FuelTaxServiceClient client = null;
            try
            {
                client = getNewClient();
                // ToArray turns the service result into a new array; a null result makes ToArray
                // throw ArgumentNullException, which the catch wraps like any service fault.
                ftTaxReturnList = client.GetTaxReturnDtosForInvoiceNbrsAsync(invoiceNbrs).Result.ToArray();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in FTAXServiceImpl.GetTaxReturnDtosForInvoiceNbrs():" + exception);
                throw new Exception("Exception in FTAXServiceImpl.GetTaxReturnDtosForInvoiceNbrs():" + exception.Message, exception);
            }
            finally
            {
                appUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting FTAXServiceImpl.GetTaxReturnDtosForInvoiceNbrs()");
            return ftTaxReturnList;
        }

        /// <param name="invoiceNbr">invoice number</param>
        /// <returns>FtTaxReturnDto</returns>
        public FtTaxReturnDto GetTaxReturnDtoForInvoiceNbr(int invoiceNbr)
        {
            logger.debug("Entering FTAXServiceImpl.GetTaxReturnDtoForInvoiceNbr()");
            AppErrors errors = new AppErrors();
            FtTaxReturnDto ftTaxReturnDto = null;
            FuelTaxServiceClient client = null;
            try
            {
                client = getNewClient();
                // Single-invoice version of the lookup above; a null DTO from the service is
                // returned unchanged.
                ftTaxReturnDto = client.GetTaxReturnDtoForInvoiceNbrAsync(invoiceNbr).Result;
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in FTAXServiceImpl.GetTaxReturnDtoForInvoiceNbr():" + exception);
                throw new Exception("Exception in FTAXServiceImpl.GetTaxReturnDtoForInvoiceNbr():" + exception.Message, exception);
            }
            finally
            {
                appUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting FTAXServiceImpl.GetTaxReturnDtoForInvoiceNbr()");
            return ftTaxReturnDto;
        }

        /// <param name="TransIds">TransIds</param>
        /// <param name="ProgInd">Prog Indicator</param>
        /// <param name="context">Context</param>
        /// <param name="path">Path to resourcesBundle</param>
        /// <param name="hashTable">hashTable</param>
        /// <param name="transactionBackOpenEditCheck">Transactionf back Open Edit Check</param>
        /// <returns>AppErrors</returns>
        public AppErrors getTransBackOut(List<int> TransIds, string ProgInd, SessionContext context, string path, Dictionary<object, object> hashTable, bool transactionBackOpenEditCheck)
        {
            logger.debug("Entering FTAXServiceImpl.getTransBackOut()");
            AppErrors errors = null;
            FuelTaxServiceClient client = null;
            try
            {
                client = getNewClient();
                // TransIds is converted to an array for the service contract, and a null list
                // throws here before any call is made; the service's AppErrors result is returned
                // to the caller unchanged.
                errors = client.getTransBackOutAsync(TransIds.ToArray(), ProgInd, context, path, hashTable, transactionBackOpenEditCheck).Result;
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in FTAXServiceImpl.getTransBackOut():" + exception);
                throw new Exception("Exception in FTAXServiceImpl.getTransBackOut():" + exception.Message, exception);
            }
            finally
            {
                appUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting FTAXServiceImpl.getTransBackOut()");
            return errors;
        }

        /// <param name="invoiceData">invoice data</param>
        /// <returns>string</returns>
        public string getFTAXFuelType(string invoiceData)
        {
            logger.debug("Entering FTAXServiceImpl.getFTAXFuelType()");
            string fuelType = "";
            // Purely local parsing with no client to close, which is why this method has no
            // finally block.
            try
            {
                // The fuel type is the three characters that follow the ";FUEL:" marker anywhere
                // in the invoice string; a null invoiceData throws here and is wrapped like any
                // other failure.
                int markerIndex = invoiceData.IndexOf(";FUEL:");
                if (markerIndex < 0)
                {
                    // A missing marker is reported as an error, not as an empty fuel type, so
                    // callers never get the initial "" value back.
                    throw new ArgumentException("Invoice data has no fuel marker.");
                }
                // 6 is the length of ";FUEL:". For "INV;FUEL:ABC;X" the marker is at 3 and the
                // three characters from 9 give "ABC". Fewer than three characters after the marker
                // make Substring throw ArgumentOutOfRangeException, which the catch wraps.
                fuelType = invoiceData.Substring(markerIndex + 6, 3);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in FTAXServiceImpl.getFTAXFuelType():" + exception);
                throw new Exception("Exception in FTAXServiceImpl.getFTAXFuelType():" + exception.Message, exception);
            }
            logger.debug("Exiting FTAXServiceImpl.getFTAXFuelType()");
            return fuelType;
        }

        /// <param name="can">can</param>
        /// <returns>bool</returns>
        public bool isOpenTransactionExist(int can)
        {
            logger.debug("Entering FTAXServiceImpl.isOpenTransactionExist()");
            bool isOpen = false;
            FuelTaxServiceClient client = null;
            try
            {
                client = getNewClient();
                // false is returned only when the service says so; a failed call throws rather
                // than returning the default false.
                isOpen = client.isOpenTransactionExistAsync(can).Result;
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in FTAXServiceImpl.isOpenTransactionExist():" + exception);
                throw new Exception("Exception in FTAXServiceImpl.isOpenTransactionExist():" + exception.Message, exception);
            }
            finally
            {
                appUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting FTAXServiceImpl.isOpenTransactionExist()");
            return isOpen;
        }

        /// <param name="can">can</param>
        /// <param name="loc_nbr">loc_nbr</param>
        /// <param name="amendment_nbr">amendment_nbr</param>
        /// <param name="fuel_type">fuel_type</param>
        /// <param name="return_qtr">return_qtr</param>
        /// <param name="return_year">return_year</param>
        /// <returns>FtTaxReturnDto</returns>
        public FtTaxReturnDto getFtTaxReturnDto(int can, int loc_nbr, int amendment_nbr, string fuel_type, int return_qtr, int return_year)
        {
            logger.debug("Entering FTAXQueryService.getFtTaxReturnDto()");
            FtTaxReturnDto ftTaxReturnDto = null;
            FuelTaxServiceClient client = null;
            try
            {
                client = getNewClient();
                // All six key parts are passed positionally to the service, so their order must
                // match the service contract.
                ftTaxReturnDto = client.getFtTaxReturnDtoAsync(can, loc_nbr, amendment_nbr, fuel_type, return_qtr, return_year).Result;
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in FTAXQueryService.getFtTaxReturnDto():" + exception);
                throw new Exception("Exception in FTAXQueryService.getFtTaxReturnDto():" + exception.Message, exception);
            }
            finally
            {
                appUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting FTAXQueryService.getFtTaxReturnDto()");
            return ftTaxReturnDto;
        }
    }
}
