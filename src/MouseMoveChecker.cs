/*
 * Each frame, records whether the mouse moved at least one pixel since the previous frame; IsMoved
 * returns the flag from the latest Update.
 */
using UnityEngine;

public class MouseMoveChecker : MonoBehaviour
{
    static Vector2 lastPos;
    static bool isMoved;

    public static MouseMoveChecker inst;

    void Awake()
    {
        inst = this;
    }


    public static bool IsMoved()
    {
        return isMoved;
    }

    void Update()
    {
        Vector2 currentPos = (Vector2)Input.mousePosition;

        if (Vector2.Distance(currentPos, lastPos) >= 1f)
        {
            isMoved = true;
        }
        else
        {
            isMoved = false;
        }

        lastPos = currentPos;
    }
}
