/// <summary>
/// The currencies and counted fields of the player. The order is the server's: a reward's
/// rewardEnum is cast to this (0 coin, 1 credit, 2 gem, 3..5 tickets), as CheckinTab.currencyString
/// lists them; the names match the server's stats keys, so a stats answer parses to its field.
/// </summary>
public enum InGameCurrency
{
	coin,
	credit,
	gem,
	tickC,
	tickR,
	tickG,
	BetTotal,
}
