/*
 * Static per-level coin and score totals persist across scenes; each instance carries only a score
 * text.
 */
using UnityEngine;

public class LevelCompleted : MonoBehaviour
{
    public static bool LevelIsCompleted;
    public static int levelOneCoins, levelOneScore;
    public static int levelTwoCoins, levelTwoScore;
    public static int levelThreeCoins, levelThreeScore;

    public UnityEngine.UI.Text scoreText;
}
