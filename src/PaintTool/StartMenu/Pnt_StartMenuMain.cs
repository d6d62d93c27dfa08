/*
 * Runs the start menu scene as a small state machine. Start fades in, marks the paint tool as
 * being in its start menu and shows only the menu that matches the current craft type. Update
 * waits for each fade to finish before moving on. Menus ask for a scene change by starting a fade
 * out and setting state to FadeOutDebugMenu or FadeOutPaint; once the fade ends the matching scene
 * loads and the state becomes Finished, so the load is requested only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace PaintTool.StartMenu
{
    public class Pnt_StartMenuMain : MonoBehaviour
    {
        //-----------------------------------------
        public enum StateEnum
        {
            FadeIn,
            Exec,
            FadeOutDebugMenu,
            FadeOutPaint,
            Finished,
        }
        public StateEnum state { get; set; }

        //-----------------------------------------
        // [Unity Function] Initialized to be instance.
        private void Awake()
        {
            // Set in Awake so the menus, which write state through GetInst, can find this
            // instance.
            s_Inst = this;
        }

        //-----------------------------------------
        // [Unity Function]
        private void Start()
        {
            Cursor.visible = true;
            Fade.GetInst().FadeIn(30, 0);
            state = StateEnum.FadeIn;
            Pnt_PaintToolGlobal.GetInst().paintToolState = PaintToolStateEnum.StartMenu;

            // The current craft.
            if (Pnt_PaintToolGlobal.GetInst().craftType == CraftTypeEnum.CharaCraft)
            {
                Pnt_CharaCraftMenu.GetInst().SetActive(true);
                Pnt_SignboardCraftMenu.GetInst().SetActive(false);
            }
            else if (Pnt_PaintToolGlobal.GetInst().craftType == CraftTypeEnum.SignboardCraft)
            {
                Pnt_CharaCraftMenu.GetInst().SetActive(false);
                Pnt_SignboardCraftMenu.GetInst().SetActive(true);
            }
        }

        //-----------------------------------------
        // [Unity Function]
        private void Update()
        {
            switch (state)
            {
                case StateEnum.FadeIn:
                    if (Fade.GetInst().IsFadeFinish())
                    {
                        state = StateEnum.Exec;
                    }
                    break;

                // Nothing happens here; the active menu object handles input and later sets a
                // fade-out state.
                case StateEnum.Exec:
                    break;

                case StateEnum.FadeOutDebugMenu:
                    if (Fade.GetInst().IsFadeFinish())
                    {
                        GlobalParam.LoadScene("DebugMenu", false);
                        // Moving to Finished keeps later frames from requesting the load again
                        // before the scene switch takes effect.
                        state = StateEnum.Finished;
                    }
                    break;

                case StateEnum.FadeOutPaint:
                    if (Fade.GetInst().IsFadeFinish())
                    {
                        SceneManager.LoadScene("Pnt_Paint");
                        state = StateEnum.Finished;
                    }
                    break;

                case StateEnum.Finished:
                    break;
            }
        }

        //-----------------------------------------
        IEnumerator LoadNext(string _scene_name)
        {
            // Loads in the background with activation held back until progress reaches 0.9, where
            // Unity stops reporting progress until activation is allowed, and then lets the scene
            // activate.
            AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);
            async.allowSceneActivation = false;
            while (async.progress < 0.9f)
            {
                yield return new WaitForSeconds(0f);
            }
            async.allowSceneActivation = true;
            yield return async;
        }

        //-----------------------------------------
        /// <summary>
        /// シングルトンインスタンスを取得.
        /// </summary>
        public static Pnt_StartMenuMain GetInst()
        {
            return s_Inst;
        }
        private static Pnt_StartMenuMain s_Inst = null;
    }
}
