/*
 * Builds and recolours a wrestling-ring model from a RingData record held by this component. Awake
 * spawns four rope bundles at the corners, finds the ring's child objects, caches their materials,
 * and takes a fresh editable RingData from SaveData. The colour properties expose slices of the
 * record's single colour array. Refresh pushes the record's corner type, colours and mat pattern
 * onto the materials, and CustomTexture loads PNG decals named in the record. Update drives the
 * ropes every frame.
 */
using UnityEngine;
using System.Linq;
using System;

public class Rng_Ring : MonoBehaviour
{
    //作成開始時に取得する。
    private RingData m_RingData;

    /// <summary>
    /// The getter and setter pass the RingData reference itself, so later edits to the record show
    /// up here and the reverse.
    /// </summary>
    public RingData ringData
    {
        get { return m_RingData; }
        set { m_RingData = value; }
    }

    public string ringName
    {
        get { return m_RingData.name; }
        set { m_RingData.name = value; }
    }

    public CornerMatType cornerMat
    {
        get { return m_RingData.cornerMatType; }
        set { m_RingData.cornerMatType = value; }       
    }
    
    public MatColorPattern ringMat
    {
        get { return m_RingData.matColorPattern; }
        set { m_RingData.matColorPattern = value; }
    }

    /// <summary>
    /// Corner colours are kept in slots 7, 9, 13 and 11 of the colour array, in that order. The
    /// getter returns a new array on each call, so writing into it leaves the record unchanged;
    /// assign the whole array instead. The setter reads value[0] to value[3] and throws on a
    /// shorter array.
    /// </summary>
    public Color[] cornerColor
    {
        get { 
            return new Color[] { 
                m_RingData.color[7],
                m_RingData.color[9],
                m_RingData.color[13],
                m_RingData.color[11] };
        }
        set { 
            m_RingData.color[7]  = value[0];
            m_RingData.color[9]  = value[1];
            m_RingData.color[13] = value[2];
            m_RingData.color[11] = value[3];
        }
    }

    /// <summary>
    /// Post colours use slots 8, 10, 14 and 12, interleaved with the corner slots. As with
    /// cornerColor, the getter returns a new array each time and the setter needs at least four
    /// entries.
    /// </summary>
    public Color[] poleColor
    {
        get { 
            return new Color[] { 
                m_RingData.color[8],
                m_RingData.color[10],
                m_RingData.color[14],
                m_RingData.color[12] };
        }
        set { 
            m_RingData.color[8]  = value[0];
            m_RingData.color[10] = value[1];
            m_RingData.color[14] = value[2];
            m_RingData.color[12] = value[3];
        }
    }

    /// <summary>
    /// Rope colours use slots 4 to 6 and are handed out in that order. The setter needs at least
    /// three entries.
    /// </summary>
    public Color[] ropeColor
    {
        get { 
            return new Color[] { 
                m_RingData.color[4],
                m_RingData.color[5],
                m_RingData.color[6] };
        }
        set { 
            m_RingData.color[4] = value[0];
            m_RingData.color[5] = value[1];
            m_RingData.color[6] = value[2];
        }
    }

    /// <summary>
    /// Mat colours use slots 0 and 1. Refresh picks one or both of them, depending on the
    /// MatColorPattern.
    /// </summary>
    public Color[] matColor
    {
        get { 
            return new Color[] { 
                m_RingData.color[0],
                m_RingData.color[1] };
        }
        set { 
            m_RingData.color[0]  = value[0];
            m_RingData.color[1]  = value[1];
        }
    }

    /// <summary>
    /// Curtain colours use slots 2 and 3. Refresh applies them to the West and East down (apron)
    /// materials.
    /// </summary>
    public Color[] curtainColor
    {
        get { 
            return new Color[] { 
                m_RingData.color[2],
                m_RingData.color[3] };
        }
        set { 
            m_RingData.color[2]  = value[0];
            m_RingData.color[3]  = value[1];
        }
    }


    /// <summary>
    /// One rope bundle for each side of the ring. Awake creates them, Update advances them and
    /// Refresh colours them.
    /// </summary>
    private RopeBundle[] ropeObj = new RopeBundle[4];

    //---------------------------------------------------------
    void Awake() {

        // Each bundle is cloned from a prefab on the Rng_Main singleton, so that singleton must
        // already exist when this Awake runs.
        for( int li = 0; li < 4; li++){

            GameObject rope_obj = (GameObject)GameObject.Instantiate( Rng_Main.inst.prefab_RopeBundle );
            ropeObj[li] = rope_obj.GetComponent<RopeBundle>();
            ropeObj[li].Init();
        }

        // Each bundle is turned about the Y axis to face its corner, and is placed at a corner
        // that is ±2.37 on X and Z at height 0. For example, bundle 0 is rotated by 135 degrees
        // and placed at (-2.37, 0, 2.37).
        Vector3 axis = new Vector3( 0f, 1f, 0f );        
        ropeObj[0].gameObject.transform.rotation = Quaternion.AngleAxis(   135, axis );
        ropeObj[1].gameObject.transform.rotation = Quaternion.AngleAxis(  -135, axis );
        ropeObj[2].gameObject.transform.rotation = Quaternion.AngleAxis(    45, axis );
        ropeObj[3].gameObject.transform.rotation = Quaternion.AngleAxis(   -45, axis );

        float pos_x = 2.37f;
        float pos_y = 0.0f;
        ropeObj[0].gameObject.transform.position = new Vector3( -pos_x, pos_y, pos_x );
        ropeObj[1].gameObject.transform.position = new Vector3(  pos_x, pos_y, pos_x );
        ropeObj[2].gameObject.transform.position = new Vector3( -pos_x, pos_y, -pos_x );
        ropeObj[3].gameObject.transform.position = new Vector3(  pos_x, pos_y, -pos_x );


        // This replaces any record set earlier. Later edits go through this record until the
        // ringData setter swaps it.
        m_RingData = SaveData.GetInst().CreateEditRingData();

        // These are the three corner-mat variants A, B and C. Refresh shows only the one that
        // cornerMat selects.
        m_RingObject.cornerMat[0] = gameObject.transform.Find("TurnBuckle_ALL/TurnBuckle_A").gameObject;
        m_RingObject.cornerMat[1] = gameObject.transform.Find("TurnBuckle_ALL/TurnBuckle_B").gameObject;
        m_RingObject.cornerMat[2] = gameObject.transform.Find("TurnBuckle_ALL/TurnBuckle_C").gameObject;
        m_RingObject.pole[0] = gameObject.transform.Find("Post_West").gameObject;
        m_RingObject.pole[1] = gameObject.transform.Find("Post_North").gameObject;
        m_RingObject.pole[2] = gameObject.transform.Find("Post_South").gameObject;
        m_RingObject.pole[3] = gameObject.transform.Find("Post_East").gameObject;
        m_RingObject.mat = gameObject.transform.Find("Mat").gameObject;

        // The mat materials are looked up by their full instance name, and the slots are filled to
        // match MatIndex: 0 to 3 are inner and down, and 8 and 9 are outer. If a name is not
        // found, the slot stays null and CustomTexture then fails on it.
        MeshRenderer m_RendererMatObject = m_RingObject.mat.GetComponent<MeshRenderer>();
        ringMaterials[0] = FindMaterial( m_RendererMatObject.materials, "Mat_West_In (Instance)");
        ringMaterials[1] = FindMaterial( m_RendererMatObject.materials, "Mat_East_In (Instance)");
        ringMaterials[2] = FindMaterial( m_RendererMatObject.materials, "Mat_West_Down (Instance)");
        ringMaterials[3] = FindMaterial( m_RendererMatObject.materials, "Mat_East_Down (Instance)");
        ringMaterials[8] = FindMaterial( m_RendererMatObject.materials, "Mat_West_Out (Instance)");
        ringMaterials[9] = FindMaterial( m_RendererMatObject.materials, "Mat_East_Out (Instance)");

        // Slots 4 to 7 take the first material of each post. Slots 10 to 13 of the 14-entry array
        // are never filled here.
        MeshRenderer m_RendererPoleObject = m_RingObject.pole[0].GetComponent<MeshRenderer>();
        ringMaterials[4] = m_RendererPoleObject.materials[0];
        m_RendererPoleObject = m_RingObject.pole[1].GetComponent<MeshRenderer>();
        ringMaterials[5] = m_RendererPoleObject.materials[0];
        m_RendererPoleObject = m_RingObject.pole[2].GetComponent<MeshRenderer>();
        ringMaterials[6] = m_RendererPoleObject.materials[0];
        m_RendererPoleObject = m_RingObject.pole[3].GetComponent<MeshRenderer>();
        ringMaterials[7] = m_RendererPoleObject.materials[0];

        // Clears all custom decal names, so a fresh record starts without decals until
        // Set_DecalTexture is called.
        m_RingData.customTexFileName[(int)RingCustomTex.Mat] = string.Empty;
        m_RingData.customTexFileName[(int)RingCustomTex.MatSide_L] = string.Empty;
        m_RingData.customTexFileName[(int)RingCustomTex.MatSide_R] = string.Empty;
        m_RingData.customTexFileName[(int)RingCustomTex.CornerMat] = string.Empty;
        m_RingData.customTexFileName[(int)RingCustomTex.Pillar] = string.Empty; 
    }

    // ロゴデータのの保存
    public void Set_DecalTexture(string fname, RingCustomTex type) 
    {       
        m_RingData.customTexFileName[(int)type] = fname;
    }

    /// <summary>
    /// Linear search for an exact, case-sensitive name match that returns the first hit, or null
    /// when nothing matches. Callers pass instance names ending in " (Instance)", which Unity gives
    /// to materials obtained through Renderer.materials.
    /// </summary>
    public static Material FindMaterial(Material[] mlist, string name)
    {
        for (int i = 0; i < mlist.Length; i++)
        {
            if (mlist[i].name.Equals(name))
            {
                return mlist[i];
            }
        }
        return null;;
    }

    /// <summary>
    /// File names come from ring_data, but the textures go onto this ring's own cached materials
    /// and children. For each decal group, the folder path is joined with the stored name. If
    /// CReadPngFile.CheckFile rejects it, an empty 0x0 texture is used in its place, so the decal
    /// is cleared rather than left showing an old image.
    /// </summary>
    public void CustomTexture( RingData ring_data )
    {

        Texture2D my_tex;
        string path;
        string fname;

        // メインマット
        path = PaintTool.Pnt_PaintToolConst.GetExternalImagePath_Mat();
        // A single main-mat texture is shared by the inner and outer material on both the West and
        // East sides.
        fname = path + ring_data.customTexFileName[(int)RingCustomTex.Mat];
        if( CReadPngFile.CheckFile(fname) ) {
            my_tex = Load_RingTexture( fname );
        } else {
            my_tex = new Texture2D( 0, 0 ); 
        }
        ringMaterials[(int)MatIndex.West_In].SetTexture( "_DecalTex", my_tex);
        ringMaterials[(int)MatIndex.East_In].SetTexture( "_DecalTex", my_tex);
        ringMaterials[(int)MatIndex.West_Out].SetTexture( "_DecalTex", my_tex);
        ringMaterials[(int)MatIndex.East_Out].SetTexture( "_DecalTex", my_tex);

        // ダウン側マット
        path = PaintTool.Pnt_PaintToolConst.GetExternalImagePath_Apron();
        // The two apron sides load separately: MatSide_L goes to West_Down and MatSide_R goes to
        // East_Down.
        fname = path + ring_data.customTexFileName[(int)RingCustomTex.MatSide_L];
        if( CReadPngFile.CheckFile(fname) ){
            my_tex = Load_RingTexture( fname );
        } else {
            my_tex = new Texture2D( 0, 0 ); 
        }
        ringMaterials[(int)MatIndex.West_Down].SetTexture( "_DecalTex", my_tex);
        fname = path + ring_data.customTexFileName[(int)RingCustomTex.MatSide_R];
        if( CReadPngFile.CheckFile(fname) ) {
            my_tex = Load_RingTexture( fname );
        } else {
            my_tex = new Texture2D( 0, 0 );
            
        }   
        ringMaterials[(int)MatIndex.East_Down].SetTexture( "_DecalTex", my_tex);

        // ポスト
        path = PaintTool.Pnt_PaintToolConst.GetExternalImagePath_Post();
        // A single post texture is applied to all four posts.
        fname = path + ring_data.customTexFileName[(int)RingCustomTex.Pillar];
        if( CReadPngFile.CheckFile(fname) ) {
            my_tex = Load_RingTexture( fname );
        } else {
            my_tex = new Texture2D( 0, 0 );
        }     
        ringMaterials[(int)MatIndex.PostWest].SetTexture(  "_DecalTex", my_tex);
        ringMaterials[(int)MatIndex.PostNorth].SetTexture( "_DecalTex", my_tex);
        ringMaterials[(int)MatIndex.PostSouth].SetTexture( "_DecalTex", my_tex);
        ringMaterials[(int)MatIndex.PostEast].SetTexture(  "_DecalTex", my_tex);

        // コーナーマット
        path = PaintTool.Pnt_PaintToolConst.GetExternalImagePath_Cornermat();
        fname = path + ring_data.customTexFileName[(int)RingCustomTex.CornerMat];
        if( CReadPngFile.CheckFile(fname) ) {
            my_tex = Load_RingTexture( fname );
        } else {
            my_tex = new Texture2D( 0, 0 );
        }     
       
        // Every corner-mat child in all three variants A, B and C is textured, including hidden
        // ones, so switching cornerMat later needs no reload.
        string[] obj_name = new string[] {
            "TurnBuckle_ALL/TurnBuckle_A/TurnBuckle_East_A",
            "TurnBuckle_ALL/TurnBuckle_A/TurnBuckle_North_A",
            "TurnBuckle_ALL/TurnBuckle_A/TurnBuckle_South_A",
            "TurnBuckle_ALL/TurnBuckle_A/TurnBuckle_West_A",
            "TurnBuckle_ALL/TurnBuckle_B/TurnBuckle_East_B",
            "TurnBuckle_ALL/TurnBuckle_B/TurnBuckle_North_B",
            "TurnBuckle_ALL/TurnBuckle_B/TurnBuckle_South_B",
            "TurnBuckle_ALL/TurnBuckle_B/TurnBuckle_West_B",
            "TurnBuckle_ALL/TurnBuckle_C/TurnBuckle_East_C",
            "TurnBuckle_ALL/TurnBuckle_C/TurnBuckle_North_C",
            "TurnBuckle_ALL/TurnBuckle_C/TurnBuckle_South_C",
            "TurnBuckle_ALL/TurnBuckle_C/TurnBuckle_West_C"
        };

        string[] mat_name = new string[] {
            "TurnBuckle_East (Instance)",
            "TurnBuckle_North (Instance)",
            "TurnBuckle_South (Instance)",
            "TurnBuckle_West (Instance)",
        };

        // li%4 pairs each child with its side's material name, because the names repeat East,
        // North, South, West for each variant. For example, li=5 is TurnBuckle_North_B with
        // "TurnBuckle_North (Instance)". A missing child or material throws here.
        for( int li = 0; li < 12; li++ ){
            GameObject cornerMatObj = gameObject.transform.Find(obj_name[li]).gameObject;
            MeshRenderer m_rendererObject = cornerMatObj.GetComponent<MeshRenderer>();
            Material mat = FindMaterial( m_rendererObject.materials, mat_name[li%4] );
            mat.SetTexture( "_DecalTex", my_tex);
        }

    }

    //-------------------------------------------------------
    // リングマットテクスチャ読み込み
    private Texture2D Load_RingTexture(string fname)
    {
        Texture2D texture = CReadPngFile.ReadPng( fname );
        return texture; 
    }

    public string CustomTextureName(RingCustomTex type )
    {
        return m_RingData.customTexFileName[(int)type];
    }

    /// <summary>
    /// Awake already does all of the setup, so nothing further is needed here.
    /// </summary>
    void Start () {        

    }

    void Update () {

        // The Unity object test skips a bundle whose GameObject has been destroyed, so the other
        // ropes keep updating.
        for( int li = 0; li < 4; li++){

            RopeBundle rope = ropeObj[li];
            if( ! rope ){
                continue;
            }
            rope.UpdateRope();
        }
    }

    /// <summary>
    /// Groups the child objects found in Awake: the single mat, the three corner-mat variants, and
    /// the four posts in West, North, South, East order.
    /// </summary>
    class RingObject
    {

        public GameObject mat;
        public GameObject[] cornerMat = new GameObject[3];
        public GameObject[] pole = new GameObject[4];
    }

    /// <summary>
    /// Cached materials that CustomTexture indexes by MatIndex and that Awake fills.
    /// </summary>
    Material[] ringMaterials = new Material[14];
    RingObject m_RingObject = new RingObject();
    
    //-------------------------------------------------------
    public void Refresh(bool tex_update = false)
    {
        Material[] materials;
        MeshRenderer m_RendererMatObject;

        // The enum value is used directly as an index, so only 0, 1 or 2 are valid; any other
        // value throws. Hiding all three variants first leaves exactly one active.
        int corner_mat = (int) cornerMat;
        m_RingObject.cornerMat[0].SetActive(false);
        m_RingObject.cornerMat[1].SetActive(false);
        m_RingObject.cornerMat[2].SetActive(false);
        m_RingObject.cornerMat[corner_mat].SetActive(true);

        // Builds the child name from the variant letter. For example, corner_mat=1 gives "B", so
        // the lookup is "TurnBuckle_West_B".
        string[] temp_name = new string[3]{ "A", "B", "C" };
        string name = temp_name[corner_mat];

        m_RendererMatObject = m_RingObject.cornerMat[corner_mat].transform.Find("TurnBuckle_West_" + name).GetComponent<MeshRenderer>();
        materials = m_RendererMatObject.materials;
        // Each material array is read, one material is found by name prefix, recoloured, and the
        // array is assigned back. First() throws if no material has that prefix.
        materials.Where(m => m.name.StartsWith("TurnBuckle_West")).First().color = cornerColor[(int)CornerColor0.West];
        m_RendererMatObject.materials = materials;
        
        m_RendererMatObject = m_RingObject.cornerMat[corner_mat].transform.Find("TurnBuckle_North_" + name).GetComponent<MeshRenderer>();
        materials = m_RendererMatObject.materials;
        materials.Where(m => m.name.StartsWith("TurnBuckle_North")).First().color = cornerColor[(int)CornerColor0.North];
        m_RendererMatObject.materials = materials;
        
        m_RendererMatObject = m_RingObject.cornerMat[corner_mat].transform.Find("TurnBuckle_South_" + name).GetComponent<MeshRenderer>();
        materials = m_RendererMatObject.materials;
        materials.Where(m => m.name.StartsWith("TurnBuckle_South")).First().color = cornerColor[(int)CornerColor0.South];
        m_RendererMatObject.materials = materials;

        m_RendererMatObject = m_RingObject.cornerMat[corner_mat].transform.Find("TurnBuckle_East_" + name).GetComponent<MeshRenderer>();
        materials = m_RendererMatObject.materials;
        materials.Where(m => m.name.StartsWith("TurnBuckle_East")).First().color = cornerColor[(int)CornerColor0.East];
        m_RendererMatObject.materials = materials;
        
        m_RendererMatObject = m_RingObject.pole[0].GetComponent<MeshRenderer>();
        materials = m_RendererMatObject.materials;
        materials.Where(m => m.name.StartsWith("Post_West")).First().color = poleColor[(int)PoleColor0.PostWest];
        m_RendererMatObject.materials = materials;

        m_RendererMatObject = m_RingObject.pole[1].GetComponent<MeshRenderer>();
        materials = m_RendererMatObject.materials;
        materials.Where(m => m.name.StartsWith("Post_North")).First().color = poleColor[(int)PoleColor0.PostNorth];
        m_RendererMatObject.materials = materials;
        
        m_RendererMatObject = m_RingObject.pole[2].GetComponent<MeshRenderer>();
        materials = m_RendererMatObject.materials;
        materials.Where(m => m.name.StartsWith("Post_South")).First().color = poleColor[(int)PoleColor0.PostSouth];
        m_RendererMatObject.materials = materials;
        
        m_RendererMatObject = m_RingObject.pole[3].GetComponent<MeshRenderer>();
        materials = m_RendererMatObject.materials;
        materials.Where(m => m.name.StartsWith("Post_East")).First().color = poleColor[(int)PoleColor0.PostEast];
        m_RendererMatObject.materials = materials;
                
        // Every rope bundle gets the same inner, middle and outer colours.
        for( int i = 0; i < ropeObj.Length; i++ )
        {
            ropeObj[i].SetColor(ropeColor[(int)RopeColor.Inner],ropeColor[(int)RopeColor.Middle],ropeColor[(int)RopeColor.Outer]);
        }
        
        m_RendererMatObject = m_RingObject.mat.GetComponent<MeshRenderer>();
        materials = m_RendererMatObject.materials;

        // MonoTone uses Color0 everywhere. Edge uses Color0 for inner and Color1 for outer.
        // TwoTone uses Color0 for West and Color1 for East. Any other pattern leaves these four
        // colours as they were.
        switch (ringMat)
        {
        case MatColorPattern.MonoTone :
            #region
            materials.Where(m => m.name.StartsWith("Mat_West_In")).First().color   = matColor[(int)MatColor.Color0];
            materials.Where(m => m.name.StartsWith("Mat_West_Out")).First().color  = matColor[(int)MatColor.Color0];
            materials.Where(m => m.name.StartsWith("Mat_East_In")).First().color   = matColor[(int)MatColor.Color0];
            materials.Where(m => m.name.StartsWith("Mat_East_Out")).First().color  = matColor[(int)MatColor.Color0];
            m_RendererMatObject.materials = materials;
            break;
            #endregion 

        case MatColorPattern.Edge :
            #region
            materials.Where(m => m.name.StartsWith("Mat_West_In")).First().color   = matColor[(int)MatColor.Color0];
            materials.Where(m => m.name.StartsWith("Mat_West_Out")).First().color  = matColor[(int)MatColor.Color1];
            materials.Where(m => m.name.StartsWith("Mat_East_In")).First().color   = matColor[(int)MatColor.Color0];
            materials.Where(m => m.name.StartsWith("Mat_East_Out")).First().color  = matColor[(int)MatColor.Color1];
            m_RendererMatObject.materials = materials;
            break;
            #endregion

        case MatColorPattern.TwoTone :
            #region
            materials.Where(m => m.name.StartsWith("Mat_West_In")).First().color   = matColor[(int)MatColor.Color0];
            materials.Where(m => m.name.StartsWith("Mat_West_Out")).First().color  = matColor[(int)MatColor.Color0];
            materials.Where(m => m.name.StartsWith("Mat_East_In")).First().color   = matColor[(int)MatColor.Color1];
            materials.Where(m => m.name.StartsWith("Mat_East_Out")).First().color  = matColor[(int)MatColor.Color1];
            m_RendererMatObject.materials = materials;
            break;
            #endregion
        }

        // The curtains are coloured for every pattern, and the array is then assigned back again
        // so that their change takes effect.
        materials.Where(m => m.name.StartsWith("Mat_West_Down")).First().color = curtainColor[(int)MatCurtainColor.West];
        materials.Where(m => m.name.StartsWith("Mat_East_Down")).First().color = curtainColor[(int)MatCurtainColor.East];

        m_RendererMatObject.materials = materials;

        if (tex_update)
        {
            CustomTexture( ringData );
        }

    }


}
