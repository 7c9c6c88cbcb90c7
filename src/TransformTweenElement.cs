/*
 * Moves and rotates a rigidbody to a set pose with one reusable tween, forward while the button is
 * held and back on release. The sequence is built once in Awake, paused and kept alive so the
 * handlers can restart, flip or reverse it.
 */
using DG.Tweening;
using UnityEngine;

public class TransformTweenElement : InteractiveElement
{
	[SerializeField]
	private Vector3 m_targetPosition = Vector3.zero;

	[SerializeField]
	private Vector3 m_targetRotation = Vector3.zero;

	[SerializeField]
	private float m_duration = 1f;

	private Rigidbody m_rigidBody;

	private Sequence m_tweenSequence;

	protected override void Awake()
	{
		base.Awake();
		m_rigidBody = GetComponent<Rigidbody>();
		m_tweenSequence = CreateSequence(m_rigidBody, m_targetPosition, m_targetRotation, m_duration);
	}

	public override TypeSafe.PrefabResource[] AudioResources()
	{
		return new TypeSafe.PrefabResource[]
		{
			SRResources.Prefabs.Audio.DynamicSoundGroups.Flipper
		};
	}

	protected override void OnElementTypeChanged()
	{
		InteractiveElementMaterialCache.ApplyMaterial(gameObject, ElementType, true, m_activated && m_useActivatedMaterial);
	}

	public override void OnControllingButtonPressed()
	{
		base.OnControllingButtonPressed();
		// A reversal mid-play flips direction in place, so a press during the return resumes
		// forward from the current point.
		if (m_tweenSequence.IsPlaying())
		{
			if (m_tweenSequence.isBackwards)
			{
				m_tweenSequence.Flip();
			}
		}
		else
		{
			m_tweenSequence.Restart(true);
		}
	}

	public override void OnControllingButtonReleased()
	{
		base.OnControllingButtonReleased();
		if (m_tweenSequence.IsPlaying())
		{
			if (!m_tweenSequence.isBackwards)
			{
				m_tweenSequence.Flip();
			}
		}
		else
		{
			// Runs back from wherever it stopped to the starting pose.
			m_tweenSequence.PlayBackwards();
		}
	}

	private Sequence CreateSequence(Rigidbody rigidBody, Vector3 posTarget, Vector3 rotTarget, float duration)
	{
		// Auto-kill is off so the finished sequence can be played again.
		Sequence result = DOTween.Sequence().SetAutoKill(false);
		result.Insert(0f, rigidBody.DOMove(posTarget, duration, false)).SetEase(Ease.InOutQuad);
		result.Insert(0f, rigidBody.DORotate(rotTarget, duration, RotateMode.Fast)).SetEase(Ease.InOutQuad);
		result.Pause();
		return result;
	}
}
