/*
 * Extends a permit edit DTO with screen and section id strings, a delete checkbox flag, a rule
 * group string and an enabled marker held as text. Each member only stores and returns its value;
 * nothing is copied from the base or checked against it.
 */
namespace Utility.Standard.Dto.OO.Vo
{
	/// <summary>
	/// Summary description for PermitEditsDtoVo.
	/// </summary>
	public class PermitEditsDtoVo : McsPermitEditsDto
	{
		#region Private Properties

		private string _screenIdString;
		private string _sectionIdString;
		private bool deleteChk;


		#endregion


		#region Public Properties

		public string SerializePermitRuleGroupVo { get; set; }

		public string ScreenIdString
		{
			get { return _screenIdString; }
			set { _screenIdString = value; }
		}
		public string SectionIdString
		{
			get { return _sectionIdString; }
			set { _sectionIdString = value; }
		}

       
		public  bool DeleteChk 
		{
			get {return deleteChk;}   
			set{deleteChk = value;}	
		}
        
        /// <summary>
        /// Starts null, so IsDEEnabled reads null until set.
        /// </summary>
        private string _isEnabled = null;
        public string IsDEEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        #endregion
    }
}
