/*
 * Static mouse helpers for menus: picking the object under the cursor with a ray, stepping a value
 * with the scroll wheel, keeping a registry of return buttons, and dragging scroll bars. All state
 * is static, so every caller shares one camera, one hit object and one button list.
 * Check_HitObject must run before GetHiTObject or Input_Return in a frame, because those only read
 * the hit it stored. Awake resets the hit, empties the list and points the camera at
 * UI_Root/UI_Camera.
 */
using UnityEngine;
using System.Collections.Generic;
//*********************************************************************    //
//操作の基本をマウスにした関数
//********************************************************************    //

public class Menu_MouseInput : MonoBehaviour
{
    static Camera mouse_camera;
    static List<GameObject> Obj_ReturnButton;
    public static bool flg_keep_cursor = false;
    static float dragOfs_Y;

    void Awake()
    {
        Hit_Obj = null;
        Obj_ReturnButton = new List<GameObject>();
        Set_DefaultCamera();
    }

    void Start()
    {
    }

    public static void Set_Camera(Camera c)
    {
        mouse_camera = c;
    }
    public static void Set_DefaultCamera()
    {
        mouse_camera = GameObject.Find("UI_Root/UI_Camera").GetComponent<Camera>();
    }

    static GameObject Hit_Obj = null;
    public static GameObject GetHiTObject()
    {
        return Hit_Obj;
    }

    public static bool Check_HitObject()
    {
        Hit_Obj = null;
        // Each call first clears the previous hit, so an unfocused window, a missing camera or a
        // ray that hits nothing all leave Hit_Obj null.
        if (GlobalWork.GetInst().m_WindowFocus == false)
        {
            return false;
        }

        GameObject Hit_Obj_tmp = null;
        if (mouse_camera == null)
        {
            return false;
        }

        Ray mouse_ray = mouse_camera.ScreenPointToRay(Input.mousePosition);
        RaycastHit rayhit;
        // With no distance given, the ray is cast without limit and rayhit holds the nearest
        // collider; the null collider check below detects a miss.
        Physics.Raycast(mouse_ray, out rayhit);

        if (rayhit.collider == null)
        {
            return false;
        }

        Hit_Obj_tmp = rayhit.collider.gameObject;

        Hit_Obj = Hit_Obj_tmp;

        return true;
    }


    //マウスホイールの数値インクリメント
    public static int Input_ScrollWheel(int num)
    {
        float wheel = Input.GetAxis("Mouse ScrollWheel");
        if (wheel == 0)
        {
            return num;
        }

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

        // Wheel up lowers the value and wheel down raises it, one step per frame whatever the
        // wheel amount: 3 becomes 2 on any positive reading.
        if (wheel > 0)
        {
            num--;
        }
        else
        {
            num++;
        }
        return num;
    }

    public static void Init_ReturnButton()
    {
        // Creates the list if it is missing and otherwise empties it; either way it ends empty.
        if (Obj_ReturnButton == null)
        {
            Obj_ReturnButton = new List<GameObject>();
            return;
        }
        Obj_ReturnButton.Clear();
    }

    public static void RegistCancelButton(GameObject[] Obj_list, bool flg = false)
    {
        // Replaces the registered set rather than extending it. Null entries are skipped, and with
        // flg each button is registered through its BasePlane child.
        Init_ReturnButton();
        for (int i = 0; i < Obj_list.Length; i++)
        {
            if (Obj_list[i] == null)
            {
                continue;
            }
            if (flg == true)
            {
                GameObject Obj_tmp = Obj_list[i].transform.Find("BasePlane").gameObject;
                Obj_ReturnButton.Add(Obj_tmp);
            }
            else
            {
                Obj_ReturnButton.Add(Obj_list[i]);
            }
        }
    }

    public static void GetReturnButton(GameObject[][] Obj_list)
    {
        // Always registers BasePlane children. A null row ends the whole scan, while a null entry
        // ends only its own row.
        Init_ReturnButton();
        GameObject Obj_tmp = null;
        for (int i = 0; i < Obj_list.Length; i++)
        {
            if (Obj_list[i] == null)
            {
                break;
            }
            for (int j = 0; j < Obj_list[i].Length; j++)
            {
                if (Obj_list[i][j] == null)
                {
                    break;
                }

                Obj_tmp = Obj_list[i][j].transform.Find("BasePlane").gameObject;
                Obj_ReturnButton.Add(Obj_tmp);
            }
        }
    }

    /// <summary>
    /// Appends without clearing the list or checking for duplicates.
    /// </summary>
    public static void AddReturnButton(GameObject Obj_list, bool flg = false)
    {
        GameObject Obj_tmp = null;
        if (flg == true)
        {
            Obj_tmp = Obj_list.transform.Find("BasePlane").gameObject;
            Obj_ReturnButton.Add(Obj_tmp);
        }
        else
        {
            Obj_ReturnButton.Add(Obj_list);
        }
    }

    public static void RemoveReturnButton(GameObject Obj_list, bool flg = false)
    {
        if (flg == true)
        {
            GameObject Obj_tmp = null;
            Obj_tmp = Obj_list.transform.Find("BasePlane").gameObject;
            // List.Remove drops only the first matching entry.
            Obj_ReturnButton.Remove(Obj_tmp);
        }
        else
        {
            Obj_ReturnButton.Remove(Obj_list);
        }
    }
    public static bool Input_Return()
    {
        if (Obj_ReturnButton == null)
        {
            return false;
        }
        if (Obj_ReturnButton.Count == 0)
        {
            return false;
        }

        for (int i = 0; i < Obj_ReturnButton.Count; i++)
        {
            // True only on the frame the left button goes down while the last stored hit is a
            // registered return button.
            if (Obj_ReturnButton[i] == GetHiTObject() && Input.GetMouseButtonDown(0))
            {
                return true;
            }
        }
        return false;
    }

    //スクロールバー掴み始め
    public static void StartDragScrollBar(GameObject obj)
    {
        // The cursor is projected 10 units in front of the camera. With the bar at y 1.5 and the
        // mouse at world y 2.0 the offset is 0.5, so a relative drag to mouse y 3.0 puts the bar
        // at 2.5.
        Vector3 ScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f);
        Vector3 vWorldPos = mouse_camera.ScreenToWorldPoint(ScreenPos);
        //マウス座標とoldScrolPosとの差を算出
        dragOfs_Y = vWorldPos.y - obj.transform.position.y;
    }

    //スクロールバーのドラッグ
    public static void DragScrollBar(GameObject obj, bool rel_pos = false)
    {
        Vector3 ScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f);
        Vector3 vWorldPos = mouse_camera.ScreenToWorldPoint(ScreenPos);
        if (rel_pos == true)
        {
            vWorldPos.y -= dragOfs_Y;
        }
        // Only y follows the mouse; x and z are kept. With rel_pos false the bar's origin snaps to
        // the cursor.
        obj.transform.position = new Vector3(obj.transform.position.x, vWorldPos.y, obj.transform.position.z);
    }
}
