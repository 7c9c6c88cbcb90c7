/*
 * Builds the level's sound groups and drives its music and its level-effects mixer. Reset gathers
 * sound group prefabs from every InteractiveElement and HasLevelAudio in the scene and
 * instantiates them under one DynamicSoundGroupCreator. The level event handlers and Update then
 * look up that creator's "LevelFx" bus to set its mixer's volume and pitch parameters, so Reset
 * must run before any of them. Level start and countdown events switch the playlist between the
 * area track and the boss track, and Awake hooks the static events that OnDestroy unhooks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using DG.Tweening;
using TypeSafe;

public class LevelAudio : MonoBehaviour
{
	private const float LEVEL_FX_FADE_DURATION = 1.0f;
	private const string LEVEL_FX_VOL_PARAMER_NAME = "LevelFxVolume";
	private const string LEVEL_FX_PITCH_PARAMER_NAME = "LevelFxPitch";
	
	/// <summary>
	/// Sound group prefabs keyed by resource name; the first resource with a name is kept and later
	/// duplicates are ignored. Entries stay across Reset calls.
	/// </summary>
	private Dictionary<string, PrefabResource> m_groups = new Dictionary<string, PrefabResource>();
	private DarkTonic.MasterAudio.DynamicSoundGroupCreator m_soundGroupCreator;
	/// <summary>
	/// Time scale seen on the previous frame; starting at 1 means no pitch refresh happens until
	/// the game is first slowed.
	/// </summary>
	private float m_lastTimeScale = 1.0f;

	protected void Awake()
	{
		// if running an individual scene from the editor we need to instantiate the audio controllers ourselves
		if (RunningSceneDirectlyFromEditor())
		{
			SRResources.Prefabs.Audio.MasterAudio.Instantiate();
			SRResources.Prefabs.Audio.PlaylistController.Instantiate();
		}

		// These are static events, so each subscription has a matching removal in OnDestroy;
		// without it a destroyed instance would keep receiving calls.
		Level.OnLevelInit += HandleLevelInit;
		Level.OnLevelReset += ResetLevelFx;
		Level.OnLevelEnd += HandleOnLevelEnd;
		Level.OnCountdownStart += HandleLevelCountdownStarted;
		Level.OnLevelContinueGameplayStart += ResetLevelFx;
		PauseScreen.OnPauseToggled += HandlePauseToggled;
	}

	private void HandlePauseToggled(bool on)
	{
		RefreshLevelFxPitch();
	}

	private bool CurrentlyPlayingBossAudioClip()
	{
		AudioClip currentlyPlayingAudioClip = DarkTonic.MasterAudio.MasterAudio.OnlyPlaylistController.CurrentPlaylistClip;

		if (currentlyPlayingAudioClip != null && currentlyPlayingAudioClip.name == "Boss")
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	private void HandleLevelInit(Level level)
	{
		// On any level but the area's boss level, a boss track still playing is replaced by the
		// area track.
		if (level.Data.LevelInAreaIndex != LevelAreaData.BOSS_LEVEL_INDEX && CurrentlyPlayingBossAudioClip())
		{
			// playlist didn't stop after victory to allow us to crossfade to the next area track as we exit
			DarkTonic.MasterAudio.MasterAudio.OnlyPlaylistController.TriggerPlaylistClip("SecondTwo");
		}
	}

	private void HandleLevelCountdownStarted(Level level)
	{
		// The boss track is triggered only if it is not already playing, so a boss track carried
		// over is not restarted.
		if (level.Data.LevelInAreaIndex == LevelAreaData.BOSS_LEVEL_INDEX && !CurrentlyPlayingBossAudioClip())
		{
			DarkTonic.MasterAudio.MasterAudio.OnlyPlaylistController.TriggerPlaylistClip("Boss");
		}
	}

	protected void Update()
	{
		// Pitch tracks time scale while slowed, and once more on the frame it returns to full speed.
		if (Time.timeScale < 1.0f || m_lastTimeScale < 1.0f)
		{
			RefreshLevelFxPitch();
		}
		// Example: a frame at scale 0.5 then one at 1.0 refreshes on both, and the second frame
		// sets pitch back to 1.
		m_lastTimeScale = Time.timeScale;
	}

	private void RefreshLevelFxPitch()
	{
		DarkTonic.MasterAudio.GroupBus levelFxBus = FindBus(m_soundGroupCreator, "LevelFx");
		// Pitch moves half as far as the time scale: scale 0.5 gives 1 - 0.5 * 0.5 = 0.75, scale 0
		// gives 0.5, and scale 1 gives 1.
		SetMixerVolume(levelFxBus.mixerChannel.audioMixer, LEVEL_FX_PITCH_PARAMER_NAME, 1.0f - (1.0f - Time.timeScale) * 0.5f);
	}
	
	public void Reset()
	{
		foreach (InteractiveElement interactive in GameObject.FindObjectsOfType<InteractiveElement>())
		{
			AddGroups(interactive.AudioResources());
		}
		foreach (HasLevelAudio levelAudio in GameObject.FindObjectsOfType<HasLevelAudio>())
		{
			AddGroups(levelAudio.AudioResources());
		}
		
		m_soundGroupCreator = CreateLevelAudio(m_groups);
	}
	
	private void AddGroups(PrefabResource[] groupResources)
	{
		foreach (PrefabResource soundGroupPrefab in groupResources)
		{
			AddGroup(soundGroupPrefab);
		}
	}

	private void AddGroup(PrefabResource soundGroupPrefab)
	{
		if (!m_groups.ContainsKey(soundGroupPrefab.Name))
		{
			m_groups.Add(soundGroupPrefab.Name, soundGroupPrefab);
		}
	}

	protected void OnDestroy()
	{
		Level.OnLevelInit -= HandleLevelInit;
		Level.OnLevelReset -= ResetLevelFx;
		Level.OnLevelEnd -= HandleOnLevelEnd;
		Level.OnCountdownStart -= HandleLevelCountdownStarted;
		Level.OnLevelContinueGameplayStart -= ResetLevelFx;
		PauseScreen.OnPauseToggled -= HandlePauseToggled;
	}

	private DarkTonic.MasterAudio.DynamicSoundGroupCreator CreateLevelAudio(Dictionary<string, PrefabResource> groups)
	{
		DarkTonic.MasterAudio.DynamicSoundGroupCreator groupCreator = SRResources.Prefabs.Audio.DynamicSoundGroupCreator.Instantiate().GetComponent<DarkTonic.MasterAudio.DynamicSoundGroupCreator>();
		groupCreator.transform.parent = transform;
		
		foreach ( PrefabResource groupPrefab in groups.Values )
		{
			DarkTonic.MasterAudio.DynamicSoundGroup soundGroup = groupPrefab.Instantiate().GetComponent<DarkTonic.MasterAudio.DynamicSoundGroup>();
			soundGroup.name = soundGroup.gameObject.PreClonedName();
			soundGroup.transform.parent = groupCreator.transform;
		}
		// All group instances are parented under the creator before CreateItems runs, so it is
		// called once with every group in place.
		groupCreator.CreateItems();
		
		return groupCreator;
	}

	private bool RunningSceneDirectlyFromEditor()
	{
		// NOTE: GameController will create CurrentLevelData when game is run normally
		return (GameController.Instance.CurrentLevelData == null);
	}

	private void ResetLevelFx(Level level)
	{
		DarkTonic.MasterAudio.GroupBus levelFxBus = FindBus(m_soundGroupCreator, "LevelFx");
		
		// Volume 0 and pitch 1 undo the fade-out from HandleOnLevelEnd and any slowed pitch; the
		// same handler serves both a reset and a continued game.
		SetMixerVolume(levelFxBus.mixerChannel.audioMixer, LEVEL_FX_VOL_PARAMER_NAME, 0.0f);
		SetMixerVolume(levelFxBus.mixerChannel.audioMixer, LEVEL_FX_PITCH_PARAMER_NAME, 1.0f);
	}

	private void HandleOnLevelEnd(Level level)
	{
		DarkTonic.MasterAudio.GroupBus levelFxBus = FindBus(m_soundGroupCreator, "LevelFx");
		AudioMixer mixer = levelFxBus.mixerChannel.audioMixer;
		
		// Fades the volume parameter from its current value to -80 over one second;
		// SetUpdate(true) runs the tween on unscaled time, so it still finishes when
		// Time.timeScale is 0.
		DOTween.To(() => MixerVolume(mixer, LEVEL_FX_VOL_PARAMER_NAME), (float vol) => SetMixerVolume(mixer, LEVEL_FX_VOL_PARAMER_NAME, vol), -80.0f, LEVEL_FX_FADE_DURATION).SetUpdate(true);
	}

	private DarkTonic.MasterAudio.GroupBus FindBus(DarkTonic.MasterAudio.DynamicSoundGroupCreator groupCreator, string busName)
	{
		foreach (DarkTonic.MasterAudio.GroupBus bus in groupCreator.groupBuses)
		{
			if (bus.busName == busName)
			{
				return bus;
			}
		}

		// Buses are matched by exact name; the first match wins, and null comes back when none
		// matches.
		return null;
	}

	private float MixerVolume(AudioMixer mixer, string volumeParameterName)
	{
		float vol = 0.0f;
		mixer.GetFloat(volumeParameterName, out vol);
		return vol;
	}

	private void SetMixerVolume(AudioMixer mixer, string volumeParameterName, float volume)
	{
		mixer.SetFloat(volumeParameterName, volume);
	}
}
