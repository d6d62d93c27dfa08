/*
 * Opens and closes the "Info" child panel together with the "VerBlocker" child; both are found in
 * Start, so the click handlers need Start to have run.
 */
using UnityEngine;

public class Wmt_VersionInfo : MonoBehaviour
{
    GameObject Info = null;
    GameObject Blocker = null;

    private void Start()
    {
        Info = transform.Find("Info").gameObject;
        Blocker = transform.Find("VerBlocker").gameObject;
    }
    public void OnClickVersionInfo()
    {
        Info.SetActive(true);
        Blocker.SetActive(true);
    }

    public void OnClickOk()
    {
        Info.SetActive(false);
        Blocker.SetActive(false);
    }
}
