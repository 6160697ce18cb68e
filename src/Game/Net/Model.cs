/*
 * Binds named fields of this model to UI listeners through reflection and the notification
 * manager. A caller registers a field with GetBindValueArg, or a list with GetBindListArg, and its
 * FieldInfo is cached in WatchFieldList. After that, SetValue writes a registered field and
 * broadcasts a BindArgs under a key built from the model's ToString() and the property name. List
 * names are registered with a '|' suffix, and the list setters only broadcast under that key; they
 * never assign the field. Writes to unregistered names happen silently.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.World.UI;
using UnityEngine;

namespace Assets.Scripts.Game.Net
{
    /// <summary>
    /// 消息自动绑定
    /// </summary>
    public class Model
    {
        public const char PROP_LIST_FIX = '|';
        public const char PROP_REF_FIX = '_';
        //监视的列表
        private Dictionary<string, FieldInfo> WatchFieldList = new Dictionary<string, FieldInfo>();

        /// <summary>
        /// Registers PropName once and returns a new BindArgs with no value that carries CallBack.
        /// The field is looked up among the public and non-public instance fields of the runtime
        /// type. A repeated call reuses the cached entry, and a name with no matching field is
        /// still stored, with a null FieldInfo.
        /// </summary>
        public BindArgs GetBindValueArg(string PropName, Action<BindArgs> CallBack = null)
        {
            if (!WatchFieldList.ContainsKey(PropName))
            {
                FieldInfo sender = this.GetType().GetField(PropName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                WatchFieldList.Add(PropName, sender);
            }

            return new BindArgs(this, PropName, null, CallBack);
        }

        public BindArgs GetBindListArg(string PropName, Action<BindArgs> CallBack)
        {
            // A C# field name cannot contain '|', so a list's cached FieldInfo is null. The entry
            // only marks the list as watched for SetBindListItemValue and SetBindListValue.
            return GetBindValueArg(PropName + PROP_LIST_FIX, CallBack);
        }
        /// <summary>
        /// 设置值
        /// </summary>
        public void SetValue(string PropName, object Value)
        {

            // A null value only logs a warning, and the assignment below still goes ahead.
            if (Value == null) Debug.LogWarning("SetValue : Value is null");



            FieldInfo field = null;

            object oldValue = null;

            //是监视的值
            if (WatchFieldList.ContainsKey(PropName))
            {
                field = WatchFieldList[PropName];
                oldValue = field.GetValue(this);

                // The field is written and broadcast only when this comparison finds a difference,
                // and the broadcast carries the new field value converted to a string.
                if (oldValue != Value)
                {
                    field.SetValue(this, Value);
                    NotificationManager.Instance.Notify(UIBind.GetKey(ToString(), PropName), new BindArgs(this, PropName, Convert.ToString(field.GetValue(this)), null));
                }
            }
            else
            {
                // An unwatched name is looked up by reflection on every call and is not cached.
                field = this.GetType().GetField(PropName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);

                if (field != null)
                {
                    //直接设置值,不广播
                    field.SetValue(this, Value);
                }
                else
                {
                    Debug.LogWarning(PropName + " no exist this property");
                }
            }
        }
        /// <summary>
        /// 设置一项值
        /// </summary>
        public void SetBindListItemValue<T>(string ListPropName, string keyId, object Value) where T : new()
        {
            if (Value == null) Debug.LogWarning("SetValue : Value is null");

            // Notifies listeners of one changed list item without changing the stored list. The
            // item is matched on the int field named keyId: with keyId "id" and Value.id equal to
            // 7, the first element whose id is 7 is chosen, and count becomes its index.
            if (WatchFieldList.ContainsKey(ListPropName + PROP_LIST_FIX))
            {
                int key = (int)Value.GetType().GetField(keyId).GetValue(Value);
                List<T> oldList = (List<T>)this.GetType().GetField(ListPropName).GetValue(this);
                // If no element matches, this stays a bare object with no public fields.
                // IsNotEqual then returns false and nothing is sent, while count equals
                // oldList.Count.
                object oldItemValue = new object();
                int count = 0;
                for (count = 0; count < oldList.Count; count++)
                {
                    if ((int)oldList[count].GetType().GetField(keyId).GetValue(oldList[count]) == key)
                    {
                        oldItemValue = oldList[count];
                        break;
                    }
                }
                if (IsNotEqual(oldItemValue, Value))
                {
                    BindArgs Arg = new BindArgs(this, ListPropName + PROP_LIST_FIX, Value, null);
                    // BindItemIndex tells listeners which position in the list the item refers to.
                    Arg.BindItemIndex = count;
                    NotificationManager.Instance.Notify(UIBind.GetKey(ToString(), ListPropName + PROP_LIST_FIX), Arg);
                }
            }
        }
        /// <summary>
        /// 设置值
        /// </summary>
        public void SetBindListValue<T>(string ListPropName, List<T> Value) where T : new()
        {
            if (Value == null) Debug.LogWarning("SetValue : Value is null");

            // For a watched list, the whole list is broadcast as the value, and the field itself
            // is not assigned here.
            if (WatchFieldList.ContainsKey(ListPropName + PROP_LIST_FIX))
            {
                BindArgs arg = new BindArgs(this, ListPropName + PROP_LIST_FIX, Value, null);

                NotificationManager.Instance.Notify(UIBind.GetKey(ToString(), ListPropName + PROP_LIST_FIX), arg);
            }
        }

        /// <summary>
        /// Pairs the i-th public field of each object and returns true at the first pair where !=
        /// holds on the boxed values. An object with no public fields gives false.
        /// </summary>
        private bool IsNotEqual(object OldValue, object NewValue)
        {
            var oldFields = OldValue.GetType().GetFields();
            var newFields = NewValue.GetType().GetFields();
            for (int i = 0; i < oldFields.Length; i++)
            {
                if (oldFields[i].GetValue(OldValue) != newFields[i].GetValue(NewValue))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
