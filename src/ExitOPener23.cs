/*
 * Registers its own GameObject as Data.exitOpener and follows Data.exitActive. When the flag is
 * cleared it plays its sound once, then deactivates itself after the sound stops.
 */
using UnityEngine;

public class ExitOPener23 : MonoBehaviour
{
    [SerializeField]
    bool active = true;

    private SpriteRenderer sprite;

    private BoxCollider2D boxExit;

    private GameObject opener;

    private AudioSource open;

    /// <summary>
    /// Counts plays so the sound starts only once per cleared period. Awake resets it to 0.
    /// </summary>
    private int playOpen;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void Awake()
    {
        playOpen = 0;
        open = GetComponent<AudioSource>();
        opener = gameObject;
        sprite = GetComponentInChildren<SpriteRenderer>();
        boxExit = GetComponent<BoxCollider2D>();
        Data.exitOpener = gameObject;
        Data.exitActive = true;
    }

    void Update()
    {
        if (!Data.exitActive && playOpen == 0)
        {
            open.Play();
            playOpen++;
        }
        if (!Data.exitActive && !open.isPlaying)
        {
            opener.gameObject.SetActive(false);
            active = false;
        }
        if (Data.exitActive)
        {
            opener.gameObject.SetActive(true);
            active = true;
            // Rerunning Awake on each active frame re-arms the sound by resetting playOpen, and
            // also reasserts Data.exitActive.
            Awake();
        }
    }
}
