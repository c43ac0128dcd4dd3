namespace PermitWebApp
{
    /// <summary>
    /// Names of the code tables the permit screens fill their lists from.
    /// </summary>
    public static class CodeTableConstant
    {
        public const string OSPFSTS = "OSPFSTS";
        public const string SLOADTYP = "SLOADTYP";
        public const string PLOADTYP = "PLOADTYP";
        public const string PLOADETP = "PLOADETP";
        public const string OPMTSTS = "OPMTSTS";
        public const string OPDDUR = "OPDDUR";
        public const string OOPMTCAT = "OOPMTCAT";
        public const string OODOCTYP = "OODOCTYP";
        public const string LOADDESC = "LOADDESC";
        public const string ALOADTYP = "ALOADTYP";
        public const string ALOADSCT = "ALOADSCT";
        public const string ALOADETP = "ALOADETP";
        public const string ALOADCAT = "ALOADCAT";
    }

    public static class PermitConstant
    {
        /// <summary>
        /// Codes of the permit category list (code table OOPMTCAT).
        /// </summary>
        public static class PERMIT_CATEGORY
        {
            public const string AN = "AN";
            public const string SN = "SN";
            public const string PR = "PR";
            public const string SV = "SV";
            public const string VC = "VC";
            public const string CF = "CF";
        }
    }

    public static class PermitProcessingConstants
    {
        public static class ParamDataType
        {
            public const string TEXT = "TEXT";
        }

        public static class RuleParameter
        {
            public const string PRISM_COND_ID = "PRISM_COND_ID";
        }

        public static class SpecialCondition
        {
            /// <summary>
            /// Ids of the three escort rulesets (operator, private, police) in the ColA rule
            /// collection of the special-condition XML.
            /// </summary>
            public static class EscortLic
            {
                public const int OP_ESCRT_REQ = 1;
                public const int PRIV_ESCRT_REQ = 2;
                public const int PC_ESCRT_REQ = 3;
            }
        }
    }
}
