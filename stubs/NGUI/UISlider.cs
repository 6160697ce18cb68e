// Part of the replacement for the NGUI widget kit: a slider (a progress bar the user may drag).
/// <summary>A progress bar whose value the user can also set; the state is the bar's.</summary>
public class UISlider : UIProgressBar
{
}
