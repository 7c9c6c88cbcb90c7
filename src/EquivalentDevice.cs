using System;
using UnityEngine;

/// <summary>
/// Places the device on a scale of iOS devices, which DeviceQuality turns into quality settings,
/// and names the shape of its screen. An iOS model is placed by its name; any other device by its
/// cores and memory, one step lower if its frames are slow over the first second of sampling.
/// The result is handed to the saved-device functions, so later runs know it at once.
/// </summary>
public static class EquivalentDevice
{
	/// <summary>
	/// Oldest to newest; NUM_DEVICES means not known yet. Saved as ints, so keep the order.
	/// </summary>
	public enum DEVICE
	{
		IPAD_3 = 0,
		IPHONE_5,
		IPHONE_5S,
		IPHONE_6,
		IPHONE_6S,

		NUM_DEVICES
	}

	public enum DEVICE_ASPECT
	{
		IPAD,		// about 4:3
		IPHONE,		// 3:2 to 16:9
		IPHONE_X	// wider than 16:9, with a safe area
	}

	// Between 4:3 (1.33) and 3:2 (1.5).
	private const float IPAD_MAX_ASPECT = 1.45f;
	// Between 16:9 (1.78) and 18:9 (2.0); the iPhone X is 19.5:9.
	private const float VERY_WIDE_MIN_ASPECT = 1.9f;

	private const float SAMPLE_TIME = 1.0f;
	// An average frame slower than 20 fps lowers the device one step.
	private const float SLOW_FRAME_TIME = 1.0f / 20.0f;

	private static DEVICE s_device = DEVICE.NUM_DEVICES;
	private static Func<DEVICE, DEVICE> s_getSavedDevice = null;
	private static Action<DEVICE> s_onDeviceSet = null;

	private static int s_framesSeen = 0;
	private static float s_sampledTime = 0.0f;

	public static DEVICE Device { get { return s_device; } }

	/// <summary>
	/// getSaved is given the current device and returns the saved one, or the given one when
	/// nothing is saved. A saved device is taken at once; otherwise detection starts over.
	/// </summary>
	public static void SetSavedDeviceFunctions(Func<DEVICE, DEVICE> getSaved, Action<DEVICE> onSet)
	{
		s_getSavedDevice = getSaved;
		s_onDeviceSet = onSet;

		DEVICE saved = s_getSavedDevice(DEVICE.NUM_DEVICES);
		s_device = (saved >= DEVICE.IPAD_3 && saved < DEVICE.NUM_DEVICES) ? saved : DEVICE.NUM_DEVICES;

		s_framesSeen = 0;
		s_sampledTime = 0.0f;
	}

	/// <summary>
	/// Called each frame until Device is known.
	/// </summary>
	public static void Update(float deltaTime)
	{
		if(s_device != DEVICE.NUM_DEVICES) return;

		DEVICE device = DeviceFromModel(SystemInfo.deviceModel);
		if(device != DEVICE.NUM_DEVICES)
		{
			SetDevice(device);
			return;
		}

		// The first frame often carries the scene load, so it is not sampled.
		if(s_framesSeen++ == 0) return;

		s_sampledTime += deltaTime;
		if(s_sampledTime < SAMPLE_TIME) return;

		device = DeviceFromHardware(SystemInfo.processorCount, SystemInfo.systemMemorySize);

		float averageFrameTime = s_sampledTime / (s_framesSeen - 1);
		if(averageFrameTime > SLOW_FRAME_TIME && device > DEVICE.IPAD_3)
		{
			device = device - 1;
		}

		SetDevice(device);
	}

	public static DEVICE_ASPECT DetermineDeviceAspect()
	{
		float longSide = Math.Max(Screen.width, Screen.height);
		float shortSide = Math.Max(1, Math.Min(Screen.width, Screen.height));
		float aspect = longSide / shortSide;

		if(aspect < IPAD_MAX_ASPECT) return DEVICE_ASPECT.IPAD;
		if(aspect >= VERY_WIDE_MIN_ASPECT) return DEVICE_ASPECT.IPHONE_X;
		return DEVICE_ASPECT.IPHONE;
	}

	public static bool DeviceHasIPadAspect()
	{
		return DetermineDeviceAspect() == DEVICE_ASPECT.IPAD;
	}

	public static bool DeviceHasVeryWidePhoneAspect()
	{
		return DetermineDeviceAspect() == DEVICE_ASPECT.IPHONE_X;
	}

	private static void SetDevice(DEVICE device)
	{
		s_device = device;

		if(s_onDeviceSet != null)
		{
			s_onDeviceSet(device);
		}
	}

	/// <summary>
	/// iOS model names are "iPhone" or "iPad" then major,minor, e.g. "iPhone6,1" is an iPhone 5S.
	/// Anything else gives NUM_DEVICES.
	/// </summary>
	private static DEVICE DeviceFromModel(string model)
	{
		int major, minor;

		if(ParseModel(model, "iPhone", out major, out minor))
		{
			if(major <= 4) return DEVICE.IPAD_3;
			if(major == 5) return DEVICE.IPHONE_5;
			if(major == 6) return DEVICE.IPHONE_5S;
			if(major == 7) return DEVICE.IPHONE_6;
			return DEVICE.IPHONE_6S;
		}

		if(ParseModel(model, "iPad", out major, out minor))
		{
			// iPad3,1-3 is the iPad 3; iPad3,4-6 the iPad 4.
			if(major <= 2 || (major == 3 && minor <= 3)) return DEVICE.IPAD_3;
			if(major == 3) return DEVICE.IPHONE_5;
			if(major == 4) return DEVICE.IPHONE_5S;
			if(major == 5) return DEVICE.IPHONE_6;
			return DEVICE.IPHONE_6S;
		}

		return DEVICE.NUM_DEVICES;
	}

	private static bool ParseModel(string model, string prefix, out int major, out int minor)
	{
		major = 0;
		minor = 0;

		if(model == null || model.StartsWith(prefix) == false) return false;

		string[] numbers = model.Substring(prefix.Length).Split(',');
		return numbers.Length == 2 && int.TryParse(numbers[0], out major) && int.TryParse(numbers[1], out minor);
	}

	/// <summary>
	/// Memory in MB.
	/// </summary>
	private static DEVICE DeviceFromHardware(int processorCount, int systemMemorySize)
	{
		if(systemMemorySize < 1024 || processorCount < 2) return DEVICE.IPAD_3;
		if(systemMemorySize < 2048 || processorCount < 4) return DEVICE.IPHONE_5;
		if(systemMemorySize < 3072) return DEVICE.IPHONE_5S;
		if(systemMemorySize < 4096) return DEVICE.IPHONE_6;
		return DEVICE.IPHONE_6S;
	}
}
