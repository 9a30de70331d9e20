/*
 * Drives a SimpleInput axis from a keyboard key. While enabled it tracks the axis, and on each
 * SimpleInput update it writes value while the key is held and 0 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


namespace SimpleInputNamespace
{
	public class AxisInputKeyboard : MonoBehaviour
	{
		public SimpleInput.AxisInput axis = new SimpleInput.AxisInput();

		[SerializeField]
		private KeyCode key;
		public float value = 1f;

		private void OnEnable()
		{
			axis.StartTracking();
			SimpleInput.OnUpdate += OnUpdate;
		}

		private void OnDisable()
		{
			axis.StopTracking();
			SimpleInput.OnUpdate -= OnUpdate;
		}

		private void OnUpdate()
		{
			axis.value = Input.GetKey( key ) ? value : 0f;
		}
	}
}
