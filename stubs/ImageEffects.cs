// Stand-in for the camera image effects the scripts use (ColorCorrectionCurves, NoiseEffect). Not
// the effects themselves: plain components that hold their settings; nothing is rendered.
using UnityEngine;

public class ColorCorrectionCurves : MonoBehaviour
{
	public float saturation = 1f;
}

public class NoiseEffect : MonoBehaviour
{
}
