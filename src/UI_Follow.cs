using UnityEngine;

//Idea:
//      Last time I tried moving the satellite towards
//      the nav arrow; but this could make the game easier to play
//      In basic model, the UI follows the satellite



public class UI_Follow : MonoBehaviour
{
    public GameObject satellite;

    public Transform trans;



    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        trans = satellite.transform;

        // Closing 10% of the gap per physics step lets the UI trail the satellite smoothly; at 50
        // steps per second the remaining gap shrinks to 0.9^50, about 0.5%.
        transform.position = Vector3.Lerp(transform.position, new Vector3(trans.position.x, trans.position.y, trans.position.z), 0.1f);

    }
}
