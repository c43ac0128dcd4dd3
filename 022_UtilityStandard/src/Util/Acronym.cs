/*
 * Builds a short uppercase code from a name through fixed steps: filter characters, split into
 * words, blank titles, filler words and company suffixes, spell out 1ST to 5TH, blank repeated
 * words, then join word prefixes. The steps pass data only through static fields: the word array
 * and count from the split are rewritten in place by each later step, so the calls must stay in
 * the order getAcronymOf makes them. Blanked words stay in the array as empty strings until the
 * final join skips them.
 */
using System;

namespace Utility.Standard.Util
{
    public class Acronym
    {
        /// <summary>
        /// Each call overwrites all of these static fields; even the loop counters live here rather
        /// than as locals.
        /// </summary>
        static int wordIndex 				=	0;
		static int acronymIndex 			=	0;
		static int removeKeywordCount		=	0;
		static int convertNumericCount		=	0;
		static int acronymCount				=	0;
		static int uniqueCount1				=	0;
		static int uniqueCount2				=	0;
		static int mergeWordCount			=	0;
		static int removeSpecialCharCount	=	0;
		static int wordCount				=	0;
		static string acronym 				= 	null;
		static string afterSpecialCharName	=	null;
		static string mergeWords			=	null;
		static string firstAcronym			=	null;
		static string secondAcronym			=	null;
		static string otherAcronym			=	null;
		static System.util.StringTokenizer wordSeparator;
		static System.util.StringTokenizer acronymSeparator;
		static string[] wordArray;
		static string[] acronymArray;
		/// <summary>
		/// A null name throws on ToUpper. An empty name, or one with no tokens left, returns an
		/// empty string. Example: "First National Bank of Ixletec" becomes "FIRSNATBAIX", because "OF"
		/// is in the removal list.
		/// </summary>
		public static string getAcronymOf(string name)
		{		
			// Uppercasing first lets the filter keep only A–Z yet still accept lowercase input;
			// letters that do not uppercase into A–Z, such as accented ones, are dropped.
			name = name.ToUpper();
			name = removeSpecialCharacter(name);
			removeMultipleSeparatorWithStringSplit(name);
			removeKeywords();
			convertNumeric();
			findUniqueWord();
			createAcronym();
			return acronym;
		}
		private static string removeSpecialCharacter(string name)
		{
			afterSpecialCharName = "";
			for (removeSpecialCharCount = 0; removeSpecialCharCount < name.Length; removeSpecialCharCount++)
			{
				// Periods, commas and other punctuation are dropped, so "DR." reaches the keyword
				// check as "DR" and "ST. JOHN'S" becomes "ST JOHN'S".
				if (((name[removeSpecialCharCount] >= 'A') && (name[removeSpecialCharCount] <= 'Z')) || ((name[removeSpecialCharCount] >= '0') && (name[removeSpecialCharCount] <= '9')) || ( name[removeSpecialCharCount] == '-' ) || ( name[removeSpecialCharCount] == '_' ) || ( name[removeSpecialCharCount] == '/' ) || ( name[removeSpecialCharCount] == '@' ) || ( name[removeSpecialCharCount] == ' ' ) || ( name[removeSpecialCharCount] == '\''))
				{
					afterSpecialCharName = afterSpecialCharName + name[removeSpecialCharCount];
				}	
			}
			return afterSpecialCharName;
		}
		private static void removeMultipleSeparatorWithStringSplit(string name)
		{
			// The apostrophe is kept but is not a separator, so "JOHN'S" stays one word.
			wordSeparator   = new System.util.StringTokenizer(name, @"@/-_ ");
			wordCount		= wordSeparator.CountTokens();
			wordArray		= new string[wordCount];
			wordIndex 		= 0;
			while(wordSeparator.HasMoreTokens())
			{		
				wordArray[wordIndex++] = wordSeparator.NextToken();
			}
		}
		private static void removeKeywords()
		{
			for(removeKeywordCount=0; removeKeywordCount<wordCount; removeKeywordCount++)
		    {
				// Whole-word matches are set to "" instead of removed, so wordCount and array
				// positions stay valid for the later steps.
				if(wordArray[removeKeywordCount].Equals("MR") || wordArray[removeKeywordCount].Equals("MR.") || wordArray[removeKeywordCount].Equals("MISS") || wordArray[removeKeywordCount].Equals("MISS.") || wordArray[removeKeywordCount].Equals("MRS") || wordArray[removeKeywordCount].Equals("MRS.") || wordArray[removeKeywordCount].Equals("MS") || wordArray[removeKeywordCount].Equals("MS.") || wordArray[removeKeywordCount].Equals("DR") || wordArray[removeKeywordCount].Equals("DR.") || wordArray[removeKeywordCount].Equals("PROF") || wordArray[removeKeywordCount].Equals("PROF.") || wordArray[removeKeywordCount].Equals("JR") || wordArray[removeKeywordCount].Equals("JR.") || wordArray[removeKeywordCount].Equals("SR") || wordArray[removeKeywordCount].Equals("SR."))
					wordArray[removeKeywordCount]="";
		  		
				if(wordArray[removeKeywordCount].Equals("OF") || wordArray[removeKeywordCount].Equals("AN")  || wordArray[removeKeywordCount].Equals("THE") || wordArray[removeKeywordCount].Equals("AND"))
					wordArray[removeKeywordCount]="";		  
				
				if(wordArray[removeKeywordCount].Equals("CO") || wordArray[removeKeywordCount].Equals("CO.") || wordArray[removeKeywordCount].Equals("COMPANY") || wordArray[removeKeywordCount].Equals("CORP") || wordArray[removeKeywordCount].Equals("CORP.") || wordArray[removeKeywordCount].Equals("CORPORATION") || wordArray[removeKeywordCount].Equals("INC") || wordArray[removeKeywordCount].Equals("INC.") || wordArray[removeKeywordCount].Equals("INCORPORATED") || wordArray[removeKeywordCount].Equals("LTD") || wordArray[removeKeywordCount].Equals("LTD.") || wordArray[removeKeywordCount].Equals("LIMITED") || wordArray[removeKeywordCount].Equals("LLC") || wordArray[removeKeywordCount].Equals("LLC."))
					wordArray[removeKeywordCount]="";
		     }
		     
		}
		private static void convertNumeric()
		{
			for(convertNumericCount=0; convertNumericCount<wordCount; convertNumericCount++)
		    {
		    	if(!wordArray[convertNumericCount].Equals(""))
		    	{
					// Only these five exact tokens change: "1ST NATIONAL" gives "FIRSNAT", while
					// "6TH" stays as written.
					if(wordArray[convertNumericCount].Equals("1ST"))
					    wordArray[convertNumericCount]="FIRST";	
					else if(wordArray[convertNumericCount].Equals("2ND"))
					      wordArray[convertNumericCount]="SECOND";	     
					else if(wordArray[convertNumericCount].Equals("3RD"))
					      wordArray[convertNumericCount]="THIRD";		     
					else if(wordArray[convertNumericCount].Equals("4TH"))
					      wordArray[convertNumericCount]="FOURTH";		     
					else if(wordArray[convertNumericCount].Equals("5TH"))
					      wordArray[convertNumericCount]="FIFTH";		     
				}
		    }
		}
		
		

		private static void findUniqueWord()
		{
		   for(uniqueCount1=0; uniqueCount1<wordCount; uniqueCount1++)
		    {
		      // Each word is compared with every later one and later copies are blanked, so the
		      // first occurrence keeps its place: "BANK BANK OF BANK" leaves one BANK.
		      for(uniqueCount2=(uniqueCount1+1); uniqueCount2<wordCount; uniqueCount2++)
		      {
		         if(wordArray[uniqueCount1].Equals(wordArray[uniqueCount2]))
		            wordArray[uniqueCount2]="";
		      }
		    }		    
		}
		private static void createAcronym()
		{
		    mergeWords = "";
	    	// Rejoining the non-blank words and splitting again drops the blank slots, so prefix
	    	// length depends on a word's place among the surviving words.
	    	for(mergeWordCount=0; mergeWordCount<wordCount; mergeWordCount++)
		    {
		       if(!wordArray[mergeWordCount].Equals(""))
		          mergeWords = mergeWords+wordArray[mergeWordCount]+" "; 
		    }  
		    acronymSeparator = new System.util.StringTokenizer(mergeWords, @" ");
		    acronymCount	 = acronymSeparator.CountTokens();
            acronymArray	 = new string[acronymCount];
	  	    acronymIndex = 0;	    
	  	    acronym="";
		    // At most 13 words count: the first gives up to 4 characters, the second up to 3, each
		    // later one up to 2, so the result is at most 4 + 3 + 11 × 2 = 29 characters.
		    while((acronymSeparator.HasMoreTokens()) && (acronymIndex<13))
		    {		
				if(acronymIndex==0)
				{
					firstAcronym = acronymSeparator.NextToken();
					// Short words are taken whole: "DR JOHN SMITH JR" keeps JOHN and SMITH and
					// yields "JOHN" + "SMI" = "JOHNSMI".
					acronym = firstAcronym.Length<4?firstAcronym:firstAcronym.Substring(0,4);	    
				
				}
				else if(acronymIndex==1)
				{
					secondAcronym = acronymSeparator.NextToken();
					acronym = acronym + (secondAcronym.Length<3?secondAcronym:secondAcronym.Substring(0,3));
				}
				else
				{
					otherAcronym  = acronymSeparator.NextToken();
					acronym = acronym + (otherAcronym.Length<2?otherAcronym:otherAcronym.Substring(0,2));
				}
		    	acronymIndex++;
		    }
		}
    }
}
