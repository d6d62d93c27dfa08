/*
 * Hands out reusable List<T> instances from one static pool per element type, built with an action
 * that clears a list.
 */
using System.Collections.Generic;
using UnityEngine.Events;

internal static class Cos_ListPool<T>
{
    // Object pool to avoid allocations.
    private static readonly Cos_ObjectPool<List<T>> s_ListPool = new Cos_ObjectPool<List<T>>(null, l => l.Clear());

    public static List<T> Get()
    {
        return s_ListPool.Get();
    }

    public static void Release(List<T> toRelease)
    {
        s_ListPool.Release(toRelease);
    }
}
