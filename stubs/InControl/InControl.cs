// Stand-in for InControl: plain input stand-in; one device whose controls the host presses, and the engine's touch count.
using System.Collections.Generic;
using UnityEngine;

namespace InControl
{
	public enum InputControlType { LeftStickY, Action2, Back }

	public enum TouchUnitType { Pixels }

	public class InputControl
	{
		float m_value, m_lastFrameValue;

		public float Value => m_value;
		public bool IsPressed => m_value != 0f;
		public bool HasChanged => m_value != m_lastFrameValue;
		public bool WasPressed => m_value != 0f && m_lastFrameValue == 0f;

		// Host hook: press (1), release (0) or move (an axis value) the control.
		public void SetValue(float value) => m_value = value;

		internal void EndFrame() => m_lastFrameValue = m_value;

		public static implicit operator float(InputControl control) => control.Value;
	}

	public class InputDevice
	{
		readonly Dictionary<InputControlType, InputControl> m_controls = new Dictionary<InputControlType, InputControl>();

		public InputControl GetControl(InputControlType type)
		{
			if (!m_controls.TryGetValue(type, out var c)) m_controls[type] = c = new InputControl();
			return c;
		}

		public InputControl LeftStickY => GetControl(InputControlType.LeftStickY);

		internal void EndFrame()
		{
			foreach (var c in m_controls.Values) c.EndFrame();
		}
	}

	public static class InputManager
	{
		public static InputDevice ActiveDevice => InControlRunner.Get().Device;
	}

	public static class TouchManager
	{
		public static int TouchCount => Input.touchCount;
	}

	public class TouchTrackControl : MonoBehaviour
	{
		public TouchUnitType AreaUnitType;
		public Rect ActiveArea;
	}

	// Hidden runner holding the device; after every Update it marks the frame's values as seen, for HasChanged.
	internal sealed class InControlRunner : MonoBehaviour
	{
		static InControlRunner s_runner;
		internal readonly InputDevice Device = new InputDevice();

		internal static InControlRunner Get()
		{
			if (s_runner == null)
			{
				var go = new GameObject("InControlRunner");
				DontDestroyOnLoad(go);
				s_runner = go.AddComponent<InControlRunner>();
			}
			return s_runner;
		}

		void LateUpdate() => Device.EndFrame();
	}
}
