/// <summary>
/// A charge that drains while an element is used and is refilled on a level reset, e.g. the lights
/// that limit how long a portal stays open.
/// </summary>
public interface IChargeable
{
	bool IsEmpty { get; }

	void Reset();

	void UseCharge();
}
