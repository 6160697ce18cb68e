// Stand-in for the IronSource (Supersonic) plug-in's placement: the reward a watched video earns.
/// <summary>
/// The placement of a watched rewarded video: its name and the reward it earns.
/// </summary>
public class SupersonicPlacement
{
    private readonly string placementName;

    private readonly string rewardName;

    private readonly int rewardAmount;

    public SupersonicPlacement(string placementName, string rewardName, int rewardAmount)
    {
        this.placementName = placementName;
        this.rewardName = rewardName;
        this.rewardAmount = rewardAmount;
    }

    public int getRewardAmount()
    {
        return rewardAmount;
    }

    public override string ToString()
    {
        return placementName + " : " + rewardName + " : " + rewardAmount;
    }
}
