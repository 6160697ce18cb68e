/*
 * Lazily created holder for activity state. Singleton builds the instance on first access, and
 * Reset drops it so the next access builds a fresh one with new empty lists. Code still holding
 * the old instance keeps seeing the old data.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Message.ModelLocator
{
    internal class ActivityModelLocator
    {
        private static ActivityModelLocator instance;

        /// <summary>
        /// Unlike the other lists, this one starts null until something assigns it.
        /// </summary>
        public List<MActivityInfo> ActivityInfos;

        public List<MActivityRechargeBonusInfo> mActivityRechargeBonusInfos =new List<MActivityRechargeBonusInfo>();

        public List<int> HasActivatedFragmentIds=new List<int>();

        public List<MTreasureHuntFragmentInfo> mTreasureHuntFragmentIds =new List<MTreasureHuntFragmentInfo>();

        public List<MTreasureHuntMessageInfo> MTreasureHuntMessageInfos =new List<MTreasureHuntMessageInfo>();

        public List<MFriendInfo> MPuzzleMFriendInfos = new List<MFriendInfo>(); 

        public List<MTreasureHuntFragmentInfo> GeTreasureHuntFragmentInfos = new List<MTreasureHuntFragmentInfo>(); 

        public int curTreasureTeamId;

        public int sharePieceId;

        public Vector3 myPiecePos;

        public static ActivityModelLocator Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new ActivityModelLocator();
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
