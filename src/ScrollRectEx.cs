/*
 * A ScrollRect that passes its begin-drag, drag and end-drag events on to other objects, so one
 * drag moves several views. In Start the list of partner objects is taken from the required
 * ScrollViewExParam. Each override runs the base ScrollRect handling first, then forwards the
 * event through ScrollViewPassEvent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(ScrollViewExParam))]
public class ScrollRectEx : ScrollRect
{
	[SerializeField]
	public GameObject[] scroll_together_array;
	private ScrollViewExParam ex_param_comp;
	// Set while this view forwards an event, so views that list each other pass it on only once.
	private bool passing_event;

	protected override void Awake()
	{
		base.Awake();

    }

	protected override void Start()
	{
		base.Start();
		ex_param_comp = this.transform.gameObject.GetComponent<ScrollViewExParam>();
		if (ex_param_comp) 
		{
			// Replaces any list set in the inspector. Before Start runs, the serialized list is
			// used.
			scroll_together_array = ex_param_comp.scroll_together_array;
		}
	}

	public override void OnBeginDrag(PointerEventData eventData)
	{
		base.OnBeginDrag(eventData);

		ScrollViewPassEvent<IBeginDragHandler>(eventData, ExecuteEvents.beginDragHandler, scroll_together_array);
	}

	public override void OnEndDrag(PointerEventData eventData)
	{
		base.OnEndDrag(eventData);

		ScrollViewPassEvent<IEndDragHandler>(eventData, ExecuteEvents.endDragHandler, scroll_together_array);
	}

	public override void OnDrag(PointerEventData eventData)
	{
		base.OnDrag(eventData);

		ScrollViewPassEvent<IDragHandler>(eventData, ExecuteEvents.dragHandler, scroll_together_array);
	}

	public void ScrollViewPassEvent<T>(PointerEventData eventData, ExecuteEvents.EventFunction<T> function, GameObject[] game_obj_array) where T : IEventSystemHandler
	{
		if (game_obj_array == null || passing_event)
		{
			return;
		}
		// Set before forwarding because ExecuteEvents runs the partner's handler at once. If A
		// lists B and B lists A, B forwards back to A, which sees the flag and returns.
		passing_event = true;

		foreach (var game_obj in game_obj_array)
		{
			var comp = game_obj.GetComponent<ScrollRect>();
			// Objects without a ScrollRect are skipped.
			if(comp != null)
			{
				PassEvent<T>(eventData, function, game_obj);
			}
		}
		passing_event = false;
	}

	public void PassEvent<T>(PointerEventData data, ExecuteEvents.EventFunction<T> function, GameObject target) where T : IEventSystemHandler
    {
        ExecuteEvents.Execute(target, data, function); 
    }

}
