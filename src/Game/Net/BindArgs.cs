/*
 * Bundles a model object, property name, value and callback into one argument object, deriving two
 * string keys at construction.
 */
using System.Text;

namespace Assets.Scripts.Game.Net
{
public class BindArgs
{
    public string ClassName=string.Empty;
    public string PropName=string.Empty;
    public string Key=string.Empty;

    public object ModelClass;
    public object Value;

    public int BindItemIndex;
    /// <summary>
    /// 通过补充参数传值
    /// </summary>
    public object ExtraData;
    public System.Action<BindArgs> CallBack;
    public string CallbackKey = string.Empty;
	public BindArgs(object ModelClass, string PropName, object Value, System.Action<BindArgs> CallBack)
	{
        // ModelClass must be non-null, because ToString is called on it directly.
        string ClassName = ModelClass.ToString();
        this.ModelClass = ModelClass;
        this.ClassName = ClassName;
        this.Value = Value;
        this.PropName = PropName;
        this.CallBack = CallBack;
        // For example, a ModelClass printing as "PlayerModel" with PropName "Hp" gives the Key
        // "PlayerModel:Hp".
        this.Key = GetKey(ClassName, PropName);
        // The key is the target's text plus the method name, so "Panel" and "OnHp" give
        // "PanelOnHp"; a static method has a null Target and contributes only its name.
        CallbackKey = CallBack == null ? string.Empty : ((CallBack.Target == null ? string.Empty : CallBack.Target.ToString()) + CallBack.Method.Name);
	}

    private string GetKey(string ClassName, string PropName)
    {
        StringBuilder str = new StringBuilder(ClassName);
        str.Append(":");
        str.Append(PropName);
        return str.ToString();
    }
}
}
