/*
 * Declares an enumeration whose only member is Data.
 */
namespace ObviLix
{
    public enum PrideRoEnum
    {
        Data
    }
}
