namespace PoolManagerNs {
    public class PoolUnitList<T> where T : PoolUnit {
        /// <summary>
        /// Marks the unit idle and hides it.
        /// </summary>
        public void RestoreUnit(T unit) {
            unit.unitStatu = PoolUnitStatuType.Idle;
            unit.gameObject.SetActive(false);
        }
    }
}
