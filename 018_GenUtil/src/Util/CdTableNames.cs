namespace GenUtil.Util;

/// <summary>
///     CodeTable Name Constants
/// </summary>
// ReSharper disable once InconsistentNaming
public static class CdTableNames {
    /// <summary>The ACCLVL</summary>
    public const string ACCLVL = "ACCLVL";

    /// <summary>The ACCOUNT STATUS</summary>
    public const string ACCOUNT_STATUS = "ACCSTS";

    /// <summary>The ADMTYPE</summary>
    public const string ADMTYPE = "ADMTYPE";

    /// <summary>The AUDDES</summary>
    public const string AUDDES = "AUDDES";

    /// <summary>The AUDINVC</summary>
    public const string AUDINVC = "AUDINVC";

    /// <summary>The BASEJUR</summary>
    public const string BASEJUR = "BASEJUR";

    /// <summary>The BDYSTYL</summary>
    public const string BDYSTYL = "BDYSTYL";

    /// <summary>The BDYSTYLE</summary>
    public const string BDYSTYLE = "BDYSTYLE";

    /// <summary>The BILINVC</summary>
    public const string BILINVC = "BILINVC";

    /// <summary>The CNTRYCD</summary>
    public const string CNTRYCD = "CNTRYCD";

    /// <summary>The CNTYCD</summary>
    public const string CNTYCD = "CNTYCD";

    /// <summary>The COMMCLS</summary>
    public const string COMMCLS = "COMMCLS";

    /// <summary>The CVIEW</summary>
    public const string CVIEW = "CVIEW";

    /// <summary>The DELRSNS</summary>
    public const string DELRSNS = "DELRSNS";

    /// <summary>The DT1D361</summary>
    public const string DT1D361 = "DT1D361";

    /// <summary>The DT1D854</summary>
    public const string DT1D854 = "DT1D854";

    /// <summary>The DT1D856</summary>
    public const string DT1D856 = "DT1D856";

    /// <summary>The DT1D862</summary>
    public const string DT1D862 = "DT1D862";

    /// <summary>The DT1D863</summary>
    public const string DT1D863 = "DT1D863";

    /// <summary>The DT1D963</summary>
    public const string DT1D963 = "DT1D963";

    /// <summary>The DUPRSNS</summary>
    public const string DUPRSNS = "DUPRSNS";

    /// <summary>The ERROR</summary>
    public const string ERROR = "ERROR";

    /// <summary>The FEDCNTY</summary>
    public const string FEDCNTY = "FEDCNTY";

    /// <summary>The FLTSTS</summary>
    public const string FLTSTS = "FLTSTS";

    /// <summary>The FLTTYPE</summary>
    public const string FLTTYPE = "FLTTYPE";

    /// <summary>The IACCSTS</summary>
    public const string IACCSTS = "IACCSTS";

    /// <summary>The IFACCSTS</summary>
    public const string IFACCSTS = "IFACCSTS";

    /// <summary>The I f_ flee t_ status</summary>
    public const string IF_FLEET_STATUS = "IFFLTSTS";

    /// <summary>The IFLTSTS</summary>
    public const string IFLTSTS = "IFLTSTS";

    /// <summary>The IFTA1</summary>
    public const string IFTA1 = "IFTA1";

    /// <summary>The INVENTRY</summary>
    public const string INVENTRY = "INVENTRY";

    /// <summary>The inventory type</summary>
    public const string INVENTORY_TYPE = "INVTTYP";

    /// <summary>The inventory status</summary>
    public const string INVENTORY_STATUS = "INVTSTS";

    /// <summary>The inventory type irp</summary>
    public const string INVENTORY_TYPE_IRP = "INVTTYPI";

    /// <summary>The inventory status irp</summary>
    public const string INVENTORY_STATUS_IRP = "INVSTASI";

    /// <summary>The IRP1</summary>
    public const string IRP1 = "IRP1";

    /// <summary>The LEDGER</summary>
    public const string LEDGER = "LEDGER";

    /// <summary>The MAKE</summary>
    public const string MAKE = "MAKE";

    /// <summary>The MCSIP</summary>
    public const string MCSIP = "MCSIP";

    /// <summary>The MODNAME</summary>
    public const string MODNAME = "MODNAME";

    /// <summary>The MVPDPS6</summary>
    public const string MVPDPS6 = "MVPDPS6";

    /// <summary>The MVPDPS8</summary>
    public const string MVPDPS8 = "MVPDPS8";

    /// <summary>The MVPDPSC</summary>
    public const string MVPDPSC = "MVPDPSC";

    /// <summary>The NAME</summary>
    public const string NAME = "NAME";

    /// <summary>The PATH</summary>
    public const string PATH = "PATH";

    /// <summary>The PAYOPTN</summary>
    public const string PAYOPTN = "PAYOPTN";

    /// <summary>The PRDCTTYP</summary>
    public const string PRDCTTYP = "PRDCTTYP";

    /// <summary>The PRINTKRC</summary>
    public const string PRINTKRC = "PRINTKRC";

    /// <summary>The PRINTOTH</summary>
    public const string PRINTOTH = "PRINTOTH";

    /// <summary>The PRISM</summary>
    public const string PRISM = "PRISM";

    /// <summary>The REGSTTS</summary>
    public const string REGSTTS = "REGSTTS";

    /// <summary>The refund_status</summary>
    public const string REFUND_STATUS = "RFNDSTS";

    /// <summary>The SECGRP</summary>
    public const string SECGRP = "SECGRP";

    /// <summary>The SECTYP</summary>
    public const string SECTYP = "SECTYP";

    /// <summary>The softcana</summary>
    public const string SOFTCANP = "SOFTCANP";

    /// <summary>The softfee</summary>
    public const string SOFTFEEC = "SOFTFEEC";

    /// <summary>The softseca</summary>
    public const string SOFTSECA = "SOFTSECA";

    /// <summary>The SUPPSTS</summary>
    public const string SUPPSTS = "SUPPSTS";

    /// <summary>The SUPPTYP</summary>
    public const string SUPPTYP = "SUPPTYP";

    /// <summary>The supplement_type</summary>
    public const string SUPPLEMENT_TYPE = "SUPPTYPE";

    /// <summary>The VEHBDY</summary>
    public const string VEHBDY = "VEHBDY";

    /// <summary>The VEHSTS</summary>
    public const string VEHSTS = "VEHSTS";

    /// <summary>The VSUTYPE</summary>
    public const string VSUTYPE = "VSUTYPE";

    /// <summary>The ent client_ status</summary>
    public const string ENTCLIENT_STATUS = "ENTCLSTS";

    /// <summary>The phx client_ status</summary>
    public const string PHXCLIENT_STATUS = "PHXCLSTS";

    /// <summary>The axl e_ o f_ VEHICLE</summary>
    public const string AXLE_OF_VEHICLE = "AXLE";

    /// <summary>The IFFUEL</summary>
    public const string IFFUEL = "IFFUEL";

    /// <summary>The iooswmssages</summary>
    public const string IOOSMSGS = "IOOSMSGS";

    /// <summary>The ocatin</summary>
    public const string PROCLOC = "SRVCLOC";

    /// <summary>The ocatin</summary>
    public const string PURLOC = "PURLOC";

    /// <summary>The hstsltyp</summary>
    public const string HSTSLTYP = "HSTSLTYP";

    /// <summary>The langpref</summary>
    public const string LANGPREF = "LANGPREF";

    /// <summary>The acslvl</summary>
    public const string ACSLVL = "ACSLVL";

    /// <summary>The cvorind</summary>
    public const string CVORIND = "CVORIND";

    /// <summary>The docstat</summary>
    public const string DOCSTAT = "DOCSTAT";

    /// <summary>The deltype</summary>
    public const string DELIVERY_TYPE = "DELTYPE";

    /// <summary>The mailtype</summary>
    public const string MAILING_TYPE = "MAILTYPE";

    /// <summary>The OADDRTYP</summary>
    public const string ADDRESS_TYPE = "OADDRTYP";

    /// <summary>The RESNCODE</summary>
    public const string REASON_CODE = "RESNCODE";

    /// <summary>The fueltype</summary>
    public const string FUELTYPE = "FUELTYPE";

    /// <summary>The l body style</summary>
    public const string LCSBODYSTYLE = "LBDYSTYL";

    /// <summary>The vehbrand</summary>
    public const string VEHBRAND = "VEHBRAND";

    /// <summary>The VEHSTAT</summary>
    public const string VEHSTAT = "VEHSTAT";

    /// <summary>The Colors</summary>
    public const string COLOUR = "COLOUR";

    /// <summary>The HSTEXMP</summary>
    public const string HSTEXMP = "HSTEXMP";

    /// <summary>The RSTEXMP</summary>
    public const string RSTEXMP = "RSTEXMP";

    /// <summary>The plate_ status</summary>
    public const string PLATE_STATUS = "PLATSTAT";

    /// <summary>The PLATDISP</summary>
    public const string PLATE_DISPOSITION = "PLATDISP";

    /// <summary>The VDOCTYP</summary>
    public const string VEHDOCTYPES = "VDOCTYP";

    /// <summary>The blddoctyp</summary>
    public const string BILLDOCTYPES = "BLDOCTYP";

    /// <summary>The nscval</summary>
    public const string NSCVAL = "NSCVAL";

    /// <summary>The FEEOPR</summary>
    public const string FEEOPR = "FEEOPR";

    /// <summary>The FEECAT</summary>
    public const string FEECAT = "FEECAT";

    /// <summary>The iadmtype</summary>
    public const string IADMTYPE = "IADMTYPE";

    /// <summary>The FEETYPE</summary>
    public const string FEETYPE = "FEETYPE";

    /// <summary>The pmttype</summary>
    public const string PMTTYPE = "PMTTYPE";

    /// <summary>The OEXMPTYP</summary>
    public const string OEXMPTYP = "OEXMPTYP";

    /// <summary>The OOSCR</summary>
    public const string OOSCR = "OOSCR";

    /// <summary>The OOPMTCAT</summary>
    public const string OOPMTCAT = "OOPMTCAT";

    /// <summary>The OACCSTS</summary>
    public const string OACCSTS = "OACCSTS";

    /// <summary>The REPTYPE</summary>
    public const string REPTYPE = "REPTYPE";

    /// <summary>The REFUNDTYPE</summary>
    public const string REFUNDTYPE = "RFNDTYPE";

    /// <summary>The OSPF type</summary>
    public const string OSPFTYPE = "OSPFTYPE";

    /// <summary>The OSPFSTS</summary>
    public const string OSPFSTS = "OSPFSTS";

    /// <summary>The OSPFDTYP</summary>
    public const string OSPFDTYP = "OSPFDTYP";

    /// <summary>The OPDDUR</summary>
    public const string OPDDUR = "OPDDUR";

    /// <summary>The OPMTSTS</summary>
    public const string OPMTSTS = "OPMTSTS";

    /// <summary>The OPMTETYP</summary>
    public const string OPMTETYP = "OPMTETYP";

    /// <summary>The OPMTRTYP</summary>
    public const string OPMTRTYP = "OPMTRTYP";

    /// <summary>The USERACTV</summary>
    public const string USERACTIVITY = "USERACTV";

    /// <summary>The ALOADCAT</summary>
    public const string ALOADCAT = "ALOADCAT";

    /// <summary>The ALOADTYP</summary>
    public const string ALOADTYP = "ALOADTYP";

    /// <summary>The ALOADSCT</summary>
    public const string ALOADSCT = "ALOADSCT";

    /// <summary>The ALOADETP</summary>
    public const string ALOADETP = "ALOADETP";

    /// <summary>The PLOADETP</summary>
    public const string PLOADETP = "PLOADETP";

    /// <summary>The loaddesc</summary>
    public const string LOADDESC = "LOADDESC";

    /// <summary>The OCONDCAT</summary>
    public const string OCONDCAT = "OCONDCAT";

    /// <summary>The RPTTYP</summary>
    public const string RPTTYP = "RPTTYP";

    /// <summary>The TRANSOP</summary>
    public const string TRANSMITTAL_OPERATION = "TRANSOP";

    /// <summary>The BATCSTAT</summary>
    public const string BATCHPROCESS_STATUS = "BATCSTAT";

    /// <summary>The OOPMTSTS</summary>
    public const string OOPMTSTS = "OOPMTSTS";

    /// <summary>The PMTTRNS</summary>
    public const string PMTTRNS = "PMTTRNS";

    /// <summary>The OOAPPSTS</summary>
    public const string OOAPPSTS = "OOAPPSTS";

    /// <summary>The OANEQTYP</summary>
    public const string OANEQTYP = "OANEQTYP";

    /// <summary>The OVCEQTYP</summary>
    public const string OVCEQTYP = "OVCEQTYP";

    /// <summary>The OVMEQTYP</summary>
    public const string OVMEQTYP = "OVMEQTYP";

    /// <summary>The OEQUPTYP</summary>
    public const string OEQUPTYP = "OEQUPTYP";

    /// <summary>The ODELVMTH</summary>
    public const string ODELVMTH = "ODELVMTH";

    /// <summary>The OODOCTYP</summary>
    public const string OODOCTYP = "OODOCTYP";

    /// <summary>The templatecatogory</summary>
    public const string LETTER_TEMPLATE_CATAGORY = "LTCAT";

    /// <summary>The templateapplication</summary>
    public const string LETTER_TEMPLATE_APPLICATION = "LTAPP";

    /// <summary>The O i r p_ batch_ process</summary>
    public const string IRP_BATCH_PROCESS = "IRPBATCH";

    /// <summary>The audit batch process</summary>
    public const string Audit_BATCH_PROCESS = "AUDBATCH";

    /// <summary>The oomodlue</summary>
    public const string OOMODLUE = "O/OMDULE";

    /// <summary>The irpmodlue</summary>
    public const string IRPMODLUE = "IRPMDULE";

    /// <summary>The entmodlue</summary>
    public const string ENTMODLUE = "ENTMDULE";

    /// <summary>The dmsmodlue</summary>
    public const string DMSMODLUE = "DMSMDULE";

    /// <summary>The ENTDATE_PROC categor</summary>
    public const string ENT_BATCH_PROCESS = "ENTBATCH";

    /// <summary>The operation_ mode</summary>
    public const string OPERATION_MODE = "OPRMODE";

    /// <summary>The qprior</summary>
    public const string QPRIOR = "QPRIOR";

    /// <summary>The sl o a d t y p</summary>
    public const string SLOADTYP = "SLOADTYP";

    /// <summary>The PLOADTYP</summary>
    public const string PLOADTYP = "PLOADTYP";

    /// <summary>The refund reasoncd</summary>
    public const string REFUND_REASONCD = "RFNDRSCD";

    /// <summary>The genpmtnm</summary>
    public const string GENRIC_PMT_NAME = "GENPMTNM";

    /// <summary>The ESCRTTYP</summary>
    public const string ESCRTTYP = "ESCRTTYP";

    /// <summary>The oobatch_ re apply_ notice process</summary>
    public const string OO_BATCH_PROCESS = "OOBATCH";

    /// <summary>The WORKFLOW report_ type</summary>
    public const string WORKFLOW_REPORT_TYPE = "WRKFLREP";

    /// <summary>The USERTYPE</summary>
    public const string USERTYPE = "USERTYPE";

    /// <summary>The ledrep</summary>
    public const string LEDGER_TYPES = "LEDREP";

    /// <summary>The prdrpt</summary>
    public const string PRODUCTION_REPORTS = "PRDRPT";

    /// <summary>The regno</summary>
    public const string REGIONS = "REGNOO";

    /// <summary>The inetcd</summary>
    public const string INTERNET_CASH_DRAWER = "INETCD";

    /// <summary>The Credential Queue Status</summary>
    public const string Credential_Queue_Status = "BCSTAT";

    /// <summary>The L d_ map</summary>
    public const string LD_MAP = "LD_MAP";

    /// <summary>The Batch Status Notification Types</summary>
    public const string BATCH_STATUS_NOTIFICATION = "AUTNOTBT";
}
