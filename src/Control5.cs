using UnityEngine;

/// <summary>
/// Clickable switch. Each click flips its sprite and the exit state, and raises Data.palecBoga so
/// ControlOn5 flips with it.
/// </summary>
public class Control5 : MonoBehaviour
{
    [SerializeField] private bool controlActivate;

    private SpriteRenderer sprite;
    private AudioSource pum;

    
    private void Awake()
    {
        controlActivate = false;
        sprite = GetComponent<SpriteRenderer>();
        sprite.color = new Color(255, 255, 255, 255);
        pum = GetComponent<AudioSource>();
    }

    private void OnMouseDown()
    {
        Data.palecBoga = true;
        ClickPalec();
    }

    private void ClickPalec()
    {
        // First click hides the sprite and opens the exit. The next click shows it and closes
        // the exit again.
        if (!controlActivate)
        {
            sprite.color = new Color(1, 1, 1, 0);
            Data.exitActive = false;
        }
        else
        {
            sprite.color = new Color(255, 255, 255, 255);
            Data.exitActive = true;
        }
        controlActivate = !controlActivate;
        pum.Play();
    }


    // Update is called once per frame
    void Update()
    {
        // The flag is cleared here, so only the first script that reads Data.closeDoor1 in a frame
        // reacts.
        if (Data.closeDoor1 > 0)
        {
            Data.closeDoor1 = 0;
            Data.exitActive = true;
            Awake();
        }
    }

}
