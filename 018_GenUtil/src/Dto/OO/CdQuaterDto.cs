/*
 * Holds one quarter's calendar row: a quarter number, a return year and begin, end and due dates
 * kept as four-character month-day text such as "0331". The date helpers read that text by
 * position, with the first two characters as the month and the next two as the day. Every string
 * field starts empty and the year starts at zero, so callers set them before calling the helpers.
 */
#region
using System;
using GenUtil.Util;
#endregion


namespace GenUtil.Dto.OO
{
	/// <summary>
	/// Summary description for CdQuaterDto.
	/// </summary>
	public class CdQuaterDto
    {
		private string _QuaterNo = "";
		private int _ReturnYear = 0;    
		private string _BeginMonthDay = "";
		private string _EndMonthDay = "";
		private string _DueMonthDay = "";
		private DateTime _LastUpdTs;
		private string _LastUserId = "";
        
		//..GetCompleteDate
		public static DateTime getCompleteDate( string monthday , int year ) 
        {   
			// Example: monthday "0315" with year 2024 gives month 3 and day 15, so March 15, 2024.
			// Text shorter than four characters makes Substring throw, and non-digits make
			// Convert.ToInt32 throw. A month or day out of range makes the DateTime constructor
			// throw.
			int month = Convert.ToInt32( monthday.Substring(0,2)  );   
			int day  = Convert.ToInt32( monthday.Substring(2,2)  ); 
            DateTime returnDate = new DateTime( year,month,day );
            // The built date is sent through StringUtil's text form and parsed back, so the caller
            // gets what that round trip yields.
            return StringUtil.stringToDateTime( StringUtil.DateToString( returnDate ) );
        }//..End getCompleteDate

		public DateTime getCompleteDate() 
        {   
            DateTime returnDate = new DateTime();
			// Reads BeginMonthDay and ReturnYear, so both must be set first: the default empty
			// text throws in Substring, and the default year 0 is below the DateTime minimum of 1.
			int month = Convert.ToInt32( _BeginMonthDay.Substring(0,2)  );   
			int day  = Convert.ToInt32( _BeginMonthDay.Substring(2,2)  );  
                 
            returnDate = new DateTime( _ReturnYear,month,day );
            return StringUtil.stringToDateTime( StringUtil.DateToString( returnDate ) );
        }//..End getCompleteDate


		public string EndMonthDayInFormat
		{
			get
			{
				// Only the month word comes back, for example "1231" gives "Dec "; the day digits
				// are not added.
				return MonthDayInLongFormat(_EndMonthDay) ;
			}
		}


		public static string MonthDayInLongFormat( string monthday )
		{
			string month = "";
			// Text under four characters, or a month outside 1 to 12, leaves the result empty;
			// null text throws on Length.
			if( monthday.Length >= 4 )
			{				
				switch( Convert.ToInt32( monthday.Substring(0,2)  )  )
				{
					case 1:
						month = "Jan ";
						break;
					case 2:
						month = "Feb ";
						break;
					case 3:
						month = "March ";
						break;
					case 4:
						month = "April ";
						break;
					case 5:
						month = "May ";
						break;
					case 6:
						month = "June ";
						break;
					case 7:
						month = "July ";
						break;
					case 8:
						month = "Aug ";
						break;
					case 9:
						month = "Sep ";
						break;
					case 10:
						month = "Oct ";
						break;
					case 11:
						month = "Nov ";
						break;
					case 12:
						month = "Dec ";
						break;

				}
			}
			return month;
		}
        
		//..Constructor
		public CdQuaterDto(){;}

		//..Properties		   
		public string QuaterNo 
        {
			get{ return _QuaterNo; }
			set{ _QuaterNo = value; }
		}
        
		public int ReturnYear 
        {
			get{ return _ReturnYear; }
			set{ _ReturnYear = value; }
		}

		public string BeginMonthDay 
        {
			get{ return _BeginMonthDay; }
			set{ _BeginMonthDay = value; }
		}
        
		public string EndMonthDay 
        {
			get{ return _EndMonthDay; }
			set{ _EndMonthDay = value; }
		}
        
		public string DueMonthDay 
        {
			get{ return _DueMonthDay; }
			set{ _DueMonthDay = value; }
		}
        
		public DateTime LastUpdTs 
        {
			get{ return _LastUpdTs; }
			set{ _LastUpdTs = value; }
		}
        
		public string LastUserId 
        {
			get{ return _LastUserId; }
			set{ _LastUserId = value; }
		}

		public string getQuaterNo()
		{
			return QuaterNo;
		}

		public int getReturnYear()
		{
			return ReturnYear;
		}

		public string getBeginMonthDay()
		{
			return BeginMonthDay;
		}

		public string getEndMonthDay()
		{
			return EndMonthDay;
		}
}//..End of Class CdQuaterDto

}//..End of Namespace
