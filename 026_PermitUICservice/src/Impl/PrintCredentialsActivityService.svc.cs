/*
 * Serves a stored document to WCF clients as a Base64 string, given its path in the request. The
 * path must exist and must resolve inside ODOWSettings.CurrentDirectory. Otherwise the response
 * carries error code 2 and "File not found" instead of content. Failures while reading are logged
 * and rethrown wrapped in a new Exception.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Activation;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;

namespace PermitUIC.service.Impl
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any)]
    public class PrintCredentialsActivityService : IPrintCredentialsActivity
    {
        private AppLogger logger = new AppLogger(typeof(PrintCredentialsActivityService));

        public GetPDFResponse getPDFForPrinting(GetPDFRequest request)
        {
            logger.debug("Entering PrintCredentialsActivityService.getPDFForPrinting()");
            GetPDFResponse getPDFResponse = new GetPDFResponse();

            try
            {
                // DocLocator is used directly as a file path. GetFullPath resolves relative
                // segments such as ".." before the ordinal, case-sensitive prefix comparison.
                string localPath = request.DocLocator;
                // Only the documents written under the service's output folder (Config.xml currentDirectory) are sent.
                if (!File.Exists(localPath) || !Path.GetFullPath(localPath).StartsWith(Path.GetFullPath(ODOWSettings.CurrentDirectory), StringComparison.Ordinal))
                {
                    // A missing file and a path outside the folder both get this same code and
                    // message, so a client cannot tell the two cases apart.
                    getPDFResponse.ErrorCode = 2; // Means, that file not found. 
                    getPDFResponse.ErrorMessage = "File not found";
                    return getPDFResponse;
                }

                FileInfo fileInfo = new FileInfo(localPath);
                FileStream file = fileInfo.OpenRead();
                // Convert.ToInt32 throws OverflowException for a file longer than int.MaxValue
                // bytes, and the catch then rethrows it wrapped.
                int bytesToRead = Convert.ToInt32(file.Length);
                Byte[] bytes = new Byte[bytesToRead];
                file.Read(bytes, 0, bytesToRead);
                file.Close();
                // Base64 grows the payload by about a third: for example, a 3,000-byte PDF becomes
                // a 4,000-character string.
                string base64String = Convert.ToBase64String(bytes);
                getPDFResponse.FileBase64 = base64String;
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception in PrintCredentialsActivityService.getPDFForPrinting():" + e);
                throw new Exception("Exception in PrintCredentialsActivityService.getPDFForPrinting():" + e.Message, e);
            }
            logger.debug("Exiting PrintCredentialsActivityService.getPDFForPrinting()");
            return getPDFResponse;
        }

    }
}
