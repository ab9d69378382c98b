/*
 * Three rarity levels from common to legendary, with underlying values 0, 1 and 2.
 */
namespace Mechanic
{
    public enum Rarity
    {
        COMMON,
        RARE,
        LEGENDARY
    }
}
