/*
 * A script with no behaviour of its own, holding only the static flag SliderPulled.
 */
using UnityEngine;

public class cameraControl : MonoBehaviour
{
	public static bool SliderPulled;
}
