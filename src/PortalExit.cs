using UnityEngine;

public class PortalExit : MonoBehaviour
{
	public void EmitBall(Ball ball, PortalEntry entry)
	{
		// The ball keeps its offset relative to the entry, mapped into the exit's local space.
		Vector3 position = entry.transform.InverseTransformPoint(ball.transform.position);
		Vector3 position2 = base.transform.TransformPoint(position);
		ball.transform.position = position2;
		Rigidbody component = ball.GetComponent<Rigidbody>();
		Vector3 v = entry.transform.InverseTransformVector(component.velocity);
		// Local y is flipped so a ball moving into the entry comes out moving away from the exit.
		v = new Vector3(v.x, -v.y, v.z);
		Vector3 velocity = base.transform.TransformVector(v);
		component.velocity = velocity;
	}
}
