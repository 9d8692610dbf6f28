/*
 * Spins this object's Rigidbody with a fixed torque about its local X axis every physics step.
 * Start picks a power value from the saved train selection, tunes angular limits and sets layer
 * collision rules. Other code can damp, freeze or release the body.
 */
using UnityEngine;

public class testmoveDummy : MonoBehaviour
{
    public float TrainSpeed;
    public bool TempBoolForSpeed;
    public bool TempBoolForSpeed2;
    public bool TempBoolForSpeed3;
    private TrainController Controller;
    public TrainSelfControll Scont;
    public bool CanDrive;
    public bool isCustomAI;
    public int power = 80;
    private Rigidbody rb;

    void Start()
    {
        power = 80;
        // A saved selection below 3 gives power 40 instead of 80.
        if (PlayerPrefs.GetInt("SelTrain") < 3)
        {
            power = 40;
            Debug.Log("Power" + power);
        }

        rb = GetComponent<Rigidbody>();
        TempBoolForSpeed = true;
        TempBoolForSpeed2 = false;
        TempBoolForSpeed3 = false;

        GetComponent<Rigidbody>().maxAngularVelocity = 50f;
        GetComponent<Rigidbody>().angularDrag = 0.8f;

        // Layers 8 and 10 ignore the default layer and each other, but still collide within their
        // own layer.
        Physics.IgnoreLayerCollision(0, 8, true);
        Physics.IgnoreLayerCollision(8, 8, false);
        Physics.IgnoreLayerCollision(8, 10, true);

        Physics.IgnoreLayerCollision(0, 10, true);
        Physics.IgnoreLayerCollision(10, 10, false);

        vSliderRam.TrainSpeedValue = 0;
    }

    public void LimitedFreez()
    {
        rb = GetComponent<Rigidbody>();
        rb.drag = 10f;
        rb.angularDrag = 10f;
    }

    public void FreezTrain()
    {
        rb = GetComponent<Rigidbody>();
        rb.velocity = new Vector3(0, 0, 0);
        rb.angularVelocity = new Vector3(0, 0, 0);
        // Velocities are zeroed and rotation locked, but position stays free.
        rb.constraints = RigidbodyConstraints.FreezeRotation;
    }

    public void unFreezTrain()
    {
        rb = GetComponent<Rigidbody>();
        rb.constraints = RigidbodyConstraints.None;
    }

    void FixedUpdate()
    {
        // TrainSpeed is overwritten every step, so the torque is always 10 whatever the inspector
        // holds.
        this.TrainSpeed = 10;
        GetComponent<Rigidbody>().mass = 1.5f;
        GetComponent<Rigidbody>().drag = 1f;
        GetComponent<Rigidbody>().AddRelativeTorque(this.TrainSpeed, 0, 0);
    }
}
