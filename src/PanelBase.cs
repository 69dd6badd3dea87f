using System;
using UnityEngine;
using UnityEngine.UI;

// Base of every panel: the static Instance, the panel's content object and button wiring.
public class PanelBase<T> : MonoBehaviour where T : PanelBase<T>
{
	public static T Instance;

	public GameObject UIGameObject;

	public virtual void Awake()
	{
		Instance = (T)this;
	}

	public virtual void Hide()
	{
		UIGameObject.SetActive(false);
	}

	protected void RegisterBtn(Button btn, Action action)
	{
		btn.onClick.AddListener(action.Invoke);
	}

	protected void RegisterBtn<P>(Button btn, Action<P> action, P param)
	{
		btn.onClick.AddListener(() => action(param));
	}

	protected void RegisterBtn(Button btn, Action<Button> action)
	{
		btn.onClick.AddListener(() => action(btn));
	}
}
