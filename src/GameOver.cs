/*
 * Holds only a static game-over flag, which outlives any scene.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
    public static bool GameIsOver;
}
