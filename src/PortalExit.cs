/*
 * Moves a ball from the entry to the exit, keeping its offset and velocity relative to each piece.
 */
using UnityEngine;

public class PortalExit : MonoBehaviour
{
	public void EmitBall(Ball ball, PortalEntry entry)
	{
		Vector3 localPosition = entry.transform.InverseTransformPoint(ball.transform.position);
		ball.transform.position = transform.TransformPoint(localPosition);
		Rigidbody rigidBody = ball.GetComponent<Rigidbody>();
		Vector3 localVelocity = entry.transform.InverseTransformVector(rigidBody.velocity);
		// Flipping local y sends the ball out of the exit, so entering at (1, -3, 0) leaves at (1,
		// 3, 0).
		localVelocity = new Vector3(localVelocity.x, -localVelocity.y, localVelocity.z);
		rigidBody.velocity = transform.TransformVector(localVelocity);
	}
}
