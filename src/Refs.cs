/*
 * Holds scene references that other scripts find by the "Refs" tag, plus run-wide statics. Awake
 * saves the starting speedScale of 2 as initialSpeedScale, which restarts use to undo the 0.1
 * slow-down that gameOver applies.
 */
using UnityEngine;
using System.Collections.Generic;

public class Refs : MonoBehaviour {
    public static float initialSpeedScale;
    public static float speedScale = 2f;
    public GameObject Elevator;
    public ElevatorController elevatorController;
    public GameObject Reward;
    public GameObject MainMenu;
    public GameObject MoreMenu;
    public GameObject GemsMenu;
    public GameObject InGameScore;
    public GameObject InGameMenu;
    public GameObject TutorialMenu;
    public GameObject PrizeMachine;
    public GameObject CharactersMenu;
    public GameObject CharSelect;
    public GameObject EndMenu;
    public GameObject Gifts;
    public GameObject SpawnCircles;
    public SpawnExplosion spawnExplosion;
    /// <summary>
    /// Score, last circle name and elevator count are read by the game-over code for saving,
    /// analytics and achievements.
    /// </summary>
    public static int score;
    public static string lastCircle = "";
    public static int elevators;
    public List<GameObject> rocks;
    public GameObject gemsUpdate;

    void Awake()
    {
        initialSpeedScale = speedScale;
    }
}
