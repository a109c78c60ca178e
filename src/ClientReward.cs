/// <summary>
/// Reward value; rewardString is always empty from this constructor.
/// </summary>
public struct ClientReward {
	public RewardType type;
	public int rewardEnum;
	public string rewardString;
	public int amount;
	
	public ClientReward (RewardType t, int e, int a) {
		type = t;
		rewardEnum = e;
		amount = a;
		rewardString = string.Empty;
	}
	
	/// <summary>
	/// If this instance is in game currency, earn the bonus
	/// </summary>
	public void collect () {
		// Only in-game currency rewards are granted here; other types do nothing.
		if(type == RewardType.IN_GAME_CURRENCY) {	PxSave.earnCurrency((InGameCurrency)rewardEnum, amount);	}
	}
}
