/*
 * Wraps the single prefab under References/Prefabs in a typed static handle, with the usual cached
 * recursive list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class References {

		/// <summary>
		/// Because it is nested in References, this Prefabs is distinct from SRResources.Prefabs.
		/// References.GetContentsRecursive names it in full as SRResources.References.Prefabs.
		/// </summary>
		public sealed class Prefabs {

			/// <summary>
			/// There is one row, so Mesh_FR is index 0 and the recursive list also has exactly one
			/// entry.
			/// </summary>
			private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
				new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
				new PrefabResource("Mesh_FR","References/Prefabs/Mesh_FR"),
			});

			///<summary>Provides static typed access to resources located at /References/Prefabs/Mesh_FR</summary>
			public static PrefabResource Mesh_FR {
				get { return (PrefabResource)__ts_internal_resources[0]; }
			}
			
			public static IList<global::TypeSafe.IResource> GetContents ()
			{
                // Returns the shared read-only instance; mutating it throws NotSupportedException.
                return __ts_internal_resources;
            }

            /// <summary>
            /// Null until the first recursive call, then reused.
            /// </summary>
            private static IList<IResource> __ts_internal_recursiveLookupCache;

            public static IList<IResource> GetContentsRecursive()
            {
                if(__ts_internal_recursiveLookupCache != null)
                    return __ts_internal_recursiveLookupCache;
                
                var list = new List<IResource>();
                list.AddRange(GetContents());
                
                __ts_internal_recursiveLookupCache = list;
                return __ts_internal_recursiveLookupCache;
			}

			public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
			{
				// Selection by TResource happens in TypeSafeUtil.GetResourcesOfType.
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
				// Same single prefab as UnloadAll; the first call also fills the cache.
				TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}
			
			
			
			/// <summary>
			/// Private; static access only.
			/// </summary>
			private Prefabs () {}

		}

	}

}
