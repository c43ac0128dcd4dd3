/*
 * Holds the string codes that name code tables as compile-time constants in one static class, with
 * two nested classes, OO and Routing, that group further codes. Callers get a table code by
 * symbolic name instead of repeating the literal. Many constant names match their values, but many
 * do not, and several values appear under more than one name across the outer and nested classes.
 * The last two outer members are static fields rather than constants, so they behave differently
 * from the rest.
 */
namespace Utility.Standard.Util
{
    /// <summary>
    /// List of code table name used in all modules
    /// </summary>
    public static class CdTableNames
    {
        /// <summary>
        /// The ACCLVL table has been identified by the scope: OO,OV,CV,CR,EN,IT
        /// </summary>
        public const string ACCLVL = "ACCLVL";

        /// <summary>
        /// From here on, a constant's name and its value can differ: this one gives "ACCSTS", not
        /// "ACCOUNT_STATUS", so read the literal to know which code is meant. Because these are
        /// const, C# copies each value into every calling assembly when that assembly compiles. A
        /// changed value therefore reaches other assemblies only after they are rebuilt, while
        /// renaming a constant breaks callers' source but never changes the string they receive.
        /// </summary>
        public const string ACCOUNT_STATUS = "ACCSTS";
        public const string ADMTYPE = "ADMTYPE";
        public const string AUDDES = "AUDDES";
        public const string AUDINVC = "AUDINVC";
        public const string BASEJUR = "BASEJUR";
        public const string BDYSTYL = "BDYSTYL";
        public const string BDSTLSPE = "BDSTLSPE";
        public const string BILINVC = "BILINVC";
        public const string CNTRYCD = "CNTRYCD";
        public const string CNTYCD = "CNTYCD";
        public const string COMMCLS = "COMMCLS";
        public const string CVIEW = "CVIEW";
        public const string DELRSNS = "DELRSNS";
        /// <summary>
        /// The six DT1D values share a prefix and differ only in their trailing digits. Those
        /// digits are part of each code and must be kept exactly as written, because two of them
        /// can differ by a single character.
        /// </summary>
        public const string DT1D361 = "DT1D361";
        public const string DT1D854 = "DT1D854";
        public const string DT1D856 = "DT1D856";
        public const string DT1D862 = "DT1D862";
        public const string DT1D863 = "DT1D863";
        public const string DT1D963 = "DT1D963";
        public const string DUPRSNS = "DUPRSNS";
        public const string ERROR = "ERROR";
        public const string FEDCNTY = "FEDCNTY";
        public const string FLTSTS = "FLTSTS";
        public const string FLTTYPE = "FLTTYPE";
        /// <summary>
        /// IACCSTS, IFACCSTS, IFLTSTS and IF_FLEET_STATUS ("IFFLTSTS") below are four distinct
        /// strings, and some differ by one letter only. Pick a member by its value, not by how
        /// close its name looks to the wanted table, or a different code table is selected without
        /// any compile error.
        /// </summary>
        public const string IACCSTS = "IACCSTS";
        public const string IFACCSTS = "IFACCSTS";
        public const string IF_FLEET_STATUS = "IFFLTSTS";
        public const string IFLTSTS = "IFLTSTS";
        public const string IFTA1 = "IFTA1";
        public const string INVENTRY = "INVENTRY";
        /// <summary>
        /// The plain pair gives "INVTTYP" and "INVTSTS", and the _IRP pair gives "INVTTYPI" and
        /// "INVSTASI", so the IRP status value is spelled differently, not merely suffixed. INVTYPE
        /// and INVSTAT further down are yet other strings, as is the outer INVENTRY constant above.
        /// </summary>
        public const string INVENTORY_TYPE = "INVTTYP";
        public const string INVENTORY_STATUS = "INVTSTS";
        public const string INVENTORY_TYPE_IRP = "INVTTYPI";
        public const string INVENTORY_STATUS_IRP = "INVSTASI";
        public const string IRP1 = "IRP1";
        public const string LEDGER = "LEDGER";
        /// <summary>
        /// The value "VEHMAKE" equals OO.Vehicle_Make, so either member yields the same string.
        /// MAKEP below is a separate code.
        /// </summary>
        public const string VEHICLE_MAKE = "VEHMAKE";
        public const string MAKEP = "MAKEP";
        public const string MCSIP = "MCSIP";
        public const string MODNAME = "MODNAME";
        public const string MVPDPS6 = "MVPDPS6";
        public const string MVPDPS8 = "MVPDPS8";
        public const string MVPDPSC = "MVPDPSC";
        public const string NAME = "NAME";
        public const string PATH = "PATH";
        public const string PAYOPTN = "PAYOPTN";
        public const string PRDCTTYP = "PRDCTTYP";
        public const string PRINTKRC = "PRINTKRC";
        public const string PRINTOTH = "PRINTOTH";
        public const string PRISM = "PRISM";
        public const string REGSTTS = "REGSTTS";
        public const string REFUND_STATUS = "RFNDSTS";
        public const string SECGRP = "SECGRP";
        public const string SECTYP = "SECTYP";
        public const string SOFTCANP = "SOFTCANP";
        public const string SOFTFEEC = "SOFTFEEC";
        public const string SOFTSECA = "SOFTSECA";
        public const string SUPPSTS = "SUPPSTS";
        public const string SUPPLEMENT_TYPE = "SUPPTYPE";
        public const string VEHBDY = "VEHBDY";
        public const string VSUTYPE = "VSUTYPE";
        public const string ENTCLIENT_STATUS = "ENTCLSTS";
        public const string PHXCLIENT_STATUS = "PHXCLSTS";
        public const string AXLE_OF_VEHICLE = "AXLE";
        public const string COMBINE_AXLE_OF_VEHICLE = "CMBAXLE";
        public const string IFFUEL = "IFFUEL";
        public const string IOOSMSGS = "IOOSMSGS";
        public const string VEHSUSPLEVEL = "VEHSUSPLEVEL";
        /// <summary>
        /// The name and the value share little here: PROCLOC yields "SRVCLOC". Searching the source
        /// for the literal finds this member only through its value.
        /// </summary>
        public const string PROCLOC = "SRVCLOC";
        public const string PURLOC = "PURLOC";
        public const string HSTSLTYP = "HSTSLTYP";
        public const string LANGPREF = "LANGPREF";
        /// <summary>
        /// ACSLVL ("ACSLVL") and the ACCLVL constant at the top are different strings that differ
        /// by one letter, so exchanging them selects another code.
        /// </summary>
        public const string ACSLVL = "ACSLVL";
        public const string CVORIND = "CVORIND";
        public const string DOCSTAT = "DOCSTAT";
        public const string DELIVERY_TYPE = "DELTYPE";
        public const string PAYMENT_MAIL_METHOD = "PAYMAIL";
        public const string PAYMENT_TYPE = "PAYTYPE";
        public const string MAILING_TYPE = "MAILTYPE";
        /// <summary>
        /// The value "OADDRTYP" equals OO.ADDRESS_TYPE. Both members return the same string, so
        /// either works wherever this code is wanted.
        /// </summary>
        public const string ADDRESS_TYPE = "OADDRTYP";
        public const string REASON_CODE = "RESNCODE";
        public const string FUELTYPE = "FUELTYPE";
        public const string LCSBODYSTYLE = "LBDYSTYL";
        public const string BODY_TYPE = "BDYTYPE";
        public const string VEHBRAND = "VEHBRAND";
        public const string VEHSTAT = "VEHSTAT";
        public const string COLOUR = "COLOUR";
        public const string HSTEXMP = "HSTEXMP";
        public const string RSTEXMP = "RSTEXMP";
        public const string PLATE_STATUS = "PLATSTAT";
        public const string PLATE_DISPOSITION = "PLATDISP";
        public const string VEHDOCTYPES = "VDOCTYP";
        public const string BILLDOCTYPES = "BLDOCTYP";
        public const string NSCVAL = "NSCVAL";
        public const string FEEOPR = "FEEOPR";
        public const string FEECAT = "FEECAT";
        /// <summary>
        /// IADMTYPE and ADMTYPE above are separate values. Likewise PMTTYPE below ("PMTTYPE") is
        /// distinct from PAYMENT_TYPE ("PAYTYPE") and from OO.PMTACCTYP.
        /// </summary>
        public const string IADMTYPE = "IADMTYPE";
        public const string FEETYPE = "FEETYPE";
        public const string PMTTYPE = "PMTTYPE";
        public const string PMTLOC = "PMTLOC";
        public const string OOSCR = "OOSCR";
        public const string OOPMTCAT = "OOPMTCAT";
        /// <summary>
        /// OACCSTS here, and OOPMTSTS, PMTTRNS and OOAPPSTS further down, all repeat values that
        /// the OO nested class also declares under the same names. The outer and nested members are
        /// interchangeable because each pair holds equal strings.
        /// </summary>
        public const string OACCSTS = "OACCSTS";
        public const string SALESTAX = "SALESTAX";
        public const string Credential_Queue_Status = "BCSTAT";
        public const string BATCH_STATUS_NOTIFICATION = "AUTNOTBT";
        /// <summary>
        /// REPTYPE ("REPTYPE") and RPTTYP below ("RPTTYP") are distinct codes, and so are
        /// REFUNDTYPE ("RFNDTYPE") and REFUND_STATUS ("RFNDSTS").
        /// </summary>
        public const string REPTYPE = "REPTYPE";
        public const string REFUNDTYPE = "RFNDTYPE";
        public const string OSPFTYPE = "OSPFTYPE";
        public const string OSPFSTS = "OSPFSTS";
        public const string OSPFDTYP = "OSPFDTYP";
        public const string OPDDUR = "OPDDUR";
        public const string OPMTSTS = "OPMTSTS";
        public const string OPMTETYP = "OPMTETYP";
        public const string OPMTRTYP = "OPMTRTYP";
        public const string USERACTIVITY = "USERACTV";
        public const string ALOADCAT = "ALOADCAT";
        public const string ALOADTYP = "ALOADTYP";
        public const string ALOADSCT = "ALOADSCT";
        public const string ALOADETP = "ALOADETP";
        public const string LOADDESC = "LOADDESC";
        public const string OCONDCAT = "OCONDCAT";
        public const string RPTTYP = "RPTTYP";
        public const string TRANSMITTAL_OPERATION = "TRANSOP";
        public const string IF_TRANSMITTAL_OPERATION = "IFTRANSOP";
        public const string PRMT_TRANSMITTAL_OPERATION = "TRANSPRMT";
        public const string BATCHPROCESS_STATUS = "BATCSTAT";
        public const string CLARING_HOUSE = "CLRHOUSE";
        public const string CLRREPORTS = "CLRREPORTS";
        public const string OOPMTSTS = "OOPMTSTS";
        public const string PMTTRNS = "PMTTRNS";
        public const string OOAPPSTS = "OOAPPSTS";
        public const string OANEQTYP = "OANEQTYP";
        public const string OVCEQTYP = "OVCEQTYP";
        public const string OVMEQTYP = "OVMEQTYP";
        public const string OEQUPTYP = "OEQUPTYP";
        public const string SRAPPSTS = "SRAPPSTS";
        public const string APPLIEDBYTP = "APPLIEDBYTP";
        public const string REQFOR = "REQFOR";
        public const string ODELVMTH = "ODELVMTH";
        public const string OODOCTYP = "OODOCTYP";
        public const string LETTER_TEMPLATE_CATAGORY = "LTCAT";
        public const string LETTER_TEMPLATE_APPLICATION = "LTAPP";
        public const string CUSTOMER_MERGEE_APPLICATION = "MERGEAPP";
        public const string NEW_CUSTOMER_MERGEE_APPLICATION = "NEWMERGE";
        public const string IRP_BATCH_PROCESS = "IRPBATCH";
        public const string Audit_BATCH_PROCESS = "AUDBATCH";
        /// <summary>
        /// The slash in "O/OMDULE" is part of the value, unlike the four module codes that follow.
        /// The member names spell "MODLUE" while the values spell "MDULE"; use the names as they
        /// stand.
        /// </summary>
        public const string OOMODLUE = "O/OMDULE";
        public const string IRPMODLUE = "IRPMDULE";
        public const string ENTMODLUE = "ENTMDULE";
        public const string IFTAMODLUE = "IFTAMDULE";
        public const string DMSMODLUE = "DMSMDULE";
        public const string ENT_BATCH_PROCESS = "ENTBATCH";
        public const string OPERATION_MODE = "OPRMODE";
        public const string QPRIOR = "QPRIOR";
        public const string QUEUESTAT = "QUEUESTAT";
        public const string SLOADTYP = "SLOADTYP";
        /// <summary>
        /// PAYMENT_STATUS gives "PMTSTS", which differs from PMTSTATUS ("PMTSTATUS"), OPMTSTS and
        /// OOPMTSTS elsewhere in this class.
        /// </summary>
        public const string PAYMENT_STATUS = "PMTSTS";
        public const string Export_Type = "EXPTTYPE";
        public const string APPLTYPE = "APPLTYPE";
        public const string PREPAIDTYPE = "PREPAIDTYPE";
        public const string REFUND_REASONCD = "RFNDRSCD";
        public const string GENRIC_PMT_NAME = "GENPMTNM";
        public const string ESCRTTYP = "ESCRTTYP";
        /// <summary>
        /// The value "OOBATCH" equals OO.BATCH_PROCESS. The other batch-process members in this
        /// class (IRP, audit, ENT, IFTA, FTAX, LIC) each carry their own value.
        /// </summary>
        public const string OO_BATCH_PROCESS = "OOBATCH";
        public const string USERTYPE = "USERTYPE";
        /// <summary>
        /// LEDGER_TYPES gives "LEDREP", which sets it apart from the LEDGER constant ("LEDGER") and
        /// from the IF_LEDGER_TYPES and OO.OO_LEDGER_TYPES values that add a prefix to the same
        /// stem.
        /// </summary>
        public const string LEDGER_TYPES = "LEDREP";
        public const string CNT_DIST_REPORTS_YEARLY = "CLDRYR";
        public const string CNT_DIST_REPORTS_MONTHLY = "CLDRMO";
        public const string CMVFLEET_TYPES = "CMVFLTTYPE";
        public const string PRODUCTION_REPORTS = "PRDRPT";
        public const string CUSTOMER_TYPES = "CUSTMTYP";
        public const string REGISTRATION_TYPES = "REGTYP";
        public const string NAME_CHG_COND = "NAMECOND";
        public const string CARRIER_TYPES = "CARRTYP";
        public const string CELLPROVIDER_TYPES = "CELLPRVDR";
        public const string GENDER = "GENDER";
        public const string MAX_GROSS_WEIGHT = "MAXGWT";
        public const string CA_MAX_GROSS_WEIGHT = "CAMAXGWT";
        /// <summary>
        /// The ampersand is part of "YES&amp;NO", and Routing.YESNO holds the identical string. If
        /// the value is written into XML or HTML, the ampersand has to be escaped like any other.
        /// </summary>
        public const string YES_NO = "YES&NO";
        /// <summary>
        /// The name has one more T than the value: HVUTTYPE yields "HVUTYPE". Likewise IFTAINVTYPE
        /// below yields "IFTINVTYPE".
        /// </summary>
        public const string HVUTTYPE = "HVUTYPE";
        public const string TITLE_DOC_TYPE = "TTLDCTP";
        public const string SPECIAL_USE = "SCLUSE";
        public const string FLTAPTYP = "FLTAPTYP";
        public const string IRPINVTYPE = "IRPINVTYPE";
        public const string OPAINVTYPE = "OPAINVTYPE";
        public const string INVSUBTYPE = "INVSUBTYPE";
        public const string IFTAINVTYPE = "IFTINVTYPE";
        public const string PRMTINVTYPE = "PRMTINVTYPE";
        public const string TRIPINVTYPE = "TRIPINVTYPE";
        public const string ENTOPTCODE = "ENTOPTCODE";
        public const string INVSTAT = "INVSTAT";
        /// <summary>
        /// INVTYPE and INVSTAT hold short values distinct from INVENTORY_TYPE ("INVTTYP") and the
        /// IRP, OPA, IFTA, PRMT, TRIP and CMV invoice-type members, each of which has its own
        /// value.
        /// </summary>
        public const string INVTYPE = "INVTYPE";
        public const string PURGE = "PURGE";
        public const string INTERNET_CASH_DRAWER = "INETCD";
        public const string EVENTLOG = "EVENTLOG";
        /// <summary>
        /// DIST_TYPES and OFFC_TYPES keep an underscore inside their values, while DISTTYPE and
        /// OFFCTYPE further down are different strings without one.
        /// </summary>
        public const string DIST_TYPES = "DIST_TYPES";
        public const string OFFC_TYPES = "OFFC_TYPES";
        public const string DISTTYPE = "DISTTYPE";
        public const string FLTTYPEI = "FLTTYPEI";
        public const string WGTTYPE = "WGTTYPE";
        /// <summary>
        /// This is the only value in the class written in mixed case, so it equals an upper-case
        /// "ESCROW" only under a case-insensitive comparison. The other escrow members (ESCRTTYP,
        /// ESCSTAT, ESCREPT) are distinct upper-case codes.
        /// </summary>
        public const string Escrow = "Escrow";
        public const string InvoiceReportType = "IRPTTYPE";
        public const string PlateDeleteReason = "PLDLTRSN";
        public const string BUCDLNPS = "BUCDLNPS";
        public const string DELPLST = "DELPLST";
        public const string DENRSCD = "DENRSCD";
        public const string SUSLIST = "SUSLIST";
        public const string CMVFeeDistribution = "CMVDSTOP";
        public const string SABHRSMODE = "SABHRSMODE";
        public const string APMODE = "APMODE";
        public const string CVWMODE = "CVWMODE";
        public const string BAHMAOPC = "BAHMAOPC";
        public const string VEHSFTYLIST = "VEHSFTYLIST";
        public const string TITLE_REQUEST_STATUS = "TTLREQSTS";
        public const string TITLE_REGISTRATION_TYPE = "TTLREGTYP";
        public const string TITLE_VEHICLE_TYPE = "TTLVEHTYP";
        public const string TITLE_ACQUISITION_CODE = "TTLACQCD";
        public const string TITLE_SPECIAL_MAIL_OUT = "TTLSPCMAIL";
        public const string TITLE_PT_RELATIONSHIP = "TTLPTREL";
        public const string TITLE_MILEAGE_TYPE = "TTLMLGTYP";
        public const string TITLE_TRANSACTION_TYPE = "TTLTRANTYP";
        public const string WEEKDAY = "WEEKDAY";
        public const string ESCSTAT = "ESCSTAT";
        public const string OFFCTYPE = "OFFCTYPE";
        public const string BUSDCLOSE = "BUSDCLOSE";
        public const string TTLFUNCTION = "TTLFUNCTION";
        public const string IntraRegFeeType = "REGFEETYP";
        public const string RESTRICTED_PLATE_TYPE = "RESTPLTTYPE";
        public const string COUNTY_PLATE_TYPE = "CNTYPLTTYPE";
        public const string VEHICLE_USE_TYPE = "VEHUSETYPE";
        public const string ENTITYTYP = "ENTITYTYP";
        public const string BILLQSTATUS = "BILLQSTATUS";
        public const string AUDIT_RESULT = "AUDRSLT";
        public const string VEH_TTL_STAT = "VEHTTLSTAT";
        public const string TATYPE = "TATYPE";
        public const string CVWSFRCD = "CVWSFRCD";
        public const string CVWSFRCDBS = "CVWSFRCDBS";
        public const string GRATIS = "GRATIS";
        public const string GRTBUOPT = "GRTBUOPT";
        public const string GRTWQSTS = "GRTWQSTS";
        public const string RENEWAL_BATCH_OPERATIONS = "RENOPR";
        public const string IRP_VS_IFTA_DISTANCE_TYPE = "MLGIRPIFT";
        public const string LEASETYPE = "LEASETYPE";
        public const string BUSINESSDAY_STATUS = "BUSSTAT";
        public const string LETTERTYP = "LETTERTYP";
        public const string ESCREPT = "ESCREPT";
        public const string LICENSETYPE = "LICENSETYPE";
        public const string BONDTYPE = "BONDTYPE";
        public const string BONDRSN = "BONDRSN";
        public const string BONDSTAT = "BONDSTAT";
        public const string OPEN_BUSINESS_PERIOD = "OBPCD";
        public const string SELFREGDOC = "SELFREGDOC";
        public const string REINSTATEMENTFEE = "RIF";
        public const string CH_UPLOAD_ERROR_TYPES = "CHUERRTYPES";
        public const string NOTIFICATION_PTN_BATCH_OPERATIONS = "PTNOPR";
        public const string TARGETHIST = "TARGETHIST";
        public const string PROCESSMODE = "PROCESSMODE";
        public const string PRISMSUSTYPE = "PRISMSUSTYPE";
        public const string IFBUSSTYPE = "IFBUSSTYPE";
        public const string IFQTR = "IFQTR";
        public const string IF_SUPPLEMENT_TYPE = "IFSUPPTYPE";
        public const string IF_LEDGER_TYPES = "IFLEDREP";
        public const string IFTA_BATCH_PROCESS = "IFTABATCH";
        public const string SUSP_NON_FILER = "SUSPNONF";
        public const string REVO_NON_FILER = "REVONONF";
        public const string IFPKGTYPE = "IFPKGTYPE";
        public const string IFPKGNAMEIRP = "IFPGNAMEIRP";
        public const string IFPKGNAMEIFTA = "IFPGNAMEIFTA";
        public const string IFSORTOP = "IFSORTOP";
        public const string IFCARSTAT = "IFCARSTAT";
        public const string IFREPTYPES = "IFREPTYPES";
        public const string APPTYPES = "APPTYPES";
        public const string IFBATACCOP = "IFBATACCOP";
        public const string IFBATDEMOP = "IFBATDEMOP";
        public const string IFBATPROMOP = "IFBATPROMOP";
        public const string IFREFTYPE = "IFREFTYPE";
        public const string IFINVTYPES = "IFINVTYPES";
        public const string IFMONTH = "IFMONTH";
        public const string TVRMONTH = "TVRMONTH";
        public const string IFTRAMREP = "IFTRAMREP";
        public const string IFTAXRTSTAT = "IFTAXRTSTAT";
        /// <summary>
        /// QUEUESTATUS ("QUEUESTATUS") and QUEUESTAT above ("QUEUESTAT") are separate codes that
        /// differ only by their ending.
        /// </summary>
        public const string QUEUESTATUS = "QUEUESTATUS";
        public const string NPRPRO = "NPRPRO";
        public const string NFRPRO = "NFRPRO";
        public const string AURPRO = "AURPRO";
        public const string ENTLDR = "ENTLDR";
        public const string ENTWEBSUM = "ENTWEBSUM";
        public const string IFDOCTYPE = "IFDOCTYPE";
        public const string IFSUPDOCTYPE = "IFSUPDOCTYPE";
        public const string IFREVLETTER = "IFREVLETTER";
        public const string CMVINVTYPE = "CMVINVTYPE";
        public const string FEECODE = "FEECODE";
        public const string AUDSTAT = "AUDSTAT";
        public const string ADNOTIFYTYPE = "ADNOTIFYTYPE";
        public const string IFLICESTAT = "IFLICESTAT";
        public const string AUTOPTYPE = "AUTOPTYPE";
        public const string FTAX_BATCH_PROCESS = "FTAXBATCH";
        public const string HNDWRTNBNK = "HNDWRTNBNK";
        public const string MAPSTS = "MAPSTS";
        public const string OPRTYPE = "OPRTYPE";
        public const string VEHDELRSNS = "VEHDELRSNS";
        public const string WPDOCS = "WPDOCS";
        public const string DURATION = "DURATION";
        public const string EXEMPTTYPE = "EXEMPTTYPE";
        public const string OVRWTTYPE = "OVRWTTYPE";
        public const string GVW = "GVW";
        public const string WGTINCRSTO = "WGTINCRSTO";
        public const string NUMOFPMT = "NUMOFPMT";
        /// <summary>
        /// Both values begin with digits that the member names leave out, since a C# identifier
        /// cannot start with a digit. The value "120HOURSPMT" is reached as HOURSPMT and
        /// "30DAYSPMT" as DAYSPMT.
        /// </summary>
        public const string HOURSPMT = "120HOURSPMT";
        public const string DAYSPMT = "30DAYSPMT";
        public const string PMTSTATUS = "PMTSTATUS";
        public const string LEDAPPTYPE = "LEDAPPTYPE";
        public const string PERMIT_CVIEW_DAILY = "PRMTDAILY";
        public const string PERMIT_CVIEW_BASELINE = "PRMTBSLN";
        public const string DBTYPE = "DBTYPE";
        public const string TYOFAUTH = "TYOFAUTH";
        public const string OPAUTHTY = "OPAUTHTY";
        public const string PLAPROPDINS = "PLAPROPDINS";
        public const string HHGOODS = "HHGOODS";
        public const string COVTYPE = "COVTYPE";
        public const string FORMTY = "FORMTY";
        public const string CLSDIV = "CLSDIV";
        public const string NPG = "NPG";
        public const string OPACT = "OPACT";
        public const string VEHOWN = "VEHOWN";
        public const string OPARATNG = "OPARATNG";
        public const string CANFORMTY = "CANFORMTY";
        public const string OPALICTYPE = "OPALICTYPE";
        public const string LICSTAT = "LICSTAT";
        public const string HMLBUSSTYPE = "HMLBUSSTYPE";
        public const string HMLOPERTYPE = "HMLOPERTYPE";
        public const string HMLWORKCOMP = "HMLWORKCOMP";
        public const string LICSUPPTYPE = "LICSUPPTYPE";
        public const string LIC_BATCH_PROCESS = "LICBATCH";
        public const string MobileUserStatus = "MBLUSERSTS";
        /// <summary>
        /// Unlike every member above, this field and the next are static fields, not const. Their
        /// values are read at run time rather than copied into callers, and they can be reassigned
        /// because they are not readonly. They also cannot appear where C# requires a constant
        /// expression, such as switch case labels, attribute arguments or default parameter values.
        /// </summary>
        public static string OVERRIDE_REASON_CD = "OVRRDRSN";
        public static string VINBDYTYP = "VINBDYTYP";

        /// <summary>
        /// OO_W2 Database Tables
        /// </summary>
        public class OO
        {
            /// <summary>
            /// Members of this nested class are reached as CdTableNames.OO plus the member name.
            /// The class is not static and holds only constants. Several of its values (LANGPREF,
            /// OADDRTYP, OACCSTS, OOAPPSTS, OOPMTSTS, PMTTRNS, OOBATCH, VEHMAKE) equal outer-class
            /// values, so either spelling yields the same string.
            /// </summary>
            public const string PMTACCTYP = "PMTACCTYP";
            public const string LANGPREF = "LANGPREF";
            public const string ADDRESS_TYPE = "OADDRTYP";
            public const string OACCSTS = "OACCSTS";
            public const string OOAPPSTS = "OOAPPSTS";
            public const string OOPMTSTS = "OOPMTSTS";
            public const string PMTTRNS = "PMTTRNS";
            public const string BATCH_PROCESS = "OOBATCH";
            /// <summary>
            /// The value "OOLEDREP" is distinct from the outer LEDGER_TYPES ("LEDREP") and
            /// IF_LEDGER_TYPES ("IFLEDREP").
            /// </summary>
            public const string OO_LEDGER_TYPES = "OOLEDREP";
            public const string WPSTAT = "WPSTAT";
            public const string WPPRIOR = "WPPRIOR";
            public const string Vehicle_Make = "VEHMAKE";
            /// <summary>
            /// The value "OOVEHSTAT" differs from the outer VEHSTAT, so the two are not
            /// interchangeable.
            /// </summary>
            public const string Vehicle_Status = "OOVEHSTAT";
            /// <summary>
            /// The four permit-subtype values share the "OO" prefix and the "PMTTYP" ending, and
            /// differ only in the letters between them, which do not always match the name suffix:
            /// BT gives "OOBTMPMTTYP".
            /// </summary>
            public const string PERMIT_SUBTYPE_AN = "OOANPMTTYP";
            public const string PERMIT_SUBTYPE_T = "OOTMPMTTYP";
            public const string PERMIT_SUBTYPE_BT = "OOBTMPMTTYP";
            public const string PERMIT_SUBTYPE_BS = "OOBSPMTTYP";
            public const string TRIPLES = "OOTRIPLES";
            /// <summary>
            /// The name prefix is not carried into the value: BTEXCWEIGHT gives "OOEXCWEIGHT",
            /// while BSEXCWEIGHT below gives the shorter "OOBSEXCWGT".
            /// </summary>
            public const string BTEXCWEIGHT = "OOEXCWEIGHT";
            public const string CC_RESIDENCY = "OOCCRES";
            public const string OOSDLMNTPLT = "OOSDLMNTPLT";
            public const string OOGVWFEECLS = "OOGVWFEECLS";
            public const string BSEXCWEIGHT = "OOBSEXCWGT";
            public const string HRRPTTYP = "HRRPTTYP";
            public const string OO_WORKFLOW_REPORT_TYPE = "OOWRKFLREP";
            public const string OOHWSTAT = "OOHWSTAT"; //Haulers work status.
            public const string OOLOADETYP = "OOLOADETYP"; //Only Exceptional load type
            /// <summary>
            /// MCSIP_LEVEL keeps its underscore in the value and is distinct from the outer MCSIP
            /// constant ("MCSIP").
            /// </summary>
            public const string USDOTSTATUS = "USDOTSTATUS";
            public const string MCSIP_LEVEL = "MCSIP_LEVEL";
            public const string OOGISAHRTYP = "OOGISAHRTYP";
            public const string OOBRDGSTAT = "OOBRDGSTAT";
            public const string OODIRECTION = "OODIRECTION";
            public const string OOMAPTYPE = "OOMAPTYPE";

            public const string ENVTYP = "ENVTYP"; //Mobile Application - Device Type - Desktop,Tablet,Mode
            public const string WORKABLEFOR = "WORKABLEFOR"; //Mobile Application - Customer Reg No search - Transaction Type -IFTA,IRP,PRMT,CVIEW
            public const string ROUTETYPE="ROUTETYPE";

            /// <summary>
            /// The six OOAN values that follow share a prefix and differ only in their endings, so
            /// each must be copied exactly.
            /// </summary>
            public const string OOANOLWGT = "OOANOLWGT";
            public const string OOANFLWGT = "OOANFLWGT";
            public const string OOANLWGT = "OOANLWGT";
            public const string OOANOGCWGT = "OOANOGCWGT";
            public const string OOANTW = "OOANTW";
            public const string OOANCS = "OOANCS";
            /// <summary>
            /// The bridge-analysis values all begin "OOANLY" and are distinct from OOBRDGSTAT
            /// above, even though both name groups refer to bridges.
            /// </summary>
            public const string BRIDGE_ANALYSIS_STAT = "OOANLYSTAT";
            public const string BRIDGE_ANALYSIS_BRIDGE_CALCULATION_TYPE = "OOANLYBCALC";
            public const string BRIDGE_ANALYSIS_BRIDGE_STAT = "OOANLYBSTAT";
            public const string BRIDGE_ANALYSIS_BRIDGE_RESTRICTION = "OOANLYBRES";
            public const string BRIDGE_ANALYSIS_HANDLOG_MODE = "OOANLYLOGMD";
        }

        /// <summary>
        /// Table list from the OORPTG DB - Used in Routing,BSN and/or OO_W2 modules
        /// </summary>
        public class Routing
        {
            /// <summary>
            /// Members here are reached as CdTableNames.Routing plus the member name. YESNO repeats
            /// the outer YES_NO value "YES&amp;NO", and every other member has a value not declared
            /// elsewhere in this class.
            /// </summary>
            public const string OORESSTATUS = "OORESSTATUS";
            public const string RESCATEGORY = "RESCATEGORY";
            public const string RESREASON = "RESREASON";
            public const string YESNO = "YES&NO";
            public const string OORESTYPE = "OORESTYPE";
            /// <summary>
            /// The three restriction-notification values begin "OORNOTIF" or "OORSTR". They are
            /// distinct from OORESTYPE and OORESSTATUS above.
            /// </summary>
            public const string RESTRICTION_NOTIFICATION_OPERATION_MODE = "OORNOTIFOP";
            public const string RESTRICTION_NOTIFICATION_RECORD_STATUS = "OORNOTIFSTAT";
            public const string RESTRICTION_NOTIFICATION_RESTRICTION_TYPES = "OORSTRTYPE";
        }
    }
}
