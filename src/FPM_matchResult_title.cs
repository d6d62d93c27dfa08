/*
 * Shows the result title banner for great success, success or failure and plays a matching sound
 * when opened. SetResult must run before Open for a sound to play, because Open treats the default
 * SELECT value of _soundID as meaning no sound was chosen.
 */
using UnityEngine;

public class FPM_matchResult_title : AnimatorController
{
    private const string cOpenAnimStr = "test_anime2";

    public enum eResult
    {
        greatSuccess,
        success,
        failure,
    }


    [SerializeField] private UISprite _titleSpr;
    private Menu_SoundManager.SYSTEM_SOUND _soundID = Menu_SoundManager.SYSTEM_SOUND.SELECT;

    public void SetResult(eResult result)
    {
        string spriteName = null;
        string ext = string.Empty;
        // English picks the "_e" variant of each banner sprite.
        if ( SaveData.GetLanguage() == Language.EN ) ext = "_e";
        switch (result)
        {
            case eResult.greatSuccess:
                spriteName = "FPM_kgk_title_b_01" + ext;
                _soundID = Menu_SoundManager.SYSTEM_SOUND.INSPIRATION;
                break;
            
            case eResult.success:
                spriteName = "FPM_kgk_title_b_02" + ext;
                _soundID = Menu_SoundManager.SYSTEM_SOUND.SCENCE_SIFT;
                break;
            
            case eResult.failure:
                spriteName = "FPM_kgk_title_b_03" + ext;
                _soundID = Menu_SoundManager.SYSTEM_SOUND.MIND_C;
                break;
        }
        _titleSpr.spriteName = spriteName;
    }

    public void Skip()
    {
        // Skip shows the banner and plays the open animation with the argument 1.0, without the
        // sound that Open plays.
        gameObject.SetActive( true );
        Play( cOpenAnimStr, 1.0f );
    }

    // Use this for initialization
    void Start ()
    {
        // The banner is hidden at start and appears only through Open or Skip.
        gameObject.SetActive( false );
	}

    public override void Open()
    {
        base.Open();
        // サウンドを鳴らす(ここじゃないとならない理由はない。とりあえずここにしておく。)
        if ( _soundID != Menu_SoundManager.SYSTEM_SOUND.SELECT )
        {
            Menu_SoundManager.Play_SE( _soundID, Menu_SoundManager.PLAY_TYPE.ONCE );
        }
        gameObject.SetActive( true );
    }

    protected override void Init()
    {
        base.Init();
        InitSetOpenAnimStr( cOpenAnimStr );
    }
}
