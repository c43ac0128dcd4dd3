/*
 * Tallies batch renewal outcomes in eight int counters: a success count and a failure count for
 * each of add, delete, amend and renewal. All counters start at zero and change only through their
 * properties.
 */
namespace Utility.Standard.Dto.IRP
{
    public class BatchRenewalReportDto
    {

        /// <summary>
        /// The explicit zeros match the int default. No total is computed here, so callers sum the
        /// counters themselves.
        /// </summary>
        private int failAdd = 0;
        private int failDelete = 0;
        private int failAmend = 0;
        private int failRenewal = 0;
        private int added = 0;
        private int deleted = 0;
        private int amended = 0;
        private int renewed = 0;
        public BatchRenewalReportDto() { }

        public int FailAdd { get => failAdd; set => failAdd = value; }
        public int FailDelete { get => failDelete; set => failDelete = value; }
        public int FailAmend { get => failAmend; set => failAmend = value; }
        public int FailRenewal { get => failRenewal; set => failRenewal = value; }
        public int Added { get => added; set => added = value; }
        public int Deleted { get => deleted; set => deleted = value; }
        public int Amended { get => amended; set => amended = value; }
        public int Renewed { get => renewed; set => renewed = value; }

    }
}
