using System;
using System.Collections.Generic;

namespace Bravetec.Util
{
    /// <summary>
    /// Pool of reusable objects of one type. Claim gives a pooled instance or a new one; Release
    /// calls OnEnterPool and keeps the object, and an object already in the pool is not added twice.
    /// </summary>
    public static class ObjectPool<T> where T : class, IAstarPooledObject, new()
    {
        private static Stack<T> mPool = new Stack<T>();
        private static HashSet<T> mInPool = new HashSet<T>(ReferenceEqualityComparer.Instance);

        static ObjectPool()
        {
            PoolType.Register(Clear);
        }

        public static T Claim()
        {
            if (mPool.Count == 0) return new T();
            T obj = mPool.Pop();
            mInPool.Remove(obj);
            return obj;
        }

        public static void Release(T obj)
        {
            if (obj == null || !mInPool.Add(obj)) return;
            obj.OnEnterPool();
            mPool.Push(obj);
        }

        public static void Clear()
        {
            mPool.Clear();
            mInPool.Clear();
        }
    }

    /// <summary>
    /// Every ObjectPool type in use, so that a root's restart can empty them all.
    /// </summary>
    public static class PoolType
    {
        private static List<Action> mClears = new List<Action>();

        internal static void Register(Action clear)
        {
            mClears.Add(clear);
        }

        public static void ClearAllPool()
        {
            for (int i = 0; i < mClears.Count; i++) mClears[i]();
        }
    }
}
