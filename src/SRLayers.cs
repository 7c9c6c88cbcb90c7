using TypeSafe;
using System.Collections.Generic;
using System.Collections.ObjectModel;

/// <summary>
/// The project's own layers (user layers start at 8). Each property reads __all at a fixed position,
/// so the properties and the entries must be changed together.
/// </summary>
public sealed class SRLayers
{
	private const string _tsInternal = "1.3.2-Unity5";

	private SRLayers() {}

	/// <summary>
	/// The enlarged click triggers of interactive elements; input raycasts test only this layer.
	/// </summary>
	public static Layer Clickable
	{
		get { return __all[0]; }
	}

	/// <summary>
	/// Ball goals; the last-ball prediction raycasts test only this layer.
	/// </summary>
	public static Layer BallGoal
	{
		get { return __all[1]; }
	}

	public static IList<Layer> All { get { return __all; } }
	private static IList<Layer> __all = new ReadOnlyCollection<Layer>(new [] { new Layer("Clickable", 8), new Layer("BallGoal", 9) });
}
