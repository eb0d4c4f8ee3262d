/*
 * Counts clicks on the exit; on the third it plays the attached sound, clears Data.exitActive and
 * hides the object once the sound finishes.
 */
using UnityEngine;

public class ExitOpener6 : MonoBehaviour
{
    SpriteRenderer sprite;
    BoxCollider2D boxExit;
    GameObject opener;
    AudioSource open;
    int touchCount;
    int playCount;

    [SerializeField]
    private bool active = true;


    private void Start()
    {
    }

    private void Awake()
    {
        playCount = 1;
        open = GetComponent<AudioSource>();
        opener = gameObject;
        sprite = GetComponentInChildren<SpriteRenderer>();
        boxExit = GetComponent<BoxCollider2D>();
        Data.exitOpener = gameObject;
        Data.exitActive = true;
    }

    private void OnMouseDown()
    {
        
        touchCount++;
    }

    // Update is called once per frame
    void Update()
    {
       
        // The count resets to zero so the sound plays once, not on every later frame.
        if (touchCount >= 3)
        {
            open.Play();
            Data.exitActive = false;
            touchCount = 0;
        }

        // Deactivating this object also stops its Update, so it stays hidden until something
        // reactivates it.
        if (!Data.exitActive && !open.isPlaying)
        {
            opener.gameObject.SetActive(false);
            active = false;
        }
        
        else
        {
            opener.gameObject.SetActive(true);
            active = true;
        }
            
    }
}
