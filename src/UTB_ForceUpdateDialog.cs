/*
 * Sets the message text first, then activates the dialog through the base OpenDialog.
 */
using UnityEngine.UI;

public class UTB_ForceUpdateDialog : UTB_Dialog
{
	public Text message;

	public void OpenDialog(string msg)
	{
		message.text = msg;
		OpenDialog();
	}
}
