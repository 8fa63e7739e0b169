/*
 * A pooled object that keeps a link to its owning list and hands itself back on Restore.
 */
using UnityEngine;

namespace PoolManagerNs {
    public class PoolUnit : MonoBehaviour {
        [HideInInspector]
        public PoolUnitStatuType unitStatu;
        private PoolUnitList<PoolUnit> parentList;

        protected float destroyTimer = 10;
        public virtual void SetParentList(object parentList) {
            // Any other type casts to null, after which Restore does nothing.
            this.parentList = parentList as PoolUnitList<PoolUnit>;
        }

        public virtual void Restore() {
            if (parentList != null) {
                parentList.RestoreUnit(this);
            }
        }
    }
}
