/*
 * Calls the fuel tax WCF service through a generated FuelTaxServiceClient, and parses fuel types
 * out of invoice strings. Each service method creates a fresh client, blocks on the async proxy
 * call, and closes the client in finally whether or not the call succeeded. Failures are logged
 * and rethrown as a new Exception carrying the original as its inner exception.
 * ContainFTAXCFuelType makes no service call and only reads the invoice text.
 */
using System;
using Utility.Standard.Util;
using ICommand = GenOutbound.Standard.Service.ICommand;
using FuelTaxProxy;
using System.ServiceModel;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.UIC;

namespace GenOutbound.Standard.Service.Impl.CommandService
{
    public class FTAXCommandService : ICommand.IFTAXCommandService
    {
        private AppLogger logger = new AppLogger(typeof(FTAXCommandService));

        /// <summary>
        /// Binding settings come from the IFuelTaxServiceLocal endpoint configuration, but the
        /// address is replaced with the one from AppSettings, so that setting decides where calls
        /// go.
        /// </summary>
        private FuelTaxServiceClient getNewClient()
        {
            FuelTaxServiceClient client = new FuelTaxServiceClient(FuelTaxServiceClient.EndpointConfiguration.IFuelTaxServiceLocal);
            client.Endpoint.Address = new EndpointAddress(AppSettings.EndPointAEndpointAddress_FuelTaxService);
            return client;
        }

        public CancelPaymentResponseDto  CancelPaymentFTAX(CancelPaymentRequestDto request)
        {
            logger.debug("Entering FTAXCommandService.CancelPaymentFTAX()");
            CancelPaymentResponseDto responseDto = null;
            FuelTaxServiceClient client = null;
            try 
            {
                client = getNewClient();
                // Result blocks this thread until the call ends. A faulted call throws
                // AggregateException, and that exception's message is what the wrapper below
                // carries.
                responseDto = client.cancelPaymentFromWebServiceAsync(request).Result;
               
            }
            catch(Exception ex)
            {
               logger.fatal("Exception in FTAXCommandService.CancelPaymentFTAX():" + ex);
                throw new Exception("Exception in FTAXCommandService.CancelPaymentFTAX():" + ex.Message, ex);
            }
            finally
            {
                // Runs after both success and failure, so each call's client is closed before
                // returning or rethrowing. client is still null here if getNewClient itself threw.
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting FTAXServiceImpl.CancelPaymentFTAX()");
            return responseDto;

        }

        /// <summary>
        /// Example: for invoiceData "A;FUEL:DSL;X" the marker is at index 1, so the three
        /// characters from index 7 are "DSL". The result is true only for fueltype "DSL", because
        /// the comparison is ordinal and case-sensitive.
        /// </summary>
        public bool ContainFTAXCFuelType(string invoiceData,string fueltype)
        {
            logger.debug("Entering FTAXCommandService.ContainFTAXCFuelType()");
            string fuelTypeCurrent = string.Empty;
            try
            {
                // With no marker, a null invoiceData, or fewer than three characters left, this
                // throws, and that is rethrown wrapped.
                int markerIndex = invoiceData.IndexOf(";FUEL:");
                if (markerIndex < 0)
                {
                    throw new ArgumentException("Invoice data has no fuel marker.");
                }
                // Skips the six characters of ";FUEL:" and takes exactly three; only the first
                // marker in the string is used.
                fuelTypeCurrent = invoiceData.Substring(markerIndex + 6, 3);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in FTAXCommandService.ContainFTAXCFuelType():" + e);
                throw new Exception("Exception in FTAXCommandService.ContainFTAXCFuelType():" + e.Message, e);
            }
            logger.debug("Exiting FTAXCommandService.ContainFTAXCFuelType()");
            // A null fueltype never equals the three extracted characters, so it yields false.
            return (fuelTypeCurrent == fueltype);
        }

        /// <summary>
        /// Blocks until the service call completes. A fault surfaces and is wrapped below.
        /// </summary>
        public void insertingReocrdsIntoMvCartSrvcFee(RequestDto requestDto, decimal payAmt)
        {
            logger.debug("Entering FTAXCommandService.insertingReocrdsIntoMvCartSrvcFee()");
            FuelTaxServiceClient client = null;
            try
            {
                client = getNewClient();
                // Wait rethrows a service fault as AggregateException, which is then wrapped again
                // below.
                client.insertingReocrdsIntoMvCartSrvcFeeAsync(requestDto, payAmt).Wait();
              
            }
            catch (Exception e)
            {
                logger.fatal("Exception at FTAXCommandService.insertingReocrdsIntoMvCartSrvcFee()", e);
                throw new Exception("Exception at FTAXCommandService.insertingReocrdsIntoMvCartSrvcFee()" + e.Message, e);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting FTAXCommandService.insertingReocrdsIntoMvCartSrvcFee()");
        }

        /// <summary>
        /// Same pattern as insertingReocrdsIntoMvCartSrvcFee: a new client, the call waited on, the
        /// client closed in finally.
        /// </summary>
        public void UpdateTaxRetunRefundAmount(int can, string payType, decimal refundamount)
        {
            logger.debug("Entering FTAXServiceImpl.UpdateTaxRetunRefundAmount()");

            FuelTaxServiceClient client = null;
            try
            {
                client = getNewClient();
                // payType is passed to the service unchanged; the IFTA variant of this method
                // takes no payType.
                client.UpdateTaxRetunRefundAmountAsync(can, payType, refundamount).Wait();
               
            }
            catch (Exception e)
            {
                logger.fatal("Exception at FTAXServiceImpl.UpdateTaxRetunRefundAmount()",e);
                throw new Exception("Exception at FTAXServiceImpl.UpdateTaxRetunRefundAmount()" + e.Message, e);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting FTAXServiceImpl.UpdateTaxRetunRefundAmount()");

        }
    }
}
