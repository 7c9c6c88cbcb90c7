/*
 * Exposes six option prefabs under SRDebugger/UI/Prefabs/Options as typed static handles over a
 * fixed read-only table. The recursive list is copied from that table once and cached.
 * SRDebugger.UI.Prefabs.GetContentsRecursive then merges it in after that class's own seven
 * prefabs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class SRDebugger {

		public sealed partial class UI {

			public sealed partial class Prefabs {

				/// <summary>
				/// This Options is a nested class. Tabs.Options is a separate PrefabResource
				/// property that only shares the name.
				/// </summary>
				public sealed class Options {

					/// <summary>
					/// Getter indices follow this order: BoolOption 0, ActionOption 1,
					/// ReadOnlyOption 2, StringOption 3, EnumOption 4 and NumberOption 5. A row
					/// moved without renumbering makes a getter return a different prefab.
					/// </summary>
					private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
						new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
						new PrefabResource("BoolOption","SRDebugger/UI/Prefabs/Options/BoolOption"),
						new PrefabResource("ActionOption","SRDebugger/UI/Prefabs/Options/ActionOption"),
						new PrefabResource("ReadOnlyOption","SRDebugger/UI/Prefabs/Options/ReadOnlyOption"),
						new PrefabResource("StringOption","SRDebugger/UI/Prefabs/Options/StringOption"),
						new PrefabResource("EnumOption","SRDebugger/UI/Prefabs/Options/EnumOption"),
						new PrefabResource("NumberOption","SRDebugger/UI/Prefabs/Options/NumberOption"),
					});

					///<summary>Provides static typed access to resources located at /SRDebugger/UI/Prefabs/Options/BoolOption</summary>
					public static PrefabResource BoolOption {
						get { return (PrefabResource)__ts_internal_resources[0]; }
					}
					
					///<summary>Provides static typed access to resources located at /SRDebugger/UI/Prefabs/Options/ActionOption</summary>
					public static PrefabResource ActionOption {
						get { return (PrefabResource)__ts_internal_resources[1]; }
					}
					
					///<summary>Provides static typed access to resources located at /SRDebugger/UI/Prefabs/Options/ReadOnlyOption</summary>
					public static PrefabResource ReadOnlyOption {
						get { return (PrefabResource)__ts_internal_resources[2]; }
					}
					
					///<summary>Provides static typed access to resources located at /SRDebugger/UI/Prefabs/Options/StringOption</summary>
					public static PrefabResource StringOption {
						get { return (PrefabResource)__ts_internal_resources[3]; }
					}
					
					///<summary>Provides static typed access to resources located at /SRDebugger/UI/Prefabs/Options/EnumOption</summary>
					public static PrefabResource EnumOption {
						get { return (PrefabResource)__ts_internal_resources[4]; }
					}
					
					///<summary>Provides static typed access to resources located at /SRDebugger/UI/Prefabs/Options/NumberOption</summary>
					public static PrefabResource NumberOption {
						get { return (PrefabResource)__ts_internal_resources[5]; }
					}
					
					public static IList<global::TypeSafe.IResource> GetContents ()
					{
		                // Returns the shared ReadOnlyCollection; mutating calls throw
		                // NotSupportedException.
		                return __ts_internal_resources;
		            }

		            /// <summary>
		            /// Null until GetContentsRecursive first runs. It never goes stale because the
		            /// table is fixed.
		            /// </summary>
		            private static IList<IResource> __ts_internal_recursiveLookupCache;

		            public static IList<IResource> GetContentsRecursive()
		            {
		                if(__ts_internal_recursiveLookupCache != null)
		                    return __ts_internal_recursiveLookupCache;
		                
		                var list = new List<IResource>();
		                // There are no nested classes, so six entries. In the parent's recursive
		                // list they sit at positions 7–12.
		                list.AddRange(GetContents());
		                
		                __ts_internal_recursiveLookupCache = list;
		                return __ts_internal_recursiveLookupCache;
					}

					public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
					{
						// Rows are PrefabResource, not Resource<T>; how they match TResource is
						// decided in TypeSafeUtil.GetResourcesOfType.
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
						// Same six prefabs as UnloadAll, with the cache filled first if it is
						// empty.
						TypeSafeUtil.UnloadAll(GetContentsRecursive());
					}
					
					
					/// <summary>
					/// Private; Options is static-only.
					/// </summary>
					private Options () {}

				}

			}

		}

	}

}
