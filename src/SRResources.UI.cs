using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	/// <summary>
	/// Not partial, unlike most folders here, so it has no child folders and its recursive listing
	/// equals its flat one.
	/// </summary>
	public sealed class UI {

		/// <summary>
		/// 27 sprites, read by index from 0 to 26. Adding a sprite anywhere but the end shifts
		/// every accessor after it.
		/// </summary>
		private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
			new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
			new Resource<global::UnityEngine.Sprite>("selector_background","UI/selector_background"),
			new Resource<global::UnityEngine.Sprite>("coin","UI/coin"),
			new Resource<global::UnityEngine.Sprite>("play_services","UI/play_services"),
			new Resource<global::UnityEngine.Sprite>("toggle_off","UI/toggle_off"),
			new Resource<global::UnityEngine.Sprite>("billing_api","UI/billing_api"),
			new Resource<global::UnityEngine.Sprite>("friends","UI/friends"),
			new Resource<global::UnityEngine.Sprite>("saved_games","UI/saved_games"),
			new Resource<global::UnityEngine.Sprite>("quests","UI/quests"),
			new Resource<global::UnityEngine.Sprite>("google_plus","UI/google_plus"),
			new Resource<global::UnityEngine.Sprite>("notifications","UI/notifications"),
			new Resource<global::UnityEngine.Sprite>("info","UI/info"),
			new Resource<global::UnityEngine.Sprite>("facebook_api","UI/facebook_api"),
			new Resource<global::UnityEngine.Sprite>("boost","UI/boost"),
			new Resource<global::UnityEngine.Sprite>("twitter_api","UI/twitter_api"),
			new Resource<global::UnityEngine.Sprite>("btn_toggle_on","UI/btn_toggle_on"),
			new Resource<global::UnityEngine.Sprite>("popups","UI/popups"),
			new Resource<global::UnityEngine.Sprite>("social_sharing","UI/social_sharing"),
			new Resource<global::UnityEngine.Sprite>("google_admob","UI/google_admob"),
			new Resource<global::UnityEngine.Sprite>("leaderboards","UI/leaderboards"),
			new Resource<global::UnityEngine.Sprite>("icon_account","UI/icon_account"),
			new Resource<global::UnityEngine.Sprite>("ingame_billing","UI/ingame_billing"),
			new Resource<global::UnityEngine.Sprite>("btn_background","UI/btn_background"),
			new Resource<global::UnityEngine.Sprite>("native_apis","UI/native_apis"),
			new Resource<global::UnityEngine.Sprite>("hi","UI/hi"),
			new Resource<global::UnityEngine.Sprite>("toggle_on","UI/toggle_on"),
			new Resource<global::UnityEngine.Sprite>("multiplayer","UI/multiplayer"),
			new Resource<global::UnityEngine.Sprite>("btn_background_lines","UI/btn_background_lines"),
		});

		///<summary>Provides static typed access to resources located at /UI/selector_background</summary>
		public static Resource<global::UnityEngine.Sprite> selector_background {
			// Index 0 is selector_background. Each getter's index has to match that entry's
			// position in the array above.
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[0]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/coin</summary>
		public static Resource<global::UnityEngine.Sprite> coin {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[1]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/play_services</summary>
		public static Resource<global::UnityEngine.Sprite> play_services {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[2]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/toggle_off</summary>
		public static Resource<global::UnityEngine.Sprite> toggle_off {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[3]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/billing_api</summary>
		public static Resource<global::UnityEngine.Sprite> billing_api {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[4]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/friends</summary>
		public static Resource<global::UnityEngine.Sprite> friends {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[5]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/saved_games</summary>
		public static Resource<global::UnityEngine.Sprite> saved_games {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[6]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/quests</summary>
		public static Resource<global::UnityEngine.Sprite> quests {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[7]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/google_plus</summary>
		public static Resource<global::UnityEngine.Sprite> google_plus {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[8]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/notifications</summary>
		public static Resource<global::UnityEngine.Sprite> notifications {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[9]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/info</summary>
		public static Resource<global::UnityEngine.Sprite> info {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[10]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/facebook_api</summary>
		public static Resource<global::UnityEngine.Sprite> facebook_api {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[11]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/boost</summary>
		public static Resource<global::UnityEngine.Sprite> boost {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[12]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/twitter_api</summary>
		public static Resource<global::UnityEngine.Sprite> twitter_api {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[13]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/btn_toggle_on</summary>
		public static Resource<global::UnityEngine.Sprite> btn_toggle_on {
			// btn_toggle_on at 14 and toggle_on at 24 are separate entries with separate paths.
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[14]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/popups</summary>
		public static Resource<global::UnityEngine.Sprite> popups {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[15]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/social_sharing</summary>
		public static Resource<global::UnityEngine.Sprite> social_sharing {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[16]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/google_admob</summary>
		public static Resource<global::UnityEngine.Sprite> google_admob {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[17]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/leaderboards</summary>
		public static Resource<global::UnityEngine.Sprite> leaderboards {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[18]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/icon_account</summary>
		public static Resource<global::UnityEngine.Sprite> icon_account {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[19]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/ingame_billing</summary>
		public static Resource<global::UnityEngine.Sprite> ingame_billing {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[20]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/btn_background</summary>
		public static Resource<global::UnityEngine.Sprite> btn_background {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[21]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/native_apis</summary>
		public static Resource<global::UnityEngine.Sprite> native_apis {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[22]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/hi</summary>
		public static Resource<global::UnityEngine.Sprite> hi {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[23]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/toggle_on</summary>
		public static Resource<global::UnityEngine.Sprite> toggle_on {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[24]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/multiplayer</summary>
		public static Resource<global::UnityEngine.Sprite> multiplayer {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[25]; }
		}
		
		///<summary>Provides static typed access to resources located at /UI/btn_background_lines</summary>
		public static Resource<global::UnityEngine.Sprite> btn_background_lines {
			// The last index is 26; the array length must stay at least 27 or this getter throws
			// ArgumentOutOfRangeException.
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[26]; }
		}
		
		/// <summary>
		/// Shared read-only list of the 27 sprites.
		/// </summary>
		public static IList<global::TypeSafe.IResource> GetContents ()
		{
            return __ts_internal_resources;
        }

        private static IList<IResource> __ts_internal_recursiveLookupCache;

        /// <summary>
        /// With no subfolders, the first call just copies the 27 entries into a list and caches it.
        /// </summary>
        public static IList<IResource> GetContentsRecursive()
        {
            if(__ts_internal_recursiveLookupCache != null)
                return __ts_internal_recursiveLookupCache;
            
            var list = new List<IResource>();
            list.AddRange(GetContents());
            
            // The cache is a mutable List; callers must not edit it.
            __ts_internal_recursiveLookupCache = list;
            return __ts_internal_recursiveLookupCache;
		}

		/// <summary>
		/// Every entry here is a Sprite, so asking for Sprite returns all 27 and asking for any
		/// unrelated type returns none.
		/// </summary>
		public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
		{
			return TypeSafeUtil.GetResourcesOfType<TResource> (GetContents ());
		}

		public static List<Resource<TResource>> GetContentsRecursive<TResource> () where TResource : UnityEngine.Object
		{
			return TypeSafeUtil.GetResourcesOfType<TResource> (GetContentsRecursive ());
		}
		
		/// <summary>
		/// Unloads all 27 sprites; the folder has no children.
		/// </summary>
		public static void UnloadAll () 
		{
			TypeSafeUtil.UnloadAll(GetContents());
		}
		
		public static void UnloadAllRecursive () 
		{
			TypeSafeUtil.UnloadAll(GetContentsRecursive());
		}
		
		
		
		/// <summary>
		/// Static-only holder; it is never instantiated.
		/// </summary>
		private UI () {}

	}

}
