/*
 * Base for models whose public properties are read and written by name through reflection.
 * SetValue converts and assigns the value, then publishes it through NotificationManager under a
 * ClassName:PropName key. Subscribe hooks OnSetValue to that key once and keeps a callback list
 * per key, so each set reaches every subscribed callback. Reset forgets the property map and all
 * callbacks.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;

namespace Assets.Scripts.Game.Message.ModelLocator
{
    
    internal class Model
    {
        private Dictionary<string, PropertyInfo> PropDict;

        private Dictionary<string, List<PropCallback>> ActionDict = new Dictionary<string, List<PropCallback>>();

        public delegate void PropCallback(object value);

       
        public Model()
        {
           

        }
        public virtual void SetValue(string propName, object value)
        {
            
            // The property map is built on first use from the runtime type, so a subclass's public
            // properties are included. GetValue builds it the same way.
            if (PropDict == null)
            {
                PropDict = new Dictionary<string, PropertyInfo>();
                PropertyInfo[] properties = GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    PropDict.Add(property.Name, property);
                }
            }

            if (!PropDict.ContainsKey(propName))
            {
                return;
            }
            PropertyInfo info = PropDict[propName];
            Type type = info.PropertyType;
            // Convert.ChangeType adapts the value to the property's type; for example, an int 5
            // set on a long property is stored as 5L. A value that cannot be converted throws
            // here, before anything is set.
            object pValue = Convert.ChangeType(value, type);
            info.SetValue(this, pValue, null);

            // The key uses ToString(), which for a type that does not override it is the full type
            // name. Subscribe builds the same key. The original value, not the converted one, is
            // published.
            string key = GetKey(ToString(), propName);
            NotificationManager.Instance.Notify(key, value);
        }

        public virtual object GetValue(string propName)
        {
            if (PropDict == null)
            {
                PropDict = new Dictionary<string, PropertyInfo>();
                PropertyInfo[] properties = GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    PropDict.Add(property.Name, property);
                }
            }

            if (!PropDict.ContainsKey(propName))
            {
                return null;
            }
            PropertyInfo info = PropDict[propName];
            return info.GetValue(this, null);
        }

        public virtual void Subscribe(string propName, PropCallback CallBack)
        {
            string key = GetKey(ToString(), propName);
            if (!ActionDict.ContainsKey(key))
            {
                ActionDict.Add(key, new List<PropCallback>
                    {
                        {
                            CallBack
                        }
                    });
                // Only the first callback for a key subscribes OnSetValue, and a callback already
                // in the list is not added again.
                NotificationManager.Instance.Subscribe(key, OnSetValue);
            }
            else if (!ActionDict[key].Contains(CallBack))
            {
                ActionDict[key].Add(CallBack);
            }
        }

        private string GetKey(string ClassName, string PropName)
        {
            StringBuilder sb = new StringBuilder(ClassName);
            sb.Append(":");
            sb.Append(PropName);
            return sb.ToString();
        }

        private void OnSetValue(MessageObject eb)
        {
            string key = eb.MsgName;
            object value = eb.MsgValue;
            if(ActionDict.ContainsKey(key))
            {
                var callbackList = ActionDict[key];
                foreach (PropCallback item in callbackList)
                {
                    if (item != null)
                        item(value);
                }
            }
        }

        public virtual void Reset()
        {
            // After this the property map is rebuilt on the next get or set, and all callbacks are
            // gone.
            PropDict = null;
            ActionDict.Clear();
        }

    }
}
