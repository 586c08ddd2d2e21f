using UnityEngine;

public class slowSpaceMove : MonoBehaviour
{
    public float rotationSpeed = 0.1f;

    public float totalRotation;

    Transform starSystemTransform;

    public float time;


    // Start is called before the first frame update
    void Start()
    {
        starSystemTransform = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        totalRotation += (Time.deltaTime * rotationSpeed);
        //"starsystem" is going to be our main parent object that holds all our galaxy things
        starSystemTransform.Rotate(0, 0, (Time.deltaTime * rotationSpeed));
        time = Time.deltaTime;
    }
}
