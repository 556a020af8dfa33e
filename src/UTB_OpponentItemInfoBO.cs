/*
 * An opponent unit: type, prefab id and x/z map position only.
 */
using System;

[Serializable]
public class UTB_OpponentItemInfoBO
{
	public int item_type;
	public string prefeb_id;
	public float coordinate_x;
	public float coordinate_z;
}
