/*
 * Pairs an error number and a message as two settable strings, both null until assigned.
 */
using System;

namespace GenUtil.Dto.OO
{
    public class ODSecurityDto
    {
        private String errorNumber;
        private String message;

        public String ErrorNumber
        {
            get { return this.errorNumber; }
            set { this.errorNumber = value; }
        }
        public String Message
        {
            get { return this.message; }
            set { this.message = value; }
        }
    }
}
