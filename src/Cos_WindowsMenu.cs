using UnityEngine;

/// <summary>
/// A script used when on Windows only, handles the menu (File etc..)
/// </summary>
public class Cos_WindowsMenu : MonoBehaviour
{
    CanvasGroup mCanvasGroup;
    GameObject mMenu;
    GameObject mBlocker;
    // Use this for initialization
    void Start()
    {
        mCanvasGroup = GetComponent<CanvasGroup>();
        mMenu = transform.Find("Bar/Menu").gameObject;
        mBlocker = transform.Find("Blocker").gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The menu bar is hidden with alpha only, so it stays active and keeps receiving pointer
    /// events.
    /// </summary>
    public void OnPointerEnter()
    {
        mCanvasGroup.alpha = 1.0f;
    }
    public void OnPointerExit()
    {
        // Keeps the bar visible while the File menu is open.
        if (!mMenu.activeInHierarchy)
        {
            mCanvasGroup.alpha = 0;
        }
    }
    public void OnClickFile()
    {
        mMenu.SetActive(true);
        // The blocker is enabled together with the menu, and OnCancel disables both together.
        mBlocker.SetActive(true);
    }
    public void OnCancel()
    {
        mCanvasGroup.alpha = 0;
        mMenu.SetActive(false);
        mBlocker.SetActive(false);
    }
}
