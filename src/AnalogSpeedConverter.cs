using UnityEngine;

/// <summary>
/// Sits on the speedometer needle. The needle's z angle falls from restAngle at the lowest speed to
/// fullScaleAngle at the highest, which CarUserController reads as the car's speed.
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class AnalogSpeedConverter : MonoBehaviour {

	public static AnalogSpeedConverter thisSpeedo;
	public float restAngle = 215f;
	public float fullScaleAngle = 15f;

	void Awake () {
		thisSpeedo = this;
	}

	public static void ShowSpeed (float speed, float min, float max) {
		float angle = Mathf.Lerp (thisSpeedo.restAngle, thisSpeedo.fullScaleAngle, (speed - min) / (max - min));
		thisSpeedo.transform.localEulerAngles = new Vector3 (0, 0, angle);
	}
}
