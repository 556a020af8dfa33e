/*
 * Body that UpgradeItem posts; the answer's item goes to the callback.
 */
using System;

[Serializable]
public class UTB_UpgradeItemBO
{
	public int player_item_id;
	public int hq_id;
	public int item_type;
	public int item_sub_type;
	public int current_upgrade_level;
	public int is_timer_finish;
}
