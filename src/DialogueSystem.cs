/*
 * An empty behaviour: it holds no state and handles no messages.
 */
using UnityEngine;

public class DialogueSystem : MonoBehaviour
{
}
