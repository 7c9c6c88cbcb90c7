using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	/// <summary>
	/// Tag string for the TypeSafe generator this file was built with; nothing in the game
	/// reads it.
	/// </summary>
	private const string _tsInternal = "1.3.2-Unity5";

	/// <summary>
	/// Root-folder catalogue. Each accessor below reads a fixed position in this array, so
	/// inserting, removing or reordering an entry shifts every later accessor onto a different
	/// asset.
	/// </summary>
	private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
		new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
		new Resource<global::IOSNativeSettings>("IOSNativeSettings","IOSNativeSettings"),
		new Resource<global::UnityEngine.Shader>("SSAOPro_v2","SSAOPro_v2"),
		new Resource<global::UnityEngine.Texture2D>("filmgrain_01","filmgrain_01"),
		new Resource<global::AmazonNativeSettings>("AmazonNativeSettings","AmazonNativeSettings"),
		new Resource<global::UnityEngine.Material>("FxProDummyMat","FxProDummyMat"),
		new PrefabResource("Particle Playground System","Particle Playground System"),
		new Resource<global::UnityEngine.TextAsset>("DOFProBokeh","DOFProBokeh"),
		new Resource<global::UnityEngine.Material>("BloomDummyMat","BloomDummyMat"),
		new Resource<global::UnityEngine.Shader>("FxPro","FxPro"),
		new PrefabResource("Playground Manager","Playground Manager"),
		new Resource<global::UnityEngine.TextAsset>("SSAOPro","SSAOPro"),
		new Resource<global::UnityEngine.Texture2D>("noise","noise"),
		new Resource<global::UnityEngine.Material>("DOFDummyMat","DOFDummyMat"),
		new Resource<global::UnityEngine.Shader>("FxProTap","FxProTap"),
		new Resource<global::UnityEngine.Material>("TapDummyMat","TapDummyMat"),
		new Resource<global::SocialPlatfromSettings>("SocialSettings","SocialSettings"),
		new Resource<global::UnityEngine.Shader>("DOFPro","DOFPro"),
		new Resource<global::UnityEngine.TextAsset>("LensCurvature","LensCurvature"),
		new Resource<global::UnityEngine.TextAsset>("iso_languages","iso_languages"),
		new Resource<global::UnityEngine.TextAsset>("SeparableBlur","SeparableBlur"),
		new Resource<global::UnityEngine.Texture2D>("filmgrain_03","filmgrain_03"),
		new Resource<global::UnityEngine.Texture2D>("lens_curvature_grid","lens_curvature_grid"),
		new Resource<global::UnityEngine.Texture2D>("filmgrain_02","filmgrain_02"),
		new Resource<global::UnityEngine.Texture2D>("filmgrain_04","filmgrain_04"),
		new Resource<global::DG.Tweening.Core.DOTweenSettings>("DOTweenSettings","DOTweenSettings"),
		new Resource<global::UnityEngine.Font>("ARIAL","ARIAL"),
		new PrefabResource("I2Languages","I2Languages"),
		new Resource<global::UnityEngine.Shader>("BloomPro","BloomPro"),
		new Resource<global::AndroidNativeSettings>("AndroidNativeSettings","AndroidNativeSettings"),
		new Resource<global::UnityEngine.TextAsset>("FxProInclude","FxProInclude"),
	});

	///<summary>Provides static typed access to resources located at /IOSNativeSettings</summary>
	public static Resource<global::IOSNativeSettings> IOSNativeSettings {
		// Index 0 must stay the IOSNativeSettings entry, because the cast here assumes that type.
		get { return (Resource<global::IOSNativeSettings>)__ts_internal_resources[0]; }
	}
	
	///<summary>Provides static typed access to resources located at /SSAOPro_v2</summary>
	public static Resource<global::UnityEngine.Shader> SSAOPro_v2 {
		get { return (Resource<global::UnityEngine.Shader>)__ts_internal_resources[1]; }
	}
	
	///<summary>Provides static typed access to resources located at /filmgrain_01</summary>
	public static Resource<global::UnityEngine.Texture2D> filmgrain_01 {
		get { return (Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[2]; }
	}
	
	///<summary>Provides static typed access to resources located at /AmazonNativeSettings</summary>
	public static Resource<global::AmazonNativeSettings> AmazonNativeSettings {
		get { return (Resource<global::AmazonNativeSettings>)__ts_internal_resources[3]; }
	}
	
	///<summary>Provides static typed access to resources located at /FxProDummyMat</summary>
	public static Resource<global::UnityEngine.Material> FxProDummyMat {
		get { return (Resource<global::UnityEngine.Material>)__ts_internal_resources[4]; }
	}
	
	///<summary>Provides static typed access to resources located at /Particle Playground System</summary>
	public static PrefabResource Particle_Playground_System {
		// Index 5 is a PrefabResource, not a Resource<T>. The cast has to match the constructor
		// used in the array.
		get { return (PrefabResource)__ts_internal_resources[5]; }
	}
	
	///<summary>Provides static typed access to resources located at /DOFProBokeh</summary>
	public static Resource<global::UnityEngine.TextAsset> DOFProBokeh {
		get { return (Resource<global::UnityEngine.TextAsset>)__ts_internal_resources[6]; }
	}
	
	///<summary>Provides static typed access to resources located at /BloomDummyMat</summary>
	public static Resource<global::UnityEngine.Material> BloomDummyMat {
		get { return (Resource<global::UnityEngine.Material>)__ts_internal_resources[7]; }
	}
	
	///<summary>Provides static typed access to resources located at /FxPro</summary>
	public static Resource<global::UnityEngine.Shader> FxPro {
		get { return (Resource<global::UnityEngine.Shader>)__ts_internal_resources[8]; }
	}
	
	///<summary>Provides static typed access to resources located at /Playground Manager</summary>
	public static PrefabResource Playground_Manager {
		get { return (PrefabResource)__ts_internal_resources[9]; }
	}
	
	///<summary>Provides static typed access to resources located at /SSAOPro</summary>
	public static Resource<global::UnityEngine.TextAsset> SSAOPro {
		get { return (Resource<global::UnityEngine.TextAsset>)__ts_internal_resources[10]; }
	}
	
	///<summary>Provides static typed access to resources located at /noise</summary>
	public static Resource<global::UnityEngine.Texture2D> noise {
		get { return (Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[11]; }
	}
	
	///<summary>Provides static typed access to resources located at /DOFDummyMat</summary>
	public static Resource<global::UnityEngine.Material> DOFDummyMat {
		get { return (Resource<global::UnityEngine.Material>)__ts_internal_resources[12]; }
	}
	
	///<summary>Provides static typed access to resources located at /FxProTap</summary>
	public static Resource<global::UnityEngine.Shader> FxProTap {
		get { return (Resource<global::UnityEngine.Shader>)__ts_internal_resources[13]; }
	}
	
	///<summary>Provides static typed access to resources located at /TapDummyMat</summary>
	public static Resource<global::UnityEngine.Material> TapDummyMat {
		get { return (Resource<global::UnityEngine.Material>)__ts_internal_resources[14]; }
	}
	
	///<summary>Provides static typed access to resources located at /SocialSettings</summary>
	public static Resource<global::SocialPlatfromSettings> SocialSettings {
		get { return (Resource<global::SocialPlatfromSettings>)__ts_internal_resources[15]; }
	}
	
	///<summary>Provides static typed access to resources located at /DOFPro</summary>
	public static Resource<global::UnityEngine.Shader> DOFPro {
		get { return (Resource<global::UnityEngine.Shader>)__ts_internal_resources[16]; }
	}
	
	///<summary>Provides static typed access to resources located at /LensCurvature</summary>
	public static Resource<global::UnityEngine.TextAsset> LensCurvature {
		get { return (Resource<global::UnityEngine.TextAsset>)__ts_internal_resources[17]; }
	}
	
	///<summary>Provides static typed access to resources located at /iso_languages</summary>
	public static Resource<global::UnityEngine.TextAsset> iso_languages {
		get { return (Resource<global::UnityEngine.TextAsset>)__ts_internal_resources[18]; }
	}
	
	///<summary>Provides static typed access to resources located at /SeparableBlur</summary>
	public static Resource<global::UnityEngine.TextAsset> SeparableBlur {
		get { return (Resource<global::UnityEngine.TextAsset>)__ts_internal_resources[19]; }
	}
	
	///<summary>Provides static typed access to resources located at /filmgrain_03</summary>
	public static Resource<global::UnityEngine.Texture2D> filmgrain_03 {
		get { return (Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[20]; }
	}
	
	///<summary>Provides static typed access to resources located at /lens_curvature_grid</summary>
	public static Resource<global::UnityEngine.Texture2D> lens_curvature_grid {
		get { return (Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[21]; }
	}
	
	///<summary>Provides static typed access to resources located at /filmgrain_02</summary>
	public static Resource<global::UnityEngine.Texture2D> filmgrain_02 {
		get { return (Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[22]; }
	}
	
	///<summary>Provides static typed access to resources located at /filmgrain_04</summary>
	public static Resource<global::UnityEngine.Texture2D> filmgrain_04 {
		get { return (Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[23]; }
	}
	
	///<summary>Provides static typed access to resources located at /DOTweenSettings</summary>
	public static Resource<global::DG.Tweening.Core.DOTweenSettings> DOTweenSettings {
		get { return (Resource<global::DG.Tweening.Core.DOTweenSettings>)__ts_internal_resources[24]; }
	}
	
	///<summary>Provides static typed access to resources located at /ARIAL</summary>
	public static Resource<global::UnityEngine.Font> ARIAL {
		get { return (Resource<global::UnityEngine.Font>)__ts_internal_resources[25]; }
	}
	
	///<summary>Provides static typed access to resources located at /I2Languages</summary>
	public static PrefabResource I2Languages {
		get { return (PrefabResource)__ts_internal_resources[26]; }
	}
	
	///<summary>Provides static typed access to resources located at /BloomPro</summary>
	public static Resource<global::UnityEngine.Shader> BloomPro {
		get { return (Resource<global::UnityEngine.Shader>)__ts_internal_resources[27]; }
	}
	
	///<summary>Provides static typed access to resources located at /AndroidNativeSettings</summary>
	public static Resource<global::AndroidNativeSettings> AndroidNativeSettings {
		get { return (Resource<global::AndroidNativeSettings>)__ts_internal_resources[28]; }
	}
	
	///<summary>Provides static typed access to resources located at /FxProInclude</summary>
	public static Resource<global::UnityEngine.TextAsset> FxProInclude {
		get { return (Resource<global::UnityEngine.TextAsset>)__ts_internal_resources[29]; }
	}
	
	/// <summary>
	/// Returns only the entries that sit directly in the root folder, 30 of them. Child folders are
	/// reached through GetContentsRecursive.
	/// </summary>
	public static IList<global::TypeSafe.IResource> GetContents ()
    {
        return __ts_internal_resources;
    }

    /// <summary>
    /// Stays null until the first recursive call, then holds the flattened list for the rest of the
    /// process.
    /// </summary>
    private static IList<IResource> __ts_internal_recursiveLookupCache;

    /// <summary>
    /// Flattens the root and every child folder into one list, depth first, with each folder's own
    /// entries before its children.
    /// </summary>
    public static IList<IResource> GetContentsRecursive()
    {
        // After the first build, the cached list is returned without rebuilding. Assets added
        // later are not picked up, but the catalogue is fixed at compile time anyway.
        if(__ts_internal_recursiveLookupCache != null)
            return __ts_internal_recursiveLookupCache;
        
        var list = new List<IResource>();
        list.AddRange(GetContents());
        // Each child call fills its own cache too, so a later call on the child itself costs
        // nothing.
        list.AddRange(SRResources.Gameplay.GetContentsRecursive());
        list.AddRange(SRResources.UI.GetContentsRecursive());
        list.AddRange(SRResources.Prefabs.GetContentsRecursive());
        list.AddRange(SRResources.Materials.GetContentsRecursive());
        list.AddRange(SRResources.References.GetContentsRecursive());
        list.AddRange(SRResources.SRDebugger.GetContentsRecursive());
        list.AddRange(SRResources.Icons.GetContentsRecursive());
        list.AddRange(SRResources.Music.GetContentsRecursive());
            
        // The cached value is a plain List, not a read-only wrapper. Every caller gets this same
        // instance, so anything added or removed by one caller shows up for all of them.
        __ts_internal_recursiveLookupCache = list;
        return __ts_internal_recursiveLookupCache;
    }

    /// <summary>
    /// Filters the direct root entries down to those whose asset type is TResource. A new list is
    /// built on every call.
    /// </summary>
    public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
    {
        return TypeSafeUtil.GetResourcesOfType<TResource> (GetContents ());
    }

    /// <summary>
    /// The same type filter, applied to the full flattened tree, for example every Material across
    /// all folders.
    /// </summary>
    public static List<Resource<TResource>> GetContentsRecursive<TResource> () where TResource : UnityEngine.Object
    {
        return TypeSafeUtil.GetResourcesOfType<TResource> (GetContentsRecursive ());
    }
    
    /// <summary>
    /// Unloads only the root folder's direct entries; child folders are left loaded.
    /// </summary>
    public static void UnloadAll () 
    {
        TypeSafeUtil.UnloadAll(GetContents());
    }
    
    /// <summary>
    /// Recursive counterpart of UnloadAll, covering the whole tree.
    /// </summary>
    public static void UnloadAllRecursive () 
    {
        TypeSafeUtil.UnloadAll(GetContentsRecursive());
    }

    
    /// <summary>
    /// The private constructor means the class is never instantiated and is only used through its
    /// static members.
    /// </summary>
    private SRResources () {}

}
