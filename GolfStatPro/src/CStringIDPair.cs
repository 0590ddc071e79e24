/*
 * Pairs a display string with an integer ID as two public fields.
 */
namespace GolfStatPro
{
    class CStringIDPair
    {
        public string mString;
        public int mID;

    }
}
