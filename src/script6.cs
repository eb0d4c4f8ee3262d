/*
 * Reopens the exit by activating Data.exitOpener and setting Data.exitActive whenever
 * Data.closeDoor1 is positive, consuming the counter.
 */
using UnityEngine;

public class script6 : MonoBehaviour
{
    private void Awake()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Data.closeDoor1 > 0)
        {
            Data.closeDoor1 = 0;
            Data.exitOpener.SetActive(true);
            Data.exitActive = true;
            Awake();
        }
    }
}
