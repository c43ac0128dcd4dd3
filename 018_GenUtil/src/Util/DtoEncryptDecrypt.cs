/*
 * Encodes and decodes text so that '#' can mark field boundaries: stringEncryption turns '#' into
 * "/#" and '/' into "//", and stringDecryption reverses that while splitting on "##" into a fixed
 * number of fields. The encoder never adds separators, so callers append "##" after each encoded
 * field. Both methods work in the shared instance fields and reset them first, so one instance
 * serves one call at a time.
 */
using System;

namespace GenUtil.Util
{
    /// <summary>
    /// Escapes text so that '#' can delimit fields. The decoder splits on "##". Instance fields
    /// hold the state of the last call.
    /// </summary>
    [Serializable]
    public class DtoEncryptDecrypt
    {
        private string wholeString = "";
        private string field = "";
        private string[] fields;
        private int fieldSizeIndex = 0;
        private int wholeStringCounter = 0;
        private int wholeStringIndex = 0;
        private int strIndex = 0;

        public string WholeString
        {
            get { return this.wholeString; }
            set { this.wholeString = value; }
        }

        public string Field
        {
            get { return this.field; }
            set { this.field = value; }
        }

        public string[] Fields
        {
            get { return this.fields; }
            set { this.fields = value; }
        }

        public int FieldSizeIndex
        {
            get { return this.fieldSizeIndex; }
            set { this.fieldSizeIndex = value; }
        }

        public int WholeStringCounter
        {
            get { return this.wholeStringCounter; }
            set { this.wholeStringCounter = value; }
        }

        public int WholeStringIndex
        {
            get { return this.wholeStringIndex; }
            set { this.wholeStringIndex = value; }
        }

        public int StrIndex
        {
            get { return this.strIndex; }
            set { this.strIndex = value; }
        }

        /// <summary>
        /// Null gives an empty string. Example: "a#b/c" becomes "a/#b//c".
        /// </summary>
        public string stringEncryption(string Name)
        {
            try
            {
                if (Name == null)
                {
                    return "";
                }
                this.wholeString = "";
                this.wholeStringCounter = 0;
                while (this.wholeStringCounter < Name.Length)
                {
                    if (Name[this.wholeStringCounter] == '#')
                        this.wholeString = this.wholeString + "/#";
                    else if (Name[this.wholeStringCounter] == '/')
                        this.wholeString = this.wholeString + "//";
                    else
                        this.wholeString = this.wholeString + Name[this.wholeStringCounter].ToString();

                    this.wholeStringCounter++;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return this.wholeString;
        }

        /// <summary>
        /// Every slot starts as "", so fields that are never reached stay empty. Text after the
        /// last "##" is dropped. More separators than fieldSize throw IndexOutOfRangeException, and
        /// so does a '/' or '#' in the last position, because the lookahead reads one character
        /// past it. Example: "a/#b##c//d##" with fieldSize 2 gives ["a#b", "c/d"].
        /// </summary>
        public string[] stringDecryption(string wholeString, int fieldSize)
        {
            try
            {
                this.fields = new string[fieldSize];
                this.fieldSizeIndex = 0;
                this.wholeStringIndex = 0;
                this.strIndex = 0;
                this.field = "";

                while (this.fieldSizeIndex < fieldSize)
                {
                    this.fields[this.fieldSizeIndex++] = "";
                }
                while (this.wholeStringIndex < wholeString.Length)
                {
                    // The escape pair is checked before the separator, so an encoded '#' followed
                    // by a separator, "/###", reads as '#' and then the end of the field.
                    if (wholeString[this.wholeStringIndex] == '/' && wholeString[this.wholeStringIndex + 1] == '#')
                    {
                        // This extra increment skips the second character of the pair, and the
                        // shared increment at the end of the loop skips the first.
                        this.field = this.field + "#"; this.wholeStringIndex++;
                    }
                    else if (wholeString[this.wholeStringIndex] == '#' && wholeString[this.wholeStringIndex + 1] == '#')
                    {
                        this.fields[this.strIndex++] = this.field;
                        this.field = "";
                        this.wholeStringIndex++;
                    }
                    else if (wholeString[this.wholeStringIndex] == '/' && wholeString[this.wholeStringIndex + 1] == '/')
                    {
                        this.field = this.field + "/";
                        this.wholeStringIndex++;
                    }
                    else
                        this.field = this.field + wholeString[this.wholeStringIndex].ToString();

                    this.wholeStringIndex++;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return this.fields;
        }
    }
}
