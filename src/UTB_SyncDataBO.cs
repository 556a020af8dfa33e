using System;

/// <summary>
/// What the next sync sends to the server.
/// </summary>
[Serializable]
public class UTB_SyncDataBO
{
	public int energy_delta;
}
