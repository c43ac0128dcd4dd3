/*
 * Supports batch processing in three separate ways. It appends a fixed-width "Account Credential
 * Details" table to a BatchResponse's Info text. It runs a blocking loop that pings an internal
 * URL at a configured interval so the web server stays active during long-running work. It also
 * passes batch process status queries through to the online batch process query service. The URL
 * and interval are read from UtilSettings when each instance is created.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService
{
    /// <summary>
    /// Service class for ISI_BATCH_PROCESSES
    /// </summary> 
    public class BatchProcessesQueryService : IBatchProcessesQueryService
    {
        /// <summary>
        /// Built from the internal ping base URL plus the enterprise path and a trailing slash;
        /// KeepAliveIIS requests this address.
        /// </summary>
        private string urlForActivateIIS = UtilSettings.InternalUrlForPing + UtilSettings._EntPath + "/";
        /// <summary>
        /// Sleep interval in milliseconds between pings, converted from the configured setting when
        /// the instance is created.
        /// </summary>
        private double TimeInMilisecond = StringUtil.ConvertToDouble(UtilSettings.AppPingTimeInMilliSeconds);

        private AppLogger mainLogger = new AppLogger(typeof(BatchProcessesQueryService));
        private readonly MT_Status_Check _MT_Status_Check;
        private readonly IBatchQueryService _iBatchQueryService;
        private readonly IOnlineBatchProcessQueryService _iOnlineBatchProcessQueryService;
        private readonly BatchDao _batchDao;

        public BatchProcessesQueryService(BatchDao batchDao, MT_Status_Check MT_Status_Check, IBatchQueryService iBatchQueryService,
           IOnlineBatchProcessQueryService iOnlineBatchProcessQueryService)
        {
            this._batchDao = batchDao;
            this._iOnlineBatchProcessQueryService = iOnlineBatchProcessQueryService;
            this._iBatchQueryService = iBatchQueryService;
            this._MT_Status_Check = MT_Status_Check;
        }

        /// <summary>
        /// Each tuple becomes one table row: Item1 to Item6 fill the first six columns, and the
        /// nested Item7 supplies total, success and failed request counts, then power unit and
        /// trailer counts. A null item throws NullReferenceException when ToString is called on it.
        /// </summary>
        public void addCredentialAccountDetailIntoLoggerFile(List<Tuple<string, string, string, string, string, string, Tuple<string, string, string, string, string>>> detailForAccount, BatchResponse batchResponse)
        {
            StringBuilder hyphenStrings = new StringBuilder();
            // The separator line is 118 hyphens long, and the title is centred in 109 characters.
            int hyphenTotalCharacter = 118;
            String lines = hyphenStrings.Append('-', hyphenTotalCharacter).ToString();

            batchResponse.Info.AppendLine(string.Empty);

            batchResponse.Info.AppendLine(lines);
            batchResponse.Info.AppendLine(StringUtil.center("Account Credential Details", 109));
            batchResponse.Info.AppendLine(lines);

            // Header column widths are 14, 12, 14, 15, 17, 21, 13, 15, 14, 22 and 18, for a total
            // of 175 characters. The underline row below uses the same widths.
            batchResponse.Info.AppendLine(StringUtil.center("ACCOUNT NO.", 14) + StringUtil.center("FLEET NO.", 12) + StringUtil.center("FL EXP YEAR", 14) + StringUtil.center("FL EXP MONTH", 15) + StringUtil.center("SUPPLEMENT NO.", 17) + StringUtil.center("ASSIGN SUCCESFULLY", 21) + StringUtil.center("TOTAL REQ.", 13) + StringUtil.center("SUCCESS REQ.", 15) + StringUtil.center("FAILED REQ.", 14) + StringUtil.center("NO. OF POWER UNITS", 22) + StringUtil.center("NO. OF TRAILERS", 18));
            batchResponse.Info.AppendLine(StringUtil.center("___________", 14) + StringUtil.center("_________", 12) + StringUtil.center("___________", 14) + StringUtil.center("____________", 15) + StringUtil.center("______________", 17) + StringUtil.center("__________________", 21) + StringUtil.center("__________", 13) + StringUtil.center("____________", 15) + StringUtil.center("___________", 14) + StringUtil.center("___________________", 22) + StringUtil.center("_______________", 18));

            foreach (var detail in detailForAccount)
            {
                string texts = String.Empty;

                // Each value is padded to a field width and followed by a padded empty gap. For
                // example, the account number takes 10 and its gap takes 4, giving 14, which
                // matches the ACCOUNT NO. header width.
                texts = StringUtil.leftPad(detail.Item1.ToString(), 10) + StringUtil.leftPad(string.Empty, 4) + StringUtil.leftPad(detail.Item2.ToString(), 7) + StringUtil.leftPad(string.Empty, 4) + StringUtil.leftPad(detail.Item3.ToString(), 8) + StringUtil.leftPad(string.Empty, 6) + StringUtil.leftPad(detail.Item4.ToString(), 7) + StringUtil.leftPad(string.Empty, 8) + StringUtil.leftPad(detail.Item5.ToString(), 9) + StringUtil.leftPad(string.Empty, 4) + StringUtil.leftPad(detail.Item6.ToString(), 14) + StringUtil.leftPad(string.Empty, 11) + StringUtil.leftPad(detail.Item7.Item1.ToString(), 6) + StringUtil.leftPad(string.Empty, 11) + StringUtil.leftPad(detail.Item7.Item2.ToString(), 6) + StringUtil.leftPad(string.Empty, 11) + StringUtil.leftPad(detail.Item7.Item3.ToString(), 5) + StringUtil.leftPad(string.Empty, 4) + StringUtil.leftPad(detail.Item7.Item4.ToString(), 10) + StringUtil.leftPad(string.Empty, 11) + StringUtil.leftPad(detail.Item7.Item5.ToString(), 11) + StringUtil.leftPad(string.Empty, 9);

                batchResponse.Info.AppendLine(texts);
            }

            // A trailing blank line separates the table from whatever is appended next.
            batchResponse.Info.AppendLine(string.Empty);
        }

        /// <summary>
        /// If process spawns any independent thread that keeps the web server alive (such as Computation step), this method will be called from that independent thread.
        /// </summary>
        /// <param name="StartDateTime"></param> 
        /// <param name="ProcessCode"></param> 
        /// <param name="cancellationToken"></param> 
        /// <param name="cancellationTokenSource"></param>
        public void KeepAliveIIS(DateTime StartDateTime, string ProcessCode, CancellationToken cancellationToken, CancellationTokenSource cancellationTokenSource)
        {
            // The loop sleeps before each ping and checks for cancellation only after a successful
            // ping. It therefore stops up to one interval plus one request after cancellation, or
            // right away on any failure.
            while (true)
            {                
                var sleep = TimeSpan.FromMilliseconds(TimeInMilisecond);
                Thread.Sleep(sleep);

                // A new client is created on each iteration and disposed in finally, whatever the
                // outcome.
                var httpClient = new HttpClient();
                try
                {
                    //Ping for IIS
                    httpClient.GetAsync(urlForActivateIIS).GetAwaiter().GetResult().Dispose();

                    mainLogger.info("IIS - Pinged successfully on url: " + urlForActivateIIS + ", Process Start DateTime: " + StartDateTime.ToString() + ", Process Code: " + ProcessCode);

                    // When cancellation has been requested, this method disposes the caller's
                    // CancellationTokenSource, so the caller must not use that source afterwards.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        cancellationTokenSource.Dispose();
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, such as an unreachable URL or a timeout, ends the loop
                    // without retrying.
                    mainLogger.info("3 Exception in thread while pinging on url: " + urlForActivateIIS + ", Process Start DateTime: " + StartDateTime.ToString() + ", Process Code: " + ProcessCode + "; Exception: " + ex.Message);
                    break;
                }
                finally
                {
                    httpClient.Dispose();
                }
            }
        }

        /// <param name="batchCd"></param>
        /// <param name="processStat"></param>
        public string getSelectedBatchProcessStatus(string batchCd, string processStat)
        {
            string json = string.Empty;
            try
            {
                // Returns the status data as a JSON string taken directly from the online batch
                // process query service.
                json = this._iOnlineBatchProcessQueryService.getAllProcessingBatchProcessDtos(batchCd, processStat);
            }
            catch (Exception)
            {
                // Rethrows without wrapping, which keeps the original exception and its stack
                // trace.
                throw;
            }

            return json;
        }
    }
}
