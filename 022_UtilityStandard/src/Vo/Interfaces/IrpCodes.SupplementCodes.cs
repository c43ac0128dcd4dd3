namespace Utility.Standard.Vo.Interfaces
{
    // Code groups 016's SupplementCommandService reads with .ToString() (the first commit's
    // `using Utility.Standard.Vo.Interfaces;`). Each member's name is its code.

    public enum DocumentLabel { BOSL, CBR, EDS, FADI, HVUT, IFC, INQ, INR, INS, LSC, OPR, PF4, PLDT, POW, PVT, REG, SLI, SLT, SRF, TTL, VI }

    public enum SupplementType { AVE, CFF, CFN, CWT, RCC, RNC, RST, RTG, RWC, SFN, SHP, VCF, VCT }

    /// <summary>Supplement status: I invoiced, U unbilled.</summary>
    public enum StatusIndicatorType { I, U }

    /// <summary>Section of a supplement row: A after, B before.</summary>
    public enum SectionTypeInd { A, B }

    public enum FormTypeIndicator { C, CLS, I, O }

    /// <summary>ADDR_TYPE: M mailing, P physical.</summary>
    public enum AddressTypeInd { M, P }

    public enum AddressRelatedToInd { I }

    public enum ActivityTypeInd { EXT_SUBMIT, INT_SUBMIT }

    /// <summary>Labels of the program transaction text of an invoice.</summary>
    public enum ServiceIndicator { AC, FL, FLYR, Supp }

    /// <summary>Use tax exemption: C and S are exempt.</summary>
    public enum ExemptedStatus { C, S }

    /// <summary>Program area of an invoice.</summary>
    public enum ModuleSecured { IRP, INTRASTATE }

    public enum TransactionStepType { CANCEL, REMOVE_FRM_CART }

    public enum PaymentOption { S }

    public enum MiscType { P }

    public enum YorN { Y, N, O }
}
