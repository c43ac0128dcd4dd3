/*
 * Carries the data of an add-to-cart call. It adds invoice, application, user, workstation,
 * location, function, return URL, session and priority values and an array of payment lines to the
 * inherited user id and password. Only members marked DataMember are serialized, so the private
 * fields travel through their properties. The inherited members serialize too, because the base
 * class is itself a data contract. Unset ints serialize as 0, and unset strings and the array as
 * null.
 */
using System;
using System.Runtime.Serialization;

namespace GenUtil.Dto.vo
{
	[DataContract]
	public class AddToCartRequest:AbstractBaseRequest
	{
		private int invoiceNbr;
		private int can;
		private string appType = null; //Application Type: 'VICS' or '3P
		private string processUserId = null;
		private string finPayData = null; //Financial Text Data
		private string workStationId = null;
		private string locationId = null; //External Office Id
		private string function = null; //Constant function indicator Allowed
		private string functionDesc = null; //Function Description
		private string returnUrl = null;
		private int dependentSessionId;
		private int priority;
		private string postPayFlag = null; //Postpay Flag	N/A if Export Update and Session Id is applicable as Dependant Session Id
		private string transExpDate = null; //Trans Expire Date
		private int sessionId;
		/// <summary>
		/// Null until assigned, so a caller that sets no payment lines sends a null array, not an
		/// empty one.
		/// </summary>
		private AddToCartPaymentDetails[] addToCartPaymentDetailList; //Add Shopping Cart Payment Details
	
		/// <summary>
		/// A DataMember without a Name takes the property name, so renaming a property changes the
		/// wire name that callers must match.
		/// </summary>
		[DataMember()]
		public int InvoiceNbr
		{
			get{return invoiceNbr;}	
			set{invoiceNbr=value;}
		}

		[DataMember()]
		public int Can
		{
			get{return can;}
			set{can=value;}
		}

		[DataMember()]
		public string AppType
		{
			get{return appType;}
			set{appType=value;}
		}

		[DataMember()]
		public string ProcessUserId
		{
			get{return processUserId;}
			set{processUserId=value;}
		}
		
		[DataMember()]
		public string FinPayData
		{
			get{return finPayData;}
			set{finPayData=value;}
		}
		
		[DataMember()]
		public string WorkStationId
		{
			get{return workStationId;}
			set{workStationId=value;}
		}

		[DataMember()]
		public string LocationId
		{
			get{return locationId;}
			set{locationId=value;}
		}

		[DataMember()]
		public string Function
		{
			get{return function;}
			set{function=value;}
		}

		[DataMember()]
		public string FunctionDesc
		{
			get{return functionDesc;}
			set{functionDesc=value;}
		}
		
		[DataMember()]
		public string ReturnUrl
		{
			get{return returnUrl;}
			set{returnUrl=value;}
		}

		[DataMember()]
		public int DependentSessionId
		{
			get{return dependentSessionId;}
			set{dependentSessionId=value;}
		}
		
		[DataMember()]
		public int Priority
		{
			get{return priority;}
			set{priority=value;}
		}

		/// <summary>
		/// Serialized under the property's name, PostpayFlag, not the field's name, postPayFlag.
		/// </summary>
		[DataMember()]
		public string PostpayFlag
		{
			get{return postPayFlag;}
			set{postPayFlag=value;}
		}

		
		[DataMember()]
		public string TransExpDate
		{
			get{return transExpDate;}
			set{transExpDate=value;}
		}

		
		[DataMember()]
		public int SessionId
		{
			get{return sessionId;}
			set{sessionId=value;}
		}

        
		[DataMember()]
		public AddToCartPaymentDetails[] AddToCartPaymentDetailList
		{
			get{return addToCartPaymentDetailList;}
			set{addToCartPaymentDetailList = value;}
		}

	}
}
