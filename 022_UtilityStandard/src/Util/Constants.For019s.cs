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

        /// <summary>SUP_TYPE_IND codes the distance screen compares with the previous period's supplement.</summary>
        public static class csSupplementTypeInd
        {
            public const string Reinstated = "REI";
        }
    }
}
