using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Prefabs {

		public sealed partial class Audio {

			/// <summary>
			/// A leaf folder, not partial, with no children, so its recursive listing equals its
			/// flat one.
			/// </summary>
			public sealed class DynamicSoundGroups {

				/// <summary>
				/// Twelve prefabs, one per listed element name. Each getter reads a fixed slot from
				/// 0 to 11.
				/// </summary>
				private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
					new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
					new PrefabResource("SpeedUpPortal","Prefabs/Audio/DynamicSoundGroups/SpeedUpPortal"),
					new PrefabResource("FanSwoop","Prefabs/Audio/DynamicSoundGroups/FanSwoop"),
					new PrefabResource("ElementRotateBack","Prefabs/Audio/DynamicSoundGroups/ElementRotateBack"),
					new PrefabResource("Cannon","Prefabs/Audio/DynamicSoundGroups/Cannon"),
					new PrefabResource("BallOnFrictionPad","Prefabs/Audio/DynamicSoundGroups/BallOnFrictionPad"),
					new PrefabResource("GravityPortal","Prefabs/Audio/DynamicSoundGroups/GravityPortal"),
					new PrefabResource("Flipper","Prefabs/Audio/DynamicSoundGroups/Flipper"),
					new PrefabResource("ElementRotate","Prefabs/Audio/DynamicSoundGroups/ElementRotate"),
					new PrefabResource("Portal","Prefabs/Audio/DynamicSoundGroups/Portal"),
					new PrefabResource("Magnet","Prefabs/Audio/DynamicSoundGroups/Magnet"),
					new PrefabResource("ElementSlide","Prefabs/Audio/DynamicSoundGroups/ElementSlide"),
					new PrefabResource("ElementSlideBack","Prefabs/Audio/DynamicSoundGroups/ElementSlideBack"),
				});

				///<summary>Provides static typed access to resources located at /Prefabs/Audio/DynamicSoundGroups/SpeedUpPortal</summary>
				public static PrefabResource SpeedUpPortal {
					// Index 0 is SpeedUpPortal, and moving it would redirect this getter.
					get { return (PrefabResource)__ts_internal_resources[0]; }
				}
				
				///<summary>Provides static typed access to resources located at /Prefabs/Audio/DynamicSoundGroups/FanSwoop</summary>
				public static PrefabResource FanSwoop {
					get { return (PrefabResource)__ts_internal_resources[1]; }
				}
				
				///<summary>Provides static typed access to resources located at /Prefabs/Audio/DynamicSoundGroups/ElementRotateBack</summary>
				public static PrefabResource ElementRotateBack {
					get { return (PrefabResource)__ts_internal_resources[2]; }
				}
				
				///<summary>Provides static typed access to resources located at /Prefabs/Audio/DynamicSoundGroups/Cannon</summary>
				public static PrefabResource Cannon {
					get { return (PrefabResource)__ts_internal_resources[3]; }
				}
				
				///<summary>Provides static typed access to resources located at /Prefabs/Audio/DynamicSoundGroups/BallOnFrictionPad</summary>
				public static PrefabResource BallOnFrictionPad {
					get { return (PrefabResource)__ts_internal_resources[4]; }
				}
				
				///<summary>Provides static typed access to resources located at /Prefabs/Audio/DynamicSoundGroups/GravityPortal</summary>
				public static PrefabResource GravityPortal {
					get { return (PrefabResource)__ts_internal_resources[5]; }
				}
				
				///<summary>Provides static typed access to resources located at /Prefabs/Audio/DynamicSoundGroups/Flipper</summary>
				public static PrefabResource Flipper {
					get { return (PrefabResource)__ts_internal_resources[6]; }
				}
				
				///<summary>Provides static typed access to resources located at /Prefabs/Audio/DynamicSoundGroups/ElementRotate</summary>
				public static PrefabResource ElementRotate {
					get { return (PrefabResource)__ts_internal_resources[7]; }
				}
				
				///<summary>Provides static typed access to resources located at /Prefabs/Audio/DynamicSoundGroups/Portal</summary>
				public static PrefabResource Portal {
					get { return (PrefabResource)__ts_internal_resources[8]; }
				}
				
				///<summary>Provides static typed access to resources located at /Prefabs/Audio/DynamicSoundGroups/Magnet</summary>
				public static PrefabResource Magnet {
					get { return (PrefabResource)__ts_internal_resources[9]; }
				}
				
				///<summary>Provides static typed access to resources located at /Prefabs/Audio/DynamicSoundGroups/ElementSlide</summary>
				public static PrefabResource ElementSlide {
					get { return (PrefabResource)__ts_internal_resources[10]; }
				}
				
				///<summary>Provides static typed access to resources located at /Prefabs/Audio/DynamicSoundGroups/ElementSlideBack</summary>
				public static PrefabResource ElementSlideBack {
					// Last slot, 11. The array must keep at least 12 entries or this getter throws
					// ArgumentOutOfRangeException.
					get { return (PrefabResource)__ts_internal_resources[11]; }
				}
				
				/// <summary>
				/// Shared read-only list of the 12 prefabs.
				/// </summary>
				public static IList<global::TypeSafe.IResource> GetContents ()
				{
	                return __ts_internal_resources;
	            }

	            private static IList<IResource> __ts_internal_recursiveLookupCache;

	            /// <summary>
	            /// The first call copies the 12 entries and caches the result. Later calls return
	            /// that same List.
	            /// </summary>
	            public static IList<IResource> GetContentsRecursive()
	            {
	                if(__ts_internal_recursiveLookupCache != null)
	                    return __ts_internal_recursiveLookupCache;
	                
	                var list = new List<IResource>();
	                list.AddRange(GetContents());
	                
	                // Because the cache is mutable and shared, editing it changes what every later
	                // call returns.
	                __ts_internal_recursiveLookupCache = list;
	                return __ts_internal_recursiveLookupCache;
				}

				public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
				{
					return TypeSafeUtil.GetResourcesOfType<TResource> (GetContents ());
				}

				public static List<Resource<TResource>> GetContentsRecursive<TResource> () where TResource : UnityEngine.Object
				{
					return TypeSafeUtil.GetResourcesOfType<TResource> (GetContentsRecursive ());
				}
				
				/// <summary>
				/// Unloads all twelve sound-group prefabs.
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
				private DynamicSoundGroups () {}

			}

		}

	}

}
