/*
 * Exposes five AudioClip assets from the Music folder as typed static handles backed by one
 * read-only table. A lazily cached recursive list serves the typed query and UnloadAllRecursive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed class Music {

		/// <summary>
		/// Rows map to getters by position: UI is 0, FirstTwo 1, GoldRun 2, Boss 3 and SecondTwo 4.
		/// Every row is Resource&lt;AudioClip&gt;, so reordering without renumbering swaps clips
		/// without raising any error.
		/// </summary>
		private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
			new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
			new Resource<global::UnityEngine.AudioClip>("UI","Music/UI"),
			new Resource<global::UnityEngine.AudioClip>("FirstTwo","Music/FirstTwo"),
			new Resource<global::UnityEngine.AudioClip>("GoldRun","Music/GoldRun"),
			new Resource<global::UnityEngine.AudioClip>("Boss","Music/Boss"),
			new Resource<global::UnityEngine.AudioClip>("SecondTwo","Music/SecondTwo"),
		});

		///<summary>Provides static typed access to resources located at /Music/UI</summary>
		public static Resource<global::UnityEngine.AudioClip> UI {
			// Music.UI is an AudioClip handle. Despite the shared name, it is unrelated to the
			// SRResources.UI class of sprites and to the Prefabs.UI prefab.
			get { return (Resource<global::UnityEngine.AudioClip>)__ts_internal_resources[0]; }
		}
		
		///<summary>Provides static typed access to resources located at /Music/FirstTwo</summary>
		public static Resource<global::UnityEngine.AudioClip>FirstTwo {
			get { return (Resource<global::UnityEngine.AudioClip>)__ts_internal_resources[1]; }
		}
		
		///<summary>Provides static typed access to resources located at /Music/GoldRun</summary>
		public static Resource<global::UnityEngine.AudioClip>GoldRun {
			get { return (Resource<global::UnityEngine.AudioClip>)__ts_internal_resources[2]; }
		}
		
		///<summary>Provides static typed access to resources located at /Music/Boss</summary>
		public static Resource<global::UnityEngine.AudioClip> Boss {
			get { return (Resource<global::UnityEngine.AudioClip>)__ts_internal_resources[3]; }
		}
		
		///<summary>Provides static typed access to resources located at /Music/SecondTwo</summary>
		public static Resource<global::UnityEngine.AudioClip>SecondTwo {
			get { return (Resource<global::UnityEngine.AudioClip>)__ts_internal_resources[4]; }
		}
		
		public static IList<global::TypeSafe.IResource> GetContents ()
		{
            // Returns the shared ReadOnlyCollection itself, so any mutating call throws
            // NotSupportedException.
            return __ts_internal_resources;
        }

        /// <summary>
        /// Set once by the first GetContentsRecursive call. The table is fixed, so the cached list
        /// never goes stale.
        /// </summary>
        private static IList<IResource> __ts_internal_recursiveLookupCache;

        public static IList<IResource> GetContentsRecursive()
        {
            if(__ts_internal_recursiveLookupCache != null)
                return __ts_internal_recursiveLookupCache;
            
            var list = new List<IResource>();
            // There are no nested classes, so the list is the five rows.
            // SRResources.GetContentsRecursive appends it last.
            list.AddRange(GetContents());
            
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
		
		public static void UnloadAll () 
		{
			TypeSafeUtil.UnloadAll(GetContents());
		}
		
		public static void UnloadAllRecursive () 
		{
			// Reaches the same five clips as UnloadAll, and builds the cache on first use.
			TypeSafeUtil.UnloadAll(GetContentsRecursive());
		}
		
		
		/// <summary>
		/// Private; Music is never instantiated.
		/// </summary>
		private Music () {}

	}

}
