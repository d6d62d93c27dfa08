/*
 * Drives a settings panel for a viewer scene. Each numeric click handler reads one value from the
 * shared static context.config, steps it by 1, 10 or 100 (up on left click, down on right click),
 * then clamps or wraps it, stores it back and redraws its digit labels; some handlers also push
 * the change into the scene. Start must run before any handler, because it sets the static inst
 * and context, finds every label under BG/ConfigView by path, draws the initial values and records
 * thirteen base camera view sizes that zoom later scales. Scene changes go to the objects held by
 * Ring.inst, to the preview and grid transforms, and to Wmt_Preview, Wmt_GridLine and
 * Wmt_DispRingCamera. SetConfig reapplies the whole stored configuration to the labels and the
 * scene in one call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// ViewerConfig
/// </summary>
public class Wmt_ConfigWindowSetting : MonoBehaviour
{
	/// <summary>
	/// Shown and hidden together with blocker, using context.active.
	/// </summary>
	[SerializeField] GameObject ConfigWindowBG;
	/// <summary>
	/// Shown alongside the window; clicking it closes the window through OnBlockerClicked.
	/// </summary>
	[SerializeField] GameObject blocker;
	[SerializeField] Wmt_GridLine mGridLine;
	[SerializeField] GameObject RingDraw;
	[SerializeField] GameObject mGrid;
	[SerializeField] GameObject mPreview;
	/// <summary>
	/// In the shown code only element 2 is read, as the material for every submesh in WIRE mode, so
	/// the array needs at least three entries.
	/// </summary>
	[SerializeField] Material[] mMate;

	// Ring mesh topology and materials as they were before WIRE mode first changed them.
	MeshTopology[] ringTopology;
	/// <summary>
	/// Both caches are null until the first switch to WIRE, and after that they are never
	/// reassigned. ALL therefore always restores the state from before the first WIRE, no matter
	/// how often WIRE is chosen.
	/// </summary>
	Material[] ringMaterials;

	/// <summary>
	/// Each numeric setting is shown as one Text per decimal place, filled by its Set...Text
	/// method. For example, a value of 7 shows as "0" and "7".
	/// </summary>
	Text NumLoopText10;
	Text NumLoopText1;
	Text FallTimeText10;
	Text FallTimeText1;
	Text RepeatWaitText10;
	Text RepeatWaitText1;

	/// <summary>
	/// The sign is a separate object that is active only for negative values, because the digit
	/// Texts hold absolute values.
	/// </summary>
	GameObject ViewPosHSign;
	Text ViewPosHText100;
	Text ViewPosHText10;
	Text ViewPosHText1;

	GameObject ViewPosVSign;
	Text ViewPosVText100;
	Text ViewPosVText10;
	Text ViewPosVText1;

	GameObject RingPosXSign;
	Text RingPosXText100;
	Text RingPosXText10;
	Text RingPosXText1;

	GameObject RingPosYSign;
	Text RingPosYText100;
	Text RingPosYText10;
	Text RingPosYText1;

	Text GridText;
	Text GridSizeText10;
	Text GridSizeText1;

	Text ShadowText;

	Text RingText;

	Text ZoomText100;
	Text ZoomText10;
	Text ZoomText1;

	/// <summary>
	/// Base view sizes read once in Start. RefreshZoom always scales from these stored bases, so
	/// zoom changes don't compound on each other.
	/// </summary>
	float[] CameraSize;

	/// <summary>
	/// Static, so other classes can read the current settings through the class. Start replaces it
	/// with a fresh default instance.
	/// </summary>
	public static Wmt_ConfigWindowContext context;

	public static Wmt_ConfigWindowSetting inst;


	// Use this for initialization
	void Start () {
		// Other code reaches this panel through inst, so it is only valid after Start has run.
		inst = this;

		context = new Wmt_ConfigWindowContext();

		// Every path below must exist under this transform; a missing child makes Find return null
		// and the lookup that follows throws.
		string ConfigView = "BG/ConfigView/";
		var mConfigView = this.transform;
		NumLoopText10 = mConfigView.Find(ConfigView + "LoopNum/Num10").GetComponent<Text>();
		NumLoopText1 = mConfigView.Find(ConfigView + "LoopNum/Num1").GetComponent<Text>();

		FallTimeText10 = mConfigView.Find(ConfigView + "FallTime/Num10").GetComponent<Text>();
		FallTimeText1 = mConfigView.Find(ConfigView + "FallTime/Num1").GetComponent<Text>();

		RepeatWaitText10 = mConfigView.Find(ConfigView + "RepeatWait/Num10").GetComponent<Text>();
		RepeatWaitText1 = mConfigView.Find(ConfigView + "RepeatWait/Num1").GetComponent<Text>();


		ViewPosHSign = mConfigView.Find(ConfigView + "ViewPosH/Num/Sign").gameObject;
		ViewPosHText100 = mConfigView.Find(ConfigView + "ViewPosH/Num/Num100").GetComponent<Text>();
		ViewPosHText10 = mConfigView.Find(ConfigView + "ViewPosH/Num/Num10").GetComponent<Text>();
		ViewPosHText1 = mConfigView.Find(ConfigView + "ViewPosH/Num/Num1").GetComponent<Text>();

		ViewPosVSign = mConfigView.Find(ConfigView + "ViewPosV/Num/Sign").gameObject;
		ViewPosVText100 = mConfigView.Find(ConfigView + "ViewPosV/Num/Num100").GetComponent<Text>();
		ViewPosVText10 = mConfigView.Find(ConfigView + "ViewPosV/Num/Num10").GetComponent<Text>();
		ViewPosVText1 = mConfigView.Find(ConfigView + "ViewPosV/Num/Num1").GetComponent<Text>();

		RingPosXSign = mConfigView.Find(ConfigView + "RingPosX/Num/Sign").gameObject;
		RingPosXText100 = mConfigView.Find(ConfigView + "RingPosX/Num/Num100").GetComponent<Text>();
		RingPosXText10 = mConfigView.Find(ConfigView + "RingPosX/Num/Num10").GetComponent<Text>();
		RingPosXText1 = mConfigView.Find(ConfigView + "RingPosX/Num/Num1").GetComponent<Text>();

		RingPosYSign = mConfigView.Find(ConfigView + "RingPosY/Num/Sign").gameObject;
		RingPosYText100 = mConfigView.Find(ConfigView + "RingPosY/Num/Num100").GetComponent<Text>();
		RingPosYText10 = mConfigView.Find(ConfigView + "RingPosY/Num/Num10").GetComponent<Text>();
		RingPosYText1 = mConfigView.Find(ConfigView + "RingPosY/Num/Num1").GetComponent<Text>();

		GridText = mConfigView.Find(ConfigView + "Grid/Draw").GetComponent<Text>();
		GridSizeText10 = mConfigView.Find(ConfigView + "GridSize/Num10").GetComponent<Text>();
		GridSizeText1 = mConfigView.Find(ConfigView + "GridSize/Num1").GetComponent<Text>();

		ShadowText = mConfigView.Find(ConfigView + "Shadow/Draw").GetComponent<Text>();

		ZoomText100 = mConfigView.Find(ConfigView + "Zoom/Num100").GetComponent<Text>();
		ZoomText10 = mConfigView.Find(ConfigView + "Zoom/Num10").GetComponent<Text>();
		ZoomText1 = mConfigView.Find(ConfigView + "Zoom/Num1").GetComponent<Text>();

		// Labels are filled from the default config, but scene objects are not changed here;
		// SetConfig does both.
		SetNumLoopText(context.config.numLoop);
		SetFallTimeText(context.config.fallTime);
		SetRepeatWaitText(context.config.repeatWait);
		SetViewPosHText(context.config.viewPosH);
		SetViewPosVText(context.config.viewPosV);
		SetRingPosXText(context.config.ringPosX);
		SetRingPosYText(context.config.ringPosY);
		SetGridText(context.config.gridOn);
		SetGridSizeText(context.config.gridSize);
		SetShadowText(context.config.shadowOn);
		SetZoomText(context.config.zoom);

		// RingDraw is a serialized object outside the ConfigView lookups, so its Text is taken
		// directly.
		RingText = RingDraw.GetComponent<Text>();
		RingDrawText();

		// Thirteen view indices are queried; RefreshZoom reads the same count, so the two loops
		// must stay in step.
		CameraSize = new float[ 13 ];
		for( int i=0; i<13; i++ ) { 
			CameraSize[ i ] = Wmt_DispRingCamera.GetInst().GetViewSize( i );			
		}
	}

	public void OnConfigClicked()
	{
		// XOR with true flips the flag, so each click opens or closes the window.
		context.active ^= true;
		DrawConfigWindow();
	}

	public void DrawConfigWindow()
	{
		ConfigWindowBG.SetActive(context.active);
		blocker.SetActive(context.active);
	}

	/// <summary>
	/// Closes the window unconditionally, unlike OnConfigClicked, which toggles it.
	/// </summary>
	public void OnBlockerClicked()
	{
		context.active = false;
		ConfigWindowBG.SetActive(context.active);
		blocker.SetActive(context.active);
	}

	public void RingDrawText()
	{
		// The enum value is used as an index, so RingText needs one entry for each RingDraw value.
		RingText.text = Wmt_ConfigWindowDefine.RingText[(int)context.config.ringDraw];
	}

	/// <summary>
	/// Applies context.config.ringDraw to the ring objects. OFF hides both objects; the other modes
	/// show them and change the mesh of Ring.inst.matObj.
	/// </summary>
	public void ChangeRingDrawMode()
	{
		switch(context.config.ringDraw)
		{
			case Wmt_ConfigWindowDefine.RingDraw.OFF:
			{
				Ring.inst.ringObj.SetActive( false );
				Ring.inst.ropeRoot.SetActive( false );
				break;
			}
			case Wmt_ConfigWindowDefine.RingDraw.WIRE:
			{
				Ring.inst.ringObj.SetActive( true );
				Ring.inst.ropeRoot.SetActive( true ) ;
				// Assumes the mesh has at least three submeshes, because indices 0 to 2 are read
				// and rewritten.
				MeshFilter meshFilter = Ring.inst.matObj.GetComponent<MeshFilter>();
				MeshRenderer meshRenderer = Ring.inst.matObj.GetComponent<MeshRenderer>();
				
				// The original materials and topologies are saved only the first time, before any
				// submesh is turned into line strips, so they can be put back later.
				if (ringMaterials == null) {
					ringMaterials = meshRenderer.materials;
					ringTopology = new MeshTopology[3];
					for (int i = 0; i < 3; i++) {
						ringTopology[i] = meshFilter.mesh.GetTopology( i );
					}
				}
				Material[] mat = new Material[3];
				for (int i = 0; i < 3; i++) {
					// Keeps each submesh's index list but redraws it as connected lines, which
					// gives the wireframe look.
					meshFilter.mesh.SetIndices( meshFilter.mesh.GetIndices( i ), MeshTopology.LineStrip, i );
					mat[i] = mMate[2];
				}
				// Assigns a new array because Renderer.materials returns a copy; changing elements
				// of that copy would not affect the renderer.
				meshRenderer.materials = mat;		
				break;
			}
			// ALL re-enables the objects and restores the mesh topology and materials that WIRE
			// replaced.
			case Wmt_ConfigWindowDefine.RingDraw.ALL:
			{
				Ring.inst.ringObj.SetActive( true );
				Ring.inst.ropeRoot.SetActive( true ) ;
				// If WIRE was never selected, the mesh was never changed, so there is nothing to
				// restore.
				if (ringMaterials != null) {
					MeshFilter meshFilter = Ring.inst.matObj.GetComponent<MeshFilter>();
					for (int i = 0; i < 3; i++) {
						meshFilter.mesh.SetIndices( meshFilter.mesh.GetIndices( i ), ringTopology[i], i );
					}
					Ring.inst.matObj.GetComponent<MeshRenderer>().materials = ringMaterials;
				}
				break;
			}
		}
	}

	/// <summary>
	/// Must be wired to a pointer event, because the cast result is used without a check. Any other
	/// mouse button leaves the value unchanged, but it is still clamped and redrawn.
	/// </summary>
	public void OnClickLoop( BaseEventData eventData )
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int numLoop = context.config.numLoop;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			numLoop++;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			numLoop--;
		}
		// Kept between 1 and 10, so 10 plus a left click stays 10 and 1 plus a right click stays
		// 1.
		context.config.numLoop = Mathf.Clamp(numLoop,1,10);
		SetNumLoopText( context.config.numLoop );
	}

	private void SetNumLoopText( int numLoop )
	{
		// Integer division and remainder split the value into tens and ones, so 10 gives "1" and
		// "0".
		NumLoopText10.text  = (numLoop/10).ToString();
		NumLoopText1.text   = (numLoop%10).ToString();
	}

	public void OnClickFallTime10( BaseEventData eventData )
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int fallTime = context.config.fallTime;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			fallTime += 10;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			fallTime -= 10;
		}
		// The step saturates at the ends instead of wrapping: 95 + 10 gives 105, which clamps to
		// 99; 5 − 10 gives −5, which clamps to 0.
		context.config.fallTime = Mathf.Clamp(fallTime,0,99);
		SetFallTimeText( context.config.fallTime );
	}

	public void OnClickFallTime1( BaseEventData eventData )
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int fallTime = context.config.fallTime;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			fallTime++;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			fallTime--;
		}
		// The same 0 to 99 range as the tens handler, so both digit buttons share one limit.
		context.config.fallTime = Mathf.Clamp(fallTime,0,99);
		SetFallTimeText( context.config.fallTime );
	}

	

	private void SetFallTimeText( int fallTime )
	{
		FallTimeText10.text = (fallTime/10).ToString();
		FallTimeText1.text  = (fallTime%10).ToString();
	}

	public void OnClickRepeatWait10( BaseEventData eventData )
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int repeatWait = context.config.repeatWait;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			repeatWait += 10;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			repeatWait -= 10;
		}
		// Saturates like fallTime: a tens step from 93 gives 99, not 3.
		context.config.repeatWait = Mathf.Clamp(repeatWait,0,99);
		SetRepeatWaitText( context.config.repeatWait );
	}

	public void OnClickRepeatWait1( BaseEventData eventData )
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int repeatWait = context.config.repeatWait;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			repeatWait++;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			repeatWait--;
		}
		context.config.repeatWait = Mathf.Clamp(repeatWait,0,99);
		SetRepeatWaitText( context.config.repeatWait );
	}

	

	private void SetRepeatWaitText( int repeatWait )
	{
		RepeatWaitText10.text  = (repeatWait/10).ToString();
		RepeatWaitText1.text   = (repeatWait%10).ToString();
	}

	/// <summary>
	/// Horizontal view offset in hundredths. After clamping, the label and the scene positions are
	/// both updated.
	/// </summary>
	public void OnClickViewPosH100( BaseEventData eventData ) 
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int viewPosH = context.config.viewPosH;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			viewPosH += 100;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			viewPosH -= 100;
		}
		// Kept to three digits so it fits the three digit labels: 950 + 100 gives 1050, which
		// clamps to 999.
		context.config.viewPosH = Mathf.Clamp(viewPosH, -999, 999);
		SetViewPosHText( context.config.viewPosH );
		SetViewPosH();
	}

	public void OnClickViewPosH10( BaseEventData eventData ) 
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int viewPosH = context.config.viewPosH;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			viewPosH += 10;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			viewPosH -= 10;
		}
		context.config.viewPosH = Mathf.Clamp(viewPosH, -999, 999);
		SetViewPosHText( context.config.viewPosH );
		SetViewPosH();
	}

	public void OnClickViewPosH1( BaseEventData eventData ) 
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int viewPosH = context.config.viewPosH;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			viewPosH ++;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			viewPosH --;
		}
		context.config.viewPosH = Mathf.Clamp(viewPosH, -999, 999);
		SetViewPosHText( context.config.viewPosH );
		SetViewPosH();
	}

	/// <summary>
	/// Works on absolute digits with C# truncating division. Example for −123: −123/100 = −1, shown
	/// as 1; −123%100 = −23, and −23/10 = −2, shown as 2; −23%10 = −3, shown as 3. The Sign object
	/// then shows the minus.
	/// </summary>
	private void SetViewPosHText( int viewPosH )
	{
		// Reads the stored config instead of the parameter; every shown caller passes that same
		// stored value.
		ViewPosHSign.SetActive( context.config.viewPosH < 0 );
		ViewPosHText100.text =  Mathf.Abs(viewPosH/100).ToString();
		ViewPosHText10.text =   Mathf.Abs(viewPosH%100/10).ToString();
		ViewPosHText1.text  =   Mathf.Abs(viewPosH%100%10).ToString();
	}

	private void RefreshViewPosH( int viewPosH )
	{
		var camera  = Camera.main.gameObject.transform;
		Vector3 vec = new Vector3(-viewPosH/100f, camera.position.y, camera.position.z);
		camera.position = vec;
	}

	/// <summary>
	/// Converts hundredths to units (125 becomes 1.25) and writes that value to the local y of the
	/// preview, ring, grid and rope. The other axes stay as they are.
	/// </summary>
	private void SetViewPosH()
	{
		Vector3 vec = Vector3.zero;
		vec = mPreview.transform.localPosition;
		vec.y = context.config.viewPosH/100f;
		mPreview.transform.localPosition = vec;

		vec = Ring.inst.ringObj.transform.localPosition;
		vec.y = context.config.viewPosH/100f;
		Ring.inst.ringObj.transform.localPosition = vec;

		vec = mGrid.transform.localPosition;
		vec.y = context.config.viewPosH/100f;
		mGrid.transform.localPosition = vec;

		vec = Ring.inst.ropeRoot.transform.localPosition;
		vec.y = context.config.viewPosH/100f;
		Ring.inst.ropeRoot.transform.localPosition = vec;
	}

	public void OnClickViewPosV100( BaseEventData eventData ) 
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int viewPosV = context.config.viewPosV;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			viewPosV += 100;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			viewPosV -= 100;
		}
		context.config.viewPosV = Mathf.Clamp(viewPosV, -999, 999);
		SetViewPosVText( context.config.viewPosV );
		SetViewPosV();
	}

	public void OnClickViewPosV10( BaseEventData eventData ) 
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int viewPosV = context.config.viewPosV;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			viewPosV += 10;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			viewPosV -= 10;
		}
		context.config.viewPosV = Mathf.Clamp(viewPosV, -999, 999);
		SetViewPosVText( context.config.viewPosV );
		SetViewPosV();
	}

	public void OnClickViewPosV1( BaseEventData eventData ) 
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int viewPosV = context.config.viewPosV;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			viewPosV ++;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			viewPosV --;
		}
		context.config.viewPosV = Mathf.Clamp(viewPosV, -999, 999);
		SetViewPosVText( context.config.viewPosV );
		SetViewPosV();
	}

	private void SetViewPosVText( int viewPosV )
	{
		// Same digit split as the horizontal label; see SetViewPosHText for a worked negative
		// value.
		ViewPosVSign.SetActive( context.config.viewPosV < 0 );
		ViewPosVText100.text =  Mathf.Abs(viewPosV/100).ToString();
		ViewPosVText10.text =   Mathf.Abs(viewPosV%100/10).ToString();
		ViewPosVText1.text  =   Mathf.Abs(viewPosV%100%10).ToString();
	}

	private void RefreshViewPosV( int viewPosV )
	{
		var camera = Camera.main.gameObject.transform;
		Vector3 vec = new Vector3(camera.position.x, viewPosV/100f, camera.position.z);
		camera.position = vec;
	}

	/// <summary>
	/// Writes viewPosV/100 to the local x of the same four objects that SetViewPosH moves on y.
	/// </summary>
	private void SetViewPosV()
	{
		Vector3 vec = Vector3.zero;
		vec = mPreview.transform.localPosition;
		vec.x = context.config.viewPosV/100f;
		mPreview.transform.localPosition = vec;

		vec = Ring.inst.ringObj.transform.localPosition;
		vec.x = context.config.viewPosV/100f;
		Ring.inst.ringObj.transform.localPosition = vec;
		
		vec = mGrid.transform.localPosition;
		vec.x = context.config.viewPosV/100f;
		mGrid.transform.localPosition = vec;

		vec = Ring.inst.ropeRoot.transform.localPosition;
		vec.x = context.config.viewPosV/100f;
		Ring.inst.ropeRoot.transform.localPosition = vec;
	}

	public void OnClickRingPosX100( BaseEventData eventData ) 
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int ringPosX = context.config.ringPosX;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			ringPosX += 100;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			ringPosX -= 100;
		}
		// Same ±999 clamp as the view offsets, which keeps the value within three digits plus a
		// sign.
		context.config.ringPosX = Mathf.Clamp(ringPosX, -999, 999);
		SetRingPosXText( context.config.ringPosX );
		SetRingPosX();
	}

	public void OnClickRingPosX10( BaseEventData eventData ) 
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int ringPosX = context.config.ringPosX;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			ringPosX += 10;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			ringPosX -= 10;
		}
		context.config.ringPosX = Mathf.Clamp(ringPosX, -999, 999);
		SetRingPosXText( context.config.ringPosX );
		SetRingPosX();
	}

	public void OnClickRingPosX1( BaseEventData eventData ) 
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int ringPosX = context.config.ringPosX;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			ringPosX ++;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			ringPosX --;
		}
		context.config.ringPosX = Mathf.Clamp(ringPosX, -999, 999);
		SetRingPosXText( context.config.ringPosX );
		SetRingPosX();
	}	
	private void SetRingPosXText( int ringPosX )
	{
		RingPosXSign.SetActive( context.config.ringPosX < 0 );
		RingPosXText100.text =  Mathf.Abs(ringPosX/100).ToString();
		RingPosXText10.text =   Mathf.Abs(ringPosX%100/10).ToString();
		RingPosXText1.text  =   Mathf.Abs(ringPosX%100%10).ToString();
	}

	/// <summary>
	/// Moves the ring, grid and rope on local x by ringPosX/100. The preview is left untouched,
	/// unlike SetViewPosV.
	/// </summary>
	private void SetRingPosX()
	{
		Vector3 vec = Vector3.zero;
		vec = Ring.inst.ringObj.transform.localPosition;
		vec.x = context.config.ringPosX/100f;
		Ring.inst.ringObj.transform.localPosition = vec;

		vec = mGrid.transform.localPosition;
		vec.x = context.config.ringPosX/100f;
		mGrid.transform.localPosition = vec;
		
		vec = Ring.inst.ropeRoot.transform.localPosition;
		vec.x = context.config.ringPosX/100f;
		Ring.inst.ropeRoot.transform.localPosition = vec;
	}

	public void OnClickRingPosY100( BaseEventData eventData ) 
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int ringPosY = context.config.ringPosY;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			ringPosY += 100;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			ringPosY -= 100;
		}
		context.config.ringPosY = Mathf.Clamp(ringPosY, -999, 999);
		SetRingPosYText( context.config.ringPosY );
		SetRingPosY();
	}

	public void OnClickRingPosY10( BaseEventData eventData ) 
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int ringPosY = context.config.ringPosY;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			ringPosY += 10;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			ringPosY -= 10;
		}
		context.config.ringPosY = Mathf.Clamp(ringPosY, -999, 999);
		SetRingPosYText( context.config.ringPosY );
		SetRingPosY();
	}

	public void OnClickRingPosY1( BaseEventData eventData ) 
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int ringPosY = context.config.ringPosY;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			ringPosY ++;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			ringPosY --;
		}

		context.config.ringPosY = Mathf.Clamp(ringPosY, -999, 999);
		SetRingPosYText( context.config.ringPosY );
		SetRingPosY();
	}

	private void SetRingPosYText( int ringPosY )
	{
		RingPosYSign.SetActive( context.config.ringPosY < 0 );
		RingPosYText100.text =  Mathf.Abs(ringPosY/100).ToString();
		RingPosYText10.text =   Mathf.Abs(ringPosY%100/10).ToString();
		RingPosYText1.text  =   Mathf.Abs(ringPosY%100%10).ToString();
	}

	/// <summary>
	/// Moves the ring, grid and rope on local y by ringPosY/100; −50 places them at −0.5.
	/// </summary>
	private void SetRingPosY()
	{
		Vector3 vec = Vector3.zero;
		vec = Ring.inst.ringObj.transform.localPosition;
		vec.y = context.config.ringPosY/100f;
		Ring.inst.ringObj.transform.localPosition = vec;

		vec = mGrid.transform.localPosition;
		vec.y = context.config.ringPosY/100f;
		mGrid.transform.localPosition = vec;
		
		vec = Ring.inst.ropeRoot.transform.localPosition;
		vec.y = context.config.ringPosY/100f;
		Ring.inst.ropeRoot.transform.localPosition = vec;
	}

	/// <summary>
	/// Flips the flag, updates the label, then asks the grid line object to apply its visibility.
	/// That call runs after the flag changes so the new value is in place first.
	/// </summary>
	public void OnClickGridDraw( BaseEventData eventData )
	{
		context.config.gridOn ^= true;
		SetGridText( context.config.gridOn );
		mGridLine.SetGridActive();
	}

	/// <summary>
	/// Public way for other code to reapply the stored grid flag to both the label and the grid.
	/// </summary>
	public void SetGridText()
	{
		SetGridText( context.config.gridOn );
		mGridLine.SetGridActive();
	}

	private void SetGridText( bool gridOn )
	{
		GridText.text = gridOn?"ON":"OFF";
	}

	public void OnClickGridSize10( BaseEventData eventData )
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int gridSize = context.config.gridSize;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			gridSize += 10;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			gridSize -= 10;
		}
		// The clamped value goes straight to SetLineSpace, so 0 is passed on as it is.
		context.config.gridSize = Mathf.Clamp(gridSize,0,99);
		SetGridSizeText( context.config.gridSize );
		mGridLine.SetLineSpace( context.config.gridSize );
	}

	public void OnClickGridSize1( BaseEventData eventData ) 
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int gridSize = context.config.gridSize;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			gridSize++;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			gridSize--;
		}
		context.config.gridSize = Mathf.Clamp(gridSize,0,99);
		SetGridSizeText( context.config.gridSize );
		mGridLine.SetLineSpace( context.config.gridSize );
	}

	private void SetGridSizeText( int gridSize )
	{
		GridSizeText10.text =  (gridSize/10).ToString();
		GridSizeText1.text =   (gridSize%10).ToString();
	}

	
	public void OnClickShadowDraw( BaseEventData eventData )
	{
		context.config.shadowOn ^= true;
		SetShadowText( context.config.shadowOn );
		RefreshShadow( context.config.shadowOn );
	}
	private void SetShadowText( bool shadowOn )
	{
		ShadowText.text = shadowOn?"ON":"OFF";
	}
	public void RefreshShadow()
	{
		RefreshShadow( context.config.shadowOn );
	}
	/// <summary>
	/// Goes over four bank slots from the shared bank settings and skips slots marked invalid, so
	/// only valid slots get SetActiveShadow.
	/// </summary>
	private void RefreshShadow( bool shadowOn )
	{
		for( int i=0; i<4; i++ ) {
			var data = Wmt_AnimBankSetting.context.bank;
			if( !data.valid[ i ] ) {
				continue;
			}
			Wmt_Preview.inst.SetActiveShadow( i, shadowOn );
		}
	}

	/// <summary>
	/// Reads the mouse state through Input instead of event data. If neither button went down this
	/// frame, the mode stays the same but is still reapplied.
	/// </summary>
	public void OnClickRingDraw()
	{
		int ringDraw = (int)context.config.ringDraw;

		if( Input.GetMouseButtonDown(0) )
		{
			ringDraw += 1;
		}
		else if( Input.GetMouseButtonDown(1) )
		{	
			ringDraw -= 1;
		}
		// Wraps within 0 to 2: stepping up from 2 gives 0, stepping down from 0 gives 2.
		if (ringDraw >= 3) {
			ringDraw = 0;
		}else if ( ringDraw < 0 ) {
			ringDraw = 2;
		}
		context.config.ringDraw = (Wmt_ConfigWindowDefine.RingDraw)ringDraw;
		// Applies the mode to the mesh before the label updates, so both reflect the new value.
		ChangeRingDrawMode();		
		RingDrawText();	
	}

	public void OnClickZoom100(BaseEventData eventData)
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int zoom = context.config.zoom;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			zoom += 100;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			zoom -= 100;
		}
		// Percentage kept between 25 and 400: 380 + 100 gives 400, and 30 − 10 gives 25.
		context.config.zoom = Mathf.Clamp(zoom, 25, 400);
		SetZoomText( context.config.zoom );
		RefreshZoom( context.config.zoom );
	}

	public void OnClickZoom10(BaseEventData eventData)
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int zoom = context.config.zoom;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			zoom += 10;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			zoom -= 10;
		}
		context.config.zoom = Mathf.Clamp(zoom, 25, 400);
		SetZoomText( context.config.zoom );
		RefreshZoom( context.config.zoom );
	}

	public void OnClickZoom1(BaseEventData eventData)
	{
		PointerEventData pointerData = eventData as PointerEventData;
		int zoom = context.config.zoom;

		if (pointerData.button == PointerEventData.InputButton.Left)
		{
			zoom++;
		}
		else if (pointerData.button == PointerEventData.InputButton.Right)
		{
			zoom--;
		}
		context.config.zoom = Mathf.Clamp(zoom, 25, 400);
		SetZoomText( context.config.zoom );
		RefreshZoom( context.config.zoom );
	}

	private void SetZoomText( int zoom )
	{
		// Three digit split: 25 shows as "0", "2", "5", and 400 shows as "4", "0", "0".
		ZoomText100.text =  (zoom/100).ToString();
		ZoomText10.text =   (zoom%100/10).ToString();
		ZoomText1.text =    (zoom%100%10).ToString();
	}

	private void RefreshZoom( int zoom )
	{
		for( int i=0; i<13; i++ ) { 		
			// The base size is multiplied by 100/zoom, so zoom 200 halves it (a smaller view,
			// which looks larger), and zoom 50 doubles it.
			float r = CameraSize[ i ] * ( 1f / (zoom / 100.0f) ) ;
			Wmt_DispRingCamera.GetInst().SetViewSize( r );
		}
	}

	public void OnClickBankTexture(int bank)
	{
		// The bank index must be valid for bankTexSex. Male becomes Female, and any other value
		// becomes Male.
		Wmt_PreviewSex sex = context.config.bankTexSex[bank];
		if (sex == Wmt_PreviewSex.Male ) {
			sex = Wmt_PreviewSex.Female; 
		}
		else {
			sex = Wmt_PreviewSex.Male; 
		}
		context.config.bankTexSex [bank] = sex;			
	}

	public void OnClickWeponTexture( BaseEventData eventData )
	{
		PointerEventData pointerData = eventData as PointerEventData;

		int wepon = context.config.wepon;
		if( pointerData.button == PointerEventData.InputButton.Left )
		{
			wepon++;
		}
		else if( pointerData.button == PointerEventData.InputButton.Right )
		{
			wepon--;
		}

		// Wraps within 0 to 7: stepping up from 7 gives 0, stepping down from 0 gives 7. Only the
		// stored value changes here; no label is redrawn.
		if( wepon < 0 ) {
			wepon = 7;
		}
		else if( wepon > 7 ) {
			wepon = 0;
		}

		context.config.wepon = wepon;
	}

	public void OnClickPartsMark( )
	{
		bool flg = true;
		// XOR with true flips the flag. This handler and the five like it below only change the
		// stored setting and update no label or scene object.
		context.config.partsMark ^= flg;
	}

	public void OnClickSelectWrestler()
	{
		bool flg = true;
		context.config.selectWrestler ^= flg;
	}

	public void OnClickFlagFram()
	{
		bool flg = true;
		context.config.flagFram ^= flg;
	}

	public void OnClickAtkRang( )
	{
		bool flg = true;
		context.config.atkRang ^= flg;
	}

	public void OnClickSePlay( )
	{
		bool flg = true;
		context.config.sePlay ^= flg;
	}

	public void OnClickRingLine()
	{
		bool flg = true;
		context.config.ringLine ^= flg;
	}

	/// <summary>
	/// Reapplies every stored value to its labels and the scene, for example after context.config
	/// is replaced. Unlike OnClickGridDraw, it redraws only the grid label text, and it ends by
	/// matching window visibility to context.active.
	/// </summary>
	public void SetConfig()
	{
		SetNumLoopText( context.config.numLoop );
		SetFallTimeText( context.config.fallTime );
		SetRepeatWaitText( context.config.repeatWait );
		SetViewPosHText( context.config.viewPosH );
		SetViewPosH();
		SetViewPosVText( context.config.viewPosV );
		SetViewPosV();
		SetRingPosXText( context.config.ringPosX );
		SetRingPosX();
		SetRingPosYText( context.config.ringPosY );
		SetRingPosY();
		SetGridText( context.config.gridOn );
		SetGridSizeText( context.config.gridSize );
		SetShadowText( context.config.shadowOn );
		RefreshShadow( context.config.shadowOn );
		// The mesh mode is applied before its label, the same order OnClickRingDraw uses.
		ChangeRingDrawMode();
		RingDrawText();
		SetZoomText( context.config.zoom );
		RefreshZoom( context.config.zoom );
		DrawConfigWindow();
	}

}
