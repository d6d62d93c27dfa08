/*
 * Holds one rope or shadow as a strip of eight vertices forming three quads. The pairs (0,1),
 * (2,3), (4,5) and (6,7) are the top and bottom edges at four x stations, with U at 0, 0.33, 0.66
 * and 1 across them. Awake builds the mesh; RopeBundle then edits the public vert array and calls
 * UpdateVert to push it to the mesh. ChangeRopeTex and SetColor act on this object's own material
 * copy.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class RopeMesh : MonoBehaviour
{
    //===========================================
    // ロープのテクスチャー
    //===========================================

    const float RopeWidth = 0.1f;		//写真のロープ幅は0.2f★

    public enum RopeTexEnum
    {
        Black = 0,
        Shadow = 1,
        Num = 2
    }

    public Texture[] ropeTex;

    MeshFilter meshFilter;
    /// <summary>
    /// The eight vertices must stay in pair order, because the triangle table below addresses them
    /// by index.
    /// </summary>
    public Vector3[] vert = new Vector3[(int)(4 * 2)];
    Vector2[] uv = new Vector2[(int)(4 * 2)];

    // 頂点インデックス
	int[] VertIdxTbl = {	
		0,1,2,		2,1,3,
		2,3,4,		4,3,5,
		4,5,6,  	6,5,7 
	};


    private void Awake()
    {
        // This is only the starting shape; RopeBundle overwrites every vertex before showing the
        // rope.
        vert[0] = new Vector3(-1.5f, RopeWidth, 0f);
        vert[1] = new Vector3(-1.5f, 0f, 0f);
        vert[2] = new Vector3(-0.5f, 0.4f, 0f);
        vert[3] = new Vector3(-0.5f, 0.3f, 0f);
        vert[4] = new Vector3(0.5f, RopeWidth, 0f);
        vert[5] = new Vector3(0.5f, 0f, 0f);
        vert[6] = new Vector3(1.5f, 0.4f, 0f);
        vert[7] = new Vector3(1.5f, 0.3f, 0f);

        uv[0] = new Vector2(0.0f, 0.0f);
        uv[1] = new Vector2(0.0f, 1.0f);
        uv[2] = new Vector2(0.33f, 0.0f);
        uv[3] = new Vector2(0.33f, 1.0f);
        uv[4] = new Vector2(0.663f, 0.0f);
        uv[5] = new Vector2(0.66f, 1.0f);
        uv[6] = new Vector2(1.0f, 0.0f);
        uv[7] = new Vector2(1.0f, 1.0f);

        // Each instance gets its own new Mesh, so UpdateVert through sharedMesh changes only this
        // rope.
        Mesh sharedMesh = new Mesh();
        sharedMesh.vertices = this.vert;
        sharedMesh.uv = this.uv;
        sharedMesh.triangles = this.VertIdxTbl;

        meshFilter = GetComponent<MeshFilter>();
        meshFilter.sharedMesh = sharedMesh;

        ChangeRopeTex(RopeTexEnum.Black);
    }

	public void ChangeRopeTex(RopeTexEnum tex )
    {
        Renderer Ren_Mat = this.gameObject.GetComponent<Renderer>();
        // ropeTex must hold an entry for each RopeTexEnum value used, i.e. at least two.
        // Renderer.material gives this renderer its own material copy.
        Ren_Mat.material.mainTexture = ropeTex[(int)tex];
    }

    public void SetColor(Color col)
    {
        Renderer Ren_Mat = this.gameObject.GetComponent<Renderer>();
        Ren_Mat.material.color = col;
    }

    public void UpdateVert()
    {
        // The vertex count never changes, so the triangles stay valid. Bounds are recomputed so
        // culling follows the moved vertices.
        meshFilter.sharedMesh.vertices = this.vert;
        meshFilter.sharedMesh.RecalculateBounds();
    }
}
