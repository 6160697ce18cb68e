using UnityEngine;

/// <summary>
/// The orientation of the view presented by the UniWebView.
/// This is provided as the parameter of <b>UniWebViewOnOrientationChanged</b> event.
/// 
/// <b>Portrait</b> indicates the view is in protrait mode.
/// 
/// <b>LandScape</b> indicates the view is in landscape mode and the <b>Device Width</b> is larger than <b>Device Height</b>.
/// </summary>
public enum UniWebViewOrientation
{
	/// <summary>
	/// Portrait is 0, so an unset field reads as Portrait.
	/// </summary>
	Portrait,
	LandScape
};
