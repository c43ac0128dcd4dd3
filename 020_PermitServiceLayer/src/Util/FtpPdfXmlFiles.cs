/*
 * Holds only a static logger created for this type and an empty constructor.
 */
using GenUtil.Util;

namespace PermitServiceLayer.Util
{
    public class FtpPdfXmlFiles
    {
        private static AppLogger logger = new AppLogger(typeof(FtpPdfXmlFiles));

        public FtpPdfXmlFiles()
        {
        }
    }
}
