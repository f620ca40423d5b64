using System;
using System.Collections.Generic;

/// <summary>
/// Random draws by purpose. Types named in Set draw from their own stream seeded by SetSeed, so
/// the same seed gives the same daily dungeon whatever else was drawn; all other types use
/// UnityEngine.Random.
/// </summary>
public static class Recipe
{
    private static int seed;
    private static Dictionary<RandomType, System.Random> seeded = new Dictionary<RandomType, System.Random>();

    public static void SetSeed(int _seed)
    {
        seed = _seed;
        seeded.Clear();
    }

    /// <summary>
    /// Replaces the seeded types with those listed; each starts a fresh stream from the seed.
    /// </summary>
    public static void Set(params RandomType[][] _seededTypes)
    {
        seeded.Clear();
        foreach (RandomType[] list in _seededTypes)
        {
            foreach (RandomType type in list)
            {
                seeded[type] = new System.Random(seed * 31 + (int)type);
            }
        }
    }

    /// <summary>
    /// An int from _min (inclusive) to _max (exclusive), as UnityEngine.Random.Range for ints.
    /// </summary>
    public static int Range(int _min, int _max, RandomType _type)
    {
        if (_max <= _min)
        {
            return _min;
        }
        System.Random random;
        if (seeded.TryGetValue(_type, out random))
        {
            return random.Next(_min, _max);
        }
        return UnityEngine.Random.Range(_min, _max);
    }

    public static Type Choose(Type[] _types, RandomType _type)
    {
        return _types[Range(0, _types.Length, _type)];
    }
}
