/*
 * Describes one document: order, number, description, long reference number, status indicator and
 * DocType, for grid rows and named document slots.
 */
namespace Utility.Core.Models.Document
{
    public class DocumentVM : BaseViewModel
    {
        public string OrderSeq { get; set; }
        public int DocNbr { get; set; }
        public string DocumentDesc { get; set; }
        public long DocRefNbr { get; set; }
        public string DocStatInd { get; set; }
        public DocType DocType { get; set; }
    }
}
