/*
 * Named transform lookup: the indexer returns null for unknown names, and assigning to it
 * reparents the stored child and then calls OnChangeParent.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Core.World.Scene.Element
{
    public class Node
    {
        protected Dictionary<string, Transform> transDict = new Dictionary<string, Transform>(128);

        public Transform this[string name]
        {
            get
            {
                Transform ret;
                transDict.TryGetValue(name, out ret);
                return ret;
            }
            set
            {
                Transform child;
                // Assignments to names missing from transDict are ignored; this class never adds
                // entries itself.
                if (transDict.TryGetValue(name, out child))
                {
                    child.parent = value;
                    OnChangeParent(child, value);
                }
            }
        }

        protected virtual void OnChangeParent(Transform childTrans, Transform parentTrans)
        {

        }
    }
}
