using System;

namespace GolfStatPro
{
    // Class defining the tee for a hole for a specified course
    // Size is the length of the hole from this tee box, NOT the total length for all tees from this tee box to green
    // Par, length and stroke index are held per tee, as they can differ between tees
    class CHoleTee : Object
    {
        /// <summary>
        /// Null when the length from this tee is not recorded.
        /// </summary>
        private int? length;
        /// <summary>
        /// Not nullable, so par is always 0 until set.
        /// </summary>
        private int par;
        /// <summary>
        /// Null when no stroke index is recorded for this tee.
        /// </summary>
        private int? strokeIndex;
        CTee tee;
        private int holeTeeID;

        public CHoleTee()
        {
            // -1 marks a tee entry not yet given a stored ID.
            holeTeeID = -1;
        }


        ///***** PROPERTIES *****/
        public int? Length
        {
            get { return length; }
            set { length = value; }
        }

        public int Par
        {
            get { return par; }
            set { par = value; }
        }

        public int? StrokeIndex
        {
            get { return strokeIndex; }
            set { strokeIndex = value; }
        }

        public CTee Tee
        {
            get { return tee; }
            set { tee = value; }
        }

        public int HoleTeeID
        {
            get { return holeTeeID; }
            set { holeTeeID = value; }
        }
    }
}
