/*
 * Plays a looping sound whose volume follows how fast this object is rotating, once active is set.
 */
using UnityEngine;

public class LevelRotationSound : MonoBehaviour
{
    public bool active;

    [SerializeField, Range(0f, 1f)] private float maxVolume = 0.2f;
    
    [SerializeField]
    private float maxRotation;
    [SerializeField]
    private float minRotation;
    Vector3 lastRotation;
    SoundPlayer.AudioItem energy;
    float targetVolume;

    // Start is called before the first frame update
    void Start()
    {
        lastRotation = transform.rotation.eulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
        if (!active) { return; }

        if (energy == null)
        {
            energy = SoundPlayer.singelton.Sound("energy");
            energy.Volume = 0;
            energy.Loop = true;
            energy.Play();
        }

        Vector3 eulersDelta = (transform.rotation.eulerAngles - lastRotation) / Time.deltaTime;
        float angularSpeed = Mathf.Abs(eulersDelta.x) + Mathf.Abs(eulersDelta.y) + Mathf.Abs(eulersDelta.z);

        // Speed is the summed absolute Euler change per second, mapped linearly from minRotation
        // to maxRotation and capped at maxVolume. With min 10, max 110 and maxVolume 0.2, a speed
        // of 20 gives 0.1 and any speed of 30 or more gives 0.2. The volume then eases 10% toward
        // that value each frame.
        targetVolume = Mathf.Clamp((angularSpeed - minRotation) / (maxRotation - minRotation), 0, maxVolume);
        energy.Volume = Mathf.Lerp(energy.Volume, targetVolume, .1f);

        lastRotation = transform.rotation.eulerAngles;
    }
}
