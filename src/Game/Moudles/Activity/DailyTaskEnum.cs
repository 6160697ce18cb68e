/*
 * Daily task states, trigger kinds and task type codes. With no access modifier these enums are
 * internal to the assembly.
 */
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Activity
{
    enum DailyTaskState
    {
        running = 0,
        reward = 1,
        finish = 2
    }

    enum DailyTaskTrigger
    {
        staticTask = 1,
        randomTask = 2,
    }

    enum StaticTaskType
    {
        requestFriend = 1,
        recallFriend,
        vip
    }

    enum RandomTaskType
    {
        mining = 1,
        build,
        petFood,
        petLove,
        shop,
        steal,
        buyMiner,
        getEnergy,
        attack
    }
}
