/*
 * Lazily created holder for the island dig-mine list and the piggyBank value, reached through
 * SingleTon. Reset drops the instance so the next access starts over.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Game.Message.ModelLocator
{
    public class DigMineModelLocator
    {
        private static DigMineModelLocator instance;

        /// <summary>
        /// Starts null and is read and written only through allDigMineInfo.
        /// </summary>
        List<MIslandDigMine> AllDigMineInfo;

        public int piggyBank;

        public static DigMineModelLocator SingleTon
        {
            get
            {
                if (instance == null)
                {
                    instance = new DigMineModelLocator();
                }
                return instance;
            }
        }

        public void Reset()
        {
            instance = null;
        }

        public List<MIslandDigMine> allDigMineInfo
        {
            get { return AllDigMineInfo; }
            set { AllDigMineInfo = value; }
        }
    }
}
