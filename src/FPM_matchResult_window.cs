/*
 * Shows a result comment window whose text is typed out. SetCommentStr stores the comment.
 * TypeWriterStart shows it and restarts the typing, while Skip shows it and finishes the typing at
 * once.
 */
using UnityEngine;

public class FPM_matchResult_window : AnimatorController {
    private const string cOpenAnimStr = "FPM_kgk_window_in";

    [SerializeField] private UILabel _comment;
    [SerializeField] private TypewriterEffect _typewriter;
    private string _commentStr;

    public void SetCommentStr(string str)
    {
        _commentStr = str;
    }

    public void TypeWriterStart()
    {
        _comment.text = _commentStr;
        _typewriter.ResetToBeginning();
    }

    public override void Open()
    {
        base.Open();
        gameObject.SetActive(true);
    }

    public void Skip()
    {
        gameObject.SetActive( true );
        Play( cOpenAnimStr, 1.0f );
        _comment.text = _commentStr;
        _typewriter.Finish();
    }

    protected override void Init()
    {
        base.Init();
        InitSetOpenAnimStr( cOpenAnimStr );
    }

    // Use this for initialization
    void Start () {
        gameObject.SetActive( false );
        // The text is cleared so nothing shows before the typewriter starts.
        _comment.text = null;
    }
}
