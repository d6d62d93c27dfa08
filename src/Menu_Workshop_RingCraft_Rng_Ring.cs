/*
 * Declares a subclass of Rng_Ring that adds no members of its own.
 */
using UnityEngine;

public class Menu_Workshop_RingCraft_Rng_Ring : Rng_Ring
{
}
