using UnityEngine;

namespace Assets.Scripts.Core.World.UI
{
    /// <summary>
    /// 代理协同器
    /// </summary>
    public class DelegateCoroutine : MonoBehaviour
    {
    }
}
