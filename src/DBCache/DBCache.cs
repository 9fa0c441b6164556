/*
 * Typed get, set and remove over the process-wide MemoryCache.Default. Instances hold no state, so
 * all DBCache<T> objects of any T share the same entries, and callers keep their keys apart with
 * prefixes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Caching;

namespace Obsalia.BLL.DBCache
{
    public class DBCache<T>
    {
        /// <summary>
        /// 获取缓存
        /// </summary>
        /// <param name="CacheKey">键</param>
        public T GetCache(string CacheKey)
        {
            ObjectCache cache = MemoryCache.Default;
            // A missing or expired key gives null; an entry stored under the key as another type
            // makes the cast throw InvalidCastException.
            return (T)cache[CacheKey];
        }

        /// <summary>
        /// 设置缓存
        /// </summary>
        /// <param name="CacheKey">键</param>
        /// <param name="ObjectC">内容</param>
        /// <param name="times">时间(分)</param>
        /// <param name="b">true 为绝对过期，false为相对过期</param>
        public void SetCache(string CacheKey, T ObjectC, double times, bool b)
        {
            ObjectCache cache = MemoryCache.Default;
            // When true, expiry is fixed at now plus times minutes, so 10 means the entry is gone
            // after 10 minutes however often it is read.
            if (b)
            {
                //绝对过期
                cache.Set(CacheKey, ObjectC, DateTimeOffset.UtcNow.AddMinutes(times), null);//设置time分钟后 更新缓存
            }
            else
            {
                //相对过期
                CacheItemPolicy policy = new CacheItemPolicy();
                policy.SlidingExpiration = TimeSpan.FromMinutes(times);//在times分钟内被访问则重新计时，否则过期
                cache.Set(CacheKey, ObjectC, policy, null);
            }
        }

        /// <summary>
        /// 设置缓存
        /// </summary>
        /// <param name="CacheKey">键</param>
        /// <param name="Objectc">内容</param>
        public void SetCache(string CacheKey, T Objectc)
        {
            ObjectCache cache = MemoryCache.Default;
            CacheItemPolicy policy = new CacheItemPolicy();//创建缓存机制
            // A default policy sets no expiry, so the entry stays until it is removed or evicted
            // under memory pressure.
            cache.Set(CacheKey, Objectc, policy, null);
        }

        /// <summary>
        /// 删除缓存
        /// </summary>
        /// <param name="CacheKey">键</param>
        public void DeletCache(string CacheKey)
        {
            ObjectCache cache = MemoryCache.Default;
            // MemoryCache supports no regions, hence the null region; removing a missing key does
            // nothing.
            cache.Remove(CacheKey, null);
        }

    }
}
