/*
 * Logged-in player data; EnergyManager.DeductEnergy lowers its energy in memory.
 */
using System;

[Serializable]
public class UTB_PlayerInfoBO
{
	public int id;
	public int hq_id;
	public int mission_no;
	public int player_equiped_tank_id;
	public int mission_required_energy;
	public int energy;
	public UTB_HQInfoBO hq_info;
}
