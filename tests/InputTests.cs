/*
 * Feeds input into the SimpleInput axis components and reads the result back through
 * SimpleInput.GetAxis. The keyboard and mouse tests set the Input fields (held keys, raw mouse
 * axes, touch count) and step frames. The gesture tests send pointer down, drag and up events
 * straight to the pad's SimpleInputMultiDragListener, then step a frame and clear each pointer's
 * delta. Steering is checked through the loaded car's front wheels.
 */
using SimpleInputNamespace;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// Each axis input feeds SimpleInput.GetAxis while enabled, and the car steers by it.
public class InputTests : GameTest {
	[Fact]
	public void HeldKeyFeedsItsAxisWhileEnabled() {
		AxisInputKeyboard keys = new GameObject("Keys").AddComponent<AxisInputKeyboard>();
		keys.axis.key = "Horizontal";
		// Engine.Set assigns the component's key field by name. While RightArrow is held and the
		// component is enabled the axis reads 1; it reads 0 when the component is disabled or the
		// key is released.
		Engine.Set(keys, "key", KeyCode.RightArrow);
		Input.heldKeys.Add(KeyCode.RightArrow);
		Engine.Step();
		Assert.Equal(1f, SimpleInput.GetAxis("Horizontal"));
		keys.enabled = false;
		Engine.Step();
		Assert.Equal(0f, SimpleInput.GetAxis("Horizontal"));
		keys.enabled = true;
		Input.heldKeys.Clear();
		Engine.Step();
		Assert.Equal(0f, SimpleInput.GetAxis("Horizontal"));
	}

	[Fact]
	public void MouseMovementFeedsItsAxesOnlyWhileNoFingerTouches() {
		AxisInputMouse mouse = new GameObject("Mouse").AddComponent<AxisInputMouse>();
		mouse.xAxis.key = "Look X";
		mouse.yAxis.key = "Look Y";
		Input.rawAxes["Mouse X"] = 0.5f;
		Input.rawAxes["Mouse Y"] = -2f;
		Engine.Step();
		Assert.Equal(0.5f, SimpleInput.GetAxis("Look X"));
		Assert.Equal(-2f, SimpleInput.GetAxis("Look Y"));
		// One touch on screen zeroes both mouse axes even though the raw mouse values are
		// unchanged.
		Input.touchCount = 1;
		Engine.Step();
		Assert.Equal(0f, SimpleInput.GetAxis("Look X"));
		Assert.Equal(0f, SimpleInput.GetAxis("Look Y"));
	}

	[Fact]
	public void SteeringButtonsFeedHorizontalAndTurnTheFrontWheels() {
		Load("Level2");
		CarUserController car = Car;
		foreach (string side in new[] { "SteerLeft", "SteerRight" }) {
			AxisInputUI button = Get<AxisInputUI>(side);
			button.OnPointerDown(new PointerEventData());
			Engine.Step();
			// Full left or right gives an axis of -1 or 1 and a steer angle of -40 or 40 on both
			// front wheels, the axis times 40. Releasing the button brings the angle back to 0.
			float angle = side == "SteerLeft" ? -40f : 40f;
			Assert.Equal(angle / 40f, SimpleInput.GetAxis("Horizontal"));
			Assert.Equal(new[] { angle, angle }, new[] { car.wheelFL.steerAngle, car.wheelFR.steerAngle });
			button.OnPointerUp(new PointerEventData());
			Engine.Step();
			Assert.Equal(0f, car.wheelFR.steerAngle);
		}
	}

	static PointerEventData Touch(SimpleInputMultiDragListener pad, int id, float x, float y) {
		// The press position and the current position start equal, so later drags move away from
		// the touch point.
		PointerEventData touch = new PointerEventData { pointerId = id, position = new Vector2(x, y), pressPosition = new Vector2(x, y) };
		pad.OnPointerDown(touch);
		return touch;
	}

	// Moves a pointer for one frame, as the event system reports a drag.
	static void Drag(SimpleInputMultiDragListener pad, PointerEventData pointer, float dx, float dy) {
		pointer.delta = new Vector2(dx, dy);
		// The position advances by the delta before OnDrag, as an event-system drag would report
		// it.
		pointer.position += pointer.delta;
		pad.OnDrag(pointer);
	}

	static void Frame(params PointerEventData[] pointers) {
		Engine.Step();
		// Zeroing the deltas after each frame stops one drag's delta from being read again on the
		// next frame.
		foreach (PointerEventData pointer in pointers) pointer.delta = new Vector2(0, 0);
	}

	[Fact]
	public void PinchFeedsItsAxisAndOutranksTheSwipe() {
		GameObject pad = new GameObject("Pad");
		AxisInputSwipeGesture swipe = pad.AddComponent<AxisInputSwipeGesture>();
		swipe.axis.key = "Swipe";
		pad.AddComponent<AxisInputPinchGesture>().axis.key = "Zoom";
		SimpleInputMultiDragListener listener = pad.GetComponent<SimpleInputMultiDragListener>();
		// Two fingers 100 apart each move outward by 10, so the gap grows from 100 to 120 and Zoom
		// reads 20; moving them back gives -20.
		PointerEventData first = Touch(listener, 0, 100, 100), second = Touch(listener, 1, 200, 100);
		Drag(listener, first, -10, 0);
		Drag(listener, second, 10, 0);
		Frame(first, second);
		Assert.Equal(20f, SimpleInput.GetAxis("Zoom"), 3);
		Drag(listener, first, 10, 0);
		Drag(listener, second, -10, 0);
		Frame(first, second);
		Assert.Equal(-20f, SimpleInput.GetAxis("Zoom"), 3);
		// The second finger then moves 100 up and the first lifts. For two frames with one finger
		// left, both Zoom and Swipe read 0, so the remaining pinch finger does not produce a
		// swipe.
		Drag(listener, second, 0, 100);
		Frame(first, second);
		listener.OnPointerUp(first);
		for (int i = 0; i < 2; i++) {
			Frame(second);
			Assert.Equal(0f, SimpleInput.GetAxis("Zoom"));
			Assert.Equal(0f, SimpleInput.GetAxis("Swipe"));
		}
	}

	[Fact]
	public void OneFingerSwipePastItsDistanceFeedsItsAxis() {
		GameObject pad = new GameObject("Pad");
		AxisInputSwipeGesture swipe = pad.AddComponent<AxisInputSwipeGesture>();
		swipe.axis.key = "Swipe";
		SimpleInputMultiDragListener listener = pad.GetComponent<SimpleInputMultiDragListener>();
		PointerEventData finger = Touch(listener, 0, 100, 100);
		// The finger ends 60 below its press point, then 40 above it, then 60 above it; Swipe
		// reads 0, then 0, then 1.
		Drag(listener, finger, 0, -60);
		Frame(finger);
		Assert.Equal(0f, SimpleInput.GetAxis("Swipe"));
		Drag(listener, finger, 0, 100);
		Frame(finger);
		Assert.Equal(0f, SimpleInput.GetAxis("Swipe"));
		Drag(listener, finger, 0, 20);
		Frame(finger);
		Assert.Equal(1f, SimpleInput.GetAxis("Swipe"));
		// After the finger is released and a frame passes with no pointers, the axis returns to 0.
		listener.OnPointerUp(finger);
		Frame();
		Assert.Equal(0f, SimpleInput.GetAxis("Swipe"));
	}
}
