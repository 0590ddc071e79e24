/*
 * Holds one golf course's contact details, hole count and database-style ID, together with untyped
 * lists of its holes and tees, and looks up a tee by name.
 */
using System;
using System.Collections;

namespace GolfStatPro
{
    public class CCourse
    {
        private String name;
        private String address;
        private String phoneNo;
        private int numHoles;
        private int courseID;

        public ArrayList holes;
        public ArrayList tees;

        public CCourse()
        {
            holes = new ArrayList();
            tees = new ArrayList();
            // A CourseID of -1 marks a course that has not been given an ID yet; callers can test
            // for it.
            courseID = -1;
        }

        /// <summary>
        /// Scans every tee without stopping early, so if names repeat, the last match wins; returns
        /// null when no tee matches or the list is empty.
        /// </summary>
        public CTee GetTee(String teeName)
        {
            CTee tee = null;
            // The foreach casts each element to CTee, so any other object in the list throws
            // InvalidCastException.
            foreach(CTee atee in tees)
            {
                if(atee.Name == teeName)
                {
                    tee = atee;
                }
            }
            return tee;
        }

        public String Name
        {
            get 
            { 
                return name; 
            }
            set 
            {
                name = value;
            }
        }

        public String Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }

        public String PhoneNo
        {
            get
            {
                return phoneNo;
            }
            set
            {
                phoneNo = value;
            }
        }

        public int NumHoles
        {
            get
            {
                return numHoles;
            }
            set
            {
                numHoles = value;
            }
        }

        public int CourseID
        {
            get
            {
                return courseID;
            }
            set
            {
                courseID = value;
            }
        }


    }
}
