// Stand-in for Master Audio (DarkTonic.MasterAudio): plain stand-in of the audio engine; nothing is heard, played sounds and music clips are logged and remembered by name.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio : MonoBehaviour
    {
        private static PlaylistController s_playlist;

        public static string LastSoundPlayed { get; set; }
        public static string LastClipPlayed { get; set; }

        public static PlaylistController OnlyPlaylistController
        {
            get
            {
                if (s_playlist == null) s_playlist = FindObjectOfType<PlaylistController>();
                return s_playlist;
            }
        }

        public static void PlaySound(string soundGroupName, float volume = 1f, float? pitch = null, float delay = 0f,
            string variationName = null, double? scheduledTime = null, bool chained = false, bool singleSubscriber = false)
        {
            LastSoundPlayed = soundGroupName;
            Debug.Log("sound: " + soundGroupName);
        }
    }

    public class PlaylistController : MonoBehaviour
    {
        public AudioClip CurrentPlaylistClip { get; private set; }

        // A playlist is played as one clip carrying the playlist's name.
        public void StartPlaylist(string playlistName) { Play(playlistName); }

        public void TriggerPlaylistClip(string clipName) { Play(clipName); }

        private void Play(string clipName)
        {
            CurrentPlaylistClip = AudioClip.Create(clipName, 1, 1, 44100, false);
            MasterAudio.LastClipPlayed = clipName;
            Debug.Log("music: " + clipName);
        }
    }

    [Serializable]
    public class GroupBus
    {
        public string busName;
        public AudioMixerGroup mixerChannel;
    }

    public class DynamicSoundGroup : MonoBehaviour { }

    public class DynamicSoundGroupCreator : MonoBehaviour
    {
        public List<GroupBus> groupBuses = new List<GroupBus>();
        public readonly List<string> CreatedGroups = new List<string>();

        // Makes a group of every DynamicSoundGroup child, named after its GameObject.
        public void CreateItems()
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                DynamicSoundGroup group = transform.GetChild(i).GetComponent<DynamicSoundGroup>();
                if (group != null && !CreatedGroups.Contains(group.name)) CreatedGroups.Add(group.name);
            }
        }
    }
}
