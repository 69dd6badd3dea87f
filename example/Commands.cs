/*
 * Runs one text command against the live scene and returns what to print, or an empty string when
 * there is nothing to print. Run dispatches on the first word. Names such as
 * "CarsView.btnColors[1]" are turned into objects by Target, which finds the component through
 * View and reads its public field. Scene changes go through EngineHost.Call, and time advances
 * only through Frames. Any exception thrown by a command comes back as a "cannot: " reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The player's side: one command a line; Run returns what it prints.
/// </summary>
public static class Commands
{
	public static string Run(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Split drops empty entries, so extra spaces make no blank words; a blank line or a "#"
		// line prints nothing.
		if (w.Length == 0 || w[0].StartsWith("#"))
		{
			return "";
		}
		try
		{
			switch (w[0])
			{
			case "click":
				// A missing target word, or a field that is not a Button (null after "as"), throws
				// on the next use and ends in the "cannot" reply.
				Button button = Target(w[1]) as Button;
				if (!button.gameObject.activeInHierarchy)
				{
					return w[1] + " is not active";
				}
				EngineHost.Call(button.onClick.Invoke);
				return "";
			case "hold":
				// The words between the command and the last word are targets, and the last word
				// is the frame count: "hold GameView.btnBrakeA1 30" presses one button for 30
				// frames.
				return Hold(w.Skip(1).SkipLast(1).ToArray(), int.Parse(w[w.Length - 1]));
			case "frames":
				Frames(int.Parse(w[1]));
				return "";
			case "select":
				Dropdown drop = Target(w[1]) as Dropdown;
				EngineHost.Call(() => drop.value = int.Parse(w[2]));
				return "";
			case "tilt":
				Input.acceleration = new Vector3(float.Parse(w[1]), 0f, 0f);
				return "";
			case "show":
				// For MessageWindow only its text is printed; with no Instance the quotes are
				// empty.
				return w[1] == "MessageWindow" ? "MessageWindow: \"" + MessageWindow.Instance?.txt.text + "\"" : Show(w[1]);
			case "quit":
				EngineHost.quitRequested = true;
				return "";
			}
		}
		catch (Exception e)
		{
			return "cannot: " + e.Message;
		}
		// Reached only when no case matched the first word.
		return "unknown command: " + w[0];
	}

	static void Frames(int n)
	{
		// Stops early once a frame requests quit, so "frames 1000" after a quit runs no further
		// frames.
		for (int i = 0; i < n && !EngineHost.quitRequested; i++)
		{
			EngineHost.Frame();
		}
	}

	// Presses each button's pointer handlers, runs n frames, releases them all.
	static string Hold(string[] targets, int n)
	{
		GameObject[] gos = targets.Select(t => ((Component)Target(t)).gameObject).ToArray();
		// If any target is inactive, nothing is pressed, and the first inactive target is named.
		int off = Array.FindIndex(gos, go => !go.activeInHierarchy);
		if (off >= 0)
		{
			return targets[off] + " is not active";
		}
		// The release handlers are gathered before the frames run, so the releases go to the
		// handlers present at press time.
		IPointerUpHandler[] ups = gos.SelectMany(go => go.GetComponentsInChildren<IPointerUpHandler>()).ToArray();
		foreach (IPointerDownHandler h in gos.SelectMany(go => go.GetComponentsInChildren<IPointerDownHandler>()))
		{
			EngineHost.Call(() => h.OnPointerDown(new PointerEventData()));
		}
		Frames(n);
		foreach (IPointerUpHandler h in ups)
		{
			EngineHost.Call(() => h.OnPointerUp(new PointerEventData()));
		}
		return "";
	}

	// A scene object by type name: its static Instance, or the first one found.
	static Component View(string name)
	{
		// Only component types from the assembly that holds GameContext can be named.
		Type t = typeof(GameContext).Assembly.GetType(name);
		if (t == null || !typeof(Component).IsAssignableFrom(t))
		{
			throw new ArgumentException("no type " + name);
		}
		// FlattenHierarchy also finds a public static Instance declared on a base class, such as
		// PanelBase<T>.
		FieldInfo f = t.GetField("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
		Component c = f?.GetValue(null) as Component;
		// Unity's bool test is also false for a destroyed object, so a stale Instance falls
		// through to the search.
		if (!c)
		{
			c = (Component)typeof(UnityEngine.Object).GetMethod("FindObjectOfType").MakeGenericMethod(t).Invoke(null, null);
		}
		if (!c)
		{
			throw new ArgumentException("no " + name + " in this scene");
		}
		return c;
	}

	// "View.field" or "View.field[i]".
	static object Target(string path)
	{
		Match m = Regex.Match(path, @"^(\w+)\.(\w+)(?:\[(\d+)\])?$");
		Component c = View(m.Groups[1].Value);
		FieldInfo f = c.GetType().GetField(m.Groups[2].Value) ?? throw new ArgumentException("no field " + path);
		object v = f.GetValue(c);
		// With an index, the field must hold an array: "CarsView.btnColors[1]" gives its second
		// element.
		return m.Groups[3].Success ? ((Array)v).GetValue(int.Parse(m.Groups[3].Value)) : v;
	}

	static string Show(string name)
	{
		Component c = View(name);
		// A panel counts as shown or hidden by its UIGameObject; other components count by their
		// own object.
		GameObject ui = c.GetType().GetField("UIGameObject")?.GetValue(c) as GameObject ?? c.gameObject;
		StringBuilder s = new StringBuilder(name + (ui.activeInHierarchy ? ": shown" : ": hidden"));
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object v = f.GetValue(c);
			if (v is Array a)
			{
				for (int i = 0; i < a.Length; i++)
				{
					Describe(s, f.Name + "[" + i + "]", a.GetValue(i), ui);
				}
			}
			else if (f.Name != "UIGameObject")
			{
				Describe(s, f.Name, v, ui);
			}
		}
		return s.ToString();
	}

	// "on" when it shows whenever its panel does.
	static void Describe(StringBuilder s, string name, object v, GameObject ui)
	{
		string on = "on";
		// Walks up from the element and stops at the panel object or the root; any inactive object
		// on the way makes it "off". A null value skips the walk.
		for (Transform p = v is Component c && c ? c.transform : (v as GameObject)?.transform; p != null && p.gameObject != ui; p = p.parent)
		{
			on = p.gameObject.activeSelf ? on : "off";
		}
		// Text prints its string with no on/off state, and types not listed here print nothing.
		if (v is Text t)
		{
			s.Append("\n  " + name + ": \"" + t.text + "\"");
		}
		else if (v is Image i)
		{
			s.Append("\n  " + name + ": fill " + i.fillAmount.ToString("0.##") + ", " + on);
		}
		else if (v is Button || v is GameObject)
		{
			s.Append("\n  " + name + ": " + on);
		}
	}
}
