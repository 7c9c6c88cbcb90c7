/*
 * Forwards this object's trigger enter and stay events to subscribers; with none subscribed the
 * events are skipped.
 */
using System;
using UnityEngine;

public class TriggerVolume : MonoBehaviour
{
	public event Action<Collider> OnVolumeEntered;

	public event Action<Collider> OnVolumeStay;

	protected void OnTriggerEnter(Collider collider)
	{
		if (OnVolumeEntered != null)
		{
			OnVolumeEntered(collider);
		}
	}

	protected void OnTriggerStay(Collider collider)
	{
		if (OnVolumeStay != null)
		{
			OnVolumeStay(collider);
		}
	}
}
