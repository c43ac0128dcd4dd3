/*
 * Pairs an uploaded file, received as an ASP.NET Core IFormFile, with its original file name and a
 * document code. Each property only reads and writes its private backing field, with no
 * validation.
 */
using Microsoft.AspNetCore.Http;

namespace Utility.Standard.Vo.AuditTracking
{
    public class AuditTrackingFileVo
    {
        private string originalFileName;
        private IFormFile file;
        private string docCd;

        public string OriginalFileName
        {
            get
            {
                return originalFileName;
            }
            set
            {
                originalFileName = value;
            }
        }

        public string DocCd
        {
            get
            {
                return docCd;
            }
            set
            {
                docCd = value;
            }
        }

        public IFormFile File
        {
            get
            {
                return file;
            }

            set
            {
                file = value;
            }
        }
    }
}
