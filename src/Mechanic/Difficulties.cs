/*
 * Three difficulty levels in rising order, with underlying values 0, 1 and 2.
 */
namespace Mechanic
{
    public enum Difficulties
    {
        EASY,
        MEDIUM,
        HARD
    }
}
