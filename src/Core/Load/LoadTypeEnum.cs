/*
 * Enumerations for where a resource loads from, its file type, a loader's state and the events a
 * loader raises, all numbered from 0.
 */
namespace Assets.Scripts.Core.Load
{
    /// <summary>
    /// 资源加载的类型
    /// </summary>
    public enum FileLoadType
    {
        res_inApp,
        res_inCache,
        res_inGameServer,
        res_inOtherServer,
    }

    /// <summary>
    /// 资源的文件的类型
    /// </summary>
    public enum FileType
    {
        rest_none,
        res_text,
        res_assetBundle,
        res_bytes,
        res_texture2D
    }

    /// <summary>
    /// 资源的的状态
    /// </summary>
    public enum LoaderState
    {
        Nothing,
        Error,
        Loaded,
        Slow,
        Finish,
    }

    public enum LoaderEvent
    {
        Complete,
        Error,
        Progress
    }
}
