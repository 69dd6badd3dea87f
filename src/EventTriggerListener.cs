using System;
using UnityEngine;
using UnityEngine.EventSystems;

// Passes a button's press and release on, with its object.
public class EventTriggerListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public Action<GameObject> onDown;

	public Action<GameObject> onUp;

	public void OnPointerDown(PointerEventData eventData)
	{
		if (onDown != null)
		{
			onDown(gameObject);
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (onUp != null)
		{
			onUp(gameObject);
		}
	}
}
