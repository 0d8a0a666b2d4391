// Stand-in for the iTween plug-in (not its code): linear moves and scales on the stand-in's clock
// that end exactly on their target; a new tween of the same kind on an object replaces the old one.
using UnityEngine;

public class iTween
{
    public static void MoveTo(GameObject target, Vector3 position, float time) { Engine.AgregarTween(target, false, position, time); }

    public static void ScaleTo(GameObject target, Vector3 scale, float time) { Engine.AgregarTween(target, true, scale, time); }
}
