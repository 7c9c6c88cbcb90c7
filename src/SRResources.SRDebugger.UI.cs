/*
 * Aggregates the debugger UI folder. Its own table is empty, so its content is exactly the cached
 * recursive list of SRDebugger.UI.Prefabs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class SRDebugger {

		public sealed partial class UI {

			/// <summary>
			/// Empty, so GetContents, the typed GetContents and UnloadAll act on nothing.
			/// </summary>
			private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
				new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
			});

			public static IList<global::TypeSafe.IResource> GetContents ()
			{
                return __ts_internal_resources;
            }

            /// <summary>
            /// Null until the first recursive call.
            /// </summary>
            private static IList<IResource> __ts_internal_recursiveLookupCache;

            public static IList<IResource> GetContentsRecursive()
            {
                if(__ts_internal_recursiveLookupCache != null)
                    return __ts_internal_recursiveLookupCache;
                
                var list = new List<IResource>();
                list.AddRange(GetContents());
                // Brings in all 18 entries of Prefabs, Options and Tabs, so this list also has 18.
                list.AddRange(SRResources.SRDebugger.UI.Prefabs.GetContentsRecursive());
                
                // Kept for later calls, including the one from SRDebugger.GetContentsRecursive.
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
				// The only unload call here that reaches any prefab.
				TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}
			
			
			/// <summary>
			/// Private; static access only.
			/// </summary>
			private UI () {}

		}

	}

}
