using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Prefabs {

		/// <summary>
		/// Eight prefab entries. The Audio subfolder is listed only through GetContentsRecursive.
		/// </summary>
		private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
			new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
			new PrefabResource("iPhoneXDebugGuide","Prefabs/iPhoneXDebugGuide"),
			new PrefabResource("InControl","Prefabs/InControl"),
			new PrefabResource("BounceBallParticles","Prefabs/BounceBallParticles"),
			new PrefabResource("PerchangMovie","Prefabs/PerchangMovie"),
			new PrefabResource("TintedToggle","Prefabs/TintedToggle"),
			new PrefabResource("Decal","Prefabs/Decal"),
			new PrefabResource("Ball","Prefabs/Ball"),
			new PrefabResource("UI","Prefabs/UI"),
		});

		///<summary>Provides static typed access to resources located at /Prefabs/iPhoneXDebugGuide</summary>
		public static PrefabResource iPhoneXDebugGuide {
			// Each getter's index has to match its entry's position in the array above.
			get { return (PrefabResource)__ts_internal_resources[0]; }
		}
		
		///<summary>Provides static typed access to resources located at /Prefabs/InControl</summary>
		public static PrefabResource InControl {
			get { return (PrefabResource)__ts_internal_resources[1]; }
		}
		
		///<summary>Provides static typed access to resources located at /Prefabs/BounceBallParticles</summary>
		public static PrefabResource BounceBallParticles {
			get { return (PrefabResource)__ts_internal_resources[2]; }
		}
		
		///<summary>Provides static typed access to resources located at /Prefabs/PerchangMovie</summary>
		public static PrefabResource PerchangMovie {
			get { return (PrefabResource)__ts_internal_resources[3]; }
		}
		
		///<summary>Provides static typed access to resources located at /Prefabs/TintedToggle</summary>
		public static PrefabResource TintedToggle {
			get { return (PrefabResource)__ts_internal_resources[4]; }
		}
		
		///<summary>Provides static typed access to resources located at /Prefabs/Decal</summary>
		public static PrefabResource Decal {
			get { return (PrefabResource)__ts_internal_resources[5]; }
		}
		
		///<summary>Provides static typed access to resources located at /Prefabs/Ball</summary>
		public static PrefabResource Ball {
			get { return (PrefabResource)__ts_internal_resources[6]; }
		}
		
		///<summary>Provides static typed access to resources located at /Prefabs/UI</summary>
		public static PrefabResource UI {
			// This property is named UI, so inside Prefabs the bare name UI refers to it and not
			// to SRResources.UI.
			get { return (PrefabResource)__ts_internal_resources[7]; }
		}
		
		/// <summary>
		/// Only the eight direct prefabs.
		/// </summary>
		public static IList<global::TypeSafe.IResource> GetContents ()
		{
            return __ts_internal_resources;
        }

        private static IList<IResource> __ts_internal_recursiveLookupCache;

        /// <summary>
        /// Gives the 8 own entries, then Audio's 3, then its DynamicSoundGroups' 12: 23 in all.
        /// </summary>
        public static IList<IResource> GetContentsRecursive()
        {
            if(__ts_internal_recursiveLookupCache != null)
                return __ts_internal_recursiveLookupCache;
            
            var list = new List<IResource>();
            list.AddRange(GetContents());
            list.AddRange(SRResources.Prefabs.Audio.GetContentsRecursive());
            
            // The cached List is shared by every caller and can be modified; callers must not
            // change it.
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
		/// Unloads only the eight direct prefabs. The Audio prefabs stay loaded.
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
		private Prefabs () {}

	}

}
