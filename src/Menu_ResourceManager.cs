/*
 * Sets up shared menu resources on wake: an Ngui_Lib added to "Scene_Manager" and exposed through
 * Get_Ngui, plus a fade canvas and the organization and group data managers when absent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu_ResourceManager : MonoBehaviour
{
	static Ngui_Lib	ngui = null;

	public static Ngui_Lib Get_Ngui()
	{
		return ngui;
	}

	void Awake()
	{
        GameObject obj_script = GameObject.Find("Scene_Manager");
        if(obj_script != null)
        {
            ngui = obj_script.AddComponent<Ngui_Lib>();
            ngui.init("Interface/Common/Menu_Common");
        }

        // Unity names instantiated objects with a "(Clone)" suffix, so this avoids a second fade
        // canvas.
        if (GameObject.Find("Canvas_Fade(Clone)") == null)
        {
            GameObject.Instantiate((GameObject)Resources.Load("Interface/Prefab/Canvas_Fade"));
        }

        if (OrganizationDataManager.inst == null)
        {
            gameObject.AddComponent<OrganizationDataManager>();
        }

        if (GroupDataManager.inst == null)
        {
            gameObject.AddComponent<GroupDataManager>();
        }
    }
}
