// Working replacement for the core of the Simple Input plug-in, which this project does not ship: written
// from its callers in src/SimpleInputNamespace and CarUserController, not from the plug-in's own code.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using SimpleInputNamespace;

public class SimpleInput : MonoBehaviour
{
	public delegate void UpdateCallback();

	// Raised once a frame, for the inputs that read their source every frame.
	public static event UpdateCallback OnUpdate;

	private static SimpleInput instance;
	private static readonly List<AxisInput> trackedAxes = new List<AxisInput>();

	public class AxisInput : BaseInput<string, float>
	{
		public override void StartTracking()
		{
			if( instance == null )
			{
				instance = new GameObject( "SimpleInput" ).AddComponent<SimpleInput>();
				DontDestroyOnLoad( instance );
			}

			if( !trackedAxes.Contains( this ) )
				trackedAxes.Add( this );
		}

		public override void StopTracking()
		{
			trackedAxes.Remove( this );
		}
	}

	// What the tracked inputs of that axis feed, added together; 0 when none does.
	public static float GetAxis( string axis )
	{
		float value = 0f;
		foreach( AxisInput input in trackedAxes )
		{
			if( input.key == axis )
				value += input.value;
		}

		return value;
	}

	private void Update()
	{
		if( OnUpdate != null )
			OnUpdate();
	}
}

namespace SimpleInputNamespace
{
	// An input feeds its value under its key while it is tracked.
	public abstract class BaseInput<K, V>
	{
		public K key;
		public V value;

		public abstract void StartTracking();
		public abstract void StopTracking();
	}

	public interface ISimpleInputDraggableMultiTouch
	{
		int Priority { get; }

		// Returns true when this listener claims the update.
		bool OnUpdate( List<PointerEventData> mousePointers, List<PointerEventData> touchPointers, ISimpleInputDraggableMultiTouch activeListener );
	}

	public static class SimpleInputUtils
	{
		// Pixel distances times this are in pixels of a 1920x1080 screen.
		public static float ResolutionMultiplier { get { return 3000f / ( Screen.width + Screen.height ); } }
	}

	// Collects the pressed mouse and touch pointers and hands them to its listeners once a frame.
	public class SimpleInputMultiDragListener : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
	{
		private readonly List<ISimpleInputDraggableMultiTouch> listeners = new List<ISimpleInputDraggableMultiTouch>();
		private readonly List<PointerEventData> mousePointers = new List<PointerEventData>();
		private readonly List<PointerEventData> touchPointers = new List<PointerEventData>();
		private ISimpleInputDraggableMultiTouch activeListener;

		// Kept highest priority first.
		public void AddListener( ISimpleInputDraggableMultiTouch listener )
		{
			int index = 0;
			while( index < listeners.Count && listeners[index].Priority >= listener.Priority )
				index++;

			listeners.Insert( index, listener );
		}

		public void RemoveListener( ISimpleInputDraggableMultiTouch listener )
		{
			listeners.Remove( listener );
			if( activeListener == listener )
				activeListener = null;
		}

		public void OnPointerDown( PointerEventData eventData )
		{
			Pointers( eventData ).Add( eventData );
		}

		public void OnDrag( PointerEventData eventData )
		{
			List<PointerEventData> pointers = Pointers( eventData );
			int index = pointers.FindIndex( p => p.pointerId == eventData.pointerId );
			if( index >= 0 )
				pointers[index] = eventData;
		}

		public void OnPointerUp( PointerEventData eventData )
		{
			Pointers( eventData ).RemoveAll( p => p.pointerId == eventData.pointerId );
		}

		// The mouse's pointer ids are negative, a finger's are not.
		private List<PointerEventData> Pointers( PointerEventData eventData )
		{
			return eventData.pointerId < 0 ? mousePointers : touchPointers;
		}

		// Each listener is told which one claimed the last update.
		private void Update()
		{
			ISimpleInputDraggableMultiTouch claimed = null;
			foreach( ISimpleInputDraggableMultiTouch listener in listeners.ToArray() )
			{
				if( listener.OnUpdate( mousePointers, touchPointers, activeListener ) && claimed == null )
					claimed = listener;
			}

			activeListener = claimed;
		}
	}

	// One pointer dragged past swipeAmount, in its direction, feeds Value.
	[RequireComponent( typeof( SimpleInputMultiDragListener ) )]
	public abstract class SwipeGestureBase<K, V> : MonoBehaviour, ISimpleInputDraggableMultiTouch
	{
		private SimpleInputMultiDragListener eventReceiver;

		// Direction and distance, in pixels of a 1920x1080 screen.
		public Vector2 swipeAmount = new Vector2( 0f, 50f );

		protected abstract BaseInput<K, V> Input { get; }
		protected abstract V Value { get; }
		public abstract int Priority { get; }

		private void Awake()
		{
			eventReceiver = GetComponent<SimpleInputMultiDragListener>();
		}

		private void OnEnable()
		{
			eventReceiver.AddListener( this );
			Input.StartTracking();
		}

		private void OnDisable()
		{
			eventReceiver.RemoveListener( this );
			Input.StopTracking();
		}

		public bool OnUpdate( List<PointerEventData> mousePointers, List<PointerEventData> touchPointers, ISimpleInputDraggableMultiTouch activeListener )
		{
			Input.value = default( V );

			if( activeListener != null && activeListener.Priority > Priority )
				return false;

			List<PointerEventData> pointers = touchPointers.Count > 0 ? touchPointers : mousePointers;
			if( pointers.Count != 1 )
				return false;

			Vector2 dragged = ( pointers[0].position - pointers[0].pressPosition ) * SimpleInputUtils.ResolutionMultiplier;
			if( Vector2.Dot( dragged, swipeAmount ) < swipeAmount.sqrMagnitude )
				return false;

			Input.value = Value;
			return true;
		}
	}
}
