/*
 * Holds an empty class with only a parameterless constructor.
 */
namespace LanlaTra
{
    class TOfficeInfo
    {
        public TOfficeInfo()
        {
        }
    }
}
