/*
 * An owned item from the server: is_on_map is 1 when placed and 0 when stored, and remaining_time
 * is timer seconds.
 */
using System;

[Serializable]
public class UTB_ItemInfoBO
{
	public int item_id;
	public int hq_id;
	// 1 is a tank.
	public int item_type;
	public int item_sub_type;
	public string prefeb_id;
	public string tank_subtype_name;
	public float coordinate_x;
	public float coordinate_y;
	public float coordinate_z;
	public int placement_cost;
	public int is_on_map;
	public int current_upgrade_level;
	public double remaining_time;
}
