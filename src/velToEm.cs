using UnityEngine;

public class velToEm : MonoBehaviour
{
    public GameObject satellite;

    Rigidbody satRigid;

    ParticleSystem particleSystem;

    /// <summary>
    /// The emission module is a handle into the particle system, so setting its rate here changes
    /// the live emitter.
    /// </summary>
    ParticleSystem.EmissionModule emissionModule;

    public float emitter_mod = 3f;


    // Start is called before the first frame update
    void Start()
    {
        satRigid = satellite.GetComponent<Rigidbody>();

        particleSystem = GetComponent<ParticleSystem>();

        emissionModule = particleSystem.emission;
    }

    // Update is called once per frame
    void Update()
    {
        // Emission grows linearly with speed; at 10 units per second and the default 3 it emits 30
        // particles per second.
        emissionModule.rate = satRigid.velocity.magnitude * emitter_mod;
    }
}
