// The start: plays the Unity host's part for the game's first scene. It points the Unity stand-in's
// folders at a data folder, sets ResidentObj's inspector prefabs as the scene would (blank placeholders
// holding just what the code looks up), wakes ResidentObj and Menu_CILogo on one GameObject and runs the
// stand-in's frame loop. Usage: mono Start.exe DATA_FOLDER [FRAMES]
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class GameStart
{
	public static int Main( string[] args )
	{
		if( args.Length < 1 ){
			Console.Error.WriteLine( "usage: Start.exe DATA_FOLDER [FRAMES]" );
			return 2;
		}
		Boot( args[0] );
		FrameLoop.Run( args.Length > 1 ? int.Parse( args[1] ) : 600 );
		Console.WriteLine( SceneManager.GetActiveScene( ).name );
		return 0;
	}

	/// <summary>
	/// The first scene: one GameObject holding ResidentObj and Menu_CILogo, woken as Unity wakes a scene.
	/// </summary>
	public static GameObject Boot( string folder )
	{
		folder = Path.GetFullPath( folder );
		Directory.CreateDirectory( folder );
		Application.persistentDataPath = folder;
		Application.dataPath = Path.Combine( folder, "Data" );
		Application.streamingAssetsPath = Path.Combine( Application.dataPath, "StreamingAssets" );
		Application.temporaryCachePath = Path.Combine( folder, "Temp" );
		Resources.folder = ShippedResources( );

		GameObject scene = new GameObject( "ResidentObj" );
		scene.SetActive( false );
		ResidentObj resident = scene.AddComponent<ResidentObj>( );
		resident.Prefab_Fade = PrefabPlaceholder.Create( "Fade", ": Fade", "Fade: RawImage" );
		resident.Prefab_RewiredInputManager = PrefabPlaceholder.Create( "Rewired Input Manager" );
		resident.Prefab_RewiredInputManagerEN = PrefabPlaceholder.Create( "Rewired Input Manager EN" );
		scene.AddComponent<Menu_CILogo>( );
		scene.SetActive( true );
		return scene;
	}

	/// <summary>
	/// The data that ships with the code (data/Resources), found upward from the program's folder.
	/// </summary>
	static string ShippedResources( )
	{
		for( DirectoryInfo dir = new DirectoryInfo( AppDomain.CurrentDomain.BaseDirectory ); dir != null; dir = dir.Parent ){
			string path = Path.Combine( dir.FullName, "data", "Resources" );
			if( Directory.Exists( path ) ){
				return path;
			}
		}
		throw new DirectoryNotFoundException( "data/Resources" );
	}
}
