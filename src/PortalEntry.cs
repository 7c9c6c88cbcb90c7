/*
 * Raises OnBallEntered when a collider carrying a Ball component enters this trigger; other
 * colliders are ignored.
 */
using System;
using UnityEngine;

public class PortalEntry : MonoBehaviour
{
	public event Action<Ball, PortalEntry> OnBallEntered;

	protected void OnTriggerEnter(Collider collider)
	{
		Ball ball = collider.GetComponent<Ball>();
		if (ball != null)
		{
			OnBallEntered(ball, this);
		}
	}
}
