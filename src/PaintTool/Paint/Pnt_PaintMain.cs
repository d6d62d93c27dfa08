/*
 * Runs the paint scene's lifetime. Start begins a fade-in, loads saved work data for the current
 * texture if a file exists, and applies it to the canvas and the operation panels. Update then
 * advances a small state machine: the fade-in moves to Exec once the fade finishes. FadeOut is
 * entered from outside through the public state setter, and when that fade finishes the scene
 * returns to the start menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace PaintTool.Paint
{
    /// <summary>
    /// ペイント本体.
    /// </summary>
    public class Pnt_PaintMain : MonoBehaviour
    {
        /// <summary>
        /// ペイント本体の状態.
        /// </summary>
        public enum StateEnum
        {
            FadeIn,
            Exec,
            FadeOut,
            Finished
        }

        private static Pnt_PaintMain s_Inst;

        public StateEnum state{ get; set;}

        /// <summary>
        /// インスタンスの取得.
        /// </summary>
        /// <returns>The inst.</returns>
        public static Pnt_PaintMain GetInst()
        {
            return s_Inst;
        }

        private void Awake()
        {
            s_Inst = this;
        }

        // Use this for initialization
        void Start()
        {
            Fade.GetInst().FadeIn(30, 0);

            state = StateEnum.FadeIn;

            //テクスチャの設定
            Pnt_PaintToolGlobal.GetInst().paintToolState = PaintToolStateEnum.Paint;
            Pnt_WorkData workData = Pnt_PaintToolGlobal.GetInst().workData;

            // The file path is the craft type's work data directory plus the texture name plus
            // ".bin", so a texture named "a" looks for "a.bin" there. With no file, the existing
            // work data is applied unchanged.
            string fileDataPath = Pnt_PaintToolGlobal.GetWorkDataPath(Pnt_PaintToolGlobal.GetInst().craftType);

            string fileName = fileDataPath + workData.textureName + ".bin";
            if (System.IO.File.Exists(fileName) == true)
            {
                Pnt_PaintToolIO.LoadWorkData(fileName, workData);
            }

            // These singletons are filled in by their own Awake methods, which Unity runs before
            // any Start in a loaded scene, so they are ready here.
            Pnt_PaintCanvas canvas = Pnt_PaintCanvas.GetInst();
            Pnt_PaintOperation operation = Pnt_PaintOperation.GetInst();
            Pnt_OperationThickness opeThickness = Pnt_OperationThickness.GetInst();
            Pnt_OperationScale opeScale = Pnt_OperationScale.GetInst();
            Pnt_QuickColorPicker opeQuickColor = Pnt_QuickColorPicker.GetInst();

            //ワークデータの適用
            Pnt_PaintToolGlobal.ApplyCanvas(workData, canvas);
            Pnt_PaintToolGlobal.ApplyOperation(workData, operation, opeThickness, opeScale, opeQuickColor);
        }

        // Update is called once per frame
        void Update()
        {
            switch (state)
            {
                case StateEnum.FadeIn:
                    {
                        if (Fade.GetInst().IsFadeFinish())
                        {
                            state = StateEnum.Exec;
                        }
                    }
                    break;
                case StateEnum.Exec:
                    break;
                case StateEnum.FadeOut:
                    {
                        if (Fade.GetInst().IsFadeFinish())
                        {
                            //シーン遷移
                            SceneManager.LoadScene("Pnt_StartMenu");
                            // Moving to Finished right after LoadScene stops later frames from
                            // requesting the scene load again before it completes.
                            state = StateEnum.Finished;
                        }
                    }
                    break;
                case StateEnum.Finished:
                    {
                        //do nothing.
                    }
                    break;
            }
        }
    }
}
