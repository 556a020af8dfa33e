public class UTB_ServerConstants
{
	/// <summary>
	/// The game server's address; the host points it at its server.
	/// </summary>
	public static string SERVER_URL = "http://127.0.0.1:8080/";

	public enum ResponceStatusCodes
	{
		NO_RESPONSE = 0,
		SUCCESS = 200,
		OPTIONAL_UPDATE = 300,
		FAILURE = 400,
		PLAYER_BLOCKED = 403,
		PLAYER_DOSENT_EXIST = 404,
		FORCE_UPDATE = 426
	}
}
