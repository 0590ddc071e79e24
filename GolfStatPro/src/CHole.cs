using System;
using System.Collections;

namespace GolfStatPro
{
    // A hole of a course; par, length and stroke index are held per tee in HoleTees
    class CHole : Object
    {
        private int holeID;
        private int number;

        /// <summary>
        /// CHoleTee entries, in the order of the course's tees
        /// </summary>
        public ArrayList HoleTees;

        public CHole()
        {
            // -1 marks a hole not yet given a stored ID.
            holeID = -1;
            HoleTees = new ArrayList();
        }

        public int HoleID
        {
            get { return holeID; }
            set { holeID = value; }
        }

        // hole number, from 1
        public int Number
        {
            get { return number; }
            set { number = value; }
        }
    }
}
