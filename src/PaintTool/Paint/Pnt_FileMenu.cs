/*
 * Runs a paint tool's file menu as a state machine. One state field chooses which child window
 * UpdateMenu polls for input on each call. The decide and cancel events of those windows, hooked
 * up in Start, then move the state and show or hide windows. From the top menu the flow branches
 * to loading work data (pick a file, confirm, load, then restore the canvas and tool settings),
 * saving work data under the current or a typed name, exporting the canvas as compressed game
 * data, or deleting work data through a type choice, file list and confirmation. Start relies on
 * the child references that Awake finds. SetActive(false) hides all seven windows and resets the
 * state to Unknown.
 */
using System.Linq;
using UnityEngine;

using PaintTool.StartMenu;


namespace PaintTool.Paint
{
    public class Pnt_FileMenu : MonoBehaviour
    {

        /// <summary>
        /// The state is Unknown while the menu is closed, and SetActive(true) sets it to
        /// SelectMenu. Each handler sets it to the step whose window should receive input next.
        /// </summary>
        FileMenuStateEnum m_State = FileMenuStateEnum.Unknown;
        public FileMenuStateEnum state { get { return m_State; } set { m_State = value; } }

        Pnt_FileMenuWindow m_FileMenuWindow;

        Pnt_FileListWindow m_FileListWindow;

        Pnt_ConfirmLoadWorkDataWindow m_ConfirmLoadWorkDataWindow;

        Pnt_InputFilenameWindow m_InputWorkDataFilenameWindow;

        Pnt_InputFilenameWindow m_InputGameDataFilenameWindow;

        Pnt_SelectDeleteDataTypeWindow m_SelectDeleteDataTypeWindow;

        Pnt_ConfirmDeleteWorkDataWindow m_ConfirmDeleteWorkDataWindow;

        /// <summary>
        /// Holds the name picked in the file list until the load or delete confirmation acts on it.
        /// </summary>
        string m_Filename;


        /*========================================*/
        static Pnt_FileMenu s_Inst = null;
        /// <summary>
        /// Returns the instance whose Awake ran last, or null before any has run.
        /// </summary>
        public static Pnt_FileMenu GetInst() { return s_Inst; }

        /*========================================*/
        void Awake()
        {
            // A later Awake on another instance overwrites this reference.
            s_Inst = this;

            m_FileMenuWindow = GetComponentInChildren<Pnt_FileMenuWindow>();
            m_FileListWindow = GetComponentInChildren<Pnt_FileListWindow>();

            m_ConfirmLoadWorkDataWindow = GetComponentInChildren<Pnt_ConfirmLoadWorkDataWindow>();
            // Both filename windows have the same component type, so GetComponentInChildren would
            // return the same one for both; each is looked up under its own named child instead.
            m_InputWorkDataFilenameWindow = transform.Find("InputWorkDataFilenameWindow").GetComponentInChildren<Pnt_InputFilenameWindow>();

            m_InputGameDataFilenameWindow = transform.Find("InputGameDataFilenameWindow").GetComponentInChildren<Pnt_InputFilenameWindow>();

            m_SelectDeleteDataTypeWindow = GetComponentInChildren<Pnt_SelectDeleteDataTypeWindow>();
            m_ConfirmDeleteWorkDataWindow = GetComponentInChildren<Pnt_ConfirmDeleteWorkDataWindow>();
        }

        void Start()
        {
            m_FileMenuWindow.onDecide += MenuDecided;

            // Cancelling at the top level closes the whole menu.
            m_FileMenuWindow.onCancel += () =>
            {
                SetActive(false);
            };


            // The file list is shared by the load and delete flows, so the current state tells
            // which flow the picked name belongs to.
            m_FileListWindow.onDecide += (filename) =>
            {
                m_Filename = filename;

                if(state == FileMenuStateEnum.SelectWorkData)
                {
                    m_ConfirmLoadWorkDataWindow.SetActive(true);

                    state = FileMenuStateEnum.ConfirmLoadWorkData;
                }
                else if(state == FileMenuStateEnum.SelectDeleteWorkData)
                {
                    m_ConfirmDeleteWorkDataWindow.SetActive(true);

                    state = FileMenuStateEnum.ConfirmDeleteWorkData;
                }
                else if(state == FileMenuStateEnum.SelectDeleteGameData)
                {
                }
            };

            // The list is hidden and the state returns to the step that opened it: the top menu
            // for loading, or the data type choice for deleting.
            m_FileListWindow.onCancel += () =>
            {
                m_FileListWindow.SetActive(false);

                if(state == FileMenuStateEnum.SelectWorkData)
                {
                    state = FileMenuStateEnum.SelectMenu;
                }
                else if(state == FileMenuStateEnum.SelectDeleteWorkData || state == FileMenuStateEnum.SelectDeleteGameData)
                {
                    state = FileMenuStateEnum.SelectDeleteDataType;
                }
            };

            // The load path is built the same way as in SaveWorkData, so a file saved as "abc" is
            // read back from the work data folder plus "abc.bin".
            m_ConfirmLoadWorkDataWindow.onDecide += () =>
            {
                var path = Pnt_PaintToolGlobal.GetWorkDataPath
                (
                    Pnt_PaintToolGlobal.GetInst().craftType
                );

                var fullPath = path +m_Filename +".bin";

                var workData = Pnt_PaintToolGlobal.GetInst().workData;

                // The file is loaded into the shared workData object first, because the two Apply
                // calls below read their values from it.
                Pnt_PaintToolIO.LoadWorkData(fullPath, workData);

                /* 復元 */
                var canvas    = Pnt_PaintCanvas     .GetInst();
                var operation = Pnt_PaintOperation  .GetInst();
                var thickness = Pnt_OperationThickness.GetInst();
                var scale     = Pnt_OperationScale  .GetInst();
                var picker    = Pnt_QuickColorPicker.GetInst();

                Pnt_PaintToolGlobal.ApplyCanvas   (workData,  canvas);
                Pnt_PaintToolGlobal.ApplyOperation
                (
                    workData,
                    operation,
                    thickness,
                    scale    ,
                    picker
                );

                // A successful load closes the whole menu, not just the confirmation.
                SetActive(false);
            };

            // Cancelling returns input to the file list, which is still visible.
            m_ConfirmLoadWorkDataWindow.onCancel += () =>
            {
                m_ConfirmLoadWorkDataWindow.SetActive(false);

                state = FileMenuStateEnum.SelectWorkData;
            };


            // This path is reached from both Save (with no name yet) and Save As, so the canvas
            // snapshot is taken here too. The typed name is stored in textureName so that a later
            // plain Save reuses it.
            m_InputWorkDataFilenameWindow.onDecide += (filename) =>
            {
                var workData = Pnt_PaintToolGlobal.GetInst().workData;

                workData.textureName     = filename;
                {
                    var canvas = Pnt_PaintCanvas.GetInst();
                    int canvas_width  = canvas.texture.width ;
                    int canvas_height = canvas.texture.height;
                    workData.textureWidth    = canvas_width ;
                    workData.textureHeight   = canvas_height;
                    workData.texturePosition = canvas.texturePosition;
                    workData.textureFormat   = canvas.texture.format;
                    // The canvas texture is stored as PNG bytes, and textureDataSize records their
                    // byte count.
                    workData.textureData     = canvas.texture.EncodeToPNG();
                    workData.textureDataSize = workData.textureData.Length;
                }

                SaveWorkData(filename, workData);

                SetActive(false);
            };

            m_InputWorkDataFilenameWindow.onCancel += () =>
            {
                m_InputWorkDataFilenameWindow.SetActive(false);

                state = FileMenuStateEnum.SelectMenu;
            };


            m_InputGameDataFilenameWindow.onDecide += (filename) =>
            {
                // PartsTypes, TextureKinds and GameDataFileNamePrefix are parallel by index. For
                // example, a Chest part gives index 1, which selects the prefix at [1] and
                // Parts_Chest. The -1 entry pairs with Ring_Curtain.
                int[] PartsTypes = new int[]
                {
					(int)PartsTypeEnum.Face,
					(int)PartsTypeEnum.Chest,
					(int)PartsTypeEnum.Body,
					(int)PartsTypeEnum.UpperArm,
					(int)PartsTypeEnum.ForeArm,
                    (int)PartsTypeEnum.Shin,
                    (int)PartsTypeEnum.Thigh,
                    (int)PartsTypeEnum.Hand,
                    (int)PartsTypeEnum.Foot,
                    -1
                };
                int[] TextureKinds = new int[]
                {
                    (int)EditTexKindEnum.Parts_Face,
                    (int)EditTexKindEnum.Parts_Chest,
                    (int)EditTexKindEnum.Parts_Body,
                    (int)EditTexKindEnum.Parts_UpperArm,
                    (int)EditTexKindEnum.Parts_ForeArm,
                    (int)EditTexKindEnum.Parts_Shin,
                    (int)EditTexKindEnum.Parts_Thigh,
                    (int)EditTexKindEnum.Parts_Hand,
                    (int)EditTexKindEnum.Parts_Foot,
                    (int)EditTexKindEnum.Ring_Curtain,
                };


                var temp = new Pnt_UserTexture();

                var workData = Pnt_PaintToolGlobal.GetInst().workData;
				
                var partsType = workData.partsType;
                // IndexOf gives -1 for a parts type that is not listed, and indexing the arrays
                // with -1 throws an IndexOutOfRangeException.
                var prefixIndex = PartsTypes.ToList().IndexOf((int)partsType);
				// The prefix is joined onto the typed name before compression and saving, so both
				// the compressed entry and the .pttex file carry it.
				filename = Pnt_PaintToolConst.GameDataFileNamePrefix[prefixIndex] + filename;
                temp.kind = TextureKinds[prefixIndex];
                {
                    var canvas = Pnt_PaintCanvas.GetInst();
                    temp.image = ZipLib.Compress(filename, canvas.texture.EncodeToPNG());
                    // The size stored is the length of the compressed bytes, not of the PNG.
                    temp.size = temp.image.Length;
                }

                SaveGameData(filename, temp);

                SetActive(false);
            };

            m_InputGameDataFilenameWindow.onCancel += () =>
            {
                m_InputGameDataFilenameWindow.SetActive(false);

                state = FileMenuStateEnum.SelectMenu;
            };


            // The list is opened on the folder and extension that match the chosen type. The type
            // window stays visible underneath, so cancelling the list can return to it.
            m_SelectDeleteDataTypeWindow.onDecide += (type) =>
            {
                if(type == DataTypeEnum.WorkData)
                {
                    var path = Pnt_PaintToolGlobal.GetWorkDataPath
                    (
                        Pnt_PaintToolGlobal.GetInst().craftType
                    );

                    m_FileListWindow.Setup(path, ".bin");
                    m_FileListWindow.SetActive(true);

                    state = FileMenuStateEnum.SelectDeleteWorkData;
                }
                else if(type == DataTypeEnum.GameData)
                {
                    var path = Pnt_PaintToolGlobal.GetGameDataPath
                    (
                        Pnt_PaintToolGlobal.GetInst().craftType
                    );

                    m_FileListWindow.Setup(path, ".pttex");
                    m_FileListWindow.SetActive(true);

                    state = FileMenuStateEnum.SelectDeleteGameData;
                }
            };

            m_SelectDeleteDataTypeWindow.onCancel += () =>
            {
                m_SelectDeleteDataTypeWindow.SetActive(false);

                state = FileMenuStateEnum.SelectMenu;
            };


            // After deletion, the list is rebuilt from the same folder so the removed file no
            // longer appears. The list stays open for further deletions.
            m_ConfirmDeleteWorkDataWindow.onDecide += () =>
            {
                DeleteWorkData(m_Filename);

                m_ConfirmDeleteWorkDataWindow.SetActive(false);

                var path = Pnt_PaintToolGlobal.GetWorkDataPath
                (
                    Pnt_PaintToolGlobal.GetInst().craftType
                );

                m_FileListWindow.Setup(path, ".bin");

                state = FileMenuStateEnum.SelectDeleteWorkData;
            };

            m_ConfirmDeleteWorkDataWindow.onCancel += () =>
            {
                m_ConfirmDeleteWorkDataWindow.SetActive(false);

                state = FileMenuStateEnum.SelectDeleteWorkData;
            };


            // All windows start hidden, and the menu is opened only through SetActive(true).
            m_FileMenuWindow                 .SetActive(false);
            m_FileListWindow                 .SetActive(false);
            m_ConfirmLoadWorkDataWindow      .SetActive(false);
            m_InputWorkDataFilenameWindow    .SetActive(false);
            m_InputGameDataFilenameWindow    .SetActive(false);
            m_SelectDeleteDataTypeWindow     .SetActive(false);
            m_ConfirmDeleteWorkDataWindow    .SetActive(false);
        }

        void Update()
        {

        }

        /// <summary>
        /// Meant to be called every frame by the owner. It forwards input to the one window that
        /// matches the state. Handlers fired by that window can change the state within this call,
        /// and the return value reports whether they did. For example, confirming Load in
        /// SelectMenu moves the state to SelectWorkData and returns true. A cancel that closes the
        /// menu also returns true, because the state becomes Unknown.
        /// </summary>
        public bool UpdateMenu()
        {
            var beforeValue = state;

            switch(state)
            {
                case FileMenuStateEnum.SelectMenu:
                {
                    m_FileMenuWindow.UpdateInput();
                }
                break;

                case FileMenuStateEnum.SelectWorkData:
                {
                    m_FileListWindow.UpdateInput();
                }
                break;

                case FileMenuStateEnum.ConfirmLoadWorkData:
                {
                    m_ConfirmLoadWorkDataWindow.UpdateInput();
                }
                break;

                case FileMenuStateEnum.InputWorkDataFilename:
                {
                    m_InputWorkDataFilenameWindow.UpdateInput();
                }
                break;

                case FileMenuStateEnum.InputGameDataFilename:
                {
                    m_InputGameDataFilenameWindow.UpdateInput();
                }
                break;

                case FileMenuStateEnum.SelectDeleteDataType:
                {
                    m_SelectDeleteDataTypeWindow.UpdateInput();
                }
                break;

                // Both delete lists use the same file list window, and its onDecide handler tells
                // them apart by the state.
                case FileMenuStateEnum.SelectDeleteWorkData:
                case FileMenuStateEnum.SelectDeleteGameData:
                {
                    m_FileListWindow.UpdateInput();
                }
                break;

                case FileMenuStateEnum.ConfirmDeleteWorkData:
                {
                    m_ConfirmDeleteWorkDataWindow.UpdateInput();
                }
                break;

                // These states, and Unknown, poll no window, so no input is processed while they
                // hold.
                case FileMenuStateEnum.ConfirmDeleteGameData:
                {
                }
                break;

                case FileMenuStateEnum.ErrorDeleteGameData:
                {
                }
                break;
            }

            return beforeValue != state;
        }

        /// <summary>
        /// Handles a top menu choice. Every choice opens the next window and sets the matching
        /// state, except Save with a known name, which saves at once and closes the menu.
        /// </summary>
        void MenuDecided(FileMenuEnum menu)
        {
            if(menu == FileMenuEnum.LoadWorkData)
            {
                var path = Pnt_PaintToolGlobal.GetWorkDataPath
                (
                    Pnt_PaintToolGlobal.GetInst().craftType
                );

                m_FileListWindow.Setup(path, ".bin");
                m_FileListWindow.SetActive(true);

                state = FileMenuStateEnum.SelectWorkData;
            }
            else if(menu == FileMenuEnum.SaveWorkData)
            {
                // The canvas is copied into workData before the name check, so it is up to date
                // whichever branch follows.
                var canvas = Pnt_PaintCanvas.GetInst();
                var workData = Pnt_PaintToolGlobal.GetInst().workData;
                {
                    int canvas_width  = canvas.texture.width ;
                    int canvas_height = canvas.texture.height;
                    workData.textureWidth    = canvas_width ;
                    workData.textureHeight   = canvas_height;
                    workData.texturePosition = canvas.texturePosition;
                    workData.textureFormat   = canvas.texture.format;
                    workData.textureData     = canvas.texture.EncodeToPNG();
                    workData.textureDataSize = workData.textureData.Length;
                }

                // textureName is filled by any earlier save, so an empty name sends the user to
                // type one first.
                if(string.IsNullOrEmpty(workData.textureName))
                {
                    m_InputWorkDataFilenameWindow.SetActive(true);

                    state = FileMenuStateEnum.InputWorkDataFilename;
                }
                else
                {
                    SaveWorkData(workData.textureName, workData);

                    SetActive(false);
                }
            }
            else if(menu == FileMenuEnum.SaveWorkDataAs)
            {
                m_InputWorkDataFilenameWindow.SetActive(true);

                state = FileMenuStateEnum.InputWorkDataFilename;
            }
            else if(menu == FileMenuEnum.SaveAsGameData)
            {
                m_InputGameDataFilenameWindow.SetActive(true);

                state = FileMenuStateEnum.InputGameDataFilename;
            }
            else if(menu == FileMenuEnum.Delete)
            {
                m_SelectDeleteDataTypeWindow.SetActive(true);

                state = FileMenuStateEnum.SelectDeleteDataType;
            }
        }


        /// <summary>
        /// Creates the work data folder if needed, writes name plus ".bin", and then records the
        /// name so that a later plain Save overwrites the same file.
        /// </summary>
        void SaveWorkData(string filename, Pnt_WorkData workData)
        {
            var path = Pnt_PaintToolGlobal.GetWorkDataPath
            (
                Pnt_PaintToolGlobal.GetInst().craftType
            );

            if(System.IO.Directory.Exists(path) == false)
            {
                System.IO.Directory.CreateDirectory(path);
            }

            // The folder path and name are joined by plain concatenation, with no separator added.
            var fullPath = path +filename +".bin";

            Pnt_PaintToolIO.SaveWorkData(fullPath, workData);

            workData.textureName = filename;
        }

        /// <summary>
        /// Writes to the game data folder with the ".pttex" extension. The name passed in already
        /// carries its parts prefix.
        /// </summary>
        void SaveGameData(string filename, Pnt_UserTexture userTexture)
        {
            var path = Pnt_PaintToolGlobal.GetGameDataPath
            (
                Pnt_PaintToolGlobal.GetInst().craftType
            );

            if(System.IO.Directory.Exists(path) == false)
            {
                System.IO.Directory.CreateDirectory(path);
            }

            var fullPath = path +filename +".pttex";

            Pnt_PaintToolIO.SaveAsGameData(fullPath, userTexture);
        }

        /// <summary>
        /// Builds the same path that save and load use. File.Delete does nothing when the file does
        /// not exist.
        /// </summary>
        void DeleteWorkData(string filename)
        {
            var path = Pnt_PaintToolGlobal.GetWorkDataPath
            (
                Pnt_PaintToolGlobal.GetInst().craftType
            );

            var fullPath = path +filename +".bin";

            System.IO.File.Delete(fullPath);
        }

        /// <summary>
        /// Reports only whether the top menu window is active in the hierarchy.
        /// </summary>
        public bool GetActive()
        {
            return m_FileMenuWindow.GetActive();
        }

        /// <summary>
        /// Opening shows only the top menu, whereas closing hides every window so that no step
        /// stays on screen.
        /// </summary>
        public void SetActive(bool isActive)
        {
            if(isActive == true)
            {
                state = FileMenuStateEnum.SelectMenu;
                m_FileMenuWindow.SetActive(isActive);
            }
            else
            {
                state = FileMenuStateEnum.Unknown;
                m_FileMenuWindow            .SetActive(isActive);
                m_FileListWindow            .SetActive(isActive);
                m_ConfirmLoadWorkDataWindow .SetActive(isActive);
                m_InputWorkDataFilenameWindow.SetActive(isActive);
                m_InputGameDataFilenameWindow.SetActive(isActive);
                m_SelectDeleteDataTypeWindow.SetActive(isActive);
                m_ConfirmDeleteWorkDataWindow.SetActive(isActive);
            }
        }

    }

}
