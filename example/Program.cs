// Plays the engine's part: builds the scene, sends Start once, then takes the arguments as the
// flight plan (trigger names and "accept"), printing the state after each step.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The invariant culture keeps the printed trail rate and Z angle in point-decimal form on any
// machine; Vector3.ToString formats invariantly on its own.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Every object made by Add goes into this list, in creation order: Send walks it and PlanetOf
// searches it.
List<GameObject> scene = new List<GameObject>();
GameObject Add(string name, Vector3 position = default)
{
    GameObject added = new GameObject(name);
    added.transform.position = position;
    scene.Add(added);
    return added;
}

GameObject satellite = Add("Satellite", new Vector3(0, 0, -20));
Rigidbody satRigid = satellite.AddComponent<Rigidbody>();
satelliteTriggers triggers = satellite.AddComponent<satelliteTriggers>();
messagesScript messages = satellite.AddComponent<messagesScript>();

// Planets and their triggers have Colliders; a trigger sits at the planet that its name gives.
GameObject PlanetOf(string name) => scene.Find(o => o.name == "Planet_" + name.Split('_')[1]);
// Each planet and trigger gets a Collider because Trigger passes the other object's Collider to
// the satellite; without one, the satellite's handlers would receive null.
GameObject Place(string name, Vector3 position)
{
    GameObject placed = Add(name, position);
    placed.AddComponent<Collider>();
    return placed;
}
// PlanetOf takes the second underscore-separated part of the name, so "Destination_Moon_01" is
// placed at Planet_Moon, (6, 8, 0). Its planet must already exist, or Find returns null and
// reading its transform throws.
GameObject[] Triggers(params string[] names) => names.Select(n => Place(n, PlanetOf(n).transform.position)).ToArray();
Place("Planet_Earth", new Vector3(0, 0, 0));
Place("Planet_Moon", new Vector3(6, 8, 0));
Place("Planet_Mars", new Vector3(30, 40, 0));
Place("Planet_Venus", new Vector3(-30, 0, 0));
triggers.origins = Triggers("Origin_Earth_01", "Origin_Earth_02", "Origin_Earth_03");
triggers.destinations = Triggers("Destination_Earth_01", "Destination_Moon_01", "Destination_Mars_01", "Destination_Venus_1");
// Only these triggers can be named as arguments; a planet's name prints "There is no object
// named".
GameObject[] all = triggers.origins.Concat(triggers.destinations).ToArray();
triggers.messageScreen = Add("MessageScreen");
// The screen starts hidden, so "accept" is refused until a script shows it.
triggers.messageScreen.SetActive(false);
GameObject ui = Add("UI");
ui.AddComponent<UI_Follow>().satellite = satellite;
GameObject stars = Add("Stars");
stars.AddComponent<starFollow>().satellite = satellite;
GameObject starSystem = Add("StarSystem");
starSystem.AddComponent<slowSpaceMove>();
ParticleSystem particles = Add("Trail").AddComponent<ParticleSystem>();
particles.gameObject.AddComponent<velToEm>().satellite = satellite;

void Send(string message)
{
    // ToList snapshots the active objects first, so a handler that hides or shows objects during
    // dispatch cannot change this loop. Hidden objects get no message.
    foreach (GameObject each in scene.Where(o => o.activeSelf).ToList())
    {
        each.SendMessage(message);
    }
}
void Trigger(string message, GameObject other) => satellite.SendMessage(message, other.GetComponent<Collider>());

// Start is sent once, before any flight.
Send("Start");
// 50 steps of 0.02 s make the one second of flight that each trigger argument takes.
Time.deltaTime = 0.02f;
// These track the trigger and planet the satellite is inside, so Arrive can send the matching
// exits.
GameObject inTrigger = null;
GameObject onPlanet = null;

// As in the engine, the trigger messages come after the physics step, before the frame's Update.
void Arrive(GameObject target)
{
    // Flying from Origin_Earth_01 to Origin_Earth_02 sends only Exit(origin 01) and Enter(origin
    // 02). Flying on to Destination_Moon_01 sends Exit(origin 02), Exit(Earth), Enter(Moon), then
    // Enter(destination). Naming the same trigger twice sends its exit and then its enter again.
    GameObject planet = PlanetOf(target.name);
    if (inTrigger != null)
    {
        Trigger("OnTriggerExit", inTrigger);
    }
    if (planet != onPlanet)
    {
        if (onPlanet != null)
        {
            Trigger("OnTriggerExit", onPlanet);
        }
        onPlanet = planet;
        Trigger("OnTriggerEnter", onPlanet);
    }
    Trigger("OnTriggerEnter", target);
    inTrigger = target;
}

foreach (string word in args)
{
    GameObject target = all.FirstOrDefault(t => t.name == word);
    if (word == "accept")
    {
        if (triggers.messageScreen.activeSelf)
        {
            triggers.accept();
        }
        else
        {
            Console.WriteLine("There is no message to accept.");
        }
        // Accepting takes a single Update, with no FixedUpdate or movement.
        Send("Update");
    }
    else if (target == null)
    {
        Console.WriteLine("There is no object named " + word + ".");
    }
    else if (!target.activeSelf)
    {
        Console.WriteLine(word + " is hidden.");
    }
    else
    {
        // One second of flight, with the velocity pointing at the trigger.
        Vector3 from = satellite.transform.position;
        Vector3 to = target.transform.position;
        // The velocity equals the displacement, so one second covers it. From (0, 0, -20) to the
        // Moon triggers, v is (6, 8, 20) and each step moves (0.12, 0.16, 0.4).
        Vector3 v = satRigid.velocity = new Vector3(to.x - from.x, to.y - from.y, to.z - from.z);
        for (int step = 1; step <= 50; step++)
        {
            Vector3 at = satellite.transform.position;
            // The stub has no physics, so the host moves the satellite itself before FixedUpdate.
            satellite.transform.position = new Vector3(at.x + v.x * Time.deltaTime, at.y + v.y * Time.deltaTime, at.z + v.z * Time.deltaTime);
            Send("FixedUpdate");
            // Arrival comes only on the last step, after FixedUpdate and before that frame's
            // Update.
            if (step == 50)
            {
                Arrive(target);
            }
            Send("Update");
        }
    }

    // The state is printed after every argument, including those refused above.
    Console.WriteLine($"{word}: {triggers.which_planet}, on_origin {triggers.on_origin}, on_destination {triggers.on_destination}, "
        + $"has_message {triggers.has_message} for {triggers.target_destination}, msg_id {messages.msg_id}, screen {(triggers.messageScreen.activeSelf ? "shown" : "hidden")}, "
        + $"active [{string.Join(" ", all.Where(t => t.activeSelf).Select(t => t.name))}], "
        + $"UI {ui.transform.position}, stars {stars.transform.position}, trail {particles.emission.rate:F2}/s, star system {starSystem.transform.eulerAngles.z:F3} about Z");
}
