/*
 * Drives the character-craft start menu as a state machine. Awake registers the instance and finds
 * its child windows, Start wires each window's decide and cancel callbacks and hides them, and
 * Update feeds input only to the window that matches the current state once any fade has finished.
 * Every finished path fills the shared Pnt_PaintToolGlobal work data, either from a saved work
 * file, a preset, a wrestler's synthesized texture, an external PNG or a blank part. It then fades
 * out and tells Pnt_StartMenuMain to move to painting.
 */
namespace PaintTool.StartMenu
{
    using UnityEngine;

    public class Pnt_CharaCraftMenu : MonoBehaviour
    {
        /// <summary>
        /// The two parts-type windows have the same component type, so they are found by child name
        /// rather than with GetComponentInChildren.
        /// </summary>
        private Pnt_CharaCraftMenuWindow  m_CharaCraftMenuWindow;
        private Pnt_FileListWindow        m_FileListWindow;
        private Pnt_SelectPartsTypeWindow m_SelectPartsTypeWindow;
        private Pnt_SelectPresetPartsWindow m_SelectPresetPartsWindow;
        private Pnt_SelectWrestlerWindow  m_SelectWrestlerWindow;
        private Pnt_SelectPartsTypeWindow m_SelectPartsTypeWindowWithWrestler;

        /// <summary>
        /// Keeps the chosen external image name from the file-list step until the parts type is
        /// picked.
        /// </summary>
        private string                    m_Filename;
        /// <summary>
        /// Keeps the chosen wrestler from the wrestler list until its parts type is picked.
        /// </summary>
        private WrestlerID                m_PresetWrestlerID;

        private static Pnt_CharaCraftMenu s_Inst;
        private        CharaCraftMenuStateEnum m_State;

        /// <summary>
        /// The coroutine that builds the preset list. It is kept so the decide and cancel handlers
        /// can stop it.
        /// </summary>
        private Coroutine m_Coroutine;

        public CharaCraftMenuStateEnum state
        {
            get
            {
                return m_State;
            }
            set
            {
                m_State = value;
            }
        }

        /// <summary>
        /// Returns null until this component's Awake has run.
        /// </summary>
        public static Pnt_CharaCraftMenu GetInst()
        {
            return s_Inst;
        }

        void Awake()
        {
            s_Inst = this;
            m_CharaCraftMenuWindow            = base.GetComponentInChildren<Pnt_CharaCraftMenuWindow>();
            m_FileListWindow                  = base.GetComponentInChildren<Pnt_FileListWindow>();
            // Find needs a child with exactly this name; without one, the GetComponent call throws
            // NullReferenceException.
            m_SelectPartsTypeWindow           = base.transform.Find("SelectPartsTypeWindow").GetComponent<Pnt_SelectPartsTypeWindow>();
            m_SelectPresetPartsWindow         = base.GetComponentInChildren<Pnt_SelectPresetPartsWindow>();
            m_SelectWrestlerWindow            = base.GetComponentInChildren<Pnt_SelectWrestlerWindow>();
            m_SelectPartsTypeWindowWithWrestler = base.transform.Find("SelectPartsTypeWindowWithWrestler").GetComponent<Pnt_SelectPartsTypeWindow>();
        }

        void Start()
        {
            m_CharaCraftMenuWindow.onDecide += MenuDecided;
            // Cancelling the top menu leaves this screen through a fade instead of stepping back a
            // state.
            m_CharaCraftMenuWindow.onCancel += delegate()
            {
                Fade.GetInst().FadeOut();
                Pnt_StartMenuMain.GetInst().state = Pnt_StartMenuMain.StateEnum.FadeOutDebugMenu;
            };

            // The file list serves two steps, so the current state decides whether the name is a
            // work file or an external image.
            m_FileListWindow.onDecide += delegate(string filename)
            {
                switch (this.state)
                {
                    case CharaCraftMenuStateEnum.SelectWorkData:
                    {
                        string path = Pnt_PaintToolGlobal.GetWorkDataPath(Pnt_PaintToolGlobal.GetInst().craftType);
                        path = path + filename + ".bin";

                        // Overwrites the shared work data entirely, including its size and image,
                        // with what was saved.
                        Pnt_PaintToolIO.LoadWorkData(path, Pnt_PaintToolGlobal.GetInst().workData);

                        Fade.GetInst().FadeOut();
                        Pnt_StartMenuMain.GetInst().state = Pnt_StartMenuMain.StateEnum.FadeOutPaint;
                    }
                    break;

                    case CharaCraftMenuStateEnum.SelectExternalImage:
                    {
                        // The image is not read yet; it is decoded only after a parts type is
                        // chosen, because that choice sets the canvas size.
                        m_Filename = filename;
                        m_FileListWindow.SetActive(false);
                        m_SelectPartsTypeWindow.SetActive(true);

                        this.state = CharaCraftMenuStateEnum.SelectExternalImageTexType;
                    }
                    break;
                }
            };
            m_FileListWindow.onCancel += delegate()
            {
                m_FileListWindow.SetActive(false);
                this.state = CharaCraftMenuStateEnum.SelectMenu;
            };
            // Resets the work data and sets the canvas size for the chosen part before branching,
            // so every path that passes through here starts from defaults. PartsTextureSize is
            // indexed by the enum's integer value.
            m_SelectPartsTypeWindow.onDecide += delegate(PartsTypeEnum type)
            {
                Pnt_WorkData workData = Pnt_PaintToolGlobal.GetInst().workData;

                workData.Initialize();
                workData.partsType    = type;
                workData.textureWidth  = (int)(Pnt_PaintToolConst.PartsTextureSize[(int)type].x);
                workData.textureHeight = (int)(Pnt_PaintToolConst.PartsTextureSize[(int)type].y);

                switch (this.state)
                {
                    case CharaCraftMenuStateEnum.SelectPresetPartsType:
                    {
                        m_SelectPresetPartsWindow.SetActive(true);
                        // Builds the list over several frames. The handle is stored so decide and
                        // cancel can stop it mid-build.
                        m_Coroutine = StartCoroutine(m_SelectPresetPartsWindow.CreatePartsList(type));


                        this.state = CharaCraftMenuStateEnum.SelectPresetParts;
                    }
                    break;

                    // Nothing happens here because the wrestler path uses its own parts-type
                    // window, m_SelectPartsTypeWindowWithWrestler.
                    case CharaCraftMenuStateEnum.SelectWrestlerPartsType:
                    {
                    }
                    break;

                    case CharaCraftMenuStateEnum.SelectExternalImageTexType:
                    {
                        // LoadImage resizes the 0×0 texture to the PNG's size. The canvas keeps
                        // the part's size, so ApplyCanvas later crops or pads the image from the
                        // top-left.
                        Texture2D srcTexture = new Texture2D(0,0);
                        string filepath = Pnt_PaintToolConst.GetExternalImagePath() + m_Filename + ".png";
                        srcTexture.LoadImage(Pnt_PaintToolIO.ReadBytes(filepath));

                        workData.textureFormat   = srcTexture.format;
                        workData.textureData     = srcTexture.EncodeToPNG();
                        workData.textureDataSize = workData.textureData.Length;

                        Fade.GetInst().FadeOut();
                        Pnt_StartMenuMain.GetInst().state = Pnt_StartMenuMain.StateEnum.FadeOutPaint;
                    }
                    break;

                    // The work data was already reset above with no image, so painting starts on a
                    // transparent canvas.
                    case CharaCraftMenuStateEnum.SelectBlankPartsType:
                    {
                        Fade.GetInst().FadeOut();
                        Pnt_StartMenuMain.GetInst().state = Pnt_StartMenuMain.StateEnum.FadeOutPaint;
                    }
                    break;

                    default:
                    break;
                }
            };
            // Steps back one level. For the external-image step, it returns to the file list
            // chosen earlier.
            m_SelectPartsTypeWindow.onCancel += delegate()
            {
                switch (this.state)
                {
                    case CharaCraftMenuStateEnum.SelectPresetPartsType:
                    {
                        m_SelectPartsTypeWindow.SetActive(false);

                        this.state = CharaCraftMenuStateEnum.SelectMenu;
                    }
                    break;

                    case CharaCraftMenuStateEnum.SelectWrestlerPartsType:
                    {
                    }
                    break;

                    case CharaCraftMenuStateEnum.SelectExternalImageTexType:
                    {
                        m_SelectPartsTypeWindow.SetActive(false);
                        m_FileListWindow.SetActive(true);

                        this.state = CharaCraftMenuStateEnum.SelectExternalImage;
                    }
                    break;

                    case CharaCraftMenuStateEnum.SelectBlankPartsType:
                    {
                        m_SelectPartsTypeWindow.SetActive(false);

                        this.state = CharaCraftMenuStateEnum.SelectMenu;
                    }
                    break;
                }
            };

            // The parts type chosen earlier has already reset the work data and set its size, so
            // only the image fields are filled here.
            m_SelectPresetPartsWindow.onDecide += delegate(string filename)
            {
                StopCoroutine(m_Coroutine);

                Pnt_WorkData workData = Pnt_PaintToolGlobal.GetInst().workData;
                // The Resources folder is picked by the current partsType's integer value, and the
                // chosen name is appended to it.
                Texture2D srcTexture  = Resources.Load<Texture2D>(Pnt_PaintToolConst.PresetPartsPath[(int)(workData.partsType)] + filename);

                // Copying the pixels into a fresh ARGB32 texture gives EncodeToPNG an uncompressed
                // source whatever format the asset has.
                Texture2D texture = new Texture2D(srcTexture.width, srcTexture.height, TextureFormat.ARGB32, false);
                texture.SetPixels(srcTexture.GetPixels());
                texture.Apply();

                workData.textureFormat   = texture.format;
                workData.textureData     = texture.EncodeToPNG();
                workData.textureDataSize = workData.textureData.Length;

                Fade.GetInst().FadeOut();
                Pnt_StartMenuMain.GetInst().state = Pnt_StartMenuMain.StateEnum.FadeOutPaint;
            };
            m_SelectPresetPartsWindow.onCancel += delegate()
            {
                m_SelectPresetPartsWindow.SetActive(false);
                // Stops the coroutine before the list is deleted, so it cannot keep adding entries
                // afterwards. The parts-type window was never hidden, so the state simply returns
                // to it.
                StopCoroutine(m_Coroutine);
                m_SelectPresetPartsWindow.DeletePartsList();

                this.state = CharaCraftMenuStateEnum.SelectPresetPartsType;
            };
            m_SelectWrestlerWindow.onDecide += delegate(WrestlerID wrestlerID)
            {
                // IDs of zero or below are ignored, and the wrestler list stays open.
                if (wrestlerID > 0)
                {
                    m_PresetWrestlerID = wrestlerID;
                    m_SelectWrestlerWindow.SetActive(false, false);
                    m_SelectPartsTypeWindowWithWrestler.SetPresetWrestler(wrestlerID);
                    m_SelectPartsTypeWindowWithWrestler.SetActive(true);

                    this.state = CharaCraftMenuStateEnum.SelectWrestlerPartsType;
                }
            };
            m_SelectWrestlerWindow.onCancel += delegate()
            {
                m_SelectWrestlerWindow.SetActive(false, true);

                this.state = CharaCraftMenuStateEnum.SelectMenu;
            };

            m_SelectPartsTypeWindowWithWrestler.onDecide += delegate(PartsTypeEnum type)
            {
                // The texture is synthesized from the wrestler's first costume entry. The cast to
                // PartsTexEnum relies on the two enums sharing integer values.
                var aData = PresetWrestlerDataMan.inst.GetPresetAppearanceData(m_PresetWrestlerID);

                TextureSynthesizer.GetInst().Synthesize(aData.costumeData[0], (PartsTexEnum)type);
                Texture2D srcTexture = TextureSynthesizer.GetInst().GetSynthesizedTexture();

                Pnt_WorkData workData = Pnt_PaintToolGlobal.GetInst().workData;

                // Initialize runs after synthesis but before the fields are filled, so only the
                // chosen part's size and the synthesized PNG survive the reset.
                workData.Initialize();
                workData.partsType    = type;
                workData.textureWidth  = (int)(Pnt_PaintToolConst.PartsTextureSize[(int)type].x);
                workData.textureHeight = (int)(Pnt_PaintToolConst.PartsTextureSize[(int)type].y);
                workData.textureFormat   = srcTexture.format;
                workData.textureData     = srcTexture.EncodeToPNG();
                workData.textureDataSize = workData.textureData.Length;

                Fade.GetInst().FadeOut();
                Pnt_StartMenuMain.GetInst().state = Pnt_StartMenuMain.StateEnum.FadeOutPaint;
            };

            m_SelectPartsTypeWindowWithWrestler.onCancel += delegate()
            {
                m_SelectPartsTypeWindowWithWrestler.SetActive(false);
                m_SelectWrestlerWindow.SetActive(true, true);

                this.state = CharaCraftMenuStateEnum.SelectWrestler;
            };

            // Every sub-window starts hidden so that only the top menu window appears. The
            // wrestler window is initialized before it is hidden.
            m_FileListWindow.SetActive(false);
            m_SelectPartsTypeWindow.SetActive(false);
            m_SelectPresetPartsWindow.SetActive(false);
            m_SelectWrestlerWindow.Initialize();
            m_SelectWrestlerWindow.SetActive(false, true);
            m_SelectPartsTypeWindowWithWrestler.SetActive(false);
        }

        /// <summary>
        /// No window receives input while a fade is running, so nothing can be decided during a
        /// transition.
        /// </summary>
        void Update()
        {
            if (Fade.GetInst().IsFadeFinish() == false)
            {
                return;
            }

            switch (this.state)
            {
                case CharaCraftMenuStateEnum.SelectMenu:
                m_CharaCraftMenuWindow.UpdateInput();
                break;

                case CharaCraftMenuStateEnum.SelectWorkData:
                m_FileListWindow.UpdateInput();
                break;

                case CharaCraftMenuStateEnum.SelectPresetPartsType:
                m_SelectPartsTypeWindow.UpdateInput();
                break;

                case CharaCraftMenuStateEnum.SelectPresetParts:
                m_SelectPresetPartsWindow.UpdateInput();
                break;

                case CharaCraftMenuStateEnum.SelectWrestler:
                m_SelectWrestlerWindow.UpdateInput();
                break;

                case CharaCraftMenuStateEnum.SelectWrestlerPartsType:
                m_SelectPartsTypeWindowWithWrestler.UpdateInput();
                break;

                case CharaCraftMenuStateEnum.SelectExternalImage:
                m_FileListWindow.UpdateInput();
                break;

                case CharaCraftMenuStateEnum.SelectExternalImageTexType:
                m_SelectPartsTypeWindow.UpdateInput();
                break;

                // Three states share m_SelectPartsTypeWindow and two share m_FileListWindow. The
                // state, not the window, tells the callbacks what a choice means.
                case CharaCraftMenuStateEnum.SelectBlankPartsType:
                m_SelectPartsTypeWindow.UpdateInput();
                break;

                default:
                break;
            }
        }

        /// <summary>
        /// Each menu choice opens its first window and records the matching state. Work files and
        /// external images reuse the file list with a different folder and extension. A value not
        /// listed changes nothing.
        /// </summary>
        private void MenuDecided(CharaCraftMenuEnum menu)
        {
            if (menu == CharaCraftMenuEnum.LoadWorkData)
            {
                string path = Pnt_PaintToolGlobal.GetWorkDataPath(Pnt_PaintToolGlobal.GetInst().craftType);

                // Work files are listed from the folder for the current craft type, and only
                // ".bin" files are shown.
                m_FileListWindow.Setup(path, ".bin");
                m_FileListWindow.SetActive(true);

                this.state = CharaCraftMenuStateEnum.SelectWorkData;
            }
            else if (menu == CharaCraftMenuEnum.LoadPreset)
            {
                m_SelectPartsTypeWindow.SetActive(true);

                this.state = CharaCraftMenuStateEnum.SelectPresetPartsType;
            }
            else if (menu == CharaCraftMenuEnum.LoadWrestler)
            {
                m_SelectWrestlerWindow.SetActive(true, true);

                this.state = CharaCraftMenuStateEnum.SelectWrestler;
            }
            else if (menu == CharaCraftMenuEnum.LoadExternalImage)
            {
                m_FileListWindow.Setup(Pnt_PaintToolConst.GetExternalImagePath(), ".png");
                m_FileListWindow.SetActive(true);

                this.state = CharaCraftMenuStateEnum.SelectExternalImage;
            }
            else if (menu == CharaCraftMenuEnum.Blank)
            {
                m_SelectPartsTypeWindow.SetActive(true);

                this.state = CharaCraftMenuStateEnum.SelectBlankPartsType;
            }
        }

        public void SetActive(bool isActive)
        {
            base.gameObject.SetActive(isActive);
        }

        /// <summary>
        /// activeInHierarchy is false also when a parent object is inactive, not only when this
        /// object itself is inactive.
        /// </summary>
        public bool GetActive()
        {
            return base.gameObject.activeInHierarchy;
        }
    }
}
