namespace IRPServiceLayer.Standard.Transmittal.Util
{
	/// <summary>
	/// Outcome of a report run. SuccessFlag starts as "N" and FailureReason as an empty string
	/// until a caller sets them. RunDate starts null and Response starts at zero.
	/// </summary>
	public class TransmittalReportResponse 
	{
		private string runDate;

		/// <returns> the response </returns>
		private int response;
		public int Response
		{
			get
			{
				return response;
			}
			set
			{
				response = value;
			}
		}
		/// <returns> the failureReason </returns>
		public string FailureReason
		{
			get
			{
				return failureReason;
			}
			set
			{
				this.failureReason = value;
			}
		}
		/// <summary> to get the successFlag </summary>
		/// <returns> </returns>
		public string SuccessFlag
		{
			get
			{
				return this.successFlag;
			}
			set
			{
				this.successFlag = value;
			}
		}


		/// <returns> the runDate </returns>
		public string RunDate
		{
			get
			{
				return runDate;
			}
			set
			{
				runDate = value;
			}
		}
		/// <summary> value of successFlag </summary>
		private string successFlag = "N";

		/// <summary> for storing failureReason </summary>
		private string failureReason = "";
	}
}
