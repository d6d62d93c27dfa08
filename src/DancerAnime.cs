/*
 * Plays TexArray on this renderer with its own hold time per image, and on disable resets a shared
 * material to the first image.
 */
using UnityEngine;

/// <summary>
/// アニメーションするスクリプト
/// </summary>
public class DancerAnime : MonoBehaviour {

	private int TexNum;
	private float dTime;
	public bool OriginalMaterial;										// 元のマテリアル

	[SerializeField]
	public Texture[] TexArray = new Texture[8];							// アニメーションさせるImageの配列
	[SerializeField]
	public float[] FloatArry = new float[8];							// テクスチャ用フレームレート

	// Update is called once per frame
	void Update () {
		this.dTime += Time.deltaTime;
		// FloatArry[TexNum] is how long to wait before showing TexArray[TexNum]. It shares the
		// index, so it needs at least as many entries as TexArray.
		if( FloatArry[ TexNum ] < this.dTime ) {
			if( OriginalMaterial == true ) {
				GetComponent< Renderer >( ).sharedMaterial.mainTexture = TexArray[ this.TexNum ];		// テクスチャを配列から取得して切り替える。
			} else {
				GetComponent< Renderer >( ).material.mainTexture = TexArray[ this.TexNum ];			// テクスチャを配列から取得して切り替える。
			}
			this.dTime = 0;
			
			this.TexNum ++;
			if( this.TexArray.Length <= this.TexNum ) {
				this.TexNum = 0;
			}
		}
	}
	
	void OnDisable( ) {
		if( OriginalMaterial == true ) {
			// Shared-material changes persist beyond this object, so the first image is put back.
			GetComponent< Renderer >( ).sharedMaterial.mainTexture = TexArray[ 0 ];
		}
	}
}
