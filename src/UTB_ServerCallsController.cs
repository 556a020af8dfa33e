using System;
using System.Collections;
using System.Text;
using UnityEngine;
using Codes = UTB_ServerConstants.ResponceStatusCodes;

/// <summary>
/// Posts each request as JSON to the game server's address plus the call's path, in a coroutine on
/// the caller, and hands the answer's status code, message and item to the callback.
/// </summary>
public static class UTB_ServerCallsController
{
	[Serializable]
	public class Response
	{
		public Codes status_code;
		public string message;
		public UTB_PlayerInfoBO player_info;
		public UTB_ItemInfoBO item;
	}

	/// <summary>
	/// A SUCCESS answer's player info is kept for UTB_PlayerController before the callback runs.
	/// </summary>
	public static void Login(MonoBehaviour caller, UTB_LoginReqBO request, Action<Codes, string> callback)
	{
		Post(caller, "login", request, response => {
			if (response.status_code == Codes.SUCCESS)
				UTB_PlayerController.PlayerInfo = response.player_info;
			callback(response.status_code, response.message);
		});
	}

	public static void BuyItem(MonoBehaviour caller, int playerId, UTB_AddItemBO request, Action<Codes, string, UTB_ItemInfoBO> callback)
	{
		Post(caller, "buy_item?player_id=" + playerId, request, response => callback(response.status_code, response.message, response.item));
	}

	public static void UpgradeItem(MonoBehaviour caller, int playerId, UTB_UpgradeItemBO request, Action<Codes, string, UTB_ItemInfoBO> callback)
	{
		Post(caller, "upgrade_item?player_id=" + playerId, request, response => callback(response.status_code, response.message, response.item));
	}

	public static void UpdateItemInventoryStatus(MonoBehaviour caller, UTB_UpdateInventoryRequestBO request, Action<Codes, string> callback)
	{
		Post(caller, "update_inventory", request, response => callback(response.status_code, response.message));
	}

	public static void Rush(MonoBehaviour caller, UTB_RushRequestBO request, Action<Codes, string, UTB_ItemInfoBO> callback)
	{
		Post(caller, "rush", request, response => callback(response.status_code, response.message, response.item));
	}

	public static void Sync(MonoBehaviour caller, int playerId, UTB_SyncDataBO request, Action<Codes, string> callback)
	{
		Post(caller, "sync?player_id=" + playerId, request, response => callback(response.status_code, response.message));
	}

	static void Post(MonoBehaviour caller, string path, object request, Action<Response> callback)
	{
		caller.StartCoroutine(PostCR(path, request, callback));
	}

	// A server that can't be reached gives NO_RESPONSE with the error.
	static IEnumerator PostCR(string path, object request, Action<Response> callback)
	{
		WWW www = new WWW(UTB_ServerConstants.SERVER_URL + path, Encoding.UTF8.GetBytes(JsonUtility.ToJson(request)));
		yield return www;
		if (string.IsNullOrEmpty(www.error))
			callback(JsonUtility.FromJson<Response>(www.text));
		else
			callback(new Response { status_code = Codes.NO_RESPONSE, message = www.error });
	}
}
