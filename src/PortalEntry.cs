using System;
using UnityEngine;

public class PortalEntry : MonoBehaviour
{
	public event Action<Ball, PortalEntry> OnBallEntered;

	protected void OnTriggerEnter(Collider collider)
	{
		Ball component = collider.GetComponent<Ball>();
		if (component != null)
		{
			// Throws if nothing has subscribed; Portal subscribes in Awake.
			this.OnBallEntered(component, this);
		}
	}
}
