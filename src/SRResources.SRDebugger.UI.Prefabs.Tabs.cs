/*
 * Exposes five tab prefabs under SRDebugger/UI/Prefabs/Tabs as typed static handles, each reading
 * a fixed slot of one read-only table. A cached recursive list is built from that table, and
 * SRDebugger.UI.Prefabs.GetContentsRecursive appends it last.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class SRDebugger {

		public sealed partial class UI {

			public sealed partial class Prefabs {

				public sealed class Tabs {

					/// <summary>
					/// The global:: prefix is required here. Inside Tabs, the simple name System
					/// binds to the System property below, so an unqualified System.Collections
					/// would be looked up on a PrefabResource and fail to compile.
					/// </summary>
					private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
						new global::System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
						new PrefabResource("Console","SRDebugger/UI/Prefabs/Tabs/Console"),
						new PrefabResource("BugReporter","SRDebugger/UI/Prefabs/Tabs/BugReporter"),
						new PrefabResource("System","SRDebugger/UI/Prefabs/Tabs/System"),
						new PrefabResource("Profiler","SRDebugger/UI/Prefabs/Tabs/Profiler"),
						new PrefabResource("Options","SRDebugger/UI/Prefabs/Tabs/Options"),
					});

					///<summary>Provides static typed access to resources located at /SRDebugger/UI/Prefabs/Tabs/Console</summary>
					public static PrefabResource Console {
						get { return (PrefabResource)__ts_internal_resources[0]; }
					}
					
					///<summary>Provides static typed access to resources located at /SRDebugger/UI/Prefabs/Tabs/BugReporter</summary>
					public static PrefabResource BugReporter {
						get { return (PrefabResource)__ts_internal_resources[1]; }
					}
					
					///<summary>Provides static typed access to resources located at /SRDebugger/UI/Prefabs/Tabs/System</summary>
					public static PrefabResource System {
						// Because this property is named System, it hides the System namespace for
						// all code inside Tabs; any new code here must write global::System.
						get { return (PrefabResource)__ts_internal_resources[2]; }
					}
					
					///<summary>Provides static typed access to resources located at /SRDebugger/UI/Prefabs/Tabs/Profiler</summary>
					public static PrefabResource Profiler {
						get { return (PrefabResource)__ts_internal_resources[3]; }
					}
					
					///<summary>Provides static typed access to resources located at /SRDebugger/UI/Prefabs/Tabs/Options</summary>
					public static PrefabResource Options {
						// This is a PrefabResource property, unrelated to the
						// SRDebugger.UI.Prefabs.Options class despite the name.
						get { return (PrefabResource)__ts_internal_resources[4]; }
					}
					
					public static IList<global::TypeSafe.IResource> GetContents ()
					{
		                // Returns the shared read-only instance; mutating calls throw
		                // NotSupportedException.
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
		                // Five rows and no nested classes; in the parent's list they occupy
		                // positions 13–17.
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
						// Same five prefabs as UnloadAll, and it also fills the cache on first
						// use.
						TypeSafeUtil.UnloadAll(GetContentsRecursive());
					}
					
					
					/// <summary>
					/// Private; Tabs is never instantiated.
					/// </summary>
					private Tabs () {}

				}

			}

		}

	}

}
