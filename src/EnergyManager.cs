/// <summary>
/// Lowers the stored player's energy in memory; nothing is sent to the server.
/// </summary>
public class EnergyManager
{
	public static void DeductEnergy(int amount)
	{
		UTB_PlayerController.getPlayerInfo().energy -= amount;
	}
}
