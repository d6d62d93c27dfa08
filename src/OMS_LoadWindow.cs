using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Load Windows Manage Class
/// save不要な、load用
/// </summary>
public class OMS_LoadWindow : OMS_FileListWindow
{
    public static OMS_LoadWindow inst;

    protected override void Awake()
    {
        base.Awake();
        // Set after base.Awake so the instance is only published once its handlers and rows are
        // ready.
        inst = this;
    }
}
