using UnityEngine;
using UnityEngine.UI;

public class Cars : MonoBehaviour
{
    //Car available in the 4 set sports
    public Rigidbody2D car1;
    public Rigidbody2D car2;
    public Rigidbody2D car3;
    public Rigidbody2D car4;
    //Text of each player
    public Text p1Text;
    public Text p2Text;
    public Text p3Text;
    public Text p4Text;
    //Player's car(inscope reference to the car)
    private Rigidbody2D player1;
    private Rigidbody2D player2;
    private Rigidbody2D player3;
    private Rigidbody2D player4;
    //Speed of the vehicle
    public float acceleration;
    //Steering of the vehicle (in case of need of smooth change in turn)
    public float steering;

    void Start()
    {
        //Variable reference to the same car (this will be used to check the availability of the car)
        player1 = car1;
        player2 = car2;
        player3 = car3;
        player4 = car4;

    }

    void Update()
    {
        
        //Always set position of text relative to Caras position || This is not neccessary but useful for testing
        p1Text.transform.position = Camera.main.WorldToScreenPoint(player1.transform.position + Vector3.up);
        p2Text.transform.position = Camera.main.WorldToScreenPoint(player2.transform.position + Vector3.up);
        p3Text.transform.position = Camera.main.WorldToScreenPoint(player3.transform.position + Vector3.up);
        p4Text.transform.position = Camera.main.WorldToScreenPoint(player4.transform.position + Vector3.up);

        // Movement runs in FixedUpdate, which comes before Update in a frame, so a swap takes
        // effect on the next frame. The labels above also follow the pre-swap cars for one frame.

        //Player 1 Always has option to predict any car
        if (Input.GetButtonDown("a1"))
        {
            // Swap rule: the presser takes the chosen car, and whoever drove it gets the presser's
            // old car. This keeps each car driven by exactly one player. If the presser already
            // drives that car, no other player matches and nothing changes.
            Rigidbody2D aux = player1;
            player1 = car1;

            // Matching is by GameObject name, so the four cars must have distinct names. Otherwise
            // a swap can hand the old car to the wrong player.
            if (player2.name == car1.name)
            {
                player2 = aux;
            }
            else if (player3.name == car1.name)
            {
                player3 = aux;
            }
            else if (player4.name == car1.name)
            {
                player4 = aux;
            }

        }
        else if (Input.GetButtonDown("b1"))
        {
            Rigidbody2D aux = player1;
            player1 = car2;

            if (player2.name == car2.name)
            {
                player2 = aux;
            }
            else if (player3.name == car2.name)
            {
                player3 = aux;
            }
            else if (player4.name == car2.name)
            {
                player4 = aux;
            }
        }
        else if (Input.GetButtonDown("c1"))
        {
            Rigidbody2D aux = player1;
            player1 = car3;

            if (player2.name == car3.name)
            {
                player2 = aux;
            }
            else if (player3.name == car3.name)
            {
                player3 = aux;
            }
            else if (player4.name == car3.name)
            {
                player4 = aux;
            }
        }
        else if (Input.GetButtonDown("d1"))
        {
            Rigidbody2D aux = player1;
            player1 = car4;

            if (player2.name == car4.name)
            {
                player2 = aux;
            }
            else if (player3.name == car4.name)
            {
                player3 = aux;
            }
            else if (player4.name == car4.name)
            {
                player4 = aux;
            }
        }

        //Player 2 Always has option to predict any car
        if (Input.GetButtonDown("a2"))
        {
            Rigidbody2D aux = player2;
            player2 = car1;

            if (player1.name == car1.name)
            {
                player1 = aux;
            }
            else if (player3.name == car1.name)
            {
                player3 = aux;
            }
            else if (player4.name == car1.name)
            {
                player4 = aux;
            }

        }
        else if (Input.GetButtonDown("b2"))
        {
            Rigidbody2D aux = player2;
            player2 = car2;

            if (player1.name == car2.name)
            {
                player1 = aux;
            }
            else if (player3.name == car2.name)
            {
                player3 = aux;
            }
            else if (player4.name == car2.name)
            {
                player4 = aux;
            }
        }
        else if (Input.GetButtonDown("c2"))
        {
            Rigidbody2D aux = player2;
            player2 = car3;

            if (player1.name == car3.name)
            {
                player1 = aux;
            }
            else if (player3.name == car3.name)
            {
                player3 = aux;
            }
            else if (player4.name == car3.name)
            {
                player4 = aux;
            }
        }
        else if (Input.GetButtonDown("d2"))
        {
            Rigidbody2D aux = player2;
            player2 = car4;

            if (player1.name == car4.name)
            {
                player1 = aux;
            }
            else if (player3.name == car4.name)
            {
                player3 = aux;
            }
            else if (player4.name == car4.name)
            {
                player4 = aux;
            }
        }
        
        //Player 3 Always has option to predict any car
        if (Input.GetButtonDown("a3"))
        {
            Rigidbody2D aux = player3;
            player3 = car1;

            if (player1.name == car1.name)
            {
                player1 = aux;
            }
            else if (player2.name == car1.name)
            {
                player2 = aux;
            }
            else if (player4.name == car1.name)
            {
                player4 = aux;
            }
        }
        else if (Input.GetButtonDown("b3"))
        {
            Rigidbody2D aux = player3;
            player3 = car2;

            if (player2.name == car2.name)
            {
                player2 = aux;
            }
            else if (player1.name == car2.name)
            {
                player1 = aux;
            }
            else if (player4.name == car2.name)
            {
                player4 = aux;
            }
        }
        else if (Input.GetButtonDown("c3"))
        {
            Rigidbody2D aux = player3;
            player3 = car3;

            if (player2.name == car3.name)
            {
                player2 = aux;
            }
            else if (player1.name == car3.name)
            {
                player1 = aux;
            }
            else if (player4.name == car3.name)
            {
                player4 = aux;
            }
        }
        else if (Input.GetButtonDown("d3"))
        {
            Rigidbody2D aux = player3;
            player3 = car4;

            if (player2.name == car4.name)
            {
                player2 = aux;
            }
            else if (player1.name == car4.name)
            {
                player1 = aux;
            }
            else if (player4.name == car4.name)
            {
                player4 = aux;
            }
        }
        
        //Player 4 Always has option to predict any car
        if (Input.GetButtonDown("a4"))
        {
            Rigidbody2D aux = player4;
            player4 = car1;

            if (player1.name == car1.name)
            {
                player1 = aux;
            }
            else if (player2.name == car1.name)
            {
                player2 = aux;
            }
            else if (player3.name == car1.name)
            {
                player3 = aux;
            }
        }
        else if (Input.GetButtonDown("b4"))
        {
            Rigidbody2D aux = player4;
            player4 = car2;

            if (player2.name == car2.name)
            {
                player2 = aux;
            }
            else if (player1.name == car2.name)
            {
                player1 = aux;
            }
            else if (player3.name == car2.name)
            {
                player3 = aux;
            }
        }
        else if (Input.GetButtonDown("c4"))
        {
            Rigidbody2D aux = player4;
            player4 = car3;

            if (player2.name == car3.name)
            {
                player2 = aux;
            }
            else if (player1.name == car3.name)
            {
                player1 = aux;
            }
            else if (player3.name == car3.name)
            {
                player3 = aux;
            }
        }
        else if (Input.GetButtonDown("d4"))
        {
            Rigidbody2D aux = player4;
            player4 = car4;

            if (player2.name == car4.name)
            {
                player2 = aux;
            }
            else if (player1.name == car4.name)
            {
                player1 = aux;
            }
            else if (player3.name == car4.name)
            {
                player3 = aux;
            }
        }
        
    }

    void FixedUpdate()
    {
        // Forces and turning once per physics step, so they do not change with the frame rate
        MovePlayer(player1,"1");
        MovePlayer(player2,"2");
        MovePlayer(player3,"3");
        MovePlayer(player4,"4");
    }

    /// <summary>
    /// The player string picks the Input Manager axes, e.g. "1" reads "Horizontal1" and
    /// "Vertical1". Those axes must exist.
    /// </summary>
    void MovePlayer(Rigidbody2D rb, string player)
    {
        
        float steeringInput= 0f;

        //Value of steering
        steeringInput = -Input.GetAxis("Horizontal"+player);
        //Movement of the character (with GAS--> Y-Axis)
        rb.AddForce(rb.transform.up * Input.GetAxis("Vertical"+player) * acceleration);

        // Signed speed along the car's nose. It is negative when reversing and 0 when standing
        // still, which counts as forward.
        float direction = Vector2.Dot(rb.velocity,rb.GetRelativeVector(Vector2.up));
        //Turning
        if (direction >= 0f)
        {
            // Turn rate grows with speed, so a stopped car cannot spin in place. At speed 5 the
            // full steering value is applied each physics step, and at 10 it is doubled.
            rb.rotation += steeringInput * steering*(rb.velocity.magnitude / 5.0f);
        }
        else
        {
            // When reversing, the turn is mirrored so the car steers like a real car backing up.
            rb.rotation -= steeringInput * steering*(rb.velocity.magnitude / 5.0f);
        }
        
        //Side of the normal vector chosen from the turning direction
        Vector2 normalForceVector = new Vector2(0f,0.5f);
        float normalForceDir;
        if (rb.angularVelocity > 0)
        {
            normalForceDir = -90f;
        }
        else
        {
            normalForceDir = 90f;
        }
        // Rotating local (0, 0.5) by -90 degrees gives (0.5, 0), the car's right side, and by +90
        // degrees gives (-0.5, 0), its left. The result is normalized below, so the 0.5 length
        // does not matter.
        Vector2 normalDirection = Quaternion.AngleAxis(normalForceDir, Vector3.forward) * normalForceVector;

        //I don't autmate drag but I set a velocity of the drag (can be futher changed)
        float speed = Vector2.Dot(rb.velocity,rb.GetRelativeVector(normalDirection.normalized));
        // Opposes the drift in proportion to its size. For example, 2 units/s of sideways slide
        // gives a force of 20 against it.
        Vector2 normalForce = normalDirection.normalized*-1 * (speed * 10);
        rb.AddForce(rb.GetRelativeVector(normalForce));

    }

    
}
