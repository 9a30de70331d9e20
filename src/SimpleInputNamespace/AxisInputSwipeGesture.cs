/*
 * Float-axis swipe gesture that hands the shared swipe base its axis, the value to report and
 * priority 1, below the pinch gesture's 2.
 */
namespace SimpleInputNamespace
{
	public class AxisInputSwipeGesture : SwipeGestureBase<string,float>
	{
		public SimpleInput.AxisInput axis = new SimpleInput.AxisInput();
		public float value = 1f;

		protected override BaseInput<string,float> Input { get { return axis; } }

		protected override float Value { get { return value; } }

		public override int Priority { get { return 1; } }
	}
}
