using UnityEngine;

public class starFollow : MonoBehaviour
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

        // A factor of 0.01 per physics step closes 1% of the gap, so this eases slowly toward a
        // point 30 units behind on Z.
        transform.position = Vector3.Lerp(transform.position, new Vector3(trans.position.x, trans.position.y, trans.position.z + 30), 0.01f);

    }
}
