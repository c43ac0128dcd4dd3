/*
 * Gives names to short code strings used as table identifiers, so callers refer to a code by
 * member name instead of a literal. Most members repeat their value, while some use a longer name,
 * such as ACCOUNT_STATUS for ACCSTS. Because the members are const, their values are copied into
 * calling assemblies at compile time, so a changed value takes effect elsewhere only after those
 * assemblies are rebuilt.
 */
namespace PermitGenUtil.Util
{
    public class PermitCdTableNames
    {
        public const string ACCLVL            = "ACCLVL";
        public const string ACCOUNT_STATUS    = "ACCSTS";
        public const string ADMTYPE           = "ADMTYPE";
        public const string AUDDES            = "AUDDES";
        public const string AUDINVC           = "AUDINVC";
        public const string BASEJUR           = "BASEJUR";
        /// <summary>
        /// BDYSTYL and BDYSTYLE are separate values; use the one that matches the stored code
        /// exactly.
        /// </summary>
        public const string BDYSTYL           = "BDYSTYL";
        public const string BDYSTYLE          = "BDYSTYLE";
        public const string BILINVC           = "BILINVC";
        public const string CNTRYCD           = "CNTRYCD";
        public const string CNTYCD            = "CNTYCD";
        public const string COMMCLS           = "COMMCLS";
        public const string CVIEW             = "CVIEW";
        public const string DELRSNS           = "DELRSNS";
        /// <summary>
        /// The DT1D codes differ only in their last three digits.
        /// </summary>
        public const string DT1D361           = "DT1D361";
        public const string DT1D854           = "DT1D854";
        public const string DT1D856           = "DT1D856";
        public const string DT1D862           = "DT1D862";
        public const string DT1D863           = "DT1D863";
        public const string DT1D963           = "DT1D963";
        public const string DUPRSNS           = "DUPRSNS";
        public const string ERROR             = "ERROR";
        public const string FEDCNTY           = "FEDCNTY";
        public const string FLTSTS            = "FLTSTS";
        public const string FLTTYPE           = "FLTTYPE";
        public const string IACCSTS           = "IACCSTS";
        /// <summary>
        /// IACCSTS, IFACCSTS, IFFLTSTS (IF_FLEET_STATUS) and IFLTSTS are four distinct codes
        /// despite their similar spelling.
        /// </summary>
        public const string IFACCSTS          = "IFACCSTS";
        public const string IF_FLEET_STATUS   = "IFFLTSTS";
        public const string IFLTSTS           = "IFLTSTS";
        public const string IFTA1            = "IFTA1";
        public const string INVENTRY          = "INVENTRY";
        /// <summary>
        /// INVENTORY_TYPE and INVENTORY_STATUS have IRP counterparts with different codes: INVTTYP
        /// against INVTTYPI, and INVTSTS against INVSTASI.
        /// </summary>
        public const string INVENTORY_TYPE    = "INVTTYP";
        public const string INVENTORY_STATUS  = "INVTSTS";
        public const string INVENTORY_TYPE_IRP    = "INVTTYPI";
        public const string INVENTORY_STATUS_IRP  = "INVSTASI";

        public const string IRP1              = "IRP1";
        public const string LEDGER            = "LEDGER";
        public const string MAKE              = "MAKE";
        public const string MCSIP             = "MCSIP";
        public const string MODNAME           = "MODNAME";
        public const string MVPDPS6           = "MVPDPS6";
        public const string MVPDPS8           = "MVPDPS8";
        public const string MVPDPSC           = "MVPDPSC";
        public const string NAME              = "NAME";
        public const string PATH              = "PATH";
        public const string PAYOPTN           = "PAYOPTN";
        public const string PRDCTTYP          = "PRDCTTYP";
        public const string PRINTKRC         = "PRINTKRC";
        public const string PRINTOTH        = "PRINTOTH";
        public const string PRISM             = "PRISM";
        public const string REGSTTS           = "REGSTTS";
        public const string REFUND_STATUS     = "RFNDSTS";
        public const string SECGRP            = "SECGRP";
        public const string SECTYP            = "SECTYP";
        public const string SOFTCANP          = "SOFTCANP";
        public const string SOFTFEEC          = "SOFTFEEC";
        public const string SOFTSECA          = "SOFTSECA";
        public const string SUPPSTS           = "SUPPSTS";
        /// <summary>
        /// SUPPTYP and SUPPLEMENT_TYPE, which holds SUPPTYPE, differ by one letter and are separate
        /// codes.
        /// </summary>
        public const string SUPPTYP           = "SUPPTYP";
        public const string SUPPLEMENT_TYPE   = "SUPPTYPE";
        public const string VEHBDY            = "VEHBDY";
        public const string VEHSTS            = "VEHSTS";
        public const string VSUTYPE           = "VSUTYPE";
        /// <summary>
        /// ENTCLIENT_STATUS holds ENTCLSTS, not its member name.
        /// </summary>
        public const string ENTCLIENT_STATUS  = "ENTCLSTS";
        public const string LETTER_TEMPLATE_CATAGORY    = "LTCAT"; // Template Category
        public const string LETTER_TEMPLATE_APPLICATION = "LTAPP"; // Letter Template Application.
        public const string EMAIL_APPLICATION = "EA";  // EMAIL_APPLICATION
      
    }
}
