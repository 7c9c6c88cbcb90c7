/*
 * Confines touch tracking to the screen minus a strip on the right, set once in Awake.
 */
using InControl;
using UnityEngine;

public class LevelSelectScreenScrollControl : MonoBehaviour
{
	[SerializeField]
	private TouchTrackControl m_trackControl;

	[SerializeField]
	private float m_rightControlsAllowance;

	protected void Awake()
	{
		m_trackControl.AreaUnitType = TouchUnitType.Pixels;
		// Width excludes the allowance, e.g. 1920 wide minus 240 leaves a 1680-pixel area.
		m_trackControl.ActiveArea = new Rect(0f, 0f, Screen.width - m_rightControlsAllowance, Screen.height);
	}
}
