/*
 * Lazily created holder for notice data, reached through Singleton. Reset drops the instance so
 * the next access starts with a null list, hasNew false and Version "0".
 */
using System.Collections.Generic;

namespace Assets.Scripts.Game.Message.ModelLocator
{
    internal class NoticeModelLocator
    {
        private static NoticeModelLocator instance;

        public List<MNoticeInfo> NiticeInfos;

        public bool HaveNotice
        {
            get
            {
                // True only when the list exists and has at least one entry; a null list counts as
                // no notice.
                if (NiticeInfos!=null&&NiticeInfos.Count>0)
                {
                    return true;
                }
                else
                {
                    return false;                   
                }
            }
        }

        public bool hasNew;
        public string Version = "0";

        public static NoticeModelLocator Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new NoticeModelLocator();
                }
                return instance;
            }
        }

        public void Reset()
        {
            instance = null;
        }
    }
}
