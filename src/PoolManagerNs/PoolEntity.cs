using UnityEngine;

namespace PoolManagerNs {
    /// <summary>
    /// A pool's component; PoolManager keeps one per name.
    /// </summary>
    public class PoolEntity : MonoBehaviour {
    }
}
