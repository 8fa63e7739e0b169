/*
 * Static registry that holds one PoolEntity component per name. The create calls return the
 * existing entry or build and register a new one. DestroyPool unregisters a pool and destroys its
 * GameObject immediately, and Clear does this for every name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace PoolManagerNs {
    public static class PoolManager {
        static Dictionary<string, PoolEntity> poolList = new Dictionary<string, PoolEntity>();

        #region 创建对象池
        public static T CreatePoolEntity<T>(string name, Transform parent = null) where T : PoolEntity {

            PoolEntity poolEntity = null;
            poolList.TryGetValue(name, out poolEntity);

            // Unity's null check also treats a destroyed component as missing, so such a pool is
            // rebuilt and re-registered under the same name.
            if (poolEntity == null) {
                GameObject go = new GameObject(name);
                if (parent) {
                    go.transform.SetParent(parent);
                }
                poolEntity = go.AddComponent<T>();
                poolList[name] = poolEntity;
            }
            // If the stored entry is a different PoolEntity subtype, this yields null.
            return poolEntity as T;
        }
        /// <summary>
        /// Keyed by the given object's name; the component is added to that object rather than to a
        /// new one.
        /// </summary>
        public static T CreatePoolEntity<T>(GameObject go) where T : PoolEntity {
            PoolEntity poolEntity = null;
            poolList.TryGetValue(go.name, out poolEntity);

            if (poolEntity == null) {
                poolEntity = go.AddComponent<T>();
                poolList[go.name] = poolEntity;
            }
            return poolEntity as T;
        }
        #endregion
        #region 删除对象池
        public static void DestroyPool(string poolName) {
            PoolEntity poolEntity = null;
            poolList.TryGetValue(poolName, out poolEntity);
            if (poolEntity != null) {
                poolList.Remove(poolName);
                if (poolEntity) {
                    UnityEngine.Object.DestroyImmediate(poolEntity.gameObject);
                }
            }
        }
        #endregion
        #region 销毁所有对象池
        public static void Clear() {
            // The keys are copied because DestroyPool removes entries during the loop.
            List<string> poolNames = new List<string>();
            poolNames.AddRange(poolList.Keys);
            foreach (var key in poolNames) {
                DestroyPool(key);
            }
        }
        #endregion
    }
}
