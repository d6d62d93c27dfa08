/*
 * Drives the signboard-craft start menu by wiring a menu window and a file list window together
 * and sending input to one of them according to m_State. Choosing to load work data or an external
 * image opens the file list for .bin or .png files. Picking a file, or choosing blank, fills the
 * shared work data in Pnt_PaintToolGlobal, starts a fade out and sets Pnt_StartMenuMain to
 * FadeOutPaint, which loads the paint scene once the fade ends. Cancelling the menu fades out
 * toward the debug menu, while cancelling the file list hides it and returns to SelectMenu. The
 * child windows are found in Awake and their events are subscribed in Start.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PaintTool.StartMenu
{
    public class Pnt_SignboardCraftMenu : MonoBehaviour
    {
        private Pnt_SignboardCraftMenuWindow m_SignboardCraftMenuWindow = null;
        private Pnt_FileListWindow m_FileListWindow = null;

        /// <summary>
        /// Chooses which child window gets input in Update, and lets the file list handlers tell
        /// whether a chosen name is work data or an image.
        /// </summary>
        private SignboardCraftMenuStateEnum m_State = SignboardCraftMenuStateEnum.SelectMenu;
        public SignboardCraftMenuStateEnum state
        {
            get { return m_State; }
            set { m_State = value; }
        }

        //-----------------------------------------
        // [Unity Function] Initialized to be instance.
        private void Awake()
        {
            // Stored here so GetInst returns this instance; if more than one instance wakes, the
            // last one is kept.
            s_Inst = this;
            // Both windows are looked up among the children; if one is not found the field stays
            // null and Start fails on its first use.
            m_SignboardCraftMenuWindow = GetComponentInChildren<Pnt_SignboardCraftMenuWindow>();
            m_FileListWindow = GetComponentInChildren<Pnt_FileListWindow>();
        }

        //-----------------------------------------
        // [Unity Function]
        private void Start()
        {
            // Initialize in the register event process.

            m_SignboardCraftMenuWindow.onDecide += MenuDecided;
            // Cancel on the top menu leads to the debug menu; Pnt_StartMenuMain loads that scene
            // only after this fade ends.
            m_SignboardCraftMenuWindow.onCancel += () =>
                {
                    Fade.GetInst().FadeOut(30, -1);
                    Pnt_StartMenuMain.GetInst().state = Pnt_StartMenuMain.StateEnum.FadeOutDebugMenu;
                };

            // The file list passes the name without an extension, so each branch appends the
            // extension matching the list it opened.
            m_FileListWindow.onDecide += filename =>
                {
                    if (state == SignboardCraftMenuStateEnum.SelectWorkData)
                    {
                        // Load work data and go to the paint scene.
                        string workDataPath = Pnt_PaintToolGlobal.GetWorkDataPath(Pnt_PaintToolGlobal.GetInst().craftType);
                        // No separator is inserted here, so for a name "a" the path is the work
                        // data folder string followed directly by "a.bin".
                        string path = workDataPath + filename + ".bin";
                        Pnt_PaintToolIO.LoadWorkData(path, Pnt_PaintToolGlobal.GetInst().workData);
                        Fade.GetInst().FadeOut(30, -1);
                        Pnt_StartMenuMain.GetInst().state = Pnt_StartMenuMain.StateEnum.FadeOutPaint;
                    }
                    else if (state == SignboardCraftMenuStateEnum.SelectExternalImage)
                    {
                        // Create work data and go to the paint scene.
                        Pnt_WorkData workData = Pnt_PaintToolGlobal.GetInst().workData;
                        workData.Initialize();
                        workData.partsType = PartsTypeEnum.Unknown;
                        // Width and height come from the fixed signboard size, not from the loaded
                        // image, while the stored pixels keep the image's own size.
                        workData.textureWidth = (int)Pnt_PaintToolConst.SignboardTextureSize.x;
                        workData.textureHeight = (int)Pnt_PaintToolConst.SignboardTextureSize.y;
                        // The 0 by 0 size is a placeholder; LoadImage resizes the texture to the
                        // decoded image.
                        Texture2D texture = new Texture2D(0, 0);
                        string path = Pnt_PaintToolConst.GetExternalImagePath() + filename + ".png";
                        texture.LoadImage(Pnt_PaintToolIO.ReadBytes(path));
                        workData.textureFormat = texture.format;
                        // The image is re-encoded to PNG from the decoded texture instead of
                        // storing the file bytes as read, and its byte length becomes
                        // textureDataSize.
                        workData.textureData = texture.EncodeToPNG();
                        workData.textureDataSize = workData.textureData.Length;
                        // Fade out -> start paint scene.
                        Fade.GetInst().FadeOut(30, -1);
                        Pnt_StartMenuMain.GetInst().state = Pnt_StartMenuMain.StateEnum.FadeOutPaint;
                    }
                };

            // Hides the list and returns input to the top menu without any fade.
            m_FileListWindow.onCancel += () =>
            {
                m_FileListWindow.SetActive(false);
                state = SignboardCraftMenuStateEnum.SelectMenu;
            };

            // The file list starts hidden once its events are wired; only MenuDecided shows it
            // again.
            m_FileListWindow.SetActive(false);
        }

        //-----------------------------------------
        // [Unity Function]
        private void Update()
        {
            // No input is handled while a fade runs, so a choice that starts a fade out cannot be
            // repeated during it.
            if (!Fade.GetInst().IsFadeFinish()) return;

            switch (state)
            {
                case SignboardCraftMenuStateEnum.SelectMenu:
                    m_SignboardCraftMenuWindow.UpdateInput();
                    break;

                case SignboardCraftMenuStateEnum.SelectWorkData:
                    m_FileListWindow.UpdateInput();
                    break;

                case SignboardCraftMenuStateEnum.SelectExternalImage:
                    m_FileListWindow.UpdateInput();
                    break;
            }
        }

        //-----------------------------------------
        /// <summary>
        /// シングルトンインスタンスを取得.
        /// </summary>
        public static Pnt_SignboardCraftMenu GetInst()
        {
            return s_Inst;
        }
        private static Pnt_SignboardCraftMenu s_Inst = null;

        //-----------------------------------------
        // Click to the window menu item.
        private void MenuDecided(SignboardCraftMenuEnum menu)
        {
            // Both file choices reuse the one file list window, giving it a folder and extension
            // before showing it, then switch the state so Update sends input there.
            if (menu == SignboardCraftMenuEnum.LoadWorkData)
            {
                // Display the list of work data.
                string workDataPath = Pnt_PaintToolGlobal.GetWorkDataPath(Pnt_PaintToolGlobal.GetInst().craftType);
                m_FileListWindow.Setup(workDataPath, ".bin");
                m_FileListWindow.SetActive(true);
                state = SignboardCraftMenuStateEnum.SelectWorkData;
            }
            else if (menu == SignboardCraftMenuEnum.LoadExternalImage)
            {
                // Display the list of external image.
                m_FileListWindow.Setup(Pnt_PaintToolConst.GetExternalImagePath(), ".png");
                m_FileListWindow.SetActive(true);
                state = SignboardCraftMenuStateEnum.SelectExternalImage;
            }
            else if (menu == SignboardCraftMenuEnum.Blank)
            {
                // Create work data and go to the paint scene.
                Pnt_WorkData workData = Pnt_PaintToolGlobal.GetInst().workData;
                // Blank work data gets the signboard size, but no texture bytes are set in this
                // branch.
                workData.Initialize();
                workData.partsType = PartsTypeEnum.Unknown;
                workData.textureWidth = (int)Pnt_PaintToolConst.SignboardTextureSize.x;
                workData.textureHeight = (int)Pnt_PaintToolConst.SignboardTextureSize.y;
                // Fade out -> start paint scene.
                Fade.GetInst().FadeOut(30, -1);
                Pnt_StartMenuMain.GetInst().state = Pnt_StartMenuMain.StateEnum.FadeOutPaint;
            }
        }

        //-----------------------------------------
        public void SetActive(bool isActive)
        {
            gameObject.SetActive(isActive);
        }
        /// <summary>
        /// Reads activeInHierarchy, so it is false when a parent is inactive even if this object
        /// itself is set active.
        /// </summary>
        public bool GetActive()
        {
            if (gameObject.activeInHierarchy == true) return true;
            else return false;
        }
    }
}
