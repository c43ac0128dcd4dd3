using System;

namespace Utility.Standard.Util
{
	/// <summary> This class is used to implement escape sequence using encryption/decryption.
	/// </summary>
	public class DtoEncryptDecrypt
	{
		/// <summary> Gets or sets the String fields that will hold the destructed string.
		/// </summary>
		public System.String[] Fields
		{
			get
			{
				return fields;
			}
			
			set
			{
				fields = value;
			}
			
		}
		/// <summary> Gets or sets the String containing the full string.
		/// </summary>
		public System.String WholeString
		{
			get
			{
				return wholeString;
			}
			
			set
			{
				wholeString = value;
			}
			
		}
		/// <summary> Gets or sets the String field that is being built.
		/// </summary>
		public System.String Field
		{
			get
			{
				return field;
			}
			
			set
			{
				field = value;
			}
			
		}
		/// <summary> Gets or sets the index used to initialize the fields array.
		/// </summary>
		public int FieldSizeIndex
		{
			get
			{
				return fieldSizeIndex;
			}
			
			set
			{
				fieldSizeIndex = value;
			}
			
		}
		/// <summary> Gets or sets the counter for the whole input string.
		/// </summary>
		public int WholeStringCounter
		{
			get
			{
				return wholeStringCounter;
			}
			
			set
			{
				wholeStringCounter = value;
			}
			
		}
		/// <summary> Gets or sets the index into the whole input string.
		/// </summary>
		public int WholeStringIndex
		{
			get
			{
				return wholeStringIndex;
			}
			
			set
			{
				wholeStringIndex = value;
			}
			
		}
		/// <summary> Gets or sets the counter for each individual string element.
		/// </summary>
		public int StrIndex
		{
			get
			{
				return strIndex;
			}
			
			set
			{
				strIndex = value;
			}
			
		}
		
		/// <summary>1) This function takes a string that is to be encrypted  and destructs
		/// it to insert escape sequences for # and /.
                /// Throws Exception if some exception occurs.
		/// </summary>
		/// <param name="Name">A String representing the string to be encrypted.
		/// </param>
		/// <returns> wholeString A String containing the full encrypted string.
		/// </returns>
		public System.String stringEncryption(System.String Name)
		{
			// Escapes a value so it can sit inside a '#'-separated record: each '#' becomes "/#"
			// and each '/' becomes "//". For example, a#b/c becomes a/#b//c. A null input gives an
			// empty string.
			try
			{
				if (Name == null)
				{
					return "";
				}
				wholeString = "";
				wholeStringCounter = 0;
				while (wholeStringCounter < Name.Length)
				{
					if (Name[wholeStringCounter] == '#')
						wholeString += "/#";
					else if (Name[wholeStringCounter] == '/')
						wholeString += "//";
					else
						wholeString += Name[wholeStringCounter];
					wholeStringCounter++;
				}
			}
			catch (System.Exception se)
			{
				throw se;
			}
			return wholeString;
		}
		
		
		/// <summary> 2) This function destructs the given string and returns the string decrypted.
		/// Throws Exception if some exception occurs.
		/// </summary>
		/// <param name="wholeString">A String representing the full string.
		/// </param>
		/// <param name="fieldSize">an int indicating the number of field encrypted.
		/// </param>
		/// <returns> fields Array of encrypted string elements.
		/// </returns>
		public System.String[] stringDecryption(System.String wholeString, int fieldSize)
		{
			// Splits a record written as escaped fields, each one ended by "##", into fieldSize
			// strings, turning "/#" back into '#' and "//" back into '/'. The result is pre-filled
			// with "", so missing fields come back empty.
			try
			{
				fields = new System.String[fieldSize];
				fieldSizeIndex = 0;
				wholeStringIndex = 0;
				strIndex = 0;
				field = "";
				
				// initializing array fields
				while (fieldSizeIndex < fieldSize)
					fields[fieldSizeIndex++] = "";
				
				// loop to make escape sequences to string elemnts
				while (wholeStringIndex < wholeString.Length)
				{
					// Each branch reads one character ahead. The extra index increment consumes
					// the second character of a two-character token, so "/#" yields one '#' and
					// not two characters.
					if (wholeString[wholeStringIndex] == '/' && wholeString[wholeStringIndex + 1] == '#')
					{
						field += "#";
						wholeStringIndex++;
					}
					else if (wholeString[wholeStringIndex] == '#' && wholeString[wholeStringIndex + 1] == '#')
					{
						// A field is stored only when a "##" terminator is seen. More terminators
						// than fieldSize cause an index error.
						fields[strIndex++] = field;
						field = "";
						wholeStringIndex++;
					}
					else if (wholeString[wholeStringIndex] == '/' && wholeString[wholeStringIndex + 1] == '/')
					{
						field += "/";
						wholeStringIndex++;
					}
					else
					{
						// Any other character, including a single '#' that is not part of "##", is
						// copied into the current field as it is.
						field += wholeString[wholeStringIndex];
					}
					wholeStringIndex++;
				}
			}
			catch (System.Exception foe)
			{
				throw foe;
			}
			return fields;
		}
		
		/// <summary>_fields String array holding the destructed string. 
		/// </summary>
		private System.String[] fields;
		/// <summary>_wholeString String contains full string. 
		/// </summary>
		private System.String wholeString = "";
		/// <summary>_field String contains the field found in the whole string. 
		/// </summary>
		private System.String field = "";
		/// <summary>_fieldsIndex int contains indexes for fields found in the givn string. 
		/// </summary>
		private int fieldSizeIndex = 0;
		/// <summary>_wholeStringCount int is a counter for whole string. 
		/// </summary>
		private int wholeStringCounter = 0;
		/// <summary>_stringIndex int is an index for String. 
		/// </summary>
		private int wholeStringIndex = 0;
		/// <summary> _strIndex int is an index for indexing in the string. 
		/// </summary>
		private int strIndex = 0;
	}
}
