/*
 * Shows in-game help when the object named EngineCollider enters this trigger, picking the help
 * from Type and either calling the shared TrainController instance or activating a combo object
 * and sending it StartHelp.
 */
using UnityEngine;

public enum HelpType
{
	Swipe,
	Brake,
	Camera,
	turn,
	HornXP ,
	Signal,
	combo1,
	combo2
}

public class HelpEnabler : MonoBehaviour {

	/// <summary>
	/// ComboObj1 is used only by combo1 and ComboObj2 only by combo2.
	/// </summary>
	public HelpType Type;
	public GameObject ComboObj1;
	public GameObject ComboObj2;

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		// Any other collider entering is ignored.
		if(col.gameObject.name == "EngineCollider"){
			if(Type == HelpType.Brake)
			{
				TrainController.instance.ShowBrakeHelp();
			}
			if(Type == HelpType.Camera)
			{
				TrainController.instance.ShowBrakeHelp();
			}
			if(Type == HelpType.Swipe)
			{
				TrainController.instance.ShowSwipeHelp();
			}
			if(Type == HelpType.turn)
			{
				TrainController.instance.ShowTurnHelp();
			}
			if(Type == HelpType.HornXP)
			{
				TrainController.instance.HornXPHelp();
			}
			if(Type == HelpType.Signal)
			{
				TrainController.instance.SignalHelp();
			}
			if(Type == HelpType.combo1)
			{
				ComboObj1.SetActive(true);
				ComboObj1.SendMessage("StartHelp");
			}
			if(Type == HelpType.combo2)
			{
				ComboObj2.SetActive(true);
				ComboObj2.SendMessage("StartHelp");
			}
		}
	}
}
