/*
 * Sets up a looping, paused background movie on the Default layer in Start; Play needs Start to
 * have run first.
 */
using UnityEngine;

public class Movie_Texture_BG : MonoBehaviour
{
    MovieTexture movie_texture;

    void Start()
    {
        var r = GetComponent<Renderer>();
        r.sortingLayerName = "Default";

        movie_texture = (MovieTexture)r.materials[0].mainTexture;
        movie_texture.loop = true;
        movie_texture.Pause();
    }

    public void Play()
    {
        movie_texture.Play();
    }

    void Update()
    {
    }
}
