/*
 * Holds string keys for scene animations, verification flags and UI buttons. Each value is
 * lowercase and underscore-separated. The prefix groups them: "anim_" for animations, "verify_"
 * for verification flags and "btn_" for buttons. The class has no logic.
 */
namespace Assets.Scripts.Common.Constant
{
	/// <summary>
	/// 场景UI名称(包括资源路径)
	/// </summary>
	public class UINameType
	{
		//动画
		public const string ANIM_FLAG = "anim_flag";
		/// <summary>
		/// The attack animations come in a first/second pair with matching key suffixes.
		/// </summary>
		public const string ANIM_FIRST_ATTACK = "anim_firstattack";
		public const string ANIM_SECOND_ATTACK = "anim_secondattack";
		public const string ANIM_WHEEL_OPNE = "anim_wheel_open";
		public const string ANIM_BUILD_BUTTON = "anim_build_button";

		/// <summary>
		/// These use the "verify_" prefix, unlike the animation and button keys around them.
		/// </summary>
		public const string VERIFY_DIGMINER = "verify_digminer";
		public const string VERIFY_PET = "verify_pet";

		//物体名称
		//搭建
		public const string BUTTON_BUILD = "btn_build";
		/// <summary>
		/// The build keys all begin with "btn_build", and each variant only adds a suffix, so
		/// matching by prefix alone would not tell them apart.
		/// </summary>
		public const string BUTTON_BUILD_UNFORCE = "btn_build_unforce";
		public const string BUTTON_BUILD_ITEM = "btn_build_item";
		public const string BUTTON_BUILD_TO_WHEEL = "btn_build_to_wheel";

		//转盘
		public const string BUTTON_WHEEL_PLAY = "btn_wheel_play";

		//攻击
		public const string BUTTON_ATTACK_SELECTD = "btn_attack_select";

		/// <summary>
		/// A commit/cancel pair for the result screen, with values differing only in the last word.
		/// </summary>
		public const string BUTTON_RESULT_COMMIT = "btn_result_commit";
		public const string BUTTON_RESULT_CANCEL = "btn_result_cancel";

		/// <summary>
		/// The revenge button and its item share a stem; the item key just adds "_item".
		/// </summary>
		public const string BUTTON_ATTACK_REVENGE = "btn_attack_revenge";
		public const string BUTTON_ATTACK_REVENGE_ITEM = "btn_attack_revenge_item";

		//动效
		public const string BUTTON_WHEEL_TO_BUILD = "btn_wheel_to_build";

		//首页
		public const string BUTTON_HOME_EGG = "btn_home_egg";

		//首页
		public const string BUTTON_HOME_PET = "btn_home_pet";

		/// <summary>
		/// The value is "btn_egg_open", not "btn_egg", so any matching on the string must use the
		/// value rather than the constant name.
		/// </summary>
		public const string BUTTON_EGG = "btn_egg_open";

		public const string BUTTON_PATCH_PET = "btn_patch_pet";

		//宠物
		public const string BUTTON_EAT = "btn_pet_eat";
		/// <summary>
		/// These two pet buttons share the "btn_pet_" stem with BUTTON_PET_LEVELUP below.
		/// </summary>
		public const string BUTTON_LOVE = "btn_pet_love";
		public const string BUTTON_PET_LEVELUP = "btn_pet_levelup";


		//菜单
		public const string BUTTON_MENU = "btn_menu";
		/// <summary>
		/// The map buttons follow the "btn_map_" stem, apart from BUTTON_MENU_MAP, which uses
		/// "btn_menu_map".
		/// </summary>
		public const string BUTTON_MENU_MAP = "btn_menu_map";
		public const string BUTTON_MAP_DRAG = "btn_map_drag";
		public const string BUTTON_MAP_ADD_MINER = "btn_map_add_miner";

		/// <summary>
		/// Miner selection uses "btn_select_miner", while adding a miner from the map uses the
		/// "btn_map_" stem above.
		/// </summary>
		public const string BUTTON_SELECT_MINER = "btn_select_miner";
		public const string BUTTON_MAP_COLLECT_MONEY = "btn_map_collect_money";
	}
}
