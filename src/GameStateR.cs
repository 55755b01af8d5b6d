/*
 * Declares three game phases: waiting to start, in play, and finished.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;
public enum GameStateR
{
    StandBy,
    Playing,
    Ended
}
