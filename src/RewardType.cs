/// <summary>
/// What a reward gives. IN_GAME_CURRENCY comes first, as the server's reward type 0 is a currency
/// (then rewardEnum is an InGameCurrency); the others are the slot lobby's mission rewards.
/// </summary>
public enum RewardType
{
	IN_GAME_CURRENCY,
	Coin,
	Stone,
	Exp,
}
