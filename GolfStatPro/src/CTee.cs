/*
 * Holds the descriptive values of one tee as settable properties, with no checks on any value
 * assigned.
 */
using System.Drawing;

namespace GolfStatPro
{
    public class CTee
    {
        // Private data members...
        private int teeID;
        private string name;
        private Color teeColour;
        private int par;
        /// <summary>
        /// Length and the rating fields are nullable, so a tee can leave any of them unset; they
        /// stay null until assigned.
        /// </summary>
        private int? length;
        private int? sss;
        private double? courseRating;
        private int? slopeRating;

        // Construction...
        public CTee()
        {
            // A new tee has ID -1 until a caller sets TeeID; Par starts at 0 and Name at null.
            this.teeID = -1;
            // Colour defaults to black rather than the Color struct's empty value.
            this.teeColour = Color.Black;
        }

        // Public properties...

        public int TeeID
        {
            get { return teeID; }
            set { teeID = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public Color TeeColour
        {
            get { return teeColour; }
            set { teeColour = value; }
        }

        public int Par
        {
            get { return par; }
            set { par = value; }
        }

        public int? Length
        {
            get { return length; }
            set { length = value; }
        }

        public int? StandardScratchScore
        {
            get { return sss; }
            set { sss = value; }
        }

        public double? CourseRating
        {
            get { return courseRating; }
            set { courseRating = value; }
        }

        public int? SlopeRating
        {
            get { return slopeRating; }
            set { slopeRating = value; }
        }
    }
}
