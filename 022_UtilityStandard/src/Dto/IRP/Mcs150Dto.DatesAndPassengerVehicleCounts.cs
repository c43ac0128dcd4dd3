/*
 * Stores date, identifier, flag and vehicle count values for an Mcs150Dto as plain strings. Nearly
 * every value gets two equivalent entry points: a C# property and a getX/setX method pair. Both
 * read and write one shared backing field, so a value written through setMcs150ReviewDt is
 * returned by the Mcs150ReviewDt property, and the reverse. No accessor parses, trims, checks or
 * converts its input, so dates and counts keep exactly the text supplied and null is stored like
 * any other value. Calls need no particular order: the last write to a field wins, whichever
 * accessor made it.
 */
namespace Utility.Standard.Dto.IRP
{
    public partial class Mcs150Dto
    {
        /// <summary>
        /// Writes mcs150SStateRunInd as given. This group has no matching property or getter for
        /// that field, so the value can be set through here but not read back through here.
        /// </summary>
        public void setMcs150SStateRunInd(string value)
        {
            // Replaces any earlier value outright. A null or empty argument is stored as is rather
            // than rejected.
            this.mcs150SStateRunInd = value;
        }

        /// <summary>
        /// Mcs150ContactDt
        /// </summary>
        public string Mcs150ContactDt
        {
            // The property getter and getMcs150ContactDt below both return mcs150ContactDt, so
            // callers using property syntax and callers using method calls see the same value.
            get
            {
                return this.mcs150ContactDt;
            }
            // Stores the contact date text unchanged. A string that is not a date at all, such as
            // "abc", is accepted too, since the type is string and nothing validates it.
            set
            {
                this.mcs150ContactDt = value;
            }
        }

        /// <summary>
        /// Mcs150ContactDt
        /// </summary>
        public string getMcs150ContactDt()
        {
            // Returns the same field the Mcs150ContactDt property reads, so after Mcs150ContactDt
            // = "x" this returns "x".
            return this.mcs150ContactDt;
        }

        /// <summary>
        /// Mcs150ContactDt
        /// </summary>
        public void setMcs150ContactDt(string value)
        {
            // Equivalent to assigning the Mcs150ContactDt property. Whichever of the two runs last
            // decides the stored value.
            this.mcs150ContactDt = value;
        }

        /// <summary>
        /// Mcs150ReviewDt
        /// </summary>
        public string Mcs150ReviewDt
        {
            get
            {
                // Strings are immutable, so a caller cannot change mcs150ReviewDt through the
                // returned reference; only the setter or setMcs150ReviewDt can replace it.
                return this.mcs150ReviewDt;
            }
            set
            {
                // No date format is enforced and the string is kept verbatim, so any conversion to
                // a date has to happen wherever the value is consumed.
                this.mcs150ReviewDt = value;
            }
        }

        /// <summary>
        /// Mcs150ReviewDt
        /// </summary>
        public string getMcs150ReviewDt()
        {
            // Reads mcs150ReviewDt directly with no fallback, so a field holding null comes back
            // as null, not as an empty string.
            return this.mcs150ReviewDt;
        }

        /// <summary>
        /// Mcs150ReviewDt
        /// </summary>
        public void setMcs150ReviewDt(string value)
        {
            // Shares its field with the Mcs150ReviewDt setter. Calling both in sequence keeps only
            // the second value; for example, set "a" through the property and then "b" here, and
            // both getters return "b".
            this.mcs150ReviewDt = value;
        }

        /// <summary>
        /// Mcs150SafeRefDt
        /// </summary>
        public string Mcs150SafeRefDt
        {
            get
            {
                // Returns mcs150SafeRefDt exactly as last stored, with no formatting added between
                // storage and the caller.
                return this.mcs150SafeRefDt;
            }
            set
            {
                // Whitespace is kept. An input of " x " is returned later as " x ", because
                // nothing trims it on the way in or out.
                this.mcs150SafeRefDt = value;
            }
        }

        /// <summary>
        /// Mcs150SafeRefDt
        /// </summary>
        public string getMcs150SafeRefDt()
        {
            // Method twin of the Mcs150SafeRefDt getter; both read the same field, so switching a
            // caller from one to the other does not change the result.
            return this.mcs150SafeRefDt;
        }

        /// <summary>
        /// Mcs150SafeRefDt
        /// </summary>
        public void setMcs150SafeRefDt(string value)
        {
            // Overwrites mcs150SafeRefDt with no comparison against the old value, so writing the
            // same text twice has no extra effect.
            this.mcs150SafeRefDt = value;
        }

        /// <summary>
        /// Mcs150McsipDt
        /// </summary>
        public string Mcs150McsipDt
        {
            get
            {
                // Plain read of mcs150McsipDt. It has no side effects, so it can be called any
                // number of times in any order relative to the other accessors.
                return this.mcs150McsipDt;
            }
            set
            {
                // Accepts any string, including null, for mcs150McsipDt, so code that reads it
                // later must handle values that are not dates.
                this.mcs150McsipDt = value;
            }
        }

        /// <summary>
        /// Mcs150McsipDt
        /// </summary>
        public string getMcs150McsipDt()
        {
            // Returns the value most recently written by either the Mcs150McsipDt property or
            // setMcs150McsipDt.
            return this.mcs150McsipDt;
        }

        /// <summary>
        /// Mcs150McsipDt
        /// </summary>
        public void setMcs150McsipDt(string value)
        {
            // Writing here is visible at once through the Mcs150McsipDt property, because both use
            // the single field mcs150McsipDt.
            this.mcs150McsipDt = value;
        }

        /// <summary>
        /// Mcs150SafeStateDt
        /// </summary>
        public string Mcs150SafeStateDt
        {
            get
            {
                // Returns the stored text for mcs150SafeStateDt. Empty and null stay distinct
                // here: "" comes back as "" and null comes back as null.
                return this.mcs150SafeStateDt;
            }
            set
            {
                // No date parsing happens, so a value entered in two different date layouts is
                // stored as two different strings.
                this.mcs150SafeStateDt = value;
            }
        }

        /// <summary>
        /// Mcs150SafeStateDt
        /// </summary>
        public string getMcs150SafeStateDt()
        {
            // Same read as the Mcs150SafeStateDt property getter, with method syntax.
            return this.mcs150SafeStateDt;
        }
        /// <summary>
        /// Mcs150SafeStateDt
        /// </summary>
        public void setMcs150SafeStateDt(string value)
        {
            // Same write as the Mcs150SafeStateDt property setter; the last caller of either wins.
            this.mcs150SafeStateDt = value;
        }

        /// <summary>
        /// Mcs150FileGenDt
        /// </summary>
        public string Mcs150FileGenDt
        {
            get
            {
                // Returns mcs150FileGenDt unchanged from what the last setter stored.
                return this.mcs150FileGenDt;
            }
            set
            {
                // Stores the file date text without checking it. A string such as "99/99/9999" is
                // kept and returned just as it was given.
                this.mcs150FileGenDt = value;
            }
        }

        /// <summary>
        /// Mcs150FileGenDt
        /// </summary>
        public string getMcs150FileGenDt()
        {
            // Reads the same field as the Mcs150FileGenDt property, so the two never disagree.
            return this.mcs150FileGenDt;
        }

        /// <summary>
        /// Mcs150FileGenDt
        /// </summary>
        public void setMcs150FileGenDt(string value)
        {
            // Writes mcs150FileGenDt. Like the other setters here, it raises no event and notifies
            // no one, so code that depends on the change must read it again.
            this.mcs150FileGenDt = value;
        }

        /// <summary>
        /// Mcs150Dt
        /// </summary>
        public string Mcs150Dt
        {
            get
            {
                // Returns mcs150Dt. It is a separate field from the contact, review and file dates
                // above, so setting one of those leaves this one as it was.
                return this.mcs150Dt;
            }
            set
            {
                // Keeps the assigned text as is; no date conversion takes place.
                this.mcs150Dt = value;
            }
        }

        /// <summary>
        /// Mcs150Dt
        /// </summary>
        public string getMcs150Dt()
        {
            // Method form of the Mcs150Dt getter, reading the same field.
            return this.mcs150Dt;
        }
        /// <summary>
        /// Mcs150Dt
        /// </summary>
        public void setMcs150Dt(string value)
        {
            // Method form of the Mcs150Dt setter; a value written here is what the Mcs150Dt
            // property returns next.
            this.mcs150Dt = value;
        }

        /// <summary>
        /// Mcs150CellPhone
        /// </summary>
        public string Mcs150CellPhone
        {
            get
            {
                // Returns the phone text exactly as stored, with any dashes, spaces or brackets it
                // was given.
                return this.mcs150CellPhone;
            }
            set
            {
                // No normalisation happens, so "555 0100" and "5550100" stay different strings and
                // compare as unequal.
                this.mcs150CellPhone = value;
            }
        }

        /// <summary>
        /// Mcs150CellPhone
        /// </summary>
        public string getMcs150CellPhone()
        {
            // Reads mcs150CellPhone, the same field as the Mcs150CellPhone property.
            return this.mcs150CellPhone;
        }

        /// <summary>
        /// Mcs150CellPhone
        /// </summary>
        public void setMcs150CellPhone(string value)
        {
            // Replaces mcs150CellPhone with the argument. Null clears it to null instead of
            // raising an error.
            this.mcs150CellPhone = value;
        }

        /// <summary>
        /// Mcs150SocialSecNo
        /// </summary>
        public string Mcs150SocialSecNo
        {
            get
            {
                // Returns the stored text unchanged, including any separators it was entered with.
                return this.mcs150SocialSecNo;
            }
            set
            {
                // Stores the number as a string, so leading zeros are kept; for example, "012"
                // stays "012" rather than becoming 12.
                this.mcs150SocialSecNo = value;
            }
        }

        /// <summary>
        /// Mcs150SocialSecNo
        /// </summary>
        public string getMcs150SocialSecNo()
        {
            // Reads the same field as the Mcs150SocialSecNo property.
            return this.mcs150SocialSecNo;
        }

        /// <summary>
        /// Mcs150SocialSecNo
        /// </summary>
        public void setMcs150SocialSecNo(string value)
        {
            // Writes the same field as the Mcs150SocialSecNo property. No length or digit check is
            // made.
            this.mcs150SocialSecNo = value;
        }

        /// <summary>
        /// Mcs150EmpFedIdNo
        /// </summary>
        public string Mcs150EmpFedIdNo
        {
            get
            {
                // Returns mcs150EmpFedIdNo exactly as last written.
                return this.mcs150EmpFedIdNo;
            }
            set
            {
                // Kept as text, so a value with or without a hyphen is stored just as entered and
                // the two forms are not treated as equal.
                this.mcs150EmpFedIdNo = value;
            }
        }

        /// <summary>
        /// Mcs150EmpFedIdNo
        /// </summary>
        public string getMcs150EmpFedIdNo()
        {
            // Method twin of the Mcs150EmpFedIdNo getter.
            return this.mcs150EmpFedIdNo;
        }

        /// <summary>
        /// Mcs150EmpFedIdNo
        /// </summary>
        public void setMcs150EmpFedIdNo(string value)
        {
            // Method twin of the Mcs150EmpFedIdNo setter; the last write through either wins.
            this.mcs150EmpFedIdNo = value;
        }

        /// <summary>
        /// Mcs150OpShpIntra
        /// </summary>
        public string Mcs150OpShpIntra
        {
            get
            {
                // Returns the stored mcs150OpShpIntra string. Its content is not interpreted in
                // this code, so callers decide what its values mean.
                return this.mcs150OpShpIntra;
            }
            set
            {
                // Any string is accepted for mcs150OpShpIntra; there is no list of allowed values
                // here.
                this.mcs150OpShpIntra = value;
            }
        }

        /// <summary>
        /// Mcs150OpShpIntra
        /// </summary>
        public string getMcs150OpShpIntra()
        {
            // Reads the same field as the Mcs150OpShpIntra property.
            return this.mcs150OpShpIntra;
        }

        /// <summary>
        /// Mcs150OpShpIntra
        /// </summary>
        public void setMcs150OpShpIntra(string value)
        {
            // Writes the same field as the Mcs150OpShpIntra property.
            this.mcs150OpShpIntra = value;
        }

        /// <summary>
        /// Mcs150VehRegistrant
        /// </summary>
        public string Mcs150VehRegistrant
        {
            get
            {
                // Returns mcs150VehRegistrant unchanged.
                return this.mcs150VehRegistrant;
            }
            set
            {
                // Stores the argument with no trimming or case change, so "Y" and "y" are kept as
                // different values.
                this.mcs150VehRegistrant = value;
            }
        }

        /// <summary>
        /// Mcs150VehRegistrant
        /// </summary>
        public string getMcs150VehRegistrant()
        {
            // Same value the Mcs150VehRegistrant property returns.
            return this.mcs150VehRegistrant;
        }

        /// <summary>
        /// Mcs150VehRegistrant
        /// </summary>
        public void setMcs150VehRegistrant(string value)
        {
            // Same effect as assigning the Mcs150VehRegistrant property.
            this.mcs150VehRegistrant = value;
        }

        /// <summary>
        /// Mcs150MlgMcs150Yr
        /// </summary>
        public string Mcs150MlgMcs150Yr
        {
            get
            {
                // Returns the stored text for mcs150MlgMcs150Yr. Because it is a string, numeric
                // comparison needs parsing by the caller.
                return this.mcs150MlgMcs150Yr;
            }
            set
            {
                // Leading zeros and spaces survive: "0042" is returned as "0042", since nothing
                // converts it to a number.
                this.mcs150MlgMcs150Yr = value;
            }
        }

        /// <summary>
        /// Mcs150MlgMcs150Yr
        /// </summary>
        public string getMcs150MlgMcs150Yr()
        {
            // Reads the same field as the Mcs150MlgMcs150Yr property.
            return this.mcs150MlgMcs150Yr;
        }

        /// <summary>
        /// Mcs150MlgMcs150Yr
        /// </summary>
        public void setMcs150MlgMcs150Yr(string value)
        {
            // Writes the same field as the Mcs150MlgMcs150Yr property.
            this.mcs150MlgMcs150Yr = value;
        }

        /// <summary>
        /// Mcs150OwnSchoolBus18
        /// </summary>
        public string Mcs150OwnSchoolBus18
        {
            get
            {
                // The Own counts that start here are all strings, so summing them means parsing
                // each one, and a non-numeric value has to be handled by whoever does the sum.
                return this.mcs150OwnSchoolBus18;
            }
            set
            {
                // Stores the count text as given. For example, "07" and "7" are kept as different
                // strings even though they name the same number.
                this.mcs150OwnSchoolBus18 = value;
            }
        }

        /// <summary>
        /// Mcs150OwnSchoolBus18
        /// </summary>
        public string getMcs150OwnSchoolBus18()
        {
            // Reads mcs150OwnSchoolBus18, the same field as its property.
            return this.mcs150OwnSchoolBus18;
        }

        /// <summary>
        /// Mcs150OwnSchoolBus18
        /// </summary>
        public void setMcs150OwnSchoolBus18(string value)
        {
            // Writes mcs150OwnSchoolBus18. A negative or non-numeric string is accepted, since
            // nothing checks it.
            this.mcs150OwnSchoolBus18 = value;
        }

        /// <summary>
        /// Mcs150OwnSchoolBus915
        /// </summary>
        public string Mcs150OwnSchoolBus915
        {
            get
            {
                return this.mcs150OwnSchoolBus915;
            }
            set
            {
                // Separate field from mcs150OwnSchoolBus18 and mcs150OwnSchoolBus16; writing one
                // of these three counts leaves the other two as they were.
                this.mcs150OwnSchoolBus915 = value;
            }
        }

        /// <summary>
        /// Mcs150OwnSchoolBus915
        /// </summary>
        public string getMcs150OwnSchoolBus915()
        {
            return this.mcs150OwnSchoolBus915;
        }

        /// <summary>
        /// Mcs150OwnSchoolBus915
        /// </summary>
        public void setMcs150OwnSchoolBus915(string value)
        {
            // Same write as the Mcs150OwnSchoolBus915 setter.
            this.mcs150OwnSchoolBus915 = value;
        }

        /// <summary>
        /// Mcs150OwnSchoolBus16
        /// </summary>
        public string Mcs150OwnSchoolBus16
        {
            get
            {
                return this.mcs150OwnSchoolBus16;
            }
            set
            {
                // Stores the count text as given, with no range check.
                this.mcs150OwnSchoolBus16 = value;
            }
        }

        /// <summary>
        /// Mcs150OwnSchoolBus16
        /// </summary>
        public string getMcs150OwnSchoolBus16()
        {
            return this.mcs150OwnSchoolBus16;
        }

        /// <summary>
        /// Mcs150OwnSchoolBus16
        /// </summary>
        public void setMcs150OwnSchoolBus16(string value)
        {
            // Same write as the Mcs150OwnSchoolBus16 setter.
            this.mcs150OwnSchoolBus16 = value;
        }

        /// <summary>
        /// Mcs150OwnMinibus
        /// </summary>
        public string Mcs150OwnMinibus
        {
            get
            {
                return this.mcs150OwnMinibus;
            }
            set
            {
                // Null is a valid stored value here, so a reader cannot tell "not given" from a
                // count unless it checks for null.
                this.mcs150OwnMinibus = value;
            }
        }

        /// <summary>
        /// Mcs150OwnMinibus
        /// </summary>
        public string getMcs150OwnMinibus()
        {
            return this.mcs150OwnMinibus;
        }

        /// <summary>
        /// Mcs150OwnMinibus
        /// </summary>
        public void setMcs150OwnMinibus(string value)
        {
            // Same write as the Mcs150OwnMinibus setter.
            this.mcs150OwnMinibus = value;
        }

        /// <summary>
        /// Mcs150OwnMiniVan18
        /// </summary>
        public string Mcs150OwnMiniVan18
        {
            get
            {
                return this.mcs150OwnMiniVan18;
            }
            set
            {
                // Stores the Mcs150OwnMiniVan18 count text unchanged.
                this.mcs150OwnMiniVan18 = value;
            }
        }

        /// <summary>
        /// Mcs150OwnMiniVan18
        /// </summary>
        public string getMcs150OwnMiniVan18()
        {
            return this.mcs150OwnMiniVan18;
        }

        /// <summary>
        /// Mcs150OwnMiniVan18
        /// </summary>
        public void setMcs150OwnMiniVan18(string value)
        {
            // Same write as the Mcs150OwnMiniVan18 setter.
            this.mcs150OwnMiniVan18 = value;
        }

        /// <summary>
        /// Mcs150OwnMiniVan915
        /// </summary>
        public string Mcs150OwnMiniVan915
        {
            get
            {
                return this.mcs150OwnMiniVan915;
            }
            set
            {
                // Stores the Mcs150OwnMiniVan915 count text unchanged.
                this.mcs150OwnMiniVan915 = value;
            }
        }

        /// <summary>
        /// Mcs150OwnMiniVan915
        /// </summary>
        public string getMcs150OwnMiniVan915()
        {
            return this.mcs150OwnMiniVan915;
        }

        /// <summary>
        /// Mcs150OwnMiniVan915
        /// </summary>
        public void setMcs150OwnMiniVan915(string value)
        {
            // Same write as the Mcs150OwnMiniVan915 setter.
            this.mcs150OwnMiniVan915 = value;
        }

        /// <summary>
        /// Mcs150OwnLimo18
        /// </summary>
        public string Mcs150OwnLimo18
        {
            get
            {
                return this.mcs150OwnLimo18;
            }
            set
            {
                // Stores the Mcs150OwnLimo18 count text unchanged. Limo18, Limo915 and Limo16 are
                // three independent fields.
                this.mcs150OwnLimo18 = value;
            }
        }

        /// <summary>
        /// Mcs150OwnLimo18
        /// </summary>
        public string getMcs150OwnLimo18()
        {
            return this.mcs150OwnLimo18;
        }

        /// <summary>
        /// Mcs150OwnLimo18
        /// </summary>
        public void setMcs150OwnLimo18(string value)
        {
            // Same write as the Mcs150OwnLimo18 setter.
            this.mcs150OwnLimo18 = value;
        }

        /// <summary>
        /// Mcs150OwnLimo915
        /// </summary>
        public string Mcs150OwnLimo915
        {
            get
            {
                return this.mcs150OwnLimo915;
            }
            set
            {
                // Stores the Mcs150OwnLimo915 count text unchanged.
                this.mcs150OwnLimo915 = value;
            }
        }

        /// <summary>
        /// Mcs150OwnLimo915
        /// </summary>
        public string getMcs150OwnLimo915()
        {
            return this.mcs150OwnLimo915;
        }

        /// <summary>
        /// Mcs150OwnLimo915
        /// </summary>
        public void setMcs150OwnLimo915(string value)
        {
            // Same write as the Mcs150OwnLimo915 setter.
            this.mcs150OwnLimo915 = value;
        }

        /// <summary>
        /// Mcs150OwnLimo16
        /// </summary>
        public string Mcs150OwnLimo16
        {
            get
            {
                return this.mcs150OwnLimo16;
            }
            set
            {
                // Stores the Mcs150OwnLimo16 count text unchanged.
                this.mcs150OwnLimo16 = value;
            }
        }

        /// <summary>
        /// Mcs150OwnLimo16
        /// </summary>
        public string getMcs150OwnLimo16()
        {
            return this.mcs150OwnLimo16;
        }

        /// <summary>
        /// Mcs150OwnLimo16
        /// </summary>
        public void setMcs150OwnLimo16(string value)
        {
            // Same write as the Mcs150OwnLimo16 setter.
            this.mcs150OwnLimo16 = value;
        }

        /// <summary>
        /// Mcs150TrmSchoolBus18
        /// </summary>
        public string Mcs150TrmSchoolBus18
        {
            get
            {
                // The Trm counts that start here use fields apart from the Own counts, so setting
                // Mcs150TrmSchoolBus18 does not affect Mcs150OwnSchoolBus18.
                return this.mcs150TrmSchoolBus18;
            }
            set
            {
                // Stores the count as text; "10" is kept as the two characters '1' and '0', not as
                // a number.
                this.mcs150TrmSchoolBus18 = value;
            }
        }

        /// <summary>
        /// Mcs150TrmSchoolBus18
        /// </summary>
        public string getMcs150TrmSchoolBus18()
        {
            return this.mcs150TrmSchoolBus18;
        }

        /// <summary>
        /// Mcs150TrmSchoolBus18
        /// </summary>
        public void setMcs150TrmSchoolBus18(string value)
        {
            // Same write as the Mcs150TrmSchoolBus18 setter.
            this.mcs150TrmSchoolBus18 = value;
        }

        /// <summary>
        /// Mcs150TrmSchoolBus915
        /// </summary>
        public string Mcs150TrmSchoolBus915
        {
            get
            {
                return this.mcs150TrmSchoolBus915;
            }
            set
            {
                // Stores the Mcs150TrmSchoolBus915 count text unchanged.
                this.mcs150TrmSchoolBus915 = value;
            }
        }

        /// <summary>
        /// Mcs150TrmSchoolBus915
        /// </summary>
        public string getMcs150TrmSchoolBus915()
        {
            return this.mcs150TrmSchoolBus915;
        }

        /// <summary>
        /// Mcs150TrmSchoolBus915
        /// </summary>
        public void setMcs150TrmSchoolBus915(string value)
        {
            // Same write as the Mcs150TrmSchoolBus915 setter.
            this.mcs150TrmSchoolBus915 = value;
        }

        /// <summary>
        /// Mcs150TrmSchoolBus16
        /// </summary>
        public string Mcs150TrmSchoolBus16
        {
            get
            {
                return this.mcs150TrmSchoolBus16;
            }
            set
            {
                // Stores the Mcs150TrmSchoolBus16 count text unchanged.
                this.mcs150TrmSchoolBus16 = value;
            }
        }

        /// <summary>
        /// Mcs150TrmSchoolBus16
        /// </summary>
        public string getMcs150TrmSchoolBus16()
        {
            return this.mcs150TrmSchoolBus16;
        }

        /// <summary>
        /// Mcs150TrmSchoolBus16
        /// </summary>
        public void setMcs150TrmSchoolBus16(string value)
        {
            // Same write as the Mcs150TrmSchoolBus16 setter.
            this.mcs150TrmSchoolBus16 = value;
        }

        /// <summary>
        /// Mcs150TrmMiniBus
        /// </summary>
        public string Mcs150TrmMiniBus
        {
            get
            {
                return this.mcs150TrmMiniBus;
            }
            set
            {
                // Stores the Mcs150TrmMiniBus count text unchanged. The name is spelled MiniBus
                // here, while the Own group uses Minibus, so reflection or name-based mapping must
                // match each spelling exactly.
                this.mcs150TrmMiniBus = value;
            }
        }

        /// <summary>
        /// Mcs150TrmMiniBus
        /// </summary>
        public string getMcs150TrmMiniBus()
        {
            return this.mcs150TrmMiniBus;
        }
        /// <summary>
        /// Mcs150TrmMiniBus
        /// </summary>
        public void setMcs150TrmMiniBus(string value)
        {
            // Same write as the Mcs150TrmMiniBus setter.
            this.mcs150TrmMiniBus = value;
        }

        /// <summary>
        /// Mcs150TrmVan18
        /// </summary>
        public string Mcs150TrmVan18
        {
            get
            {
                return this.mcs150TrmVan18;
            }
            set
            {
                // Stores the Mcs150TrmVan18 count text unchanged.
                this.mcs150TrmVan18 = value;
            }
        }

        /// <summary>
        /// Mcs150TrmVan18
        /// </summary>
        public string getMcs150TrmVan18()
        {
            return this.mcs150TrmVan18;
        }
        /// <summary>
        /// Mcs150TrmVan18
        /// </summary>
        public void setMcs150TrmVan18(string value)
        {
            // Same write as the Mcs150TrmVan18 setter.
            this.mcs150TrmVan18 = value;
        }

        /// <summary>
        /// Mcs150TrmVan916
        /// </summary>
        public string Mcs150TrmVan916
        {
            get
            {
                return this.mcs150TrmVan916;
            }
            set
            {
                // Stores the Mcs150TrmVan916 count text unchanged.
                this.mcs150TrmVan916 = value;
            }
        }

        /// <summary>
        /// Mcs150TrmVan916
        /// </summary>
        public string getMcs150TrmVan916()
        {
            return this.mcs150TrmVan916;
        }
        /// <summary>
        /// Mcs150TrmVan916
        /// </summary>
        public void setMcs150TrmVan916(string value)
        {
            // Same write as the Mcs150TrmVan916 setter.
            this.mcs150TrmVan916 = value;
        }

        /// <summary>
        /// Mcs150TrmLimo18
        /// </summary>
        public string Mcs150TrmLimo18
        {
            get
            {
                return this.mcs150TrmLimo18;
            }
            set
            {
                // Stores the Mcs150TrmLimo18 count text unchanged.
                this.mcs150TrmLimo18 = value;
            }
        }

        /// <summary>
        /// Mcs150TrmLimo18
        /// </summary>
        public string getMcs150TrmLimo18()
        {
            return this.mcs150TrmLimo18;
        }
        /// <summary>
        /// Mcs150TrmLimo18
        /// </summary>
        public void setMcs150TrmLimo18(string value)
        {
            // Same write as the Mcs150TrmLimo18 setter.
            this.mcs150TrmLimo18 = value;
        }

        /// <summary>
        /// Mcs150TrmLimo915
        /// </summary>
        public string Mcs150TrmLimo915
        {
            get
            {
                return this.mcs150TrmLimo915;
            }
            set
            {
                // Stores the Mcs150TrmLimo915 count text unchanged.
                this.mcs150TrmLimo915 = value;
            }
        }

        /// <summary>
        /// Mcs150TrmLimo915
        /// </summary>
        public string getMcs150TrmLimo915()
        {
            return this.mcs150TrmLimo915;
        }

        /// <summary>
        /// Mcs150TrmLimo915
        /// </summary>
        public void setMcs150TrmLimo915(string value)
        {
            // Same write as the Mcs150TrmLimo915 setter.
            this.mcs150TrmLimo915 = value;
        }

        /// <summary>
        /// Mcs150TrmLimo16
        /// </summary>
        public string Mcs150TrmLimo16
        {
            get
            {
                return this.mcs150TrmLimo16;
            }
            set
            {
                // Stores the Mcs150TrmLimo16 count text unchanged.
                this.mcs150TrmLimo16 = value;
            }
        }
        /// <summary>
        /// Mcs150TrmLimo16
        /// </summary>
        public string getMcs150TrmLimo16()
        {
            return this.mcs150TrmLimo16;
        }

        /// <summary>
        /// Mcs150TrmLimo16
        /// </summary>
        public void setMcs150TrmLimo16(string value)
        {
            // Same write as the Mcs150TrmLimo16 setter.
            this.mcs150TrmLimo16 = value;
        }

        /// <summary>
        /// Mcs150TripSchoolBus18
        /// </summary>
        public string Mcs150TripSchoolBus18
        {
            get
            {
                // The Trip counts that start here are a third independent set of fields alongside
                // the Own and Trm groups, each with its own backing field.
                return this.mcs150TripSchoolBus18;
            }
            set
            {
                // Stores the Mcs150TripSchoolBus18 count text unchanged.
                this.mcs150TripSchoolBus18 = value;
            }
        }
        /// <summary>
        /// Mcs150TripSchoolBus18
        /// </summary>
        public string getMcs150TripSchoolBus18()
        {
            return this.mcs150TripSchoolBus18;
        }

        /// <summary>
        /// Mcs150TripSchoolBus18
        /// </summary>
        public void setMcs150TripSchoolBus18(string value)
        {
            // Same write as the Mcs150TripSchoolBus18 setter.
            this.mcs150TripSchoolBus18 = value;
        }

        /// <summary>
        /// Mcs150TripSchoolBus915
        /// </summary>
        public string Mcs150TripSchoolBus915
        {
            get
            {
                return this.mcs150TripSchoolBus915;
            }
            set
            {
                // Stores the Mcs150TripSchoolBus915 count text unchanged.
                this.mcs150TripSchoolBus915 = value;
            }
        }

        /// <summary>
        /// Mcs150TripSchoolBus915
        /// </summary>
        public string getMcs150TripSchoolBus915()
        {
            return this.mcs150TripSchoolBus915;
        }
        /// <summary>
        /// Mcs150TripSchoolBus915
        /// </summary>
        public void setMcs150TripSchoolBus915(string value)
        {
            // Same write as the Mcs150TripSchoolBus915 setter.
            this.mcs150TripSchoolBus915 = value;
        }

        /// <summary>
        /// Mcs150TripSchoolBus16
        /// </summary>
        public string Mcs150TripSchoolBus16
        {
            get
            {
                return this.mcs150TripSchoolBus16;
            }
            set
            {
                // Stores the Mcs150TripSchoolBus16 count text unchanged.
                this.mcs150TripSchoolBus16 = value;
            }
        }
        /// <summary>
        /// Mcs150TripSchoolBus16
        /// </summary>
        public string getMcs150TripSchoolBus16()
        {
            return this.mcs150TripSchoolBus16;
        }
        /// <summary>
        /// Mcs150TripSchoolBus16
        /// </summary>
        public void setMcs150TripSchoolBus16(string value)
        {
            // Same write as the Mcs150TripSchoolBus16 setter.
            this.mcs150TripSchoolBus16 = value;
        }

        /// <summary>
        /// Mcs150TripMiniBus
        /// </summary>
        public string Mcs150TripMiniBus
        {
            get
            {
                return this.mcs150TripMiniBus;
            }
            set
            {
                // Stores the Mcs150TripMiniBus count text unchanged.
                this.mcs150TripMiniBus = value;
            }
        }

        /// <summary>
        /// Mcs150TripMiniBus
        /// </summary>
        public string getMcs150TripMiniBus()
        {
            return this.mcs150TripMiniBus;
        }
        /// <summary>
        /// Mcs150TripMiniBus
        /// </summary>
        public void setMcs150TripMiniBus(string value)
        {
            // Same write as the Mcs150TripMiniBus setter.
            this.mcs150TripMiniBus = value;
        }

        /// <summary>
        /// Mcs150TripVan18
        /// </summary>
        public string Mcs150TripVan18
        {
            get
            {
                return this.mcs150TripVan18;
            }
            set
            {
                // Stores the Mcs150TripVan18 count text unchanged.
                this.mcs150TripVan18 = value;
            }
        }

        /// <summary>
        /// Mcs150TripVan18
        /// </summary>
        public string getMcs150TripVan18()
        {
            return this.mcs150TripVan18;
        }
        /// <summary>
        /// Mcs150TripVan18
        /// </summary>
        public void setMcs150TripVan18(string value)
        {
            // Same write as the Mcs150TripVan18 setter.
            this.mcs150TripVan18 = value;
        }

        /// <summary>
        /// Mcs150TripVan915
        /// </summary>
        public string Mcs150TripVan915
        {
            get
            {
                return this.mcs150TripVan915;
            }
            set
            {
                // Stores the Mcs150TripVan915 count text unchanged.
                this.mcs150TripVan915 = value;
            }
        }
        /// <summary>
        /// Mcs150TripVan915
        /// </summary>
        public string getMcs150TripVan915()
        {
            return this.mcs150TripVan915;
        }
        /// <summary>
        /// Mcs150TripVan915
        /// </summary>
        public void setMcs150TripVan915(string value)
        {
            // Same write as the Mcs150TripVan915 setter.
            this.mcs150TripVan915 = value;
        }

        /// <summary>
        /// Mcs150TripLimo18
        /// </summary>
        public string Mcs150TripLimo18
        {
            get
            {
                return this.mcs150TripLimo18;
            }
            set
            {
                // Stores the Mcs150TripLimo18 count text unchanged.
                this.mcs150TripLimo18 = value;
            }
        }
        /// <summary>
        /// Mcs150TripLimo18
        /// </summary>
        public string getMcs150TripLimo18()
        {
            return this.mcs150TripLimo18;
        }

        /// <summary>
        /// Mcs150TripLimo18
        /// </summary>
        public void setMcs150TripLimo18(string value)
        {
            // Same write as the Mcs150TripLimo18 setter.
            this.mcs150TripLimo18 = value;
        }

        /// <summary>
        /// Mcs150TripLimo915
        /// </summary>
        public string Mcs150TripLimo915
        {
            get
            {
                return this.mcs150TripLimo915;
            }
            set
            {
                // Stores the Mcs150TripLimo915 count text unchanged.
                this.mcs150TripLimo915 = value;
            }
        }

        /// <summary>
        /// Mcs150TripLimo915
        /// </summary>
        public string getMcs150TripLimo915()
        {
            return this.mcs150TripLimo915;
        }

        /// <summary>
        /// Mcs150TripLimo915
        /// </summary>
        public void setMcs150TripLimo915(string value)
        {
            // Same write as the Mcs150TripLimo915 setter.
            this.mcs150TripLimo915 = value;
        }

        /// <summary>
        /// Mcs150TripLimo16
        /// </summary>
        public string Mcs150TripLimo16
        {
            get
            {
                return this.mcs150TripLimo16;
            }
            set
            {
                // Stores the Mcs150TripLimo16 count text unchanged.
                this.mcs150TripLimo16 = value;
            }
        }

        /// <summary>
        /// Mcs150TripLimo16
        /// </summary>
        public string getMcs150TripLimo16()
        {
            return this.mcs150TripLimo16;
        }

        /// <summary>
        /// Mcs150TripLimo16
        /// </summary>
        public void setMcs150TripLimo16(string value)
        {
            // Same write as the Mcs150TripLimo16 setter.
            this.mcs150TripLimo16 = value;
        }

        /// <summary>
        /// Mcs150UsdotRevokedFlag
        /// </summary>
        public string Mcs150UsdotRevokedFlag
        {
            get
            {
                // The flag is a string, not a bool, so this returns whatever text was stored and
                // callers must agree on which values mean set and unset.
                return this.mcs150UsdotRevokedFlag;
            }
            set
            {
                // Any text is accepted for the flag. For example, "Y", "y" and "true" are all
                // stored as given and are different strings.
                this.mcs150UsdotRevokedFlag = value;
            }
        }

        /// <summary>
        /// Mcs150UsdotRevokedFlag
        /// </summary>
        public string getMcs150UsdotRevokedFlag()
        {
            // Reads the same field as the Mcs150UsdotRevokedFlag property.
            return this.mcs150UsdotRevokedFlag;
        }
        /// <summary>
        /// Mcs150UsdotRevokedFlag
        /// </summary>
        public void setMcs150UsdotRevokedFlag(string value)
        {
            // Writes the same field as the Mcs150UsdotRevokedFlag property. The flag and
            // mcs150UsdotRevokedNo are separate fields, so setting one does not change the other.
            this.mcs150UsdotRevokedFlag = value;
        }

        /// <summary>
        /// Mcs150UsdotRevokedNo
        /// </summary>
        public string Mcs150UsdotRevokedNo
        {
            get
            {
                // Returns mcs150UsdotRevokedNo as text, keeping any leading zeros.
                return this.mcs150UsdotRevokedNo;
            }
            set
            {
                // Stores the number text unchanged, whether or not the revoked flag has been set,
                // since nothing links the two fields.
                this.mcs150UsdotRevokedNo = value;
            }
        }

        /// <summary>
        /// Mcs150UsdotRevokedNo
        /// </summary>
        public string getMcs150UsdotRevokedNo()
        {
            // Reads the same field as the Mcs150UsdotRevokedNo property.
            return this.mcs150UsdotRevokedNo;
        }

        /// <summary>
        /// Mcs150UsdotRevokedNo
        /// </summary>
        public void setMcs150UsdotRevokedNo(string value)
        {
            // Writes the same field as the Mcs150UsdotRevokedNo property; the last write through
            // either wins.
            this.mcs150UsdotRevokedNo = value;
        }
    }


}
