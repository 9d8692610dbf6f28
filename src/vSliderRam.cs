/*
 * Holds one static float, TrainSpeedValue, set and read directly through the class with no
 * instance.
 */
using UnityEngine;

public class vSliderRam : MonoBehaviour
{
    public static float TrainSpeedValue;
}
