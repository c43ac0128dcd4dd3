/*
 * Holds a block of string values on Mcs150Dto and gives each one three ways in: a C# property, a
 * getX method and a setX method. All three read or write the same backing field. No member
 * validates, trims, converts or copies anything, so whatever string a caller stores, including
 * null or empty, is what any of the three accessors returns later. The members share no state
 * beyond their own field and need no call order. The last write through either the property setter
 * or the set method wins, so callers using method calls and callers using property syntax always
 * see one value.
 */
namespace Utility.Standard.Dto.IRP
{
    public partial class Mcs150Dto
    {

        /// <summary>
        /// Mcs150CrgMachinery and the getMcs150CrgMachinery/setMcs150CrgMachinery pair below all
        /// use mcs150CrgMachinery. Assigning "A" through the property makes getMcs150CrgMachinery()
        /// return "A" with no conversion in between.
        /// </summary>
        public string Mcs150CrgMachinery
        {
            get
            {
                // Returns whatever reference was last stored, with no fallback or substitution
                // when that reference is null or empty.
                return mcs150CrgMachinery;
            }


            set
            {
                // No check runs before the store, so null, "" or whitespace each replace the
                // previous value and later reads return them unchanged.
                mcs150CrgMachinery = value;
            }
        }



        /// <summary>
        /// This is the method form of the same read, and it returns exactly what the
        /// Mcs150CrgMachinery getter returns, because both load one field.
        /// </summary>
        public string getMcs150CrgMachinery()
        {
            return mcs150CrgMachinery;
        }

        /// <summary>
        /// This is the method form of the same write. Calling setMcs150CrgMachinery("B") after the
        /// property was set to "A" leaves "B": the last write from either path wins.
        /// </summary>
        public void setMcs150CrgMachinery(string value)
        {
            mcs150CrgMachinery = value;
        }

        /// <summary>
        /// mcs150CrgProduce uses the same three-way access. The property and both methods touch
        /// that one field, so no second copy can drift out of step.
        /// </summary>
        public string Mcs150CrgProduce
        {
            get
            {
                return mcs150CrgProduce;
            }


            set
            {
                mcs150CrgProduce = value;
            }
        }



        public string getMcs150CrgProduce()
        {
            return mcs150CrgProduce;
        }

        /// <summary>
        /// Stores the argument even when it equals the current value or is null, because there is
        /// no change detection and no notification to other members.
        /// </summary>
        public void setMcs150CrgProduce(string value)
        {
            mcs150CrgProduce = value;
        }

        /// <summary>
        /// mcs150CrgLiquids is held as a plain string, and nothing here restricts it to a fixed set
        /// of values, so any text is kept verbatim.
        /// </summary>
        public string Mcs150CrgLiquids
        {
            get
            {
                return mcs150CrgLiquids;
            }


            set
            {
                mcs150CrgLiquids = value;
            }
        }



        public string getMcs150CrgLiquids()
        {
            return mcs150CrgLiquids;
        }

        public void setMcs150CrgLiquids(string value)
        {
            mcs150CrgLiquids = value;
        }

        /// <summary>
        /// Like every member here, Mcs150CrgIModalCnt is typed string, so a value such as "12" is
        /// kept as text and never parsed. "12 " keeps its trailing space and compares unequal to
        /// "12".
        /// </summary>
        public string Mcs150CrgIModalCnt
        {
            get
            {
                return mcs150CrgIModalCnt;
            }


            set
            {
                mcs150CrgIModalCnt = value;
            }
        }



        public string getMcs150CrgIModalCnt()
        {
            return mcs150CrgIModalCnt;
        }

        /// <summary>
        /// Accepts any string, so a caller storing "012" gets "012" back with the leading zero
        /// intact, because no numeric conversion happens on the way in or out.
        /// </summary>
        public void setMcs150CrgIModalCnt(string value)
        {
            mcs150CrgIModalCnt = value;
        }

        /// <summary>
        /// Mcs150CrgPassengers, getMcs150CrgPassengers and setMcs150CrgPassengers are
        /// interchangeable, since each one reaches mcs150CrgPassengers directly.
        /// </summary>
        public string Mcs150CrgPassengers
        {
            get
            {
                return mcs150CrgPassengers;
            }


            set
            {
                mcs150CrgPassengers = value;
            }
        }



        public string getMcs150CrgPassengers()
        {
            return mcs150CrgPassengers;
        }

        public void setMcs150CrgPassengers(string value)
        {
            mcs150CrgPassengers = value;
        }

        /// <summary>
        /// Writes through the property and through setMcs150CrgOilField overwrite each other.
        /// Setting "a" via the property and then "b" via the method leaves only "b".
        /// </summary>
        public string Mcs150CrgOilField
        {
            get
            {
                return mcs150CrgOilField;
            }


            set
            {
                mcs150CrgOilField = value;
            }
        }



        public string getMcs150CrgOilField()
        {
            return mcs150CrgOilField;
        }

        public void setMcs150CrgOilField(string value)
        {
            mcs150CrgOilField = value;
        }

        /// <summary>
        /// Mcs150CrgLiveStock uses a capital S, and C# member names are case-sensitive, so any
        /// lookup by exact name must match this casing.
        /// </summary>
        public string Mcs150CrgLiveStock
        {
            get
            {
                return mcs150CrgLiveStock;
            }


            set
            {
                mcs150CrgLiveStock = value;
            }
        }



        public string getMcs150CrgLiveStock()
        {
            return mcs150CrgLiveStock;
        }

        public void setMcs150CrgLiveStock(string value)
        {
            mcs150CrgLiveStock = value;
        }

        /// <summary>
        /// mcs150CrgGrain keeps no history, so each write replaces the previous string reference
        /// entirely and the old value cannot be recovered from this object.
        /// </summary>
        public string Mcs150CrgGrain
        {
            get
            {
                return mcs150CrgGrain;
            }


            set
            {
                mcs150CrgGrain = value;
            }
        }



        public string getMcs150CrgGrain()
        {
            return mcs150CrgGrain;
        }

        public void setMcs150CrgGrain(string value)
        {
            mcs150CrgGrain = value;
        }

        /// <summary>
        /// Reading Mcs150CrgCoal has no side effects, so it can be read any number of times and in
        /// any order relative to the other members.
        /// </summary>
        public string Mcs150CrgCoal
        {
            get
            {
                return mcs150CrgCoal;
            }


            set
            {
                mcs150CrgCoal = value;
            }
        }



        public string getMcs150CrgCoal()
        {
            return mcs150CrgCoal;
        }

        public void setMcs150CrgCoal(string value)
        {
            mcs150CrgCoal = value;
        }

        /// <summary>
        /// mcs150CrgMeat is independent of every other member shown here, so setting it does not
        /// clear or adjust a sibling such as mcs150CrgGrain.
        /// </summary>
        public string Mcs150CrgMeat
        {
            get
            {
                return mcs150CrgMeat;
            }


            set
            {
                mcs150CrgMeat = value;
            }
        }



        public string getMcs150CrgMeat()
        {
            return mcs150CrgMeat;
        }

        public void setMcs150CrgMeat(string value)
        {
            mcs150CrgMeat = value;
        }

        /// <summary>
        /// The getter performs no null check, so a caller that stored null here and then calls a
        /// method on the result must handle that null itself.
        /// </summary>
        public string Mcs150CrgGarbage
        {
            get
            {
                return mcs150CrgGarbage;
            }


            set
            {
                mcs150CrgGarbage = value;
            }
        }



        public string getMcs150CrgGarbage()
        {
            return mcs150CrgGarbage;
        }

        public void setMcs150CrgGarbage(string value)
        {
            mcs150CrgGarbage = value;
        }

        /// <summary>
        /// Mcs150CrgUsMail is exposed both as a property and as
        /// getMcs150CrgUsMail/setMcs150CrgUsMail, and either style reads the same field.
        /// </summary>
        public string Mcs150CrgUsMail
        {
            get
            {
                return mcs150CrgUsMail;
            }


            set
            {
                mcs150CrgUsMail = value;
            }
        }



        public string getMcs150CrgUsMail()
        {
            return mcs150CrgUsMail;
        }

        public void setMcs150CrgUsMail(string value)
        {
            mcs150CrgUsMail = value;
        }

        /// <summary>
        /// Text is stored verbatim with its case preserved, so "x" and "X" are different stored
        /// values and later string comparisons treat them as different.
        /// </summary>
        public string Mcs150CrgChemicals
        {
            get
            {
                return mcs150CrgChemicals;
            }


            set
            {
                mcs150CrgChemicals = value;
            }
        }



        public string getMcs150CrgChemicals()
        {
            return mcs150CrgChemicals;
        }

        public void setMcs150CrgChemicals(string value)
        {
            mcs150CrgChemicals = value;
        }

        /// <summary>
        /// The spelling Mcs150CrgCommoditi is part of the public member name, so renaming it breaks
        /// every caller that refers to it by that exact name.
        /// </summary>
        public string Mcs150CrgCommoditi
        {
            get
            {
                return mcs150CrgCommoditi;
            }


            set
            {
                mcs150CrgCommoditi = value;
            }
        }



        public string getMcs150CrgCommoditi()
        {
            return mcs150CrgCommoditi;
        }

        public void setMcs150CrgCommoditi(string value)
        {
            mcs150CrgCommoditi = value;
        }

        /// <summary>
        /// The getter and getMcs150CrgRefrigFood return the same field reference rather than a new
        /// string built from it.
        /// </summary>
        public string Mcs150CrgRefrigFood
        {
            get
            {
                return mcs150CrgRefrigFood;
            }


            set
            {
                mcs150CrgRefrigFood = value;
            }
        }



        public string getMcs150CrgRefrigFood()
        {
            return mcs150CrgRefrigFood;
        }

        public void setMcs150CrgRefrigFood(string value)
        {
            mcs150CrgRefrigFood = value;
        }

        /// <summary>
        /// An empty string and null are stored distinctly here, so code testing Mcs150CrgBeverages
        /// for "no value" has to check for both.
        /// </summary>
        public string Mcs150CrgBeverages
        {
            get
            {
                return mcs150CrgBeverages;
            }


            set
            {
                mcs150CrgBeverages = value;
            }
        }



        public string getMcs150CrgBeverages()
        {
            return mcs150CrgBeverages;
        }

        public void setMcs150CrgBeverages(string value)
        {
            mcs150CrgBeverages = value;
        }

        /// <summary>
        /// Among the members shown, only the property setter and setMcs150CrgPaperPrd change
        /// mcs150CrgPaperPrd.
        /// </summary>
        public string Mcs150CrgPaperPrd
        {
            get
            {
                return mcs150CrgPaperPrd;
            }


            set
            {
                mcs150CrgPaperPrd = value;
            }
        }



        public string getMcs150CrgPaperPrd()
        {
            return mcs150CrgPaperPrd;
        }

        public void setMcs150CrgPaperPrd(string value)
        {
            mcs150CrgPaperPrd = value;
        }

        /// <summary>
        /// Reading getMcs150CrgUtility() right after setting the property to "U" returns "U",
        /// because both go through mcs150CrgUtility.
        /// </summary>
        public string Mcs150CrgUtility
        {
            get
            {
                return mcs150CrgUtility;
            }


            set
            {
                mcs150CrgUtility = value;
            }
        }



        public string getMcs150CrgUtility()
        {
            return mcs150CrgUtility;
        }

        public void setMcs150CrgUtility(string value)
        {
            mcs150CrgUtility = value;
        }

        /// <summary>
        /// mcs150CrgFarmSup holds the latest string assigned. With two setters available, whichever
        /// is called last decides what every reader sees.
        /// </summary>
        public string Mcs150CrgFarmSup
        {
            get
            {
                return mcs150CrgFarmSup;
            }


            set
            {
                mcs150CrgFarmSup = value;
            }
        }



        public string getMcs150CrgFarmSup()
        {
            return mcs150CrgFarmSup;
        }

        public void setMcs150CrgFarmSup(string value)
        {
            mcs150CrgFarmSup = value;
        }

        /// <summary>
        /// Mcs150CrgConst is an ordinary read-write property whose value can be replaced at any
        /// time, so it does not behave as a C# constant.
        /// </summary>
        public string Mcs150CrgConst
        {
            get
            {
                return mcs150CrgConst;
            }


            set
            {
                mcs150CrgConst = value;
            }
        }



        public string getMcs150CrgConst()
        {
            return mcs150CrgConst;
        }

        public void setMcs150CrgConst(string value)
        {
            mcs150CrgConst = value;
        }

        /// <summary>
        /// There is no length limit, so a string of any length is kept in full and returned
        /// unchanged by the property and by getMcs150CrgWtrWell.
        /// </summary>
        public string Mcs150CrgWtrWell
        {
            get
            {
                return mcs150CrgWtrWell;
            }


            set
            {
                mcs150CrgWtrWell = value;
            }
        }



        public string getMcs150CrgWtrWell()
        {
            return mcs150CrgWtrWell;
        }

        public void setMcs150CrgWtrWell(string value)
        {
            mcs150CrgWtrWell = value;
        }

        /// <summary>
        /// Mcs150CrgOther and Mcs150CrgOtherDef are separate fields: setting one never fills or
        /// clears the other, so callers must keep any link between them.
        /// </summary>
        public string Mcs150CrgOther
        {
            get
            {
                return mcs150CrgOther;
            }


            set
            {
                mcs150CrgOther = value;
            }
        }



        public string getMcs150CrgOther()
        {
            return mcs150CrgOther;
        }

        public void setMcs150CrgOther(string value)
        {
            mcs150CrgOther = value;
        }

        /// <summary>
        /// Nothing here requires Mcs150CrgOther to be set before Mcs150CrgOtherDef, so the two can
        /// be written in either order.
        /// </summary>
        public string Mcs150CrgOtherDef
        {
            get
            {
                return mcs150CrgOtherDef;
            }


            set
            {
                mcs150CrgOtherDef = value;
            }
        }



        public string getMcs150CrgOtherDef()
        {
            return mcs150CrgOtherDef;
        }

        public void setMcs150CrgOtherDef(string value)
        {
            mcs150CrgOtherDef = value;
        }

        /// <summary>
        /// The names switch from the Crg prefix to Hmop here, but the mechanics are identical:
        /// Mcs150HmopSafPer reads and writes mcs150HmopSafPer with no checks.
        /// </summary>
        public string Mcs150HmopSafPer
        {
            get
            {
                return mcs150HmopSafPer;
            }


            set
            {
                mcs150HmopSafPer = value;
            }
        }



        public string getMcs150HmopSafPer()
        {
            return mcs150HmopSafPer;
        }

        public void setMcs150HmopSafPer(string value)
        {
            mcs150HmopSafPer = value;
        }

        /// <summary>
        /// Mcs150HmopCarrier and Mcs150HmopShipper are independent fields, and both may hold a
        /// value at the same time because no code here makes them exclusive.
        /// </summary>
        public string Mcs150HmopCarrier
        {
            get
            {
                return mcs150HmopCarrier;
            }


            set
            {
                mcs150HmopCarrier = value;
            }
        }



        public string getMcs150HmopCarrier()
        {
            return mcs150HmopCarrier;
        }

        public void setMcs150HmopCarrier(string value)
        {
            mcs150HmopCarrier = value;
        }

        /// <summary>
        /// Stores whatever string is given: setMcs150HmopShipper(null) followed by reading
        /// Mcs150HmopShipper returns null.
        /// </summary>
        public string Mcs150HmopShipper
        {
            get
            {
                return mcs150HmopShipper;
            }


            set
            {
                mcs150HmopShipper = value;
            }
        }



        public string getMcs150HmopShipper()
        {
            return mcs150HmopShipper;
        }

        public void setMcs150HmopShipper(string value)
        {
            mcs150HmopShipper = value;
        }

        /// <summary>
        /// Mcs150Placard has no Hmop prefix, unlike its neighbours, but works the same way over
        /// mcs150Placard.
        /// </summary>
        public string Mcs150Placard
        {
            get
            {
                return mcs150Placard;
            }


            set
            {
                mcs150Placard = value;
            }
        }



        public string getMcs150Placard()
        {
            return mcs150Placard;
        }

        public void setMcs150Placard(string value)
        {
            mcs150Placard = value;
        }

        /// <summary>
        /// Each Mcs150HazCard member below wraps one field with the same name in lower camel case.
        /// Dv11 through Dv16 are six separate fields rather than one indexed collection, so they
        /// are read and written one at a time.
        /// </summary>
        public string Mcs150HazCardDv11
        {
            get
            {
                return mcs150HazCardDv11;
            }


            set
            {
                mcs150HazCardDv11 = value;
            }
        }



        public string getMcs150HazCardDv11()
        {
            return mcs150HazCardDv11;
        }

        public void setMcs150HazCardDv11(string value)
        {
            mcs150HazCardDv11 = value;
        }

        /// <summary>
        /// Adjacent numbering creates no link between Mcs150HazCardDv12 and Mcs150HazCardDv11, so
        /// writing one leaves the other as it was.
        /// </summary>
        public string Mcs150HazCardDv12
        {
            get
            {
                return mcs150HazCardDv12;
            }


            set
            {
                mcs150HazCardDv12 = value;
            }
        }



        public string getMcs150HazCardDv12()
        {
            return mcs150HazCardDv12;
        }

        public void setMcs150HazCardDv12(string value)
        {
            mcs150HazCardDv12 = value;
        }

        /// <summary>
        /// At any moment, getMcs150HazCardDv13() and the Mcs150HazCardDv13 getter return the same
        /// value.
        /// </summary>
        public string Mcs150HazCardDv13
        {
            get
            {
                return mcs150HazCardDv13;
            }


            set
            {
                mcs150HazCardDv13 = value;
            }
        }



        public string getMcs150HazCardDv13()
        {
            return mcs150HazCardDv13;
        }

        public void setMcs150HazCardDv13(string value)
        {
            mcs150HazCardDv13 = value;
        }

        /// <summary>
        /// No member recomputes Mcs150HazCardDv14 from its siblings, so it reflects only what was
        /// last written to mcs150HazCardDv14.
        /// </summary>
        public string Mcs150HazCardDv14
        {
            get
            {
                return mcs150HazCardDv14;
            }


            set
            {
                mcs150HazCardDv14 = value;
            }
        }



        public string getMcs150HazCardDv14()
        {
            return mcs150HazCardDv14;
        }

        public void setMcs150HazCardDv14(string value)
        {
            mcs150HazCardDv14 = value;
        }

        /// <summary>
        /// Stored text is not modified, so a value "a " with a trailing space stays "a " and does
        /// not equal "a".
        /// </summary>
        public string Mcs150HazCardDv15
        {
            get
            {
                return mcs150HazCardDv15;
            }


            set
            {
                mcs150HazCardDv15 = value;
            }
        }



        public string getMcs150HazCardDv15()
        {
            return mcs150HazCardDv15;
        }

        public void setMcs150HazCardDv15(string value)
        {
            mcs150HazCardDv15 = value;
        }

        /// <summary>
        /// Mcs150HazCardDv16 ends the Dv1x run of six HazCard members. There is no bulk setter, so
        /// each of the six is assigned on its own.
        /// </summary>
        public string Mcs150HazCardDv16
        {
            get
            {
                return mcs150HazCardDv16;
            }


            set
            {
                mcs150HazCardDv16 = value;
            }
        }



        public string getMcs150HazCardDv16()
        {
            return mcs150HazCardDv16;
        }

        public void setMcs150HazCardDv16(string value)
        {
            mcs150HazCardDv16 = value;
        }

        /// <summary>
        /// Mcs150HazCardDv21, Dv21L and Dv21M are three distinct fields. Setting Dv21 does not
        /// carry over to the lettered variants, and setting a variant does not change Dv21.
        /// </summary>
        public string Mcs150HazCardDv21
        {
            get
            {
                return mcs150HazCardDv21;
            }


            set
            {
                mcs150HazCardDv21 = value;
            }
        }



        public string getMcs150HazCardDv21()
        {
            return mcs150HazCardDv21;
        }

        public void setMcs150HazCardDv21(string value)
        {
            mcs150HazCardDv21 = value;
        }

        /// <summary>
        /// The letter suffix is only part of the member name and changes no behaviour: the value is
        /// stored as given.
        /// </summary>
        public string Mcs150HazCardDv21L
        {
            get
            {
                return mcs150HazCardDv21L;
            }


            set
            {
                mcs150HazCardDv21L = value;
            }
        }



        public string getMcs150HazCardDv21L()
        {
            return mcs150HazCardDv21L;
        }

        public void setMcs150HazCardDv21L(string value)
        {
            mcs150HazCardDv21L = value;
        }

        /// <summary>
        /// The property setter and setMcs150HazCardDv21M both assign mcs150HazCardDv21M, so a
        /// caller may use either one without calling the other.
        /// </summary>
        public string Mcs150HazCardDv21M
        {
            get
            {
                return mcs150HazCardDv21M;
            }


            set
            {
                mcs150HazCardDv21M = value;
            }
        }



        public string getMcs150HazCardDv21M()
        {
            return mcs150HazCardDv21M;
        }

        public void setMcs150HazCardDv21M(string value)
        {
            mcs150HazCardDv21M = value;
        }

        /// <summary>
        /// Mcs150HazCardDv22 and Mcs150HazCardDv22A hold separate values, and nothing here copies
        /// one into the other when only one is set.
        /// </summary>
        public string Mcs150HazCardDv22
        {
            get
            {
                return mcs150HazCardDv22;
            }


            set
            {
                mcs150HazCardDv22 = value;
            }
        }



        public string getMcs150HazCardDv22()
        {
            return mcs150HazCardDv22;
        }

        public void setMcs150HazCardDv22(string value)
        {
            mcs150HazCardDv22 = value;
        }

        /// <summary>
        /// null is accepted as a normal value here, and the getter then returns null rather than
        /// substituting a default.
        /// </summary>
        public string Mcs150HazCardDv22A
        {
            get
            {
                return mcs150HazCardDv22A;
            }


            set
            {
                mcs150HazCardDv22A = value;
            }
        }



        public string getMcs150HazCardDv22A()
        {
            return mcs150HazCardDv22A;
        }

        public void setMcs150HazCardDv22A(string value)
        {
            mcs150HazCardDv22A = value;
        }

        /// <summary>
        /// Mcs150HazCardDv23A through Dv23D are four parallel fields with identical accessor code,
        /// so a change to the pattern has to be repeated in all four to keep them consistent.
        /// </summary>
        public string Mcs150HazCardDv23A
        {
            get
            {
                return mcs150HazCardDv23A;
            }


            set
            {
                mcs150HazCardDv23A = value;
            }
        }



        public string getMcs150HazCardDv23A()
        {
            return mcs150HazCardDv23A;
        }

        public void setMcs150HazCardDv23A(string value)
        {
            mcs150HazCardDv23A = value;
        }

        /// <summary>
        /// Reads are plain field loads, so reading Mcs150HazCardDv23B has no effect on Dv23A, Dv23C
        /// or Dv23D.
        /// </summary>
        public string Mcs150HazCardDv23B
        {
            get
            {
                return mcs150HazCardDv23B;
            }


            set
            {
                mcs150HazCardDv23B = value;
            }
        }



        public string getMcs150HazCardDv23B()
        {
            return mcs150HazCardDv23B;
        }

        public void setMcs150HazCardDv23B(string value)
        {
            mcs150HazCardDv23B = value;
        }

        /// <summary>
        /// The argument goes straight into mcs150HazCardDv23C with no trimming or case folding.
        /// </summary>
        public string Mcs150HazCardDv23C
        {
            get
            {
                return mcs150HazCardDv23C;
            }


            set
            {
                mcs150HazCardDv23C = value;
            }
        }



        public string getMcs150HazCardDv23C()
        {
            return mcs150HazCardDv23C;
        }

        public void setMcs150HazCardDv23C(string value)
        {
            mcs150HazCardDv23C = value;
        }

        /// <summary>
        /// Mcs150HazCardDv23D completes the Dv23 set. As with its siblings, getMcs150HazCardDv23D()
        /// returns the last write from either setter.
        /// </summary>
        public string Mcs150HazCardDv23D
        {
            get
            {
                return mcs150HazCardDv23D;
            }


            set
            {
                mcs150HazCardDv23D = value;
            }
        }



        public string getMcs150HazCardDv23D()
        {
            return mcs150HazCardDv23D;
        }

        public void setMcs150HazCardDv23D(string value)
        {
            mcs150HazCardDv23D = value;
        }

        /// <summary>
        /// Mcs150HazCardDv3 has a one-digit suffix and is a field of its own, separate from
        /// Mcs150HazCardDv3A and Mcs150HazCardDv3B.
        /// </summary>
        public string Mcs150HazCardDv3
        {
            get
            {
                return mcs150HazCardDv3;
            }


            set
            {
                mcs150HazCardDv3 = value;
            }
        }



        public string getMcs150HazCardDv3()
        {
            return mcs150HazCardDv3;
        }

        public void setMcs150HazCardDv3(string value)
        {
            mcs150HazCardDv3 = value;
        }

        /// <summary>
        /// Writing "x" to Mcs150HazCardDv3A leaves Mcs150HazCardDv3 untouched, because each member
        /// owns its own field.
        /// </summary>
        public string Mcs150HazCardDv3A
        {
            get
            {
                return mcs150HazCardDv3A;
            }


            set
            {
                mcs150HazCardDv3A = value;
            }
        }



        public string getMcs150HazCardDv3A()
        {
            return mcs150HazCardDv3A;
        }

        public void setMcs150HazCardDv3A(string value)
        {
            mcs150HazCardDv3A = value;
        }

        public string Mcs150HazCardDv3B
        {
            get
            {
                return mcs150HazCardDv3B;
            }


            set
            {
                mcs150HazCardDv3B = value;
            }
        }



        public string getMcs150HazCardDv3B()
        {
            return mcs150HazCardDv3B;
        }

        /// <summary>
        /// Assigns mcs150HazCardDv3B directly, with the same effect as the property setter above.
        /// </summary>
        public void setMcs150HazCardDv3B(string value)
        {
            mcs150HazCardDv3B = value;
        }

        /// <summary>
        /// Mcs150HazCardCliq breaks the Dv numbering but is stored and read exactly like the
        /// others, as an unchecked string.
        /// </summary>
        public string Mcs150HazCardCliq
        {
            get
            {
                return mcs150HazCardCliq;
            }


            set
            {
                mcs150HazCardCliq = value;
            }
        }



        public string getMcs150HazCardCliq()
        {
            return mcs150HazCardCliq;
        }

        public void setMcs150HazCardCliq(string value)
        {
            mcs150HazCardCliq = value;
        }

        /// <summary>
        /// Mcs150HazCardDv41, Dv42 and Dv43 are three separate fields, and nothing here limits how
        /// many of them hold a value at once.
        /// </summary>
        public string Mcs150HazCardDv41
        {
            get
            {
                return mcs150HazCardDv41;
            }


            set
            {
                mcs150HazCardDv41 = value;
            }
        }



        public string getMcs150HazCardDv41()
        {
            return mcs150HazCardDv41;
        }

        public void setMcs150HazCardDv41(string value)
        {
            mcs150HazCardDv41 = value;
        }

        /// <summary>
        /// getMcs150HazCardDv42 and the property getter give the same result, so callers can use
        /// either.
        /// </summary>
        public string Mcs150HazCardDv42
        {
            get
            {
                return mcs150HazCardDv42;
            }


            set
            {
                mcs150HazCardDv42 = value;
            }
        }



        public string getMcs150HazCardDv42()
        {
            return mcs150HazCardDv42;
        }

        public void setMcs150HazCardDv42(string value)
        {
            mcs150HazCardDv42 = value;
        }

        /// <summary>
        /// An empty string is kept as "" and can still be told apart from null when read back.
        /// </summary>
        public string Mcs150HazCardDv43
        {
            get
            {
                return mcs150HazCardDv43;
            }


            set
            {
                mcs150HazCardDv43 = value;
            }
        }



        public string getMcs150HazCardDv43()
        {
            return mcs150HazCardDv43;
        }

        public void setMcs150HazCardDv43(string value)
        {
            mcs150HazCardDv43 = value;
        }

        /// <summary>
        /// Mcs150HazCardDv51 and Mcs150HazCardDv52 are independent, so the order in which they are
        /// written does not matter.
        /// </summary>
        public string Mcs150HazCardDv51
        {
            get
            {
                return mcs150HazCardDv51;
            }


            set
            {
                mcs150HazCardDv51 = value;
            }
        }



        public string getMcs150HazCardDv51()
        {
            return mcs150HazCardDv51;
        }

        public void setMcs150HazCardDv51(string value)
        {
            mcs150HazCardDv51 = value;
        }

        /// <summary>
        /// Each set overwrites mcs150HazCardDv52 without comparing the new value to the previous
        /// one.
        /// </summary>
        public string Mcs150HazCardDv52
        {
            get
            {
                return mcs150HazCardDv52;
            }


            set
            {
                mcs150HazCardDv52 = value;
            }
        }



        public string getMcs150HazCardDv52()
        {
            return mcs150HazCardDv52;
        }

        public void setMcs150HazCardDv52(string value)
        {
            mcs150HazCardDv52 = value;
        }

        /// <summary>
        /// Mcs150HazCardDv62 is declared before the Dv61 group. Declaration order has no effect on
        /// behaviour, because each member stands alone.
        /// </summary>
        public string Mcs150HazCardDv62
        {
            get
            {
                return mcs150HazCardDv62;
            }


            set
            {
                mcs150HazCardDv62 = value;
            }
        }



        public string getMcs150HazCardDv62()
        {
            return mcs150HazCardDv62;
        }

        public void setMcs150HazCardDv62(string value)
        {
            mcs150HazCardDv62 = value;
        }

        /// <summary>
        /// Mcs150HazCardDv61A, Dv61B, Dv61P and Dv61S are four distinct fields sharing one prefix,
        /// and each is read and written on its own.
        /// </summary>
        public string Mcs150HazCardDv61A
        {
            get
            {
                return mcs150HazCardDv61A;
            }


            set
            {
                mcs150HazCardDv61A = value;
            }
        }



        public string getMcs150HazCardDv61A()
        {
            return mcs150HazCardDv61A;
        }

        public void setMcs150HazCardDv61A(string value)
        {
            mcs150HazCardDv61A = value;
        }

        /// <summary>
        /// Storing into mcs150HazCardDv61B leaves the other Dv61 fields with their current values.
        /// </summary>
        public string Mcs150HazCardDv61B
        {
            get
            {
                return mcs150HazCardDv61B;
            }


            set
            {
                mcs150HazCardDv61B = value;
            }
        }



        public string getMcs150HazCardDv61B()
        {
            return mcs150HazCardDv61B;
        }

        public void setMcs150HazCardDv61B(string value)
        {
            mcs150HazCardDv61B = value;
        }

        /// <summary>
        /// The value is a string like every other member here, so how its contents are encoded is
        /// left entirely to callers.
        /// </summary>
        public string Mcs150HazCardDv61P
        {
            get
            {
                return mcs150HazCardDv61P;
            }


            set
            {
                mcs150HazCardDv61P = value;
            }
        }



        public string getMcs150HazCardDv61P()
        {
            return mcs150HazCardDv61P;
        }

        public void setMcs150HazCardDv61P(string value)
        {
            mcs150HazCardDv61P = value;
        }

        /// <summary>
        /// Mcs150HazCardDv61S completes the Dv61 set with the same unchecked read and write.
        /// </summary>
        public string Mcs150HazCardDv61S
        {
            get
            {
                return mcs150HazCardDv61S;
            }


            set
            {
                mcs150HazCardDv61S = value;
            }
        }



        public string getMcs150HazCardDv61S()
        {
            return mcs150HazCardDv61S;
        }

        public void setMcs150HazCardDv61S(string value)
        {
            mcs150HazCardDv61S = value;
        }

        /// <summary>
        /// Reading or writing Mcs150HazCardDv7 touches only mcs150HazCardDv7 and has no side effect
        /// on other members.
        /// </summary>
        public string Mcs150HazCardDv7
        {
            get
            {
                return mcs150HazCardDv7;
            }


            set
            {
                mcs150HazCardDv7 = value;
            }
        }



        public string getMcs150HazCardDv7()
        {
            return mcs150HazCardDv7;
        }

        public void setMcs150HazCardDv7(string value)
        {
            mcs150HazCardDv7 = value;
        }

        /// <summary>
        /// Mcs150HazCardDvHrtct has letters after Dv instead of digits but is otherwise identical
        /// to the numbered members.
        /// </summary>
        public string Mcs150HazCardDvHrtct
        {
            get
            {
                return mcs150HazCardDvHrtct;
            }


            set
            {
                mcs150HazCardDvHrtct = value;
            }
        }



        public string getMcs150HazCardDvHrtct()
        {
            return mcs150HazCardDvHrtct;
        }

        public void setMcs150HazCardDvHrtct(string value)
        {
            mcs150HazCardDvHrtct = value;
        }

        /// <summary>
        /// Mcs150HazCardDv8, Dv8A and Dv8B are separate fields, so setting Dv8 leaves Dv8A and Dv8B
        /// unchanged.
        /// </summary>
        public string Mcs150HazCardDv8
        {
            get
            {
                return mcs150HazCardDv8;
            }


            set
            {
                mcs150HazCardDv8 = value;
            }
        }



        public string getMcs150HazCardDv8()
        {
            return mcs150HazCardDv8;
        }

        public void setMcs150HazCardDv8(string value)
        {
            mcs150HazCardDv8 = value;
        }

        /// <summary>
        /// The property and the method pair are two ways into the same field, so a write needs only
        /// one of them.
        /// </summary>
        public string Mcs150HazCardDv8A
        {
            get
            {
                return mcs150HazCardDv8A;
            }


            set
            {
                mcs150HazCardDv8A = value;
            }
        }



        public string getMcs150HazCardDv8A()
        {
            return mcs150HazCardDv8A;
        }

        public void setMcs150HazCardDv8A(string value)
        {
            mcs150HazCardDv8A = value;
        }

        /// <summary>
        /// Keeps the exact reference passed in. Strings are immutable, so later reads cannot see a
        /// change made through another reference.
        /// </summary>
        public string Mcs150HazCardDv8B
        {
            get
            {
                return mcs150HazCardDv8B;
            }


            set
            {
                mcs150HazCardDv8B = value;
            }
        }



        public string getMcs150HazCardDv8B()
        {
            return mcs150HazCardDv8B;
        }

        public void setMcs150HazCardDv8B(string value)
        {
            mcs150HazCardDv8B = value;
        }

        /// <summary>
        /// Mcs150HazCardDv9 is the last numbered HazCard member. The members after it use word-like
        /// suffixes but follow the same mechanics.
        /// </summary>
        public string Mcs150HazCardDv9
        {
            get
            {
                return mcs150HazCardDv9;
            }


            set
            {
                mcs150HazCardDv9 = value;
            }
        }



        public string getMcs150HazCardDv9()
        {
            return mcs150HazCardDv9;
        }

        public void setMcs150HazCardDv9(string value)
        {
            mcs150HazCardDv9 = value;
        }

        /// <summary>
        /// Any string is stored with no validation, including null and "".
        /// </summary>
        public string Mcs150HazCardEtemp
        {
            get
            {
                return mcs150HazCardEtemp;
            }


            set
            {
                mcs150HazCardEtemp = value;
            }
        }



        public string getMcs150HazCardEtemp()
        {
            return mcs150HazCardEtemp;
        }

        public void setMcs150HazCardEtemp(string value)
        {
            mcs150HazCardEtemp = value;
        }

        /// <summary>
        /// Mcs150HazCardIwste and Mcs150HazCardHwste are separate fields despite their similar
        /// names, and no value passes between them.
        /// </summary>
        public string Mcs150HazCardIwste
        {
            get
            {
                return mcs150HazCardIwste;
            }


            set
            {
                mcs150HazCardIwste = value;
            }
        }



        public string getMcs150HazCardIwste()
        {
            return mcs150HazCardIwste;
        }

        public void setMcs150HazCardIwste(string value)
        {
            mcs150HazCardIwste = value;
        }

        /// <summary>
        /// Mcs150HazCardMrine, getMcs150HazCardMrine and setMcs150HazCardMrine all share
        /// mcs150HazCardMrine.
        /// </summary>
        public string Mcs150HazCardMrine
        {
            get
            {
                return mcs150HazCardMrine;
            }


            set
            {
                mcs150HazCardMrine = value;
            }
        }



        public string getMcs150HazCardMrine()
        {
            return mcs150HazCardMrine;
        }

        public void setMcs150HazCardMrine(string value)
        {
            mcs150HazCardMrine = value;
        }

        /// <summary>
        /// Whichever of the property setter or setMcs150HazCardHsrq was called last decides the
        /// stored value.
        /// </summary>
        public string Mcs150HazCardHsrq
        {
            get
            {
                return mcs150HazCardHsrq;
            }


            set
            {
                mcs150HazCardHsrq = value;
            }
        }



        public string getMcs150HazCardHsrq()
        {
            return mcs150HazCardHsrq;
        }

        public void setMcs150HazCardHsrq(string value)
        {
            mcs150HazCardHsrq = value;
        }

        /// <summary>
        /// This member holds its own value, so setting Mcs150HazCardIwste leaves Mcs150HazCardHwste
        /// unchanged.
        /// </summary>
        public string Mcs150HazCardHwste
        {
            get
            {
                return mcs150HazCardHwste;
            }


            set
            {
                mcs150HazCardHwste = value;
            }
        }



        public string getMcs150HazCardHwste()
        {
            return mcs150HazCardHwste;
        }

        public void setMcs150HazCardHwste(string value)
        {
            mcs150HazCardHwste = value;
        }

        /// <summary>
        /// Mcs150HazCardOrm is the last HazCard member, and like the rest it only stores and
        /// returns a string.
        /// </summary>
        public string Mcs150HazCardOrm
        {
            get
            {
                return mcs150HazCardOrm;
            }


            set
            {
                mcs150HazCardOrm = value;
            }
        }



        public string getMcs150HazCardOrm()
        {
            return mcs150HazCardOrm;
        }

        public void setMcs150HazCardOrm(string value)
        {
            mcs150HazCardOrm = value;
        }

        /// <summary>
        /// The Mcs150HazShp members repeat the HazCard suffixes from Dv11 to Dv52 in the same order
        /// but wrap their own fields. Mcs150HazShpDv11 and Mcs150HazCardDv11 therefore hold
        /// independent values, and setting one never changes the other.
        /// </summary>
        public string Mcs150HazShpDv11
        {
            get
            {
                return mcs150HazShpDv11;
            }


            set
            {
                mcs150HazShpDv11 = value;
            }
        }



        public string getMcs150HazShpDv11()
        {
            return mcs150HazShpDv11;
        }

        public void setMcs150HazShpDv11(string value)
        {
            mcs150HazShpDv11 = value;
        }

        /// <summary>
        /// Mcs150HazShpDv12 is stored apart from Mcs150HazCardDv12, so the two can differ on the
        /// same object.
        /// </summary>
        public string Mcs150HazShpDv12
        {
            get
            {
                return mcs150HazShpDv12;
            }


            set
            {
                mcs150HazShpDv12 = value;
            }
        }



        public string getMcs150HazShpDv12()
        {
            return mcs150HazShpDv12;
        }

        public void setMcs150HazShpDv12(string value)
        {
            mcs150HazShpDv12 = value;
        }

        /// <summary>
        /// Setting the property to "p" makes getMcs150HazShpDv13() return "p", because both use
        /// mcs150HazShpDv13.
        /// </summary>
        public string Mcs150HazShpDv13
        {
            get
            {
                return mcs150HazShpDv13;
            }


            set
            {
                mcs150HazShpDv13 = value;
            }
        }



        public string getMcs150HazShpDv13()
        {
            return mcs150HazShpDv13;
        }

        public void setMcs150HazShpDv13(string value)
        {
            mcs150HazShpDv13 = value;
        }

        /// <summary>
        /// Values are stored without change, so any checks on Mcs150HazShpDv14 must be done by
        /// callers.
        /// </summary>
        public string Mcs150HazShpDv14
        {
            get
            {
                return mcs150HazShpDv14;
            }


            set
            {
                mcs150HazShpDv14 = value;
            }
        }



        public string getMcs150HazShpDv14()
        {
            return mcs150HazShpDv14;
        }

        public void setMcs150HazShpDv14(string value)
        {
            mcs150HazShpDv14 = value;
        }

        /// <summary>
        /// Mcs150HazShpDv15 accepts null and returns it unchanged, just as its HazCard counterpart
        /// does.
        /// </summary>
        public string Mcs150HazShpDv15
        {
            get
            {
                return mcs150HazShpDv15;
            }


            set
            {
                mcs150HazShpDv15 = value;
            }
        }



        public string getMcs150HazShpDv15()
        {
            return mcs150HazShpDv15;
        }

        public void setMcs150HazShpDv15(string value)
        {
            mcs150HazShpDv15 = value;
        }

        /// <summary>
        /// Mcs150HazShpDv16 ends the Dv1x run of six HazShp members, each assigned individually.
        /// </summary>
        public string Mcs150HazShpDv16
        {
            get
            {
                return mcs150HazShpDv16;
            }


            set
            {
                mcs150HazShpDv16 = value;
            }
        }



        public string getMcs150HazShpDv16()
        {
            return mcs150HazShpDv16;
        }

        public void setMcs150HazShpDv16(string value)
        {
            mcs150HazShpDv16 = value;
        }

        /// <summary>
        /// Writing Mcs150HazShpDv21 does not affect Mcs150HazShpDv21L or Mcs150HazShpDv21M.
        /// </summary>
        public string Mcs150HazShpDv21
        {
            get
            {
                return mcs150HazShpDv21;
            }


            set
            {
                mcs150HazShpDv21 = value;
            }
        }



        public string getMcs150HazShpDv21()
        {
            return mcs150HazShpDv21;
        }

        public void setMcs150HazShpDv21(string value)
        {
            mcs150HazShpDv21 = value;
        }

        /// <summary>
        /// The L suffix is only part of the name: mcs150HazShpDv21L is read and written like every
        /// other field.
        /// </summary>
        public string Mcs150HazShpDv21L
        {
            get
            {
                return mcs150HazShpDv21L;
            }


            set
            {
                mcs150HazShpDv21L = value;
            }
        }



        public string getMcs150HazShpDv21L()
        {
            return mcs150HazShpDv21L;
        }

        public void setMcs150HazShpDv21L(string value)
        {
            mcs150HazShpDv21L = value;
        }

        /// <summary>
        /// The property setter and setMcs150HazShpDv21M reach the same field, so the last call made
        /// to either one wins.
        /// </summary>
        public string Mcs150HazShpDv21M
        {
            get
            {
                return mcs150HazShpDv21M;
            }


            set
            {
                mcs150HazShpDv21M = value;
            }
        }



        public string getMcs150HazShpDv21M()
        {
            return mcs150HazShpDv21M;
        }

        public void setMcs150HazShpDv21M(string value)
        {
            mcs150HazShpDv21M = value;
        }

        /// <summary>
        /// Mcs150HazShpDv22 and Mcs150HazShpDv22A do not share storage and are never copied into
        /// each other.
        /// </summary>
        public string Mcs150HazShpDv22
        {
            get
            {
                return mcs150HazShpDv22;
            }


            set
            {
                mcs150HazShpDv22 = value;
            }
        }



        public string getMcs150HazShpDv22()
        {
            return mcs150HazShpDv22;
        }

        public void setMcs150HazShpDv22(string value)
        {
            mcs150HazShpDv22 = value;
        }

        /// <summary>
        /// "" and null stay distinct here, so readers checking for an unset Mcs150HazShpDv22A must
        /// test for both.
        /// </summary>
        public string Mcs150HazShpDv22A
        {
            get
            {
                return mcs150HazShpDv22A;
            }


            set
            {
                mcs150HazShpDv22A = value;
            }
        }



        public string getMcs150HazShpDv22A()
        {
            return mcs150HazShpDv22A;
        }

        public void setMcs150HazShpDv22A(string value)
        {
            mcs150HazShpDv22A = value;
        }

        /// <summary>
        /// Mcs150HazShpDv23A through Dv23D are four parallel fields with identical code, separate
        /// from the HazCard Dv23 fields.
        /// </summary>
        public string Mcs150HazShpDv23A
        {
            get
            {
                return mcs150HazShpDv23A;
            }


            set
            {
                mcs150HazShpDv23A = value;
            }
        }



        public string getMcs150HazShpDv23A()
        {
            return mcs150HazShpDv23A;
        }

        public void setMcs150HazShpDv23A(string value)
        {
            mcs150HazShpDv23A = value;
        }

        /// <summary>
        /// Reading Mcs150HazShpDv23B has no side effects and does not touch its Dv23 siblings.
        /// </summary>
        public string Mcs150HazShpDv23B
        {
            get
            {
                return mcs150HazShpDv23B;
            }


            set
            {
                mcs150HazShpDv23B = value;
            }
        }



        public string getMcs150HazShpDv23B()
        {
            return mcs150HazShpDv23B;
        }

        public void setMcs150HazShpDv23B(string value)
        {
            mcs150HazShpDv23B = value;
        }

        /// <summary>
        /// The argument is stored without trimming, so " z" and "z" remain different values.
        /// </summary>
        public string Mcs150HazShpDv23C
        {
            get
            {
                return mcs150HazShpDv23C;
            }


            set
            {
                mcs150HazShpDv23C = value;
            }
        }



        public string getMcs150HazShpDv23C()
        {
            return mcs150HazShpDv23C;
        }

        public void setMcs150HazShpDv23C(string value)
        {
            mcs150HazShpDv23C = value;
        }

        /// <summary>
        /// Mcs150HazShpDv23D completes the HazShp Dv23 set with the same unchecked read and write.
        /// </summary>
        public string Mcs150HazShpDv23D
        {
            get
            {
                return mcs150HazShpDv23D;
            }


            set
            {
                mcs150HazShpDv23D = value;
            }
        }



        public string getMcs150HazShpDv23D()
        {
            return mcs150HazShpDv23D;
        }

        public void setMcs150HazShpDv23D(string value)
        {
            mcs150HazShpDv23D = value;
        }

        /// <summary>
        /// Mcs150HazShpDv3 is separate from Mcs150HazShpDv3A and Mcs150HazShpDv3B, and setting it
        /// changes neither.
        /// </summary>
        public string Mcs150HazShpDv3
        {
            get
            {
                return mcs150HazShpDv3;
            }


            set
            {
                mcs150HazShpDv3 = value;
            }
        }



        public string getMcs150HazShpDv3()
        {
            return mcs150HazShpDv3;
        }

        public void setMcs150HazShpDv3(string value)
        {
            mcs150HazShpDv3 = value;
        }

        /// <summary>
        /// Mcs150HazShpDv3A, getMcs150HazShpDv3A and setMcs150HazShpDv3A all reach
        /// mcs150HazShpDv3A.
        /// </summary>
        public string Mcs150HazShpDv3A
        {
            get
            {
                return mcs150HazShpDv3A;
            }


            set
            {
                mcs150HazShpDv3A = value;
            }
        }



        public string getMcs150HazShpDv3A()
        {
            return mcs150HazShpDv3A;
        }

        public void setMcs150HazShpDv3A(string value)
        {
            mcs150HazShpDv3A = value;
        }

        /// <summary>
        /// The value is overwritten on every set, with no comparison against what was stored
        /// before.
        /// </summary>
        public string Mcs150HazShpDv3B
        {
            get
            {
                return mcs150HazShpDv3B;
            }


            set
            {
                mcs150HazShpDv3B = value;
            }
        }



        public string getMcs150HazShpDv3B()
        {
            return mcs150HazShpDv3B;
        }

        public void setMcs150HazShpDv3B(string value)
        {
            mcs150HazShpDv3B = value;
        }

        /// <summary>
        /// Mcs150HazShpCliq mirrors Mcs150HazCardCliq in name but keeps its own field, so their
        /// values never mix.
        /// </summary>
        public string Mcs150HazShpCliq
        {
            get
            {
                return mcs150HazShpCliq;
            }


            set
            {
                mcs150HazShpCliq = value;
            }
        }



        public string getMcs150HazShpCliq()
        {
            return mcs150HazShpCliq;
        }

        public void setMcs150HazShpCliq(string value)
        {
            mcs150HazShpCliq = value;
        }

        /// <summary>
        /// Mcs150HazShpDv41, Dv42 and Dv43 are independent fields, and nothing enforces any
        /// combination among them.
        /// </summary>
        public string Mcs150HazShpDv41
        {
            get
            {
                return mcs150HazShpDv41;
            }


            set
            {
                mcs150HazShpDv41 = value;
            }
        }



        public string getMcs150HazShpDv41()
        {
            return mcs150HazShpDv41;
        }

        public void setMcs150HazShpDv41(string value)
        {
            mcs150HazShpDv41 = value;
        }

        /// <summary>
        /// The getter and getMcs150HazShpDv42 return the same reference at any moment.
        /// </summary>
        public string Mcs150HazShpDv42
        {
            get
            {
                return mcs150HazShpDv42;
            }


            set
            {
                mcs150HazShpDv42 = value;
            }
        }



        public string getMcs150HazShpDv42()
        {
            return mcs150HazShpDv42;
        }

        public void setMcs150HazShpDv42(string value)
        {
            mcs150HazShpDv42 = value;
        }

        /// <summary>
        /// Mcs150HazShpDv43 accepts any string, including one of zero length, and returns it
        /// exactly.
        /// </summary>
        public string Mcs150HazShpDv43
        {
            get
            {
                return mcs150HazShpDv43;
            }


            set
            {
                mcs150HazShpDv43 = value;
            }
        }



        public string getMcs150HazShpDv43()
        {
            return mcs150HazShpDv43;
        }

        public void setMcs150HazShpDv43(string value)
        {
            mcs150HazShpDv43 = value;
        }

        /// <summary>
        /// The order of writes between Mcs150HazShpDv51 and Mcs150HazShpDv52 does not matter,
        /// because they share nothing.
        /// </summary>
        public string Mcs150HazShpDv51
        {
            get
            {
                return mcs150HazShpDv51;
            }


            set
            {
                mcs150HazShpDv51 = value;
            }
        }



        public string getMcs150HazShpDv51()
        {
            return mcs150HazShpDv51;
        }

        public void setMcs150HazShpDv51(string value)
        {
            mcs150HazShpDv51 = value;
        }

        /// <summary>
        /// Mcs150HazShpDv52 is the last member here and follows the same pattern: the property and
        /// the method pair use one field.
        /// </summary>
        public string Mcs150HazShpDv52
        {
            get
            {
                return mcs150HazShpDv52;
            }


            set
            {
                mcs150HazShpDv52 = value;
            }
        }



        public string getMcs150HazShpDv52()
        {
            return mcs150HazShpDv52;
        }

        /// <summary>
        /// Assigns mcs150HazShpDv52 directly, so a value set here is what the Mcs150HazShpDv52
        /// property returns next.
        /// </summary>
        public void setMcs150HazShpDv52(string value)
        {
            mcs150HazShpDv52 = value;
        }
    }
}
