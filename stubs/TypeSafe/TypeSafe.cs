// Stand-in for TypeSafe (generated typed access to Resources, scenes and layers): small working replacement over UnityEngine.Resources.
using System.Collections.Generic;
using UnityEngine;

namespace TypeSafe
{
    public interface IResource
    {
        void Unload();
    }

    public class Resource<T> : IResource where T : Object
    {
        private T m_loaded;

        public Resource(string name, string path) { Name = name; Path = path; }

        public string Name { get; }
        public string Path { get; }

        public T Load() { return m_loaded = Resources.Load<T>(Path); }

        // Unity refuses UnloadAsset on GameObjects (prefabs); those are only forgotten.
        public void Unload()
        {
            if (m_loaded != null && !(m_loaded is GameObject)) Resources.UnloadAsset(m_loaded);
            m_loaded = null;
        }
    }

    public class PrefabResource : Resource<GameObject>
    {
        public PrefabResource(string name, string path) : base(name, path) { }

        public GameObject Instantiate() { return Object.Instantiate(Load()); }
    }

    public static class TypeSafeUtil
    {
        public static List<Resource<T>> GetResourcesOfType<T>(IList<IResource> resources) where T : Object
        {
            var list = new List<Resource<T>>();
            foreach (IResource r in resources)
                if (r is Resource<T> typed) list.Add(typed);
            return list;
        }

        public static void UnloadAll(IList<IResource> resources)
        {
            foreach (IResource r in resources) r.Unload();
        }
    }

    public sealed class Scene
    {
        public readonly string name;
        public readonly int index;
        public Scene(string name, int index) { this.name = name; this.index = index; }
    }

    public sealed class Layer
    {
        public readonly int index;
        public Layer(string name, int index) { this.index = index; }
        public static implicit operator int(Layer layer) { return layer.index; }
    }

    public sealed class SortingLayer
    {
        public SortingLayer(string name, int id) { }
    }
}
