using System;
using UnityEngine;

/// <summary>
/// A store product. A consumable one (continues) is consumed as soon as it is bought, so it can be
/// bought again and is never restored.
/// </summary>
[Serializable]
public class BillingProduct
{
	[SerializeField]
	private string m_id;
	[SerializeField]
	private bool m_consumable;

	public string Id { get { return m_id; } }
	public bool Consumable { get { return m_consumable; } }

	public BillingProduct(string id, bool consumable)
	{
		m_id = id;
		m_consumable = consumable;
	}
}
