/*
 * Steps an enum to the value numbered one higher, wrapping past the count to 0; with 3 values, 2
 * becomes 0.
 */
using UnityEngine;

public static class IncrementEnum
{
    public static T Increment<T>(T en) where T : struct, System.IConvertible
    {
        int length = System.Enum.GetValues(typeof(T)).Length;
        int init = System.Convert.ToInt32(en);
        int index = (init + 1) % length;

        return (T)(object)index;
    }
}
