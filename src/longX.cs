using UnityEngine;

/// <summary>
/// Keeps a long offset by a table entry chosen by value%7; the conversions add the entry and
/// subtract it again.
/// </summary>
public class longX
{
    public long storage = 0;
    /// <summary>
    /// Every entry is a multiple of 7, so storage%7 equals value%7 and the same entry is removed;
    /// for example, 10 is stored as 38.
    /// </summary>
    static long[] arr = new long[] { 7, 14, 0, 28, 77, 1106, 8848 };
    
    private longX(long value)
    {
        storage = value;
    }

    public static implicit operator longX(long value)
    {
        return new longX(value + arr[value%7]);
    }

    public static implicit operator long(longX value)
    {
        return (value.storage - arr[value.storage%7]);
    }
}
