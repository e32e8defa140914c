/*
 * Shows one transport under the player object: the child whose index equals the integer value of
 * statePlayer. Update repeats this every frame for each state except end: it activates that child
 * and deactivates all the others. For most states it also writes StartMachine's tempSpeed, and it
 * retargets the camera and the ShowComplete head. nextTransport steps the state through the enum
 * in order, wrapping back to the start, unless ProgressForce reports that the run is over. The new
 * state then takes effect on the next Update. The enum order must therefore match the child order
 * under player.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangePlayer : MonoBehaviour
{

    /// <summary>
    /// Read every frame by Update; set in the inspector or advanced by nextTransport.
    /// </summary>
    public state statePlayer; 

    [SerializeField]
    private GameObject player;

    /// <summary>
    /// Set to the last ChangePlayer to run Awake; other code reaches it through this field.
    /// </summary>
    public static ChangePlayer instance;

    /// <summary>
    /// Each value is a child index under player: Idle is child 0, Truck child 1, and so on up to
    /// Bike as child 10. end is never reached by nextTransport and has no branch in Update.
    /// </summary>
    public enum state
    {
        Idle,
        Truck,
        Auto,
        Skate,
        Gyro,
        Truch,
        Grob,
        ElSam,
        Skuter,
        Rocket,
        Bike,
        end
    }

    private void Awake()
    {
        instance = this;
     
    }


    void Start()
    {
        // Only switches the chosen child on; the others are hidden by the first Update.
        player.transform.GetChild((int)statePlayer).gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // Idle writes no speed, so tempSpeed keeps whatever the previous state set.
        if (statePlayer == state.Idle)
        {
     
            player.transform.GetChild((int)statePlayer).gameObject.SetActive(true);
            // Because this loop runs every frame, any other child switched on elsewhere is hidden
            // again on the next Update.
            for (int i = 0; i < player.transform.childCount; i++)
            {
                if (i != (int)statePlayer)
                {
                    player.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
            // Called every frame while the state holds, not only when it changes.
            GameController.instance.RetargetCamera();
            ShowComplete.instance.retargedHead();
        }

        if (statePlayer ==  state.Truck)
        {
            player.transform.GetChild((int)statePlayer).gameObject.SetActive(true);
            for (int i = 0; i < player.transform.childCount; i++)
            {
                if (i != (int)statePlayer)
                {
                    player.transform.GetChild(i).gameObject.SetActive(false);
                }
                
            }
            // Speeds by state: Truck, Truch and Grob 5; Auto 30; Skate and Gyro 10; ElSam and
            // Skuter 20; Bike 15.
            StartMachine.instance.tempSpeed = 5;
            GameController.instance.RetargetCamera();
            ShowComplete.instance.retargedHead();
        }

        if (statePlayer == state.Auto)
        {
            player.transform.GetChild((int)statePlayer).gameObject.SetActive(true);
            for (int i = 0; i < player.transform.childCount; i++)
            {
                if (i != (int)statePlayer)
                {
                    player.transform.GetChild(i).gameObject.SetActive(false);
                }

            }
            StartMachine.instance.tempSpeed = 30;
            GameController.instance.RetargetCamera();
            ShowComplete.instance.retargedHead();
        }

        if (statePlayer == state.Skate)
        {
            player.transform.GetChild((int)statePlayer).gameObject.SetActive(true);
            for (int i = 0; i < player.transform.childCount; i++)
            {
                if (i != (int)statePlayer)
                {
                    player.transform.GetChild(i).gameObject.SetActive(false);
                }

            }
            StartMachine.instance.tempSpeed = 10;
            GameController.instance.RetargetCamera();
            ShowComplete.instance.retargedHead();
        }
        if (statePlayer == state.Gyro)
        {
            player.transform.GetChild((int)statePlayer).gameObject.SetActive(true);
            for (int i = 0; i < player.transform.childCount; i++)
            {
                if (i != (int)statePlayer)
                {
                    player.transform.GetChild(i).gameObject.SetActive(false);
                }

            }
            StartMachine.instance.tempSpeed = 10;
            GameController.instance.RetargetCamera();
            ShowComplete.instance.retargedHead();
        }

        if (statePlayer == state.Truch)
        {
            player.transform.GetChild((int)statePlayer).gameObject.SetActive(true);
            for (int i = 0; i < player.transform.childCount; i++)
            {
                if (i != (int)statePlayer)
                {
                    player.transform.GetChild(i).gameObject.SetActive(false);
                }

            }
            StartMachine.instance.tempSpeed = 5;
            GameController.instance.RetargetCamera();
            ShowComplete.instance.retargedHead();
        }

        if (statePlayer == state.Grob)
        {
            player.transform.GetChild((int)statePlayer).gameObject.SetActive(true);
            for (int i = 0; i < player.transform.childCount; i++)
            {
                if (i != (int)statePlayer)
                {
                    player.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
            StartMachine.instance.tempSpeed = 5;
            GameController.instance.RetargetCamera();
            ShowComplete.instance.retargedHead();
        }

        if (statePlayer == state.ElSam)
        {
            player.transform.GetChild((int)statePlayer).gameObject.SetActive(true);
            for (int i = 0; i < player.transform.childCount; i++)
            {
                if (i != (int)statePlayer)
                {
                    player.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
            StartMachine.instance.tempSpeed = 20;
            GameController.instance.RetargetCamera();
            ShowComplete.instance.retargedHead();
        }

        if (statePlayer == state.Skuter)
        {
            player.transform.GetChild((int)statePlayer).gameObject.SetActive(true);
            for (int i = 0; i < player.transform.childCount; i++)
            {
                if (i != (int)statePlayer)
                {
                    player.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
            StartMachine.instance.tempSpeed = 20;
            GameController.instance.RetargetCamera();
            ShowComplete.instance.retargedHead();
        }

        // Rocket, like Idle, leaves tempSpeed unchanged.
        if (statePlayer == state.Rocket)
        {
            player.transform.GetChild((int)statePlayer).gameObject.SetActive(true);
            for (int i = 0; i < player.transform.childCount; i++)
            {
                if (i != (int)statePlayer)
                {
                    player.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
            GameController.instance.RetargetCamera();
            ShowComplete.instance.retargedHead();
        }

        if (statePlayer == state.Bike)
        {
            player.transform.GetChild((int)statePlayer).gameObject.SetActive(true);
            for (int i = 0; i < player.transform.childCount; i++)
            {
                if (i != (int)statePlayer)
                {
                    player.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
            StartMachine.instance.tempSpeed = 15;
            GameController.instance.RetargetCamera();
            ShowComplete.instance.retargedHead();
        }
    }

    /// <summary>
    /// From Rocket (9) the state moves to Bike (10), and from Bike it wraps to Idle (0). While
    /// ProgressForce.instance.over is true, the call does nothing.
    /// </summary>
    public void nextTransport()
    {
        if (!ProgressForce.instance.over)
        {
            if (statePlayer < state.Bike)
            {
                statePlayer = statePlayer + 1;
            }
            else
            {
                statePlayer = state.Idle;
            }
        }  
    }

   
}
