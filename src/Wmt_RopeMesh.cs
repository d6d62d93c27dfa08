/*
 * Holds one rope as an eight-vertex strip of three quads. The caller edits the public vert array
 * and pushes it to the mesh with UpdateVert. Awake must run before UpdateVert because it creates
 * the Mesh; it also sets a placeholder shape, the UVs and the black texture.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class Wmt_RopeMesh : MonoBehaviour
{
    public enum RopeTexEnum
    {
        Black,
        White,
        Red,
        Blue,
        Green
    }

    /// <summary>
    /// Indexed by RopeTexEnum, so it needs an entry for each value up to Green.
    /// </summary>
    public Texture[] ropeTex;

    private Mesh mesh;

    public Vector3[] vert = new Vector3[8];

    private Vector2[] uv = new Vector2[8];

    /// <summary>
    /// Six triangles form three quads between the vertex pairs 0-1, 2-3, 4-5 and 6-7. Even indices
    /// are the top edge and odd indices the bottom.
    /// </summary>
    private int[] VertIdxTbl = new int[]
    {
        0,
        1,
        2,
        2,
        1,
        3,
        2,
        3,
        4,
        4,
        3,
        5,
        4,
        5,
        6,
        6,
        5,
        7
    };

    private const float RopeWidth = 0.1f;

    private void Awake()
    {
        this.vert[0] = new Vector3(-1.5f, RopeWidth, 0f);
        this.vert[1] = new Vector3(-1.5f, 0f, 0f);
        this.vert[2] = new Vector3(-0.5f, 0.4f, 0f);
        this.vert[3] = new Vector3(-0.5f, 0.3f, 0f);
        this.vert[4] = new Vector3(0.5f, RopeWidth, 0f);
        this.vert[5] = new Vector3(0.5f, 0f, 0f);
        this.vert[6] = new Vector3(1.5f, 0.4f, 0f);
        this.vert[7] = new Vector3(1.5f, 0.3f, 0f);
        // U runs from 0 to 1 along the strip in thirds, and V is 0 on the top edge and 1 on the
        // bottom.
        this.uv[0] = new Vector2(0f, 0f);
        this.uv[1] = new Vector2(0f, 1f);
        this.uv[2] = new Vector2(0.33f, 0f);
        this.uv[3] = new Vector2(0.33f, 1f);
        this.uv[4] = new Vector2(0.663f, 0f);
        this.uv[5] = new Vector2(0.66f, 1f);
        this.uv[6] = new Vector2(1f, 0f);
        this.uv[7] = new Vector2(1f, 1f);
        this.mesh = new Mesh();
        this.UpdateVert();
        this.ChangeRopeTex(RopeTexEnum.Black);
    }

    public void ChangeRopeTex(RopeTexEnum tex)
    {
        Renderer component = base.gameObject.GetComponent<Renderer>();
        // Renderer.material gives this renderer its own material instance, so other ropes sharing
        // the material keep their texture.
        component.material.mainTexture = this.ropeTex[(int)tex];
    }

    public void UpdateVert()
    {
        this.mesh.vertices = this.vert;
        this.mesh.uv = this.uv;
        this.mesh.triangles = this.VertIdxTbl;
        MeshFilter component = base.GetComponent<MeshFilter>();
        component.sharedMesh = this.mesh;
    }
}
