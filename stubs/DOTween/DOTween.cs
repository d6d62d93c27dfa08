// Stand-in for DOTween (Demigiant's tween engine, DG.Tweening): src/ only names the namespace
// (three Menu_Workshop_* files) and starts no tween, so this holds just the namespace's entry class.
namespace DG.Tweening { public static class DOTween { } }
