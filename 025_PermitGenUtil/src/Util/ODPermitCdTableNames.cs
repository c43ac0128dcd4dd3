/*
 * Holds string constants naming permit code tables, grouped by load type, dimension limits, permit
 * code/type and permit and supplement status.
 */
using System;
using GenUtil.Util;

namespace PermitGenUtil.Util
{
    /**
     * Created for Permit Code table names
     */
    public class ODPermitCdTableNames
    {
        /// <summary>
        /// These are compile-time constants, so their values are copied into calling assemblies,
        /// and a change needs those callers rebuilt.
        /// </summary>
        public const String LOADTYPE           = "LDTYPE";
        public const String DISTANCELIMIT      = "LIMDST";
        public const String EXTENSIONLIMIT     = "LIMEXT";
        public const String HEIGHTLIMIT        = "LIMHGT";
        public const String LENGTHLIMIT        = "LIMLEN";
        public const String SPEEDLIMIT         = "LIMSPD";
        public const String WIDTHLIMIT         = "LIMWDT";
        public const String WEIGHTLIMIT        = "LIMWGT";
        public const String PERMITCODE         = "PCD";
        public const String PERMITTYPE         = "PT";
        public const String FRONTPROJECTIONLIMIT  = "LIMFPJ";
        public const String REARPROJECTIONLIMIT   = "LIMRPJ";
        public const String FRONTOVERHANGLIMIT     = "LIMFOH";
        public const String REAROVERHANGLIMIT      = "LIMROH";
        public const String FRONTDECKUSEDLIMIT     = "LIMFDU";
        public const String REARDECKUSEDLIMIT      = "LIMRDU";
        /// <summary>
        /// "LIMFDUN" and "LIMFDU" share a prefix, so lookups must compare whole strings to tell the
        /// used and unused deck limits apart.
        /// </summary>
        public const String FRONTDECKUNUSEDLIMIT   = "LIMFDUN";
        public const String REARDECKUNUSEDLIMIT    = "LIMRDUN";
        public const String PERMITSTATUS           = "PERSTS";
        public const String PERMITSUP              = "PERSUP";
        public const String PERMITSUPSTATUS        = "SUPPSTS";
    }
}
