/*
 * Holds a single public fileName string and no other state.
 */
using UnityEngine;

public class SampleCostumeData {
	public string	fileName;
}
