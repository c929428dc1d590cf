/*
 * Every frame, writes the GameManager's input value (two decimals) and its wheel angle, truncated
 * to an integer, into a UI Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugInfo : MonoBehaviour {

    public Text debugText;
    public GameManager steeringWheelController;

    void Update () {

        debugText.text = "Input value: " + steeringWheelController.GetInput().ToString("F2") + 
            "  Angle value: " + (int)steeringWheelController.wheelAngle;  
    }	
}
