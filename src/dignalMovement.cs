/*
 * TriggerOn slides this object by points on both x and y, linearly, over time seconds.
 */
using UnityEngine;

public class dignalMovement : MonoBehaviour {
    public float points;
    public float time;

    void TriggerOn()
    {
        iTween.MoveBy(gameObject, iTween.Hash("x", points, "y", points, "time", time, "easetype", "linear", "looptype", iTween.LoopType.none));
    }
}
