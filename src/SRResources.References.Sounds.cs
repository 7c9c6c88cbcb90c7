/*
 * Wraps one AudioClip under References/Sounds in a typed static handle. A one-entry cached
 * recursive list serves the typed query and unloading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class References {

		public sealed class Sounds {

			/// <summary>
			/// Single row, so espannol reads index 0; a row inserted ahead of it would shift that
			/// index.
			/// </summary>
			private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
				new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
				new Resource<global::UnityEngine.AudioClip>("espannol","References/Sounds/espannol"),
			});

			///<summary>Provides static typed access to resources located at /References/Sounds/espannol</summary>
			public static Resource<global::UnityEngine.AudioClip>espannol {
				get { return (Resource<global::UnityEngine.AudioClip>)__ts_internal_resources[0]; }
			}
			
			public static IList<global::TypeSafe.IResource> GetContents ()
			{
                // Returns the shared ReadOnlyCollection; mutating calls throw
                // NotSupportedException.
                return __ts_internal_resources;
            }

            /// <summary>
            /// Stays null until GetContentsRecursive first runs.
            /// </summary>
            private static IList<IResource> __ts_internal_recursiveLookupCache;

            public static IList<IResource> GetContentsRecursive()
            {
                if(__ts_internal_recursiveLookupCache != null)
                    return __ts_internal_recursiveLookupCache;
                
                var list = new List<IResource>();
                // There are no nested classes, so the cached list is this one clip.
                // References.GetContentsRecursive appends it last.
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
				// Unloads the same single clip as UnloadAll, and fills the cache on first use.
				TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}
			
			
			/// <summary>
			/// The private constructor keeps Sounds static-only.
			/// </summary>
			private Sounds () {}

		}

	}

}
