/*
 * Declares an empty internal class with only a parameterless constructor.
 */
namespace GolfStatPro
{
    class CTeeColourPair
    {
        public CTeeColourPair()
        {
        }
    }
}
