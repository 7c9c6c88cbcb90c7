/*
 * Per-scene settings asset with a scene reference, a nickname, an overall time limit and three
 * medal time limits, all read-only from code and set in the inspector.
 */
using UnityEngine;
using FullInspector;

public class SceneData : BaseScriptableObject
{
	[SerializeField]
	private SceneReference		m_scene;
	[SerializeField]
	private string				m_nickName = string.Empty;
	[SerializeField]
	private float				m_timeLimit = 45.0f;
	/// <summary>
	/// The defaults go down from gold 30 through silver 20 to bronze 10, all below the 45 overall
	/// limit, but nothing here enforces that order.
	/// </summary>
	[SerializeField]
	private float				m_goldTimeLimit = 30.0f;
	[SerializeField]
	private float				m_silverTimeLimit = 20.0f;
	[SerializeField]
	private float				m_bronzeTimeLimit = 10.0f;

	public string NickName
	{
		get { return m_nickName; }
	}

	public SceneReference Scene
	{
		get { return m_scene; }
	}

	public float TimeLimit
	{
		get { return m_timeLimit; }
	}

	public float GoldTimeLimit
	{
		get { return m_goldTimeLimit; }
	}

	public float SilverTimeLimit
	{
		get { return m_silverTimeLimit; }
	}

	public float BronzeTimeLimit
	{
		get { return m_bronzeTimeLimit; }
	}
}
