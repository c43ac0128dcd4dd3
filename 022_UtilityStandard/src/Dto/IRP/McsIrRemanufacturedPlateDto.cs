/*
 * Holds one record of 21 plate, account, filing and audit values as a mutable DTO, with a
 * field-by-field copy constructor. getString turns every value into text, passes each through
 * DtoEncryptDecrypt.stringEncryption and joins them with "##" after each one. setObject hands such
 * a string back to stringDecryption and assigns the 21 returned pieces by position. Both methods
 * use the same fixed field order, so the string only round-trips if that order and the count of 21
 * stay in step between them.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
	/// <summary>
	/// Each property below reads or writes its private field directly, with no validation or
	/// conversion.
	/// </summary>
	public class McsIrRemanufacturedPlateDto 
	{
		private int accountNbr ;
		private DateTime batchDate ;
		private DateTime createTs ;
		private string createUserid ;
		private string flDbaName ;
		private int flExpCcyy ;
		private int flExpMm ;
		private int flNbr ;
		private DateTime lastUpdTs ;
		private string lastUpdUserid ;
		private string officeId ;
		private DateTime paymentDate ;
		private string plateNbr ;
		private string registrantName ;
		private string sentInBatch ;
		private int seqNbr ;
		private string status ;
		private int supNbr ;
		private int uid ;
		private string unitNbr ;
		private int vehId ;

		/// <summary>
		/// Leaves ints at 0, DateTimes at DateTime.MinValue and strings at null; getString writes
		/// those DateTimes and nulls as empty text.
		/// </summary>
		public McsIrRemanufacturedPlateDto()
		{
		}

		/// <summary>
        /// defined for DTO copy construct.
		/// </summary>
        public McsIrRemanufacturedPlateDto(McsIrRemanufacturedPlateDto mcsIrRemanufacturedPlate)
		{
			// Reads the source through its properties, so passing null throws
			// NullReferenceException here before any field is set.
			this.accountNbr=mcsIrRemanufacturedPlate.AccountNbr;
			this.batchDate=mcsIrRemanufacturedPlate.BatchDate;
			this.createTs=mcsIrRemanufacturedPlate.CreateTs;
			this.createUserid=mcsIrRemanufacturedPlate.CreateUserid;
			this.flDbaName=mcsIrRemanufacturedPlate.FlDbaName;
			this.flExpCcyy=mcsIrRemanufacturedPlate.FlExpCcyy;
			this.flExpMm=mcsIrRemanufacturedPlate.FlExpMm;
			this.flNbr=mcsIrRemanufacturedPlate.FlNbr;
			this.lastUpdTs=mcsIrRemanufacturedPlate.LastUpdTs;
			this.lastUpdUserid=mcsIrRemanufacturedPlate.LastUpdUserid;
			this.officeId=mcsIrRemanufacturedPlate.OfficeId;
			this.paymentDate=mcsIrRemanufacturedPlate.PaymentDate;
			this.plateNbr=mcsIrRemanufacturedPlate.PlateNbr;
			this.registrantName=mcsIrRemanufacturedPlate.RegistrantName;
			this.sentInBatch=mcsIrRemanufacturedPlate.SentInBatch;
			this.seqNbr=mcsIrRemanufacturedPlate.SeqNbr;
			this.status=mcsIrRemanufacturedPlate.Status;
			this.supNbr=mcsIrRemanufacturedPlate.SupNbr;
			this.uid=mcsIrRemanufacturedPlate.Uid;
			this.unitNbr=mcsIrRemanufacturedPlate.UnitNbr;
			this.vehId=mcsIrRemanufacturedPlate.VehId;
		}



		public int AccountNbr
		{
			set{this.accountNbr=value;}
			get{return this.accountNbr;}
		}

		public DateTime BatchDate
		{
			set{this.batchDate=value;}
			get{return this.batchDate;}
		}

		public DateTime CreateTs
		{
			set{this.createTs=value;}
			get{return this.createTs;}
		}

		public string CreateUserid
		{
			set{this.createUserid=value;}
			get{return this.createUserid;}
		}

		public string FlDbaName
		{
			set{this.flDbaName=value;}
			get{return this.flDbaName;}
		}

		public int FlExpCcyy
		{
			set{this.flExpCcyy=value;}
			get{return this.flExpCcyy;}
		}

		public int FlExpMm
		{
			set{this.flExpMm=value;}
			get{return this.flExpMm;}
		}

		public int FlNbr
		{
			set{this.flNbr=value;}
			get{return this.flNbr;}
		}

		public DateTime LastUpdTs
		{
			set{this.lastUpdTs=value;}
			get{return this.lastUpdTs;}
		}

		public string LastUpdUserid
		{
			set{this.lastUpdUserid=value;}
			get{return this.lastUpdUserid;}
		}

		public string OfficeId
		{
			set{this.officeId=value;}
			get{return this.officeId;}
		}

		public DateTime PaymentDate
		{
			set{this.paymentDate=value;}
			get{return this.paymentDate;}
		}

		public string PlateNbr
		{
			set{this.plateNbr=value;}
			get{return this.plateNbr;}
		}

		public string RegistrantName
		{
			set{this.registrantName=value;}
			get{return this.registrantName;}
		}

		public string SentInBatch
		{
			set{this.sentInBatch=value;}
			get{return this.sentInBatch;}
		}

		public int SeqNbr
		{
			set{this.seqNbr=value;}
			get{return this.seqNbr;}
		}

		public string Status
		{
			set{this.status=value;}
			get{return this.status;}
		}

		public int SupNbr
		{
			set{this.supNbr=value;}
			get{return this.supNbr;}
		}

		public int Uid
		{
			set{this.uid=value;}
			get{return this.uid;}
		}

		public string UnitNbr
		{
			set{this.unitNbr=value;}
			get{return this.unitNbr;}
		}

		public int VehId
		{
			set{this.vehId=value;}
			get{return this.vehId;}
		}
		
		 /// <summary>
		 /// Builds the string in the order AccountNbr, BatchDate, CreateTs and so on through VehId,
		 /// the same order setObject reads. Each piece is "##" appended to the result of
		 /// stringEncryption, so there are 21 separators and the string also ends with one.
		 /// </summary>
		 public string getString()
        {
           
            string tempString = "";
            Util.DtoEncryptDecrypt objDE = new Util.DtoEncryptDecrypt();
            try
            {
                 // Int fields always produce a digit string, for example 42 gives
                 // stringEncryption("42") followed by "##", and 0 gives "0" rather than empty
                 // text.
                 tempString += objDE.stringEncryption(Convert.ToString(AccountNbr))+"##";

                // DateTime.MinValue, the default for an unset date, becomes empty text; any other
                // value is formatted by StringUtil.DateTimeToString.
                tempString += objDE.stringEncryption(BatchDate == DateTime.MinValue ? "" : Util.StringUtil.DateTimeToString(BatchDate))+"##";

                tempString += objDE.stringEncryption(CreateTs == DateTime.MinValue ? "" : Util.StringUtil.DateTimeToString(CreateTs))+"##";

                // Null becomes empty text and other strings are trimmed, so "  ABC " is written as
                // "ABC" and leading or trailing spaces do not survive a round trip.
                tempString += objDE.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim())+"##";

                tempString += objDE.stringEncryption(FlDbaName == null ? "" : FlDbaName.Trim())+"##";

                tempString += objDE.stringEncryption(Convert.ToString(FlExpCcyy))+"##";

                tempString += objDE.stringEncryption(Convert.ToString(FlExpMm))+"##";

                tempString += objDE.stringEncryption(Convert.ToString(FlNbr))+"##";

                tempString += objDE.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : Util.StringUtil.DateTimeToString(LastUpdTs))+"##";

                tempString += objDE.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim())+"##";

                tempString += objDE.stringEncryption(OfficeId == null ? "" : OfficeId.Trim())+"##";

                tempString += objDE.stringEncryption(PaymentDate == DateTime.MinValue ? "" : Util.StringUtil.DateTimeToString(PaymentDate))+"##";

                tempString += objDE.stringEncryption(PlateNbr == null ? "" : PlateNbr.Trim())+"##";

                tempString += objDE.stringEncryption(RegistrantName == null ? "" : RegistrantName.Trim())+"##";

                tempString += objDE.stringEncryption(SentInBatch == null ? "" : SentInBatch.Trim())+"##";

                tempString += objDE.stringEncryption(Convert.ToString(SeqNbr))+"##";

                tempString += objDE.stringEncryption(Status == null ? "" : Status.Trim())+"##";

                tempString += objDE.stringEncryption(Convert.ToString(SupNbr))+"##";

                tempString += objDE.stringEncryption(Convert.ToString(Uid))+"##";

                tempString += objDE.stringEncryption(UnitNbr == null ? "" : UnitNbr.Trim())+"##";

                tempString += objDE.stringEncryption(Convert.ToString(VehId))+"##";

           }
           catch(Exception ex)
           {
                // Any failure in a helper call reaches the caller as an exception, and no partial
                // string is returned.
                throw ex;
           }

           return tempString;

        }


        /// <summary>
        /// Expects text produced by getString, or anything else that stringDecryption splits into
        /// the same 21 values in the same order.
        /// </summary>
        public void setObject(string tempString)
        {
            // Must equal the number of values getString writes. Adding a field means changing this
            // count and both methods in the same position.
            int attributeCount = 21;
            string[] attributes = new string[attributeCount];
            Util.DtoEncryptDecrypt objDE = new Util.DtoEncryptDecrypt();
            try
            {
                  int i = 0;

                 // The returned array replaces the one allocated above. The index i then moves
                 // from 0 to 20, one value per assignment below.
                 attributes = objDE.stringDecryption(tempString, attributeCount);

                // Convert.ToInt32 throws FormatException on empty or non-numeric text. getString
                // always writes digits for int fields, so its output passes this step.
                AccountNbr =Convert.ToInt32(attributes[i++]);

                // How empty text, written for a MinValue date, is turned back is left to
                // StringUtil.ConvertToDateTime.
                BatchDate =Util.StringUtil.ConvertToDateTime(attributes[i++]);

                CreateTs =Util.StringUtil.ConvertToDateTime(attributes[i++]);

                // String fields are assigned exactly as returned, with no trimming or null
                // handling here.
                CreateUserid =attributes[i++];

                FlDbaName =attributes[i++];

                FlExpCcyy =Convert.ToInt32(attributes[i++]);

                FlExpMm =Convert.ToInt32(attributes[i++]);

                FlNbr =Convert.ToInt32(attributes[i++]);

                LastUpdTs =Util.StringUtil.ConvertToDateTime(attributes[i++]);

                LastUpdUserid =attributes[i++];

                OfficeId =attributes[i++];

                PaymentDate =Util.StringUtil.ConvertToDateTime(attributes[i++]);

                PlateNbr =attributes[i++];

                RegistrantName =attributes[i++];

                SentInBatch =attributes[i++];

                SeqNbr =Convert.ToInt32(attributes[i++]);

                Status =attributes[i++];

                SupNbr =Convert.ToInt32(attributes[i++]);

                Uid =Convert.ToInt32(attributes[i++]);

                UnitNbr =attributes[i++];

                VehId =Convert.ToInt32(attributes[i++]);

            }
            catch(Exception ex)
            {
                // If a conversion fails partway, properties assigned before it keep their new
                // values, so the object can be left partly updated when the exception reaches the
                // caller.
                throw ex;
            }
        }

	}
}
