/*
 * Shows one form from FormDataMan using a preset costume, inside four rope bundles, and lets the
 * arrow keys step through form indices. Start builds the ropes and the FormRenderer before the
 * first form is set. Update applies any index change, updates each rope and turns the renderer's
 * parent to match the main camera's rotation.
 */
using UnityEngine;

public class DispFormSample : MonoBehaviour {

	/// <summary>
	/// Current form index; it starts at 670 and never goes below 0.
	/// </summary>
	private	int	formIdx;

	private FormRenderer formRen;

    public GameObject prefab_RopeBundle;
    private RopeBundle[] ropeObj = new RopeBundle[4];

    void Start()
    {
        InitRope();

        GameObject objD = GameObject.Find("DispFormObj");
        // The renderer draws onto the scene object named "DispFormObj".
        formRen = new FormRenderer(null, objD);

        CostumeData cData = PresetWrestlerDataMan.inst.GetPresetCostumeData(WrestlerID.BlanFleming, 0);
        formRen.InitTexture(cData, null);
        formRen.InitSprite(false);

        //form
        formIdx = 670;
        FormData frmData = FormDataMan.inst.GetFormData(formIdx);

        formRen.playerLayerLocation = LayerEnum.BackRope;
        formRen.ringPri = SpecialPriProcessEnum.Type3;

        // If no form exists at the index, nothing is shown until a key picks one that does exist.
        if (frmData != null)
        {
            formRen.SetForm(frmData);
        }
    }

    /// <summary>
    /// Creates four rope bundles and places each at a ring corner. Each is turned about the y axis
    /// by plus or minus 45 or 135 degrees.
    /// </summary>
    private void InitRope()
    {
        //ロープ
        for (int i = 0; i < 4; i++)
        {
            GameObject objRopeBundle = (GameObject)Instantiate(prefab_RopeBundle);

            ropeObj[i] = objRopeBundle.GetComponent<RopeBundle>();
            ropeObj[i].Init();
        }

        Vector3 vecAxis = new Vector3(0, 1, 0);
        ropeObj[0].gameObject.transform.rotation = Quaternion.AngleAxis(135.0f, vecAxis);
        ropeObj[1].gameObject.transform.rotation = Quaternion.AngleAxis(-135.0f, vecAxis);
        ropeObj[2].gameObject.transform.rotation = Quaternion.AngleAxis(45.0f, vecAxis);
        ropeObj[3].gameObject.transform.rotation = Quaternion.AngleAxis(-45.0f, vecAxis);


        float reso = 2.2f;
        float height = 0.36f;

        // Corners are at plus or minus 2.2 in x and z. The two with positive z use the BackRope
        // layer, and the two with negative z use FrontRope.
        ropeObj[0].gameObject.transform.position = new Vector3(-reso, height, reso);
        ropeObj[1].gameObject.transform.position = new Vector3(reso, height, reso);
        ropeObj[2].gameObject.transform.position = new Vector3(-reso, height, -reso);
        ropeObj[3].gameObject.transform.position = new Vector3(reso, height, -reso);

        ropeObj[0].SetLayer("BackRope");
        ropeObj[1].SetLayer("BackRope");
        ropeObj[2].SetLayer("FrontRope");
        ropeObj[3].SetLayer("FrontRope");
    }
	
    void Update()
    {
        // Keys add up within one frame. For example, Right with Up gives +101, and Left with Down
        // gives -101.
        bool chg = false;
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            chg = true;
            formIdx--;
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            chg = true;
            formIdx -= 100;
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            chg = true;
            formIdx++;
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            chg = true;
            formIdx+=100;
        }

        // Only the lower end is clamped. An index with no form leaves the last form showing.
        if (formIdx < 0)
        {
            formIdx = 0;
        }

        if (chg)
        {
            FormData frmData = FormDataMan.inst.GetFormData(formIdx);

            if (frmData != null)
            {
                formRen.SetForm(frmData);   

            }
        }

        for (int i = 0; i < 4; i++)
        {
            RopeBundle rBun = ropeObj[i];
            // Ropes whose objects have been destroyed are skipped.
            if (!rBun)
            {
                continue;
            }
            rBun.UpdateRope();
        }

        // The parent copies the camera's rotation, so the form always faces the view.
        formRen.parentObj.transform.rotation = Camera.main.transform.rotation;
	}
}
