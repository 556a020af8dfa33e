// Stand-in for the game's server: an HTTP server on 127.0.0.1 that answers UTB_ServerCallsController's
// calls, with the players and their items kept in memory. It reads and writes the game's own request classes.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Codes = UTB_ServerConstants.ResponceStatusCodes;
using Response = UTB_ServerCallsController.Response;

public class GameServer
{
	/// <summary>The players by e-mail.</summary>
	public readonly Dictionary<string, UTB_PlayerInfoBO> Players = new Dictionary<string, UTB_PlayerInfoBO>();
	readonly HttpListener listener = new HttpListener();
	readonly int minBuild;
	int lastId;

	/// <summary>A login from a build below minBuild is answered FORCE_UPDATE.</summary>
	public GameServer(int minBuild = 0)
	{
		this.minBuild = minBuild;
	}

	/// <summary>Listens on a free port of 127.0.0.1 and returns the address for UTB_ServerConstants.SERVER_URL.</summary>
	public string Start()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		listener.Prefixes.Add(url);
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
		return url;
	}

	void Serve()
	{
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			string body = new StreamReader(context.Request.InputStream).ReadToEnd();
			string playerId = context.Request.QueryString["player_id"];
			UTB_PlayerInfoBO player = Players.Values.FirstOrDefault(p => p.id.ToString() == playerId);
			byte[] answer = Encoding.UTF8.GetBytes(JsonUtility.ToJson(Answer(context.Request.Url.AbsolutePath.Trim('/'), player, body)));
			context.Response.OutputStream.Write(answer);
			context.Response.Close();
		}
	}

	Response Answer(string path, UTB_PlayerInfoBO player, string body)
	{
		if (path == "login")
			return Login(JsonUtility.FromJson<UTB_LoginReqBO>(body));
		if (path == "buy_item")
		{
			UTB_AddItemBO request = JsonUtility.FromJson<UTB_AddItemBO>(body);
			if (player == null)
				return Failure("Player not found");
			UTB_ItemInfoBO item = new UTB_ItemInfoBO { item_id = ++lastId, hq_id = player.hq_id, item_type = request.item_type, item_sub_type = request.item_sub_type,
				coordinate_x = request.coordinate_x, coordinate_y = request.coordinate_y, coordinate_z = request.coordinate_z,
				placement_cost = request.placement_cost, is_on_map = request.is_on_map };
			player.hq_info.user_items.Add(item);
			return Success(item);
		}
		if (path == "sync")
		{
			if (player == null)
				return Failure("Player not found");
			player.energy += JsonUtility.FromJson<UTB_SyncDataBO>(body).energy_delta;
			return Success(null);
		}
		if (path == "upgrade_item")
		{
			UTB_ItemInfoBO item = player == null ? null : FindItem(player, JsonUtility.FromJson<UTB_UpgradeItemBO>(body).player_item_id);
			if (item == null)
				return Failure("Item not found");
			item.current_upgrade_level++;
			return Success(item);
		}
		if (path == "update_inventory")
		{
			UTB_UpdateInventoryRequestBO request = JsonUtility.FromJson<UTB_UpdateInventoryRequestBO>(body);
			UTB_ItemInfoBO item = FindItem(null, request.player_item_id);
			if (item == null)
				return Failure("Item not found");
			item.is_on_map = request.is_on_map;
			item.coordinate_x = request.coordinate_x;
			item.coordinate_y = request.coordinate_y;
			item.coordinate_z = request.coordinate_z;
			if (request.replace_with != null)
				FindItem(null, request.replace_with.player_item_id).is_on_map = request.replace_with.is_on_map;
			return Success(null);
		}
		if (path == "rush")
		{
			UTB_ItemInfoBO item = FindItem(null, JsonUtility.FromJson<UTB_RushRequestBO>(body).item_rush_info.player_item_id);
			if (item == null)
				return Failure("Item not found");
			item.remaining_time = 0;
			return Success(item);
		}
		return Failure("Unknown call " + path);
	}

	/// <summary>Finds the player by e-mail, or makes a new one: an HQ at (0, 0) and one equipped tank on the map.</summary>
	Response Login(UTB_LoginReqBO request)
	{
		if (request.build_number < minBuild)
			return new Response { status_code = Codes.FORCE_UPDATE, message = "Please update the game to build " + minBuild + " or later." };
		if (!Players.TryGetValue(request.email, out UTB_PlayerInfoBO player))
		{
			int id = ++lastId;
			UTB_ItemInfoBO tank = new UTB_ItemInfoBO { item_id = ++lastId, hq_id = id, item_type = 1, item_sub_type = 1, prefeb_id = "Tank1",
				tank_subtype_name = "JAGUAR", coordinate_x = 4, coordinate_z = 4, is_on_map = 1, current_upgrade_level = 1 };
			player = Players[request.email] = new UTB_PlayerInfoBO { id = id, hq_id = id, mission_no = 0, player_equiped_tank_id = tank.item_id,
				mission_required_energy = 10, energy = 100, hq_info = new UTB_HQInfoBO { prefeb_id = "HQ1" } };
			player.hq_info.user_items.Add(tank);
		}
		return new Response { status_code = Codes.SUCCESS, message = "Welcome", player_info = player };
	}

	UTB_ItemInfoBO FindItem(UTB_PlayerInfoBO player, int itemId)
	{
		return Players.Values.Where(p => player == null || p == player).SelectMany(p => p.hq_info.user_items).FirstOrDefault(i => i.item_id == itemId);
	}

	static Response Success(UTB_ItemInfoBO item)
	{
		return new Response { status_code = Codes.SUCCESS, message = "Done", item = item };
	}

	static Response Failure(string message)
	{
		return new Response { status_code = Codes.FAILURE, message = message };
	}
}
