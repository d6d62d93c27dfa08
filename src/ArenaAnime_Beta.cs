/*
 * Cycles a renderer's main texture through TexArray, switching once more than changeFrameSecond
 * seconds have built up. Start picks the material and remembers its texture, SetPause stops the
 * clock, and OnDisable puts the remembered texture back on a shared material.
 */
using UnityEngine;

/// <summary>
/// アニメーションするスクリプト
/// </summary>
/// 
public class ArenaAnime_Beta : MonoBehaviour {

	private int TexNum;
	private float dTime;
	public bool OriginalMaterial;										// 元のマテリアル
	public float changeFrameSecond;										// 何秒毎に画像を変えるか

	private Material AnimMaterial;
	private Texture DefaultTexture;
	private bool Pause = false;

	[SerializeField]
	public Texture[] TexArray = new Texture[8];							// アニメーションさせるImageの配列

	// Use this for initialization
	void Start () {
		// アニメーションさせるマテリアルの設定
		if( OriginalMaterial == true ) {
			// The shared material is the asset itself, so the swaps reach every renderer using it
			// and outlast this object, which is why OnDisable restores it.
			AnimMaterial = GetComponent< Renderer >( ).sharedMaterial;
		} else {
			AnimMaterial = GetComponent< Renderer >( ).material;
		}

		// マテリアルが無い場合は配列の１番目を適用
		if( AnimMaterial != null ) {
			DefaultTexture = AnimMaterial.mainTexture;
		} else {
			DefaultTexture = TexArray[ 0 ];
		}
	}
	
	// Update is called once per frame
	void Update () {
		if( Pause == false ) {
			this.dTime += Time.deltaTime;
			// With changeFrameSecond 0.25 and 0.1 per frame, the third frame (0.3) switches. The
			// first switch shows TexArray[0].
			if( this.changeFrameSecond < this.dTime ) {
				if( AnimMaterial != null ) {
					AnimMaterial.mainTexture = TexArray[ this.TexNum ];		// テクスチャを配列から取得して切り替える。
				}
				// Resetting to zero drops the leftover time, so intervals run slightly long.
				this.dTime = 0;

				this.TexNum ++;
				if( this.TexArray.Length <= this.TexNum ) {
					this.TexNum = 0;
				}
			}
		}
	}

	void OnDisable( ) {
		if( OriginalMaterial == true && AnimMaterial != null ) {
			AnimMaterial.mainTexture = DefaultTexture;
		}
	}

	public void SetPause( bool pause ) {
		Pause = pause;
	}
}
