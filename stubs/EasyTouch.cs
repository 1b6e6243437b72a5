// Stand-in for EasyTouch: the touch-down event and the gesture's picked object.
using UnityEngine;

public class Gesture
{
    public GameObject pickedObject;
}

public static class EasyTouch
{
    public delegate void TouchDownHandler(Gesture gesture);
    public static event TouchDownHandler On_TouchDown;

    /// <summary>Host: a finger down on that object.</summary>
    public static void Touch(GameObject picked)
    {
        On_TouchDown?.Invoke(new Gesture { pickedObject = picked });
    }
}
