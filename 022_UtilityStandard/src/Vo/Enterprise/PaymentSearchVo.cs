/*
 * Holds a flat set of payment-related values: identifiers such as CartId and InvoiceNo, a start
 * and end payment date, payment methods and names, paired Cad and Usd amounts, the related
 * invoices and a few bool flags. Unlike the XML value objects beside it, it has no serialization
 * attributes and raises no change events. Every property is a plain get/set or auto-property, so
 * the class enforces no rule between its values, and callers may fill and read it in any order.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo;

namespace Utility.Standard.Vo.Enterprise
{
    public class PaymentSearchVo
    {
        /// <summary>
        /// The constructor sets nothing, so every field starts at its type default: 0 for ints and
        /// decimals, false for bools, DateTime.MinValue for the dates and null for strings and
        /// InvoiceDtos.
        /// </summary>
        public PaymentSearchVo()
        {

        }

        private int cartId;
        private int invoiceNo;
        private int payerCan;
        private int fleetNo;
        private int regExpYr;
        private DateTime payStartDt;
        private DateTime payEndDt;
        private string paymentNo;
        private string caPaymentMethod;
        private string usPaymentMethod;
        private string name;
        private string name2;
        private string finTransData;
        private decimal paymentAmtCad;
        private decimal paymentAmtUsd;
        private List<EntInvoiceDto> invoiceDtos;
        private bool selectedCart;
        private string srvcTransName;
        private decimal invoiceAmtCad;
        private decimal invoiceAmtUsd;
        private DateTime paymentDt;
        private string confirmMessage;
        /// <summary>
        /// The explicit false matches the bool default, so Visibility starts false either way.
        /// </summary>
        private bool visibility = false;

        private string applicationType;

        public int CartId
        {
            get { return cartId; }
            set { cartId = value; }
        }

        public int InvoiceNo
        {
            get { return invoiceNo; }
            set { invoiceNo = value; }
        }

        /// <summary>
        /// The property is spelled Payercan while its field is payerCan; binding or serialization
        /// by name must use the property spelling.
        /// </summary>
        public int Payercan
        {
            get { return payerCan; }
            set { payerCan = value; }
        }

        public int FleetNo
        {
            get { return fleetNo; }
            set { fleetNo = value; }
        }

        public int RegExpYr
        {
            get { return regExpYr; }
            set { regExpYr = value; }
        }

        /// <summary>
        /// PayStartDt and PayEndDt are stored as given, with nothing here relating one to the
        /// other, and an unset one reads as DateTime.MinValue, which cannot be told apart from that
        /// value set on purpose.
        /// </summary>
        public DateTime PayStartDt
        {
            get { return payStartDt; }
            set { payStartDt = value; }
        }

        public DateTime PayEndDt
        {
            get { return payEndDt; }
            set { payEndDt = value; }
        }

        public string PaymentNo
        {
            get { return paymentNo; }
            set { paymentNo = value; }
        }

        public string CAPaymentMethod
        {
            get
            {
                return caPaymentMethod;
            }
            set
            {
                caPaymentMethod = value;
            }
        }

        public string USPaymentMethod
        {
            get
            {
                return usPaymentMethod;
            }
            set
            {
                usPaymentMethod = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string Name2
        {
            get
            {
                return name2;
            }
            set
            {
                name2 = value;
            }
        }

        public string FinTransData
        {
            get
            {
                return finTransData;
            }
            set
            {
                finTransData = value;
            }
        }

        /// <summary>
        /// PaymentAmtCad and PaymentAmtUsd are independent decimals; setting one never updates the
        /// other, and nothing here relates them to InvoiceAmtCad or InvoiceAmtUsd.
        /// </summary>
        public decimal PaymentAmtCad
        {
            get
            {
                return paymentAmtCad;
            }
            set
            {
                paymentAmtCad = value;
            }
        }

        public decimal PaymentAmtUsd
        {
            get
            {
                return paymentAmtUsd;
            }
            set
            {
                paymentAmtUsd = value;
            }
        }

        /// <summary>
        /// The setter keeps the caller's list reference, so later changes to that list through
        /// either side are seen by both; reading before any set returns null, not an empty list.
        /// </summary>
        public List<EntInvoiceDto> InvoiceDtos
        {
            get
            {
                return invoiceDtos;
            }
            set
            {
                invoiceDtos = value;
            }
        }

        public bool SelectedCart
        {
            get
            {
                return selectedCart;
            }
            set
            {
                selectedCart = value;
            }
        }

        public string SrvcTransName
        {
            get
            {
                return srvcTransName;
            }
            set
            {
                srvcTransName = value;
            }
        }

        public decimal InvoiceAmtCad
        {
            get
            {
                return invoiceAmtCad;
            }
            set
            {
                invoiceAmtCad = value;
            }
        }

        public decimal InvoiceAmtUsd
        {
            get
            {
                return invoiceAmtUsd;
            }
            set
            {
                invoiceAmtUsd = value;
            }
        }

        public DateTime PaymentDt
        {
            get
            {
                return paymentDt;
            }
            set
            {
                paymentDt = value;
            }
        }

        public string ConfirmMessage
        {
            get
            {
                return confirmMessage;
            }
            set
            {
                confirmMessage = value;
            }
        }

        /// <summary>
        /// FirstName, LastName, IndividualName and RegType are auto-properties that hold their
        /// values apart from Name and Name2; setting one changes none of the others.
        /// </summary>
        public string FirstName
        {
            get;
            set;
        }

        public string LastName
        {
            get;
            set;
        }

        public string IndividualName
        {
            get;
            set;
        }

        public string RegType
        {
            get;
            set;
        }

        public bool Visibility
        {
            get
            {
                return visibility;
            }
            set
            {
                visibility = value;
            }
        }

        public string ApplicationType
        {
            get
            {
                return applicationType;
            }
            set
            {
                applicationType = value;
            }
        }

        /// <summary>
        /// IsCancelPayment is an auto-property that stays false until a caller sets it.
        /// </summary>
        public bool IsCancelPayment { get; set; }
    }
}
