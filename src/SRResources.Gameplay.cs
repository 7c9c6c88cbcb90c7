using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Gameplay {

		/// <summary>
		/// Gameplay-folder entries, one LevelAreaData per area, 14 in total. Each entry's position
		/// is fixed by the accessor that reads it, not by its number, so Area01 is at index 1 and
		/// Area05 at index 0.
		/// </summary>
		private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
			new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
			new Resource<global::LevelAreaData>("Area05","Gameplay/Area05"),
			new Resource<global::LevelAreaData>("Area01","Gameplay/Area01"),
			new Resource<global::LevelAreaData>("Area07","Gameplay/Area07"),
			new Resource<global::LevelAreaData>("Area12","Gameplay/Area12"),
			new Resource<global::LevelAreaData>("Area13","Gameplay/Area13"),
			new Resource<global::LevelAreaData>("Area09","Gameplay/Area09"),
			new Resource<global::LevelAreaData>("Area06","Gameplay/Area06"),
			new Resource<global::LevelAreaData>("Area14","Gameplay/Area14"),
			new Resource<global::LevelAreaData>("Area10","Gameplay/Area10"),
			new Resource<global::LevelAreaData>("Area08","Gameplay/Area08"),
			new Resource<global::LevelAreaData>("Area02","Gameplay/Area02"),
			new Resource<global::LevelAreaData>("Area03","Gameplay/Area03"),
			new Resource<global::LevelAreaData>("Area11","Gameplay/Area11"),
			new Resource<global::LevelAreaData>("Area04","Gameplay/Area04"),
		});

		///<summary>Provides static typed access to resources located at /Gameplay/Area05</summary>
		public static Resource<global::LevelAreaData> Area05 {
			// Index 0 holds Area05, not Area01. The order follows the array, so accessors must be
			// looked up by name, not by numbering.
			get { return (Resource<global::LevelAreaData>)__ts_internal_resources[0]; }
		}
		
		///<summary>Provides static typed access to resources located at /Gameplay/Area01</summary>
		public static Resource<global::LevelAreaData> Area01 {
			get { return (Resource<global::LevelAreaData>)__ts_internal_resources[1]; }
		}
		
		///<summary>Provides static typed access to resources located at /Gameplay/Area07</summary>
		public static Resource<global::LevelAreaData> Area07 {
			get { return (Resource<global::LevelAreaData>)__ts_internal_resources[2]; }
		}
		
		///<summary>Provides static typed access to resources located at /Gameplay/Area12</summary>
		public static Resource<global::LevelAreaData> Area12 {
			get { return (Resource<global::LevelAreaData>)__ts_internal_resources[3]; }
		}
		
		///<summary>Provides static typed access to resources located at /Gameplay/Area13</summary>
		public static Resource<global::LevelAreaData> Area13 {
			get { return (Resource<global::LevelAreaData>)__ts_internal_resources[4]; }
		}
		
		///<summary>Provides static typed access to resources located at /Gameplay/Area09</summary>
		public static Resource<global::LevelAreaData> Area09 {
			get { return (Resource<global::LevelAreaData>)__ts_internal_resources[5]; }
		}
		
		///<summary>Provides static typed access to resources located at /Gameplay/Area06</summary>
		public static Resource<global::LevelAreaData> Area06 {
			get { return (Resource<global::LevelAreaData>)__ts_internal_resources[6]; }
		}
		
		///<summary>Provides static typed access to resources located at /Gameplay/Area14</summary>
		public static Resource<global::LevelAreaData> Area14 {
			get { return (Resource<global::LevelAreaData>)__ts_internal_resources[7]; }
		}
		
		///<summary>Provides static typed access to resources located at /Gameplay/Area10</summary>
		public static Resource<global::LevelAreaData> Area10 {
			get { return (Resource<global::LevelAreaData>)__ts_internal_resources[8]; }
		}
		
		///<summary>Provides static typed access to resources located at /Gameplay/Area08</summary>
		public static Resource<global::LevelAreaData> Area08 {
			get { return (Resource<global::LevelAreaData>)__ts_internal_resources[9]; }
		}
		
		///<summary>Provides static typed access to resources located at /Gameplay/Area02</summary>
		public static Resource<global::LevelAreaData> Area02 {
			get { return (Resource<global::LevelAreaData>)__ts_internal_resources[10]; }
		}
		
		///<summary>Provides static typed access to resources located at /Gameplay/Area03</summary>
		public static Resource<global::LevelAreaData> Area03 {
			get { return (Resource<global::LevelAreaData>)__ts_internal_resources[11]; }
		}
		
		///<summary>Provides static typed access to resources located at /Gameplay/Area11</summary>
		public static Resource<global::LevelAreaData> Area11 {
			get { return (Resource<global::LevelAreaData>)__ts_internal_resources[12]; }
		}
		
		///<summary>Provides static typed access to resources located at /Gameplay/Area04</summary>
		public static Resource<global::LevelAreaData> Area04 {
			get { return (Resource<global::LevelAreaData>)__ts_internal_resources[13]; }
		}
		
		/// <summary>
		/// Returns the 14 area assets only. The LevelData and SceneData subfolders are left out.
		/// </summary>
		public static IList<global::TypeSafe.IResource> GetContents ()
		{
            return __ts_internal_resources;
        }

        private static IList<IResource> __ts_internal_recursiveLookupCache;

        /// <summary>
        /// Gives this folder's 14 entries, then LevelData's 84 level entries, then SceneData's 93
        /// entries: 191 in all.
        /// </summary>
        public static IList<IResource> GetContentsRecursive()
        {
            // After the first call, the same cached list is returned.
            if(__ts_internal_recursiveLookupCache != null)
                return __ts_internal_recursiveLookupCache;
            
            var list = new List<IResource>();
            list.AddRange(GetContents());
            // LevelData itself holds no direct entries, so everything it adds comes from its Area
            // subfolders.
            list.AddRange(SRResources.Gameplay.LevelData.GetContentsRecursive());
            list.AddRange(SRResources.Gameplay.SceneData.GetContentsRecursive());
            
            // Stored as a plain List shared by every caller. Changing it changes what every later
            // call returns.
            __ts_internal_recursiveLookupCache = list;
            return __ts_internal_recursiveLookupCache;
		}

		/// <summary>
		/// Filters the direct area entries by asset type. Asking for LevelAreaData returns all 14.
		/// </summary>
		public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
		{
			return TypeSafeUtil.GetResourcesOfType<TResource> (GetContents ());
		}

		public static List<Resource<TResource>> GetContentsRecursive<TResource> () where TResource : UnityEngine.Object
		{
			return TypeSafeUtil.GetResourcesOfType<TResource> (GetContentsRecursive ());
		}
		
		/// <summary>
		/// Unloads the 14 area assets only. Level and scene data stay loaded.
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
		private Gameplay () {}

	}

}
