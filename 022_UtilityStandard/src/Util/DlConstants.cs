namespace Utility.Standard.Util
{
	/// <summary> This class groups all the constants used as a second file
	/// layer of data
	/// </summary>
	public class DlConstants
	{
		
        /// <summary> This inner class groups all the constants concerning the errors
		/// messages in the datalayer
		/// </summary>
		public class ErrorMessages
		{
		}
	}
}
