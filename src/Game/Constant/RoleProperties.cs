/*
 * Integer ids for player, hero and prompt properties, grouped by hundreds. 2xx holds hero base
 * stats, 3xx hero combat stats, 4xx player resources and counters, 5xx player basic info, 6xx hero
 * basic info, 7xx hero creation time and 9xx prompt flags. The combat ids 308 to 319 are the keys
 * PropertiesType formats and maps to seal names. The group ranges do not overlap, so no two
 * constants share a value.
 */
namespace Assets.Scripts.Game.Constant
{
    public class RoleProperties
    {
        #region player propetirs

        /// <summary>
        /// Player ids run without gaps from 401 to 477, so a new player property would take 478.
        /// </summary>
        public const int CHARACTER_CURRENT_EXP = 401; //当前EXP

        public const int CHARACTER_EXP_MAX = 402; //最大EXP

        public const int CHARACTER_ICON = 403; //玩家头像

        public const int CHARACTER_ENERGY = 404; //当前精力 00:00刷新到“精力最大值补偿”

        /// <summary>
        /// Energy is one of several current/maximum/recovery-seconds sets: 404/405/445 for energy,
        /// 406/407/446 for endurance, 442/443/444 for the attack flag, 461/462/463 for world boss
        /// hits and 468/469/470 for guild raid hits.
        /// </summary>
        public const int CHARACTER_ENERGY_MAX = 405;

        public const int CHARACTER_ENDURANCE = 406; //当前体力

        public const int CHARACTER_ENDUR_MAX = 407; //最大体力

        public const int CHARACTER_LEVEL = 408; //玩家等级

        /// <summary>
        /// Gold is split into a gifted count (409) and a charged count (410), with one shared cap
        /// in 411.
        /// </summary>
        public const int CHARACTER_GOLDOFGIFT = 409; //输给福币数量

        public const int CHARACTER_GOLDOFCHARGE = 410; //充值福币数量

        public const int CHARACTER_GOLD_MAX = 411; //上限

        public const int CHARACTER_SILVER = 412; //银币数量

        public const int CHARACTER_SILVER_MAX = 413; //上限

        public const int CHARACTER_SPECIALTOKEN = 414; //名将令数量

        /// <summary>
        /// The three bag sizes, 415 to 417, are separate ids for equipment, treasures and heroes.
        /// </summary>
        public const int CHARACTER_EQUIP_BAG_SIZE = 415; //装备背包数

        public const int CHARACTER_TREASURE_BAG_SIZE = 416; //秘宝背包数

        public const int CHARACTER_HERO_BAG_SIZE = 417; //玩家所有武将总数上限

        public const int CHARACTER_VIP_LEVEL = 418; //VIP等级

        public const int CHARACTER_SEX = 419; //玩家性别

        public const int CHARACTER_DESTINY_ID = 420; //缘分表id

        public const int CHARACTER_MAX_HERO_COUNT = 421; //玩家可出战武将数量

        public const int CHARACTER_CURRENT_ZHANHUN_INDEX = 422; //战魂关卡最高进度 id

        public const int CHARACTER_ARENA_TOP = 423; //竞技场最高排名

        public const int CHARACTER_FOOD_OUTPUT_SPEED = 424; //军粮秒产量

        public const int CHARACTER_STEEL_OUTPUT_SPEED = 425; //钢材秒产量

        /// <summary>
        /// 426 holds a state, while 431 and 434 are status bit fields, as their comments say.
        /// </summary>
        public const int CHARACTER_STATE = 426; //玩家状态

        public const int CHARACTER_TOTAL_CHARGE_POINT = 427; //玩家充值总额

        public const int CHARACTER_VIP_UP_POINT = 428; //玩家当前vip等级距离下一等级需要的点数

        public const int CHARACTER_COUPON = 429; //点券数

        public const int CHARACTER_COUPON_MAX = 430; //点券上限

        /// <summary>
        /// A bit mask, so individual flags are read by bit rather than by comparing the whole
        /// value.
        /// </summary>
        public const int CHARACTER_STATUS_MASK = 431; //玩家加成状态位

        public const int CHARACTER_JIANG_SPIRIT = 432; //玩家将魂数量

        public const int CHARACTER_SHEN_SPIRIT = 433; //玩家神魂数量

        public const int CHARACTER_AUTO_BATTLE = 434; //玩家自动战斗状态位

        public const int CHARACTER_RAID_STAR = 435; //当前扫荡星星数

        public const int CHARACTER_RAID_STAR_MAX = 436; //扫荡星数上限

        public const int CHARACTER_SKILL_BOOK_PIECES = 437; //锦囊碎片数量

        public const int CHARACTER_GOINTO_BATTLE_MAX_HERO_COUNT = 438; //上阵武将数量

        /// <summary>
        /// 439 and 460 carry the same comment but are different ids, so code must use the one it
        /// means.
        /// </summary>
        public const int CHARACTER_HONOUR = 439; //玩家荣誉

        public const int CHARACTER_PRESTIGE = 440; //玩家声望

        public const int CHARACTER_FEAT = 441; //玩家功勋

        /// <summary>
        /// The attack flag's maximum and recovery time follow at 443 and 444, without comments of
        /// their own.
        /// </summary>
        public const int CHARACTER_ATTACK_FLAG = 442; //行动力
        public const int CHARACTER_ATTACK_FLAG_MAX = 443;
        public const int CHARACTER_ATTACK_FLAG_RECOVER_SECS = 444;

        public const int CHARACTER_ENERGY_RECOVER_SECS = 445;

        public const int CHARACTER_ENDURANCE_RECOVER_SECS = 446;

        public const int CHARACTER_ICON_TEMPLATE_ID = 447; //自定义头像的templateId

        public const int CHARACTER_UNIQUE_RANK_TOP = 448; //名将系统最高排名

        /// <summary>
        /// 449 holds the current power, and 466 holds the maximum power separately.
        /// </summary>
        public const int CHARACTER_POWER = 449; //玩家全局战
        public const int CHARACTER_EXPAND_POINTS = 450; //玩家资产
        public const int CHARACTER_DESTINY_UN_RECIEVE_ID = 451;

        /// <summary>
        /// The guild contribution group runs from 452 to 455: usable amount, total, member state
        /// and today's donation.
        /// </summary>
        public const int CHARACTER_GUILD_CONTRIBUTION = 452; //玩家工会可用贡献
        public const int CHARACTER_GUILD_TOTAL_CONTRIBUTION = 453; //清除前的工会资产
        public const int CHARACTER_GUILD_MEMBER_STATE = 454; //玩家工会状态
        public const int CHARACTER_GUILD_GOLD_CONTRIB_TODAY = 455; //今日工会捐赠钻石数量

        public const int CHARACTER_ELITE_STAR = 456; //精英关卡剩余星星数（用于排序星灵鉴定功能）
        public const int CHARACTER_TEMPLATE_ID = 457; //担保EliteStageTemplateId 
        public const int CHARACTER_GUILD_TO_ADD_COLLECTIONTIMES = 458; //可发放的集合令次数
        public const int CHARACTER_PROVISIONS = 459; //玩家官粮
        public const int CHARACTER_HONOR = 460; //玩家荣誉
        public const int CHARACTER_WORLD_BOSS_HIT = 461; //世界boss进攻次数
        public const int CHARACTER_WORLD_BOSS_HIT_MAX = 462; //世界boss进攻次数最大值
        public const int CHARACTER_WORLD_BOSS_HIT_RECOVER_SECS = 463; //世界bossh恢复次数的时间

        public const int CHARACTER_GLORY = 464; //玩家战勋
        public const int CHARACTER_LUCKY = 465; //玩家锦囊妙计
        public const int CHARACTER_MAXPOWER = 466; //玩家最大战力
        public const int CHARACTER_PERSONAL_GUILD_BATTLE_RES = 467; //玩家军团战个人资源
        /// <summary>
        /// The guild raid counter triplet follows the same current, maximum, recovery-seconds order
        /// as the world boss ids 461 to 463.
        /// </summary>
        public const int CHARACTER_GUILD_RAID_HIT = 468;//大关卡当前次数
        public const int CHARACTER_GUILD_RAID_HIT_MAX = 469;//大关卡恢复上限
        public const int CHARACTER_GUILD_RAID_HIT_RECOVER_SECS = 470;//大关卡恢复倒计时

        /// <summary>
        /// The three wish tree totals, 471 to 473, are kept apart by bean colour.
        /// </summary>
        public const int CHARACTER_WISH_TREE_RED = 471; //愿望树累计投入红豆数量
        public const int CHARACTER_WISH_TREE_GOLD = 472; //愿望树累计投入金豆数量
        public const int CHARACTER_WISH_TREE_BLUE = 473; //愿望树累计投入蓝豆数量
        public const int CHARACTER_DICE = 474;//大富翁骰子
        public const int CHARACTER_LUCKY_DICE = 475; //幸运骰子
        public const int CHARACTER_CROSS_MEDAL = 476; //击杀获得代币
        public const int CHARACTER_QUNYING_SCORE = 477; //已兑换积分
        #endregion

        #region hero properties

        // 基础属性

        public const int HERO_LEADERSHIP = 201; //带兵数

        /// <summary>
        /// Hero base stats 201 to 203 sit apart from the 3xx combat ids.
        /// </summary>
        public const int HERO_STRENGTH = 202; // 力量

        public const int HERO_INTELLECT = 203; // 智力

        // 战斗属性

        public const int HERO_HP = 301; //生命

        /// <summary>
        /// Combat ids run without gaps from 301 to 330.
        /// </summary>
        public const int HERO_ATK = 302; //攻击

        public const int HERO_PHY_ATK = 303; //物理攻击

        public const int HERO_PHY_DEFENCE = 304; //物理防御

        public const int HERO_MAGIC_ATK = 305; //魔法攻击

        public const int HERO_MAGIC_DEFENCE = 306; //魔法防御

        public const int HERO_ANGER = 307; //怒气

        /// <summary>
        /// PropertiesType.GetAttrValue shows this value as a fraction times 100, and GetBuffTypeStr
        /// maps it to "seal_bao".
        /// </summary>
        public const int HERO_BAOJ_RATE = 308; //暴击率

        /// <summary>
        /// 309 has percent formatting in GetAttrValue but no seal name in GetBuffTypeStr.
        /// </summary>
        public const int HERO_BAOJ_PARAM = 309; // 暴击系数

        public const int HERO_COUNTER_BAOJ_RATE = 310; // 反击暴击几率

        public const int HERO_HIT_RATE = 311; // 命中率

        public const int HERO_DODGE_RATE = 312; //闪避几率

        public const int HERO_BLOCK_RATE = 313; //格挡几率

        public const int HERO_PJ_RATE = 314; // 破甲几率

        /// <summary>
        /// GetAttrValue treats 315 by its default rule, which depends on the value's sign.
        /// </summary>
        public const int HERO_BLOCK_PARAM = 315; //格挡减伤

        /// <summary>
        /// 316 shares "seal_shang" with 318 in GetBuffTypeStr, but only 318 gets fraction
        /// formatting in GetAttrValue.
        /// </summary>
        public const int HERO_FINAL_DAMAGE = 316; //最终伤害%

        /// <summary>
        /// 317 shares "seal_mian" with 319 in GetBuffTypeStr, but only 319 gets fraction formatting
        /// in GetAttrValue.
        /// </summary>
        public const int HERO_FINAL_AVOID_DAMAGE = 317; //最终免伤%

        public const int HERO_DAMAGE_RATE = 318; // 伤害%

        public const int HERO_AVOID_DAMAGE_RATE = 319; //免伤%

        public const int HERO_FINAL_CURE = 320; // 最终治疗量

        public const int HERO_FINAL_BE_CURED = 321; //最终治疗受益

        public const int HERO_CURE_RATE = 322; //治疗加成

        public const int HERO_BE_CURED_RATE = 323; //治疗受益加成

        public const int HERO_POISON_DAMAGE = 324; //中毒伤害加成

        public const int HERO_POISON_AVOID_DAMAGE = 325; //中毒伤害减免

        public const int HERO_FIRE_DAMAGE = 326; //火焰伤害加成

        public const int HERO_FIRE_AVOID_DAMAGE = 327; //火焰伤害减免

        public const int HERO_SKILL_ATK = 328; //技能威力

        public const int HERO_SKILL_DEFENCE = 329; //技能抵御

        /// <summary>
        /// A bit mask like 431, but kept per hero.
        /// </summary>
        public const int HERO_STATUS_MASK = 330; //武将醇酒状态位

        #endregion

        #region prompt

        /// <summary>
        /// Prompt ids run without gaps from 901 to 939, so a new prompt would take 940.
        /// </summary>
        public const int PROMPT_LOTTERY_PROMPT = 901;
        public const int PROMPT_MYSTERYSHOP_PROMPT = 902;
        public const int PROMPT_WUSHUANG_PROMPT = 903;
        public const int PROMPT_PANJUN_PROMPT = 904;
        public const int PROMPT_PANJUN_GONGXUN_PROMPT = 905;
        public const int PROMPT_LINGDI_PATRAL_PROMPT = 906;
        public const int PROMPT_LINGDI_PATRAL_FINISH_PROMPT = 907;
        public const int PROMPT_DAILY_RAID_PROMPT = 908;
        public const int PROMPT_MINGJIANG_RAID_PROMPT = 909;
        public const int PROMPT_SIGN_PROMPT = 910;
        public const int PROMPT_LUXY_SIGN_PROMPT = 911;
        public const int PROMPT_REST_PROMPT = 912;
        public const int PROMPT_SEVEN_DAY_ACTIVITY_PROMPT = 913;
        public const int PROMPT_ACTIVITY_PROMPT = 914;
        public const int PROMPT_CAISHEN_PROMPT = 915;
        public const int PROMPT_TASK_PROMPT = 916;
        public const int PROMPT_ACHIEVE_PROMPT = 917;
        public const int PROMPT_VIP_PACKAGE_PROMPT = 918;
        public const int PROMPT_MONTH_CARD = 919;
        public const int PROMPT_FIRST_GIFT_PROMPT = 920;
        public const int PROMPT_FAMOUS_PROMPT = 921;
        public const int PROMPT_CAN_BUY_VIP_PACKAGE_PROMPT = 922;
        public const int PROMPT_UNIQUE_STAR_PROMPT = 923;
        public const int PROMPT_GUILD_HALL_PROMPT = 924;
        public const int PROMPT_GUILD_GUANGONG_PROMPT = 925;
        public const int PROMPT_GUILD_QUEST_PROMPT = 926;
        public const int PROMPT_WUSHUANG_SHOP_PROMPT = 927;
        public const int PROMPT_ARENA_SHOP_PROMPT = 928;
        public const int PROMPT_PANJUN_FULI_PROMPT = 929;
        public const int PROMPT_GUILD_APPLICANT_PROMPT = 930;
        public const int PROMPT_GUILD_GRANARY_PROMPT = 931;
        public const int PROMPT_OPEN_FUND = 932;
        public const int PROMPT_LUCK_MONEY = 933;
        public const int PROMPT_BUY_FUND_STATE = 934;
        public const int PROMPT_GUILD_RAID_PROMPT = 935;
        public const int PROMPT_WEEK_VIP_PACKAGE_PROMPT = 936;
        public const int PROMPT_QUNYING_SHOP_PROMPT = 937;
        public const int PROMPT_MONEY_DRAW_PROMPT = 938;

        public const int PROMPT_CROSS_CONFIG = 939; //天下改版红点配置

        #endregion

        #region character basic

        /// <summary>
        /// Basic player info uses the 501 to 506 range.
        /// </summary>
        public const int CHARACTER_CREATETIME = 501; //创建时间

        public const int CHARACTER_NAME = 502; //玩家昵称

        public const int CHARACTER_DEVICE_TOKEN = 503; //玩家绑定的设备token

        public const int CHARACTER_LAST_GUILD_GOLD_CONTRIB_TIME = 504; //工会捐赠时间戳

        /// <summary>
        /// Distinct from CHARACTER_WORLD_BOSS_HIT at 461, despite the similar name.
        /// </summary>
        public const int CHARACTER_WORLD_BOSS_HIT_ = 505;

        public const int CHARACTER_GUILD_NAME = 506; //玩家工会名

        #endregion

        #region hero basic information

        /// <summary>
        /// Hero basic info runs without gaps from 601 to 615.
        /// </summary>
        public const int HERO_CURRENT_EXP = 601; //当前EXP

        public const int HERO_EXP_MAX = 602; //最大EXP

        public const int HERO_LEVEL = 603; //等级

        public const int HERO_STAR = 604; //星级

        public const int HERO_TEAM_POSITION = 605; //阵容位置

        public const int HERO_IMPROVE_LEVEL = 606; //羁绊等级

        public const int HERO_LOCK_STATUS = 607; //武将状态

        /// <summary>
        /// Holds bits, so it is read by bit rather than as a count.
        /// </summary>
        public const int HERO_FETTERS = 608; //羁绊bits 

        public const int HERO_OFFICIAL_ICON = 609; //武将官职

        public const int HERO_FATE_LEVEL = 610; //缘分等级

        public const int HERO_FATE_VALUE = 611; //缘分值

        public const int HERO_AWAKE_ID = 612; //武将是否觉醒

        public const int HERO_AVATAR_INDEX = 613; //武将皮肤

        public const int HERO_STAGE_A = 614; //A级未通过工会关卡Id

        public const int HERO_STAGE_B = 615; //B级未通过工会关卡Id

        #endregion

        #region

        /// <summary>
        /// The only id in the 7xx group.
        /// </summary>
        public const int HERO_CREATETIME = 701; //创建时间  

        #endregion
    }
}
