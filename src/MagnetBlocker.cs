/*
 * Sets a ball's IsInMagnetBlocker flag while the ball stays inside this trigger and clears it when
 * the ball leaves.
 */
using UnityEngine;

[RequireComponent(typeof(SphereCollider))]
public class MagnetBlocker : MonoBehaviour
{
	#region Methods

	protected void OnTriggerStay(Collider collider)
	{
		Ball ball = collider.GetComponent<Ball>();
		if (ball != null)
		{
			ball.IsInMagnetBlocker = true;
		}
	}

	protected void OnTriggerExit(Collider collider)
	{
		Ball ball = collider.GetComponent<Ball>();
		if (ball != null)
		{
			ball.IsInMagnetBlocker = false;
		}
	}

	#endregion
}
