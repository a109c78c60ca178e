/// <summary>
/// Price of an item: which in-game currency and how much of it.
/// </summary>
public struct ItemCost  {
	#region Fields

	/// <summary>
	/// Enum of in game currency
	/// </summary>
	public InGameCurrency currency;
	
	/// <summary>
	/// Amount of in game currency required to unlock (or perform other type of transation)
	/// </summary>
	public int amount;
	
	#endregion
	
	#region Constructors
	
	public ItemCost(InGameCurrency c, int a)
	{
		this.currency = c;
		this.amount = a;
	}
	
	#endregion
}
