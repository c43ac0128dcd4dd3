using NPOI;
using System;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Adds only constructors; all behaviour comes from BaseExcelFileUtility.
    /// </summary>
    public partial class ExcelFileUtility:BaseExcelFileUtility
    {
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ExcelFileUtility() : base()
		{
		}

		/// <summary> 
		/// Construct with the specified subject.
		/// </summary>
		/// <param name="subject">subject.</param>
		public ExcelFileUtility(System.String subject) : base(subject)
		{
		}
	}
}
