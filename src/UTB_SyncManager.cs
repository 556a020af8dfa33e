public class UTB_SyncManager
{
	/// <summary>
	/// The sync data waiting for the next sync.
	/// </summary>
	public static UTB_SyncDataBO PendingSync = new UTB_SyncDataBO();

	/// <summary>
	/// Adds delta to the energy change of sync, or of the waiting sync data when sync is null.
	/// </summary>
	public static void SetEnergyDeltaInSync(UTB_SyncDataBO sync, int delta)
	{
		(sync ?? PendingSync).energy_delta += delta;
	}
}
