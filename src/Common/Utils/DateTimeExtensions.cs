/*
 * Turns a DateTime into float seconds counted from Misc.DefaultDate, negative for earlier dates.
 */
using System;

namespace Common.Utils
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Seconds since Misc.DefaultDate().
        /// </summary>
        public static float ToFloat(this DateTime date)
        {
            return (float)(date - Misc.DefaultDate()).TotalSeconds;
        }
    }
}
