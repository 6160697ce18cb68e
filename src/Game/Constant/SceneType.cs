/*
 * Integer ids 1 to 8 for the game's scenes. Two use the "Scene_" prefix and the rest "SCENE_", and
 * each carries a comment naming the scene.
 */
namespace Assets.Scripts.Game.Constant
{
    public class SceneType
    {
        public const int Scene_LOGIN = 1; //登录界面
        public const int Scene_HOME = 2; //主界面

        public const int SCENE_LOADING = 3; //加载场景

        public const int SCENE_PLANETS = 4; //星球选择场景

        public const int SCENE_WHEEL = 5; //转盘场景

        public const int SCENE_BUILD = 6; //搭建场景

        public const int SCENE_ATTACK = 7; //挖矿场景

        public const int SCENE_STEAL = 8; //攻击场景
    }
}
