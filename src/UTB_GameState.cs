using System;
using UnityEngine;

public class UTB_GameState : MonoBehaviour
{
	// Kept across scenes, so a sync started just before a scene opens still finishes.
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Sends what UTB_SyncManager holds and clears it on SUCCESS; the callback gets true on SUCCESS.
	/// </summary>
	public void ForceSync(Action<bool, string> callback)
	{
		UTB_ServerCallsController.Sync(this, UTB_PlayerController.getPlayerInfo().id, UTB_SyncManager.PendingSync, (code, message) => {
			bool success = code == UTB_ServerConstants.ResponceStatusCodes.SUCCESS;
			if (success)
				UTB_SyncManager.PendingSync = new UTB_SyncDataBO();
			callback(success, message);
		});
	}
}
