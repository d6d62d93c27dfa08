/*
 * Stores a grid spacing value, which is set to 1 on construction.
 */
using UnityEngine;
using UnityEngine.Events;

public class Wmt_GridLineContext 
{
	public float space;

	public Wmt_GridLineContext()
	{
		space = 1.0f;
	}
}
