/*
 * Exposes seven debugger UI prefabs as typed static handles. Through GetContentsRecursive, it
 * gathers them together with the Options and Tabs subclasses into one cached list. That list feeds
 * SRDebugger.UI.GetContentsRecursive, so every level above sees the same eighteen entries in the
 * same order.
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
				/// Getters read by position, from BugReportPopover at 0 to Trigger at 6, with
				/// DebugPanel at 1 and PinnedUI at 4. Moving a row without renumbering makes its
				/// getter return the neighbouring prefab.
				/// </summary>
				private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
					new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
					new PrefabResource("BugReportPopover","SRDebugger/UI/Prefabs/BugReportPopover"),
					new PrefabResource("DebugPanel","SRDebugger/UI/Prefabs/DebugPanel"),
					new PrefabResource("PinEntry","SRDebugger/UI/Prefabs/PinEntry"),
					new PrefabResource("DockConsole","SRDebugger/UI/Prefabs/DockConsole"),
					new PrefabResource("PinnedUI","SRDebugger/UI/Prefabs/PinnedUI"),
					new PrefabResource("BugReportSheet","SRDebugger/UI/Prefabs/BugReportSheet"),
					new PrefabResource("Trigger","SRDebugger/UI/Prefabs/Trigger"),
				});

				///<summary>Provides static typed access to resources located at /SRDebugger/UI/Prefabs/BugReportPopover</summary>
				public static PrefabResource BugReportPopover {
					get { return (PrefabResource)__ts_internal_resources[0]; }
				}
				
				///<summary>Provides static typed access to resources located at /SRDebugger/UI/Prefabs/DebugPanel</summary>
				public static PrefabResource DebugPanel {
					get { return (PrefabResource)__ts_internal_resources[1]; }
				}
				
				///<summary>Provides static typed access to resources located at /SRDebugger/UI/Prefabs/PinEntry</summary>
				public static PrefabResource PinEntry {
					get { return (PrefabResource)__ts_internal_resources[2]; }
				}
				
				///<summary>Provides static typed access to resources located at /SRDebugger/UI/Prefabs/DockConsole</summary>
				public static PrefabResource DockConsole {
					get { return (PrefabResource)__ts_internal_resources[3]; }
				}
				
				///<summary>Provides static typed access to resources located at /SRDebugger/UI/Prefabs/PinnedUI</summary>
				public static PrefabResource PinnedUI {
					get { return (PrefabResource)__ts_internal_resources[4]; }
				}
				
				///<summary>Provides static typed access to resources located at /SRDebugger/UI/Prefabs/BugReportSheet</summary>
				public static PrefabResource BugReportSheet {
					get { return (PrefabResource)__ts_internal_resources[5]; }
				}
				
				///<summary>Provides static typed access to resources located at /SRDebugger/UI/Prefabs/Trigger</summary>
				public static PrefabResource Trigger {
					get { return (PrefabResource)__ts_internal_resources[6]; }
				}
				
				public static IList<global::TypeSafe.IResource> GetContents ()
				{
	                // Returns only the seven direct rows; Options and Tabs appear only in the
	                // recursive list.
	                return __ts_internal_resources;
	            }

	            /// <summary>
	            /// Null until the first recursive call; that call also fills the Options and Tabs
	            /// caches.
	            /// </summary>
	            private static IList<IResource> __ts_internal_recursiveLookupCache;

	            public static IList<IResource> GetContentsRecursive()
	            {
	                if(__ts_internal_recursiveLookupCache != null)
	                    return __ts_internal_recursiveLookupCache;
	                
	                var list = new List<IResource>();
	                list.AddRange(GetContents());
	                // Reads the nested Options class, whose six entries take positions 7–12.
	                list.AddRange(SRResources.SRDebugger.UI.Prefabs.Options.GetContentsRecursive());
	                // Tabs adds five more at positions 13–17, giving 7 + 6 + 5 = 18 entries.
	                list.AddRange(SRResources.SRDebugger.UI.Prefabs.Tabs.GetContentsRecursive());
	                
	                __ts_internal_recursiveLookupCache = list;
	                return __ts_internal_recursiveLookupCache;
				}

				public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
				{
					// Only the seven direct rows go to TypeSafeUtil.GetResourcesOfType; the
					// recursive overload covers all eighteen.
					return TypeSafeUtil.GetResourcesOfType<TResource> (GetContents ());
				}

				public static List<Resource<TResource>> GetContentsRecursive<TResource> () where TResource : UnityEngine.Object
				{
					return TypeSafeUtil.GetResourcesOfType<TResource> (GetContentsRecursive ());
				}
				
				public static void UnloadAll () 
				{
					// Unloads only the seven direct prefabs.
					TypeSafeUtil.UnloadAll(GetContents());
				}
				
				public static void UnloadAllRecursive () 
				{
					// Unloads all eighteen: direct rows first, then Options, then Tabs.
					TypeSafeUtil.UnloadAll(GetContentsRecursive());
				}
				
				
				/// <summary>
				/// Private; static access only.
				/// </summary>
				private Prefabs () {}

			}

		}

	}

}
