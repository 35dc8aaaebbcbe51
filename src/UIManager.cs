using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static int coinCount;
    public static int remainingLives;

    public GameObject[] lifeIcons;

    //Shows the first lives icons and hides the rest
    public static void clearLives(int lives)
    {
        GameObject[] icons = FindObjectOfType<UIManager>().lifeIcons;
        for (int i = 0; i < icons.Length; i++)
        {
            icons[i].SetActive(i < lives);
        }
    }
}
