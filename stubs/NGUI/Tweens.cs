// Stand-in for the NGUI widget kit's tweens and messaging, under its names: UITweener with
// TweenPosition, TweenScale and TweenAlpha, EventDelegate (a callback as the inspector sets it) and
// NGUITools.Broadcast. The tweens really move, scale and fade their object over the frame loop.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays while enabled, from where it stands, in the direction last asked; at the end of a play it
/// disables itself and runs onFinished.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate> ();
	float factor;
	bool forward = true;

	public void PlayForward ()
	{
		forward = true;
		enabled = true;
	}

	public void PlayReverse ()
	{
		forward = false;
		enabled = true;
	}

	public void ResetToBeginning ()
	{
		factor = forward ? 0f : 1f;
		Sample (factor);
	}

	void Update ()
	{
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		factor = System.Math.Max (0f, System.Math.Min (1f, factor + (forward ? step : -step)));
		Sample (factor);
		if (forward ? factor >= 1f : factor <= 0f) {
			enabled = false;
			if (onFinished != null) {
				foreach (EventDelegate callback in onFinished.ToArray ()) {
					callback.Execute ();
				}
			}
		}
	}

	protected abstract void Sample (float f);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample (float f)
	{
		transform.localPosition = from + (to - from) * f;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample (float f)
	{
		transform.localScale = from + (to - from) * f;
	}
}

/// <summary>
/// Fades the widget on its object.
/// </summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void Sample (float f)
	{
		UIWidget widget = GetComponent<UIWidget> ();
		if (widget != null) {
			widget.alpha = from + (to - from) * f;
		}
	}
}

/// <summary>
/// A method on a component, named as the inspector names it.
/// </summary>
public class EventDelegate
{
	public readonly MonoBehaviour target;
	public readonly string methodName;

	public EventDelegate (MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute ()
	{
		if (target != null) {
			Engine.Call (target, methodName, null);
		}
	}
}

public static class NGUITools
{
	/// <summary>
	/// Sends the message to every active object.
	/// </summary>
	public static void Broadcast (string funcName)
	{
		foreach (GameObject go in Engine.Live ()) {
			go.SendMessage (funcName);
		}
	}
}
