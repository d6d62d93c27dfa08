/*
 * Shows one month's event result: current and maximum audience, satisfaction, match form, venue
 * and a month heading. SetContentsInfo stores the final values and zeroes the displays. CountUp
 * then lets Update raise both figures linearly over one second. SetEndValue, reached through Skip
 * or when the timer runs out, writes the final figures and colours them red when they fall short.
 */
using UnityEngine;

public class FPM_matchResult_contents : MonoBehaviour
{
    private const float cCountUpTime = 1.0f;

    [SerializeField] private UILabel _nowAudience;
    [SerializeField] private UILabel _maxAudience;
    [SerializeField] private UILabel _satisfaction;
    [SerializeField] private UILabel _matchForm;
    [SerializeField] private UILabel _venue;
    [SerializeField] private UILabel _month;
    [SerializeField] private UISprite _audienceSpr;
    [SerializeField] private UISprite _satisfactionSpr;
    [SerializeField] private UISprite _formSpr;
    [SerializeField] private UISprite _venueSpr;
    [SerializeField] private UILabel _rightUpperLabel;
    private int _nowAudienceVal;
    private int _maxAudienceVal;
    private float _satisfactionVal;
    private float _timer;
    private bool _countUp;
    private int _seToggle;

    public void SetContentsInfo( int nowAudience, int maxAudience, float satisfaction, string matchForm, string venue, int month )
    {
        _nowAudienceVal = nowAudience;
        _maxAudienceVal = maxAudience;
        _satisfactionVal = satisfaction;
        _maxAudience.text = '/' + maxAudience.ToString();
        _matchForm.text = matchForm;
        _venue.text = venue;

        string text = null;
        if(SaveData.GetLanguage() == Language.EN)
        {
            // In English the heading uses Month_EN[month - 1], so month 1 reads entry 0, and a
            // month of 0 leaves the text null.
            if ( month != 0 ) text = FP_StringData.Month_EN[month - 1] + "　Event Results";
        }
        else
        {
            text = month.ToString() + "月興行結果";
        }
        _rightUpperLabel.text = text;

        _nowAudience.text = "○0";
        _satisfaction.text = "0.0％";
    }

    public void CountUp()
    {
        _timer = 0.0f;
        _countUp = true;
    }

    public void Skip()
    {
        SetEndValue();
    }

    public bool IsCountUp()
    {
        return _countUp;
    }

    public void SetEndValue()
    {
        _timer = cCountUpTime;
        _countUp = false;
        _nowAudience.text = '○' + _nowAudienceVal.ToString();
        // Audience below 60% of capacity turns red, for example 500 of 1000 gives 0.5. With a zero
        // capacity the float division gives infinity or NaN, and neither is below 0.6, so the
        // colour does not change.
        float rate = ( float )_nowAudienceVal / ( float )_maxAudienceVal;
        if(rate < 0.6f)
        {
            _nowAudience.color = Color.red;
        }
        _satisfaction.text = _satisfactionVal.ToString("0.0") + '％';
        if ( _satisfactionVal < 60.0f )
        {
            _satisfaction.color = Color.red;
        }
    }

    private void Awake()
    {
        if ( ( int )SaveData.GetLanguage() == 0 ) ;
        else
        {
            _audienceSpr.spriteName = "FPM_kgk_title_s_ue_01_e";
            _satisfactionSpr.spriteName = "FPM_kgk_title_s_ue_02_e";
            _formSpr.spriteName = "FPM_kgk_title_s_sita_01_e";
            _venueSpr.spriteName = "FPM_kgk_title_s_sita_02_e";
        }
    }

    // Use this for initialization
    void Start()
    {
        // 書き換えられない仕様になってる
        _month.enabled = false;
        // 書き換えられない仕様になってる
        _rightUpperLabel.GetComponent<UISprite>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        float deltaTime = Time.deltaTime;

        if ( _countUp )
        {
            // Once a second has passed, the final values are written and _countUp clears, which
            // ends the count-up.
            if ( _timer >= cCountUpTime )
            {
                SetEndValue();
            }
            else
            {
                // _seToggle cycles between 0 and 1, so the sound effect starts on every other
                // frame during the count-up.
                if ( _seToggle == 0 )
                {
                    Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.GAB_WALK_SAND_a, Menu_SoundManager.PLAY_TYPE.ONCE, 0.5f );
                }
                ++_seToggle;
                if ( _seToggle >= 2 )
                {
                    _seToggle = 0;
                }
                // Linear interpolation: with 0.5 s elapsed, an audience of 1000 shows ○500 and a
                // satisfaction of 80.0 shows 40.0％.
                float rate = _timer / cCountUpTime;
                int audience = ( int )( _nowAudienceVal * rate );
                float satisfaction = _satisfactionVal * rate;
                _nowAudience.text = '○' + audience.ToString();
                _satisfaction.text = satisfaction.ToString( "0.0" ) + '％';
            }
        }
        // The timer advances after the check, so the first frame after CountUp shows zero and the
        // display stays one frame behind the timer.
        _timer += deltaTime;
    }
}
