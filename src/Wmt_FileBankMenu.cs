using UnityEngine;

/// <summary>
/// File menu of the file bank: opened when a bank row is clicked, closed once a move has been
/// loaded into the bank.
/// </summary>
public class Wmt_FileBankMenu : MonoBehaviour
{
	public static Wmt_FileBankMenu inst = null;

	[SerializeField]
	private GameObject mMenu = null;	// メニュー本体

	void Awake()
	{
		inst = this;
	}

	public void OpenFileMenu()
	{
		mMenu.SetActive(true);
	}

	public void CloseFileMenu()
	{
		mMenu.SetActive(false);
	}
}
