/*
 * Plays the event opening title and then loads the match scene. Update runs a frame-driven
 * sequence in Seq: the title logo shrinks in, pauses and darkens. Then the month and "open"
 * sprites fade and slide into place, the match mode sprite appears, and the scene holds and fades
 * out. Finally the normal or tournament scene loads, chosen by match kind. Pressing any key
 * switches to a quick mode that shortens the darkening, the hold and the fade-out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OM_Match_Title : MonoBehaviour {
    GameObject Obj_Bg_Logo;
    GameObject Obj_Event_Month;
    GameObject Obj_Event_Open;
    GameObject Obj_MatchMode;

    int month;

    /// <summary>
    /// Current step of the Update sequence: 0 to 7 play the intro, 50 loads the next scene, and 100
    /// hides the sprites and restarts at 0.
    /// </summary>
    int Seq = 0;
    float scale_title = 10.0f;
    float color_title = 1.0f;
    float color_logo = 1.0f;
    float delay = 2.0f;

    float offset_logo;

    Vector3 Pos_Obj_Event_Month;
    Vector3 Pos_Obj_Event_Open;

    // 早送りモード
    bool flg_QuickMode = false;

    void Awake()
    {
       FP_ProgressData prog_dat = FP_ProgressData.GetCurrent();
       // The month number also chooses the month sprite name in Set_Parts, for example month 4 in
       // English becomes "4_e".
       month = prog_dat.date.month;

       Obj_Bg_Logo = GameObject.Find( "Obj_Title" );
       Obj_Event_Month = GameObject.Find( "Obj_Event_Month" );
       Obj_Event_Open = GameObject.Find( "Obj_Event_Open" );
       Obj_MatchMode = GameObject.Find( "Obj_MatchMode" );

       // All four objects start hidden, and Update shows them step by step.
       Obj_Bg_Logo.SetActive( false );
       Obj_Event_Month.SetActive( false );
       Obj_Event_Open.SetActive( false );
       Obj_MatchMode.SetActive( false );

        // 試合開始前
        Guide.inst.ChangeID( 215 );
    }

    void Set_Parts()
    {
        FP_ProgressData prog_dat = FP_ProgressData.GetCurrent();

        if ( SaveData.inst.optionSettings.language == Language.EN )
        {
            Ngui_Lib.ChangeTexture_SizeAdjust( Obj_Event_Open, "open_e");
            Ngui_Lib.ChangeTexture_SizeAdjust( Obj_Event_Month, month + "_e");
        }
        else
        {
            Ngui_Lib.ChangeTexture_SizeAdjust( Obj_Event_Open, "open_j" );
            Ngui_Lib.ChangeTexture_SizeAdjust( Obj_Event_Month, month + "_j" );
        }

        // 中央位置に自動調整

        UISprite sprite = Obj_Event_Month.GetComponent<UISprite>();
        UIWidget widget = sprite.GetComponent<UIWidget>();
        float width0 = widget.width;
        
        sprite = Obj_Event_Open.GetComponent<UISprite>();
        widget = sprite.GetComponent<UIWidget>();
        float width1 = widget.width;

        // Both sprites get x = (width0 - width1) / 2, so widths 200 and 100 give 50.
        float offset_x = -( ( width0 + width1) / 2.0f - width0);
        
        Vector3 pos = Obj_Event_Month.transform.localPosition;
        pos.x = offset_x;
        Obj_Event_Month.transform.localPosition = pos;

        pos = Obj_Event_Open.transform.localPosition;
        pos.x = offset_x;
        Obj_Event_Open.transform.localPosition = pos;


        if ( prog_dat.IsCrossPromotion() )
        {
            Ngui_Lib.ChangeTexture( Obj_MatchMode, "fpm_title_02_c" );
        }
        else if ( prog_dat.myMatchBookingData.matchKind == FP_MatchKind.Normal )
        {
            Ngui_Lib.ChangeTexture( Obj_MatchMode, "fpm_title_01_c" );
        }
        else 
        {
            Ngui_Lib.ChangeTexture( Obj_MatchMode, "fpm_title_10_c" );
        }
        // The mode sprite stays hidden until the step 4 fade completes.
        Obj_MatchMode.SetActive( false );
    }

	// Update is called once per frame
	void Update () {
        FP_ProgressData prog_dat = FP_ProgressData.GetCurrent();

        // 任意のキーを入力したら早送りモードに突入
        if ( !flg_QuickMode && Input.anyKey )
        {
            flg_QuickMode = true;
        }

        switch ( Seq )
        {
            case 0:

                Fade.GetInst().FadeIn( 10, 1 );
                Menu_SoundManager.Play_SE_Loop( Menu_SoundManager.SYSTEM_SOUND.BURNING1_LOOP_1, Menu_SoundManager.AudioSrcEnum.Generic1, 0.6f );

                Set_Parts();
                // Positions are saved after Set_Parts has moved the sprites, so the slide in step
                // 4 ends at the centred spot.
                Pos_Obj_Event_Month = Obj_Event_Month.transform.localPosition;
                Pos_Obj_Event_Open= Obj_Event_Open.transform.localPosition;

                delay = 0.0f;
                scale_title = 10.0f;
                color_title = 1.0f;
                color_logo = 0.0f;
                offset_logo = 50.0f;

                Obj_Bg_Logo.SetActive( true );

                Obj_Bg_Logo.transform.localScale = new Vector3( scale_title, scale_title, 1.0f );
                Ngui_Lib.change_color( Obj_Bg_Logo, Color.white );

                Seq++;
                break;

            case 1:

                float old_delay = delay;
                delay += Time.deltaTime;

                // The sound plays once, on the frame where delay first reaches 0.1 s.
                if(old_delay < 0.1f && delay >= 0.1f)
                {
                    Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.BODY_WATER, Menu_SoundManager.PLAY_TYPE.ONCE );
                }
                // Scale shrinks by a factor of 0.8 per frame from 10. Since 10 × 0.8^11 ≈ 0.86,
                // the logo reaches size 1 on the eleventh frame.
                scale_title *= 0.8f;

                if ( scale_title < 1.0f )
                {
                    scale_title = 1.0f;
                    Seq++;
                    delay = 0.0f;
                }
                Obj_Bg_Logo.transform.localScale = new Vector3( scale_title, scale_title, 1.0f );
                break;

            case 2:

                delay += Time.deltaTime;

                if ( delay > 0.25f )
                {
                    delay = 0.0f;
                    Seq++;
                }
                break;

            case 3:

                // Brightness falls each frame down to a floor of 0.2. At 0.98 per frame that takes
                // 80 frames (0.98^80 ≈ 0.199), and at 0.5 in quick mode it takes 3 frames (0.125).
                if ( flg_QuickMode )
                {
                    color_title *= 0.5f;
                }
                else
                {
                    color_title *= 0.98f;
                }

                if ( color_title < 0.2f )
                {
                    color_title = 0.2f;
                    Seq++;
                }

                Color color = new Color( color_title, color_title, color_title, 1.0f );

                Ngui_Lib.change_color( Obj_Bg_Logo, color );
                break;

            case 4:

                // Alpha rises from 0 with elapsed time, so the fade-in takes about one second.
                color_logo += Time.deltaTime;

                if ( color_logo > 1.0f )
                {
                    color_logo = 1.0f;
                    Obj_MatchMode.SetActive( true );

                    Seq++;
                }

                // The beep plays only on the first frame of this step, while the month sprite is
                // still inactive.
                if(!Obj_Event_Month.activeSelf)
                {
                    Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.BEEP_INPUT, Menu_SoundManager.PLAY_TYPE.ONCE );
                }
                Obj_Event_Month.SetActive( true );
                Obj_Event_Open.SetActive( true );
                Ngui_Lib.change_color_alpha( Obj_Event_Month, color_logo);
                Ngui_Lib.change_color_alpha( Obj_Event_Open, color_logo);

                // The offset starts at 50 and shrinks by a factor of 0.9 per frame, so the sprites
                // rise from 50 units lower in y and settle onto their saved positions.
                offset_logo *= 0.9f;

                Vector3 pos = Pos_Obj_Event_Month;
                pos.y -= offset_logo;
                Obj_Event_Month.transform.localPosition = pos;
                
                pos = Pos_Obj_Event_Open;
                pos.y -= offset_logo;
                Obj_Event_Open.transform.localPosition = pos;

                break;

            case 5:

                if ( flg_QuickMode )
                {
                    // The 3 s hold becomes 0.3 s in quick mode.
                    delay += Time.deltaTime * 10.0f;
                }
                else
                {
                    delay += Time.deltaTime;
                }

                if ( delay > 3.0f )
                {
                    Seq++;
                }
                break;

            case 6:
                if ( flg_QuickMode )
                {
                    // Quick mode uses a fade length of 5 instead of 20.
                    Fade.GetInst().FadeOut( 5, -1 );
                }
                else
                {
                    Fade.GetInst().FadeOut( 20, -1 );
                }
                Seq++;
                break;

            case 7:

                // The looping fire sound started in step 0 is stopped only after the fade
                // finishes.
                if ( Fade.GetInst().IsFadeFinish() )
                {
                    Menu_SoundManager.StopSE( Menu_SoundManager.AudioSrcEnum.Generic1 );
                    Seq = 50;

                }
                break;

            case 50:
                // Normal matches load the normal match scene, and any other match kind loads the
                // tournament scene.
                if(prog_dat.myMatchBookingData.matchKind == FP_MatchKind.Normal)
                {
                    SceneManager.LoadScene("Scene_FP_Match_Normal");
                }
                else
                {
                    SceneManager.LoadScene("Scene_FP_Match_Tournament");
                }
                break;

            case 100:
                Obj_Bg_Logo.SetActive( false );
                Obj_Event_Month.SetActive( false );
                Obj_Event_Open.SetActive( false );

                Seq = 0;
                break;
        }
	}
}
