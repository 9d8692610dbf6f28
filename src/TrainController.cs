/*
 * Holds the player's turn flags and five help panels, and stores the last awakened controller in
 * the static instance field. Each show or help method only activates its panel and never hides
 * one; an unassigned panel throws NullReferenceException.
 */
using UnityEngine;

public class TrainController : MonoBehaviour
{
    public static TrainController instance;

    // The player's choice for the next junction.
    public bool LeftTurn;
    public bool RightTurn;

    public GameObject BrakePanel;
    public GameObject SwipePanel;
    public GameObject TurnPanel;
    public GameObject HornXPPanel;
    public GameObject SignalPanel;

    void Awake()
    {
        instance = this;
    }

    public void ShowBrakeHelp()
    {
        BrakePanel.SetActive(true);
    }

    public void ShowSwipeHelp()
    {
        SwipePanel.SetActive(true);
    }

    public void ShowTurnHelp()
    {
        TurnPanel.SetActive(true);
    }

    public void HornXPHelp()
    {
        HornXPPanel.SetActive(true);
    }

    public void SignalHelp()
    {
        SignalPanel.SetActive(true);
    }
}
