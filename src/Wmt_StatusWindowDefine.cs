/*
 * Holds BankMax, fixed at 4, as a static read-only value.
 */
using UnityEngine;

public static class Wmt_StatusWindowDefine
{
    public static readonly int BankMax = 4;
}
