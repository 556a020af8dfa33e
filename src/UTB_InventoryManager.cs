/// <summary>
/// Process-wide count of tanks on the map; it reads zero until SetCurrentTanksOnMapCount runs.
/// </summary>
public class UTB_InventoryManager
{
	static int CurrentTanksOnMap;

	public static int GetCurrentTanksOnMapCount()
	{
		return CurrentTanksOnMap;
	}

	public static void SetCurrentTanksOnMapCount(int count)
	{
		CurrentTanksOnMap = count;
	}
}
