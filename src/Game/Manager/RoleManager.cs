/*
 * Serves role data from the InitRole template, which is read once when the manager is constructed,
 * and formats player names for display. GetNameByLength cuts a name to fit NameMaxLength width
 * units, counting a character at or above 255 (or equal to 0) as two units and any other as one.
 * GetNameColorByVIP wraps the cut name in a color tag chosen by the VIP flag.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Game.Template;
namespace Assets.Scripts.Game.Manager
{
    public class RoleManager
    {
        public const Int32 NameMaxLength = 9;
        static RoleManager instance;
        InitRole role;
        public static RoleManager Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new RoleManager();
                }
                return instance;
            }
        }

        public void Reset()
        {
            // Clearing the instance makes the next Singleton read build a new manager, which
            // fetches the template again.
            instance = null;
        }

        public RoleManager()
        {
            role = TemplateManager.GetTemplate<InitRole>();
        }

        public List<RoleTemplate> getRoleList()
        {
            return role.roleTemplates;
        }

        public RestoreTemplate GetRestoreTemplate()
        {
            // Only the first restore template is used; null when the list is empty.
            if (role.restoreTemplates.Count > 0)
                return role.restoreTemplates[0];
            return null;
        }

		public String GetSpriteByVIP(bool vip)
		{
            return vip ? "gold_head" : "icon_defult";
		}

		public String GetNameColorByVIP(bool vip, string name)
		{
			String resultName = GetNameByLength(name);
			if (vip == false)
			{
				// Uses the [RRGGBBAA]text[-] color markup: one color for non-VIP names and another
				// for VIP names, both around the already cut name.
				return String.Format("[6C411EFF]{0}[-]", resultName);
            }
            return String.Format("[FF0000FF]{0}[-]", resultName);
		}

		public string GetNameByLength(string name)
		{
			if (String.IsNullOrEmpty(name))
			{
				return String.Empty;
			}
			String resultName = name;
			int resultLength = 0;
			int resultString = 0;
			// Keeps characters while the running width stays at or below 9 and cuts at the first
			// one that passes it. For example, "abcd中文字" runs 1, 2, 3, 4, 6, 8, 10, so the result
			// is "abcd中文". A name that never passes 9 is returned whole.
			foreach (char item in name)
			{
				if (item <= 0 || item >= 255)
				{
					resultLength += 2;
				}
				else 
				{
					resultLength += 1;
				}
				if (resultLength <= NameMaxLength)
				{
					resultString++;
                    continue;
				}
				else
				{
					resultName = name.Substring(0, resultString);
					break;
				}
			}
			return resultName;
		}
    

    }
}
