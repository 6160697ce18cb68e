/*
 * Names the effect sounds that AudioManager.PlayEffectSound plays, which appends the member's name
 * to Audio/Effect/ to load the clip.
 */
namespace Assets.Scripts.Core.Audio
{
    /// <summary>
    /// The effect sounds; each plays the clip Audio/Effect/&lt;member name&gt;.
    /// </summary>
    public class EffectAudioDefine
    {
        /// <summary>
        /// Renaming a member changes its load path, and a name with no matching clip plays a
        /// one-sample blank clip without raising any error.
        /// </summary>
        public enum AudioEffectSoundType
        {
            appear,
            attack_01,
            attack_03,
            attack_04,
            build_finish,
            gold,
            island_01,
            king_change,
            king_deff,
            king_deff2,
            king_level,
            king_spine,
            miner,
            shop,
            star,
            steal_01,
            steal_lose,
            steal_win,
            turntable_01_end,
            turntable_01_head,
            turntable_02,
            wheel_gold_great,
            wheel_gold_large,
            wheel_gold_less,
            wheel_gold_normal,
        }
    }
}
