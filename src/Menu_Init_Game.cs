/*
 * Empty component: its Unity callbacks do nothing and its two coroutines only yield once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Menu_Init_Game : MonoBehaviour
{
	void Awake()
	{
		
	}

	void Start()
	{
	}

	IEnumerator Init()
	{
		yield return 0;

	}

	IEnumerator LoadNext(string _scene_name)
	{
		yield return 0;

	}

	void Update()
	{
	}
}
