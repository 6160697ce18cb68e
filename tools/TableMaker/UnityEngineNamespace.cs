// Stands in for the engine's namespace only: some table files carry a `using UnityEngine;` they take nothing from.
namespace UnityEngine
{
    /// <summary>
    /// Gives the UnityEngine namespace a member so the table files' using line resolves.
    /// </summary>
    internal static class NamespaceAnchor
    {
    }
}
