/*
 * Lists three prefab handles from Prefabs/Audio. Through GetContentsRecursive, it also adds the
 * twelve prefabs of the nested DynamicSoundGroups class. That combined list is cached on first use
 * and feeds Prefabs.GetContentsRecursive one level up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Prefabs {

		public sealed partial class Audio {

			/// <summary>
			/// Getter indices follow this order: PlaylistController is 0, DynamicSoundGroupCreator
			/// 1 and MasterAudio 2.
			/// </summary>
			private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
				new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
				new PrefabResource("PlaylistController","Prefabs/Audio/PlaylistController"),
				new PrefabResource("DynamicSoundGroupCreator","Prefabs/Audio/DynamicSoundGroupCreator"),
				new PrefabResource("MasterAudio","Prefabs/Audio/MasterAudio"),
			});

			///<summary>Provides static typed access to resources located at /Prefabs/Audio/PlaylistController</summary>
			public static PrefabResource PlaylistController {
				get { return (PrefabResource)__ts_internal_resources[0]; }
			}
			
			///<summary>Provides static typed access to resources located at /Prefabs/Audio/DynamicSoundGroupCreator</summary>
			public static PrefabResource DynamicSoundGroupCreator {
				get { return (PrefabResource)__ts_internal_resources[1]; }
			}
			
			///<summary>Provides static typed access to resources located at /Prefabs/Audio/MasterAudio</summary>
			public static PrefabResource MasterAudio {
				get { return (PrefabResource)__ts_internal_resources[2]; }
			}
			
			public static IList<global::TypeSafe.IResource> GetContents ()
			{
                // Only the three direct rows are returned; the DynamicSoundGroups prefabs appear
                // only in the recursive list.
                return __ts_internal_resources;
            }

            /// <summary>
            /// Null until the first recursive call; that same call also fills the
            /// DynamicSoundGroups cache.
            /// </summary>
            private static IList<IResource> __ts_internal_recursiveLookupCache;

            public static IList<IResource> GetContentsRecursive()
            {
                if(__ts_internal_recursiveLookupCache != null)
                    return __ts_internal_recursiveLookupCache;
                
                var list = new List<IResource>();
                list.AddRange(GetContents());
                // Appends that class's cached list, so the result holds 3 + 12 = 15 entries, with
                // the direct rows first.
                list.AddRange(SRResources.Prefabs.Audio.DynamicSoundGroups.GetContentsRecursive());
                
                __ts_internal_recursiveLookupCache = list;
                return __ts_internal_recursiveLookupCache;
			}

			public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
			{
				// Rows are PrefabResource rather than Resource<T>; how they fare against TResource
				// is decided inside TypeSafeUtil.GetResourcesOfType.
				return TypeSafeUtil.GetResourcesOfType<TResource> (GetContents ());
			}

			public static List<Resource<TResource>> GetContentsRecursive<TResource> () where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource> (GetContentsRecursive ());
			}
			
			public static void UnloadAll () 
			{
				// Touches only the three direct prefabs; UnloadAllRecursive also covers
				// DynamicSoundGroups.
				TypeSafeUtil.UnloadAll(GetContents());
			}
			
			public static void UnloadAllRecursive () 
			{
				TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}
			
			
			/// <summary>
			/// Private, keeping Audio static-only.
			/// </summary>
			private Audio () {}

		}

	}

}
