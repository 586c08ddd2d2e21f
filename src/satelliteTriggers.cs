/*
 * Tracks which planet, destination and origin trigger zones the satellite is in, by matching
 * substrings of the other object's name, and runs a simple deliver-a-message loop. Entering one of
 * three known origins picks a target destination and an id, which is handed to a messagesScript on
 * the same object. accept() marks a message as carried; while it is held, Update hides all origins
 * and every destination but the target each frame. Entering the target destination clears the
 * message, after which Update shows everything again and shows messageScreen only while on an
 * origin.
 */
using UnityEngine;

public class satelliteTriggers : MonoBehaviour
{

    public string which_planet = "In space!";
    public bool on_planet;

    public string which_destination = "No destination";
    public bool on_destination;

    public string which_origin = "No origin";
    public bool on_origin;

    public bool on_r_destination;

    public bool has_message;

    public int message_planet_id;

    public GameObject[] origins;

    public GameObject[] destinations;

    public string target_destination = "Destination_Earth_01";

    public int id_t;

    // Start is called before the first frame update
    void Start()
    {
    }


    void OnTriggerEnter(Collider incoming)
    {
        if (incoming.gameObject.name.Contains("Planet_"))
        {
            on_planet = true;
            which_planet = incoming.gameObject.name;
        }

        if (incoming.gameObject.name.Contains("Destination_"))
        {
            on_destination = true;
            on_origin = false;
            which_destination = incoming.gameObject.name;

            // This test is an exact name match, unlike the Contains checks, so only the one
            // destination named in target_destination delivers the message.
            if (has_message == true && target_destination == which_destination)
            {
                has_message = false;
            }
        }

        if (incoming.gameObject.name.Contains("Origin_"))
        {
            on_origin = true;
            on_destination = false;
            which_origin = incoming.gameObject.name;

            // Any other origin name keeps id_t and target_destination from the last recognised
            // origin, or their initial 0 and "Destination_Earth_01".
            if (which_origin == "Origin_Earth_01")
            {
                id_t = 0;
                target_destination = "Destination_Moon_01";
            }
            else if (which_origin == "Origin_Earth_02")
            {
                id_t = 1;
                target_destination = "Destination_Mars_01";
            }
            else if (which_origin == "Origin_Earth_03")
            {
                id_t = 2;
                target_destination = "Destination_Venus_1";
            }

            // Requires a messagesScript on this same GameObject.
            this.GetComponent<messagesScript>().msg_id = id_t;
        }
    }

    void OnTriggerExit(Collider exiting)
    {
        if (exiting.gameObject.name.Contains("Planet_"))
        {
            // Leaving a planet also clears both flags, but which_destination and which_origin keep
            // their names until their own exit fires.
            on_planet = false;
            on_destination = false;
            on_origin = false;
            which_planet = "None!";
        }

        if (exiting.gameObject.name.Contains("Destination_"))
        {
            on_destination = false;
            which_destination = "None!";
        }

        if (exiting.gameObject.name.Contains("Origin_"))
        {
            on_origin = false;
            which_origin = "None!";
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (has_message == true)
        {

            on_origin = false;

            for (int i = 0; i < destinations.Length; i++)
            {
                Debug.Log(destinations[i].name);

                // With target "Destination_Mars_01", every other destination is deactivated and
                // only Mars stays visible.
                if (destinations[i].name != target_destination)
                {
                    destinations[i].SetActive(false);
                }
            }
            for (int j = 0; j < origins.Length; j++)
            {
                origins[j].SetActive(false);
            }
        }
        else
        {

            if (on_origin == true)
            {
                messageScreen.SetActive(true);
            }
            else
            {
                messageScreen.SetActive(false);
            }

            for (int j = 0; j < origins.Length; j++)
            {
                origins[j].SetActive(true);
            }

            for (int i = 0; i < destinations.Length; i++)
            {
                destinations[i].SetActive(true);
            }
        }


    }

    public GameObject messageScreen;
    public void accept()
    {
        // Takes effect on the next Update, which hides the origins and the non-target
        // destinations.
        has_message = true;
        on_origin = false;
        messageScreen.SetActive(false);
    }
}
