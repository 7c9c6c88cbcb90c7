/*
 * Exposes three Sprite assets from References/Sprites as typed static handles over a fixed
 * read-only table. The cached recursive list drawn from that table serves the typed query,
 * UnloadAllRecursive and References.GetContentsRecursive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class References {

		public sealed class Sprites {

			/// <summary>
			/// Row order gives L_EN 0, L_FR 1 and L_ES 2. References.Textures uses some of the same
			/// names at other positions, for instance L_ES at 0 there, so an index only has meaning
			/// within one class.
			/// </summary>
			private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
				new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
				new Resource<global::UnityEngine.Sprite>("L_EN","References/Sprites/L_EN"),
				new Resource<global::UnityEngine.Sprite>("L_FR","References/Sprites/L_FR"),
				new Resource<global::UnityEngine.Sprite>("L_ES","References/Sprites/L_ES"),
			});

			///<summary>Provides static typed access to resources located at /References/Sprites/L_EN</summary>
			public static Resource<global::UnityEngine.Sprite> L_EN {
				get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[0]; }
			}
			
			///<summary>Provides static typed access to resources located at /References/Sprites/L_FR</summary>
			public static Resource<global::UnityEngine.Sprite> L_FR {
				get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[1]; }
			}
			
			///<summary>Provides static typed access to resources located at /References/Sprites/L_ES</summary>
			public static Resource<global::UnityEngine.Sprite> L_ES {
				get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[2]; }
			}
			
			public static IList<global::TypeSafe.IResource> GetContents ()
			{
                // The same read-only instance is returned on each call; mutating it throws
                // NotSupportedException.
                return __ts_internal_resources;
            }

            /// <summary>
            /// Null until GetContentsRecursive first runs, then kept.
            /// </summary>
            private static IList<IResource> __ts_internal_recursiveLookupCache;

            public static IList<IResource> GetContentsRecursive()
            {
                if(__ts_internal_recursiveLookupCache != null)
                    return __ts_internal_recursiveLookupCache;
                
                var list = new List<IResource>();
                // Three rows and no nested classes; References.GetContentsRecursive appends this
                // list first.
                list.AddRange(GetContents());
                
                __ts_internal_recursiveLookupCache = list;
                return __ts_internal_recursiveLookupCache;
			}

			public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
			{
				// Selection by TResource is left to TypeSafeUtil.GetResourcesOfType; all rows are
				// Resource<Sprite>.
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
				// Same three sprites as UnloadAll, with the cache built first if needed.
				TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}
			
			
			/// <summary>
			/// Private; no instances can be made.
			/// </summary>
			private Sprites () {}

		}

	}

}
