using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FP_NewGameSetting : MonoBehaviour
{
	public static FP_NewGameSetting inst;
}
