/*
 * Abstract lazily loading cache. Get lowercases the key and returns a stored value if there is
 * one. Otherwise it calls the subclass's LoadContent under a lock and stores that result.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace CynoRex
{
    public abstract class CacheData<T>
    {
        protected CacheData()
        {
        }

        public bool IsUseful
        {
            get
            {
                return this.bIsUseful;
            }
            set
            {
                this.bIsUseful = value;
            }
        }

        public T Get(string key)
        {
            // Keys are stored lowercased, so "ABC" and "abc" share one entry, but LoadContent
            // receives the key as the caller passed it.
            string key1 = key.ToLower();
            if (this.dict.ContainsKey(key1))
                return this.dict[key1];
            T obj = default(T);
            // Loading and storing run under a lock on this instance. A null or default result is
            // stored too, so later calls return it without loading again.
            lock (this)
            {
                obj = this.LoadContent(key);
                this.dict[key1] = obj;
            }
            return obj;
        }

        protected abstract T LoadContent(string key);

        /// <summary>
        /// IsUseful only reads and writes this flag; Get never consults it.
        /// </summary>
        private bool bIsUseful = false;
        private ConcurrentDictionary<string, T> dict = new ConcurrentDictionary<string, T>();
    }
}
