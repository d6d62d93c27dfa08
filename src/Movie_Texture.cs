/*
 * Takes the movie from the first material and keeps it non-looping and paused, on the Dialog
 * sorting layer, until Play.
 */
using UnityEngine;

public class Movie_Texture : MonoBehaviour
{
    MovieTexture movie_texture;

    void Awake()
    {
        var r = GetComponent<Renderer>();
        r.sortingLayerName = "Dialog";

        movie_texture = (MovieTexture)r.materials[0].mainTexture;
        movie_texture.loop = false;
        movie_texture.Pause();  // 再生開始までは止めておく
    }

    public void Play()
    {
        movie_texture.Play();
    }

    void Update()
    {
    }
}
