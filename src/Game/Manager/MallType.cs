/*
 * Shop category and shop function codes, both numbered from 1 rather than 0.
 */
namespace Assets.Scripts.Game.Manager
{
    public enum MallType
    {
        Energy = 1,
        Coin =2,
        Items =3,
        LimitShop =4
    }

    public enum MallFuncType
    {
        MonthCard = 1,
        Money = 2,
    }
}
