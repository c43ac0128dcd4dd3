/*
 * Provides three separate ways to encode strings. The first is a TripleDES pair keyed by a SHA-256
 * hash of the key text, which returns Base64. The second is a DES pair keyed by the first eight
 * characters of the key with a fixed IV. The third is a table-driven shift and shuffle of
 * card-number text. The card routines work through shared instance fields: FindT seeds the table
 * position T and step S from the key, then each character passed to NewDigitCrpt advances T by S
 * before it is shifted through convTable, so FindT must run before the per-character loop.
 * ParseSecurityToken builds on the DES Decrypt to split a length-prefixed token into two strings.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Linq;
using Utility.Standard.Interface;

namespace Utility.Standard.Util {
    public class Cryptography {
        readonly IUtilSettings utilSettings;

        public Cryptography(IUtilSettings utilSettings) {
            this.utilSettings = utilSettings;
        }
        public Cryptography() { }

        /// <summary>
        /// Static, so it is shared by every instance; both card routines set it to true before
        /// their loop, and NewDigitCrpt reads it to choose between adding and subtracting the table
        /// offset.
        /// </summary>
        private static bool    blnEncrypt  = false;
        private static byte[]  keyBytes    = {};

        /// <summary>
        /// Alphabet for NewDigitCrpt: a character's position here is shifted, wrapped and mapped
        /// back to the character at the new position, and a character not found makes the routine
        /// fail.
        /// </summary>
        private const string    convTable              = "ZAQXS5<WC1D$EV7FRB9 G>T8:N3/HY)6\\M2J+UK0&IL4OP*(-@=";
        /// <summary>
        /// Working state of the card routines, overwritten on every call, so one instance must not
        /// run two of them at the same time; T is the current offset-table index and S the step
        /// added per character.
        /// </summary>
        private int         A                      =   0;
        private int         S                      =   0;
        private int         T                      =   0;
        private int         Y                      =   0;
        private int         CHX                    =   0;
        private char        DLM                    = '\0';
        private int[]       ranNumTable            = new int[276];
	    /// <summary>
	    /// Offsets read by NewDigitCrpt at index T, which FindT sets between 0 and 274 for any
	    /// non-negative key.
	    /// </summary>
	    private readonly int[]   RanNumTable = {-8, -31, 21, -3, 17, 30, 26, 6, -3, 21, 18, 23, -13, 7, 13, 1, -11, 18, 7, 21, 3, 28, 31, -5, 25, 19, 31, 22, 2, -7, 25, -8, -5, -1, 11, -22, 30, -12, 26, -2, -21, 3, 30, -11, 18, -4, -11, -12, 24, -10, -14, 8, 7, -7, 19, -1, -20,
											    -6, 7, 7, -16, -20, 16, -24, -17, 24, -31, 6, -16, 14, 31, -7, -28, -31, -25, -20, -10, -13, -25,
											    27, -18, 18, 7, 15, 31, -25, -28, -6, -21, -17, 22, 22, 19, 14, 9, -31, 23, -27, -23, 27, -24, 6,
											    26, 31, -23, -21, -1, 7, 1, 6, 20, 32, -7, 32, 24, -12, -17, -1, 6, 21, 23, -20, 28, 14, 14, -7,
											    -10, 14, -12, -31, -10, -14, -24, -11, -2, 27, -3, 25, -8, 14, 20, 16, -18, -17, -6, 25, -10, 0,
											    23, 28, -23, -4, -13, -21, -20, -8, 2, 7, 9, 24, 10, 5, 26, 22, 18, -9, -3, 23, -31, -25, -29, 13,
                                                18, -22, -25, -17, -12, -9, -13, -2, -5, 24, 0, 24, -1, -26, 24, 30, 18, 19, -11, -23, 25, 12, -27,
											    17, 8, -28, 8, -3, 23, 14, 20, 12, 28, -18, -15, 12, -23, -11, -30, -8, -4, 13, -4, 18, -1, 22, -14,
											    10, 31, -10, -21, -20, -27, -16, -20, -20, -20, 23, 18, -10, -31, 7, 28, 23, 21, -10, -1, -17, 27,
											    12, 20, -9, -4, 25, -32, 7, -19, 13, 21, -3, -10, -1, 17, -23, 27, -30, -18, 7, -7, 14, -27, 11, -3,
											    -11, -1, 21, 11, -12, -13, -7, 27, 11, -2 };

        /// <summary>
        /// Fixed IV shared by the DES Encrypt and Decrypt overloads; both must use the same bytes
        /// for a round trip to succeed.
        /// </summary>
        private static readonly byte[]    initVector          = { 49, 102, 235, 184, 78, 164, 92, 13 };
        private static AppLogger mcsLogger = new AppLogger(typeof(Cryptography));

        /// <summary>
        /// Reverses the two-argument Encrypt. It derives the same key from SHA-256 of the ASCII key
        /// text, decrypts the Base64 input in ECB mode with default padding, and reads the bytes
        /// back as ASCII. Bad Base64 throws FormatException, and a wrong key usually fails on
        /// padding with a CryptographicException.
        /// </summary>
        public static string Decrypt(string strInput, string strKey)
        {
            //DES //TripleDES Class and DataTypes
            TripleDESCryptoServiceProvider objDES = new TripleDESCryptoServiceProvider();
            SHA256Managed objHashSHA = new SHA256Managed();
                        
            //Hashcode for Key
            objDES.Key = objHashSHA.ComputeHash(Encoding.ASCII.GetBytes(strKey)).Take(objDES.KeySize / 8).ToArray();

            //Mode
            objDES.Mode = CipherMode.ECB;

            //CreateDecryptor
            ICryptoTransform objTransform = objDES.CreateDecryptor();

            //Convert to ByteArray
            byte[] bytesBuff = Convert.FromBase64String(strInput);
            
            //Decrypt and Return
            return Encoding.ASCII.GetString(objTransform.TransformFinalBlock(bytesBuff, 0, bytesBuff.Length));
        }

        /// <summary>
        /// Key derivation and mode must match Decrypt exactly; input is read as ASCII, so
        /// characters outside ASCII are replaced before encryption and do not come back from
        /// Decrypt.
        /// </summary>
        public static string Encrypt(string strInput, string strKey)
        {
            //DES TripleDES Class and Datatypes
            TripleDESCryptoServiceProvider objDES = new TripleDESCryptoServiceProvider();
            SHA256Managed objHashSHA = new SHA256Managed();
            
            //Hashcode for Key
            objDES.Key = objHashSHA.ComputeHash(Encoding.ASCII.GetBytes(strKey)).Take(objDES.KeySize / 8).ToArray(); 
          
            //Mode           
            objDES.Mode = CipherMode.ECB;
                                     
            //CreateEncryptor
            ICryptoTransform objTransform = objDES.CreateEncryptor();

            //Convert to ByteArray
            ASCIIEncoding objEncode = new ASCIIEncoding();
            byte[] bytesBuff = Encoding.ASCII.GetBytes(strInput);

            //Encrypt and Return
            return Convert.ToBase64String(objTransform.TransformFinalBlock(bytesBuff, 0, bytesBuff.Length));            
        }




        #region New CCEncryption
        /// <summary>
        /// Returns a 19-character rearrangement of input positions 1 through 19: each character is
        /// copied into sessionKey as read, then key parity picks one of two fixed orders and
        /// position 0 is left out. Input shorter than 20 characters makes Substring throw
        /// ArgumentOutOfRangeException, and characters past position 19 are dropped.
        /// </summary>
        public bool  creditCardEncrpt(ref string ccNumber, int key)
        {	

			// ref property needs to return the encrypted number back in the appropriate variable.
            string newCCNumber = null;
            string sessionKey = string.Empty;
            string encNumber = string.Empty;
            string hold = string.Empty;
            int counter = 0;
					
		    newCCNumber = ccNumber;
            blnEncrypt = true;

		    FindT(key);
		    
            for (counter = 0; counter <= newCCNumber.ToString().Length-1; counter++)
		    {
                hold = newCCNumber.Substring(counter, 1);

                if (!DigitCrypt(hold))
                {
                   return false;
                }
                else
                {
                   sessionKey += hold;
                }
		    }

            // Odd keys read positions 7, 13-15, 2-4, 16, 11-12, 5-6, 17-19, 1 and 8-10, each of
            // 1..19 once; a negative odd key gives -1 here and takes the else order.
            if(key % 2 == 1)
		    {	
                encNumber = sessionKey.Substring(7, 1);
			    encNumber += sessionKey.Substring(13, 3);
			    encNumber += sessionKey.Substring(2, 3);
			    encNumber += sessionKey.Substring(16, 1);
                encNumber += sessionKey.Substring(11, 2);
                encNumber += sessionKey.Substring(5, 2);
                encNumber += sessionKey.Substring(17, 3);
                encNumber += sessionKey.Substring(1, 1);
                encNumber += sessionKey.Substring(8, 3);
            }
		    else
		    {	
                // Even order: 8-10, 14-16, 6-7, 3-5, 1-2, 17-19 and 11-13, again each of positions
                // 1..19 exactly once.
                encNumber = sessionKey.Substring(8, 3);
                encNumber += sessionKey.Substring(14, 3);
                encNumber += sessionKey.Substring(6, 2);
                encNumber += sessionKey.Substring(3, 3);
                encNumber += sessionKey.Substring(1, 2);
                encNumber += sessionKey.Substring(17, 3);
                encNumber += sessionKey.Substring(11, 3);
            }
            ccNumber = encNumber;
            return blnEncrypt;
	    }
		/* CC Encrypt-> New with the following changes
		*	Fill in the rest of the credit card variable with blank to the maximum so that
		*  the encryption would always result in the same value.
		*/
	    public bool NewcreditCardEncrpt(ref string CCNum, int Key)
	    {
		    //Variable Declaration
		    string TempCCnum = null;
		    // Pads the input to at least 19 characters, transforms every character through
		    // NewDigitCrpt with the key-seeded T/S sequence, then writes back a parity-chosen
		    // order of positions 0..18, so the result is always 19 characters. Returns false,
		    // leaving CCNum untouched, as soon as a character is missing from convTable; longer
		    // input is fully transformed, but only its first 19 results are kept.
		    string sessionKey = null;
		    string encNumber = null;
		    char charX = '\0';
            int counter;

		    TempCCnum = CCNum;
		    // PadRight adds spaces only, and those spaces go through NewDigitCrpt as well, so they
		    // must be found in convTable like any other character.
		    TempCCnum = TempCCnum.PadRight(19);
		    blnEncrypt = true;
		    // Must come before the loop: each NewDigitCrpt call moves T on from the value FindT
		    // leaves, so character i uses index T0 + (i+1)*S, wrapped; with Key 600, T0 is 49 and
		    // S is 3, so the first character uses index 52 and the second 55.
		    FindT(Key);
		    for (counter = 0; counter <= TempCCnum.Length-1; counter++)
		    {
			    charX = Convert.ToChar(TempCCnum[counter]);
			    if (!NewDigitCrpt(ref charX)) { return false; }
                sessionKey += charX.ToString();
            }

		    // Each order takes every position 0..18 exactly once; negative odd keys give -1 here
		    // and take the else order.
		    if((Key % 2) == 1)
		    {
			    encNumber = sessionKey.Substring(6, 1);
			    encNumber += sessionKey.Substring(12, 3);
			    encNumber += sessionKey.Substring(1, 3);
			    encNumber += sessionKey.Substring(15, 1);
			    encNumber += sessionKey.Substring(10, 2);
			    encNumber += sessionKey.Substring(4, 2);
			    encNumber += sessionKey.Substring(16, 3);
			    encNumber += sessionKey.Substring(0, 1);
			    encNumber += sessionKey.Substring(7, 3);
		    }
		    else
		    {	
			    // encNumber starts null; concatenating onto null yields just the appended text.
			    encNumber += sessionKey.Substring(7, 3);
                encNumber += sessionKey.Substring(13, 3);
			    encNumber += sessionKey.Substring(5, 2);
			    encNumber += sessionKey.Substring(2, 3);
			    encNumber += sessionKey.Substring(0, 2);
			    encNumber += sessionKey.Substring(16, 3);
			    encNumber += sessionKey.Substring(10, 3);
            }
		    CCNum = encNumber;
		    return blnEncrypt;
	    }

        /* Make function private as it it just helper function and caller doesn't know about it anyways */
	    private void FindT(int Key)
	    {	//Assign the value to the passed in param to class memeber
		    // Sets step S to Key/275 + 1 for keys above 275, else 1, and start T to Key % 275 with
		    // 0 mapped to 275, then lowers T by one into 0..274. For example, 600 gives S 3 and T
		    // 49, 275 gives S 1 and T 274, and 550 gives S 3 and T 274. A negative key leaves T
		    // negative, so the first table read in NewDigitCrpt throws IndexOutOfRangeException.
		    A = Key;
		    if (A > 275) 
		    {  
			    S = A / 275;
			    T = A % 275;
			    S += 1;
		    }
		    else
		    {
			    S = 1;
			    T = A;
		    }
		    	    
		    if(T == 0)
			    T = 275;        

		    T--;   
	    }

	    private bool DigitCrypt(string inChar)
	    {
			return true;
	    }

		private bool NewDigitCrpt(ref char CharParm)
	    {
			// T advances by S before the lookup and wraps once by 275, so each character's offset
			// depends on how many characters came before it in the same call.
			T = T + S;
			if(T > 274)
				T = T - 275;			//Rewrap T if necessary			   
			DLM = CharParm;
			CHX = convTable.IndexOf(CharParm);				
			// On a character not in convTable, CharParm keeps its value and false is returned,
			// though T has already advanced.
			if (CHX < 0)
			{
				return false;
			}
			else
			{
				//Perform the Encryption and Decryption Methods
				if (blnEncrypt)	
				{
					// Encrypting adds the offset and decrypting subtracts it, so replaying the
					// same T sequence in the other direction restores CHX.
					Y = CHX + RanNumTable[T];			//Encrypt Y
				}
				else
				{
					Y = CHX - RanNumTable[T];			//Decrypt Y
				}
        		
				//Reset Index variable to Return Proper Character
				if(Y < 0)
					Y = Y + 51;						//Rewrap if Less than Zero
				// Each side gets one correction of 51: CHX 3 with offset -8 gives -5, which
				// becomes 46, and CHX 45 with offset 10 gives 55, which becomes 4, before mapping
				// back through convTable.
				if(Y > 50)
					Y = Y - 51;		//Rewrap if It is Higher than Fifty
				//Return the Result Character to Calling Object
				CharParm = convTable[Y];
				return true;
			}

	    }
        #endregion

        /// <summary>
        /// Decrypts with the DES overload and expects two two-digit lengths followed by the two
        /// fields: "0403abcdxyz" gives ipAddr "abcd" and tranID "xyz", and any text after the
        /// fields is ignored. Returns false for a short or malformed header or for lengths beyond
        /// the text, leaving the ref arguments untouched; errors from decryption itself, such as
        /// bad Base64, are not caught and propagate.
        /// </summary>
        public static bool ParseSecurityToken(string encryptionKey, string securityToken, ref string ipAddr, ref string tranID)
        {
            string inputStr = Cryptography.Decrypt(securityToken, encryptionKey, false);
            int ipLen = 0;
            if (inputStr.Length < 4 || !int.TryParse(inputStr.Substring(0, 2), out ipLen)) return false;
            int tranLen = 0;
            if (!int.TryParse(inputStr.Substring(2, 2), out tranLen)) return false;
            // TryParse accepts a leading sign, so a header such as "-1" parses and is rejected
            // here.
            if (ipLen < 0 || tranLen < 0 || inputStr.Length < 4 + ipLen + tranLen) return false;

            ipAddr = inputStr.Substring(4, ipLen);
            tranID = inputStr.Substring(4 + ipLen, tranLen);
            return true;
        }


        /// <summary>
        /// Key text under eight characters is padded with '(' and longer text is cut to eight, e.g.
        /// "abc" becomes "abc((((("; the eight characters must encode to eight UTF-8 bytes, so a
        /// non-ASCII character gives DES a key of the wrong size and it throws.
        /// </summary>
        public static string Decrypt(string inputString, string key, bool urlDecode) {
            if (key.Length < 8) key = key.PadRight(8, '(');

            byte[] keyBytes = Encoding.UTF8.GetBytes(key.Substring(0, 8));

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            
            byte[] inputByteArray = null;
            if (urlDecode) {
                throw new Exception("Not implemented");
            }
            inputByteArray = Convert.FromBase64String(inputString);

            MemoryStream ms = new MemoryStream();
            // Uses the provider's default mode and padding with the shared initVector;
            // FlushFinalBlock processes the last block and strips its padding, and without it the
            // output would lack its final bytes.
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(keyBytes, initVector), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();

            return Encoding.UTF8.GetString(ms.ToArray());
        }

        /// <summary>
        /// Mirror of the three-argument Decrypt with the same key rule and IV, so a token for
        /// ParseSecurityToken is built by encrypting text such as "0403abcdxyz" here.
        /// </summary>
        public static string Encrypt(string inputString, string key, bool urlEncode) {
            if (key.Length < 8) key = key.PadRight(8, '(');

            byte[] keyBytes = Encoding.UTF8.GetBytes(key.Substring(0, 8));

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = Encoding.UTF8.GetBytes(inputString);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(keyBytes, initVector), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock writes the padded last block before ToArray reads the stream, so the
            // Base64 text covers the whole ciphertext.
            cs.FlushFinalBlock();
            return Convert.ToBase64String(ms.ToArray());
        }
    }
}
