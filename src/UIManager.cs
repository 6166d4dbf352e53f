using UnityEngine;

/// <summary>
/// Shows one of the level's menus by name and hides the others.
/// </summary>
public class UIManager : MonoBehaviour
{
	public GameObject[] Menus;

	public void ShowMenu(string name)
	{
		foreach (GameObject menu in Menus)
		{
			menu.SetActive(menu.name == name);
		}
	}
}
