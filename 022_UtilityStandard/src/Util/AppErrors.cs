/*
 * Holds a list of AppError objects in one array field. The add methods rebuild that array each
 * time. addAppError skips an error whose message StringUtil.equalsIgnoreCase matches one already
 * held. addAppErrors merges another collection either through that check or by plain appending.
 * size, isErrorFound and clear read or reset the same field, and a null field counts as empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Utility.Standard.Util
{

    [Serializable()]
	
	public class AppErrors
	{
        #region Accessors (mutators) 
        /// <summary>
        /// The getters, setters and both properties all read or replace the same irpError
        /// reference, so an array set through one is seen through the others.
        /// </summary>
        public AppError[] getIrpError()
        {
            return irpError;
        }

        public void setIrpError(AppError[] errors)
        {
            irpError = errors;
        }

		public AppError[] AppError
		{
			get{ return irpError;}
			set{ irpError = value;}
		}

		public AppError[] IrpError
		{
			get{ return irpError;}
			set{ irpError = value;}
		}


		#endregion

		#region Methods

        public int size()
        {
            // Before the first add, or after clear, the field is null, and this reports 0 instead
            // of throwing.
            if (irpError == null) return 0;
            return irpError.Length;
        }


        /// <summary>
        /// Each incoming error goes through addAppError, so its message check applies: holding "X"
        /// and merging "X","Y" leaves "X","Y". After the call the field is never null, because an
        /// empty array replaces it.
        /// </summary>
        public void addAppErrors(AppErrors error)
        {
            try
            {
                if (error != null && error.IrpError != null && error.IrpError.Length != 0)
                {
                    foreach (AppError existingError in error.IrpError)
                    {
                        this.addAppError(existingError);
                    }
                }
                if (irpError == null)
                {
                   irpError = new List<AppError>().ToArray();
                }
            }
            catch (Exception e)
            {
                throw new Exception("Exception in AppErrors.addAppErrors():" + e.Message, e);
            }
        }

        /// <summary>
        /// This function will allows duplicate if the flag is true
        /// </summary>
        public void addAppErrors(AppErrors error, bool isDuplicateRequired)
        {
            List<AppError> irpErrors = new List<AppError>();
            int i = 0;
            try
            {
                // False means the merge with the message check. True means a plain append, so
                // holding "X" and merging "X","Y" gives "X","X","Y". If both sides are empty, the
                // result is an empty array.
                if (!isDuplicateRequired)
                {
                    addAppErrors(error);
                }
                else
                {
                    if (irpError != null)
                    {
                        while (i < irpError.Length)
                        {
                            irpErrors.Add(irpError[i]);
                            i++;
                        }
                    }
                    if (error != null && error.getIrpError() != null && error.getIrpError().Length != 0)
                    {
                        i = 0;
                        while (i < error.getIrpError().Length)
                        {
                            irpErrors.Add(error.getIrpError()[i]);
                            i++;
                        }
                    }
                    this.irpError = irpErrors.ToArray();
                }
            }
            catch (Exception e)
            {
                throw new Exception("Exception in AppErrors.addAppErrors(): " + e.Message, e);
            }
        }

        /// <summary>
        /// This function will iterate through the array to see if there is error is found within the array
        /// </summary>
        public bool isErrorFound()
        {
            bool isError = false;
            // Stops at the first element whose isError() is true. A null or empty array gives
            // false.
            if (irpError != null && irpError.Length != 0)
            {
                for (int y = 0; y < irpError.Length; y++)
                {
                    if (irpError[y].isError() == false)
                    { continue; }
                    isError = true;
                    break;
                }
            }
            return isError;
        }

        /// <summary>
        /// This function will add Appendable error to the existing error
        /// </summary>
        public void addAppError(string error)
        {
            // Input that StringUtil treats as equal to string.Empty is dropped without creating an
            // AppError.
            if (StringUtil.equalsIgnoreCase(error,string.Empty) == false)
            {
                this.addAppError(new AppError(error));
            }
        }

        /// <summary>
        /// This function will add Appendable error to the existing error
        /// </summary>
        public void addAppError(AppError error)
        {
            ArrayList errors = new ArrayList();
            int i = 0;
            try
            {
                // The existing errors are copied first, so the new array keeps their order, with
                // the new error last.
                if (irpError != null)
                {
                    while (i < irpError.Length)
                    {
                        errors.Add(this.irpError[i]);
                        i++;
                    }
                    string[] exingError = new string[this.irpError.Length];
                    for (int ii = 0; ii < this.irpError.Length; ii++)//adding exisitng message to strings array
                    {
                        exingError[ii] = this.irpError[ii].getMessage();
                    }
                    foreach (string s in exingError)
                    {
                        // A match returns early and leaves irpError untouched, so the existing
                        // array is kept as it was.
                        if (StringUtil.equalsIgnoreCase(s, error.getMessage()))
                        {
                            return;
                        }
                    }
                }

                errors.Add(error);
                // A new array replaces the field, so arrays handed out earlier by the getters stay
                // unchanged.
                this.irpError = (AppError[])(errors.ToArray(typeof(AppError)));
            }
            catch (Exception e)
            {
                throw new Exception("Exception in AppErrors.addAppErrors(): " + e.Message, e);
            }
        }


        /// <summary>
        /// This function will clear all the information is stored
        /// </summary>
        public void clear()
        {
            // After this, the getters return null, size gives 0 and isErrorFound gives false until
            // the next add.
            this.irpError = null;
        }
        #endregion

        #region Private Variables
       
        private AppError[] irpError = null;
        #endregion
    }
}
