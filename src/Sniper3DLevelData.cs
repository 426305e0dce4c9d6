/// <summary>
/// One level's unlock requirement, price, message, and lock and selection state.
/// </summary>
[System.Serializable]
public class Sniper3DLevelData
{
	public int MinimumXP;
	public int CashCost;
	public string Message1;
	public bool IsLocked;
	public bool IsSelected;
}
