using GenUtil.Util;
using GenUtil.Util.OO;

namespace WebApp
{
    public static class PermitConstants
    {
        public static readonly string BULK_HPT = ODOWConstants.PermitSupplementType.BULK_HPT;
        /// <summary>Restriction type of the weight restrictions on a route.</summary>
        public const string WEIGHT = "WEIGHT";
    }

    public static class CodeConstant
    {
        /// <summary>Code table of the supplement (transaction) types.</summary>
        public const string PRMT_SUPP_TYPE = CdTableNames.SUPPTYP;
    }

    public static class PermitPropertyType
    {
        /// <summary>The bridge posting (load panel) option of a permit definition, OPT-0 to OPT-3.</summary>
        public const int BridgePostingType = ODOWConstants.PermitDefPropertyID.LOAD_PANEL_TYPE;
    }
}
