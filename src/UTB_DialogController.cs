using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows messages in its panel; its own object stays active.
/// </summary>
public class UTB_DialogController : MonoBehaviour
{
	public GameObject MessagePanel;
	public Text MessageText;

	public void showMsg(string text)
	{
		MessageText.text = text;
		MessagePanel.SetActive(true);
	}
}
