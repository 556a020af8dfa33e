/*
 * Body that Login posts; on SUCCESS the answer's player becomes UTB_PlayerController.PlayerInfo,
 * whose id later calls send.
 */
using System;

[Serializable]
public class UTB_LoginReqBO
{
	public int social_type;
	public string social_id;
	public string social_access_token;
	public string device_token_and;
	public string device_token_ios;
	public string unique_identifier;
	public int plateform_type;
	public string device_model;
	public string os_version;
	public int build_number;
	public string name;
	public int gender;
	public string image_url;
	public string email;
	public string password;
	public double longitude;
	public double latitude;
}
