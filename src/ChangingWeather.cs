/*
 * Holds one static flag, brightnessHigh, set and read directly through the class with no instance.
 */
using UnityEngine;

public class ChangingWeather : MonoBehaviour
{
    public static bool brightnessHigh;
}
