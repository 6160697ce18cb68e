/*
 * Gives one shared T per type argument, kept in a nested class whose static field is filled when
 * that class is first used; after Clear, the next Instance read builds a new T.
 */
namespace Assets.Scripts.Core.Base
{
    /// <summary>
    /// 通用单例
    /// </summary>
    public class SingletonProvider<T> where T : class, new()
    {
        private SingletonProvider()
        {

        }

        /// <summary> 
        /// 获取单例
        /// </summary>
        public static T Instance
        {
            get
            {
                // Only true after Clear has set the field to null.
                if ( SingletonCreator.Instance == null )
                    SingletonCreator.Instance = new T();

                return SingletonCreator.Instance;
            }
        }

        /// <summary>
        /// 清理单例引用
        /// </summary>
        public static void Clear()
        {
            SingletonProvider<T>.SingletonCreator.Instance = null;
        }

        private class SingletonCreator
        {
            static SingletonCreator() { }
            internal static T Instance = new T();
        }
    }
}
