/*
 * Keeps two random sources. Range draws from the UnityEngine.Random sequence seeded by Randomize
 * and counts each call, keeping its last result in public statics. RangeMisc draws from its own
 * System.Random, seeded from the tick count, so it never moves the seeded sequence.
 */
using System;
using UnityEngine;

class MatchRandom
{
    public MatchRandom()
    {

    }


    public static void Randomize( int seed )
    {
        // Resets the call count and last values together with the seed, so randomCnt counts draws
        // since this seed.
        UnityEngine.Random.InitState( seed );
        currentSeed = seed;
        randomCnt = 0;
        lastRandNum_Int = -1;
        lastRandNum_Float = -1;
    }

    public static int Range(int min,int max)
    {
        ++randomCnt;
        lastRandNum_Int = UnityEngine.Random.Range( min, max );
        return lastRandNum_Int;
    }

    public static float Range( float min, float max )
    {
        ++randomCnt;
        lastRandNum_Float = UnityEngine.Random.Range( min, max );
        return lastRandNum_Float;
    }

    public static int RangeMisc( int min, int max )
    {
        return randomMisc.Next( min, max );
    }

    public static float RangeMisc( float min, float max )
    {
        // The result lies in [min, max); for example min 2, max 4 and rand 0.25 give 2.5.
        float rand = (float)randomMisc.NextDouble();
        return min + ( max - min ) * rand;
    }


    public static int currentSeed = -1;
    public static int randomCnt = 0;
    public static int lastRandNum_Int = -1;
    public static float lastRandNum_Float = -1;

    private static System.Random randomMisc = new System.Random( System.Environment.TickCount );
};
