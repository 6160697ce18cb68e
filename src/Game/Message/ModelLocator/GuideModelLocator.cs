/*
 * Lazily created holder for guide progress, reached through Singleton. Reset drops the instance so
 * the next access starts with zero ids and counts, a false flag and a null hasFinishedList.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Game.Message.ModelLocator
{
    internal class GuideModelLocator
    {
        private static GuideModelLocator instance;

        public int currentGuideId;

        public int currentSteepId;

        public List<int> hasFinishedList;

        public int wheelRotateCount;

        public bool isReceivedEnergy; 	

        public static GuideModelLocator Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new GuideModelLocator();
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
