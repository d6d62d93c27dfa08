// Stand-in for uAudio (an MP3 streaming asset): uAudioPlayer plays a file through an AudioSource
// on its game object. There is no sound device behind the Unity stand-in, so the file is only
// checked for, not decoded: the source plays no clip.
using System.IO;
using UnityEngine;

namespace uAudio {

	public class uAudioPlayer : MonoBehaviour {
		public AudioSource myAudioSource;
		public string currentFile;

		/// <summary>Prepares playback of path; a missing file leaves nothing to play.</summary>
		public void LoadFile( string path ) {
			if( myAudioSource == null ) {
				myAudioSource = gameObject.AddComponent<AudioSource>();
			}
			myAudioSource.Stop();
			if( string.IsNullOrEmpty( path ) || !File.Exists( path ) ) {
				currentFile = null;
				return;
			}
			currentFile = path;
		}

		public void Play() {
			if( myAudioSource != null && currentFile != null ) {
				myAudioSource.Play();
			}
		}

		public void ChangeCurrentVolume( float volume ) {
			if( myAudioSource != null ) {
				myAudioSource.volume = Mathf.Clamp01( volume );
			}
		}

		/// <summary>Stops playback and removes the player and its source from the game object.</summary>
		public void Destroy_AudioPlayer() {
			if( myAudioSource != null ) {
				myAudioSource.Stop();
				Destroy( myAudioSource );
				myAudioSource = null;
			}
			Destroy( this );
		}
	}
}
