/*
 * Feeds raw mouse movement into two SimpleInput axes on each SimpleInput update while the
 * component is enabled.
 */
using UnityEngine;

namespace SimpleInputNamespace
{
	public class AxisInputMouse : MonoBehaviour
	{
		public SimpleInput.AxisInput xAxis = new SimpleInput.AxisInput();
		public SimpleInput.AxisInput yAxis = new SimpleInput.AxisInput();

		private void OnEnable()
		{
			xAxis.StartTracking();
			yAxis.StartTracking();

			SimpleInput.OnUpdate += OnUpdate;
		}

		private void OnDisable()
		{
			xAxis.StopTracking();
			yAxis.StopTracking();

			SimpleInput.OnUpdate -= OnUpdate;
		}

		private void OnUpdate()
		{
			// While any touch is down, both axes report 0 instead of the mouse deltas.
			if( Input.touchCount == 0 )
			{
				xAxis.value = Input.GetAxisRaw( "Mouse X" );
				yAxis.value = Input.GetAxisRaw( "Mouse Y" );
			}
			else
			{
				xAxis.value = 0f;
				yAxis.value = 0f;
			}
		}
	}
}
