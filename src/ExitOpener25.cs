/*
 * Keeps the exit object present while any Hedgehoge25 exists, searching for them every frame. Once
 * none remain, it clears Data.exitActive, plays the sound, and deactivates itself after the sound
 * stops.
 */
using UnityEngine;

public class ExitOpener25 : MonoBehaviour
{
    [SerializeField]
    bool active = true;

    private SpriteRenderer sprite;

    private BoxCollider2D boxExit;

    private GameObject opener;

    private Hedgehoge25[] hedgehogs;

    private AudioSource open;

    /// <summary>
    /// Only Awake resets this, and Awake runs once per instance, so the sound plays at most once.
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
        hedgehogs = FindObjectsOfType<Hedgehoge25>();
        opener = gameObject;
        sprite = GetComponentInChildren<SpriteRenderer>();
        boxExit = GetComponent<BoxCollider2D>();
        Data.exitOpener = gameObject;
        Data.exitActive = true;
    }

    void Update()
    {
        hedgehogs = FindObjectsOfType<Hedgehoge25>();
        // FindObjectsOfType returns only active objects, so hedgehogs destroyed on tank contact
        // drop out of the count.
        if (hedgehogs.Length == 0)
        {
            Data.exitActive = false;
        }
        if (!Data.exitActive && playOpen == 0)
        {
            open.Play();
            playOpen++;
        }
        if (!Data.exitActive && !open.isPlaying)
        {
            playOpen++;
            opener.gameObject.SetActive(false);
            active = false;
        }
        if (Data.exitActive)
        {
            opener.gameObject.SetActive(true);
            active = true;
        }
    }
}
