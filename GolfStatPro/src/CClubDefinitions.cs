using System.Drawing;

namespace GolfStatPro
{
    /// CLASS TO LIST THE CLUBS USED IN THE GAME
    
    public class CClubDefinitions
    {
        public Bitmap ClubImage; //used if this type of club selected to be displayed at top of score screen
        /// <summary>
        /// Two definitions may share an order, so sorting on this alone leaves their relative order
        /// unset.
        /// </summary>
        public int ClubOrder; // order in which to display - based on club ID - could have 2 clubs on the same order
        public int PosX; // xpos on stats window to display the image
        public int PosY; // ypos on stats window to display the image
        public bool CompulsoryClub; // set to true for putter for golf; wood, iron, wedge and putter for golf five

                /// <summary>
        /// constructor for the object
        /// </summary>
        /// <param name="cOrder">order of displaying clubs</param>
        /// <param name="cImage">image to display for this club</param>
        /// <param name="pX">xpos to display the image eg 10</param>
        /// <param name="pY">ypos to display the image eg 20</param>
        /// <param name="mustHaveClub">true if this type of club is needed for the game</param>
        public CClubDefinitions(int cOrder, Bitmap cImage, int pX, int pY, bool mustHaveClub)
        {
            // A null image throws on the next line.
            ClubImage = cImage;
            // The colour of pixel (1,1) becomes transparent everywhere in the image, so the image
            // must be at least 2x2 and that corner must hold the background colour; this alters
            // the passed bitmap itself.
            ClubImage.MakeTransparent(ClubImage.GetPixel(1, 1)); //this fix makes sure the club has a transparent background, rather than pink
            ClubOrder = cOrder;
            PosX = pX;
            PosY = pY;
            CompulsoryClub = mustHaveClub;
        }
    }
}
