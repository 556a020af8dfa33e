/// <summary>
/// Timer kinds and a static tutorial number, zero until something sets it.
/// </summary>
public class UTB_Constants
{
	public enum TIMER_TYPE
	{
		BUILD,
		UPGRADE
	}

	public static int Tutorial_Num;
}
