namespace Utility.Standard.Util
{
    /// <summary>
    /// Values 019's supplement, distance, weight group, payment, document and web processing
    /// screens name (Supplement, Mileage, WeightGroup, Payment, Document, WebProcessing controllers).
    /// </summary>
    public partial class Constants
    {
        public static partial class Jurisdiction
        {
            /// <summary>Base jurisdiction codes the installment payment screen compares.</summary>
            public const string WV = "WV";
            public const string ID = "ID";
            public const string DC = "DC";
            public const string AB = "AB";
            public const string BC = "BC";
        }

        public static partial class ErrorMessages
        {
            /// <summary>Distance details: the message left for the next page after an AAC/AFL proceed.</summary>
            public const string GEN1401 = "GEN1401";
            /// <summary>Distance details: the message left for the next page after the distances are inserted.</summary>
            public const string IRPMLG13 = "IRPMLG13";
        }

        /// <summary>The application names the supplement screen hands to CVIEW requests and to the
        /// client check (validateMceResponseDetails compares the module name "Supplement").</summary>
        public static class ApplicationContext
        {
            public const string Irp = "IRP";
            public const string Supplement = "Supplement";
        }

        /// <summary>How many fleets a supplement search found.</summary>
        public enum ResultCount
        {
            None = 0,
            Single = 1
        }

        /// <summary>SUP_TYPE_IND codes the distance screen compares with the previous period's supplement.</summary>
        public static class csSupplementTypeInd
        {
            public const string Reinstated = "REI";
        }
    }
}
