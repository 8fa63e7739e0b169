/*
 * Pool unit states; PoolUnitList.RestoreUnit sets a returned unit to Idle.
 */
namespace PoolManagerNs {
    public enum PoolUnitStatuType {
        Work,
        Idle,
    }
}
