/*
 * Numbers three enable behaviours 0 to 2, so DoNothing is the enum's zero default.
 */
namespace AnimationOrTween
{
    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2,
    }
}
