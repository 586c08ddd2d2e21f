/*
 * Each test gets a new satellite carrying both scripts, two origins, two destinations and a hidden
 * message screen, because xUnit runs the constructor per test. Triggers reach the satellite as
 * Colliders through SendMessage. The tests check the planet flags, the mission chosen by which
 * origin is entered, and the screen and trigger visibility that change only on Update.
 */
using UnityEngine;
using Xunit;

// A satellite with satelliteTriggers and messagesScript, sent the trigger objects' Colliders.
public class satelliteTriggersTests
{
    readonly GameObject satellite = new GameObject("Satellite");
    readonly satelliteTriggers triggers;
    readonly messagesScript messages;

    public satelliteTriggersTests()
    {
        triggers = satellite.AddComponent<satelliteTriggers>();
        messages = satellite.AddComponent<messagesScript>();
        // The array order matters: origins[1] picks mission 1, and destinations[1] is that
        // mission's Mars target.
        triggers.origins = new[] { Trigger("Origin_Earth_01"), Trigger("Origin_Earth_02") };
        triggers.destinations = new[] { Trigger("Destination_Moon_01"), Trigger("Destination_Mars_01") };
        triggers.messageScreen = new GameObject("MessageScreen");
        triggers.messageScreen.SetActive(false);
    }

    /// <summary>
    /// The Collider is needed because Send fetches it to pass as the message argument.
    /// </summary>
    static GameObject Trigger(string name)
    {
        GameObject trigger = new GameObject(name);
        trigger.AddComponent<Collider>();
        return trigger;
    }

    void Send(string message, GameObject trigger) => satellite.SendMessage(message, trigger.GetComponent<Collider>());

    [Fact]
    public void Entering_a_planet_sets_it_and_leaving_clears_every_flag()
    {
        // The planet is in neither array, so only the planet handling runs.
        GameObject mars = Trigger("Planet_Mars");

        Send("OnTriggerEnter", mars);
        Assert.True(triggers.on_planet);
        Assert.Equal("Planet_Mars", triggers.which_planet);

        // The flags are set by hand so the exit can be shown to clear them all.
        triggers.on_origin = true;
        triggers.on_destination = true;
        Send("OnTriggerExit", mars);
        Assert.False(triggers.on_planet || triggers.on_origin || triggers.on_destination);
        Assert.Equal("None!", triggers.which_planet);
    }

    [Fact]
    public void A_mission_is_offered_accepted_carried_and_delivered()
    {
        // The second origin picks mission 1 and sets msg_id on the messagesScript of the same
        // object; the screen appears only on the next Update.
        Send("OnTriggerEnter", triggers.origins[1]);
        Assert.Equal(1, triggers.id_t);
        Assert.Equal("Destination_Mars_01", triggers.target_destination);
        Assert.Equal(1, messages.msg_id);
        satellite.SendMessage("Update");
        Assert.True(triggers.messageScreen.activeSelf);

        triggers.accept();
        Assert.True(triggers.has_message);
        Assert.False(triggers.messageScreen.activeSelf);

        // Once the mission is carried, Update hides every origin and every destination except the
        // target.
        satellite.SendMessage("Update");
        Assert.All(triggers.origins, o => Assert.False(o.activeSelf));
        Assert.All(triggers.destinations, d => Assert.Equal(d.name == "Destination_Mars_01", d.activeSelf));

        // The Moon is the wrong destination, so the message is kept; entering Mars delivers it.
        Send("OnTriggerEnter", triggers.destinations[0]);
        Assert.True(triggers.has_message);
        Send("OnTriggerEnter", triggers.destinations[1]);
        Assert.False(triggers.has_message);

        // After delivery, the next Update shows every trigger again.
        satellite.SendMessage("Update");
        Assert.All(triggers.origins, o => Assert.True(o.activeSelf));
        Assert.All(triggers.destinations, d => Assert.True(d.activeSelf));
    }

    [Fact]
    public void An_origin_other_than_the_three_keeps_the_previous_mission()
    {
        Send("OnTriggerEnter", triggers.origins[1]);
        // This origin is not in triggers.origins, and the expected values are still those set by
        // origins[1].
        Send("OnTriggerEnter", Trigger("Origin_Moon_01"));

        Assert.Equal(1, triggers.id_t);
        Assert.Equal("Destination_Mars_01", triggers.target_destination);
        Assert.Equal(1, messages.msg_id);
    }
}
