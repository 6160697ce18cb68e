using UnityEngine;

/// <summary>
/// A base behaviour whose virtual data, destroy and depth hooks do nothing until a subclass
/// overrides them.
/// </summary>
public class WrapItemBase : MonoBehaviour
{
	
	public virtual void SetData (object data){}

	public virtual void OnDestroy (){}

	public virtual void SetPanelDepth (int depth){}
}
