using UnityEngine;

public class CarDriftController : MonoBehaviour
{
    public float acceleration;
    public float steering;

    private Rigidbody2D rb;

    // Use this for initialization
    void Start()
    {
        // FixedUpdate needs a Rigidbody2D on this object. Without one, rb stays null.
        rb = GetComponent<Rigidbody2D>(); //find the rigidbody
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        //Get the input to move the car
        float steeringInput = -Input.GetAxis("Horizontal"); //use -1 to reverse steering
        float forceInput = Input.GetAxis("Vertical");

        //get the "forward" direction of the car by using the up direction of the sprite
        Vector2 force = transform.up * forceInput * acceleration;

        //add the force to the car
        rb.AddForce(force);

        //point the car
        //  caculate the angle between the direction the car is facing and the direction of motion (the direction of the velocity)
        float forwardSpeed = Vector2.Dot(rb.velocity, rb.GetRelativeVector(Vector2.up));

        // A negative dot product with the car's forward vector means it is moving backwards.
        if (forwardSpeed >= 0) //the left and right steering is reversed if the car is moving backwards
        {
            // Turning grows with speed. At rest the car never turns, and at speed 5 it turns
            // steering times input per step.
            rb.rotation += steeringInput * steering * (rb.velocity.magnitude / 5.0f); //limited turning at low speed, more turning at high speed
        }
        else
        {
            rb.rotation -= steeringInput * steering * (rb.velocity.magnitude / 5.0f); //limited turning at low speed, more turning at high speed
        }

        //drift
        //the normal of the forward vector is (0,0.5), this is for a Y forward sprite (transform.up)
        Vector2 normalDirection = new Vector2(0.0f,0.5f);

        // The sign cancels on either side, so the force below always opposes the sideways
        // velocity.
        if (rb.angularVelocity > 0.0f) //if turning one way then push the car in the opposite direction
        	normalDirection = Quaternion.AngleAxis(-90, Vector3.forward) * normalDirection; //rotate the upward vector to the right
        else
        	normalDirection = Quaternion.AngleAxis(90, Vector3.forward) * normalDirection; //rotate the upward vector to the left
        
        //get a point in the direction of the normal and draw a line to it
        Debug.DrawLine(rb.position, rb.GetRelativePoint(normalDirection), Color.green);

        //calculate the sideways force
        float sidewaysSpeed = Vector2.Dot(rb.velocity, rb.GetRelativeVector(normalDirection.normalized));
        // This applies a tenfold gain against sideways speed. For example, a sideways speed of 2
        // gives a local force of 20 pushing back.
        Vector2 relativeForce = normalDirection.normalized * -1.0f * (sidewaysSpeed * 10.0f);

        //apply the sideways force to cause drifting
        Debug.DrawLine(rb.position, rb.GetRelativePoint(relativeForce), Color.red);
        // The force is computed in local space, so convert it to world space before applying it.
        rb.AddForce(rb.GetRelativeVector(relativeForce));
    }
}
