using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace PermitProxy
{
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name = "EntInvoiceDto", Namespace = "http://schemas.datacontract.org/2004/07/GenUtil.Dto.Phoenix")]
    public class EntInvoiceDto
    {
        private int AccountNoField;

        private string AppTypeField;

        private string BatchFlgField;

        private decimal CART_PAY_AMT_CADField;

        private decimal CART_PAY_AMT_USDField;

        private int CartIdField;

        private int DepInvIdField;

        private string DescriptionField;

        private string FirstNameField;

        private decimal InvoiceAdjAmtCadField;

        private decimal InvoiceAdjAmtUsdField;

        private decimal InvoiceAmtDueCadField;

        private decimal InvoiceAmtDueRoundedDUsdField;

        private decimal InvoiceAmtDueRoundedUsdField;

        private decimal InvoiceAmtDueUsdField;

        private System.DateTime InvoiceDtField;

        private int InvoiceNoField;

        private string InvoiceStatusField;

        private string LastNameField;

        private System.DateTime LastUpdTsField;

        private string LastUpdUserIdField;

        private string LegalNameField;

        private string LegalName2Field;

        private string MiddelNameField;

        private string NameField;

        private string NameSuffixField;

        private string OfficeIdField;

        private decimal OriginalInvoiceAmtCadField;

        private decimal OriginalInvoiceAmtUsdField;

        private decimal PenaltyNinterestField;

        private string ProgramAreaField;

        private string RegTypeField;

        private int SessionNbrField;

        private string WorkStationIdField;

        public EntInvoiceDto convertToAspx(Utility.Standard.Dto.Enterprise.EntInvoiceDto InvoiceDto)
        {
            EntInvoiceDto temp = new EntInvoiceDto();
            if (InvoiceDto != null)
            {
                temp.AccountNo = InvoiceDto.AccountNo;
                temp.AppType = InvoiceDto.AppType;
                temp.BatchFlg = InvoiceDto.BatchFlg;
                temp.CartId = InvoiceDto.CartId;
                temp.CART_PAY_AMT_CAD = (decimal)InvoiceDto.CART_PAY_AMT_CAD;
                temp.CART_PAY_AMT_USD = (decimal)InvoiceDto.CART_PAY_AMT_USD;
                temp.DepInvId = InvoiceDto.DepInvId;
                temp.Description = InvoiceDto.Description;
                temp.FirstName = InvoiceDto.FirstName;
                temp.InvoiceAdjAmtCad = (decimal)InvoiceDto.InvoiceAdjAmtCad;
                temp.InvoiceAdjAmtUsd = (decimal)InvoiceDto.InvoiceAdjAmtUsd;
                temp.InvoiceAmtDueCad = (decimal)InvoiceDto.InvoiceAmtDueCad;
                temp.InvoiceAmtDueRoundedDUsd = (decimal)InvoiceDto.InvoiceAmtDueRoundedDUsd;
                temp.InvoiceAmtDueRoundedUsd = (decimal)InvoiceDto.InvoiceAmtDueRoundedUsd;
                temp.InvoiceAmtDueUsd = (decimal)InvoiceDto.InvoiceAmtDueUsd;
                temp.InvoiceDt = InvoiceDto.InvoiceDt;
                temp.InvoiceNo = InvoiceDto.InvoiceNo;
                temp.InvoiceStatus = InvoiceDto.InvoiceStatus;
                temp.LastName = InvoiceDto.LastName;
                temp.LastUpdTs = InvoiceDto.LastUpdTs;
                temp.LastUpdUserId = InvoiceDto.LastUpdUserId;
                temp.LegalName = InvoiceDto.LegalName;
                temp.LegalName2 = InvoiceDto.LegalName2;
                temp.MiddelName = InvoiceDto.MiddelName;
                temp.Name = InvoiceDto.Name;
                temp.NameSuffix = InvoiceDto.NameSuffix;
                temp.OfficeId = InvoiceDto.OfficeId;
                temp.OriginalInvoiceAmtCad = (decimal)InvoiceDto.OriginalInvoiceAmtCad;
                temp.OriginalInvoiceAmtUsd = (decimal)InvoiceDto.OriginalInvoiceAmtUsd;
                temp.PenaltyNinterest = InvoiceDto.PenaltyNinterest;
                temp.ProgramArea = InvoiceDto.ProgramArea;
                temp.RegType = InvoiceDto.RegType;
                temp.SessionNbr = InvoiceDto.SessionNbr;
                temp.WorkStationId = InvoiceDto.WorkStationId;
            }
            return temp;
        }

        public Utility.Standard.Dto.Enterprise.EntInvoiceDto convertToCore(EntInvoiceDto InvoiceDto)
        {
            Utility.Standard.Dto.Enterprise.EntInvoiceDto temp = new Utility.Standard.Dto.Enterprise.EntInvoiceDto();
            if (InvoiceDto != null)
            {
                temp.AccountNo = InvoiceDto.AccountNo;
                temp.AppType = InvoiceDto.AppType;
                temp.BatchFlg = InvoiceDto.BatchFlg;
                temp.CartId = InvoiceDto.CartId;
                temp.CART_PAY_AMT_CAD = (decimal)InvoiceDto.CART_PAY_AMT_CAD;
                temp.CART_PAY_AMT_USD = (decimal)InvoiceDto.CART_PAY_AMT_USD;
                temp.DepInvId = InvoiceDto.DepInvId;
                temp.Description = InvoiceDto.Description;
                temp.FirstName = InvoiceDto.FirstName;
                temp.InvoiceAdjAmtCad = (decimal)InvoiceDto.InvoiceAdjAmtCad;
                temp.InvoiceAdjAmtUsd = (decimal)InvoiceDto.InvoiceAdjAmtUsd;
                temp.InvoiceAmtDueCad = (decimal)InvoiceDto.InvoiceAmtDueCad;
                temp.InvoiceAmtDueRoundedDUsd = (decimal)InvoiceDto.InvoiceAmtDueRoundedDUsd;
                temp.InvoiceAmtDueRoundedUsd = (decimal)InvoiceDto.InvoiceAmtDueRoundedUsd;
                temp.InvoiceAmtDueUsd = (decimal)InvoiceDto.InvoiceAmtDueUsd;
                temp.InvoiceDt = InvoiceDto.InvoiceDt;
                temp.InvoiceNo = InvoiceDto.InvoiceNo;
                temp.InvoiceStatus = InvoiceDto.InvoiceStatus;
                temp.LastName = InvoiceDto.LastName;
                temp.LastUpdTs = InvoiceDto.LastUpdTs;
                temp.LastUpdUserId = InvoiceDto.LastUpdUserId;
                temp.LegalName = InvoiceDto.LegalName;
                temp.LegalName2 = InvoiceDto.LegalName2;
                temp.MiddelName = InvoiceDto.MiddelName;
                temp.Name = InvoiceDto.Name;
                temp.NameSuffix = InvoiceDto.NameSuffix;
                temp.OfficeId = InvoiceDto.OfficeId;
                temp.OriginalInvoiceAmtCad = (decimal)InvoiceDto.OriginalInvoiceAmtCad;
                temp.OriginalInvoiceAmtUsd = (decimal)InvoiceDto.OriginalInvoiceAmtUsd;
                temp.PenaltyNinterest = InvoiceDto.PenaltyNinterest;
                temp.ProgramArea = InvoiceDto.ProgramArea;
                temp.RegType = InvoiceDto.RegType;
                temp.SessionNbr = InvoiceDto.SessionNbr;
                temp.WorkStationId = InvoiceDto.WorkStationId;
            }

            return temp;
        }

        [DataMemberAttribute()]
        public int AccountNo
        {
            get
            {
                return this.AccountNoField;
            }
            set
            {
                this.AccountNoField = value;
            }
        }

        [DataMemberAttribute()]
        public string AppType
        {
            get
            {
                return this.AppTypeField;
            }
            set
            {
                this.AppTypeField = value;
            }
        }

        [DataMemberAttribute()]
        public string BatchFlg
        {
            get
            {
                return this.BatchFlgField;
            }
            set
            {
                this.BatchFlgField = value;
            }
        }

        [DataMemberAttribute()]
        public decimal CART_PAY_AMT_CAD
        {
            get
            {
                return this.CART_PAY_AMT_CADField;
            }
            set
            {
                this.CART_PAY_AMT_CADField = value;
            }
        }

        [DataMemberAttribute()]
        public decimal CART_PAY_AMT_USD
        {
            get
            {
                return this.CART_PAY_AMT_USDField;
            }
            set
            {
                this.CART_PAY_AMT_USDField = value;
            }
        }

        [DataMemberAttribute()]
        public int CartId
        {
            get
            {
                return this.CartIdField;
            }
            set
            {
                this.CartIdField = value;
            }
        }

        [DataMemberAttribute()]
        public int DepInvId
        {
            get
            {
                return this.DepInvIdField;
            }
            set
            {
                this.DepInvIdField = value;
            }
        }

        [DataMemberAttribute()]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                this.DescriptionField = value;
            }
        }

        [DataMemberAttribute()]
        public string FirstName
        {
            get
            {
                return this.FirstNameField;
            }
            set
            {
                this.FirstNameField = value;
            }
        }

        [DataMemberAttribute()]
        public decimal InvoiceAdjAmtCad
        {
            get
            {
                return this.InvoiceAdjAmtCadField;
            }
            set
            {
                this.InvoiceAdjAmtCadField = value;
            }
        }

        [DataMemberAttribute()]
        public decimal InvoiceAdjAmtUsd
        {
            get
            {
                return this.InvoiceAdjAmtUsdField;
            }
            set
            {
                this.InvoiceAdjAmtUsdField = value;
            }
        }

        [DataMemberAttribute()]
        public decimal InvoiceAmtDueCad
        {
            get
            {
                return this.InvoiceAmtDueCadField;
            }
            set
            {
                this.InvoiceAmtDueCadField = value;
            }
        }

        [DataMemberAttribute()]
        public decimal InvoiceAmtDueRoundedDUsd
        {
            get
            {
                return this.InvoiceAmtDueRoundedDUsdField;
            }
            set
            {
                this.InvoiceAmtDueRoundedDUsdField = value;
            }
        }

        [DataMemberAttribute()]
        public decimal InvoiceAmtDueRoundedUsd
        {
            get
            {
                return this.InvoiceAmtDueRoundedUsdField;
            }
            set
            {
                this.InvoiceAmtDueRoundedUsdField = value;
            }
        }

        [DataMemberAttribute()]
        public decimal InvoiceAmtDueUsd
        {
            get
            {
                return this.InvoiceAmtDueUsdField;
            }
            set
            {
                this.InvoiceAmtDueUsdField = value;
            }
        }

        [DataMemberAttribute()]
        public System.DateTime InvoiceDt
        {
            get
            {
                return this.InvoiceDtField;
            }
            set
            {
                this.InvoiceDtField = value;
            }
        }

        [DataMemberAttribute()]
        public int InvoiceNo
        {
            get
            {
                return this.InvoiceNoField;
            }
            set
            {
                this.InvoiceNoField = value;
            }
        }

        [DataMemberAttribute()]
        public string InvoiceStatus
        {
            get
            {
                return this.InvoiceStatusField;
            }
            set
            {
                this.InvoiceStatusField = value;
            }
        }

        [DataMemberAttribute()]
        public string LastName
        {
            get
            {
                return this.LastNameField;
            }
            set
            {
                this.LastNameField = value;
            }
        }

        [DataMemberAttribute()]
        public System.DateTime LastUpdTs
        {
            get
            {
                return this.LastUpdTsField;
            }
            set
            {
                this.LastUpdTsField = value;
            }
        }

        [DataMemberAttribute()]
        public string LastUpdUserId
        {
            get
            {
                return this.LastUpdUserIdField;
            }
            set
            {
                this.LastUpdUserIdField = value;
            }
        }

        [DataMemberAttribute()]
        public string LegalName
        {
            get
            {
                return this.LegalNameField;
            }
            set
            {
                this.LegalNameField = value;
            }
        }

        [DataMemberAttribute()]
        public string LegalName2
        {
            get
            {
                return this.LegalName2Field;
            }
            set
            {
                this.LegalName2Field = value;
            }
        }

        [DataMemberAttribute()]
        public string MiddelName
        {
            get
            {
                return this.MiddelNameField;
            }
            set
            {
                this.MiddelNameField = value;
            }
        }

        [DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }

        [DataMemberAttribute()]
        public string NameSuffix
        {
            get
            {
                return this.NameSuffixField;
            }
            set
            {
                this.NameSuffixField = value;
            }
        }

        [DataMemberAttribute()]
        public string OfficeId
        {
            get
            {
                return this.OfficeIdField;
            }
            set
            {
                this.OfficeIdField = value;
            }
        }

        [DataMemberAttribute()]
        public decimal OriginalInvoiceAmtCad
        {
            get
            {
                return this.OriginalInvoiceAmtCadField;
            }
            set
            {
                this.OriginalInvoiceAmtCadField = value;
            }
        }

        [DataMemberAttribute()]
        public decimal OriginalInvoiceAmtUsd
        {
            get
            {
                return this.OriginalInvoiceAmtUsdField;
            }
            set
            {
                this.OriginalInvoiceAmtUsdField = value;
            }
        }
        [DataMemberAttribute()]
        public decimal PenaltyNinterest
        {
            get
            {
                return this.PenaltyNinterestField;
            }
            set
            {
                this.PenaltyNinterestField = value;
            }
        }

        [DataMemberAttribute()]
        public string ProgramArea
        {
            get
            {
                return this.ProgramAreaField;
            }
            set
            {
                this.ProgramAreaField = value;
            }
        }

        [DataMemberAttribute()]
        public string RegType
        {
            get
            {
                return this.RegTypeField;
            }
            set
            {
                this.RegTypeField = value;
            }
        }

        [DataMemberAttribute()]
        public int SessionNbr
        {
            get
            {
                return this.SessionNbrField;
            }
            set
            {
                this.SessionNbrField = value;
            }
        }

        [DataMemberAttribute()]
        public string WorkStationId
        {
            get
            {
                return this.WorkStationIdField;
            }
            set
            {
                this.WorkStationIdField = value;
            }
        }
    }
}
