/*
 * Turns a two-finger pinch into an axis value. The required multi-drag listener calls OnUpdate
 * with the current pointers. The axis is cleared on each call and then set to the frame's change
 * in finger spacing, and the return value reports whether a pinch was read.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace SimpleInputNamespace
{
	[RequireComponent( typeof( SimpleInputMultiDragListener ) )]
	public class AxisInputPinchGesture : MonoBehaviour, ISimpleInputDraggableMultiTouch
	{
		private SimpleInputMultiDragListener eventReceiver;

		public SimpleInput.AxisInput axis = new SimpleInput.AxisInput();
		public float sensitivity = 1f;

		public bool invertValue = false;

		public int Priority { get { return 2; } }

		private void Awake()
		{
			eventReceiver = GetComponent<SimpleInputMultiDragListener>();
		}

		private void OnEnable()
		{
			eventReceiver.AddListener( this );
			axis.StartTracking();
		}

		private void OnDisable()
		{
			eventReceiver.RemoveListener( this );
			axis.StopTracking();
		}

		public bool OnUpdate( List<PointerEventData> mousePointers, List<PointerEventData> touchPointers, ISimpleInputDraggableMultiTouch activeListener )
		{
			axis.value = 0f;

			// This gesture has priority 2, so an active listener with a higher priority takes the
			// frame.
			if( activeListener != null && activeListener.Priority > Priority )
				return false;

			if( touchPointers.Count < 2 )
			{
				// When this pinch held control and one finger remains, that finger's press
				// position is moved to where it is now, so offsets measured from pressPosition
				// restart there.
				if( activeListener == this && touchPointers.Count == 1 )
					touchPointers[0].pressPosition = touchPointers[0].position;

				return false;
			}

			PointerEventData firstTouch = touchPointers[touchPointers.Count - 1];
			PointerEventData secondTouch = touchPointers[touchPointers.Count - 2];

			// Previous positions are taken as position minus delta, so a spacing of 100 growing to
			// 110 gives 10.
			float delta = Mathf.Abs( ( secondTouch.position - firstTouch.position ).magnitude - ( secondTouch.position - secondTouch.delta - ( firstTouch.position - firstTouch.delta ) ).magnitude );
			bool zoomOut = ( secondTouch.position - firstTouch.position ).sqrMagnitude < ( secondTouch.position - secondTouch.delta - ( firstTouch.position - firstTouch.delta ) ).sqrMagnitude;
			// Spreading the fingers gives a positive value and pinching them gives a negative one,
			// and invertValue flips that.
			if( invertValue != zoomOut )
				delta = -delta;

			axis.value = delta * sensitivity * SimpleInputUtils.ResolutionMultiplier;
			return true;
		}
	}
}
