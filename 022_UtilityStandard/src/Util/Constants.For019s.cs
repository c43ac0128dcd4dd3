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
    }
}
