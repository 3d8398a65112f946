/*
 * Shows touch events on three labels: stick moves on Stick, swipes on Swipe, and press, release
 * and click on Other, each event replacing that label's text.
 */
using UnityEngine;
using System;
using Midelio;

[RequireComponent(typeof(UILabel))]
public class TouchInputExample : MonoBehaviour
{
	public UILabel Stick;
	public UILabel Swipe;
	public UILabel Other;

	#region Events API Section

	/// <summary>
	/// Handlers are added on enable and removed in OnDisable, so the static events hold no
	/// reference to a disabled or destroyed component.
	/// </summary>
	private void OnEnable()
	{
		BFEventsTouchInput.OnClick += Clicked;
		BFEventsTouchInput.OnPress += Press;
		BFEventsTouchInput.OnRelease += Release;
		BFEventsTouchInput.OnStickMoved += Moved;
		BFEventsTouchInput.OnSwipe += Swiped;
	}

	private void OnDisable()
	{
		BFEventsTouchInput.OnClick -= Clicked;
		BFEventsTouchInput.OnPress -= Press;
		BFEventsTouchInput.OnRelease -= Release;
		BFEventsTouchInput.OnStickMoved -= Moved;
		BFEventsTouchInput.OnSwipe -= Swiped;
	}

	private void Swiped(SwipeTouchInput t)
	{
		Swipe.text = String.Format("Swipe received. KEY: {0} | DELTA: {1}",t.Key,t.SwipeDelta);
	}

	private void Moved(StickTouchInput t)
	{
		Stick.text = String.Format("Moved received. KEY: {0} | DIRECTION: {1}", t.Key, t.Direction);
	}

	private void Release(TouchInput t)
	{
		// Press, release and click all write to Other, so it shows only the latest of them.
		Other.text = String.Format("Release received. KEY: {0}", t.Key);
	}

	private void Press(TouchInput t)
	{
		Other.text = String.Format("Press received. KEY: {0}", t.Key);
	}

	private void Clicked(TouchInput t)
	{
		Other.text = String.Format("Clicked received. KEY: {0}", t.Key);
	}
	#endregion
}
