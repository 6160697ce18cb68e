namespace Assets.Scripts.Core.Base
{
    /// <summary>
    /// manager基类
    /// </summary>
    public class BaseManager
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public virtual void Init() { }

        /// <summary>
        /// 每帧更新
        /// </summary>
        public virtual void Update() { }

        /// <summary>
        /// 清理资源
        /// </summary>
        public virtual void Reset() { }

        /// <summary>
        /// 销毁所有资源。
        /// </summary>
        public virtual void Destroy() { }
    }
}
