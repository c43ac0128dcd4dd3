/*
 * Handles one outbound print call. It writes an audit row, built from the input and the session,
 * to the UIC master table, then dispatches on the operation name and copies the print client's
 * response into a UICOutput. Only the "Print" operation is handled; any other name returns an
 * empty UICOutput after the audit row is written. Any exception, including a failed audit insert
 * or cast, is logged and rethrown wrapped with the method prefix.
 */
using System;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.Print;
using Utility.Standard.Util;
using GenOutbound.Standard.ExternalServices.Print.Service.Impl.ProxyService;

namespace GenOutbound.Standard.ExternalServices.Print.Service.Impl
{
    /// <summary>
    /// Sends a print request to the print client and records the call in the UIC master audit
    /// table, as the other interfaces do.
    /// </summary>
    internal class PrintInterfaceImpl : PrintInterface
    {
        private AppLogger logger = new AppLogger(typeof(PrintInterfaceImpl));
        private readonly UICMasterDao _UICMasterDao;
        private readonly PrintClientService printClientService;

        public PrintInterfaceImpl(UICMasterDao uICMasterDao, PrintClientService printClientService)
        {
            _UICMasterDao = uICMasterDao;
            this.printClientService = printClientService;
        }

        public UICOutput realExecute(UICInput input, SessionContext sentContext)
        {
            logger.debug("Entering PrintInterfaceImpl.realExecute()");
            UICOutput uicOutput = new UICOutput();
            try
            {
                UICMasterDto uicMaster = new UICMasterDto
                {
                    InterfaceType = input.InterfaceName,
                    Operation = input.OperationName,
                    RequestXml = string.Empty,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = input.UNAME,
                    WorkStation = sentContext.WorkstationId,
                    OfficeId = sentContext.OfficeId
                };
                // The insert runs before the dispatch, so the audit row exists even when the print
                // call fails; the same uicMaster object is then passed to the print client.
                _UICMasterDao.InsertUICMaster(uicMaster);

                switch (input.OperationName)
                {
                    case "Print":
                        // ParameterDto must be a PrintRequestDto; any other type throws
                        // InvalidCastException, which the catch below wraps.
                        PrintResponseDto printResponseDto = printClientService.Print(uicMaster, (PrintRequestDto)input.ParameterDto);
                        uicOutput.ResponseDto = printResponseDto;
                        uicOutput.Status = printResponseDto.StatusCode;
                        // A null appErrors from the client is replaced by an empty AppErrors, so
                        // this path never returns null errors.
                        uicOutput.AppErrors = printResponseDto.appErrors ?? new AppErrors();
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Entering PrintInterfaceImpl.realExecute():" + ex.Message, ex);
                throw new Exception("Entering PrintInterfaceImpl.realExecute():" + ex.Message, ex);
            }
            logger.debug("Exiting PrintInterfaceImpl.realExecute()");
            return uicOutput;
        }
    }
}
