using UnityEngine;

public class ComboHelp : MonoBehaviour
{
    public float ShowTime = 3f;

    // Sent by HelpEnabler once it has activated this object.
    void StartHelp()
    {
        Invoke("EndHelp", ShowTime);
    }

    void EndHelp()
    {
        gameObject.SetActive(false);
    }
}
