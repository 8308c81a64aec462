using UnityEngine;

/// <summary>
/// Touch input read in world units through the main camera.
/// </summary>
public class Utility {

    public static bool isTouched() {
        return Input.touchCount > 0;
    }

    public static TouchPhase getTouched_Phase2D(int index) {
        return Input.GetTouch(index).phase;
    }

    public static Vector2 getPositionVector2() {
        return Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
    }
}
