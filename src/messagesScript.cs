using UnityEngine;

public class messagesScript : MonoBehaviour
{
    // Which mission's message is offered; set by satelliteTriggers on entering an origin.
    public int msg_id;
}
